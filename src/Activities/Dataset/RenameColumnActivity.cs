/*
 * Declares the rename column activity and describes it by naming the old column by name or by
 * index, followed by the new name and the dataset name.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Dataset;
using BelveNex.Resources.Plugins.Core;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Dataset
{
    [ActivityMetadata(LabelResource = nameof(R.ActivityLabelRenameColumn), TitleResource = nameof(R.ActivityTitleRenameColumn), KeywordsResource = nameof(R.KeywordsRenameColumn), CategoryResource = "CategoryColumn", HelpId = 1006909, ResourceClass = typeof(R))]
    [ActivityAttribute(Id = "rename_column", BelongsTo = typeof(DatasetAction), BinderType = typeof(RenameColumnBinder))]
    public class RenameColumnActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder stepBuilder = args.Builder;
            RenameColumnBinder b = (RenameColumnBinder)args.Binder;

            // The switch has only Name and Index cases, so any other selection value leaves the
            // builder unchanged and the step gets no description text.
            switch (b.DataSetRenameColumnBy)
            {
                case NameOrIndexEnum.Name:
                    stepBuilder.AppendFormat(R.DatasetRenameActivityNameStep, b.ValueByName, b.NewColumnName, b.DatasetName);
                    break;
                case NameOrIndexEnum.Index:
                    stepBuilder.AppendFormat(R.DatasetRenameActivityIndexStep, b.ValueByIndex, b.NewColumnName, b.DatasetName);
                    break;
            }
        }
    }
}
