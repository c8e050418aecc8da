/*
 * Serializable pair naming a column and the value to assign to it.
 */
namespace BelveNex.Plugins.Core.Data
{
    [SerializableClass]
    public class ColumnSetter
    {
        [SerializableProperty]
        public string ColumnName { get; set; }

        [SerializableProperty]
        public string Value { get; set; }
    }
}
