/*
 * Holds an if-last-step test, made of a Condition read from LASTSTEP and a comma-separated list of
 * result codes under RESULTCODE; both are copied to and from the parameter set exactly as stored.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Core;

namespace BelveNex.Plugins.Core.Binders.If
{
    public class IfLastStepBinder : GenericBinder
        {
            // "Optional" properties
            private IfLastStepCondition _Condition;
            private string _ErrorCodes;

            // Property-Parameter Mappings
            private const string PCondition = "LASTSTEP";
            private const string PErrorCode = "RESULTCODE";

            // "Optional" properties
            public IfLastStepCondition Condition { get { return _Condition; } set { _Condition = value; RaisePropertyChanged("Condition"); } }
            public string ErrorCodes { get { return _ErrorCodes; } set { _ErrorCodes = value; RaisePropertyChanged("ErrorCodes"); } }

            // "Required" Properties
            public string[] RErrorCodes { get { if (ErrorCodes == null) throw new MissingRequiredParameterException(PErrorCode); return ErrorCodes.Split(','); } }

            public override void Load(AmlParam p, IContext context)
            {
                base.Load(p, context);
                Condition = p.GetEnum<IfLastStepCondition>(PCondition, false);
                // RErrorCodes throws only when this is null. It splits on ',' without trimming, so
                // "1, 5" gives "1" and " 5", and an empty string gives one empty element.
                ErrorCodes = p.GetString(PErrorCode, null);
            }

            public override void Save(AmlParam p, IContext context)
            {
                base.Save(p, context);
                p.Set(PCondition, Condition, false);
                p.Set(PErrorCode, ErrorCodes, false);
            }
        }
}
