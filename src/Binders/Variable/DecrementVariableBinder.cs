/*
 * Holds the variable name and decrement amount of a decrement action. The amount is stored as text
 * and converted with GetInt only when RDecrementBy is read. An absent AMOUNT loads as "1", and
 * Save drops AMOUNT while it equals "1", so the default never appears in saved parameters.
 */
using BelveNex.Utilities.UI.Binding;

namespace BelveNex.Plugins.Core.Binders.Variable
{
    public class DecrementVariableBinder : GenericBinder
    {

        #region Properties

        private string _VariableName;
        public string VariableName
        {
            get { return _VariableName; }
            set { _VariableName = value; RaisePropertyChanged(nameof(VariableName)); }
        }

        private string _DecrementBy;
        public string DecrementBy
        {
            get { return _DecrementBy; }
            set { _DecrementBy = value; RaisePropertyChanged(nameof(DecrementBy)); }
        }
        #endregion
        #region Constants

        private const string PVariableName = "RESULTVARIABLE";
        private const string PDecrementBy = "AMOUNT";
        private const string DDecrementBy = "1";

        #endregion
        #region Runtime Members

        /// <summary>
        /// A null or empty name throws, reporting RESULTVARIABLE as missing.
        /// </summary>
        public string RVariableName
        {
            get
            {
                if (string.IsNullOrEmpty(this.VariableName))
                    throw new MissingRequiredParameterException(PVariableName);

                return VariableName;
            }

        }

        public int RDecrementBy
        {
            get
            {
                // The AMOUNT key goes to GetInt together with the text it converts.
                return GetInt(PDecrementBy, DecrementBy);
            }
        }

        #endregion

        public override void Load(AmlParam p , IContext context)
        {
            base.Load(p, context);

            this.VariableName = p.GetString(PVariableName);
            this.DecrementBy = p.GetString(PDecrementBy, DDecrementBy);
        }
        public override void Save(AmlParam p , IContext context)
        {
            base.Save(p, context);
            p.Set(PVariableName, this.VariableName);

            // Exact ordinal comparison: " 1" or "01" differ from "1" and are therefore written.
            if (!string.Equals(this.DecrementBy, DDecrementBy))
                p.Set(PDecrementBy, this.DecrementBy);
        }
    }
}
