/*
 * While is zero and Until is one; the markup words carry no resource class.
 */
using BelveNex.Utilities.UI.Attributes;
namespace BelveNex.Plugins.Core
{
    public enum LoopExpressionCondition
    {
        [EnumMarkup(Parameter = "while")]
        While=0,

        [EnumMarkup(Parameter = "until")]
        Until=1
    }
}
