/*
 * Holds a loop step's Condition and expression text, read from CONDITION and EXPRESSION and saved
 * back unchanged.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Core;

namespace BelveNex.Plugins.Core.Binders.Loop
{
    public class LoopExpressionBinder:GenericBinder
        {
            // "Optional" properties
            private LoopExpressionCondition _Condition;
            private string _Expression;
    
            // Property-Parameter Mappings
            private const string PExpression = "EXPRESSION";
            private const string PCondition = "CONDITION";
    
            // "Optional" properties
            public LoopExpressionCondition Condition { get { return _Condition; } set { _Condition = value; RaisePropertyChanged("Condition"); } }
            public string Expression { get { return _Expression; } set { _Expression = value; RaisePropertyChanged("Expression"); } }
    
            // "Required" Properties
            public string RExpression
            {
                get
                {
                    // Only null throws; an empty expression is returned as an empty string.
                    if (Expression == null) throw new MissingRequiredParameterException(PExpression);
                    // Removes exactly one '%' from each end, so "%x%" gives "x" and "%%x%%" gives
                    // "%x%"; a lone "%" is shorter than 2 and is returned as it is.
                    if (Expression.StartsWith("%") && Expression.EndsWith("%") && Expression.Length >= 2)
                        return Expression.Substring(1, Expression.Length - 2);
                    return Expression;
                }
            }
    
            public override void Load(AmlParam p, IContext context)
            {
                base.Load(p, context);
                Condition = p.GetEnum<LoopExpressionCondition>(PCondition, false);
                // Null is the fallback when EXPRESSION is absent, so RExpression throws until an
                // expression is set.
                Expression = p.GetString(PExpression, null);
            }
    
            public override void Save(AmlParam p, IContext context)
            {
                base.Save(p, context);
                p.Set(PCondition, Condition, false);
                p.Set(PExpression, Expression);
            }
        }
}
