/*
 * Holds a return step's settings: a ReturnType from TYPE and, depending on it, either a literal
 * under VALUE or content under VARIABLE. Load and Save both branch on ReturnType and touch only
 * the matching parameter, so the field for the other type is neither read nor written.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Core;

namespace BelveNex.Plugins.Core.Binders.Variable
{
    public class ReturnBinder : GenericBinder
        {
            // "Optional" properties
            private ReturnType _ReturnType;
            private string _Value;
            private string _Content;
    
            // Property-Parameter Mappings
            private const string PMyReturnType = "TYPE";
            private const string PValue = "VALUE";
            /// <summary>
            /// Content is stored under the VARIABLE key, not under a CONTENT key.
            /// </summary>
            private const string PContent = "VARIABLE";
    
            // "Optional" properties
            public ReturnType ReturnType { get { return _ReturnType; } set { _ReturnType = value; RaisePropertyChanged("ReturnType"); } }
            public string Value { get { return _Value; } set { _Value = value; RaisePropertyChanged("Value"); } }
            public string Content { get { return _Content; } set { _Content = value; RaisePropertyChanged("Content"); } }
    
            // "Required" Properties
            public string RContent { get { if (string.IsNullOrEmpty(Content)) throw new MissingRequiredParameterException(PContent); return Content; } }
    
            public override void Load(AmlParam p, IContext context)
            {
                base.Load(p, context);
                ReturnType = p.GetEnum<ReturnType>(PMyReturnType, false);
                // For any other ReturnType neither field is loaded, and both keep their previous
                // values.
                if (ReturnType == ReturnType.Value)
                    Value = p.GetString(PValue);
                else if (ReturnType == ReturnType.Content)
                    Content = p.GetString(PContent);
            }
    
            public override void Save(AmlParam p, IContext context)
            {
                base.Save(p, context);
                p.Set(PMyReturnType, ReturnType, false);
                // Only the active choice is saved, so switching the type drops the other field
                // from the saved parameters.
                if (ReturnType == ReturnType.Value)
                    p.Set(PValue, Value);
                else if (ReturnType == ReturnType.Content)
                    p.Set(PContent, Content);
    
            }
        }
    
}
