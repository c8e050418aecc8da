/*
 * Describes a fixed wait as an amount and a unit, both read from the bound WaitTimeBinder.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Wait;
using BelveNex.Resources.Plugins.Core;
using BelveNex.Utilities.UI;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Wait
{
    /// <summary>
    /// Registered under the wait action as the "time" activity; waits for a fixed number of time
    /// units.
    /// </summary>
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelWaitTime), TitleResource = nameof(R.ActivityTitleWaitTime), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsWaitTime), HelpId = 1006301)]
    [ActivityAttribute(Id = "time", Type = ActivityType.Activity, BelongsTo = typeof(WaitAction), BinderType = typeof(WaitTimeBinder))]
    public class WaitTimeActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            // The cast relies on the BinderType above being WaitTimeBinder; any other binder makes
            // it throw.
            WaitTimeBinder b = (WaitTimeBinder)args.Binder;
            StringBuilder builder = args.Builder;

            // DelayUnits is argument 0 and the measure's label is argument 1; for example, 5 units
            // of a measure labelled L fill the two placeholders with 5 and L.
            builder.AppendFormat(R.DescribeWaitTime_f, b.DelayUnits, b.DelayMeasure.GetLabel());
        }
    }
}
