// Stand-in of the host's part that loads a plug-in: it finds the plug-in's actions and activities
// through their attributes and runs one step (one AML tag) the way the designer and the engine do:
// upgrade, pick the action and activity, Load the binder, DescribeStep, read the runtime members
// (R…, RGet…()) and Save the step back.
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using BelveNex.Engine.RunTime.Exceptions;
using BelveNex.Exceptions;
using BelveNex.Utilities.UI;

namespace BelveNex.Plugins.Hosting
{
    public sealed class PluginHost
    {
        public PluginHost(Assembly plugin, Guid taskGuid)
        {
            TaskGuid = taskGuid;
            var types = plugin.GetTypes().Where(t => !t.IsAbstract).ToList();
            Plugin = (PluginInfo)Activator.CreateInstance(types.First(t => typeof(PluginInfo).IsAssignableFrom(t)));
            var own = types.Where(t => t.IsDefined(typeof(ActivityAttribute))).Select(t => new LoadedActivity(t)).ToList();
            Actions = types.Where(t => t.IsDefined(typeof(ActionAttribute)))
                .Select(t => new LoadedAction(t, own.Where(a => a.Attribute.BelongsTo == t))).ToList();
        }

        public Guid TaskGuid { get; }

        public PluginInfo Plugin { get; }

        public IReadOnlyList<LoadedAction> Actions { get; }

        /// <summary>Runs one step tag through the plug-in; what fails is told in the result's Error.</summary>
        public StepResult Run(string tagLine)
        {
            var result = new StepResult { Input = tagLine };
            try
            {
                Run(tagLine, result);
            }
            catch (Exception e)
            {
                result.Error = Describe(e);
            }
            return result;
        }

        private void Run(string tagLine, StepResult result)
        {
            string tag = TagName(tagLine);
            var action = Actions.FirstOrDefault(a => a.Tag == tag);
            var legacy = action == null ? Actions.SelectMany(a => a.Own).FirstOrDefault(a => a.LegacyTags.Contains(tag)) : null;
            action ??= Actions.FirstOrDefault(a => a.Own.Contains(legacy))
                ?? Actions.FirstOrDefault(a => TagName(a.Info.UpgradeAML(tagLine, 0, 0, 0)) == a.Tag)
                ?? throw new ActionNotSupportedException();

            string upgraded = action.Info.UpgradeAML3(action.Info.UpgradeAML(tagLine, 0, 0, 0), new Version(0, 0));
            if (upgraded != tagLine) result.Upgraded = upgraded;
            var element = XElement.Parse(upgraded);
            foreach (var map in action.Type.GetCustomAttributes<ParameterMapAttribute>())
            {
                var from = AmlParam.Find(element, map.From);
                if (from != null && AmlParam.Find(element, map.To) == null)
                {
                    from.Remove();
                    element.Add(new XAttribute(map.To, from.Value));
                }
            }

            result.Action = action;
            result.Activity = FindActivity(action, element, legacy) ?? throw new ActionNotSupportedException();
            if (result.Activity.IsExternal) return;

            var attribute = result.Activity.Attribute;
            var binder = (GenericBinder)Activator.CreateInstance(attribute.BinderType ?? typeof(GenericBinder));
            var context = new StepContext(TaskGuid, action.Info.CryptPassphrase);
            string cdataKey = attribute.UseCDATA ? attribute.DefaultAttribute : null;
            binder.Load(new AmlParam(element, cdataKey), context);
            result.Binder = binder;

            var args = new DescribeStepArgs { Binder = binder };
            result.Activity.Create().DescribeStep(args);
            result.Summary = args.Builder.ToString();
            result.Runtime = ReadRuntime(binder);

            var saved = new AmlParam(new XElement(action.Tag.ToUpperInvariant(), new XAttribute("ACTIVITY", result.Activity.Id)), cdataKey);
            binder.Save(saved, context);
            result.Saved = saved.ToString();
        }

        /// <summary>ACTIVITY, else the old tag's activity, else the one an old selector attribute names, else the action's default.</summary>
        private static LoadedActivity FindActivity(LoadedAction action, XElement element, LoadedActivity legacy)
        {
            string id = AmlParam.Find(element, "ACTIVITY")?.Value;
            if (id != null) return action.Activities.FirstOrDefault(a => string.Equals(a.Id, id, StringComparison.OrdinalIgnoreCase));
            return legacy
                ?? action.Own.FirstOrDefault(a => a.Selectors.Any(s => string.Equals(AmlParam.Find(element, s)?.Value, a.Id, StringComparison.OrdinalIgnoreCase)))
                ?? action.Own.FirstOrDefault(a => a.Type == action.DefaultActivity);
        }

        private static string TagName(string tagLine) => Regex.Match(tagLine, @"^\s*<([\w.-]+)").Groups[1].Value.ToLowerInvariant();

