/*
 * Describes a loop over the rows of a dataset and declares its variable errors; the dataset name
 * is always written, while row range and sort clauses appear only when set.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Loop;
using BelveNex.Resources.Plugins.Core;
using BelveNex.Utilities.UI;
using System.Collections.Generic;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Loop
{
    /// <summary>
    /// Registered under the loop action as the "dataset" activity; loops through the rows of a
    /// dataset.
    /// </summary>
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelLoopDataset), TitleResource = nameof(R.ActivityTitleLoopDataset), CategoryResource = "CategoryDataset", KeywordsResource = nameof(R.KeywordsLoopDataset), HelpId = 1003706)]
    [ActivityAttribute(Id = "dataset", Type = ActivityType.Activity, BelongsTo = typeof(LoopAction), BinderType = typeof(LoopDatasetBinder))]
    public class LoopDatasetActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
            // The same two variable errors as the array loop, declared after the base entries.
            exceptions.Add(new VariableNotFoundException());
            exceptions.Add(new VariableUpdateException());
        }

        public override void DescribeStep(DescribeStepArgs args)
        {
            LoopDatasetBinder b = (LoopDatasetBinder)args.Binder;
            StringBuilder builder = args.Builder;

            builder.AppendFormat(R.DescribeLoopDataset_f, b.DatasetName);

            // Clauses are appended in a fixed order: start row, stop row, then sort.
            if (b.UseCustomStartRange)
                builder.AppendFormat(R.DescribeLoopFromRow_f, b.From);

            // Each range flag gates only its own clause, so a custom start without a custom stop
            // gives just the start row; a From or To value whose flag is off is not shown.
            if (b.UseCustomStopRange)
                builder.AppendFormat(R.DescribeLoopToRow_f, b.To);

            // Unsorted writes no sort clause, so SortColumn is not shown; any other order passes
            // its label as argument 0 and the column as argument 1.
            if (b.SortOrder != DatasetSortOrder.Unsorted)
                builder.AppendFormat(R.DescribeLoopSorted_f, b.SortOrder.GetLabel(), b.SortColumn);
        }
    }
}
