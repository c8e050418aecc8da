/*
 * Declares the dataset clone activity and writes its step description into the shared builder from
 * the bound settings.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Dataset;
using BelveNex.Resources.Plugins.Core;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Dataset
{
    [ActivityMetadata(LabelResource = nameof(R.ActivityLabelCloneDataset), TitleResource = nameof(R.ActivityTitleCloneDataset), KeywordsResource = nameof(R.KeywordsCloneDataset), CategoryResource = "CategoryDataset", HelpId = 1006901, ResourceClass = typeof(R))]
    [ActivityAttribute(Id = "clone", BelongsTo = typeof(DatasetAction), BinderType = typeof(CloneDatasetBinder))]
    public class CloneDatasetActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder stepBuilder = args.Builder;
            CloneDatasetBinder b = (CloneDatasetBinder)args.Binder;

            // Argument order matters here. The resource's first placeholder gets the existing
            // dataset's name, and the second gets the name of the new copy.
            stepBuilder.AppendFormat(R.ActivityDescriptionCloneDataset, b.ExistingDatasetName, b.DatasetName);
        }
    }
}
