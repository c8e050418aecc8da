/*
 * Declares the variable increment activity, also reachable through an older action tag, and
 * describes it with the variable name and the amount it is increased by.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Variable;
using BelveNex.Resources.Plugins.Variable;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Variable
{
    [ActivityMetadata(LabelResource = nameof(R.ActivityLabelVariableIncrementVariable), TitleResource = nameof(R.ActivityTitleVariableIncrementVariable), KeywordsResource = nameof(R.KeywordsVariableIncrementVariable), CategoryResource = "CategoryVariable", HelpId = 1006003, ResourceClass = typeof(R))]
    [LegacyActivity(ActionTag = "amincrementvariable")]
    [ActivityAttribute(Id = "increment", BelongsTo = typeof(VariableAction), BinderType = typeof(IncrementVariableBinder))]
    public class IncrementVariableActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder stepBuilder = args.Builder;
            IncrementVariableBinder b = (IncrementVariableBinder)args.Binder;
            // Formatting first and then appending gives the same text as AppendFormat. The name
            // fills the first placeholder and IncrementBy the second.
            stepBuilder.Append(string.Format(R.ActivitySDIncrementVariableActivity, b.VariableName, b.IncrementBy));
        }
    }
}
