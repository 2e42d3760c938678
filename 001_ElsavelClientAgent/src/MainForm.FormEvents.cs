/*
 * Implements the agent main window's form and tray behaviour, its hot keys, and the sign-out
 * sequence, and talks to the agent web service about the agent's in-call status and incoming call
 * bindings. When focus leaves the window it fades to the configured opacity and can hand over to
 * the compact status window; activation or a modal dialog brings the full window back. Closing
 * runs canClose for confirmation, then OnClosed calls signOut, which logs off from the server
 * before it tears down CTI, chat, CRM and timer resources. An incoming call binding flows through
 * displayBindingInformation, which parses optional XML extras, renders the details as RTF with
 * bindingInfoToRTF and triggers the CRM screen pop. setInCallStatus is the single path here that
 * changes status on the server, and it rolls local state back if the server call fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.HotKeys;
using Elsavel.Client.Agent.Managers;
using Elsavel.Client.Agent.Services;
using Elsavel.Client.Agent.Settings;
using Elsavel.Client.Agent.Tapi;
using Elsavel.Client.Agent.VoiceCall;
using Elsavel.Client.Common.Controls;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Common;
using ErrorCode = Elsavel.Common.ErrorCode;
using CallTransferStatus = Elsavel.Common.CallTransferStatus;
using TimeTrackingPeriod = Elsavel.Client.Agent.Services.TimeTrackingPeriod;

namespace Elsavel.Client.Agent
{
    internal partial class MainForm : LocalizableForm
    {
        #region Properties
        /// <summary>
        /// Shows the signed-in identity in the status bar. Failures are swallowed because the label
        /// is cosmetic.
        /// </summary>
        private void initializeUserInfoInStatusBar()
        {
            try
            {
                if (Globals.AgentWebServiceStub.CurrentSession.PhoneExt.Length != 0)
                {
                    lblUserName.Text = string.Format
                    (
                        "{0}\\{1}{2}{3}",
                        Globals.SettingsManager.AccountId,
                        Globals.AgentWebServiceStub.CurrentSession.Username,
                        "@",
                        Globals.AgentWebServiceStub.CurrentSession.PhoneExt
                    );
                }
                else
                {
                    lblUserName.Text = string.Format
                    (
                        "{0}\\{1}{2}{3}",
                        Globals.SettingsManager.AccountId,
                        Globals.AgentWebServiceStub.CurrentSession.Username,
                        string.Empty,
                        string.Empty
                    );
                }

                lblUserName.ForeColor = labelUserNameColor;
                // The tooltip passes the username and extension to the localized format string
                // "Msg214", even when the extension is empty.
                lblUserName.ToolTipText = string.Format(Globals.ResourceManager.GetString("Msg214"), Globals.AgentWebServiceStub.CurrentSession.Username, Globals.AgentWebServiceStub.CurrentSession.PhoneExt);
            }
            catch
            {
                //ignore error because it doesn't affect application behaviour
            }
        }

        /// <summary>
        /// Puts the UI into the in-call mode the server reports for the new session and starts the
        /// one-second counter. Any failure is swallowed.
        /// </summary>
        private void configureInitialInCallStatus()
        {
            try
            {
                // The session's status value is converted to Elsavel.Common.CallTransferStatus
                // through its integer value, so both enums must keep the same numbering.
                switch ((CallTransferStatus)(int)Globals.AgentWebServiceStub.CurrentSession.InitialCallTransferStatus)
                {
                    case CallTransferStatus.AvailableOnAllInboundStatus:
                        enterAvailableMode(true, "Triggered automatically after user logon.");
                        break;

                    case CallTransferStatus.AvailableOnInternalInboundStatus:
                        enterAcceptInternalCallsMode(true, string.Empty);
                        break;

                    case CallTransferStatus.UnAvailableOnBreakStatus:
                        enterBusyOnBreakMode(true, string.Empty);
                        break;

                    // Any other status, including an ACW status or an unknown value, leaves the
                    // agent in the "not set" mode labelled "Logged On".
                    default:
                        enterNotSetMode("Logged On", true);
                        break;
                }

                // Guarded so a second call doesn't create a second timer. signOut disposes the
                // timer and sets it to null, which lets the next sign-in create a fresh one.
                if (_secondCounter == null)
                {
                    // Due time 1000 ms and period -1 (Timeout.Infinite) make this a one-shot
                    // timer. It fires secondElapsed once, and any repetition must be scheduled
                    // from there.
                    _secondCounter = new System.Threading.Timer(new System.Threading.TimerCallback(secondElapsed), null, 1000, -1);
                }
            }
            catch {
                //eat
            }
        }
        #endregion Properties

        #region Form events

        /// <summary>
        /// Mirrors the window title into the tray icon tooltip so the two stay in sync.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            setTrayText(this.Text);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // A minimized window that isn't shown in the taskbar would have no way to be restored
            // except the tray icon, so it is hidden outright.
            if (WindowState == FormWindowState.Minimized && !ShowInTaskbar)
            {
                Hide();
            }
        }

        /// <summary>
        /// On activation the window becomes fully opaque and the floating compact view is hidden,
        /// so only one of the two is on screen.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            Opacity     = 1.0;
            _compactView?.Hide();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);

            // The fade is applied only while a session and settings exist. Opacity is stored in
            // tenths, so a setting of 7 gives 0.7.
            if (Globals.SettingsManager != null && Globals.AgentWebServiceStub.CurrentSession != null)
            {
                // The form is faded only if the foreground window is really another window, not
                // this form's own handle.
                nint ptr = NativeMethods.GetForegroundWindow();
                if (Handle != ptr)
                {
                    Opacity = Globals.SettingsManager.FloatingStatusWindowOpacity / 10f;
                }
            }

            // canClose sets _floatingStatusWindowEnabled to false while its message boxes are
            // open. That keeps a confirmation dialog that steals focus from hiding the main window
            // here.
            if
            (
                _floatingStatusWindowEnabled &&
                Globals.SettingsManager.FloatingStatusWindowAllowed &&
                _compactView != null
            )
            {
                Hide();
                _compactView.Show();
            }
        }

        /// <summary>
        /// Hot keys are processed only while this form is the active form. Exceptions are logged so
        /// a bad key binding can't crash the window.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            try
            {
                if (ActiveForm != this)
                {
                    return;
                }

                handleKeyDownEventWhileSignedIn(e);
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error handling hot key", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// Matches the pressed key against the configured hot key list and runs the first command
        /// whose modifier flags fit.
        /// </summary>
        private void handleKeyDownEventWhileSignedIn(KeyEventArgs e)
        {
            // A null or empty hot key list means hot keys are off.
            List<HotKeyCommand> hotKeys = Globals.SettingsManager.HotKeys;
            if (hotKeys == null || hotKeys.Count == 0)
            {
                return;
            }

            //Only process keys [A-Z] and [0-9]
            char c = e.KeyCode.AsChar();
            // Other keys, such as function keys or punctuation, are never matched.
            if ((c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
            {
                foreach (HotKeyCommand hotKeyCommand in hotKeys)
                {
                    // The modifier blocks are tested from the most to the least specific. The test
                    // checks that the command's flags include the pressed modifiers, not that they
                    // match exactly. For example, a command flagged Alt+Ctrl+Shift also runs when
                    // only Alt+Ctrl is held.
                    if (hotKeyCommand.Key == c)
                    {
                        //Alt + Ctrl + Shift
                        if (e.Alt && e.Control && e.Shift)
                        {
                            // A break here leaves the whole foreach, so no later command bound to
                            // the same character is tried once a modifier combination doesn't fit.
                            if (!(hotKeyCommand.UseAltKey && hotKeyCommand.UseCtrlKey && hotKeyCommand.UseShiftKey))
                            {
                                //Valid hot key combination not configured
                                break;
                            }
                            else
                            {
                                // The executed command decides whether the key counts as handled.
                                // A return stops further matching.
                                e.Handled = executeHotKeyCommand(hotKeyCommand.CommandId);
                                return;
                            }
                        }

                        //Alt + Ctrl
                        if (e.Alt && e.Control)
                        {
                            if (!(hotKeyCommand.UseAltKey && hotKeyCommand.UseCtrlKey))
                            {
                                //Valid hot key combination not configured
                                break;
                            }
                            else
                            {
                                e.Handled = executeHotKeyCommand(hotKeyCommand.CommandId);
                                return;
                            }
                        }

                        //Alt + Shift
                        if (e.Alt && e.Shift)
                        {
                            if (!(hotKeyCommand.UseAltKey && hotKeyCommand.UseShiftKey))
                            {
                                //Valid hot key combination not configured
                                break;
                            }
                            else
                            {
                                e.Handled = executeHotKeyCommand(hotKeyCommand.CommandId);
                                return;
                            }
                        }

                        //Ctrl + Shift
                        if (e.Control && e.Shift)
                        {
                            if (!(hotKeyCommand.UseCtrlKey && hotKeyCommand.UseShiftKey))
                            {
                                //Valid hot key combination not configured
                                break;
                            }
                            else
                            {
                                e.Handled = executeHotKeyCommand(hotKeyCommand.CommandId);
                                return;
                            }
                        }

                        //Ctrl
                        if (e.Control)
                        {
                            if (!hotKeyCommand.UseCtrlKey)
                            {
                                //Valid hot key combination not configured
                                break;
                            }
                            else
                            {
                                e.Handled = executeHotKeyCommand(hotKeyCommand.CommandId);
                                return;
                            }
                        }

                        //Shift
                        if (e.Shift)
                        {
                            if (!hotKeyCommand.UseShiftKey)
                            {
                                //Valid hot key combination not configured
                                break;
                            }
                            else
                            {
                                e.Handled = executeHotKeyCommand(hotKeyCommand.CommandId);
                                return;
                            }
                        }

                        //Alt
                        if (e.Alt)
                        {
                            if (!hotKeyCommand.UseAltKey)
                            {
                                //Valid hot key combination not configured
                                break;
                            }
                            else
                            {
                                e.Handled = executeHotKeyCommand(hotKeyCommand.CommandId);
                                return;
                            }
                        }

                        //Only a character
                        if (!hotKeyCommand.UseAltKey && !hotKeyCommand.UseCtrlKey && !hotKeyCommand.UseShiftKey)
                        {
                            e.Handled = executeHotKeyCommand(hotKeyCommand.CommandId);
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closing goes ahead without prompting when an idle session is being terminated. Otherwise
        /// canClose(false) asks the user and may cancel.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            e.Cancel = !_isTerminatingIdlingSession && !canClose(false);
        }

        /// <summary>
        /// Signs out without returning to the login view, since the form is already gone. Errors
        /// are logged rather than thrown from the close path.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            try
            {
                signOut(false);
                base.OnClosed(e);
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error closing main window", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }
        #endregion Form events

        #region Application events

        /// <summary>
        /// Entering or leaving a thread-modal state always restores the full main window, so a
        /// dialog isn't left behind the compact view.
        /// </summary>
        private void application_EnterThreadModal(object sender, EventArgs e)
        {
            expandMainWindow();
        }

        private void application_LeaveThreadModal(object sender, EventArgs e)
        {
            expandMainWindow();
        }

        /// <summary>
        /// Shows the main window and hides the compact view. The error is ignored because only
        /// visibility is affected.
        /// </summary>
        private void expandMainWindow()
        {
            try
            {
                Show();
                if (_compactView != null)
                {
                    _compactView.Hide();
                }
            }
            catch
            {
                //ignore error because it doesn't affect application behaviour
            }
        }

        /// <summary>
        /// Lets queued screen-recording captures drain before logoff. It polls the queue at most 10
        /// times, 250 ms apart, so it blocks for about 2.5 s at most and then goes on even if items
        /// remain.
        /// </summary>
        private void waitForScreenRecToComplete()
        {
            try
            {
                Elsavel.Client.ScreenRec.Common.IScreenCapturingClient screenCapturingClient = Globals.ScreenRecordingClient;
                // No recording client means there is nothing to wait for.
                if (screenCapturingClient == null)
                {
                    return;
                }

                for (int i = 0; i < 10; i++)
                {
                    if (screenCapturingClient.QueueSize == 0)
                    {
                        break;
                    }

                    Thread.Sleep(250);
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error waiting for screen recording to complete", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        #endregion Application events

        /// <param name="isSigningOut"></param>
        /// <returns></returns>
        private bool canClose(bool isSigningOut)
        {
            // With no session, or an empty session id, there is nothing to sign out of, so closing
            // is allowed without any prompt.
            if (Globals.AgentWebServiceStub.CurrentSession == null || string.IsNullOrEmpty(Globals.AgentWebServiceStub.CurrentSession.SessionId))
            {
                return true;
            }

            // Closing is refused without a message while an outbound dial or a call binding is in
            // progress.
            if (_dialoutInProgress != null || _bindingInProgress != null)
            {
                return false;
            }

            // isCallClassificationComplete(false) must report the current call's classification as
            // done before the window may close.
            if (!isCallClassificationComplete(false))
            {
                return false;
            }

            // An open email viewer blocks closing. The user is told with the "Msg193" error and
            // the method returns false.
            if (_emailViewer != null)
            {
                MessageBox.Show
                (
                    this,
                    string.Format(Globals.ResourceManager.GetString("Msg193"), GetPreferredFormTitle(Globals.SettingsManager.DistributorPlatform)),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );

                return false;
            }

            // The floating window is disabled while the confirmation boxes are open, so
            // OnDeactivate doesn't swap in the compact view when a box takes focus. It is restored
            // before returning.
            bool shouldClose = false;
            _floatingStatusWindowEnabled = false;
            // Signing out and closing the application use different confirmation texts, "Msg302"
            // and "Msg172", and in both Yes is the default button.
            if (isSigningOut)
            {
                shouldClose = DialogResult.Yes == MessageBox.Show
                (
                    this,
                    string.Format(Globals.ResourceManager.GetString("Msg302"), GetPreferredFormTitle(Globals.SettingsManager.DistributorPlatform)),
                    Globals.ResourceManager.GetString("ConfirmationText"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1
                );
            }
            else
            {
                shouldClose = DialogResult.Yes == MessageBox.Show
                (
                    this,
                    string.Format(Globals.ResourceManager.GetString("Msg172"), GetPreferredFormTitle(Globals.SettingsManager.DistributorPlatform)),
                    Globals.ResourceManager.GetString("ConfirmationText"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1
                );
            }

            // Active chats need a second confirmation. It defaults to No (Button2), so pressing
            // Enter keeps the window open.
            if (shouldClose && Globals.ActiveChatSessionCount > 0)
            {
                shouldClose = DialogResult.Yes == MessageBox.Show
                (
                    this,
                    string.Format(Globals.ResourceManager.GetString("Msg174"), GetPreferredFormTitle(Globals.SettingsManager.DistributorPlatform)),
                    Globals.ResourceManager.GetString("ConfirmationText"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button2
                );
            }

            _floatingStatusWindowEnabled = true;
            return shouldClose;
        }

        /// <summary>
        /// Tears down the session in a fixed order. Local state is saved first, the server logoff
        /// comes next, and then CTI components, dialogs, timers and global session state are
        /// released.
        /// </summary>
        private void signOut(bool switchToLoginView)
        {
            // Any open time-tracking period is cleared and sent to the server first. A failure is
            // ignored so that sign-out goes on.
            if (_ittService != null)
            {
                try
                {
                    sendTimeTrackingPeriod(_ittService.ClearTrackingPeriod());
                }
                catch {}
            }

            saveCurrentSizeAndPosition();
            saveQueueSectionSettings();
            closeChatSessions();

            //trick: first signout to the server so that the active call is terminated,
            //then shut down CTI-related components
            LogOff();

            // The server-event listener and the TAPI server are stopped only after LogOff, as the
            // comment above explains.
            closeServerInitiatedEventsListener();

            _astTapiServer?.Stop();

            // Each call disposes the object and sets the field to null, even if Dispose throws, so
            // a later sign-in starts from fresh instances.
            safeDisposeObject(ref _phoneBookDialog);
            safeDisposeObject(ref _callTransferDialog);
            safeDisposeObject(ref _secondCounter);
            safeDisposeObject(ref _outboundNotificationComposer);
            _myActivitiesMenu = null;
            _myActivitiesButton = null;
            lvQueues.Items.Clear();
            // Uninitializing the CRM connector, the call-control API and the session variables
            // comes last, after everything that may still use them has been shut down.
            Globals.UninitializeCrmConnector();
            Globals.UninitializeCallControlApi();
            Globals.ResetSessionVariables();

            // Only an explicit sign-out resets the form and shows the login view. When the window
            // is closing, that step is skipped.
            if (switchToLoginView)
            {
                resetState();
                this.switchToLoginView();
            }
        }

        /// <summary>
        /// Logs off through AuthManager with the current auth context. The callback stops screen
        /// recording and waits for its queue to drain. The tray icon is hidden only if the logoff
        /// call doesn't throw.
        /// </summary>
        private void LogOff()
        {
            try
            {
                AuthManager.LogOff(
                    authContext,
                    () =>
                    {
                        stopScreenRecording();
                        waitForScreenRecToComplete();
                    });

                niMain.Visible = false;
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Error exiting application", ex);
            }
        }

        /// <summary>
        /// Exceptions from Dispose are swallowed, and the reference is always reset to default
        /// afterwards, so calling it twice is harmless.
        /// </summary>
        private void safeDisposeObject<T>(ref T obj) where T : IDisposable
        {
            try
            {
                obj?.Dispose();
            }
            catch
            {
                //ignored
            }
            obj = default(T);
        }

        #region Form events (2)

        /// <summary>
        /// Links clicked in the call-info box are opened only when they parse as absolute http,
        /// https or mailto URIs. Other schemes and malformed text are ignored.
        /// </summary>
        private void txtCurrentCallInfo_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                Uri linkUri;
                if
                (
                    Uri.TryCreate(e.LinkText, UriKind.Absolute, out linkUri) &&
                    (
                        linkUri.Scheme == Uri.UriSchemeHttp ||
                        linkUri.Scheme == Uri.UriSchemeHttps ||
                        linkUri.Scheme == Uri.UriSchemeMailto
                    )
                )
                {
                    // Process.Start hands the URI to the shell, which opens the default browser or
                    // mail client. Failures are swallowed.
                    Process.Start(linkUri.AbsoluteUri);
                }
            }
            catch
            {

            }
        }

        #endregion Form events

        #region UI operations

        /// <summary>
        /// ImageList.IndexOfKey returns -1 when a key is missing, so a renamed image gives a -1
        /// index here instead of an exception.
        /// </summary>
        private void initializeImageIndexes()
        {
            this._holdNormalImageIndex = this.imageListActions.Images.IndexOfKey("play_regular.png");
            this._holdYellowImageIndex = this.imageListActions.Images.IndexOfKey("play_regular-orange.png");
            this._holdRedImageIndex = this.imageListActions.Images.IndexOfKey("play_regular-red.png");
        }

        /// <summary>
        /// Creates the tray icon once. The early return stops event handlers from being attached
        /// twice on a later sign-in.
        /// </summary>
        private void initializeTrayIcon()
        {
            try
            {
                if (this.niMain != null)
                {
                    return;
                }

                this.niMain = new NotifyIcon(components) { ContextMenuStrip = this.mnuInCallStatus };

                // A left click or double-click restores the main window, but only while a session
                // exists.
                this.niMain.MouseClick += (sender, e) =>
                {
                    try
                    {
                        if (e.Button == MouseButtons.Left && Globals.AgentWebServiceStub.CurrentSession != null)
                        {
                            ActivateInstance();
                        }
                    }
                    catch { }
                };
                this.niMain.DoubleClick += (sender, e) =>
                    {
                        try
                        {
                            if (Globals.AgentWebServiceStub.CurrentSession != null)
                            {
                                ActivateInstance();
                            }
                        }
                        catch { }
                    };
                // A balloon click uses the id stored by registerNotificationToast. An id whose
                // first character is 'C' is a chat. The first two characters are dropped to get
                // the chat session key, so a value such as "C-42" would look up "42".
                this.niMain.BalloonTipClicked += (sender, e) =>
                    {
                        try
                        {
                            if (!string.IsNullOrEmpty(_notifyInteractionId))
                            {
                                ActivateInstance();
                                if (_notifyInteractionId[0] == 'C')
                                {
                                    getChatSessionThread(_notifyInteractionId.Substring(2))?.Show();
                                }
                                // The id is cleared after use, so a second click on the same
                                // balloon does nothing.
                                _notifyInteractionId = string.Empty;
                            }
                        }
                        catch { }
                    };

                // Adding the icon to components makes the form dispose it along with the other
                // components.
                this.components.Add(this.niMain);
                this.niMain.Visible = true;
            }
            catch (Exception ex)
            {
                Elsavel.Common.Logging.LogEvent(string.Format("{0} Error initializing tray icon", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        private void showNotificationInTray(int timeOut, string tipTitle, string tipText, ToolTipIcon tipIcon)
        {
            try
            {
                niMain?.ShowBalloonTip(5000, tipTitle, tipText, tipIcon);
            }
            catch
            {
                //ignored
            }
        }

        /// <summary>
        /// Remembers the interaction a tray balloon refers to and shows the balloon if work-item
        /// notifications are enabled.
        /// </summary>
        private void registerNotificationToast(string notificationId, string text, ToolTipIcon icon)
        {
            try
            {
                // The id is stored before the empty check, so an empty id also clears any pending
                // balloon target.
                _notifyInteractionId = notificationId;
                if (string.IsNullOrEmpty(notificationId))
                {
                    return;
                }

                if (Globals.SettingsManager.WorkItemNotificationsEnabled)
                {
                    // The leading space and line break push the text below the balloon title.
                    showNotificationInTray(NotificationDisplayMsTimeout, GetPreferredFormTitle(Globals.SettingsManager.DistributorPlatform), " \r\n" + text, icon);
                }
            }
            catch {
                //eat
            }
        }

        /// <summary>
        /// The previous icon is disposed only after the new one is assigned, so the tray never
        /// refers to a disposed icon.
        /// </summary>
        private void setTrayIcon(Icon icon, bool makeVisible)
        {
            try
            {
                if (niMain == null)
                {
                    return;
                }

                niMain.Visible = true;
                Icon oldIcon = niMain.Icon;
                niMain.Icon = icon;
                oldIcon?.Dispose();

                if (makeVisible)
                {
                    niMain.Visible = true;
                }
            }
            catch { }
        }

        private void setTrayText(string text)
        {
            try
            {
                if (niMain != null)
                {
                    niMain.Text = text;
                }
            }
            catch { }
        }

        /// <summary>
        /// Builds the floating compact status window from saved settings, with the same opacity in
        /// tenths as OnDeactivate. Failures are logged as warnings, and _compactView then stays
        /// null, which disables the compact view everywhere.
        /// </summary>
        private void initializeAppCompactView()
        {
            try
            {
                _compactView = new AgentStatusForm(this)
                {
                    Text            = GetPreferredFormTitle(Globals.SettingsManager.DistributorPlatform),
                    Opacity         = Globals.SettingsManager.FloatingStatusWindowOpacity / 10f,
                    BackColor       = Color.White,
                    Location        = Globals.SettingsManager.MainWindowLocation,
                    TopMost         = Globals.SettingsManager.AlwaysOnTop
                };
            }
            catch (Exception ex)
            {
                Elsavel.Common.Logging.LogWarning("Error initializing compact view of application. " + ex.Message);
            }
        }
        #endregion UI operations

        #region Communication with server

        /// <summary>
        /// Changes the agent's in-call status on the server and mirrors it locally. The local
        /// fields are updated first and restored from the saved copies if the server call or
        /// anything after it throws. The exception is then rethrown to the caller.
        /// </summary>
        private void setInCallStatus(CallTransferStatus newState, byte availability, string changeReason, bool sendReason = true)
        {
            CallTransferStatus oldStatus = _currentInCallStatus;
            byte oldAvailability = _currentAvailability;
            DateTime oldStatusChangeUtc = _statusChangeUtc;
            Cursor = Cursors.WaitCursor;
            try
            {
                _currentInCallStatus = newState;
                _currentAvailability = availability;
                _statusChangeUtc = DateTime.UtcNow;

                // When sendReason is false the server and CRM receive an empty reason, but the log
                // line below still records the real one.
                string publicChangeReason = sendReason ? changeReason : string.Empty;
                ErrorCode ec = Globals.AgentWebServiceStub.SetInCallStatusAndAvailability(newState, availability, publicChangeReason);

                if (ec != ErrorCode.NoError)
                {
                    throw new ElsavelException(ec);
                }

                // These four statuses are remembered as the status to return to after wrap-up. An
                // activity text is kept only for the ACW status.
                if
                (
                    newState == CallTransferStatus.AvailableOnAllInboundStatus ||
                    newState == CallTransferStatus.AvailableOnInternalInboundStatus ||
                    newState == CallTransferStatus.UnAvailableOnBreakStatus ||
                    newState == CallTransferStatus.UnAvailableOnAcwStatus
                )
                {
                    _dynAfterWrapupStatus = newState;
                    _dynAfterWrapupActivity = newState == CallTransferStatus.UnAvailableOnAcwStatus ? changeReason : string.Empty;
                    _dynAfterWrapupAvailability = availability;
                }

                Logging.LogEvent(string.Format("{0} In-call status changed from {1} to {2} (availability: {3}). {4}", Globals.AgentWebServiceStub.GetCurrentSessionId(), ((int) oldStatus).ToString(), ((int) newState).ToString(), availability.ToString(), changeReason));

                // The CRM is notified on a background task, so a slow CRM doesn't block the UI
                // thread.
                Task.Factory.StartNew(() =>
                {
                    sendActivityChangedEventToCrm(_currentInCallStatus, publicChangeReason, availability);
                }, TaskCreationOptions.PreferFairness);
            }
            catch (Exception ex)
            {
                _currentInCallStatus = oldStatus;
                _currentAvailability = oldAvailability;
                _statusChangeUtc = oldStatusChangeUtc;
                Logging.LogEvent(string.Format("{0} Error changing in-call status from {1} to {2}", Globals.AgentWebServiceStub.GetCurrentSessionId(), ((int) oldStatus).ToString(), ((int) newState).ToString()), ex);
                throw;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Parses the text as XML and returns the document's first child. It returns null for empty
        /// or non-XML text, which lets callers treat plain text and XML extras differently.
        /// </summary>
        private XmlNode getExtraInfoXmlNodeFromPhoneCallBinding(string extraInfo)
        {
            XmlNode retVal = null;
            if (!string.IsNullOrEmpty(extraInfo))
            {
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // With XmlResolver set to null, external resources referenced from the
                    // document are not fetched while it is parsed.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(extraInfo);
                    retVal = xmlDoc.FirstChild;
                }
                catch
                {
                    retVal = null;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Builds the RTF shown in the call-info box. The header sets the control's font family and
        /// a color table. The queue name, caller details, waiting time, queuing info and any
        /// disposition fields follow as separate paragraphs.
        /// </summary>
        private string bindingInfoToRTF(IncomingVoiceCallInformation vci)
        {
            string fontCaption = txtCurrentCallInfo.Font.FontFamily.Name;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // \fs24 and \fs20 are RTF sizes in half-points, so 12 pt for the heading and 10 pt for
            // the details.
            sb.Append("{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fswiss\\fprq2\\fcharset0 ")
             .Append(fontCaption)
             .Append(";}{\\f1\\fswiss\\fcharset0 ")
             .Append(fontCaption)
             .Append(";}}\n")
             .Append(ColorsToRtf(IMColors.Cerulean, Color.Green, IMColors.Coral))
             .Append("\n\\viewkind4\\uc1\\pard\\cf1\\b\\f0\\fs24 ");

            // Without a binding only the heading line with resource "Msg447" is rendered.
            if (vci == null)
            {
                return sb
                    .Append(Globals.ResourceManager.GetString("Msg447"))
                    .Append("\\cf2\\par\n")
                    .Append("\\f1\\fs20\\par}")
                    .ToString();
            }

            string   queueName, otherPartyName, otherPartyPhomeNumber;
            // A normal queued call shows its queue, or "Msg541" when the queue is blank, plus the
            // originating name and number. A campaign call shows the campaign contact instead.
            if (vci.OncInfo == null)
            {
                queueName                   = string.IsNullOrEmpty(vci.QueueName) ? Globals.ResourceManager.GetString("Msg541") : vci.QueueName;
                otherPartyName              = vci.OrgName;
                otherPartyPhomeNumber       = vci.OrgNumber;
            }
            else
            {
                if (string.IsNullOrEmpty(vci.OncInfo.CampaignName))
                {
                    queueName           = vci.QueueName ?? string.Empty;
                }
                else
                {
                    if (string.IsNullOrEmpty(vci.QueueName))
                    {
                        queueName       = Globals.ResourceManager.GetString("Msg542") + " " + vci.OncInfo.CampaignName;
                    }
                    else
                    {
                        // With both a campaign and a queue, the \par puts them on two lines inside
                        // the same colored heading.
                        queueName       = Globals.ResourceManager.GetString("Msg542") + " " + vci.OncInfo.CampaignName + "\\par\n" + Globals.ResourceManager.GetString("416") + " " + vci.QueueName;
                    }
                }

                otherPartyName          = vci.OncInfo.ContactName;
                otherPartyPhomeNumber   = vci.OncInfo.ContactNumber;
            }

            sb
                .Append(queueName)
                .Append("\\cf2\\par\n\\cf0\\b0\\fs20\\par\n")
                .Append("\\b\\fs20 ");

            if (!string.IsNullOrEmpty(otherPartyName))
            {
                sb.Append(otherPartyName).Append(' ');
            }

            if (!string.IsNullOrEmpty(otherPartyPhomeNumber))
            {
                sb.Append(otherPartyPhomeNumber);
            }

            if (!string.IsNullOrEmpty(vci.GeoOriginationInfo))
            {
                sb.Append(" - ").Append(vci.GeoOriginationInfo);
            }

            // Waiting time is shown only when positive. For example, 75 seconds becomes a TimeSpan
            // of 1 min 15 s, formatted with DefaultTimeSpanFormat.
            if (vci.SecondsWaitingInQueue > 0)
            {
                sb
                    .Append("\\par\n")
                    .Append("\\b0\\fs20 ")
                    .Append(Globals.ResourceManager.GetString("Msg571"))
                    .Append(TimeSpan.FromSeconds(vci.SecondsWaitingInQueue).ToString(DefaultTimeSpanFormat))
                    .Append("\\par\n")
                    .Append("\\b0\\fs20 ");
            }

            sb.Append("\\par\n")
                .Append("\\b0\\fs20 ");

            if (!string.IsNullOrEmpty(vci.QueuingInfo))
            {
                sb.Append(' ');
                // Newlines in the text become RTF paragraph breaks so they survive in the rich
                // text box.
                sb.Append(vci.QueuingInfo.Replace("\n", "\\par"));
            }

            sb.Append("\\par\n");

            // The disposition fields come from _currentInboundCallDispositionInformation, so
            // displayBindingInformation must set it before this method is called.
            if (_currentInboundCallDispositionInformation != null)
            {
                //Caller type field
                if (!string.IsNullOrEmpty(_currentInboundCallDispositionInformation.CallerType))
                {
                    sb
                        .Append("\\b0\\fs20 ")
                        .Append(Globals.ResourceManager.GetString("CallerTypeText"))
                        .Append(": ");
                    sb.Append(_currentInboundCallDispositionInformation.CallerType);
                    sb.Append("\\par\n");
                }

                //Main subject field
                if (!string.IsNullOrEmpty(_currentInboundCallDispositionInformation.MainSubject))
                {
                    sb
                        .Append("\\b0\\fs20 ")
                        .Append(Globals.ResourceManager.GetString("MainSubjectText"))
                        .Append(": ");
                    sb.Append(_currentInboundCallDispositionInformation.MainSubject);
                    sb.Append("\\par\n");
                }

                //Notes field
                if (!string.IsNullOrEmpty(_currentInboundCallDispositionInformation.Notes))
                {
                    sb
                        .Append("\\b0\\fs20 ")
                        .Append(Globals.ResourceManager.GetString("NotesText"))
                        .Append(": ");
                    sb.Append(_currentInboundCallDispositionInformation.Notes.Replace("\n", "\\par"));
                    sb.Append("\\par\n");
                }
            }

            sb.Append("\\f1\\fs20\\par}");
            return sb.ToString();
        }

        /// <summary>
        /// Builds an RTF color table. The leading ';' creates the default entry 0, so the arguments
        /// become \cf1, \cf2 and so on. For example, Color.Green gives \red0\green128\blue0;.
        /// </summary>
        private string ColorsToRtf(params Color [] colors)
        {
            return colors.Aggregate(new System.Text.StringBuilder("{\\colortbl;"), (sb, color) =>
            {
                return sb.AppendFormat("\\red{0}\\green{1}\\blue{2};", color.R, color.G, color.B);
            }, sb => sb.Append("}").ToString());
        }

        /// <summary>
        /// Open drop-downs are closed before the controls are disabled, so no menu stays open on a
        /// disabled button. The OAM items are changed only while they are visible.
        /// </summary>
        private void enableMyStatus(bool enable)
        {
            btnInCallStatus.DropDown.Close();
            btnInCallStatus.Enabled = enable;
            btnDialout.Enabled = enable;

            mnuInCallStatus.Close();
            mnuInCallStatus.Enabled = enable;
            if (oamToolStripMenuItem.Visible)
            {
                oamToolStripMenuItem.Enabled = enable;
                oamTryToolStripMenuItem.Enabled = enable;
                oamChangeToolStripMenuItem.Enabled = enable;
            }
        }

        /// <summary>
        /// Asks the server for the call's disposition only when the binding carries no caller type,
        /// main subject or notes. In every other case, including a null binding or a failed
        /// request, it returns null.
        /// </summary>
        private ItemDispositionInformationEx getItemDispositionFromBinding(IncomingVoiceCallInformation bi)
        {
            try
            {
                if (bi != null && string.IsNullOrEmpty(bi.CallerType) && string.IsNullOrEmpty(bi.MainSubject) && string.IsNullOrEmpty(bi.AgentNotes))
                {
                    return Globals.AgentWebServiceStub.GetInboundCallDisposition(bi.CallId);
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error retrieving item disposition information from binding", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }

            return null;
        }

        /// <summary>
        /// Handles a call being transferred to this agent. It loads the disposition, takes CRM
        /// settings from configuration or from XML carried in QueuingInfo, shows the call details
        /// and triggers the screen pop.
        /// </summary>
        private void displayBindingInformation(IncomingVoiceCallInformation vci)
        {
            _currentInboundCallDispositionInformation = getItemDispositionFromBinding(vci);
            string crmType = null, crmShell = null;

            try
            {
                crmType = Globals.SettingsManager.CrmType;
                crmShell = Globals.SettingsManager.CrmShell;
            }
            catch {}

            try
            {
                //The agent may see more details in the interactionTextLine to relate to the call.  The most interesting details are queuingInfo text and crmType
                XmlNode extraCallInfoNode = getExtraInfoXmlNodeFromPhoneCallBinding(vci.QueuingInfo);
                // When QueuingInfo is XML, its "text" attribute replaces it, and missing crmType
                // or crmShell attributes become empty strings, overriding the configured values.
                if (extraCallInfoNode != null)
                {
                    XmlAttribute queuingInfoTextAttr = extraCallInfoNode.Attributes["text"],
                                 crmTypeAttr = extraCallInfoNode.Attributes["crmType"],
                                 crmShellAttr = extraCallInfoNode.Attributes["crmShell"],
                                 oncCampaignIdAttr = extraCallInfoNode.Attributes["oncCampaignId"];

                    vci.QueuingInfo = queuingInfoTextAttr != null ? queuingInfoTextAttr.Value : string.Empty;
                    crmType = crmTypeAttr != null ? crmTypeAttr.Value : string.Empty;
                    crmShell = crmShellAttr != null ? crmShellAttr.Value : string.Empty;

                    // An "oncCampaignId" attribute marks a campaign call. The other campaign
                    // attributes are optional and may stay null.
                    if (oncCampaignIdAttr != null)
                    {
                        vci.OncInfo = new OncInfo()
                        {
                            CampaignId          = oncCampaignIdAttr.Value,
                            CampaignName        = extraCallInfoNode.Attributes["oncCampaignName"]?.Value,
                            ContactName         = extraCallInfoNode.Attributes["oncContactName"]?.Value,
                            ContactNumber       = extraCallInfoNode.Attributes["oncContactNumber"]?.Value,
                        };
                    }
                }
            }
            catch
            {

            }

            try
            {
                if (Globals.SettingsManager.OnCallTransferActivationEnabled)
                {
                    ActivateInstance();
                }

                #region Current call data
                lblClock.Visible = false;
                lblCurrentCall.Text = Globals.ResourceManager.GetString("MsgCallIsBeingTransferred");
                // Rendering happens after the XML step because bindingInfoToRTF reads the
                // rewritten QueuingInfo and OncInfo.
                setRtfText(txtCurrentCallInfo, bindingInfoToRTF(vci));
                showCurrentCallInformation(true);
                #endregion Current call data

                showCallManagementControls(false);

                // Transfer details are fetched in the background only when a transfer info
                // template is configured.
                if (_transferInfoTemplate != null)
                {
                    Task.Factory.StartNew(() =>
                    {
                        startGettingInboundCallTransferInformation(vci.CallId);
                    }, TaskCreationOptions.PreferFairness);
                }

                //ScreenPop
                string ocl = Globals.ReplaceEnvironmentVariables(crmShell, vci);
                Action screenPop = () =>
                {
                    if (Globals.CrmConnectorManager != null)
                    {
                        Task.Factory.StartNew(() =>
                        {
                            sendRingingEventToCrm(vci, ocl);
                        }, TaskCreationOptions.PreferFairness);
                    }

                    Globals.OpenCrmAsync(crmType, ocl, true);
                };

                // Mode "1" stores the screen pop on the call so it runs once the call is answered.
                // Mode "0" and any other value run it right away.
                string screenPopMode = Globals.SettingsManager.screenPopMode;
                if (string.Compare(screenPopMode, "0", true) == 0)
                {
                    screenPop.Invoke();
                }
                else if (string.Compare(screenPopMode, "1", true) == 0)
                {
                    vci.ScreenPopActionWhenOnCall = screenPop;
                }
                else
                {
                    //0 = classic
                    screenPop.Invoke();
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error displaying call information", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// Shows a broadcast message modally through internalShowDialog. The form is disposed when
        /// the dialog closes, and errors are logged.
        /// </summary>
        private void displayBroadcastedMessage(string senderSessionId, string senderName, string textMessage)
        {
            try
            {
                using (ShowMessageForm f = new ShowMessageForm(senderSessionId, senderName, textMessage))
                {
                    internalShowDialog(f);
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error displaying broadcasted message", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// The inbound call takes precedence when both inbound and outbound information are set. It
        /// returns null when neither is.
        /// </summary>
        public VoiceCallInformation GetCurrentVoiceCallInformation()
        {
            if (_currentInboundCallInformation != null)
            {
                return _currentInboundCallInformation;
            }

            if (_currentOutboundCallInformation != null)
            {
                return _currentOutboundCallInformation;
            }

            return null;
        }

        public Elsavel.Common.CallTransferStatus GetCurrentInCallStatus()
        {
            return _currentInCallStatus;
        }
        #endregion Communication with server
    }
}
