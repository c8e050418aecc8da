/*
 * Declares the move column activity and builds its description from a source reference and a
 * target location. The source is shown by name or by index. The location enum's display label,
 * lowercased, goes into the sentence along with the destination column or index when that location
 * needs one.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Dataset;
using BelveNex.Resources.Plugins.Core;
using BelveNex.Utilities.UI;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Dataset
{
    [ActivityMetadata(LabelResource = nameof(R.ActivityLabelMoveColumn), TitleResource = nameof(R.ActivityTitleMoveColumn), KeywordsResource = nameof(R.KeywordsMoveColumn), CategoryResource = "CategoryColumn", HelpId = 1006907, ResourceClass = typeof(R))]
    [ActivityAttribute(Id = "move_column", BelongsTo = typeof(DatasetAction), BinderType = typeof(MoveColumnBinder))]
    public class MoveColumnActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder stepBuilder = args.Builder;
            MoveColumnBinder b = (MoveColumnBinder)args.Binder;

            // Starts with the name and overwrites it only when the source is chosen by index, so
            // any selection value other than Index shows the name.
            string SourceColumnNameOrIndex = b.SourceColumnName;
            if (b.SourceColumnBy == NameOrIndexEnum.Index)
            {
                SourceColumnNameOrIndex = b.SourceColumnIndex;
            }

            // After-column and before-column share one format and the same destination name, so
            // only the lowercased label tells them apart in the text.
            if (b.MoveToLocation == ColumnLocationEnum.AfterColumn)
            {
                stepBuilder.AppendFormat(R.ActivityDescriptionMoveColumnTo, SourceColumnNameOrIndex, b.MoveToLocation.GetLabel().ToLower(), b.DestinationColumnName, b.DatasetName);
            }
            else if (b.MoveToLocation == ColumnLocationEnum.BeforeColumn)
            {
                stepBuilder.AppendFormat(R.ActivityDescriptionMoveColumnTo, SourceColumnNameOrIndex, b.MoveToLocation.GetLabel().ToLower(), b.DestinationColumnName, b.DatasetName);
            }
            else if (b.MoveToLocation == ColumnLocationEnum.Index)
            {
                stepBuilder.AppendFormat(R.ActivityDescriptionMoveColumnTo, SourceColumnNameOrIndex, b.MoveToLocation.GetLabel().ToLower(), b.DestinationColumnIndex, b.DatasetName);
            }
            else
            {
                // The remaining locations have no destination argument, so this format takes just
                // the source, the label and the dataset name.
                stepBuilder.AppendFormat(R.ActivityDescriptionMoveColumn, SourceColumnNameOrIndex, b.MoveToLocation.GetLabel().ToLower(), b.DatasetName);
            }
        }

    }
}
