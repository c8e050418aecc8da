/*
 * Holds the settings for deleting one column from a named dataset, where the column is picked
 * either by name or by index. Both forms share the single COLUMN parameter. COLUMNBY decides
 * whether Load puts its text into ColumnName or ColumnIndex, and Save writes back only the field
 * that matches the current mode. The R-prefixed getters validate when they are read, not at load.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Core;

namespace BelveNex.Plugins.Core.Binders.Dataset
{
    public class DeleteColumnBinder:GenericBinder
        {
            private string _DatasetName;
            private NameOrIndexEnum _DataSetDeleteColumnBy;
            private string _ColumnName;
            /// <summary>
            /// Kept as text so the raw parameter value round-trips unchanged; RColumnIndex does the
            /// parsing.
            /// </summary>
            private string _ColumnIndex;
    
            /// <summary>
            /// Used as the Load fallback when COLUMNBY is absent, so a parameter set without it is
            /// read as delete-by-name.
            /// </summary>
            private const NameOrIndexEnum DEFAULT_COLUMN_BY = NameOrIndexEnum.Name;
    
            private const string PDataset = "DATASET";
            private const string PDataSetDeleteColumnBy = "COLUMNBY";
            private const string PColumn = "COLUMN";
    
            public string DatasetName { get { return _DatasetName; } set { _DatasetName = value; RaisePropertyChanged("DatasetName"); } }
            public NameOrIndexEnum DataSetDeleteColumnBy { get { return _DataSetDeleteColumnBy; } set { _DataSetDeleteColumnBy = value; RaisePropertyChanged("DataSetDeleteColumnBy"); } }
            public string ColumnName { get { return _ColumnName; } set { _ColumnName = value; RaisePropertyChanged("ColumnName"); } }
            public string ColumnIndex { get { return _ColumnIndex; } set { _ColumnIndex = value; RaisePropertyChanged("ColumnIndex"); } }
    
            public string RDatasetName
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(DatasetName)) throw new MissingRequiredParameterException(PDataset);
                    return DatasetName;
                }
            }
    
            public int RColumnIndex
            {
                get
                {
                    // GetInt from the base class converts the stored text, given the COLUMN key.
                    int temp = GetInt(PColumn, ColumnIndex);
                    // Indexes are 1-based: in Index mode a result of 0 or less, for example
                    // ColumnIndex "0", throws as a missing COLUMN. In Name mode the number is
                    // returned without this check.
                    if (temp < 1 && (DataSetDeleteColumnBy == NameOrIndexEnum.Index))
                        throw new MissingRequiredParameterException(PColumn);
                    return temp;
                }
            }
    
            public string RColumnName
            {
                get
                {
                    // There is no emptiness check here, unlike in RColumnIndex; the value goes
                    // through the base GetString with the COLUMN key.
                    return GetString(PColumn, ColumnName);
                }
            }
    
            public override void Load(AmlParam p, IContext context)
            {
                base.Load(p, context);
                DatasetName = p.GetString(PDataset, null);
                DataSetDeleteColumnBy = p.GetEnum<NameOrIndexEnum>(PDataSetDeleteColumnBy, DEFAULT_COLUMN_BY, false);
                // Only one of ColumnName and ColumnIndex is filled; the other keeps whatever it
                // held before this load.
                switch (DataSetDeleteColumnBy)
                {
                    case NameOrIndexEnum.Name:
                        ColumnName = p.GetString(PColumn, null);
                        break;
                    case NameOrIndexEnum.Index:
                        ColumnIndex = p.GetString(PColumn, null);
                        break;
                }
            }
    
            public override void Save(AmlParam p, IContext context)
            {
                base.Save(p, context);
                p.Set(PDataset, DatasetName);
                p.Set(PDataSetDeleteColumnBy, DataSetDeleteColumnBy);
                switch (DataSetDeleteColumnBy)
                {
                    case NameOrIndexEnum.Name:
                        p.Set(PColumn, ColumnName);
                        break;
                    case NameOrIndexEnum.Index:
                        p.Set(PColumn, ColumnIndex);
                        break;
                }
            }
        }
}
