/*
 * Holds the settings for deleting rows from a named dataset: the dataset, a ROWLOCATION choice of
 * type InsertRowLocation, and a text list of row indexes under INDEX. Load reads all three
 * unconditionally. Save writes INDEX only when the location is Index, so indexes entered under
 * another location are dropped on save.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Core;

namespace BelveNex.Plugins.Core.Binders.Dataset
{
    public class DeleteRowBinder:GenericBinder
        {
            private string _DatasetName;
            private InsertRowLocation _InsertRowLocation;
            private string _RowIndexes;
    
            private const string PDataset = "DATASET";
            private const string PInsertRowLocation = "ROWLOCATION";
            /// <summary>
            /// Fallback value for Load when ROWLOCATION is absent.
            /// </summary>
            public const InsertRowLocation Default_InsertRowLocation = InsertRowLocation.End;
            private const string PRowIndexes = "INDEX";
    
            public string DatasetName
            {
                get { return _DatasetName; }
                set { _DatasetName = value; RaisePropertyChanged("DatasetName"); }
            }
            public InsertRowLocation InsertRowLocation
            {
                get { return _InsertRowLocation; }
                set { _InsertRowLocation = value; RaisePropertyChanged("InsertRowLocation"); }
            }
    
            public string RowIndexes
            {
                get { return _RowIndexes; }
                set { _RowIndexes = value; RaisePropertyChanged("RowIndexes"); }
            }
    
            public string RDatasetName
            {
                get
                {
                    // Whitespace-only names are rejected here, which is a stricter check than the
                    // one RRowIndexes uses.
                    if (string.IsNullOrWhiteSpace(DatasetName)) throw new MissingRequiredParameterException(PDataset);
                    return DatasetName;
                }
            }
    
            public string RRowIndexes
            {
                get
                {
                    // Checks only for null or empty, so a whitespace-only list passes; the string
                    // is returned as it is, without parsing.
                    if (string.IsNullOrEmpty(RowIndexes)) throw new MissingRequiredParameterException(PRowIndexes);
                    return RowIndexes;
                }
            }
    
            public override void Load(AmlParam p, IContext context)
            {
                base.Load(p, context);
                DatasetName = p.GetString(PDataset);
                InsertRowLocation = p.GetEnum<InsertRowLocation>(PInsertRowLocation, Default_InsertRowLocation, false);
                RowIndexes = p.GetString(PRowIndexes);
            }
    
            public override void Save(AmlParam p, IContext context)
            {
                base.Save(p, context);
                p.Set(PDataset, DatasetName);
                p.Set(PInsertRowLocation, InsertRowLocation);
                // Only the Index location writes INDEX; every other location saves without it.
                if (InsertRowLocation == InsertRowLocation.Index)
                {
                    p.Set(PRowIndexes, RowIndexes);
                }
            }
        }
}
