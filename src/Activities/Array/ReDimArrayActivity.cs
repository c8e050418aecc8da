using System;
using System.Text;
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Array;
using VariableRes = BelveNex.Resources.Plugins.Variable;

namespace BelveNex.Plugins.Core.Activities.Array
{
    /// <summary>
    /// Class to describe the ReDim Array Activity class.
    /// </summary>
    [ActivityMetadata(LabelResource = nameof(VariableRes.R.ActivityLabelVariableReDimArray), TitleResource = nameof(VariableRes.R.ActivityTitleVariableReDimArray),
        KeywordsResource = nameof(VariableRes.R.KeywordsVariableReDimArray), CategoryResource = nameof(VariableRes.R.CategoryArray), HelpId = 100902,
        ResourceClass = typeof(VariableRes.R))]
    [LegacyActivity(ActionTag = "amredimarray")]
    [Activity(Id = "redim", BelongsTo = typeof(ArrayAction), BinderType = typeof(ReDimArrayBinder))]
    public class ReDimArrayActivity : ActivityInfo
    {
        #region ActivityInfo Members

        /// <summary>
        /// Describes the act of performing redim for array.
        /// </summary>
        /// <param name="args">Step desriptor and attributes for merging in the step</param>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // The binder comes in as the base type. This cast works because the Activity attribute
            // sets BinderType to ReDimArrayBinder.
            StringBuilder builder = args.Builder;
            ReDimArrayBinder binder = (ReDimArrayBinder)args.Binder;
            // The description shows both the array name and the requested new size. The resource
            // text decides where each value appears.
            builder.Append(string.Format(VariableRes.R.ActivitySDRedimArrayActivity, binder.ArrayName, binder.NewSize));
        }

        #endregion ActivityInfo Members


    }
}
