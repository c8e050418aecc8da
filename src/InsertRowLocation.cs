/*
 * Row insertion points: at a given index or at the end. End reuses the EnumLabelEnd label resource
 * that ColumnLocationEnum.End also uses.
 */
using BelveNex.Utilities.UI.Attributes;
namespace BelveNex.Plugins.Core
{
    public enum InsertRowLocation
    {
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "index"
            , LabelResource = "EnumLabelRowIndex")]
        Index = 0,
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "end"
            , LabelResource = "EnumLabelEnd")]
        End = 1
    }
}
