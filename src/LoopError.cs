/*
 * Single loop error code, labeled through the ErrorNoAssociatedLoopStep resource rather than a
 * markup word.
 */
using BelveNex.Utilities.UI.Attributes;
namespace BelveNex.Plugins.Core
{
    public enum LoopError
    {
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , LabelResource = "ErrorNoAssociatedLoopStep")]
        NoAssociatedLoopStep = 18026
    }
}
