/*
 * Holds the settings of an array definition that can be one, two or three dimensional, and moves
 * them between AML parameters and bindable properties. Load infers the dimension from which of the
 * ROWS, COLUMNS and DEPTH keys are present and fills the matching group of size fields. Save
 * writes back only the keys of the current dimension. Each setter raises a property-changed
 * notification with its own name. The R-prefixed properties turn the stored text into values for
 * execution, throwing when the name is missing and converting sizes through the inherited GetInt.
 */
using System;
using System.Text;

namespace BelveNex.Plugins.Core.Binders.Array
{
    public class CreateArrayBinder : GenericBinder
    {
        private string _ArrayName;
        /// <summary>
        /// Decides which of the three groups of size fields Save writes. The groups are separate
        /// fields, so changing the dimension keeps the values already held for each group.
        /// </summary>
        private Dimension _Dimension;
        /// <summary>
        /// Sizes are kept as text, not numbers, so whatever the AML holds survives Load and Save
        /// unchanged. Only the R-prefixed size properties convert it.
        /// </summary>
        private string _OneRow;
        private string _TwoRow;
        private string _ThreeRow;
        private string _TwoCol;
        private string _ThreeCol;
        private string _ThreeDepth;
        private string _Description;
        private VariableType _VariableType;
        private bool _Private;
        private bool _Parameter;

        private const string PArrayName = "NAME";
        private const string PDescription = "DESCRIPTION";
        private const string PRow = "ROWS";
        private const string PCol = "COLUMNS";
        private const string PDepth = "DEPTH";
        private const string PPrivate = "PRIVATE";
        private const string PParameter = "ISPARAMETER";
        private const string PMyVariableType = "TYPE";
        /// <summary>
        /// TYPE falls back to Auto when it is absent on Load, and Save leaves TYPE out while the
        /// value is still Auto, so a missing key stays missing after a round trip.
        /// </summary>
        private const VariableType DVariableType = VariableType.Auto;
        


        public string ArrayName
        {
            get
            {
                return _ArrayName;
            }
            set
            {
                _ArrayName = value;
                RaisePropertyChanged("ArrayName");
            }
        }

        public Dimension Dimension
        {
            get
            {
                return _Dimension;
            }
            set
            {
                _Dimension = value;
                RaisePropertyChanged("Dimension");
            }
        }

        public string OneRow
        {
            get
            {
                return _OneRow;
            }
            set
            {
                _OneRow = value;
                RaisePropertyChanged("OneRow");
            }
        }

        public string TwoRow
        {
            get
            {
                return _TwoRow;
            }
            set
            {
                _TwoRow = value;
                RaisePropertyChanged("TwoRow");
            }
        }

        public string ThreeRow
        {
            get
            {
                return _ThreeRow;
            }
            set
            {
                _ThreeRow = value;
                RaisePropertyChanged("ThreeRow");
            }
        }

        public string TwoCol
        {
            get
            {
                return _TwoCol;
            }
            set
            {
                _TwoCol = value;
                RaisePropertyChanged("TwoCol");
            }
        }

        public string ThreeCol
        {
            get
            {
                return _ThreeCol;
            }
            set
            {
                _ThreeCol = value;
                RaisePropertyChanged("ThreeCol");
            }
        }

        public string ThreeDepth
        {
            get
            {
                return _ThreeDepth;
            }
            set
            {
                _ThreeDepth = value;
                RaisePropertyChanged("ThreeDepth");
            }
        }

        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
                RaisePropertyChanged("Description");
            }
        }

        public VariableType VariableType
        {
            get
            {
                return _VariableType;
            }
            set
            {
                _VariableType = value;
                RaisePropertyChanged("VariableType");
            }
        }

        public bool Private
        {
            get
            {
                return _Private;
            }
            set
            {
                _Private = value;
                RaisePropertyChanged("Private");
            }
        }

        public bool Parameter
        {
            get
            {
                return _Parameter;
            }
            set
            {
                _Parameter = value;
                RaisePropertyChanged("Parameter");
            }
        }


        /// <summary>
        /// Throws MissingRequiredParameterException naming the NAME key when the name is null or
        /// empty. A name made only of whitespace passes this check.
        /// </summary>
        public string RArrayName
        {
            get
            {
                if (string.IsNullOrEmpty(ArrayName))
                    throw new MissingRequiredParameterException(PArrayName);
                return ArrayName;
            }
        }

        /// <summary>
        /// Each size getter hands its text to the inherited GetInt together with the AML key it
        /// came from. All three row getters share ROWS and both column getters share COLUMNS,
        /// because Load and Save use the same keys for every dimension.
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

        public override void Load(AmlParam p, IContext context)
        {   
            base.Load(p, context);

            ArrayName = p.GetString(PArrayName);

            // The three tests exclude one another: ROWS alone gives One, ROWS with COLUMNS gives
            // Two, and all three keys give Three. Any other mix, such as no ROWS or DEPTH without
            // COLUMNS, matches none of them and leaves Dimension and the size fields as they were.
            // Example: ROWS=5 and COLUMNS=3 set TwoRow to 5, TwoCol to 3 and Dimension to Two.
            if (p.Has(PRow) && !p.Has(PCol) && !p.Has(PDepth))
            {
                OneRow = p.GetString(PRow);
                Dimension = Dimension.One;
            }

            if (p.Has(PRow) && p.Has(PCol) && !p.Has(PDepth))
            {
                TwoRow = p.GetString(PRow);
                TwoCol = p.GetString(PCol);
                Dimension = Dimension.Two;
            }

            if (p.Has(PRow) && p.Has(PCol) && p.Has(PDepth))
            {
                ThreeRow = p.GetString(PRow);
                ThreeCol = p.GetString(PCol);
                ThreeDepth = p.GetString(PDepth);
                Dimension = Dimension.Three;
            }

            Description = p.GetString(PDescription);

            VariableType = p.GetEnum<VariableType>(PMyVariableType, DVariableType);

            Private = p.GetBoolean(PPrivate);

            Parameter = p.GetBoolean(PParameter);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PArrayName, ArrayName);

            // Only the fields of the current dimension are set. Example: with Dimension.Two,
            // TwoRow 5 and TwoCol 3, Save sets ROWS=5 and COLUMNS=3, and the OneRow and Three
            // fields are not written.
            if (Dimension == Dimension.One)
            {
                p.Set(PRow, OneRow);
            }

            if (Dimension == Dimension.Two)
            {
                p.Set(PRow, TwoRow);
                p.Set(PCol, TwoCol);
            }

            if (Dimension == Dimension.Three)
            {
                p.Set(PRow, ThreeRow);
                p.Set(PCol, ThreeCol);
                p.Set(PDepth, ThreeDepth);
            }

            if (!string.IsNullOrEmpty(Description))
                p.Set(PDescription, Description);

            if (VariableType != DVariableType) p.Set(PMyVariableType, VariableType);

            // PRIVATE and ISPARAMETER are written on every Save, unlike DESCRIPTION and TYPE,
            // which are written only when they hold a non-default value.
            p.Set(PPrivate, Private);
            p.Set(PParameter, Parameter);
        }
    }
}
