/*
 * Declares the variable create activity and describes it. The opening clause depends on whether an
 * initial value exists and whether it may be shown. Parameter, private, read-only and type
 * suffixes follow in that order.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Variable;
using BelveNex.Resources.Plugins.Variable;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Variable
{
    [ActivityMetadata(LabelResource = nameof(R.ActivityLabelVariableCreateVariable), TitleResource = nameof(R.ActivityTitleVariableCreateVariable), KeywordsResource = nameof(R.KeywordsVariableCreateVariable), CategoryResource = "CategoryVariable", HelpId = 1006001, ResourceClass = typeof(R))]
    [ActivityAttribute(Id = "create", BelongsTo = typeof(VariableAction), BinderType = typeof(CreateVariableBinder), DefaultAttribute = "VALUE", ExpandRuntimeAttributes = false, UseCDATA = true)]
    public class CreateVariableActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder stepBuilder = args.Builder;
            CreateVariableBinder b = (CreateVariableBinder)args.Binder;

            // A null or empty initial value gives only the name clause. The block below handles
            // every non-empty value, so exactly one opening clause is written.
            if (string.IsNullOrEmpty(b.InitialValue))
                stepBuilder.AppendFormat(R.ActivitySDCreateVariableActivity, b.VariableName);

            //has an initial value
            if (!string.IsNullOrEmpty(b.InitialValue))
            {
                // Secure is checked before the prefix test, so a secured value is hidden even if
                // it also starts with one of those prefixes. In both hidden cases the value itself
                // never reaches the description.
                if (b.Secure)
                {
                    //variable value secured
                    stepBuilder.AppendFormat(R.ActivitySDCreateVariableActivity, b.VariableName);
                    stepBuilder.AppendFormat(R.ActivitySDVariableValueSecured);
                }
                else if (b.InitialValue.StartsWith("AM2") || b.InitialValue.StartsWith("AM4"))
                {
                    //obfuscated
                    stepBuilder.AppendFormat(R.ActivitySDCreateVariableActivity, b.VariableName);
                    // For values starting with either of the two tested prefixes, the disguise
                    // text follows the name clause in place of the value.
                    stepBuilder.AppendFormat(R.ActivitySDVariableValueDisguise);
                }
                else
                {
                    //variable value
                    stepBuilder.AppendFormat(R.ActivitySDVariableValue, b.VariableName, b.InitialValue);
                }
            }


            // The suffixes are independent checks. For example, a read-only number variable ends
            // with the read-only text and then the number-type text.
            if (b.Parameter)
                stepBuilder.Append(R.ActivitySDVariableValueParameter);
            if (b.Private)
                stepBuilder.Append(R.ActivitySDVariableValuePrivate);
            if (b.ReadOnly)
                stepBuilder.Append(R.ActivitySDVariableValueReadOnly);
            if (b.VariableType == VariableType.Text)
                stepBuilder.Append(R.ActivitySDVariableVariableTypeText);
            if (b.VariableType == VariableType.Number)
                stepBuilder.Append(R.ActivitySDVariableVariableTypeNumber);
        }
    }
}
