using System;
using System.Text;
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Array;
using VariableRes = BelveNex.Resources.Plugins.Variable;

namespace BelveNex.Plugins.Core.Activities.Array
{
    /// <summary>
    /// Class to describe the set array activity.
    /// </summary>
    [ActivityMetadata(LabelResource = nameof(VariableRes.R.ActivityLabelVariableSetArray), TitleResource = nameof(VariableRes.R.ActivityTitleVariableSetArray),
        KeywordsResource = nameof(VariableRes.R.KeywordsVariableSetArray), CategoryResource = nameof(VariableRes.R.CategoryArray), HelpId = 100903,
        ResourceClass = typeof(VariableRes.R))]
    [Activity(Id = "set", BelongsTo = typeof(ArrayAction), BinderType = typeof(SetArrayBinder), EvaluateDefaultAttribute = false)]
    public class SetArrayActivity : ActivityInfo
    {
        #region ActivityInfo Members

        /// <summary>
        /// Describes the act of performing set array.
        /// </summary>
        /// <param name="args">Step desriptor and attributes for merging in the step</param>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // The binder arrives as the base type and is cast to the binder named in the Activity
            // attribute, so BinderType and this cast must change together.
            StringBuilder builder = args.Builder;
            SetArrayBinder binder = (SetArrayBinder)args.Binder;
            // Only the array name goes into the description, because setting an array has no size
            // or type options to report.
            builder.Append(string.Format(VariableRes.R.ActivitySetArrayActivity, binder.ArrayName));
        }

        #endregion ActivityInfo Members


    }

}
