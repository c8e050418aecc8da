using System;
using BelveNex.Plugins.Core.Activities.Label;
using BelveNex.Plugins.Core.Binders;
using CoreRes = BelveNex.Resources.Plugins.Core;
namespace BelveNex.Plugins.Core.Actions
{
    /// <summary>
    /// Class to describe the Label Action class.
    /// </summary>
    [ActionMetadata(ResourceClass = typeof(CoreRes.R), HelpId = 1003600,
      TitleResource = "ActionTitleLabel", DescriptionResource = "ActionDescriptionLabel1",
      KeywordsResource = "KeywordsLabel", Category = ActionCategory.Miscellaneous,
      LicenseId = "09E01DBB-EB66-4F04-ADE3-335C683D3769")]
    [Action(Tag = "amlabel", DefaultActivity = typeof(LabelActivity))]
    public class LabelAction : ActionInfo
    {
        #region ActionInfo Members

        /// <summary>
        /// Called by the system to get an ordered list of activities when a collection
        /// of activities is presented in the Activity Explorer control.
        /// </summary>
        /// <returns>Type[] array of activity types in the order they should be displayed</returns>
        protected override Type[] GetActivityOrder()
        {
            // Label comes first and matches DefaultActivity. Goto comes after it in the explorer
            // list.
            return new Type[] { typeof(LabelActivity), typeof(GotoActivity), };
        }

        #endregion ActionInfo Members

    }
}
