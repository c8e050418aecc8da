/*
 * Describes the array resize activity with one sentence naming the array and its new size, in that
 * argument order.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.Variable;
using BelveNex.Resources.Plugins.Variable;
using System.Text;

namespace BelveNex.Plugins.Core.Activities.Variable
{
    public class ReDimArrayActivity : ActivityInfo
    {

        public override void DescribeStep(DescribeStepArgs args)
        {
            StringBuilder stepBuilder = args.Builder;
            ReDimArrayBinder b = (ReDimArrayBinder)args.Binder;

            stepBuilder.Append(string.Format(R.ActivitySDRedimArrayActivity, b.ArrayName, b.NewSize));
        }

    }
}
