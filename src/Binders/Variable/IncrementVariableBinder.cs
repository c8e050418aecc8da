/*
 * Mirrors the decrement binder for increments: a target variable name and an amount kept as text,
 * read from RESULTVARIABLE and AMOUNT. The amount defaults to "1" on load and becomes an int only
 * through RIncrementBy. Save leaves it out while it still equals that default.
 */
using BelveNex.Utilities.UI.Binding;

namespace BelveNex.Plugins.Core.Binders.Variable
{
    public class IncrementVariableBinder : GenericBinder
    {
        #region Properties
        private string _VariableName;
        public string VariableName
        {
            get { return _VariableName; }
            set { _VariableName = value; RaisePropertyChanged(nameof(VariableName)); }
        }

        private string _IncrementBy;
        public string IncrementBy
        {
            get { return _IncrementBy; }
            set { _IncrementBy = value; RaisePropertyChanged(nameof(IncrementBy)); }
        }

        #endregion
        #region Constants
        private const string PVariableName = "RESULTVARIABLE";
        private const string PIncrementBy = "AMOUNT";
        private const string DIncrementBy = "1";

        #endregion
        #region Runtime Members

        /// <summary>
        /// Throws when the name is null or empty, so a runtime caller never receives a blank
        /// variable name.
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

        public int RIncrementBy
        {
            get
            {
                return GetInt(PIncrementBy, IncrementBy);
            }
        }
        #endregion

        public override void Load(AmlParam p , IContext context)
        {
            base.Load(p, context);

            VariableName = p.GetString(PVariableName);
            IncrementBy = p.GetString(PIncrementBy, DIncrementBy);
        }
        public override void Save(AmlParam p , IContext context)
        {
            base.Save(p, context);
            p.Set(PVariableName, VariableName);

            // Exact string comparison, so a value spelled differently from "1", such as "01", is
            // still saved.
            if (!string.Equals(this.IncrementBy, DIncrementBy))
                p.Set(PIncrementBy, IncrementBy);
        }
    }
}
