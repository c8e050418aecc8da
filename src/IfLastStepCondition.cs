/*
 * Outcomes of a previous step, numbered 0 to 2 implicitly; the markup words differ from the member
 * names, e.g. Success is written as succeeded.
 */
using BelveNex.Utilities.UI.Attributes;
namespace BelveNex.Plugins.Core
{
    public enum IfLastStepCondition
    {
        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter = "succeeded")]
        Success,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter = "failed")]
        Failure,

        [EnumMarkup(ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R), Parameter = "failedwithcode")]
        SpecificFailure
    }
}
