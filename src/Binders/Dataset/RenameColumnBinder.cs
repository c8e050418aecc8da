/*
 * Holds the settings for renaming a dataset column: the dataset, how the column is identified, the
 * identifying value and the new name. COLUMNBY says whether COLUMN holds a column name or an
 * index, and Load and Save route that one key to ValueByName or ValueByIndex to match. Only the
 * index form has a converting R-property.
 */
using System;
using System.Text;

namespace BelveNex.Plugins.Core.Binders.Dataset
{
    public class RenameColumnBinder : GenericBinder
    {
        private string _DatasetName;
        private NameOrIndexEnum _DataSetRenameColumnBy;
        private string _ValueByName;
        private string _ValueByIndex;
        private string _NewColumnName;

        private const NameOrIndexEnum DEFAULT_COLUMN_BY = NameOrIndexEnum.Name;
        private const string PDataset = "DATASET";
        private const string PColumnBy = "COLUMNBY";
        private const string PRenameColumn = "COLUMN";
        private const string PNewColumnName = "NEWCOLUMNNAME";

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

        public NameOrIndexEnum DataSetRenameColumnBy
        {
            get
            {
                return _DataSetRenameColumnBy;
            }
            set
            {
                _DataSetRenameColumnBy = value;
                RaisePropertyChanged("DataSetRenameColumnBy");
            }
        }

        public string ValueByName
        {
            get
            {
                return _ValueByName;
            }
            set
            {
                _ValueByName = value;
                RaisePropertyChanged("ValueByName");
            }
        }

        public string ValueByIndex
        {
            get
            {
                return _ValueByIndex;
            }
            set
            {
                _ValueByIndex = value;
                RaisePropertyChanged("ValueByIndex");
            }
        }

        public string NewColumnName
        {
            get
            {
                return _NewColumnName;
            }
            set
            {
                _NewColumnName = value;
                RaisePropertyChanged("NewColumnName");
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

        /// <summary>
        /// Converts ValueByIndex through the inherited GetInt labelled COLUMN, whatever
        /// DataSetRenameColumnBy is.
        /// </summary>
        public int RValueByIndex
        {
            get
            {
                return GetInt(PRenameColumn, ValueByIndex);
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            DatasetName = p.GetString(PDataset);

            // A missing COLUMNBY key is taken as Name, so an AML that has only COLUMN loads that
            // value as a column name.
            if (p.Has(PColumnBy))
            {
                DataSetRenameColumnBy = p.GetEnum<NameOrIndexEnum>(PColumnBy, NameOrIndexEnum.Name);
            }

            else
            {
                DataSetRenameColumnBy = NameOrIndexEnum.Name;
            }

            // Only the property for the current mode is loaded. Example: with COLUMNBY=Index and
            // COLUMN 2, ValueByIndex becomes 2 and ValueByName keeps its previous value.
            switch(DataSetRenameColumnBy)
            {
                case NameOrIndexEnum.Name:
                    ValueByName = p.GetString(PRenameColumn);
                    break;

                case NameOrIndexEnum.Index:
                    ValueByIndex = p.GetString(PRenameColumn);
                    break;
            }

            NewColumnName = p.GetString(PNewColumnName);
        }

        public override void Save(AmlParam p, IContext context)
        {
            p.Set(PDataset, DatasetName);

            // COLUMNBY is written on every Save, so reading the saved AML back does not depend on
            // the Name fallback.
            p.Set(PColumnBy, DataSetRenameColumnBy);

            switch (DataSetRenameColumnBy)
            {
                case NameOrIndexEnum.Name:
                    p.Set(PRenameColumn, ValueByName);
                    break;

                case NameOrIndexEnum.Index:
                    p.Set(PRenameColumn, ValueByIndex);
                    break;
            }

            p.Set(PNewColumnName, NewColumnName);

            // Unlike the other binders here, the base Save runs after this binder's keys are set,
            // not before them.
            base.Save(p, context);
        }
    }
}
