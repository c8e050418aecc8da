/*
 * Ends a loop block in the description and declares the same NoAssociatedLoopStep error as the
 * break step, with no binder read.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Resources.Plugins.Core;
using System.Collections.Generic;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Loop
{
    /// <summary>
    /// Registered under the loop action as the "end" activity; marks the end of a loop block.
    /// </summary>
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelLoopEnd), TitleResource = nameof(R.ActivityTitleLoopEnd), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsLoopEnd), HelpId = 1003709)]
    [ActivityAttribute(Id = "end", Type = ActivityType.Activity, BelongsTo = typeof(LoopAction))]
    public class LoopEndActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
            // The same code and message as the break step, so both loop markers report this error
            // identically.
            exceptions.Add(new ActivityException(LoopError.NoAssociatedLoopStep, R.ErrorNoAssociatedLoopStep));
        }

        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder builder = args.Builder;

            // A fixed resource text with no step parameters.
            builder.Append(R.DescribeLoopEnd);
        }
    }
}
