/*
 * Declares the return activity and describes what it returns: a value, content, or nothing, each
 * with its own resource text.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Variable;
using BelveNex.Resources.Plugins.Variable;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Variable
{
    [ActivityMetadata(LabelResource = nameof(R.ActivityLabelVariableReturn), TitleResource = nameof(R.ActivityTitleVariableReturn), KeywordsResource = nameof(R.KeywordsVariableReturn), CategoryResource = "CategoryVariable", HelpId = 1006004, ResourceClass = typeof(R))]
    [LegacyActivity(ActionTag = "amreturn")]
    [ActivityAttribute(Id = "return", BelongsTo = typeof(VariableAction), BinderType = typeof(ReturnBinder))]
    public class ReturnActivity : ActivityInfo
    {

        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder stepBuilder = args.Builder;
            ReturnBinder b = (ReturnBinder)args.Binder;

            // The three checks test distinct ReturnType values, so at most one sentence is
            // written. A value outside these three leaves the description empty.
            if (b.ReturnType == ReturnType.Value)
                stepBuilder.Append(string.Format(R.ActivityReturnValue, b.Value));

            if (b.ReturnType == ReturnType.Content)
                stepBuilder.Append(string.Format(R.ActivityReturnContent, b.Content));

            // Only the value and content cases pass a binder field; the nothing text takes none.
            if (b.ReturnType == ReturnType.Nothing)
                stepBuilder.Append(string.Format(R.ActivityReturnNothing));
        }
    }
}
