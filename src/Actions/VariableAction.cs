/*
 * Registers the variable action under the tag "amvariable", with CreateVariableActivity as its
 * default activity. It adds twelve variable-specific error codes, with their resource messages, to
 * the exceptions the base class declares. It orders its five activities for display and overrides
 * CryptPassphrase with a constant string. The metadata attributes take their text from the
 * Variable resource class.
 */
using System;
using System.Collections.Generic;
using BelveNex.Plugins.Core.Activities.Array;
using BelveNex.Plugins.Core.Activities.Variable;
using BelveNex.Plugins.Core.Binders;
using VariableRes = BelveNex.Resources.Plugins.Variable;
using CoreRes = BelveNex.Resources.Plugins.Core;

namespace BelveNex.Plugins.Core.Actions
{
    /// <summary>
    /// Class to describe the variable actions.
    /// </summary>
    [ActionMetadata(TitleResource = nameof(VariableRes.R.ActionTitleVariable), DescriptionResource = nameof(VariableRes.R.ActionDescriptionVariable1),
      HelpId = 1006000, KeywordsResource = nameof(VariableRes.R.KeywordsVariable), LicenseId = "F90E1F66-CC8F-4418-8496-2B0D2E29657D",
      Category = ActionCategory.Miscellaneous, ResourceClass = typeof(VariableRes.R))]
    [Action(Tag = "amvariable", DefaultActivity = typeof(CreateVariableActivity))]
    public class VariableAction : ActionInfo
    {
        #region ActionInfo Members

        /// <summary>
        /// Declares the exceptions for the variable action.
        /// </summary>
        /// <param name="exceptions">Ienumerable of exceptions</param>
        public override void DeclareExceptions(IList<BelveNex.Exceptions.BelveNexException> exceptions)
        {
            // The base exceptions are added first, so the variable errors follow them in the same
            // list.
            base.DeclareExceptions(exceptions);
            // Each entry pairs a VariableError code with the localized message of the same name,
            // so the code and its text stay matched when the error is raised.
            exceptions.Add(new Exceptions.ActivityException(VariableError.ActionDecrementVariableNotSupported, VariableRes.R.ActionDecrementVariableNotSupported));
            exceptions.Add(new Exceptions.ActivityException(VariableError.ActionIncrementVariableNotSupported, VariableRes.R.ActionIncrementVariableNotSupported));
            exceptions.Add(new Exceptions.ActivityException(VariableError.ActionReturnNotSupported, VariableRes.R.ActionReturnNotSupported));
            exceptions.Add(new Exceptions.ActivityException(VariableError.ActionSetVariableNotSupported, VariableRes.R.ActionSetVariableNotSupported));
            exceptions.Add(new Exceptions.ActivityException(VariableError.ActionVariableNotSupported, VariableRes.R.ActionVariableNotSupported));
            // This error covers a variable that cannot be created; the entries after it cover bad
            // increment or decrement amounts, a missing name, a non-numeric value and an unknown
            // or unset variable.
            exceptions.Add(new Exceptions.ActivityException(VariableError.CouldNotCreateVariable, VariableRes.R.CouldNotCreateVariable));
            exceptions.Add(new Exceptions.ActivityException(VariableError.DeAmoutInvalid, VariableRes.R.DeAmoutInvalid));
            exceptions.Add(new Exceptions.ActivityException(VariableError.IncAmoutInvalid, VariableRes.R.IncAmoutInvalid));
            exceptions.Add(new Exceptions.ActivityException(VariableError.MissingVariableName, VariableRes.R.MissingVariableName));
            exceptions.Add(new Exceptions.ActivityException(VariableError.NotHoldNumber, VariableRes.R.NotHoldNumber));
            exceptions.Add(new Exceptions.ActivityException(VariableError.VariableNotExist, VariableRes.R.VariableNotExist));
            exceptions.Add(new Exceptions.ActivityException(VariableError.VariableNotSet, VariableRes.R.VariableNotSet));


        }

        /// <summary>
        ///provides the order of variable.
        /// </summary>
        /// <returns>Array type.</returns>
        protected override Type[] GetActivityOrder()
        {
            // Create comes first because the set, increment, decrement and return steps act on a
            // variable that already exists.
            return new Type[] { typeof(CreateVariableActivity), typeof(SetVariableActivity), typeof(IncrementVariableActivity), typeof(DecrementVariableActivity), typeof(ReturnActivity)};
        }

        #endregion ActionInfo Members

        #region Private Const Variable
        /// <summary>
        /// Returns the Encrypt password.
        /// </summary>
        public override string CryptPassphrase
        {
            // The getter returns the same constant on every call; it does not depend on any state
            // of the instance.
            get
            {
                return "<crypt-passphrase>";
            }
        }

        #endregion

    }
}
