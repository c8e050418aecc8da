/*
 * Delimiter choices with their markup words. Tabulation and CustomDelimiter have no explicit
 * number and so follow Space as 4 and 5; inserting a member before them would shift those values.
 */
using BelveNex.Utilities.UI.Attributes;
namespace BelveNex.Plugins.Core
{
    public enum DelimiterType
    {
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter = "comma")]
        Comma = 0,
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter = "new_line")]
        NewLine = 1,
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter = "semi_colon")]
        SemiColon = 2,
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter = "space")]
        Space = 3,
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter = "tabulation")]
        Tabulation,
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter = "custom")]
        CustomDelimiter
    }
}
