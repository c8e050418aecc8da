using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Wait;
using BelveNex.Resources.Plugins.Core;
using BelveNex.Utilities.UI;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Wait
{
    /// <summary>
    /// Registered under the wait action as the "pointer" activity; waits on the mouse pointer
    /// shape.
    /// </summary>
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelWaitPointer), TitleResource = nameof(R.ActivityTitleWaitPointer), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsWaitPointer), HelpId = 1006303)]
    [ActivityAttribute(Id = "pointer", Type = ActivityType.Activity, BelongsTo = typeof(WaitAction), BinderType = typeof(WaitPointerBinder))]
    public class WaitPointerActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            WaitPointerBinder b = (WaitPointerBinder)args.Binder;
            StringBuilder builder = args.Builder;

            // Changes mode has no target shape, so its text names no pointer.
            if (b.Comparison == PointerComparison.Matches)
                builder.AppendFormat(R.DescribeWaitPointerMatches_f, b.Pointer.GetLabel());
            else if (b.Comparison == PointerComparison.Differs)
                builder.AppendFormat(R.DescribeWaitPointerDiffers_f, b.Pointer.GetLabel());
            else if (b.Comparison == PointerComparison.Changes)
                builder.Append(R.DescribeWaitPointerChanges);
        }
    }
}
