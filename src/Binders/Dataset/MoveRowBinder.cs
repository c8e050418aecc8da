/*
 * Holds the settings for moving a dataset row: the dataset, the source row index and a location
 * rule, plus a destination index that counts only when the location is Index. Load reads every
 * key, while Save writes DESTINDEX only for the Index location. The R-prefixed properties convert
 * the index texts through the inherited GetInt under their AML keys.
 */
using System;
using System.Linq;
using System.Text;

namespace BelveNex.Plugins.Core.Binders.Dataset
{
    public class MoveRowBinder : GenericBinder
    {
        private string _DatasetName;
        /// <summary>
        /// Uses the InsertRowLocation type. A missing ROWLOCATION loads as End through
        /// Default_InsertRowLocation.
        /// </summary>
        private InsertRowLocation _InsertRowLocation;
        /// <summary>
        /// Indexes are kept as text until RSrcIndex and RDestIndex convert them.
        /// </summary>
        private string _SrcIndex;
        private string _DestIndex;

        private const string PDataset = "DATASET";
        private const string PInsertRowLocation = "ROWLOCATION";
        public const InsertRowLocation Default_InsertRowLocation = InsertRowLocation.End;

        private const string PDataSetMoveRowSrcIndex = "SRCINDEX";
        private const string PDataSetMoveRowDestIndex = "DESTINDEX";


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

        public string SrcIndex
        {
            get
            {
                return _SrcIndex;
            }
            set
            {
                _SrcIndex = value;
                RaisePropertyChanged("SrcIndex");
            }
        }

        public string DestIndex
        {
            get
            {
                return _DestIndex;
            }
            set
            {
                _DestIndex = value;
                RaisePropertyChanged("DestIndex");
            }
        }


        public string RDatasetName
        {
            get
            {
                // Null, empty or blank dataset names throw MissingRequiredParameterException
                // naming DATASET.
                if (string.IsNullOrWhiteSpace(DatasetName))
                    throw new MissingRequiredParameterException(PDataset);
                return DatasetName;
            }
        }

        public int RSrcIndex
        {
            get
            {
                return GetInt(PDataSetMoveRowSrcIndex, SrcIndex);
            }
        }

        public int RDestIndex
        {
            get
            {
                // Unlike the move-column binder, this getter does not check the location and
                // converts DestIndex in every case.
                return GetInt(PDataSetMoveRowDestIndex, DestIndex);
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
            SrcIndex = p.GetString(PDataSetMoveRowSrcIndex);
            // DESTINDEX is read even when the location is not Index, so a value stored earlier is
            // kept in the property.
            DestIndex = p.GetString(PDataSetMoveRowDestIndex);
        }

        /// <summary>
        ///     Updates the AML with the binder's current property values.
        /// </summary>
        /// <param name="p">AML parameters to update.</param>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PDataset, DatasetName);
            // SRCINDEX is written for every location, and DESTINDEX below is written only for
            // Index.
            p.Set(PDataSetMoveRowSrcIndex, SrcIndex);
            p.Set(PInsertRowLocation, InsertRowLocation);

            if (InsertRowLocation == InsertRowLocation.Index)
            {
                p.Set(PDataSetMoveRowDestIndex, DestIndex);
            }
        }
    }
}
