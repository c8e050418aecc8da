/*
 * Declares the move row activity and describes it with one of two formats, selected by its
 * InsertRowLocation setting.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Dataset;
using BelveNex.Resources.Plugins.Core;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Dataset
{
    [ActivityMetadata(LabelResource = nameof(R.ActivityLabelMoveRow), TitleResource = nameof(R.ActivityTitleMoveRow), KeywordsResource = nameof(R.KeywordsMoveRow), CategoryResource = "CategoryRow", HelpId = 1006908, ResourceClass = typeof(R))]
    [ActivityAttribute(Id = "move_row", BelongsTo = typeof(DatasetAction), BinderType = typeof(MoveRowBinder))]
    public class MoveRowActivity : ActivityInfo
    {

        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder stepBuilder = args.Builder;
            MoveRowBinder b = (MoveRowBinder)args.Binder;

            // End uses only the source index and the dataset name. Any other location also passes
            // DestIndex, so with SrcIndex 3 and DestIndex 1 the second format receives 3, then 1,
            // then the dataset name.
            if (b.InsertRowLocation == InsertRowLocation.End)
            {
                stepBuilder.AppendFormat(R.DatasetMoveRowActivityStepIndex, b.SrcIndex, b.DatasetName);
            }
            else
            {
                stepBuilder.AppendFormat(R.DatasetMoveRowActivityStepName, b.SrcIndex, b.DestIndex, b.DatasetName);
            }
        }

    }
}
