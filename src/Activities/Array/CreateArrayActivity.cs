/*
 * Builds the readable step description for the create-array activity, which belongs to ArrayAction
 * and is configured through CreateArrayBinder. DescribeStep appends to the shared builder from
 * args: first a size clause chosen by the dimension, then optional parameter and private notes,
 * then the element type.
 */
using System;
using System.Text;
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Array;
using VariableRes = BelveNex.Resources.Plugins.Variable;


namespace BelveNex.Plugins.Core.Activities.Array
{
    /// <summary>
    /// Class to describe the create array activity.
    /// </summary>
    [ActivityMetadata(LabelResource = nameof(VariableRes.R.ActivityLabelVariableCreateArray), TitleResource = nameof(VariableRes.R.ActivityTitleVariableCreateArray),
        KeywordsResource = nameof(VariableRes.R.KeywordsVariableCreateArray), CategoryResource = nameof(VariableRes.R.CategoryArray), HelpId = 100901,
        ResourceClass = typeof(VariableRes.R))]
    [Activity(Id = "create", BelongsTo = typeof(ArrayAction), BinderType = typeof(CreateArrayBinder))]
    public class CreateArrayActivity : ActivityInfo
    {
        #region ActivityInfo Members

        /// <summary>
        ///  Describes the act of performing create array.
        /// </summary>
        /// <param name="args">Step desriptor and attributes for merging in the step</param>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // The text is appended to the caller's builder, not returned, so it follows whatever
            // the caller has already written there.
            StringBuilder builder = args.Builder;
            // The cast relies on the BinderType declared in the Activity attribute; a binder of
            // any other type would throw here.
            CreateArrayBinder binder = (CreateArrayBinder)args.Binder;
            // The dimension decides which size fields are shown. For example, Dimension.Two
            // formats TwoRow and TwoCol with ArrayName, and the three-dimensional fields are
            // ignored. Any other Dimension value adds no size clause.
            if (binder.Dimension == Dimension.One) builder.AppendFormat(VariableRes.R.ActivitySDArrayOneRow, binder.OneRow, binder.ArrayName);
            if (binder.Dimension == Dimension.Two) builder.AppendFormat(VariableRes.R.ActivitySDArrayTwoRow, binder.TwoRow, binder.TwoCol, binder.ArrayName);
            if (binder.Dimension == Dimension.Three)
                builder.AppendFormat(VariableRes.R.ActivitySDArrayThreeRow, binder.ThreeRow, binder.ThreeCol, binder.ThreeDepth, binder.ArrayName);
            // The parameter and private flags are checked on their own, so both notes can be
            // appended one after the other.
            if (binder.Parameter) builder.Append(VariableRes.R.ActivitySDArrayValueParameter);
            if (binder.Private) builder.Append(VariableRes.R.ActivitySDArrayValuePrivate);
            // Only the Text and Number types add a suffix; any other VariableType value leaves the
            // description without a type note.
            if (binder.VariableType == VariableType.Text) builder.Append(VariableRes.R.ActivitySDArrayVariableTypeText);
            if (binder.VariableType == VariableType.Number) builder.Append(VariableRes.R.ActivitySDArrayVariableTypeNumber);
        }
        #endregion ActivityInfo Members


    }

}
