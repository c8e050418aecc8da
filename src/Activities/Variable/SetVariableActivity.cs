/*
 * Declares the variable set activity and describes it as assigning the bound new value to the
 * named variable. VALUE is the default attribute, with its evaluation and runtime expansion turned
 * off.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Variable;
using BelveNex.Resources.Plugins.Variable;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Variable
{
    [ActivityMetadata(LabelResource = nameof(R.ActivityLabelVariableSetVariable), TitleResource = nameof(R.ActivityTitleVariableSetVariable), KeywordsResource = nameof(R.KeywordsVariableSetVariable), CategoryResource = "CategoryVariable", HelpId = 1006005, ResourceClass = typeof(R))]
    [LegacyActivity(ActionTag = "amset")]
    [ActivityAttribute(Id = "set", BelongsTo = typeof(VariableAction), BinderType = typeof(SetVariableBinder), DefaultAttribute = "VALUE", EvaluateDefaultAttribute = false, ExpandRuntimeAttributes = false, UseCDATA = true)]
    public class SetVariableActivity : ActivityInfo
    {

        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder stepBuilder = args.Builder;
            SetVariableBinder b = (SetVariableBinder)args.Binder;

            // The variable name fills the first placeholder and NewValue the second, exactly as
            // bound.
            stepBuilder.AppendFormat(R.ActivitySDSetVariableActivity, b.VariableName, b.NewValue);
        }
    }
}
