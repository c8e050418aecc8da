/*
 * Dimension counts numbered from zero, so One is 0 and Three is 2; the EnumMarkup resource class
 * is the Variable plugin's.
 */
using BelveNex.Utilities.UI.Attributes;
namespace BelveNex.Plugins.Core
{
    public enum Dimension
    {
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Variable.R), Parameter = "one")]
        One = 0,
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Variable.R), Parameter = "two")]
        Two = 1,
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Variable.R), Parameter = "three")]
        Three = 2
    }
}
