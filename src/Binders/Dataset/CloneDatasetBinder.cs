/*
 * Holds the settings for cloning an existing dataset into a new one and moves them to and from an
 * AmlParam parameter set. Load reads all four parameters into notifying properties. Save writes
 * the two names every time, but writes SCHEMA only when it is true and DESCRIPTION only when it is
 * non-empty, so false and empty are expressed by the key being absent. The R-prefixed getters are
 * the validating read path: they return a name or throw when it is null, empty or whitespace.
 */
using BelveNex.Plugins;
using BelveNex.Plugins.Core;

using BelveNex.ActionPlugin;
using BelveNex.Resources.Plugins.Core;

namespace BelveNex.Plugins.Core.Binders.Dataset
{
    public class CloneDatasetBinder : GenericBinder
    {
        private string m_DatasetName;
        private string m_ExistingDatasetName;
        private bool m_IsSchemaOnly;
        private string m_Description;

        private const string PExistingDatasetName = "DATASET";
        private const string PDatasetName = "RESULTDATASET";
        private const string PDescription = "DESCRIPTION";
        private const string PSchema = "SCHEMA";

        public string DatasetName { get { return m_DatasetName; } set { m_DatasetName = value; RaisePropertyChanged("DatasetName"); } }
        public string ExistingDatasetName { get { return m_ExistingDatasetName; } set { m_ExistingDatasetName = value; RaisePropertyChanged("ExistingDatasetName"); } }
        public bool IsSchemaOnly { get { return m_IsSchemaOnly; } set { m_IsSchemaOnly = value; RaisePropertyChanged("IsSchemaOnly"); } }
        public string Description { get { return m_Description; } set { m_Description = value; RaisePropertyChanged("Description"); } }

        // "Required" Properties
        public string RDatasetName { get { if (string.IsNullOrWhiteSpace(DatasetName)) throw new ActivityException(DatasetError.DatasetMissing, R.ErrorMissingDatasetName); return DatasetName; } }
        /// <summary>
        /// Unlike RDatasetName, which raises an ActivityException with DatasetError.DatasetMissing,
        /// a missing source name raises MissingRequiredParameterException keyed by DATASET.
        /// </summary>
        public string RExistingDatasetName { get { if (string.IsNullOrWhiteSpace(ExistingDatasetName)) throw new MissingRequiredParameterException(PExistingDatasetName); return ExistingDatasetName; } }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            DatasetName = p.GetString(PDatasetName);
            ExistingDatasetName = p.GetString(PExistingDatasetName);
            IsSchemaOnly = p.GetBoolean(PSchema);
            Description = p.GetString(PDescription);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PDatasetName, DatasetName);
            p.Set(PExistingDatasetName, ExistingDatasetName);
            if(IsSchemaOnly) p.Set(PSchema, IsSchemaOnly);
            if(!string.IsNullOrEmpty(Description)) p.Set(PDescription, Description);
        }
    }
}
