/*
 * Declares the dataset create activity and describes it as a step. It always writes the creation
 * text with the dataset name, then adds a columns clause only when columns were given.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Dataset;
using BelveNex.Resources.Plugins.Core;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Dataset
{
    [ActivityMetadata(LabelResource = nameof(R.ActivityLabelCreateDataset), TitleResource = nameof(R.ActivityTitleCreateDataset), KeywordsResource = nameof(R.KeywordsCreateDataset), CategoryResource = "CategoryDataset", HelpId = 1006902, ResourceClass = typeof(R))]
    [ActivityAttribute(Id = "create", BelongsTo = typeof(DatasetAction), BinderType = typeof(CreateDatasetBinder))]
    public class CreateDatasetActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder stepBuilder = args.Builder;
            CreateDatasetBinder b = (CreateDatasetBinder)args.Binder;

            stepBuilder.AppendFormat(R.ActivitySDCreateDataset, b.DatasetName);

            // Null, empty or whitespace-only column text skips the clause, so a dataset created
            // without columns is described by its name alone.
            if (!string.IsNullOrWhiteSpace(b.Columns))
            {
                stepBuilder.AppendFormat(R.ActivitySDCreateDatasetColumns, b.Columns);
            }
        }

    }
}
