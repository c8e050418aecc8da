/*
 * Declares the label create activity. It adds evaluation failures to the exceptions the activity
 * declares and describes the step with the label's name.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Label;
using BelveNex.Resources.Plugins.Core;
using System.Collections.Generic;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Label
{
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelLabelLabel), TitleResource = nameof(R.ActivityTitleLabelLabel), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsLabel), HelpId = 1003601)]
    [ActivityAttribute(BelongsTo = typeof(LabelAction), Id = "create", BinderType = typeof(LabelBinder))]
    public class LabelActivity : ActivityInfo
    {

        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // The base list is filled first, so EvaluationException is added after the inherited
            // declarations.
            base.DeclareExceptions(exceptions);
            exceptions.Add(new EvaluationException());
        }


        public override void DescribeStep(DescribeStepArgs args)
        {
            LabelBinder b = (LabelBinder)args.Binder;
            StringBuilder builder = args.Builder;

            builder.AppendFormat(R.DescribeLabel_f, b.LabelName);
        }
    }
}
