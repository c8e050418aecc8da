/*
 * Holds the settings for creating a dataset: its name, a column list, the delimiter that separates
 * the columns and an optional description, exchanged with AML by Load and Save. The delimiter is
 * kept as a DelimiterType plus custom text. Load derives the type from CUSTOMDELIMITER first and
 * from the DELIMITER word second, and Save writes the custom text only when the type is
 * CustomDelimiter. RDatasetName checks the name before use and reports a missing one as an
 * ActivityException with a dataset error code.
 */
using System.Text;
using BelveNex.Plugins.Core.Data;
using BelveNex.ActionPlugin;
using BelveNex.Resources.Plugins.Core;

namespace BelveNex.Plugins.Core.Binders.Dataset
{
    /// <summary>
    /// Creates a new dataset.
    /// </summary>
    public class CreateDatasetBinder : GenericBinder
    {
        private string m_DatasetName;
        private string m_Columns;
        private DelimiterType m_ColumnDelimiterType;
        private string m_CustomDelimiter;
        private string m_Description;

        /// <summary>
        /// The dataset name is stored under RESULTDATASET, not under DATASET as in the other
        /// dataset binders.
        /// </summary>
        private const string PDatasetName = "RESULTDATASET";
        private const string PDescription = "DESCRIPTION";
        private const string PColumns = "COLUMNS";
        private const string PCustomDelimiter = "CUSTOMDELIMITER";
        private const string PListDelimiter = "DELIMITER";
        /// <summary>
        /// Serves both as the fallback when DELIMITER is absent and as a switch label, so a missing
        /// key and the word comma lead to the same Comma type.
        /// </summary>
        private const string PDefaultDelimiter = "comma";

        /// <summary>
        /// Name of the DataSet that will be created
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

        /// <summary>
        /// Delimiter of the DataSet Columns
        /// </summary>
        public DelimiterType ColumnDelimiterType
        {
            get
            {
                return m_ColumnDelimiterType;
            }
            set
            {
                m_ColumnDelimiterType = value;
                RaisePropertyChanged("ColumnDelimiterType");
            }
        }

        /// <summary>
        /// Custom Delimiter
        /// </summary>
        public string CustomDelimiter
        {
            get
            {
                return m_CustomDelimiter;
            }
            set
            {
                m_CustomDelimiter = value;
                RaisePropertyChanged("CustomDelimiter");
            }
        }

        /// <summary>
        /// The description to be embedded in the dataset's XDocument
        /// </summary>
        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
                RaisePropertyChanged("Description");
            }
        }

        public string RDatasetName
        {
            get
            {
                // IsNullOrWhiteSpace rejects blank names as well as null and empty ones. The error
                // carries DatasetError.ErrorMissingDatasetName and the resource text
                // R.ErrorMissingDatasetName.
                if (string.IsNullOrWhiteSpace(DatasetName))
                    throw new ActivityException(DatasetError.ErrorMissingDatasetName, R.ErrorMissingDatasetName);
                return DatasetName;
            }
        }

        /// <summary>
        ///     Loads the AML and updates the binder's properties.
        /// </summary>
        /// <param name="p">AML parameters to load.</param>
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            DatasetName = p.GetString(PDatasetName);

            Columns = p.GetString(PColumns);

            CustomDelimiter = p.GetString(PCustomDelimiter);

            // A non-empty CUSTOMDELIMITER wins over DELIMITER. Example: with CUSTOMDELIMITER=| and
            // DELIMITER=space, the type becomes CustomDelimiter and the space word is never read.
            if (string.IsNullOrEmpty(CustomDelimiter)) //if CUSTOMDELIMITER is missing Get delimiter(This means it is not custom)
            {
                switch (p.GetString(PListDelimiter, PDefaultDelimiter))
                {
                    case "new_line":
                        ColumnDelimiterType = DelimiterType.NewLine;
                        break;
                    case "semi_colon":
                        ColumnDelimiterType = DelimiterType.SemiColon;
                        break;
                    case "space":
                        ColumnDelimiterType = DelimiterType.Space;
                        break;
                    case "tabulation":
                        ColumnDelimiterType = DelimiterType.Tabulation;
                        break;
                    // This branch is reached only with an empty CUSTOMDELIMITER, which stays the
                    // custom text.
                    case "custom":
                        ColumnDelimiterType = DelimiterType.CustomDelimiter;
                        CustomDelimiter = p.GetString(PCustomDelimiter);
                        break;
                    case PDefaultDelimiter:
                      // Any word not listed above also falls to Comma instead of raising an error.
                      default :
                        ColumnDelimiterType = DelimiterType.Comma;
                        break;
                }

            }
            else
            {
                ColumnDelimiterType = DelimiterType.CustomDelimiter;
            }
            Description = p.GetString(PDescription);
        }

        /// <summary>
        ///     Updates the AML with the binder's current property values.
        /// </summary>
        /// <param name="p">AML parameters to update.</param>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PDatasetName, DatasetName);
            // Columns and Description are set only when they are non-empty, so empty values add no
            // keys.
            if (!string.IsNullOrEmpty(Columns))
                p.Set(PColumns, Columns);

            // CUSTOMDELIMITER is written only for the custom type, while DELIMITER is written for
            // every type. The CustomDelimiter property itself keeps its text either way.
            if (ColumnDelimiterType == DelimiterType.CustomDelimiter)
            {
                p.Set(PCustomDelimiter, CustomDelimiter);
            }
            p.Set(PListDelimiter, ColumnDelimiterType);

            if (!string.IsNullOrEmpty(Description))
                p.Set(PDescription, Description);
        }
    }
}
