using System;
using System.Collections.Generic;
using BelveNex.Plugins.Core.Activities.Array;
using BelveNex.Plugins.Core.Binders;
using VariableRes = BelveNex.Resources.Plugins.Variable;
using CoreRes = BelveNex.Resources.Plugins.Core;

namespace BelveNex.Plugins.Core.Actions
{
    /// <summary>
    /// Class to describe the array.aml activity class.
    /// </summary>
    [ActionMetadata(TitleResource = nameof(VariableRes.R.ActionTitleArray), DescriptionResource = nameof(VariableRes.R.ActionDescriptionArray1), HelpId = 100900,
      KeywordsResource = nameof(VariableRes.R.KeywordsArray), LicenseId = "12E59773-9F44-4CC3-81B4-859D080FD4F9", Category = ActionCategory.Miscellaneous,
      ResourceClass = typeof(VariableRes.R))]
    [Action(Tag = "amarray", DefaultActivity = typeof(CreateArrayActivity))]
    public class ArrayAction : ActionInfo
    {
        #region ActionInfo Members

        /// <summary>
        /// Called by the system to get an ordered list of activities when a collection of activities is presented
        /// in the Activity Explorer control.
        /// </summary>
        /// <returns>Type[] array of activity types in the order they should be displayed</returns>
        protected override Type[] GetActivityOrder()
        {
            // This order is the order shown in the Activity Explorer. Create is listed first to
            // match DefaultActivity in the Action attribute.
            return new Type[] { typeof(CreateArrayActivity), typeof(SetArrayActivity), typeof(ReDimArrayActivity) };
        }

        #endregion

        #region Private Const Variable
        /// <summary>
        /// Returns the Encrypt password.
        /// </summary>
        public override string CryptPassphrase
        {
            // The array action supplies this passphrase for encryption. It returns the same
            // constant value on every call.
            get
            {
                return "<crypt-passphrase>";
            }
        }
        #endregion

        /// <summary>
        /// Gets the exceptions for variable.
        /// </summary>
        /// <param name="exceptions">The application specific exceptions.</param>
        public override void DeclareExceptions(IList<BelveNex.Exceptions.BelveNexException> exceptions)
        {
            // The base exceptions are declared first, and the array-specific errors are added
            // after them. Each error pairs a VariableError code with its resource message, so both
            // must stay in step.
            base.DeclareExceptions(exceptions);
            exceptions.Add(new Exceptions.ActivityException(VariableError.ActionArrayNotSupported, VariableRes.R.ActionArrayNotSupported));
            exceptions.Add(new Exceptions.ActivityException(VariableError.ActionRedimNotSupported, VariableRes.R.ActionRedimNotSupported));
            exceptions.Add(new Exceptions.ActivityException(VariableError.CouldNotCreateArray, VariableRes.R.CouldNotCreateArray));
            exceptions.Add(new Exceptions.ActivityException(VariableError.MissingArray, VariableRes.R.MissingArray));
            exceptions.Add(new Exceptions.ActivityException(VariableError.NoRedimension, VariableRes.R.NoRedimension));
        }
    }
}
