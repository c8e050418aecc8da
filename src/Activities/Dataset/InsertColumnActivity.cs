/*
 * Declares the insert column activity and describes where the new column goes. The location
 * setting picks one of four formats, each taking the new column name first and the dataset name
 * last.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Dataset;
using BelveNex.Resources.Plugins.Core;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Dataset
{
    [ActivityMetadata(LabelResource = nameof(R.ActivityLabelInsertColumn), TitleResource = nameof(R.ActivityTitleInsertColumn), KeywordsResource = nameof(R.KeywordsInsertColumn), CategoryResource = "CategoryColumn", HelpId = 1006905, ResourceClass = typeof(R))]
    [ActivityAttribute(Id = "insert_column", BelongsTo = typeof(DatasetAction), BinderType = typeof(InsertColumnBinder))]
    public class InsertColumnActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder stepBuilder = args.Builder;
            InsertColumnBinder b = (InsertColumnBinder)args.Binder;

            // Both names are read once up front because every branch below passes them.
            string datasetName = b.DatasetName;
            string newColumnName = b.NewColumnName;
            // AtEnd and AtLocation need no reference column, and AtLocation adds StartIndex as the
            // middle argument.
            if (b.InsertColumnLocation == InsertColumnLocation.AtEnd)
            {
                stepBuilder.Append(string.Format(R.ActivityInsertColumnAtEnd, newColumnName, datasetName));
            }
            else if (b.InsertColumnLocation == InsertColumnLocation.AtLocation)
            {
                stepBuilder.Append(string.Format(R.ActivityInsertColumnAtLocation, newColumnName, b.StartIndex, datasetName));
            }
            else if (b.InsertColumnLocation == InsertColumnLocation.AfterColumn)
            {
                stepBuilder.Append(string.Format(R.ActivityInsertColumnAfterColumn, newColumnName, b.ColumnName, datasetName));
            }
            else
            {
                // Any location other than the three tested above lands here, not only a
                // before-column value, and is described with the before-column text using
                // ColumnName.
                stepBuilder.Append(string.Format(R.ActivityInsertColumnBeforeColumn, newColumnName, b.ColumnName, datasetName));
            }
        }
    }
}
