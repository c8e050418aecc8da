/*
 * Holds the target label name for a goto step and copies it to and from the LABELNAME parameter
 * unchanged.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Core;

namespace BelveNex.Plugins.Core.Binders.Goto
{
    public class GotoBinder : GenericBinder
    {
        // "Optional" properties
        private string _LabelName;
        private const string PLabelName = "LABELNAME";

        // "Optional" properties
        public string LabelName { get { return _LabelName; } set { _LabelName = value; RaisePropertyChanged("LabelName"); } }

        // "Required" Properties
        public string RLabelName { get { if (string.IsNullOrEmpty(LabelName)) throw new MissingRequiredParameterException(PLabelName); return LabelName; } }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            // Null is the fallback when LABELNAME is absent, and RLabelName then rejects it; a
            // whitespace-only name passes that check.
            LabelName = p.GetString(PLabelName, null);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PLabelName, LabelName);
        }
    }
}
