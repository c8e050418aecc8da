// Stand-in of the host's UI utilities: enum markup and labels, resource look-up, and the binding
// helpers for times, dates and lists that binders use.
using System.Reflection;
using System.Resources;
using System.Text;
using BelveNex.Utilities.UI.Attributes;

namespace BelveNex.Utilities.UI.Attributes
{
    /// <summary>The word an enum member is stored as (Parameter) and where its label is read.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumMarkupAttribute : Attribute
    {
        public Type ResourceClass { get; set; }
        public string Parameter { get; set; }
        public string LabelResource { get; set; }
    }
}

namespace BelveNex.Utilities.UI
{
    public static class EnumLabels
    {
        /// <summary>The LabelResource, else the Parameter word, read from the ResourceClass; the Parameter or the member's name where there is none.</summary>
        public static string GetLabel(this Enum value)
        {
            var markup = value.GetType().GetField(value.ToString())?.GetCustomAttribute<EnumMarkupAttribute>();
            string word = markup?.Parameter ?? value.ToString();
            if (markup?.ResourceClass == null) return word;
            return ResourceText.Get(markup.ResourceClass, markup.LabelResource ?? word) ?? word;
        }
    }

    public static class ResourceText
    {
        private const BindingFlags Static = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;

        /// <summary>A text by its name, through the resource class's ResourceManager or its static property; null where there is none.</summary>
        public static string Get(Type resourceClass, string name)
        {
            if (resourceClass == null || name == null) return null;
            var manager = resourceClass.GetProperty("ResourceManager", Static)?.GetValue(null) as ResourceManager;
            return manager?.GetString(name) ?? resourceClass.GetProperty(name, Static)?.GetValue(null) as string;
        }
    }
}

namespace BelveNex.Utilities.UI.Binding
{
    public static class BindingExtensions
    {
        public static DateTime GetTimeOnly(this DateTime value) => DateTime.MinValue.Add(value.TimeOfDay);

        public static DateTime GetDateOnly(this DateTime value) => value.Date;

        /// <summary>Splits on the separator, but not inside %…%; a doubled separator is one literal separator anywhere.</summary>
        public static string[] SplitWithExpressions(this string text, char separator)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            bool inExpression = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '%') inExpression = !inExpression;
                else if (c == separator && i + 1 < text.Length && text[i + 1] == separator) i++;
                else if (c == separator && !inExpression)
                {
                    parts.Add(current.ToString());
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            parts.Add(current.ToString());
            return parts.ToArray();
        }
    }
}
