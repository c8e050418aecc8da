using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Activities.Wait;
using BelveNex.Plugins.Core.Binders;
using BelveNex.Resources.Plugins.Core;
using BelveNex.Utilities.UI;
using System.Collections.Generic;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.If
{
    /// <summary>
    /// Registered under the if action as the "pixel_exists" activity; tests the colour of one or
    /// more screen pixels.
    /// </summary>
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelIfPixel), TitleResource = nameof(R.ActivityTitleIfPixel), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsIfPixel), HelpId = 1003103)]
    [ActivityAttribute(Id = "pixel_exists", Type = ActivityType.Activity, BelongsTo = typeof(IfAction), BinderType = typeof(PixelBinder))]
    public class IfPixelActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
            WaitPixelActivity.DeclarePixelErrors(exceptions);
        }

        public override void DescribeStep(DescribeStepArgs args)
        {
            PixelBinder b = (PixelBinder)args.Binder;
            StringBuilder builder = args.Builder;

            // The pixel list is shared with the wait-for-pixel step, so both read the same way.
            builder.AppendFormat(R.DescribeIfPixel_f, b.Comparison.GetLabel().ToLower());
            WaitPixelActivity.DescribePixels(builder, b);
        }
    }
}
