/*
 * Insertion points for a new column, numbered 0 to 3. Its markup words before_column and
 * after_column differ from ColumnLocationEnum's before and after, so the two enums are not
 * interchangeable in markup.
 */
using BelveNex.Utilities.UI.Attributes;
namespace BelveNex.Plugins.Core
{
    public enum InsertColumnLocation
    {
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter = "index")]
        AtLocation = 0,
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter = "end")]
        AtEnd = 1,
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter = "before_column")]
        BeforeColumn = 2,
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter = "after_column")]
        AfterColumn=3
    }
}
