/*
 * Six comparison operators for IF conditions. Values are implicit, from 0 for IsEqualTo up to 5
 * for IsLessThanOrEqualTo, so member order fixes the stored numbers; only the resource class is
 * set, with no markup word.
 */
using BelveNex.Utilities.UI.Attributes;
namespace BelveNex.Plugins.Core
{
    public enum IfCondition
    {
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
        IsEqualTo,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
        IsNotEqualTo,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
        IsGreaterThan,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
        IsLessThan,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
        IsGreaterThanOrEqualTo,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
        IsLessThanOrEqualTo
    }
}
