/*
 * Holds an if step's condition in one of two forms, stored together in the single EXPRESSION text:
 * a simple left side, operator and right side, or a free-form expression. Load splits that text
 * into the simple fields by searching for an operator, and falls back to the complex form when
 * none is found or when USECOMPLEXUI is set. GetExpression rebuilds the text from whichever form
 * is active, and both Save and RExpression go through it.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Core;

namespace BelveNex.Plugins.Core.Binders.If
{
    public class IfExpressionBinder:GenericBinder
        {
            /// <summary>
            /// The position of each symbol here must match IfCondition's integer values: Load casts
            /// an array index to IfCondition, and GetExpression and GetConditionString cast the
            /// enum back to an index.
            /// </summary>
            private readonly string[] ConditionSymbols = new string[]
            {
                "=", "<>", ">", "<", ">=", "<="
            };
    
            private string _SimpleLHS;
            private IfCondition _SimpleCondition;
            private string _SimpleRHS;
            private string _ComplexExpression;
            private IfExpressionSyntax _ExpressionSyntax;
            private string _RawExpression;
    
            private const string PExpression = "EXPRESSION";
            private const string PUseComplexUI = "USECOMPLEXUI";
    
            public string SimpleLHS { get { return _SimpleLHS; } set { _SimpleLHS = value; RaisePropertyChanged("SimpleLHS"); } }
            public IfCondition SimpleCondition { get { return _SimpleCondition; } set { _SimpleCondition = value; RaisePropertyChanged("SimpleCondition"); } }
            public string SimpleRHS { get { return _SimpleRHS; } set { _SimpleRHS = value; RaisePropertyChanged("SimpleRHS"); } }
            public string ComplexExpression { get { return _ComplexExpression; } set { _ComplexExpression = value; RaisePropertyChanged("ComplexExpression"); } }
            public IfExpressionSyntax ExpressionSyntax { get { return _ExpressionSyntax; } set { _ExpressionSyntax = value; RaisePropertyChanged("ExpressionSyntax"); } }
            public string RawExpression { get { return _RawExpression; } set { _RawExpression = value; RaisePropertyChanged("RawExpression"); } }
            public string RExpression
            {
                get
                {
                    var expression = GetExpression();
                    if (expression == null)
                        throw new MissingRequiredParameterException(PExpression);
                    // Strips the enclosing percent signs. TrimStart and TrimEnd remove every
                    // leading and trailing '%', so "%x%" and "%%x%%" both become "x"; a lone "%"
                    // has length 1 and is kept.
                    if (expression.StartsWith("%") && expression.EndsWith("%") && expression.Length >= 2)
                        expression = expression.TrimStart('%').TrimEnd('%');
                    return expression;
                }
            }
    
            private string GetExpression()
            {
                switch (ExpressionSyntax)
                {
                    // A null or empty left side yields that value itself, so an unfilled simple
                    // form saves nothing. Otherwise the parts are joined with single spaces; for
                    // example "a", IsEqualTo and "5" give "a = 5".
                    case IfExpressionSyntax.Simple: return string.IsNullOrEmpty(SimpleLHS) ? SimpleLHS : SimpleLHS + " " + ConditionSymbols[(int)SimpleCondition] + " " + SimpleRHS;
                    case IfExpressionSyntax.Complex: return ComplexExpression;
                    default: return null;
                }
            }
    
            public string GetConditionString()
            {
                return ConditionSymbols[(int)SimpleCondition];
            }
    
            public override void Load(AmlParam p, IContext context)
            {
                base.Load(p, context);
                RawExpression = p.GetString(PExpression, null);
                if (p.GetBoolean(PUseComplexUI))
                    ExpressionSyntax = IfExpressionSyntax.Complex;
                else
                    ExpressionSyntax = IfExpressionSyntax.Simple;
                // Fields are reset before parsing so values from an earlier load do not survive.
                SimpleLHS = null;
                SimpleCondition = IfCondition.IsEqualTo;
                SimpleRHS = null;
                ComplexExpression = null;
                if (!string.IsNullOrEmpty(RawExpression))
                {
                    if (ExpressionSyntax == IfExpressionSyntax.Simple)
                    {
                        bool flag = false;
                        // Scans from the end of ConditionSymbols so "<=" and ">=" are tried before
                        // "<" and ">", and "=" is tried last; "a >= 5" therefore splits on ">="
                        // rather than on "=" or ">".
                        for (int index = ConditionSymbols.Length - 1; index >= 0; --index)
                        {
                            int length = RawExpression.IndexOf(ConditionSymbols[index]);
                            if (length >= 0)
                            {
                                SimpleLHS = RawExpression.Substring(0, length).Trim();
                                // "<>" sits at index 1, which this scan reaches after "<", so "a
                                // <> b" first matches "<" at the same position. Forcing index 1
                                // makes the operator "<>" and skips both of its characters, giving
                                // RHS "b".
                                if (RawExpression.Contains("<>")) { index = 1; }
                                SimpleCondition = (IfCondition)index;
                                SimpleRHS = RawExpression.Substring(length + ConditionSymbols[index].Length)
                                    .Trim();
                                flag = true;
                                break;
                            }
                        }
                        // No operator was found, for example in "IsReady", so the text is kept
                        // whole as a complex expression.
                        if (!flag)
                        {
                            ExpressionSyntax = IfExpressionSyntax.Complex;
                            ComplexExpression = RawExpression;
                        }
                    }
                    else if (ExpressionSyntax == IfExpressionSyntax.Complex)
                        ComplexExpression = RawExpression;
                }
            }
    
            public override void Save(AmlParam p, IContext context)
            {
                base.Save(p, context);
                var expression = GetExpression();
                if (!string.IsNullOrEmpty(expression))
                {
                    p.Set(PExpression, expression);
                }
                if (ExpressionSyntax == IfExpressionSyntax.Complex)
                {
                    // Only the complex form writes this flag; Load treats its absence as the
                    // simple form.
                    p.Set(PUseComplexUI, "YES");
                }
            }
        }
}
