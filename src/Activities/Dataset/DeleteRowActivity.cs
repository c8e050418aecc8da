/*
 * Declares the delete row activity and describes it either as removing the last row or as removing
 * the listed row indexes from the dataset.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Dataset;
using BelveNex.Resources.Plugins.Core;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Dataset
{
    [ActivityMetadata(LabelResource = nameof(R.ActivityLabelDeleteRow), TitleResource = nameof(R.ActivityTitleDeleteRow), KeywordsResource = nameof(R.KeywordsDeleteRow), CategoryResource = "CategoryRow", HelpId = 1006904, ResourceClass = typeof(R))]
    [ActivityAttribute(Id = "delete_row", BelongsTo = typeof(DatasetAction), BinderType = typeof(DeleteRowBinder))]
    public class DeleteRowActivity : ActivityInfo
    {

        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder stepBuilder = args.Builder;
            DeleteRowBinder b = (DeleteRowBinder)args.Binder;

            // The choice reads the InsertRowLocation setting. End gives the end-of-dataset text
            // with only the dataset name, and any other value passes RowIndexes as the first
            // argument.
            if (b.InsertRowLocation == InsertRowLocation.End)
            {
                stepBuilder.AppendFormat(R.ActivitySDDeleteDatasetRowEnd, b.DatasetName);
            }
            else
            {
                stepBuilder.AppendFormat(R.ActivitySDDeleteDatasetRow, b.RowIndexes, b.DatasetName);
            }
        }

    }
}
