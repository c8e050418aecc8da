/*
 * Describes the start of a select block by writing the bound expression into a format resource.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Select;
using BelveNex.Resources.Plugins.Core;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Select
{
    /// <summary>
    /// Registered under the select action as the "select" activity; starts a select block on an
    /// expression.
    /// </summary>
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelSelectSelect), TitleResource = nameof(R.ActivityTitleSelectSelect), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsSelectSelect), HelpId = 1004901)]
    [ActivityAttribute(Id = "select", Type = ActivityType.Activity, BelongsTo = typeof(SelectAction), BinderType = typeof(SelectBinder))]
    public class SelectActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            // The cast relies on the BinderType above being SelectBinder; any other binder makes
            // it throw.
            SelectBinder b = (SelectBinder)args.Binder;
            StringBuilder builder = args.Builder;

            // The expression goes in unchanged as format argument 0; a null expression formats as
            // empty text.
            builder.AppendFormat(R.DescribeSelect_f, b.Expression);
        }
    }
}
