/*
 * Declares the delete column activity and picks one of two description formats, depending on
 * whether the column is chosen by name or by index.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Dataset;
using BelveNex.Resources.Plugins.Core;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Dataset
{
    [ActivityMetadata(LabelResource = nameof(R.ActivityLabelDeleteColumn), TitleResource = nameof(R.ActivityTitleDeleteColumn), KeywordsResource = nameof(R.KeywordsDeleteColumn), CategoryResource = "CategoryColumn", HelpId = 1006903, ResourceClass = typeof(R))]
    [ActivityAttribute(Id = "delete_column", BelongsTo = typeof(DatasetAction), BinderType = typeof(DeleteColumnBinder))]
    public class DeleteColumnActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder stepBuilder = args.Builder;
            DeleteColumnBinder b = (DeleteColumnBinder)args.Binder;

            // Only Name selects the name format. Every other value of the selection enum, Index
            // included, falls to the index format, so ColumnName is ignored unless Name is set.
            switch (b.DataSetDeleteColumnBy)
            {
                case NameOrIndexEnum.Name:
                    stepBuilder.Append(string.Format(R.ActivityDeleteColumnByName, b.ColumnName, b.DatasetName));
                    break;
                default:
                    stepBuilder.Append(string.Format(R.ActivityDeleteColumnByIndex, b.ColumnIndex, b.DatasetName));
                    break;
            }
        }

    }
}
