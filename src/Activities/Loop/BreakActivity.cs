/*
 * Declares the one loop error a break step can report and writes its fixed description, which
 * reads no binder.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Resources.Plugins.Core;
using System.Collections.Generic;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Loop
{
    /// <summary>
    /// Registered under the loop action as the "break" activity; leaves the enclosing loop.
    /// </summary>
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelLoopBreak), TitleResource = nameof(R.ActivityTitleLoopBreak), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsLoopBreak), HelpId = 1003708)]
    [ActivityAttribute(Id = "break", Type = ActivityType.Activity, BelongsTo = typeof(LoopAction))]
    public class BreakActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // The base entries go into the list first, so this activity's own error follows them.
            base.DeclareExceptions(exceptions);
            // Declared with LoopError.NoAssociatedLoopStep and its resource message, so the host's
            // catalogue lists it under this activity.
            exceptions.Add(new ActivityException(LoopError.NoAssociatedLoopStep, R.ErrorNoAssociatedLoopStep));
        }

        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder builder = args.Builder;

            // The text is a fixed resource; no step parameter appears in it.
            builder.Append(R.DescribeLoopBreak);
        }
    }
}
