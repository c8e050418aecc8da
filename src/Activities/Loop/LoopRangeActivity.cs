/*
 * Declares the range loop activity and builds its description in up to three parts, appended in a
 * fixed order: the from and to bounds, an optional increment clause, then an optional result
 * variable clause.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Loop;
using BelveNex.Resources.Plugins.Core;
using System.Collections.Generic;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Loop
{
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelLoopRange), TitleResource = nameof(R.ActivityTitleLoopRange), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsLoopRange), HelpId = 1003711)]
    [LegacyActivity(Selector = "TYPE")]
    [ActivityAttribute(Id = "range", Type = ActivityType.Activity, BelongsTo = typeof(LoopAction), BinderType = typeof(LoopRangeBinder))]
    public class LoopRangeActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // The inherited declarations come first, then the variable lookup and update failures.
            base.DeclareExceptions(exceptions);
            exceptions.Add(new VariableNotFoundException());
            exceptions.Add(new VariableUpdateException());
        }

        public override void DescribeStep(DescribeStepArgs args)
        {
            LoopRangeBinder b = (LoopRangeBinder)args.Binder;
            StringBuilder builder = args.Builder;

            builder.AppendFormat(R.DescribeLoopByRange_f, b.From, b.To);

            // Each flag is checked on its own. With both set, the text reads bounds, increment,
            // variable; with neither set, only the bounds appear.
            if (b.UseCustomIncrement)
                builder.AppendFormat(R.DescribeLoopIncrementBy_f, b.IncrementValue);

            if (b.SetResultVariable)
                builder.AppendFormat(R.DescribeLoopPopulateVariable_f, b.ResultVariableName);
        }
    }
}
