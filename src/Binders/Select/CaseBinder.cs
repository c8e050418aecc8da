/*
 * Holds one case of a select, which is either a constant to match or the else branch. The kind is
 * not stored separately. Load picks Constant when the CONSTANT key exists and Else otherwise, and
 * Save writes CONSTANT only for Constant, so an else case is represented by the key being absent.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Core;

namespace BelveNex.Plugins.Core.Binders.Select
{
    public class CaseBinder : GenericBinder
        {
            // "Optional" properties
            private CaseType _Type;
            private string _Constant;
            private const string PConstant = "CONSTANT";
    
            // "Optional" properties
            public CaseType Type { get { return _Type; } set { _Type = value; RaisePropertyChanged("Type"); } }
            public string Constant { get { return _Constant; } set { _Constant = value; RaisePropertyChanged("Constant"); } }
    
            // "Required" Properties
            public string RConstant { get { if (string.IsNullOrEmpty(Constant)) throw new MissingRequiredParameterException(PConstant); return Constant; } }
    
            public override void Load(AmlParam p, IContext context)
            {
                base.Load(p, context);
                Type = p.Has(PConstant) ? CaseType.Constant : CaseType.Else;
                // For Else, Constant keeps its prior value and is never saved.
                if (Type == CaseType.Constant) Constant = p.GetString(PConstant, null);
            }
    
            public override void Save(AmlParam p, IContext context)
            {
                base.Save(p, context);
                if (Type == CaseType.Constant) p.Set(PConstant, Constant);
            }
        }
}
