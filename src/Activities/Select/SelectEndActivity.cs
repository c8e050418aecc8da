using BelveNex.Plugins.Core.Actions;
using BelveNex.Resources.Plugins.Core;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Select
{
    /// <summary>
    /// Registered under the select action as the "end" activity; marks the end of a select block.
    /// </summary>
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelSelectEnd), TitleResource = nameof(R.ActivityTitleSelectEnd), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsSelectEnd), HelpId = 1004904)]
    [ActivityAttribute(Id = "end", Type = ActivityType.Activity, BelongsTo = typeof(SelectAction))]
    public class SelectEndActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder builder = args.Builder;

            builder.Append(R.DescribeSelectEnd);
        }
    }
}
