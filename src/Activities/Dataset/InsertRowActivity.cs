/*
 * Declares the insert row activity and chooses among four descriptions from two questions: is the
 * row placed at an index or at the end, and does it carry data.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Dataset;
using BelveNex.Resources.Plugins.Core;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Dataset
{
    [ActivityMetadata(LabelResource = nameof(R.ActivityLabelInsertRow), TitleResource = nameof(R.ActivityTitleInsertRow), KeywordsResource = nameof(R.KeywordsInsertRow), CategoryResource = "CategoryRow", HelpId = 1006906, ResourceClass = typeof(R))]
    [ActivityAttribute(Id = "insert_row", BelongsTo = typeof(DatasetAction), BinderType = typeof(InsertRowBinder))]
    public class InsertRowActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder stepBuilder = args.Builder;
            InsertRowBinder b = (InsertRowBinder)args.Binder;

            // Only Index uses StartIndex. Every other location value is described as an insert at
            // the end.
            if (b.InsertRowLocation == InsertRowLocation.Index)
            {
                // A non-empty PropertyList marks the row as carrying values and selects the
                // with-data wording, while zero entries give the plain wording. PropertyList must
                // not be null, since Count is read directly.
                if (b.PropertyList.Count > 0)
                {
                    stepBuilder.Append(string.Format(R.ActivityInsertRowAtIndexWithData, b.StartIndex, b.DatasetName));
                }
                else
                {
                    stepBuilder.Append(string.Format(R.ActivityInsertRowAtIndex, b.StartIndex, b.DatasetName));
                }
            }
            else
            {
                if (b.PropertyList.Count > 0)
                {
                    stepBuilder.Append(string.Format(R.ActivityInsertRowAtEndWithData, b.DatasetName));
                }
                else
                {
                    stepBuilder.Append(string.Format(R.ActivityInsertRowAtEnd, b.DatasetName));
                }
            }
        }
    }
}
