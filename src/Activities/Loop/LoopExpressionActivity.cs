/*
 * Declares the expression loop activity. It adds variable lookup and update failures to the
 * inherited exceptions and describes the loop as a while or until test on the bound expression.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Loop;
using BelveNex.Resources.Plugins.Core;
using System.Collections.Generic;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Loop
{
    [LegacyActivity(Selector = "TYPE")]
    [ActivityAttribute(Id = "expression", Type = ActivityType.Activity, BelongsTo = typeof(LoopAction), BinderType = typeof(LoopExpressionBinder), ExpandRuntimeAttributes = false)]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelLoopExpression), TitleResource = nameof(R.ActivityTitleLoopExpression), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsLoopExpression), HelpId = 1003705)]
    public class LoopExpressionActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // Base declarations go in first, then the two variable exceptions are appended in this
            // order.
            base.DeclareExceptions(exceptions);
            exceptions.Add(new VariableNotFoundException());
            exceptions.Add(new VariableUpdateException());
        }

        public override void DescribeStep(DescribeStepArgs args)
        {
            LoopExpressionBinder b = (LoopExpressionBinder)args.Binder;
            StringBuilder builder = args.Builder;

            // Only While and Until are handled, so any other condition value appends nothing. Both
            // formats take the raw expression text as their one argument.
            if (b.Condition == LoopExpressionCondition.While)
                builder.AppendFormat(R.DescribeLoopExpressionWhile_f, b.Expression);
            else if (b.Condition == LoopExpressionCondition.Until)
                builder.AppendFormat(R.DescribeLoopExpressionUntil_f, b.Expression);
        }

    }
}
