/*
 * Selects a column by name or by index, with Name as zero. Name uses the EnumLabelColumnName
 * label, and Index shares EnumLabelIndex with ColumnLocationEnum.Index.
 */
using BelveNex.Utilities.UI.Attributes;
namespace BelveNex.Plugins.Core
{
    public enum NameOrIndexEnum
    {
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "name"
            , LabelResource = "EnumLabelColumnName")]
        Name = 0,
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R)
            , Parameter = "index"
            , LabelResource = "EnumLabelIndex")]
        Index = 1
    }
}
