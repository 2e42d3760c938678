/*
 * Handles agent sign-in, sign-out and password changes against the agent web service, with all
 * user prompts sent through an IAuthContext. Sign-in first opens a session (the service's own
 * logon, a sysadmin session, or an SSO session using a token from a caller-supplied delegate). It
 * then passes the resulting ErrorCode to ProcessLogonErrorCode, which either finishes the logon or
 * shows the matching message and says whether to retry with takeover of the phone extension.
 * Shared state lives in Globals: the stub's CurrentSession, CurrentAccountId and the settings
 * manager. Every call that opens a session requires that no session is already open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Elsavel.Client.Agent.DTOs;
using Elsavel.Client.Agent.Forms;
using Elsavel.Client.Agent.Services;
using Elsavel.Common;

namespace Elsavel.Client.Agent.Managers
{
    /// <summary>
    /// Sign-in methods are instance members reached through Instance, while logoff and context
    /// creation are static. No field holds state, so each call works only on Globals and its
    /// arguments.
    /// </summary>
    internal sealed class AuthManager
    {
        /// <summary>
        /// Private so that Instance is the only way to get an object.
        /// </summary>
        private AuthManager()
        {
        }

        /// <summary>
        /// Supplied by the caller to obtain an SSO token. Returning false aborts the sign-in with
        /// no session opened and no message shown.
        /// </summary>
        public delegate bool TryGetAuthTokenDelegate(string loginUrl, string tokenUrl, string logOutUrl, out string token);

        #region Constants

        /// <summary>
        /// Numeric identity provider ids. None is read in this class; SignInUsingExternalIdp takes
        /// its idpId as a plain int.
        /// </summary>
        public const int IdPElsavelId = 1;
        public const int IdPSalesforceId = 2;
        public const int IdPAzureADId = 3;
        public const int IdPBradevexId = 4;
        public const int IdPOneLogin = 5;
        public const int IdPOkta = 6;

        #endregion

        #region Private constants

        /// <summary>
        /// Media type id sent with every session open in this class, on both the password and the
        /// SSO paths.
        /// </summary>
        private const string CcaMediaTypeId = "CSI";

        /// <summary>
        /// Passed as the client version argument to OpenSession and OpenSysAdminSession. The SSO
        /// path does not use it and puts the runtime version into the machine name string instead.
        /// </summary>
        private const string ClientVersion = "14.7.17.25229";

        #endregion

        #region Public methods

        /// <summary>
        /// Created once at type initialisation.
        /// </summary>
        public static AuthManager Instance { get; } = new AuthManager();

        /// <summary>
        /// The adapter is used only for ShowDialog, which shows the change-password form. The owner
        /// parents every message box.
        /// </summary>
        public static IAuthContext CreateAuthContext(Form owner, Func<Form, DialogResult> dialogAdapter)
        {
            return new AuthContext(owner, dialogAdapter);
        }

        /// <summary>
        /// Exceptions are logged here and never rethrown, so a failed logoff leaves the caller with
        /// the session possibly still open.
        /// </summary>
        public static void LogOff(IAuthContext context, Action onBeforeLogoff)
        {
            try
            {
                // With no session open there is nothing to close, so the callback and the settings
                // saves are skipped.
                if (Globals.AgentWebServiceStub.CurrentSession == null)
                {
                    return;
                }

                // Runs before the settings are saved and the session is closed, while the session
                // is still usable.
                onBeforeLogoff();

                Globals.SettingsManager.SaveHttpProxySettings(); // State in memory
                Globals.SavePersonalSettingsLocally();
                // The remote save comes before CloseSession, presumably while the session is still
                // open.
                Globals.SavePersonalSettingsRemotely();
                
                // Tries CloseSession until it succeeds or the user cancels. A Retry answer goes
                // round again; on Cancel the session is left as the stub holds it.
                while (Globals.AgentWebServiceStub.CurrentSession != null)
                {
                    // The session is captured first so that its id and username stay available for
                    // logging after CloseSession.
                    var sessionInfo = Globals.AgentWebServiceStub.CurrentSession;
                    
                    var errorCode = Globals.AgentWebServiceStub.CloseSession();

                    if (errorCode == ErrorCode.NoError)
                    {
                        Logging.LogEvent($"{sessionInfo.SessionId} {sessionInfo.Username} signed off");
                        
                        // Sent only after a successful close. Failures in the CRM notification are
                        // logged inside and do not affect the logoff.
                        SendSignedOutEventToCrm(sessionInfo.SessionId);
                        return;
                    }

                    Logging.LogWarning($"{sessionInfo.SessionId} Error signing {sessionInfo.Username} off");

                    // ConfirmLogoffRetry offers Retry/Cancel. Any result other than Cancel loops
                    // again.
                    if (context.ConfirmLogoffRetry() == DialogResult.Cancel)
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logging.LogEvent("Unable to log user off", e);
            }
        }

        /// <summary>
        /// Always goes through SignInUsingElsavelIdp with the fixed media type. The openAsSysadmin
        /// flag picks the sysadmin or the ordinary session call.
        /// </summary>
        public void SignInUsingCCAIdp(IAuthContext context, 
            string clientId, string username, string password, string phoneExt, bool takeoverPhoneExt, bool openAsSysadmin)
        {
            SignInUsingElsavelIdp(context,
                CcaMediaTypeId, clientId, username, password, phoneExt, takeoverPhoneExt, openAsSysadmin);
        }

        /// <summary>
        /// Uses the credentials stored in Globals at startup and never opens as sysadmin.
        /// </summary>
        public void SignInWithCommandLineCredentials(IAuthContext context)
        {
            SignInUsingElsavelIdp(context,
                CcaMediaTypeId, Globals.LogonClientId, Globals.LogonUserName, Globals.LogonPassword, Globals.LogonPhoneExt, Globals.LogonTakeOverPhoneExt, false);
        }

        /// <summary>
        /// Builds the login, token and logout URLs from the environment templates, gets a token
        /// through TryGetToken, then opens an SSO session. It makes at most one further attempt,
        /// with takeover, if the user agrees.
        /// </summary>
        public void SignInUsingExternalIdp(IAuthContext context, string clientId, string phoneExt, int idpId, TryGetAuthTokenDelegate TryGetToken)
        {
            var loginUrl = GetSSOLoginUrlByIdentityProvider(clientId, idpId);
            // An empty login or token template means SSO is not configured, so the method returns
            // silently. The logout URL may be empty and is passed on as is.
            if (string.IsNullOrEmpty(loginUrl)) return;

            var tokenUrl = GetSSOTokenUrlByIdentityProvider(clientId);
            if (string.IsNullOrEmpty(tokenUrl)) return;

            var logOutUrl = GetSSOLogOutUrlByIdentityProvider(clientId, idpId);

            if (!TryGetToken(loginUrl, tokenUrl, logOutUrl, out var token))
            {
                return;
            }

            // The first attempt passes takeover as false. Because of that, ProcessLogonErrorCode
            // may ask whether to retry on a session or extension conflict.
            var errorCode = Globals.AgentWebServiceStub.OpenSSOClientSession(
                $"{Environment.MachineName} [{AppVersioning.VersionControl.RuntimeVersion}]", CcaMediaTypeId, clientId, token, phoneExt, false);

            // Username is passed as empty, so the "session already opened" prompt is formatted
            // with an empty name.
            ProcessLogonErrorCode(context, string.Empty, phoneExt, false, false, errorCode, out var retry);

            if (!retry)
            {
                return;
            }

            // A new token is requested for the retry rather than reusing the first one. This time
            // the logout URL is passed as empty.
            if (!TryGetToken(loginUrl, tokenUrl, string.Empty, out token))
            {
                return;
            }

            // The takeover attempt passes true. Its machine name string has no runtime version
            // appended, unlike the first attempt.
            errorCode = Globals.AgentWebServiceStub.OpenSSOClientSession(
                Environment.MachineName, CcaMediaTypeId, clientId, token, phoneExt, true);

            // Takeover is true here, so ProcessLogonErrorCode never sets retry and the out value
            // is not used.
            ProcessLogonErrorCode(context, string.Empty, phoneExt, false, true, errorCode, out retry);
        }

        /// <summary>
        /// reasonId comes from GetPasswordStatus. 0 means no prompt, 1 means the password is about
        /// to expire (the user may decline), 2 means expired and 3 means it must be changed. The
        /// change form is then shown until a change succeeds or the user closes it. A success
        /// always returns NoError. A cancel returns the value chosen by the switch, so for 2, 3 or
        /// unknown reasons it returns IncorrectUserNameOrPassword, and the caller then closes the
        /// session.
        /// </summary>
        public ErrorCode ChangeCurrentPassword(IAuthContext context, byte reasonId)
        {
            ErrorCode errorCode;

            using (var table = Globals.AgentWebServiceStub.GetSecuritySettings())
            {
                // The first row holds the password policy columns read below. A null table gives a
                // validation error and a failure code before any form is shown.
                var passwordSettings = table?.Rows[0];

                if (passwordSettings == null)
                {
                    context.ValidationPasswordError();
                    return ErrorCode.IncorrectUserNameOrPassword;
                }

                switch (reasonId)
                {
                    case 0:
                        errorCode = ErrorCode.NoError;
                        break;
                    // Answering No skips the form and returns NoError, so the logon carries on
                    // with the old password.
                    case 1:
                        if (context.QuestionPasswordIsAboutExpire() == DialogResult.No)
                        {
                            return ErrorCode.NoError;
                        }
                        errorCode = ErrorCode.NoError;
                        break;
                    // Cases 2 and 3 preset a failure code, so closing the form without changing
                    // the password rejects the logon.
                    case 2:
                        context.PasswordHasExpired();
                        errorCode = ErrorCode.IncorrectUserNameOrPassword;
                        break;
                    case 3:
                        context.PasswordMustBeChanged();
                        errorCode = ErrorCode.IncorrectUserNameOrPassword;
                        break;
                    default:
                        errorCode = ErrorCode.IncorrectUserNameOrPassword;
                        break;
                }

                // The policy columns are unboxed directly, so each must hold exactly a byte or a
                // bool, or the cast throws.
                using (ChangePasswordForm frm = new ChangePasswordForm
                {
                    PasswordMinLength = (byte) passwordSettings["PwdMinLength"],
                    PasswordRequiresDigit = (bool) passwordSettings["PwdDigitRequired"],
                    PasswordRequiresLetter = (bool) passwordSettings["PwdLetterRequired"],
                    PasswordRequiresCapitalLetter = (bool) passwordSettings["PwdCapitalLetterRequired"],
                    PasswordRequiresLowerLetter = (bool) passwordSettings["PwdLowerLetterRequired"],
                    PasswordRequiresSymbol = (bool) passwordSettings["PwdSymbolRequired"],
                    PasswordCannotContainUsername = (bool) passwordSettings["PwdCannotContainUsername"],
                })
                {
                    // Each OK submits a change. Any failure other than success shows a message and
                    // reopens the same form for another try.
                    while (context.ShowDialog(frm) == DialogResult.OK)
                    {
                        // The old and new passwords are sent as one string joined by a newline.
                        var lastErrorCode = Globals.AgentWebServiceStub.ChangePassword(frm.OldPassword + "\n" + frm.NewPassword);
                        
                        switch (lastErrorCode)
                        {
                            case ErrorCode.NoError:
                                Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Password changed successfully");
                                context.PasswordChangedSuccessfully();
                                return ErrorCode.NoError;
                            // The policy's count of previous passwords is passed raw into the
                            // message format.
                            case ErrorCode.PassworSameAsOneOfThePrevious: 
                                context.PasswordTooResent(passwordSettings["PwdDifferentFromNumberOfPrevious"]);
                                break;
                            default:
                                Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error {lastErrorCode.ToInt32()} changing password");
                                context.PasswordChangedOtherError();
                                break;
                        }
                    }
                }
            }

            // Reached only when the user closes the form without a successful change.
            return errorCode;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Does nothing when no CRM connector is set. Any exception is reduced to a warning so the
        /// logoff path is unaffected.
        /// </summary>
        private static void SendSignedOutEventToCrm(string sessionId)
        {
            try
            {
                Globals.CrmConnectorManager?.RaiseSignedOutEvent(sessionId);
            }
            catch (Exception e)
            {
                Logging.LogWarning($"{sessionId} Error sending signed-out event to CRM. {e.Message}");
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for a null or empty id, username or extension, and
        /// InvalidOperationException when a session is already open. Both callers catch these.
        /// </summary>
        private static void ValidateClientUserParameters(string clientId, string username, string phoneExt)
        {
            if (string.IsNullOrEmpty(clientId))
            {
                throw new ArgumentNullException(nameof(clientId));
            }

            if (string.IsNullOrEmpty(username))
            {
                throw new ArgumentNullException(nameof(username));
            }

            if (string.IsNullOrEmpty(phoneExt))
            {
                throw new ArgumentNullException(nameof(phoneExt));
            }

            if (Globals.AgentWebServiceStub.CurrentSession != null)
            {
                throw new InvalidOperationException("Already logged on");
            }
        }

        /// <summary>
        /// Replaces $ACCTID$ with the client id and $IDP$ with the provider number. For example, a
        /// template piece "$ACCTID$-$IDP$" with clientId "C1" and idpId 3 becomes "C1-3". A null or
        /// empty template is returned unchanged.
        /// </summary>
        private static string GetSSOLoginUrlByIdentityProvider(string clientId, int idpId)
        {
            string ssoLoginUrl = Globals.EnvironmentSettings.SSOLoginUrl;

            if (!string.IsNullOrEmpty(ssoLoginUrl))
            {
                return ssoLoginUrl.Replace("$ACCTID$", clientId)
                                  .Replace("$IDP$", idpId.ToString());
            }

            return ssoLoginUrl;
        }

        /// <summary>
        /// Only $ACCTID$ is substituted here. Any $IDP$ in the token template stays as it is.
        /// </summary>
        private static string GetSSOTokenUrlByIdentityProvider(string clientId)
        {
            string ssoTokenUrl = Globals.EnvironmentSettings.SSOTokenUrl;

            if (!string.IsNullOrEmpty(ssoTokenUrl))
            {
                return ssoTokenUrl.Replace("$ACCTID$", clientId);
            }

            return ssoTokenUrl;
        }

        /// <summary>
        /// Same substitution as the login URL, applied to the logout template.
        /// </summary>
        private static string GetSSOLogOutUrlByIdentityProvider(string clientId, int idpId)
        {
            string ssoLogOutUrl = Globals.EnvironmentSettings.SSOLogOutUrl;

            if (!string.IsNullOrEmpty(ssoLogOutUrl))
            {
                return ssoLogOutUrl.Replace("$ACCTID$", clientId)
                                   .Replace("$IDP$", idpId.ToString());
            }

            return ssoLogOutUrl;
        }

        /// <summary>
        /// Turns a session-open result into UI feedback and post-logon setup. retry becomes true
        /// only for a session or extension conflict when takeover was not yet requested and the
        /// user answered Yes. No and Cancel both leave it false.
        /// </summary>
        private static void ProcessLogonErrorCode(IAuthContext context, 
            string username, string phoneExt, bool openAsSysadmin, bool takeoverPhoneExt, ErrorCode errorCode, out bool retry)
        {
            retry = false;

            string additionalErrorText = string.Empty;

            switch (errorCode)
            {
                case ErrorCode.NoError:
                    // Now load any device settings from remote storage
                    // At this point we have logged on but since the Inbox hasn't registered yet, then no CRM Open Event can pull the information
                    // We simply load the device settings into memory because they are applied after registration
                    // If the user is using a local settings file instead of remote, then application of this will happen already in LoadSettingsFromFiles()
                    Globals.SettingsManager.RemoteSettings = Globals.LoadPersonalSettingsFromRemoteStorage();
                    // Reads CurrentSession, which is not null here because NoError follows a
                    // successful open.
                    Globals.SettingsManager.LastUserName = Globals.AgentWebServiceStub.CurrentSession.Username;
                    Globals.SettingsManager.LastPhoneExt = Globals.AgentWebServiceStub.CurrentSession.PhoneExt;

                    // For example, 30 minutes sets renewal to now plus 30 minutes. A value of 0 or
                    // less, or a sysadmin session, sets DateTime.MaxValue, so renewal is never
                    // due.
                    int SSMinutes = Globals.SettingsManager.SessionRenewalMinutes;
                    Globals.AgentWebServiceStub.CurrentSession.RenewalDateUtc = 
                        (SSMinutes > 0  && !openAsSysadmin) ? DateTime.UtcNow.AddMinutes(SSMinutes) : DateTime.MaxValue;

                    // Turns on the static capture flag and exception detail logging when enabled.
                    // This code never turns them off again.
                    if (Globals.SettingsManager.WSMethodsExecStatsCapturingEnabled)
                    {
                        AgentWebServiceStub.CCAWSMethodsExecStatsCapturingEnabled = true;
                        Logging.LogExceptionDetails = true;
                    }
                    break;
                // When takeover was already attempted, the conflict ends the sign-in with no
                // message.
                case ErrorCode.UserAlreadyOpenedSession:
                    if (!takeoverPhoneExt)
                    {
                        retry = context.ConfirmRetrySessionAlreadyOpened(username) == DialogResult.Yes;
                    }
                    break;
                case ErrorCode.ConflictingDeviceExt:
                    if (!takeoverPhoneExt)
                    {
                        retry = context.ConfirmRetryIfPhoneInUse(phoneExt) == DialogResult.Yes;
                    }
                    break;

                case ErrorCode.CCALicenseExhausted:
                    context.CcaLicenseExhausted();
                    break;

                case ErrorCode.QueuesFromRetailAndNotRetailInGroup:
                    context.RetailAndNonRetailQueuesAssignedToAgent();
                    break;

                // Wrong credentials show the generic message alone. Any other code also shows the
                // numeric error.
                default:
                    if (errorCode != ErrorCode.IncorrectUserNameOrPassword)
                    {
                        additionalErrorText = $"\r\n{Globals.ResourceManager.GetString("ErrorText")} {errorCode.ToInt32()}.";
                    }

                    context.UnexpectedError(additionalErrorText);
                    break;
            }
        }

        #region Open session with Elsavel IdP

        /// <summary>
        /// Same flow as OpenClientUserSession but with no password status check. Validation and
        /// service exceptions become an error code instead of propagating; other exceptions map to
        /// IncorrectUserNameOrPassword.
        /// </summary>
        private static ErrorCode OpenSysadminSession(string mediaTypeId, 
            string clientId, string username, string phoneExt, string password, bool takeoverPhoneExt)
        {
            ErrorCode errorCode;
            try
            {
                ValidateClientUserParameters(clientId, username, phoneExt);

                errorCode = Globals.AgentWebServiceStub.OpenSysAdminSession(Environment.MachineName,
                                                                            mediaTypeId,
                                                                            clientId,
                                                                            username,
                                                                            password,
                                                                            phoneExt,
                                                                            takeoverPhoneExt,
                                                                            false,
                                                                            ClientVersion);
                if (errorCode != ErrorCode.NoError)
                {
                    Logging.LogError($"Could not log administrator {clientId}\\{username}@{phoneExt}. Error {errorCode.ToInt32()}");
                }
                else
                {
                    string phoneExtTaken = takeoverPhoneExt ? "A session using the same phone extension has been closed." : string.Empty;
                    Logging.LogEvent(Globals.AgentWebServiceStub.GetCurrentSessionId() + " Administrator " + clientId + "\\" + username + "@" + phoneExt + " has logged on. " + phoneExtTaken);
                    Globals.CurrentAccountId = clientId;
                }
            }
            catch (Exception e)
            {
                // Cleared on any exception, so a failed sysadmin logon never leaves an account id
                // behind.
                Globals.CurrentAccountId = null;
                errorCode = e is ElsavelException elsavelException
                    ? elsavelException.ErrorCode
                    : ErrorCode.IncorrectUserNameOrPassword;

                if (errorCode == ErrorCode.ConflictingDeviceExt)
                {
                    Logging.LogWarning($"Could not log administrator {clientId}\\{username}@{phoneExt}. Error {errorCode.ToInt32()}");
                }
                else
                {
                    Logging.LogEvent($"Could not log administrator {clientId}\\{username}@{phoneExt}. Error {errorCode.ToInt32()}", e);
                }
            }
            return errorCode;
        }

        /// <summary>
        /// Opens the session, then lets ProcessLogonErrorCode decide on a retry. The retry recurses
        /// with takeover set to true, and ProcessLogonErrorCode never sets retry when takeover is
        /// true. So there is at most one recursive call.
        /// </summary>
        private void SignInUsingElsavelIdp(IAuthContext context, 
            string mediaType, string clientId, string username, string password, string phoneExt, bool takeoverPhoneExt, bool openAsSysadmin)
        {
            ErrorCode errorCode;

            if (openAsSysadmin)
            {
                errorCode = OpenSysadminSession(mediaType,
                    clientId, username, phoneExt, password, takeoverPhoneExt);
            }
            else
            {
                errorCode = OpenClientUserSession(context, 
                    mediaType, clientId, username, phoneExt, password, takeoverPhoneExt);
            }

            ProcessLogonErrorCode(context, username, phoneExt, openAsSysadmin, takeoverPhoneExt, errorCode, out bool retry);

            // retry can only be true for a conflict code, so the NoError check only guards the
            // recursion.
            if (errorCode != ErrorCode.NoError && retry)
            {
                SignInUsingElsavelIdp(context, mediaType,
                    clientId, username, password, phoneExt,
                    true, openAsSysadmin); // takeoverPhoneExt:true
            }
        }

        /// <summary>
        /// Opens an ordinary user session and then applies the password status check. Any path that
        /// ends in failure closes an opened session and clears CurrentAccountId, so the caller sees
        /// either a usable session or none.
        /// </summary>
        private ErrorCode OpenClientUserSession(IAuthContext context,
            string mediaTypeId, string clientId, string username, string phoneExt, string password, bool takeoverPhoneExt)
        {
            ErrorCode errorCode = ErrorCode.IncorrectUserNameOrPassword;
            bool sessionOpened = false;
            try
            {
                // Empty arguments or an existing session throw here. The catch maps these
                // non-ElsavelException errors to IncorrectUserNameOrPassword, so no exception
                // reaches the caller.
                ValidateClientUserParameters(clientId, username, phoneExt);

                errorCode = Globals.AgentWebServiceStub.OpenSession(Environment.MachineName,
                                                                    mediaTypeId,
                                                                    clientId,
                                                                    username,
                                                                    password,
                                                                    phoneExt,
                                                                    takeoverPhoneExt,
                                                                    false,
                                                                    ClientVersion);
                if (errorCode != ErrorCode.NoError)
                {
                    Logging.LogError($"Could not log user {clientId}\\{username}@{phoneExt}. Error {errorCode.ToInt32()}");
                }
                else
                {
                    sessionOpened = true;
                    Globals.CurrentAccountId = clientId;

                    // The password status is checked only after the session opens, because the
                    // session is needed to query it. A nonzero status is handled before the logon
                    // counts as done.
                    var passwordStatus = Globals.AgentWebServiceStub.GetPasswordStatus();

                    if (passwordStatus != 0)
                    {
                        // Status 255 rejects the logon outright. The session is closed and a
                        // validation message is shown without offering a password change.
                        if (passwordStatus == 255)
                        {
                            errorCode = ErrorCode.IncorrectUserNameOrPassword;
                            Globals.AgentWebServiceStub.CloseSession();
                            context.ValidationPasswordError();
                        }
                        else
                        {
                            // Any other nonzero status goes to the change-password flow. Its
                            // failure result closes the just-opened session.
                            errorCode = ChangeCurrentPassword(context, passwordStatus);

                            if (errorCode != ErrorCode.NoError)
                            {
                                Globals.AgentWebServiceStub.CloseSession();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                errorCode = e is ElsavelException elsavelException 
                    ? elsavelException.ErrorCode 
                    : ErrorCode.IncorrectUserNameOrPassword;

                // sessionOpened keeps a session that existed before this call from being closed
                // when validation throws "Already logged on".
                if (sessionOpened && Globals.AgentWebServiceStub.CurrentSession != null)
                {
                    try
                    {
                        Globals.AgentWebServiceStub.CloseSession();
                    }
                    catch (Exception closeException)
                    {
                        Logging.LogWarning($"Could not close session for user {clientId}\\{username}@{phoneExt}. {closeException.Message}");
                    }
                }

                if (errorCode == ErrorCode.ConflictingDeviceExt)
                {
                    Logging.LogWarning($"Could not log user {clientId}\\{username}@{phoneExt}. Error {errorCode.ToInt32()}");
                }
                else
                {
                    Logging.LogEvent($"Could not log user {clientId}\\{username}@{phoneExt}. Error {errorCode.ToInt32()}", e);
                }
            }
            finally
            {
                // Runs after both the try and the catch. It logs success with the new session id,
                // or clears the account id set earlier on any failure, including the 255 and
                // password-change paths.
                if (errorCode == ErrorCode.NoError)
                {
                    string phoneExtTaken = takeoverPhoneExt ? "A session using the same phone extension has been closed." : string.Empty;
                    Logging.LogEvent(Globals.AgentWebServiceStub.GetCurrentSessionId() + " User " + clientId + "\\" + username + "@" + phoneExt + " has logged on. " + phoneExtTaken);
                }
                else
                {
                    Globals.CurrentAccountId = null;
                }
            }
            return errorCode;
        }

        #endregion

        #region Nested type: AuthContext

        /// <summary>
        /// Shows every prompt as a modal MessageBox parented to the owner form, with text from the
        /// resource manager. The Confirm and Question methods return the user's choice for the
        /// caller to act on.
        /// </summary>
        private sealed class AuthContext : IAuthContext
        {
            private readonly Form owner;

            public AuthContext(Form owner, Func<Form, DialogResult> dialogAdapter)
            {
                this.owner = owner;
                ShowDialog = dialogAdapter;
            }

            /// <summary>
            /// Set once from the adapter given to CreateAuthContext. ChangeCurrentPassword uses it
            /// to show the change-password form.
            /// </summary>
            public Func<Form, DialogResult> ShowDialog { get; }

            /// <summary>
            /// Offers Yes/No/Cancel, but callers treat only Yes as a retry.
            /// </summary>
            public DialogResult ConfirmRetryIfPhoneInUse(string text)
            {
                return MessageBox.Show(
                    owner,
                    string.Format(Globals.ResourceManager.GetString("FmtPhoneExtBeingUsed"), text),
                    Globals.ResourceManager.GetString("WarningText"),
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning);
            }

            public DialogResult ConfirmRetrySessionAlreadyOpened(string text)
            {
                return MessageBox.Show(
                    owner,
                    string.Format(Globals.ResourceManager.GetString("Msg364"), text),
                    Globals.ResourceManager.GetString("WarningText"),
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Exclamation);
            }

            public void CcaLicenseExhausted()
            {
                MessageBox.Show(
                    owner,
                    Globals.ResourceManager.GetString("Msg257"),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            public void RetailAndNonRetailQueuesAssignedToAgent()
            {
                MessageBox.Show(
                    owner,
                    Globals.ResourceManager.GetString("Msg458"),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            public void UnexpectedError(string text)
            {
                MessageBox.Show(
                    owner,
                    Globals.ResourceManager.GetString("Msg142") + text,
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            public void ValidationPasswordError()
            {
                MessageBox.Show(
                    owner,
                    Globals.ResourceManager.GetString("Msg331"),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }

            public DialogResult ConfirmLogoffRetry()
            {
                return MessageBox.Show(
                    owner,
                    Globals.ResourceManager.GetString("Msg144"),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.RetryCancel,
                    MessageBoxIcon.Question);
            }

            public DialogResult QuestionPasswordIsAboutExpire()
            {
                return MessageBox.Show(
                    owner,
                    Globals.ResourceManager.GetString("Msg332"),
                    Globals.ResourceManager.GetString("WarningText"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
            }

            public void PasswordHasExpired()
            {
                MessageBox.Show(
                    owner,
                    Globals.ResourceManager.GetString("Msg333"),
                    Globals.ResourceManager.GetString("WarningText"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Question);
            }

            public void PasswordMustBeChanged()
            {
                MessageBox.Show(
                    owner,
                    Globals.ResourceManager.GetString("Msg334"),
                    Globals.ResourceManager.GetString("WarningText"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }

            public void PasswordChangedSuccessfully()
            {
                MessageBox.Show(
                    owner,
                    Globals.ResourceManager.GetString("Msg147"),
                    Globals.ResourceManager.GetString("InformationText"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }

            /// <summary>
            /// arg is inserted through string.Format into the resource text. It is the policy
            /// column value passed by ChangeCurrentPassword.
            /// </summary>
            public void PasswordTooResent(object arg)
            {
                MessageBox.Show(
                    owner,
                    string.Format(Globals.ResourceManager.GetString("Msg335"), arg),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }

            public void PasswordChangedOtherError()
            {
                MessageBox.Show(
                    owner,
                    Globals.ResourceManager.GetString("Msg336"),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        #endregion

        #endregion
    }
}
