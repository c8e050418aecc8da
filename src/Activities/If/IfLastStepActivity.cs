/*
 * Describes an if step that branches on how the previous step ended, picking one of three texts
 * from the bound condition.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.If;
using BelveNex.Resources.Plugins.Core;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.If
{
    /// <summary>
    /// Registered under the if action as the "last_step" activity; tests the result of the
    /// previous step.
    /// </summary>
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelIfLastStep), TitleResource = nameof(R.ActivityTitleIfLastStep), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsIfLastStep), HelpId = 1003102)]
    [ActivityAttribute(Id = "last_step", Type = ActivityType.Activity, BelongsTo = typeof(IfAction), BinderType = typeof(IfLastStepBinder))]
    public class IfLastStepActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            // The cast relies on the BinderType above being IfLastStepBinder; any other binder
            // makes it throw.
            IfLastStepBinder b = (IfLastStepBinder)args.Binder;
            StringBuilder builder = args.Builder;

            // Only SpecificFailure adds data, with ErrorCodes as format argument 0; a condition
            // outside these three appends nothing and leaves the builder as it was.
            if (b.Condition == IfLastStepCondition.Success)
                builder.Append(R.DescribeIfLastStepSucceeded);
            else if (b.Condition == IfLastStepCondition.Failure)
                builder.Append(R.DescribeIfLastStepFailed);
            else if (b.Condition == IfLastStepCondition.SpecificFailure)
                builder.AppendFormat(R.DescribeIfLastStepFailedWithCodes_f, b.ErrorCodes);
        }
    }
}
