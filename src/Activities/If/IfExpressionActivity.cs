/*
 * Produces the one-line description of an if step that tests an expression, choosing the simple or
 * the complex wording from the bound settings.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.If;
using BelveNex.Resources.Plugins.Core;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.If
{
    /// <summary>
    /// Registered under the if action as the "expression" activity; tests a simple comparison or a
    /// complex expression.
    /// </summary>
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelIfExpression), TitleResource = nameof(R.ActivityTitleIfExpression), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsIfExpression), HelpId = 1003101)]
    [ActivityAttribute(Id = "expression", Type = ActivityType.Activity, BelongsTo = typeof(IfAction), BinderType = typeof(IfExpressionBinder))]
    public class IfExpressionActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            // The cast depends on the BinderType named in the attribute above; a binder of any
            // other type makes it throw InvalidCastException.
            IfExpressionBinder b = (IfExpressionBinder)args.Binder;
            StringBuilder builder = args.Builder;

            // Any syntax other than Simple gets the complex wording, which shows only
            // ComplexExpression; the simple wording takes left side, condition text and right side
            // as format arguments 0, 1 and 2.
            if (b.ExpressionSyntax == IfExpressionSyntax.Simple)
                builder.AppendFormat(R.DescribeIfSimple_f, b.SimpleLHS, b.GetConditionString(), b.SimpleRHS);
            else
                builder.AppendFormat(R.DescribeIfComplex_f, b.ComplexExpression);
        }
    }
}
