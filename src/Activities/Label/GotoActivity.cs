/*
 * Declares the goto activity for labels, also mapped to an older action tag through
 * LegacyActivity, and describes it with the target label's name.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Label;
using BelveNex.Resources.Plugins.Core;

namespace BelveNex.Plugins.Core.Activities.Label
{
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelGotoGoto), TitleResource = nameof(R.ActivityTitleGotoGoto), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsGoto), HelpId = 1003602)]
    [LegacyActivity(ActionTag = "amgoto")]
    [ActivityAttribute(BelongsTo = typeof(LabelAction), Id = "goto", BinderType = typeof(GotoBinder))]
    public class GotoActivity : ActivityInfo
    {

        public override void DescribeStep(DescribeStepArgs args)
        {
            // Only LabelName is read; the format resource supplies the rest of the sentence.
            GotoBinder g = (GotoBinder)args.Binder;
            args.Builder.AppendFormat(R.DescribeGoto_f, g.LabelName);
        }
    }
}
