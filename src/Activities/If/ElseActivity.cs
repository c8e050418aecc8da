using BelveNex.Plugins.Core.Actions;
using BelveNex.Resources.Plugins.Core;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.If
{
    /// <summary>
    /// Registered under the if action as the "else" activity; starts the branch run when the
    /// condition is false.
    /// </summary>
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelIfElse), TitleResource = nameof(R.ActivityTitleIfElse), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsIfElse), HelpId = 1003104)]
    [ActivityAttribute(Id = "else", Type = ActivityType.Activity, BelongsTo = typeof(IfAction))]
    public class ElseActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder builder = args.Builder;

            builder.Append(R.DescribeElse);
        }
    }
}
