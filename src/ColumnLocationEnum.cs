/*
 * Ways to place a column: at an index, at the end, or before or after another column. Each value
 * carries its markup word and a label resource, and End shares EnumLabelEnd with
 * InsertRowLocation.End.
 */
using BelveNex.Utilities.UI.Attributes;
namespace BelveNex.Plugins.Core
{
    public enum ColumnLocationEnum
    {
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "index"
            , LabelResource = "EnumLabelIndex")]
        Index = 0,
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "end"
            , LabelResource = "EnumLabelEnd")]
        End = 1,
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "before"
            , LabelResource = "EnumLabelBeforeColumn")]
        BeforeColumn = 2,
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "after"
            , LabelResource = "EnumLabelAfterColumn")]
        AfterColumn = 3
    }
}
