/*
 * Two array loop directions, each tied by EnumMarkup to the lowercase word used for it in markup.
 */
using BelveNex.Utilities.UI.Attributes;
namespace BelveNex.Plugins.Core
{
    public enum ArrayLoopDirection
    {
        [EnumMarkup(Parameter = "horizontal")]
        Horizontal = 0,

        [EnumMarkup(Parameter = "vertical")]
        Vertical = 1
    }
}