        /// <summary>Public properties named R and a capital, then public parameterless methods named RGet…, with their value or the error they raise.</summary>
        private static List<KeyValuePair<string, string>> ReadRuntime(GenericBinder binder)
        {
            var members = binder.GetType().GetProperties().Where(p => Regex.IsMatch(p.Name, "^R[A-Z]") && p.GetIndexParameters().Length == 0)
                .Select(p => (p.Name, (Func<object>)(() => p.GetValue(binder))))
                .Concat(binder.GetType().GetMethods().Where(m => m.Name.StartsWith("RGet") && m.GetParameters().Length == 0 && !m.IsSpecialName)
                .Select(m => (m.Name + "()", (Func<object>)(() => m.Invoke(binder, null)))));
            var values = new List<KeyValuePair<string, string>>();
            foreach (var (name, read) in members)
            {
                string value;
                try { value = Format(read()); }
                catch (TargetInvocationException e) { value = "! " + Describe(e.InnerException); }
                values.Add(new KeyValuePair<string, string>(name, value));
            }
            return values;
        }

        public static string Describe(Exception e) => e is ActivityException a
            ? $"{e.GetType().Name} {a.Code.GetType().Name}.{a.Code} ({Convert.ToInt32(a.Code)}): {e.Message}"
            : $"{e.GetType().Name}: {e.Message}";

        public static string Format(object value)
        {
            switch (value)
            {
                case null: return "null";
                case string s: return "\"" + s + "\"";
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                case IEnumerable items: return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
            }
            var fields = value.GetType().GetFields();
            return fields.Length == 0 ? value.ToString() : "{" + string.Join(", ", fields.Select(f => f.Name + "=" + Format(f.GetValue(value)))) + "}";
        }
    }

    public sealed class LoadedAction
    {
        internal LoadedAction(Type type, IEnumerable<LoadedActivity> own)
        {
            Type = type;
            Info = (ActionInfo)Activator.CreateInstance(type);
            var action = type.GetCustomAttribute<ActionAttribute>();
            Tag = action.Tag.ToLowerInvariant();
            DefaultActivity = action.DefaultActivity;
            Metadata = type.GetCustomAttribute<ActionMetadataAttribute>();
            Own = own.ToList();
            var all = Own.Concat(type.GetCustomAttributes<ExternalActivityReferenceAttribute>().Select(r => new LoadedActivity(r))).ToList();
            var order = Info.ActivityOrder.ToList();
            Activities = all.OrderBy(a => order.IndexOf(a.Type) < 0 ? int.MaxValue : order.IndexOf(a.Type)).ToList();
        }

        public Type Type { get; }
        public ActionInfo Info { get; }
        public string Tag { get; }
        public Type DefaultActivity { get; }
        public ActionMetadataAttribute Metadata { get; }
        public string Title => ResourceText.Get(Metadata?.ResourceClass, Metadata?.TitleResource);

        /// <summary>The action's own activities and those of other plug-ins that it offers, in GetActivityOrder() order.</summary>
        public IReadOnlyList<LoadedActivity> Activities { get; }

        internal List<LoadedActivity> Own { get; }

        public List<BelveNexException> DeclaredExceptions()
        {
            var exceptions = new List<BelveNexException>();
            Info.DeclareExceptions(exceptions);
            return exceptions;
        }
    }

    public sealed class LoadedActivity
    {
        internal LoadedActivity(Type type)
        {
            Type = type;
            Attribute = type.GetCustomAttribute<ActivityAttribute>();
            Id = Attribute.Id;
            Metadata = type.GetCustomAttribute<ActivityMetadataAttribute>();
            var legacy = type.GetCustomAttributes<LegacyActivityAttribute>().ToList();
            LegacyTags = legacy.Where(l => l.ActionTag != null).Select(l => l.ActionTag.ToLowerInvariant()).ToList();
            Selectors = legacy.Where(l => l.Selector != null).Select(l => l.Selector).ToList();
        }

        internal LoadedActivity(ExternalActivityReferenceAttribute reference)
        {
            Type = reference.Type;
            Reference = reference;
            Id = reference.Id ?? reference.Type.GetCustomAttribute<ActivityAttribute>()?.Id;
        }

        public Type Type { get; }
        public string Id { get; }
        public ActivityAttribute Attribute { get; }
        public ActivityMetadataAttribute Metadata { get; }
        public ExternalActivityReferenceAttribute Reference { get; }

        /// <summary>An activity of another plug-in: named, not loaded.</summary>
        public bool IsExternal => Reference != null;

        public string Label => IsExternal ? Type.Name : ResourceText.Get(Metadata?.ResourceClass, Metadata?.LabelResource);

        /// <summary>The category an external reference gives the other plug-in's activity.</summary>
        public string Category => ResourceText.Get(Reference?.ResourceClass, Reference?.CategoryResource);

        internal List<string> LegacyTags { get; } = new List<string>();
        internal List<string> Selectors { get; } = new List<string>();

        public ActivityInfo Create() => (ActivityInfo)Activator.CreateInstance(Type);

        public List<BelveNexException> DeclaredExceptions()
        {
            var exceptions = new List<BelveNexException>();
            Create().DeclareExceptions(exceptions);
            return exceptions;
        }
    }

    public sealed class StepResult
    {
        public string Input { get; set; }
        /// <summary>The tag as the action's UpgradeAML and UpgradeAML3 left it, where they changed it.</summary>
        public string Upgraded { get; set; }
        public LoadedAction Action { get; set; }
        public LoadedActivity Activity { get; set; }
        public GenericBinder Binder { get; set; }
        public string Summary { get; set; }
        public List<KeyValuePair<string, string>> Runtime { get; set; } = new List<KeyValuePair<string, string>>();
        public string Saved { get; set; }
        public string Error { get; set; }
    }
}
