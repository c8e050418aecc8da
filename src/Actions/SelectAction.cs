/*
 * Registers the select-case action under the tag "amselectcase", with SelectActivity as the
 * default, and gives the display order of its four activities. The metadata comes from the Core
 * resource class.
 */
using System;
using BelveNex.Plugins.Core.Activities.Select;
using BelveNex.Plugins.Core.Binders;
using CoreRes = BelveNex.Resources.Plugins.Core;
namespace BelveNex.Plugins.Core.Actions
{
    /// <summary>
    /// Class to describe the selectaction.aml
    /// </summary>
    [ActionAttribute(Tag = "amselectcase", DefaultActivity = typeof(SelectActivity))]
    [ActionMetadata(ResourceClass = typeof(CoreRes.R), TitleResource = "ActionTitleSelect", DescriptionResource = "ActionDescriptionSelect1", KeywordsResource = "KeywordsSelect",
      LicenseId = "1946312C-3BFD-4A11-8DC1-225AD0576AFA", Category = ActionCategory.Miscellaneous, HelpId = 1004900)]
    public class SelectAction : ActionInfo
    {
        #region ActionInfo Members

        /// <summary>
        /// Gives the proper order of activities.
        /// </summary>
        /// <returns>Array of type.</returns>
        protected override Type[] GetActivityOrder()
        {
            // The order follows the block layout a script uses: the select opens, each case opens
            // and closes, and then the select closes.
            return new Type[] { typeof(SelectActivity), typeof(CaseActivity), typeof(CaseEndActivity), typeof(SelectEndActivity) };
        }

        #endregion
    }
}
