using System;
using System.Windows.Forms;

namespace Elsavel.Client.Agent.Managers
{
    /// <summary>
    /// What AuthManager asks of the window that signs the user in: its dialogs and prompts.
    /// </summary>
    internal interface IAuthContext
    {
        /// <summary>
        /// AuthManager hands each form it opens to this and acts on the DialogResult returned, so
        /// the window decides how the form is shown.
        /// </summary>
        Func<Form, DialogResult> ShowDialog { get; }
        DialogResult ConfirmRetryIfPhoneInUse(string text);
        DialogResult ConfirmRetrySessionAlreadyOpened(string text);
        void CcaLicenseExhausted();
        void RetailAndNonRetailQueuesAssignedToAgent();
        void UnexpectedError(string text);
        void ValidationPasswordError();
        DialogResult ConfirmLogoffRetry();
        DialogResult QuestionPasswordIsAboutExpire();
        void PasswordHasExpired();
        void PasswordMustBeChanged();
        void PasswordChangedSuccessfully();
        void PasswordTooResent(object arg);
        void PasswordChangedOtherError();
    }
}
