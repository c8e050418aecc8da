/*
 * Three dataset sort orders, each mapped by EnumMarkup to the lowercase word stored in markup;
 * Unsorted is zero and so the default value of the type.
 */
using BelveNex.Utilities.UI.Attributes;
namespace BelveNex.Plugins.Core
{
    public enum DatasetSortOrder
    {
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "unsorted")]
        Unsorted = 0,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "ascending")]
        Ascending = 1,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "descending")]
        Descending = 2
    }
}
