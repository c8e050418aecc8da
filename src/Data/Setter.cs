/*
 * Serializable pair of an index and a value, both held as strings.
 */
namespace BelveNex.Plugins.Core.Data
{
    [SerializableClass]
    public class Setter
    {
        [SerializableProperty]
        public string Index { get; set; }

        [SerializableProperty]
        public string Value { get; set; }
    }
}
