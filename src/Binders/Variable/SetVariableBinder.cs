/*
 * Holds a set-variable step, with the target name under VARIABLENAME and the new value under
 * VALUE; on Load the value is decrypted when the context reports it as encrypted.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Core;

namespace BelveNex.Plugins.Core.Binders.Variable
{
    public class SetVariableBinder : GenericBinder
        {
            // "Optional" properties
            private string _VariableName;
            private string _NewValue;
            private bool _Disguise;
    
            // Property-Parameter Mappings
            private const string PValue = "VALUE";
            private const string PVariableName = "VARIABLENAME";
    
            // "Optional" properties
            public string VariableName { get { return _VariableName; } set { _VariableName = value; RaisePropertyChanged("VariableName"); } }
            public string NewValue { get { return _NewValue; } set { _NewValue = value; RaisePropertyChanged("NewValue"); } }
            public bool Disguise { get { return _Disguise; } set { _Disguise = value; RaisePropertyChanged("Disguise"); } }
    
            // "Required" Properties
            public string RVariableName { get { if (VariableName == null) throw new MissingRequiredParameterException(PVariableName); return VariableName; } }
    
            public override void Load(AmlParam p, IContext context)
            {
                base.Load(p, context);
                // No fallback is passed here, and RVariableName throws only for null, so an empty
                // name passes validation.
                VariableName = p.GetString(PVariableName);
    
                string empty = string.Empty;
                string val = p.GetString(PValue, empty);
                // NewValue is assigned only when VALUE exists, so an absent key leaves the
                // previous NewValue in place instead of clearing it.
                if (p.Has(PValue))
                {
                    // Decryption needs a context; with a null context the stored text is kept as
                    // it is, whether encrypted or not.
                    if (context != null && val != null && context.IsEncrypted(val)) { val = context.Decrypt(val); }
                    NewValue = val;
                }
            }
    
            public override void Save(AmlParam p, IContext context)
            {
                base.Save(p, context);
                p.Set(PVariableName, VariableName);
                p.Set(PValue, NewValue);
            }
        }
}
