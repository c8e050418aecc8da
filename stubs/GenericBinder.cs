// Stand-in of the host: the base of every step binder, which loads and saves a step's parameters
// and checks the values the engine runs on.
using System.ComponentModel;
using System.Globalization;
using BelveNex.Exceptions;

namespace BelveNex.Plugins
{
    public class GenericBinder : INotifyPropertyChanged
    {
        private const string TimeFormat = "HH:mm:ss";
        private const string DateFormat = "yyyy-MM-dd";

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public virtual void Load(AmlParam p, IContext context) { }

        public virtual void Save(AmlParam p, IContext context) { }

        /// <summary>The whole number in text; an empty text is a missing parameter, other text an evaluation error.</summary>
        protected int GetInt(string key, string text)
        {
            if (string.IsNullOrEmpty(text)) throw new MissingRequiredParameterException(key);
            if (!int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value))
                throw new EvaluationException($"The value '{text}' of {key} is not a whole number.");
            return value;
        }

        protected string GetString(string key, string text)
        {
            if (string.IsNullOrEmpty(text)) throw new MissingRequiredParameterException(key);
            return text;
        }

        public static DateTime? TryGetTime(AmlParam p, string key) => Parse(p.GetString(key), TimeFormat);

        public static DateTime? TryGetDate(AmlParam p, string key) => Parse(p.GetString(key), DateFormat);

        public static void SetTime(AmlParam p, string key, DateTime? value) => p.Set(key, value?.ToString(TimeFormat, CultureInfo.InvariantCulture));

        public static void SetDate(AmlParam p, string key, DateTime? value) => p.Set(key, value?.ToString(DateFormat, CultureInfo.InvariantCulture));

        private static DateTime? Parse(string text, string format) =>
            DateTime.TryParseExact(text, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var value) ? value : null;
    }
}
