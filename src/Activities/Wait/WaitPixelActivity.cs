using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders;
using BelveNex.Resources.Plugins.Core;
using BelveNex.Utilities.UI;
using System.Collections.Generic;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Wait
{
    /// <summary>
    /// Registered under the wait action as the "pixel" activity; waits on the colour of one or more
    /// screen pixels.
    /// </summary>
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = nameof(R.ActivityLabelWaitPixel), TitleResource = nameof(R.ActivityTitleWaitPixel), CategoryResource = "CategoryGeneral", KeywordsResource = nameof(R.KeywordsWaitPixel), HelpId = 1006304)]
    [ActivityAttribute(Id = "pixel", Type = ActivityType.Activity, BelongsTo = typeof(WaitAction), BinderType = typeof(PixelBinder))]
    public class WaitPixelActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
            DeclarePixelErrors(exceptions);
        }

        public override void DescribeStep(DescribeStepArgs args)
        {
            PixelBinder b = (PixelBinder)args.Binder;
            StringBuilder builder = args.Builder;

            builder.AppendFormat(R.DescribeWaitPixel_f, b.Comparison.GetLabel().ToLower());
            DescribePixels(builder, b);
        }

        /// <summary>
        /// Declares PixelError's codes with their messages; shared with the if-pixel activity.
        /// </summary>
        internal static void DeclarePixelErrors(IList<BelveNexException> exceptions)
        {
            exceptions.Add(new ActivityException(PixelError.ConversionError, R.ErrorPixelConversion));
            exceptions.Add(new ActivityException(PixelError.CannotGetCoord, R.ErrorCannotGetCoord));
            exceptions.Add(new ActivityException(PixelError.CannotGetPixel, R.ErrorCannotGetPixel));
        }

        /// <summary>
        /// Appends the pixel list and the coordinate origin; shared with the if-pixel activity.
        /// </summary>
        internal static void DescribePixels(StringBuilder builder, PixelBinder b)
        {
            // In Changes mode no target colour is stored, so only the coordinates are listed.
            foreach (var pixel in b.Pixels)
            {
                builder.AppendFormat(R.DescribePixel_f, pixel.X, pixel.Y);
                if (b.Comparison != PixelComparison.Changes)
                    builder.AppendFormat(R.DescribePixelColor_f, pixel.HtmlColor);
            }

            if (b.Relativity == PixelCoordinateRelativity.ForegroundWindow)
                builder.Append(R.DescribePixelRelativeWindow);
            else
                builder.Append(R.DescribePixelRelativeScreen);
        }
    }
}
