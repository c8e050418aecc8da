/*
 * Closes a case in the description and declares the same outside-select error as the case step,
 * with no binder read.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Resources.Plugins.Core;
using System.Collections.Generic;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Select
{
    /// <summary>
    /// Registered under the select action as the "end_case" activity; marks the end of a case.
    /// </summary>
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelSelectEndCase), TitleResource = nameof(R.ActivityTitleSelectEndCase), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsSelectEndCase), HelpId = 1004903)]
    [ActivityAttribute(Id = "end_case", Type = ActivityType.Activity, BelongsTo = typeof(SelectAction))]
    public class CaseEndActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
            // The same code and message as the case step, so opening and closing a case report
            // this error the same way.
            exceptions.Add(new ActivityException(SelectError.CaseOutsideSelectBlock, R.ErrorCaseOutsideSelectBlock));
        }

        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder builder = args.Builder;

            // A fixed resource text with no step parameters.
            builder.Append(R.DescribeCaseEnd);
        }
    }
}
