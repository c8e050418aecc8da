/*
 * Holds a select step's expression text, which is copied to and from the EXPRESSION parameter
 * unchanged and without stripping percent signs.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Core;

namespace BelveNex.Plugins.Core.Binders.Select
{
    public class SelectBinder : GenericBinder
        {
            // "Optional" properties
            private string _Expression;
            private const string PExpression = "EXPRESSION";
    
            // "Optional" properties
            public string Expression { get { return _Expression; } set { _Expression = value; RaisePropertyChanged("Expression"); } }
    
            // "Required" Properties
            public string RExpression { get { if (string.IsNullOrEmpty(Expression)) throw new MissingRequiredParameterException(PExpression); return Expression; } }
    
            public override void Load(AmlParam p, IContext context)
            {
                base.Load(p, context);
                // An absent EXPRESSION loads as null. RExpression throws for null or empty, while
                // whitespace-only text passes and is returned.
                Expression = p.GetString(PExpression, null);
            }
    
            public override void Save(AmlParam p, IContext context)
            {
                base.Save(p, context);
                // Written on every save, including when it is null.
                p.Set(PExpression, Expression);
            }
        }
}
