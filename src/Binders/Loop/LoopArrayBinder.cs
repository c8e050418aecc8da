/*
 * Holds the settings for a loop over an array: direction, array name, result variable, an optional
 * result dataset and a start-index flag. PopulateDataset is not stored on its own. Load derives it
 * from whether DATASET has text, and Save uses it to decide whether DATASET is written, so turning
 * the flag off drops the dataset name on the next save.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Core;

namespace BelveNex.Plugins.Core.Binders.Loop
{
    public class LoopArrayBinder:GenericBinder
        {
            private const string PMode = "DIRECTION";
            private const string PArray = "ARRAY";
            private const string PResultVariableName = "RESULTVARIABLE";
            private const string PResultDatasetName = "DATASET";
            private const string PStartIndex = "StartIndexZero";
    
            private ArrayLoopDirection _LoopDirection;
            private string _ArrayName;
            private string _ResultVariableName;
            private bool _PopulateDataset;
            /// <summary>
            /// A flag, not an index; it is stored under the StartIndexZero key.
            /// </summary>
            private bool _StartIndex;
            private string _ResultDatasetName;
    
            public ArrayLoopDirection LoopDirection { get { return _LoopDirection; } set { _LoopDirection = value; RaisePropertyChanged("LoopDirection"); } }
            public string ArrayName { get { return _ArrayName; } set { _ArrayName = value; RaisePropertyChanged("ArrayName"); } }
            public string ResultVariableName { get { return _ResultVariableName; } set { _ResultVariableName = value; RaisePropertyChanged("ResultVariableName"); } }
            public bool PopulateDataset { get { return _PopulateDataset; } set { _PopulateDataset = value; RaisePropertyChanged("PopulateDataset"); } }
            public bool StartIndex { get { return _StartIndex; } set { _StartIndex = value; RaisePropertyChanged("StartIndex"); } }
            public string ResultDatasetName { get { return _ResultDatasetName; } set { _ResultDatasetName = value; RaisePropertyChanged("ResultDatasetName"); } }
    
            public override void Load(AmlParam p, IContext context)
            {
                base.Load(p, context);
                LoopDirection = p.GetEnum<ArrayLoopDirection>(PMode, false);
                ArrayName = p.GetString(PArray, null);
                ResultVariableName = p.GetString(PResultVariableName, null);
                ResultDatasetName = p.GetString(PResultDatasetName, null);
                // An absent or empty DATASET leaves PopulateDataset false.
                PopulateDataset = !string.IsNullOrEmpty(ResultDatasetName);
                StartIndex = p.GetBoolean(PStartIndex);
            }
    
            public override void Save(AmlParam p, IContext context)
            {
                base.Save(p, context);
                p.Set(PMode, LoopDirection, false);
                p.Set(PArray, ArrayName, false);
                p.Set(PResultVariableName, ResultVariableName, false);
                if (PopulateDataset) p.Set(PResultDatasetName, ResultDatasetName, false);
                // Written on every save whatever its value, unlike DATASET.
                p.Set(PStartIndex, StartIndex);
            }
        }
}
