using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Wait;
using BelveNex.Resources.Plugins.Core;
using BelveNex.Utilities.UI;
using System.Globalization;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Wait
{
    /// <summary>
    /// Registered under the wait action as the "date_time" activity; waits until a time of day on
    /// the chosen day.
    /// </summary>
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelWaitUntilDateTime), TitleResource = nameof(R.ActivityTitleWaitUntilDateTime), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsWaitUntilDateTime), HelpId = 1006302)]
    [ActivityAttribute(Id = "date_time", Type = ActivityType.Activity, BelongsTo = typeof(WaitAction), BinderType = typeof(WaitUntilTimeBinder))]
    public class WaitUntilDateTimeActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            WaitUntilTimeBinder b = (WaitUntilTimeBinder)args.Binder;
            StringBuilder builder = args.Builder;

            // Time and date use fixed invariant formats, so the text does not depend on the
            // designer's culture.
            builder.AppendFormat(R.DescribeWaitUntilTime_f, b.ExpressionValueTime?.ToString("HH:mm:ss", CultureInfo.InvariantCulture) ?? string.Empty);

            switch (b.WaitUntilDay)
            {
                case DelayDate.AnyDay: builder.Append(R.DescribeWaitUntilAnyDay); break;
                case DelayDate.SameDay: builder.Append(R.DescribeWaitUntilSameDay); break;
                case DelayDate.NextDay: builder.Append(R.DescribeWaitUntilNextDay); break;
                case DelayDate.DayOfWeek: builder.AppendFormat(R.DescribeWaitUntilDayOfWeek_f, b.WaitUntilDayOfWeek.GetLabel()); break;
                case DelayDate.SpecificDate: builder.AppendFormat(R.DescribeWaitUntilDate_f, b.ExpressionValueDate?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) ?? string.Empty); break;
            }
        }
    }
}
