/*
 * Declares the variable errors of a loop over an array and describes it: array name and direction
 * always, then optional clauses for a result variable and a result dataset.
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
    /// Registered under the loop action as the "array" activity; loops through an array in the
    /// chosen direction.
    /// </summary>
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelLoopArray), TitleResource = nameof(R.ActivityTitleLoopArray), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsLoopArray), HelpId = 1003707)]
    [ActivityAttribute(Id = "array", Type = ActivityType.Activity, BelongsTo = typeof(LoopAction), BinderType = typeof(LoopArrayBinder))]
    public class LoopArrayActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
            // Variable lookup and update failures are the two errors declared here, after whatever
            // the base adds.
            exceptions.Add(new VariableNotFoundException());
            exceptions.Add(new VariableUpdateException());
        }

        public override void DescribeStep(DescribeStepArgs args)
        {
            LoopArrayBinder b = (LoopArrayBinder)args.Binder;
            StringBuilder builder = args.Builder;

            // The direction is written as its label, not its enum name.
            builder.AppendFormat(R.DescribeLoopArray_f, b.ArrayName, b.LoopDirection.GetLabel());

            // A null or empty name skips the variable clause.
            if (!string.IsNullOrEmpty(b.ResultVariableName))
                builder.AppendFormat(R.DescribeLoopPopulateVariable_f, b.ResultVariableName);

            // This clause depends on PopulateDataset alone, so it is written even when
            // ResultDatasetName is empty; with a variable "x" and PopulateDataset false, only the
            // array and variable clauses appear.
            if (b.PopulateDataset)
                builder.AppendFormat(R.DescribeLoopPopulateDataset_f, b.ResultDatasetName);
        }
    }
}
