using BelveNex.Plugins.Core.Data;
using System.Collections.ObjectModel;

namespace BelveNex.Plugins.Core.Binders.Dataset
{
    /// <summary>
    /// Inserts a new row into the dataset
    /// </summary>
    public class InsertRowBinder : GenericBinder
    {
        /// <summary>
        /// This class gives the row values as a list of column setters and an optional insert
        /// index.
        /// </summary>
        private string _DatasetName;
        private InsertRowLocation _InsertRowLocation;
        private string _StartIndex;

        private const string PDataset = "DATASET";
        private const string PInsertRowLocation = "ROWLOCATION";
        public const InsertRowLocation Default_InsertRowLocation = InsertRowLocation.End;

        private const string PStartIndex = "INDEX";
        private const string PTotalCount = "TOTALCOUNT";
        public const string Default_Index = "1";


        public InsertRowBinder()
        {
            PropertyList = new ObservableCollection<ColumnSetter>();
        }

        /// <summary>
        /// Setter for adding all the items in the row
        /// </summary>
        public ObservableCollection<ColumnSetter> PropertyList { get; set; }


        /// <summary>
        /// Name of the DataSet the row is inserted into
        /// </summary>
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


        public InsertRowLocation InsertRowLocation
        {
            get
            {
                return _InsertRowLocation;
            }
            set
            {
                _InsertRowLocation = value;
                RaisePropertyChanged("InsertRowLocation");
            }
        }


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

        public string RDatasetName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(DatasetName))
                    throw new MissingRequiredParameterException(PDataset);
                return DatasetName;
            }
        }

        public int RStartIndex
        {
            get
            {
                // Always parses StartIndex, so callers should use this only when InsertRowLocation
                // is Index.
                return GetInt(PStartIndex, StartIndex);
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
            InsertRowLocation = p.GetEnum<InsertRowLocation>(PInsertRowLocation, Default_InsertRowLocation);
            StartIndex = p.GetString(PStartIndex);

            // The list is cleared first, so loading the same step twice does not duplicate its
            // column setters.
            PropertyList.Clear();
            foreach (var i in p.GetObjects<ColumnSetter>())
                PropertyList.Add(i);
        }

        /// <summary>
        ///     Updates the AML with the binder's current property values.
        /// </summary>
        /// <param name="p">AML parameters to update.</param>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PDataset, DatasetName);
            p.Set(PInsertRowLocation, InsertRowLocation);

            if(InsertRowLocation == InsertRowLocation.Index)
            {
                p.Set(PStartIndex, StartIndex);
            }

            // The stored objects are always removed, so an emptied list does not bring the old
            // setters back.
            p.RemoveObjects();
            if (PropertyList.Count > 0)
            {
                p.AddObjects(PropertyList);
            }
        }
    }
}
