/*
 * Three pixel tests numbered 0 to 2 implicitly. The markup words match, differ and any are the
 * same as PointerComparison's, but only this enum sets label resources.
 */
using BelveNex.Utilities.UI.Attributes;
namespace BelveNex.Plugins.Core
{
    public enum PixelComparison
    {
        [EnumMarkup(LabelResource = "EnumLabelPixelMatches", ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter="match")]
        Matches,

        [EnumMarkup(LabelResource="EnumLabelPixelDiffers", ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter = "differ")]
        Differs,

        [EnumMarkup(LabelResource="EnumLabelPixelChanges", ResourceClass=typeof(BelveNex.Resources.Plugins.Core.R), Parameter="any")]
        Changes


    }
}
