/*
 * Holds the array name and new size of an array-resize action, reading and writing them under NAME
 * and SIZE. Both are kept as text. The name is checked, and the size converted through GetInt,
 * only when the R properties are read at run time.
 */
using BelveNex.Utilities.UI.Binding;

namespace BelveNex.Plugins.Core.Binders.Variable
{
    public class ReDimArrayBinder : GenericBinder
    {
        #region Properties

        private string _ArrayName;
        public string ArrayName
        {
            get { return _ArrayName; }
            set { _ArrayName = value; RaisePropertyChanged(nameof(ArrayName)); }
        }

        private string _NewSize;
        public string NewSize
        {
            get { return _NewSize; }
            set { _NewSize = value; RaisePropertyChanged(nameof(NewSize)); }
        }
        #endregion
        #region Constants

        private const string PArrayName = "NAME";
        private const string PNewSize = "SIZE";

        #endregion
        #region Runtime Members

        /// <summary>
        /// A null or empty name throws, reporting NAME as missing.
        /// </summary>
        public string RArrayName
        {
            get
            {
                if (string.IsNullOrEmpty(this.ArrayName))
                    throw new MissingRequiredParameterException(PArrayName);

                return this.ArrayName;
            }
        }

        public int RNewSize
        {
            get
            {
                // SIZE goes to GetInt together with the stored text.
                return GetInt(PNewSize, NewSize);
            }
        }
        #endregion

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            this.ArrayName = p.GetString(PArrayName);
            this.NewSize = p.GetString(PNewSize);
        }
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PArrayName, this.ArrayName);
            // Both values are written on every save, with no default skipped.
            p.Set(PNewSize, this.NewSize);
        }
    }
}
