/*
 * Registers the dataset action under the tag "amdataset", with CreateDatasetActivity as its
 * default activity, and fixes the order in which its nine activities are shown. The attributes
 * supply its title, description, keywords, help id and license id from the Core resource class.
 * The action adds no exceptions of its own to the ones the base class declares.
 */
using System;
using System.Collections.Generic;
using BelveNex.Plugins.Core.Activities.Dataset;
using BelveNex.Plugins.Core.Binders;
using Res = BelveNex.Resources.Plugins.Core;

namespace BelveNex.Plugins.Core.Actions
{
    /// <summary>
    /// Class to dataset.aml
    /// </summary>
    [ActionMetadata(TitleResource = nameof(Res.R.ActionTitleDataset), DescriptionResource = nameof(Res.R.ActionDescriptionDataset),
    HelpId = 1006900, KeywordsResource = nameof(Res.R.KeywordsDataset), LicenseId = "B0C31A2D-7A99-418D-A365-D39503B63661", Category = ActionCategory.Miscellaneous,
    ResourceClass = typeof(Res.R))]
    [Action(Tag = "amdataset", DefaultActivity = typeof(CreateDatasetActivity))]
    public class DatasetAction : ActionInfo
    {
        #region ActionInfo Members

        /// <summary>
        /// Declare exceptions for the application.
        /// </summary>
        /// <param name="exceptions">List for collecting the exceptions</param>
        public override void DeclareExceptions(IList<BelveNex.Exceptions.BelveNexException> exceptions)
        {
            // The base list is kept as it is, so dataset steps can raise only the errors
            // ActionInfo itself declares.
            base.DeclareExceptions(exceptions);
        }

        /// <summary>
        /// Gives the proper order of Activities.
        /// </summary>
        /// <returns>Array of the type</returns>
        protected override Type[] GetActivityOrder()
        {
            // The order groups whole-dataset activities first, then the row operations, then the
            // column operations. An activity type missing from this array is not placed in the
            // ordered list.
            return new Type[] { typeof(CreateDatasetActivity), typeof(CloneDatasetActivity),
                    typeof(InsertRowActivity), typeof(MoveRowActivity),typeof(DeleteRowActivity),
                typeof(InsertColumnActivity), typeof(RenameColumnActivity), typeof(MoveColumnActivity), typeof(DeleteColumnActivity),
            };
        }
        #endregion
    }
}
