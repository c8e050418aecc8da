/*
 * Holds the settings for inserting a column into a dataset: the target dataset, where the column
 * goes and the header of the new column, moved to and from AML. The location decides which
 * positioning value counts. AtLocation uses the INDEX text, BeforeColumn and AfterColumn use
 * COLUMNNAME, and Save writes only the one that applies. The R-prefixed properties check or
 * convert these values for execution through the inherited GetInt and GetString, under the same
 * keys the AML uses.
 */
using System.Text;

namespace BelveNex.Plugins.Core.Binders.Dataset
{
    public class InsertColumnBinder : GenericBinder
    {
        private string m_DatasetName;
        private InsertColumnLocation m_InsertColumnLocation;
        private string m_ColumnName;
        private string m_NewColumnName;
        private string m_Columns;

        private const string PDataset = "DATASET";

        private const string PInsertColumnLocation = "COLUMNLOCATION";
        /// <summary>
        /// Used when COLUMNLOCATION is absent on Load, so an AML without that key loads as AtEnd.
        /// </summary>
        public const InsertColumnLocation Default_InsertColumnLocation = InsertColumnLocation.AtEnd;

        private const string PColumnName = "COLUMNNAME";

        private const string PStartIndex = "INDEX";
        public const string Default_Index = "1";

        private const string PNewColumnName = "NEWCOLUMNNAME";



        /// <summary>
        /// Name of the DataSet the column is inserted into
        /// </summary>
        public string DatasetName
        {
            get
            {
                return m_DatasetName;
            }
            set
            {
                m_DatasetName = value;
                RaisePropertyChanged("DatasetName");
            }
        }

        /// <summary>
        /// Specifies column insert location
        /// </summary>
        public InsertColumnLocation InsertColumnLocation
        {
            get
            {
                return m_InsertColumnLocation;
            }
            set
            {
                m_InsertColumnLocation = value;
                RaisePropertyChanged("InsertColumnLocation");
            }
        }

        /// <summary>
        /// Name of the column to insert before or after (if before or after specified)
        /// </summary>
        public string ColumnName
        {
            get
            {
                return m_ColumnName;
            }
            set
            {
                m_ColumnName = value;
                RaisePropertyChanged("ColumnName");
            }
        }

        /// <summary>
        /// Starts at 1, so a new binder has an index before any Load. Load replaces it with
        /// whatever GetString returns for INDEX.
        /// </summary>
        private string _StartIndex = Default_Index;
        public string StartIndex
        {
            get
            {
                return _StartIndex;
            }
            set
            {
                _StartIndex = value;
                RaisePropertyChanged("StartIndex");
            }
        }

        /// <summary>
        /// Column name that will be used, this is used as the column header
        /// </summary>
        public string NewColumnName
        {
            get
            {
                return m_NewColumnName;
            }
            set
            {
                m_NewColumnName = value;
                RaisePropertyChanged("NewColumnName");
            }
        }


        /// <summary>
        /// The columns of the table in certain sequence.
        /// </summary>
        public string Columns
        {
            get
            {
                return m_Columns;
            }
            set
            {
                m_Columns = value;
                RaisePropertyChanged("Columns");
            }
        }



        public string RDatasetName
        {
            get
            {
                // Null, empty or blank names all throw MissingRequiredParameterException naming
                // DATASET.
                if (string.IsNullOrWhiteSpace(DatasetName))
                    throw new MissingRequiredParameterException(PDataset);
                return DatasetName;
            }
        }

        public int RStartIndex
        {
            get
            {
                // Converted only when it is read, through the inherited GetInt labelled with the
                // INDEX key.
                return GetInt(PStartIndex, StartIndex);
            }
        }

        public string RColumnName
        {
            get
            {
                // RColumnName and RNewColumnName pass their text and key to the inherited
                // GetString. They do not look at the location, so RColumnName still goes through
                // GetString for AtEnd if it is read.
                return GetString(PColumnName, ColumnName);
            }
        }

        public string RNewColumnName
        {
            get
            {
                return GetString(PNewColumnName, NewColumnName);
            }
        }


        /// <summary>
        ///     Loads the AML and updates the binder's properties.
        /// </summary>
        /// <param name="p">AML parameters to load.</param>
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            DatasetName = p.GetString(PDataset);
            ColumnName = p.GetString(PColumnName);
            InsertColumnLocation = p.GetEnum<InsertColumnLocation>(PInsertColumnLocation, Default_InsertColumnLocation);
            // INDEX and COLUMNNAME are both read whatever the location, but Save writes back only
            // the one the location uses.
            StartIndex = p.GetString(PStartIndex);
            NewColumnName = p.GetString(PNewColumnName);
        }

        /// <summary>
        ///     Updates the AML with the binder's current property values.
        /// </summary>
        /// <param name="p">AML parameters to update.</param>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PDataset, DatasetName);
            p.Set(PInsertColumnLocation, InsertColumnLocation);

            // Example: with BeforeColumn and ColumnName Price, Save sets COLUMNLOCATION,
            // COLUMNNAME=Price and NEWCOLUMNNAME, and StartIndex is not written. With AtEnd,
            // neither INDEX nor COLUMNNAME is set.
            if (InsertColumnLocation == InsertColumnLocation.AtLocation)
            {
                p.Set(PStartIndex, StartIndex);
            }
            else if(InsertColumnLocation == InsertColumnLocation.BeforeColumn || InsertColumnLocation == InsertColumnLocation.AfterColumn)
            {
                p.Set(PColumnName, ColumnName);
            }

            // NEWCOLUMNNAME is written for every location, even when it is empty.
            p.Set(PNewColumnName, NewColumnName);
        }

    }
}
