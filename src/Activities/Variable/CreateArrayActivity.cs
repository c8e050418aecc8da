/*
 * Describes the array create activity from its binder. The dimension picks a size format with one,
 * two or three extents, and flag and type suffixes are appended after it.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Variable;
using BelveNex.Resources.Plugins.Variable;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Variable
{
    public class CreateArrayActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder stepBuilder = args.Builder;
            CreateArrayBinder b = (CreateArrayBinder)args.Binder;

            // The three checks test distinct dimension values, so at most one size format is
            // written. A dimension outside One to Three writes none.
            if (b.Dimension == Dimension.One)
                stepBuilder.AppendFormat(R.ActivitySDArrayOneRow, b.OneRow, b.ArrayName);
            if (b.Dimension == Dimension.Two)
                stepBuilder.AppendFormat(R.ActivitySDArrayTwoRow, b.TwoRow, b.TwoCol, b.ArrayName);
            if (b.Dimension == Dimension.Three)
                stepBuilder.AppendFormat(R.ActivitySDArrayThreeRow, b.ThreeRow, b.ThreeCol, b.ThreeDepth, b.ArrayName);

            // Suffixes follow in a fixed order: parameter, private, then the text or number type.
            // Any other type value adds no type suffix.
            if (b.Parameter)
                stepBuilder.Append(R.ActivitySDArrayValueParameter);
            if (b.Private)
                stepBuilder.Append(R.ActivitySDArrayValuePrivate);
            if (b.VariableType == VariableType.Text)
                stepBuilder.Append(R.ActivitySDArrayVariableTypeText);
            if (b.VariableType == VariableType.Number)
                stepBuilder.Append(R.ActivitySDArrayVariableTypeNumber);
        }
    }
}
