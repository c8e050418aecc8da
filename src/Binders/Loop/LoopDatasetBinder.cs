/*
 * Holds the settings for a loop over a dataset's rows: the dataset, an optional From/To row range,
 * and an optional sort order and column. Load derives the UseCustom flags from whether FROM and TO
 * have text, and those flags decide whether Save writes them. SORT and SORTEDCOLUMN are written
 * only when the order is not Unsorted. RFrom, RTo and RSortColumn convert these settings, putting
 * sentinels in place of an open range.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Core;

namespace BelveNex.Plugins.Core.Binders.Loop
{
    public class LoopDatasetBinder:GenericBinder
        {
            // "Optional" properties
            private string _DatasetName;
            private bool _UseCustomStartRange;
            private bool _UseCustomStopRange;
            private string _From;
            private string _To;
            private DatasetSortOrder _SortOrder;
            private string _SortColumn;
    
            // Property-Parameter Mappings
            private const string PDataset = "DATASET";
            private const string PFrom = "FROM";
            private const string PTo = "TO";
            private const string PSortOrder = "SORT";
            private const string PSortColumn = "SORTEDCOLUMN";
    
            // "Optional" properties
            public string DatasetName { get { return _DatasetName; } set { _DatasetName = value; RaisePropertyChanged("DatasetName"); } }
            public bool UseCustomStartRange { get { return _UseCustomStartRange; } set { _UseCustomStartRange = value; RaisePropertyChanged("UseCustomStartRange"); } }
            public bool UseCustomStopRange { get { return _UseCustomStopRange; } set { _UseCustomStopRange = value; RaisePropertyChanged("UseCustomStopRange"); } }
            public string From { get { return _From; } set { _From = value; RaisePropertyChanged("From"); } }
            public string To { get { return _To; } set { _To = value; RaisePropertyChanged("To"); } }
            public DatasetSortOrder SortOrder { get { return _SortOrder; } set { _SortOrder = value; RaisePropertyChanged("SortOrder"); } }
            public string SortColumn { get { return _SortColumn; } set { _SortColumn = value; RaisePropertyChanged("SortColumn"); } }
    
            // "Required" Properties
            public string RSortColumn
            {
                get
                {
                    // An unsorted loop needs no column, so null is returned even when SortColumn
                    // has text; a sorted loop with no column throws.
                    if (SortOrder == DatasetSortOrder.Unsorted) return null;
                    if (string.IsNullOrEmpty(SortColumn)) throw new MissingRequiredParameterException(PSortColumn);
                    return SortColumn;
                }
            }
    
            /// <summary>
            /// -1 marks the absence of a start bound and int.MaxValue the absence of a stop bound.
            /// With custom bounds the text is parsed by GetInt; for example, From "3" gives 3.
            /// </summary>
            public int RFrom { get { return UseCustomStartRange ? GetInt(PFrom, From) : -1; } }
            public int RTo { get { return UseCustomStopRange ? GetInt(PTo, To) : int.MaxValue; } }
    
            public override void Load(AmlParam p, IContext context)
            {
                base.Load(p, context);
                DatasetName = p.GetString(PDataset, null);
                From = p.GetString(PFrom, null);
                To = p.GetString(PTo, null);
                // Any non-empty text, even whitespace, turns the custom bound on.
                UseCustomStartRange = !string.IsNullOrEmpty(From);
                UseCustomStopRange = !string.IsNullOrEmpty(To);
                SortOrder = p.GetEnum<DatasetSortOrder>(PSortOrder, false);
                SortColumn = p.GetString(PSortColumn, null);
            }
    
            public override void Save(AmlParam p, IContext context)
            {
                base.Save(p, context);
                p.Set(PDataset, DatasetName);
                if (UseCustomStartRange) p.Set(PFrom, From);
                if (UseCustomStopRange) p.Set(PTo, To);
                // Column and order are saved together, so an unsorted loop saves neither and
                // leaves out any SortColumn it still holds.
                if (SortOrder != DatasetSortOrder.Unsorted)
                {
                    p.Set(PSortOrder, SortOrder, false);
                    p.Set(PSortColumn, SortColumn);
                }
            }
        }
}
