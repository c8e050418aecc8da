// Stand-in of the host: one step's parameters, read from and written back to its AML tag (one XML
// element). Keys match whatever their case; the activity's default attribute may be the CDATA text.
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;
using BelveNex.Exceptions;
using BelveNex.Utilities.UI.Attributes;

namespace BelveNex.Plugins
{
    public class AmlParam
    {
        private readonly string cdataKey;

        public AmlParam(XElement element, string cdataKey = null)
        {
            Element = element;
            this.cdataKey = cdataKey;
        }

        public XElement Element { get; }

        /// <summary>The element's attribute of that name, whatever its case.</summary>
        internal static XAttribute Find(XElement element, string key) =>
            element.Attributes().FirstOrDefault(a => string.Equals(a.Name.LocalName, key, StringComparison.OrdinalIgnoreCase));

        private XAttribute Find(string key) => Find(Element, key);

        private bool IsCData(string key) => cdataKey != null && string.Equals(key, cdataKey, StringComparison.OrdinalIgnoreCase);

        private List<XText> Texts() => Element.Nodes().OfType<XText>().ToList();

        public bool Has(string key) => GetString(key) != null;

        public string GetString(string key) => GetString(key, null);

        public string GetString(string key, string defaultValue)
        {
            var attribute = Find(key);
            if (attribute != null) return attribute.Value;
            if (IsCData(key) && Texts().Count > 0) return string.Concat(Texts().Select(t => t.Value));
            return defaultValue;
        }

        public bool GetBoolean(string key) => GetBoolean(key, false);

        /// <summary>YES/TRUE and NO/FALSE, whatever their case; anything else gives the default.</summary>
        public bool GetBoolean(string key, bool defaultValue)
        {
            switch (GetString(key)?.Trim().ToUpperInvariant())
            {
                case "YES": case "TRUE": return true;
                case "NO": case "FALSE": return false;
                default: return defaultValue;
            }
        }

        public T GetEnum<T>(string key, bool required) where T : struct, Enum => GetEnum(key, default(T), required);

        public T GetEnum<T>(string key, T defaultValue) where T : struct, Enum => GetEnum(key, defaultValue, false);

        /// <summary>
        /// Reads the member's EnumMarkup Parameter word, else its name or number, whatever their case; an unknown
        /// value gives the default, and so does a missing one unless the parameter is required.
        /// </summary>
        public T GetEnum<T>(string key, T defaultValue, bool required) where T : struct, Enum
        {
            string text = GetString(key)?.Trim();
            if (text == null) return required ? throw new MissingRequiredParameterException(key) : defaultValue;
            foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (string.Equals(field.GetCustomAttribute<EnumMarkupAttribute>()?.Parameter, text, StringComparison.OrdinalIgnoreCase))
                    return (T)field.GetValue(null);
            }
            return Enum.TryParse(text, true, out T value) ? value : defaultValue;
        }

        /// <summary>Writes the value as given; null removes the parameter.</summary>
        public void Set(string key, string value)
        {
            var attribute = Find(key);
            if (IsCData(key))
            {
                attribute?.Remove();
                Texts().ForEach(t => t.Remove());
                if (value != null) Element.AddFirst(new XCData(value));
            }
            else if (value == null) attribute?.Remove();
            else if (attribute != null) attribute.Value = value;
            else Element.Add(new XAttribute(key, value));
        }

        /// <summary>With writeDefault false, an empty value is left out.</summary>
        public void Set(string key, string value, bool writeDefault) => Set(key, writeDefault || !string.IsNullOrEmpty(value) ? value : null);

        public void Set(string key, bool value) => Set(key, value ? "YES" : "NO");

        /// <summary>With writeDefault false, false is left out (it is what a missing parameter reads as).</summary>
        public void Set(string key, bool value, bool writeDefault) => Set(key, writeDefault || value ? (value ? "YES" : "NO") : null);

        public void Set(string key, Enum value) => Set(key, Word(value));

        /// <summary>With writeDefault false, the enum's default (zero) member is left out.</summary>
        public void Set(string key, Enum value, bool writeDefault) =>
            Set(key, writeDefault || Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0 ? Word(value) : null);

        private static string Word(Enum value) =>
            value.GetType().GetField(value.ToString())?.GetCustomAttribute<EnumMarkupAttribute>()?.Parameter ?? value.ToString();

        /// <summary>Child elements named after T, with its [SerializableProperty] properties as attributes.</summary>
        public List<T> GetObjects<T>() where T : new()
        {
            var properties = SerializableProperties(typeof(T));
            return Element.Elements()
                .Where(e => string.Equals(e.Name.LocalName, typeof(T).Name, StringComparison.OrdinalIgnoreCase))
                .Select(e =>
                {
                    var item = new T();
                    foreach (var property in properties)
                    {
                        var attribute = Find(e, property.Name);
                        if (attribute != null) property.SetValue(item, Convert.ChangeType(attribute.Value, property.PropertyType, CultureInfo.InvariantCulture));
                    }
                    return item;
                }).ToList();
        }

        public void AddObjects(IEnumerable items)
        {
            foreach (var item in items)
            {
                var child = new XElement(item.GetType().Name.ToUpperInvariant());
                foreach (var property in SerializableProperties(item.GetType()))
                {
                    var value = property.GetValue(item);
                    if (value != null) child.SetAttributeValue(property.Name.ToUpperInvariant(), Convert.ToString(value, CultureInfo.InvariantCulture));
                }
                Element.Add(child);
            }
        }

        public void RemoveObjects() => Element.Elements().Remove();

        private static PropertyInfo[] SerializableProperties(Type type) =>
            type.GetProperties().Where(p => p.IsDefined(typeof(SerializablePropertyAttribute))).ToArray();

        public override string ToString() => Element.ToString(SaveOptions.DisableFormatting);
    }
}
