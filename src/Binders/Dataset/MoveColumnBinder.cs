/*
 * Holds the settings for moving a dataset column, where the source can be given by name or by
 * position and the destination by position or by a neighbouring column name. COLUMNBY says whether
 * the COLUMN key holds a name or an index, and MOVETO says whether DESTCOLUMN holds an index, a
 * column name or nothing. Load routes each key into a separate name or index property by mode, and
 * Save picks the one that matches. The R-prefixed properties return 0 or an empty string for the
 * mode that does not apply.
 */
using System;
using System.Linq;
using System.Text;

namespace BelveNex.Plugins.Core.Binders.Dataset
{
    public class MoveColumnBinder : GenericBinder
    {
        private string _DatasetName;
        private NameOrIndexEnum _SourceColumnBy;
        private ColumnLocationEnum _MoveToLocation;
        /// <summary>
        /// Index and name are separate fields, so switching mode keeps each value. Only the one
        /// that matches the mode is loaded and saved.
        /// </summary>
        private string _SourceColumnIndex;
        private string _DestinationColumnIndex;
        private string _SourceColumnName;
        private string _DestinationColumnName;

        private const string PMoveToLocation = "MOVETO";
        private const NameOrIndexEnum DEFAULT_COLUMN_BY = NameOrIndexEnum.Name;
        private const ColumnLocationEnum DEFAULT_MOVE_COLUMN_BY = ColumnLocationEnum.End;

        private const string PDataset = "DATASET";
        private const string PColumnBy = "COLUMNBY";
        private const string PColumn = "COLUMN";
        private const string PDestinationColumn = "DESTCOLUMN";

        public string DatasetName
        {
            get
            {
                return _DatasetName;
            }
            set
            {
                _DatasetName = value;
                RaisePropertyChanged("DatasetName");
            }
        }

        public NameOrIndexEnum SourceColumnBy
        {
            get
            {
                return _SourceColumnBy;
            }
            set
            {
                _SourceColumnBy = value;
                RaisePropertyChanged("SourceColumnBy");
            }
        }

        public ColumnLocationEnum MoveToLocation
        {
            get
            {
                return _MoveToLocation;
            }
            set
            {
                _MoveToLocation = value;
                RaisePropertyChanged("MoveToLocation");
            }
        }

        public string SourceColumnIndex
        {
            get
            {
                return _SourceColumnIndex;
            }
            set
            {
                _SourceColumnIndex = value;
                RaisePropertyChanged("SourceColumnIndex");
            }
        }

        public string DestinationColumnIndex
        {
            get
            {
                return _DestinationColumnIndex;
            }
            set
            {
                _DestinationColumnIndex = value;
                RaisePropertyChanged("DestinationColumnIndex");
            }   
        }

        public string SourceColumnName
        {
            get
            {
                return _SourceColumnName;
            }
            set
            {
                _SourceColumnName = value;
                RaisePropertyChanged("SourceColumnName");
            }
        }

        public string DestinationColumnName
        {
            get
            {
                return _DestinationColumnName;
            }
            set
            {
                _DestinationColumnName = value;
                RaisePropertyChanged("DestinationColumnName");
            }
        }


        public string RDatasetName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(DatasetName))
                    throw new MissingRequiredParameterException(PDataset);
                return DatasetName;
            }
        }

        public int RSourceColumnIndex
        {
            get
            {
                // Calls GetInt only when the source is chosen by index. Otherwise it returns 0, so
                // name mode never converts the index text.
                return SourceColumnBy == NameOrIndexEnum.Index ? GetInt(PColumn, SourceColumnIndex) : 0;
            }
        }

        public int RDestinationColumnIndex
        {
            get
            {
                // Example: MOVETO=Index with DESTCOLUMN 4 passes 4 to GetInt, while MOVETO=End
                // returns 0 without reading DestinationColumnIndex.
                return MoveToLocation == ColumnLocationEnum.Index ? GetInt(PDestinationColumn, DestinationColumnIndex) : 0;
            }
        }

        public string RSourceColumnName
        {
            get
            {
                return SourceColumnBy == NameOrIndexEnum.Name ? GetString(PColumn, SourceColumnName) : string.Empty;
            }
        }

        public string RDestinationColumnName
        {
            get
            {
                // A destination name applies only to BeforeColumn and AfterColumn. Any other
                // location returns string.Empty.
                return (MoveToLocation == ColumnLocationEnum.BeforeColumn || MoveToLocation == ColumnLocationEnum.AfterColumn) ? GetString(PDestinationColumn, DestinationColumnName) : string.Empty;
            }
        }

        public override void Load(AmlParam p, IContext context)
        {   
            base.Load(p, context);

            DatasetName = p.GetString(PDataset);
            // A missing COLUMNBY loads as Name and a missing MOVETO loads as End.
            SourceColumnBy = p.GetEnum<NameOrIndexEnum>(PColumnBy, NameOrIndexEnum.Name);
            MoveToLocation = p.GetEnum<ColumnLocationEnum>(PMoveToLocation, ColumnLocationEnum.End);

            // Only the property for the current mode is overwritten. The other one keeps the value
            // it had before Load.
            switch (SourceColumnBy)
            {
                case NameOrIndexEnum.Name:
                    SourceColumnName = p.GetString(PColumn);
                    break;

                case NameOrIndexEnum.Index:
                    SourceColumnIndex = p.GetString(PColumn);
                    break;
            }

            // For End, and for any location other than Index, BeforeColumn and AfterColumn,
            // DESTCOLUMN is not read at all.
            switch (MoveToLocation)
            {
                case ColumnLocationEnum.Index:
                    DestinationColumnIndex = p.GetString(PDestinationColumn);
                    break;

                case ColumnLocationEnum.BeforeColumn:
                case ColumnLocationEnum.AfterColumn:
                    DestinationColumnName = p.GetString(PDestinationColumn);
                    break;
            }
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PDataset, DatasetName);

            p.Set(PColumnBy, SourceColumnBy);

            // Any mode other than Index writes the name, so COLUMN receives one of the two values
            // on every Save.
            if (SourceColumnBy == NameOrIndexEnum.Index)
            {
                p.Set(PColumn, SourceColumnIndex);
            }
            else { p.Set(PColumn, SourceColumnName); }

            p.Set(PMoveToLocation, MoveToLocation);

            // With End, DESTCOLUMN is not set. This matches Load, which ignores that key for End.
            if(MoveToLocation == ColumnLocationEnum.Index)
            {
                p.Set(PDestinationColumn, DestinationColumnIndex);
            }
            else if (MoveToLocation == ColumnLocationEnum.BeforeColumn || MoveToLocation == ColumnLocationEnum.AfterColumn)
            {
                p.Set(PDestinationColumn, DestinationColumnName);
            }
        }
    }
}
