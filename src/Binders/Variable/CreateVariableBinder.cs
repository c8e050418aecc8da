/*
 * Holds the settings of a variable-creation action: name, initial value, description, type, and
 * the read-only, private, parameter and secure flags. Load restores the initial value and decrypts
 * it through the context when it was stored secured or encrypted. Save writes the value back,
 * encrypting it only when Secure is set.
 */
using BelveNex.Utilities.UI.Binding;

namespace BelveNex.Plugins.Core.Binders.Variable
{
    public class CreateVariableBinder : GenericBinder
    {
        #region Properties

        private string _VariableName;
        public string VariableName
        {
            get { return _VariableName; }
            set { _VariableName = value; RaisePropertyChanged(nameof(VariableName)); }
        }

        private string _InitialValue;
        public string InitialValue
        {
            get { return _InitialValue; }
            set { _InitialValue = value; RaisePropertyChanged(nameof(InitialValue)); }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; RaisePropertyChanged(nameof(Description)); }
        }

        private VariableType _VariableType;
        public VariableType VariableType
        {
            get { return _VariableType; }
            set { _VariableType = value; RaisePropertyChanged(nameof(VariableType)); }
        }

        private bool _ReadOnly;
        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set { _ReadOnly = value; RaisePropertyChanged(nameof(ReadOnly)); }
        }

        private bool _Private;
        public bool Private
        {
            get { return _Private; }
            set { _Private = value; RaisePropertyChanged(nameof(Private)); }
        }

        private bool _Parameter;
        public bool Parameter
        {
            get { return _Parameter; }
            set { _Parameter = value; RaisePropertyChanged(nameof(Parameter)); }
        }

        private bool _Disguise;
        public bool Disguise
        {
            get { return _Disguise; }
            set { _Disguise = value; RaisePropertyChanged(nameof(Disguise)); }
        }

        private bool _Secure;
        public bool Secure
        {
            get { return _Secure; }
            set { _Secure = value; RaisePropertyChanged(nameof(Secure)); }
        }
        #endregion
        #region Constants

        private const string PVariableName = "NAME";
        private const string PValue = "VALUE";
        private const string PDescription = "DESCRIPTION";
        private const string PReadOnly = "READONLY";
        private const string PPrivate = "PRIVATE";
        private const string PParameter = "ISPARAMETER";
        private const string PSecure = "SECURE";
        private const string PMyVariableType = "TYPE";
        public const VariableType DVariableType = VariableType.Auto;
        #endregion
        #region Runtime Members

        /// <summary>
        /// Only a null name throws; an empty name is returned as it is.
        /// </summary>
        public string RVariableName
        {
            get
            {
                if (this.VariableName == null)
                    throw new MissingRequiredParameterException(PVariableName);

                return VariableName;
            }
        }
        #endregion

        public override void Load(AmlParam p , IContext context)
        {
            base.Load(p, context);

            this.VariableName = p.GetString(PVariableName);
            this.Description = p.GetString(PDescription);
            this.VariableType = p.GetEnum<VariableType>(PMyVariableType, VariableType.Auto, false);
            this.ReadOnly = p.GetBoolean(PReadOnly);
            this.Private = p.GetBoolean(PPrivate);
            this.Parameter = p.GetBoolean(PParameter);
            // Secure is read before the value because it chooses which decryption below applies.
            this.Secure = p.GetBoolean(PSecure);

            if (p.Has(PValue))
            {
                string value = p.GetString(PValue);

                // Without a context, or with a null value, the text is kept exactly as stored.
                if (context != null  && value != null)
                {
                    // Secure values go through DecryptByMetaGuid, the counterpart of the
                    // EncryptByMetaGuid call in Save.
                    if (this.Secure)
                    {
                        value = context.DecryptByMetaGuid(value);
                    }
                    else if (context.IsEncrypted(value))
                    {
                        // Values that are not marked secure but still carry encryption are
                        // decrypted with the plain Decrypt call.
                        value = context.Decrypt(value);
                        if (!string.IsNullOrEmpty(value))
                        {
                            // Unless the whole decrypted text starts and ends with a percent sign,
                            // each run of four percent signs collapses to two: "a%%%%b" becomes
                            // "a%%b", while "%total%" is left unchanged.
                            if (!(value.StartsWith("%") && value.EndsWith("%")))
                            {
                                value = value.Replace(@"%%%%", @"%%");
                            }
                        }
                    }
                }

                // Assigned only when VALUE exists, so a missing value leaves any earlier
                // InitialValue in place.
                this.InitialValue = value;
            }
        }

        public override void Save(AmlParam p , IContext context)
        {
            base.Save(p, context);

            p.Set(PVariableName, this.VariableName);

            // A null or empty value is not written. When Secure is set, context must be non-null
            // here because EncryptByMetaGuid is called on it; non-secure values are written as
            // plain text.
            if (!string.IsNullOrEmpty(this.InitialValue))
                p.Set(PValue, this.Secure ? context.EncryptByMetaGuid(this.InitialValue) : this.InitialValue);

            if (!string.IsNullOrEmpty(this.Description))
                p.Set(PDescription, this.Description);

            // Type is left out when it holds the enum's zero value; an absent TYPE loads back as
            // Auto.
            if (this.VariableType != 0)
                p.Set(PMyVariableType, this.VariableType);

            // All four flags are written on every save.
            p.Set(PReadOnly, this.ReadOnly);
            p.Set(PPrivate, this.Private);
            p.Set(PParameter, this.Parameter);
            p.Set(PSecure, this.Secure);
        }
    }
}
