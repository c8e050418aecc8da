// Stand-in of the host: the base classes, step description arguments and attributes through which a
// plug-in describes itself to the designer and the engine.
using System.ComponentModel;
using System.Text;
using BelveNex.Exceptions;

namespace BelveNex.Plugins
{
    public abstract class PluginInfo
    {
        public virtual string Group => GetType().Name;
    }

    public abstract class ActionInfo
    {
        public virtual void DeclareExceptions(IList<BelveNexException> exceptions) { }

        protected virtual Type[] GetActivityOrder() => Type.EmptyTypes;

        internal Type[] ActivityOrder => GetActivityOrder();

        public virtual string UpgradeAML(string strTagline, int MajorVersion, int MinorVersion, int ReleaseVersion) => strTagline;

        public virtual string UpgradeAML3(string strTagline, Version incomingVersion) => strTagline;

        public virtual string CryptPassphrase => null;
    }

    public abstract class ActivityInfo
    {
        public virtual void DescribeStep(DescribeStepArgs args) { }

        public virtual void DeclareExceptions(IList<BelveNexException> exceptions) { }
    }

    public class DescribeStepArgs
    {
        public GenericBinder Binder { get; set; }
        public StringBuilder Builder { get; set; } = new StringBuilder();
    }

    /// <summary>Gives a step's secured and obfuscated values to its binder.</summary>
    public interface IContext
    {
        bool IsEncrypted(string value);
        string Decrypt(string value);
        string EncryptByMetaGuid(string value);
        string DecryptByMetaGuid(string value);
    }

    public enum ActionCategory { None, Miscellaneous }

    public enum ActivityType { Activity }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActionAttribute : Attribute
    {
        public string Tag { get; set; }
        public Type DefaultActivity { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActionMetadataAttribute : Attribute
    {
        public Type ResourceClass { get; set; }
        public string TitleResource { get; set; }
        public string DescriptionResource { get; set; }
        public string KeywordsResource { get; set; }
        public string LicenseId { get; set; }
        public ActionCategory Category { get; set; }
        public int HelpId { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Id { get; set; }
        public Type BelongsTo { get; set; }
        public Type BinderType { get; set; }
        public ActivityType Type { get; set; }
        public string DefaultAttribute { get; set; }
        public bool EvaluateDefaultAttribute { get; set; } = true;
        public bool ExpandRuntimeAttributes { get; set; } = true;
        public bool UseCDATA { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityMetadataAttribute : Attribute
    {
        public Type ResourceClass { get; set; }
        public string LabelResource { get; set; }
        public string TitleResource { get; set; }
        public string CategoryResource { get; set; }
        public string KeywordsResource { get; set; }
        public int HelpId { get; set; }
    }

    /// <summary>Old markup of the activity: a tag of its own (ActionTag), or the attribute that once chose it (Selector).</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class LegacyActivityAttribute : Attribute
    {
        public string ActionTag { get; set; }
        public string Selector { get; set; }
    }

    /// <summary>An activity of another plug-in that the action offers among its own.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ExternalActivityReferenceAttribute : Attribute
    {
        public string Id { get; set; }
        public Type Type { get; set; }
        public string CategoryResource { get; set; }
        public Type ResourceClass { get; set; }
    }

    /// <summary>An old parameter name (From) that the action now reads under another (To).</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ParameterMapAttribute : Attribute
    {
        public string From { get; set; }
        public string To { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SerializableClassAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class SerializablePropertyAttribute : Attribute { }
}
