using BelveNex.Plugins.Core.Actions;
using BelveNex.Resources.Plugins.Core;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.If
{
    /// <summary>
    /// Registered under the if action as the "end" activity; marks the end of an if block.
    /// </summary>
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelIfEnd), TitleResource = nameof(R.ActivityTitleIfEnd), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsIfEnd), HelpId = 1003105)]
    [ActivityAttribute(Id = "end", Type = ActivityType.Activity, BelongsTo = typeof(IfAction))]
    public class IfEndActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder builder = args.Builder;

            builder.Append(R.DescribeIfEnd);
        }
    }
}
