/*
 * Declares the variable decrement activity, also reachable through an older action tag, and
 * describes it with the variable name and the amount it is decreased by.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Variable;
using BelveNex.Resources.Plugins.Variable;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Variable
{
    [ActivityMetadata(LabelResource = nameof(R.ActivityLabelVariableDecrementVaraible), TitleResource = nameof(R.ActivityTitleVariableDecrementVaraible), KeywordsResource = nameof(R.KeywordsVariableDecrementVaraible), CategoryResource = "CategoryVariable", HelpId = 1006002, ResourceClass = typeof(R))]
    [LegacyActivity(ActionTag = "amdecrementvariable")]
    [ActivityAttribute(Id = "decrement", BelongsTo = typeof(VariableAction), BinderType = typeof(DecrementVariableBinder))]
    public class DecrementVariableActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {

            StringBuilder stepBuilder = args.Builder;
            DecrementVariableBinder b = (DecrementVariableBinder)args.Binder;
            // Arguments go in name-then-amount order, and the amount is passed exactly as bound.
            stepBuilder.AppendFormat(R.ActivitySDDecrementVariableActivity, b.VariableName, b.DecrementBy);
        }

    }
}
