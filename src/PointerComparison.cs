/*
 * Three pointer comparisons with the same markup words and order as PixelComparison, but with no
 * label resources of their own, only the resource class.
 */
using BelveNex.Utilities.UI.Attributes;
namespace BelveNex.Plugins.Core
{
    public enum PointerComparison
    {
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter = "match")]
        Matches,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter = "differ")]
        Differs,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter = "any")]
        Changes
    }
}
