/*
 * Holds the settings of an array-creation action: its name, a rank of one, two or three
 * dimensions, the size text for each rank, and description, type and flag options. Each rank has
 * its own size fields, so switching Dimension in the editor keeps what was typed for the other
 * ranks. Only the set matching Dimension is saved. Load infers the rank from which of the row,
 * column and depth parameters exist. The R properties are read at run time and convert the stored
 * text to numbers through GetInt, passing the parameter key along with it.
 */
using BelveNex.Utilities.UI.Binding;

namespace BelveNex.Plugins.Core.Binders.Variable
{
    public class CreateArrayBinder : GenericBinder
    {
        #region Properties

        private string _ArrayName;
        public string ArrayName
        {
            get { return _ArrayName; }
            set { _ArrayName = value; RaisePropertyChanged(nameof(ArrayName)); }
        }
        /// <summary>
        /// Chooses which set of size fields Save writes; Load changes it only for the three key
        /// patterns it recognises.
        /// </summary>
        private Dimension _Dimension;
        public Dimension Dimension
        {
            get { return _Dimension; }
            set { _Dimension = value; RaisePropertyChanged(nameof(Dimension)); }
        }
        /// <summary>
        /// Size text for a one-dimensional array; the two- and three-dimensional row counts live in
        /// their own separate fields.
        /// </summary>
        private string _OneRow;
        public string OneRow
        {
            get { return _OneRow; }
            set { _OneRow = value; RaisePropertyChanged(nameof(OneRow)); }
        }
        private string _TwoRow;
        public string TwoRow
        {
            get { return _TwoRow; }
            set { _TwoRow = value; RaisePropertyChanged(nameof(TwoRow)); }
        }
        private string _ThreeRow;
        public string ThreeRow
        {
            get { return _ThreeRow; }
            set { _ThreeRow = value; RaisePropertyChanged(nameof(ThreeRow)); }
        }
        private string _TwoCol;
        public string TwoCol
        {
            get { return _TwoCol; }
            set { _TwoCol = value; RaisePropertyChanged(nameof(TwoCol)); }
        }
        private string _ThreeCol;
        public string ThreeCol
        {
            get { return _ThreeCol; }
            set { _ThreeCol = value; RaisePropertyChanged(nameof(ThreeCol)); }
        }
        private string _ThreeDepth;
        public string ThreeDepth
        {
            get { return _ThreeDepth; }
            set { _ThreeDepth = value; RaisePropertyChanged(nameof(ThreeDepth)); }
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

        #endregion
        #region Constants

        private const string PArrayName = "NAME";
        private const string PDescription = "DESCRIPTION";
        private const string PRow = "ROWS";
        private const string PCol = "COLUMNS";
        private const string PDepth = "DEPTH";
        private const string PPrivate = "PRIVATE";
        private const string PParameter = "ISPARAMETER";
        private const string PMyVariableType = "TYPE";
        private const VariableType DVariableType = VariableType.Auto;

        #endregion
        #region Runtime Members

        /// <summary>
        /// Only a null or empty name throws, reporting the NAME parameter as missing.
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

        /// <summary>
        /// Each size getter passes its own key, ROWS, COLUMNS or DEPTH, to GetInt together with the
        /// text it converts.
        /// </summary>
        public int ROneRow
        {
            get
            {
                return GetInt(PRow, OneRow);
            }
        }

        public int RTwoRow
        {
            get
            {
                return GetInt(PRow, TwoRow);
            }
        }

        /// <summary>
        /// Like every size getter, this one reads only its own rank's field, so it returns TwoCol's
        /// value whatever Dimension currently is.
        /// </summary>
        public int RTwoCol
        {
            get
            {
                return GetInt(PCol, TwoCol);
            }
        }

        public int RThreeRow
        {
            get
            {
                return GetInt(PRow, ThreeRow);
            }
        }

        public int RThreeCol
        {
            get
            {
                return GetInt(PCol, ThreeCol);
            }
        }

        public int RThreeDepth
        {
            get
            {
                return GetInt(PDepth, ThreeDepth);
            }
        }
        #endregion

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            this.ArrayName = p.GetString(PArrayName);
            // ROWS alone means one dimension, ROWS and COLUMNS two, and all three keys three. Any
            // other mix, such as no ROWS key or DEPTH without COLUMNS, matches no branch and
            // leaves Dimension and every size field as they were.
            if (p.Has(PRow) == true && p.Has(PCol) == false && p.Has(PDepth) == false)
            {
                this.OneRow = p.GetString(PRow);
                this.Dimension = Dimension.One;
            }
            if (p.Has(PRow) == true && p.Has(PCol) == true && p.Has(PDepth) == false)
            {
                this.TwoRow = p.GetString(PRow);
                this.TwoCol = p.GetString(PCol);
                this.Dimension = Dimension.Two;
            }
            if (p.Has(PRow) == true && p.Has(PCol) == true && p.Has(PDepth) == true)
            {
                this.ThreeRow = p.GetString(PRow);
                this.ThreeCol = p.GetString(PCol);
                this.ThreeDepth = p.GetString(PDepth);
                this.Dimension = Dimension.Three;
            }
            this.Description = p.GetString(PDescription);
            // An absent TYPE falls back to Auto.
            this.VariableType = p.GetEnum<VariableType>(PMyVariableType, VariableType.Auto, false);
            this.Private = p.GetBoolean(PPrivate);
            this.Parameter = p.GetBoolean(PParameter);
        }

        public override void Save(AmlParam p , IContext context)
        {
            base.Save(p, context);
            p.Set(PArrayName, this.ArrayName);
             // The three conditions exclude each other, so at most one rank's sizes are written.
             // The keys written are exactly the pattern that makes Load pick the same rank again.
             if (this.Dimension == Dimension.One)
            {
                p.Set(PRow, this.OneRow);
            }
            if (this.Dimension == Dimension.Two)
            {
                p.Set(PRow, this.TwoRow);
                p.Set(PCol, this.TwoCol);
            }
            if (this.Dimension == Dimension.Three)
            {
                p.Set(PRow, this.ThreeRow);
                p.Set(PCol, this.ThreeCol);
                p.Set(PDepth, this.ThreeDepth);
            }

            // An empty description is left out instead of being written blank.
            if (!string.IsNullOrEmpty(this.Description)) p.Set(PDescription, this.Description);

            // Type is left out when it is the enum's zero value.
            if (this.VariableType != 0)
                p.Set(PMyVariableType, this.VariableType);

            // Both flags are written on every save, whatever their value.
            p.Set(PPrivate, this.Private);
            p.Set(PParameter, this.Parameter);
        }
    }
}
