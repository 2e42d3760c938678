/*
 * Drives the agent window's call controls. It toggles hold and mute on the current voice call
 * through the agent web service and opens the shared phone book dialog to choose a transfer or
 * dial-out destination. Numeric hot-key commands map onto the same menu items and buttons. It also
 * collects Windows Application event log entries for feedback delivery, applies localized
 * captions, and saves and restores queue list column widths in a text file. Per-call state lives
 * in form fields that clearCallInProgress resets, and the phone book dialog is built once and then
 * reused.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

using Elsavel.Common;

using IOPath = System.IO.Path;
using System.Web;
using System.Linq;
using System.IO.Compression;


namespace Elsavel.Client.Agent
{
    internal partial class MainForm : LocalizableForm
    {
        /// <summary>
        /// Asks the web service to hold (true) or retrieve (false) the current voice call. The hold
        /// button, hold timing and mute button change only when the service returns Success; any
        /// other code leaves the UI as it was and is passed back to the caller. Returns
        /// VoiceCallNotFound when there is no current call, and SetPhoneCallOnHoldError when
        /// anything throws.
        /// </summary>
        private Elsavel.Common.ErrorCode setPhoneCallOnHold(bool hold)
        {
            try
            {
                var currentCallInfo = GetCurrentVoiceCallInformation();
                if (currentCallInfo == null)
                    return Elsavel.Common.ErrorCode.VoiceCallNotFound;

                // Clears mute before the hold request goes out so a call is never held and muted
                // at once. The return value of setPhoneCallOnMute is not examined, so the hold
                // request is sent either way.
                if (btnMuteCall.Checked)
                    setPhoneCallOnMute(false);

                Elsavel.Common.ErrorCode resultCode = Globals.AgentWebServiceStub.SetPhoneCallOnHold(currentCallInfo.CallId, hold);
                if (resultCode == Elsavel.Common.ErrorCode.Success)
                {
                    // The checked state of btnHoldCall set here is what btnHoldPhoneCall_Click
                    // reads to choose the next toggle, so it must only change after a Success.
                    displayVoiceCallHoldState(hold);

                    if (hold)
                    {
                        Logging.LogEvent(String.Format("{0} Placed voice call {1} on hold", Globals.AgentWebServiceStub.GetCurrentSessionId(), currentCallInfo.CallId));
                        // StartHold and StopHold stamp local time on the call record, presumably
                        // so hold spans can be measured. Both branches also show mute as off; the
                        // mute button is disabled only while the call is held.
                        currentCallInfo.StartHold(DateTime.Now);
                        displayVoiceCallMuteState(false);
                        btnMuteCall.Enabled = false;
                    }
                    else
                    {
                        Logging.LogEvent(String.Format("{0} Retrieved voice call {1} from hold", Globals.AgentWebServiceStub.GetCurrentSessionId(), currentCallInfo.CallId));
                        currentCallInfo.StopHold(DateTime.Now);
                        displayVoiceCallMuteState(false);
                        btnMuteCall.Enabled = true;
                    }
                }

                return resultCode;
            }
            catch (Exception e)
            {
                // This catch also covers exceptions from the UI updates after a successful service
                // call, so the caller can see SetPhoneCallOnHoldError even though the server has
                // already changed the hold state.
                Logging.LogEvent(String.Format("{0} Error placing/retrieving voice call on/from hold", Globals.AgentWebServiceStub.GetCurrentSessionId()), e);
                return Elsavel.Common.ErrorCode.SetPhoneCallOnHoldError;
            }
        }

        /// <summary>
        /// Mirrors the hold state onto the check state of btnHoldCall through
        /// ApplyButtonCheckState.
        /// </summary>
        private void displayVoiceCallHoldState(bool isOnHold)
        {
            ApplyButtonCheckState(btnHoldCall, isOnHold);
        }

        /// <summary>
        /// Mirrors the mute state onto btnMuteCall; btnMutePhoneCall_Click inverts this check state
        /// to choose the next request.
        /// </summary>
        private void displayVoiceCallMuteState(bool isMuted)
        {
            ApplyButtonCheckState(btnMuteCall, isMuted);
        }

        /// <summary>
        /// Opens the phone book modally in the given selection mode and returns the chosen entry.
        /// It returns null when the phone book can't be loaded (after information message Msg163),
        /// when the dialog closes with anything but OK, or on an exception (after warning Msg164).
        /// The wait cursor covers only the service load and is reset before the dialog opens; the
        /// finally block restores it on every exit path.
        /// </summary>
        public Elsavel.Client.Agent.PhoneBook.SelectedPhoneBookEntryInfo SelectDestinationFromPhoneBook(
            Elsavel.Client.Agent.PhoneBook.PhoneBookItemSelectionType destinationType)
        {
            this.Cursor = Cursors.WaitCursor;

            try
            {
                if (!initPhoneBook())
                {
                    MessageBox.Show(this, Globals.ResourceManager.GetString("Msg163"), Globals.ResourceManager.GetString("InformationText"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return null;
                }

                // The dialog instance is reused across calls, so the mode, the logged-agents view
                // and the font are set again each time; otherwise settings from the previous use
                // would carry over.
                _phoneBookDialog.DestinationType = destinationType;
                _phoneBookDialog.EnableLoggedAgentsView(true);

                this.Cursor = Cursors.Default;

                // The font is rebuilt from the current settings on every open, so font preferences
                // changed since the last open take effect.
                _phoneBookDialog.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);

                if (internalShowDialog(_phoneBookDialog) == DialogResult.OK)
                    return _phoneBookDialog.SelectedEntry;
            }
            catch (Exception e)
            {
                Logging.LogEvent(String.Format("{0} Error displaying phone book", Globals.AgentWebServiceStub.GetCurrentSessionId()), e);
                MessageBox.Show(this, Globals.ResourceManager.GetString("Msg164"), Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK,  MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            return null;
        }

        /// <summary>
        /// Builds the phone book form on first use only, but fetches the global phone book from the
        /// service on every call. Returns false when the service returns null; in that case the
        /// dialog keeps whatever phone book was assigned on an earlier successful call.
        /// </summary>
        private bool initPhoneBook()
        {
            if (_phoneBookDialog == null)
                _phoneBookDialog = new PhoneBookForm();

            var phoneBook = Globals.AgentWebServiceStub.GetGlobalPhoneBook(false);
            if (phoneBook == null)
                return false;

            _phoneBookDialog.PhoneBook = phoneBook;
            return true;
        }

        /// <summary>
        /// Chooses the phone book mode from _currentInCallStatus and whether a voice call is
        /// active, shows the dialog, and sends the selection to the transfer or dial-out path.
        /// </summary>
        private void showPhoneBook()
        {
            try
            {
                var currentCallInfo = GetCurrentVoiceCallInformation();

                // Dialout is the default for every status not named in the switch below.
                var phoneBookDisplayType = PhoneBook.PhoneBookItemSelectionType.Dialout;

                switch (_currentInCallStatus)
                {
                    // While on a call with voice call information, the selection is treated as a
                    // transfer target.
                    case CallTransferStatus.OnCall:

                        if (currentCallInfo != null)
                            phoneBookDisplayType = PhoneBook.PhoneBookItemSelectionType.Transfer;

                        // Trace: status OnCall with no current voice call keeps Dialout. If
                        // btnTransferCall is also disabled, this becomes None, which opens the
                        // phone book for browsing only.
                        if ((phoneBookDisplayType == PhoneBook.PhoneBookItemSelectionType.Dialout)
                            && (!btnTransferCall.Enabled))
                            phoneBookDisplayType = PhoneBook.PhoneBookItemSelectionType.None;

                        break;
                    // While dialing out or retrieving short messages the phone book still opens,
                    // but in None mode, so any selection is ignored below.
                    case CallTransferStatus.BusyDialingOut:
                        phoneBookDisplayType = PhoneBook.PhoneBookItemSelectionType.None;
                        break;
                    case CallTransferStatus.BusyRetrievingShortMessages:
                        phoneBookDisplayType = PhoneBook.PhoneBookItemSelectionType.None;
                        break;
                }

                var callDetails = SelectDestinationFromPhoneBook(phoneBookDisplayType);
                if (callDetails != null)
                {
                    // Only Transfer and Dialout act on the chosen entry; a None selection just
                    // closes the dialog and does nothing.
                    switch (phoneBookDisplayType)
                    {
                        case PhoneBook.PhoneBookItemSelectionType.Transfer:
                            initiateManualCallTransferRequest(callDetails);
                            break;
                        case PhoneBook.PhoneBookItemSelectionType.Dialout:
                            initiateManualDialoutRequest(callDetails, true);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Logging.LogEvent(String.Format("{0} Error displaying phone book", Globals.AgentWebServiceStub.GetCurrentSessionId()), e);
                MessageBox.Show(this, Globals.ResourceManager.GetString("Msg164"), Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void toolStripPhoneBookButton_Click(object sender, EventArgs e)
        {
            showPhoneBook();
        }

        /// <summary>
        /// Clicking the main part of the split button opens its drop-down, the same as clicking the
        /// arrow.
        /// </summary>
        private void btnMainMenu_ButtonClick(object sender, EventArgs e)
        {
            ((ToolStripSplitButton) sender).ShowDropDown();
        }

        /// <summary>
        /// Maps hot-key command ids 10 to 70, in steps of 10, onto existing menu items, buttons and
        /// handlers, so keyboard and mouse share one code path. Returns false only for unrecognised
        /// ids. Because executed is set before each action runs, a known id returns true even when
        /// the action throws or, for id 20, when the user may not go on break.
        /// </summary>
        private bool executeHotKeyCommand(int commandId)
        {
            bool executed = false;

            try
            {
                switch (commandId)
                {
                    case 10:
                        executed = true;
                        mnuInCallStatusAvailable.PerformClick();
                        break;
                    case 20:
                        executed = true;
                        // Id 20 counts as handled even when AllowOnBreakTransitionByUser is off
                        // and nothing is clicked.
                        if (Globals.SettingsManager.AllowOnBreakTransitionByUser)
                            mnuInCallStatusBusyOnBreak.PerformClick();
                        break;
                    case 30:
                        executed = true;
                        this.btnClassifyCall.PerformClick();
                        break;
                    case 40:
                        executed = true;
                        this.btnPhonebook.PerformClick();
                        break;
                    case 50:
                        executed = true;
                        this.btnTransferCall.PerformClick();
                        break;
                    case 60:
                        executed = true;
                        // Ids 60 and 70 call the click handlers directly with null EventArgs, so
                        // this path doesn't consult those items' Enabled state the way a menu
                        // click would.
                        this.mnuCallTransferStatusBusyDialingOut_Click(this, null);
                        break;
                    case 70:
                        executed = true;
                        this.btnChatStartSession_Click(this, null);
                        break;
                }
            }
            catch (Exception e)
            {
                Logging.LogEvent(String.Format("{0} Error executing hot key command", Globals.AgentWebServiceStub.GetCurrentSessionId()), e);
            }
            return executed;
        }

        #region Auxiliary Methods

        /// <summary>
        /// Handles a server request for application log feedback. args[1] and args[2] are the
        /// period start and end as 14-digit strings (year through seconds); args[0] isn't read
        /// here. Null args sends nothing. A parse failure is logged and nothing is delivered.
        /// Otherwise a DataSet is always delivered, and it is empty if no log table was produced.
        /// </summary>
        private void deliverApplicationLogCallback(object[] args)
        {
            try
            {
                if (args != null)
                {
                    // ParseExact with a null provider uses the current culture, and the result has
                    // an unspecified kind; it is compared by ticks against UTC entry times in
                    // captureApplicationLog.
                    var sDateUtc = DateTime.ParseExact((String) args[1], "yyyyMMddHHmmss", null);
                    var eDateUtc = DateTime.ParseExact((String) args[2], "yyyyMMddHHmmss", null);

                    using (var feedback = new DataSet())
                    {
                        var log = captureApplicationLog(sDateUtc, eDateUtc);
                        if (log != null)
                            feedback.Tables.Add(log);

                        Globals.AgentWebServiceStub.DeliverFeedback(feedback);
                    }
                }
            }
            catch (Exception e)
            {
                Logging.LogEvent(String.Format("{0} Error delivering feedback", Globals.AgentWebServiceStub.GetCurrentSessionId()), e);
            }
        }

        /// <summary>
        /// Returns a six-column table of Application event log entries whose UTC time falls within
        /// the inclusive range sDateUtc to eDateUtc. When none match, a single Warning placeholder
        /// row is added. On an exception, the rows gathered so far are kept, an Error row with the
        /// exception text is appended, and the partial table is returned rather than null.
        /// </summary>
        private DataTable captureApplicationLog(DateTime sDateUtc, DateTime eDateUtc)
        {
            DataTable log = null;

            try
            {
                log = new DataTable("ApplicationLog");
                log.Columns.Add("MachineName");
                log.Columns.Add("Source");
                log.Columns.Add("UserName");
                log.Columns.Add("TimeGenerated");
                log.Columns.Add("EntryType");
                log.Columns.Add("Message");

                // Every entry in the Application log is enumerated, because EventLog.Entries
                // offers no time filter.
                var appLog = new EventLog("Application");

                foreach (EventLogEntry entry in appLog.Entries)
                {
                    // TimeGenerated is local time, so it is converted to UTC before the
                    // comparison. Both bounds are inclusive: an entry stamped exactly at eDateUtc
                    // is kept.
                    var entryDateUtc = entry.TimeGenerated.ToUniversalTime();

                    if ((DateTime.Compare(entryDateUtc, sDateUtc) >= 0) && (DateTime.Compare(entryDateUtc, eDateUtc) <= 0))
                    {
                        // Real rows store local time as a 14-digit string and EntryType as its
                        // numeric enum value. A null Source or UserName is stored as an empty
                        // string.
                        log.Rows.Add(new object[]
                        {
                            entry.MachineName, entry.Source ?? String.Empty, entry.UserName ?? String.Empty, entry.TimeGenerated.ToString("yyyyMMddHHmmss"), ((int)entry.EntryType).ToString(), entry.Message
                        });
                    }

                    // The 15 ms pause applies to every entry scanned, not just the matching ones.
                    // A log of 10,000 entries therefore takes at least 150 seconds to scan,
                    // whatever range was requested.
                    Thread.Sleep(15);
                }

                // The placeholder lets the receiver tell an empty period apart from a missing
                // table. Unlike real rows, it passes DateTime.Now and the word "Warning" instead
                // of the 14-digit time and the numeric entry type.
                if (log.Rows.Count == 0)
                {
                    log.Rows.Add(new object[]
                    {
                        Environment.MachineName, Process.GetCurrentProcess().ProcessName, String.Format("{0}\\{1}", Environment.UserDomainName, Environment.UserName), DateTime.Now, "Warning", "No entries found within the requested period"
                    });
                }
            }
            catch (Exception e)
            {
                // Log is null here only if creating the table itself failed; in that case null is
                // returned and the caller sends an empty DataSet.
                Logging.LogEvent(String.Format("{0} Error capturing feedback", Globals.AgentWebServiceStub.GetCurrentSessionId()), e);

                if (log != null)
                {
                    // Adding the Error row is guarded separately, so a failure here is swallowed
                    // and the partial table is still returned.
                    try
                    {
                        log.Rows.Add(new object[]
                        {
                            Environment.MachineName, Process.GetCurrentProcess().ProcessName, String.Format("{0}\\{1}", Environment.UserDomainName, Environment.UserName), DateTime.Now, "Error", String.Format("Error accessing log entry. {0}", e.ToString())
                        });
                    }
                    catch
                    { }
                }
            }

            return log;
        }

        #endregion

        #region Call Management
        /// <summary>
        /// Requests the opposite of the button's current check state. The check state changes only
        /// after the server confirms, so a failed request leaves the button as it was.
        /// </summary>
        private void btnHoldPhoneCall_Click(object sender, EventArgs e)
        {
            setPhoneCallOnHold(!btnHoldCall.Checked);
        }

        /// <summary>
        /// Requests the opposite of the mute button's current check state through
        /// setPhoneCallOnMute.
        /// </summary>
        private void btnMutePhoneCall_Click(object sender, EventArgs e)
        {
            setPhoneCallOnMute(!btnMuteCall.Checked);
        }

        /// <summary>
        /// Returns the form to its no-call state. It hides the call controls and call details,
        /// empties the three-way call menu, nulls every per-call information, disposition, transfer
        /// and dial-out field, and resets the warm-transfer call id to an empty string. Any new
        /// per-call field should also be reset here, or its value will carry into the next call.
        /// </summary>
        private void clearCallInProgress()
        {
            showCallManagementControls(false);
            showCurrentCallInformation(false);

            btnAdd3WayCall.DropDownItems.Clear();

            _currentInboundCallInformation = null;
            _currentInboundCallDispositionInformation = null;
            _transferInfoData = null;
            _parInfo = null;
            _bindingInProgress = null;
            _currentOutboundCallInformation = null;
            _serverInitiatedDialoutInfo = null;
            _currentOutboundCallDispositionInformation = null;
            _dialoutInProgress = null;
            _lastKnownCallIdEligibleForWarmTransfer = string.Empty;

            //Customer Journey to default
            btnCopyRecUrl.Visible = false;
            btnCustomerJourney.Visible = false;
            releaseCustomerJourneyDialog();
        }

        #endregion

        /// <summary>
        /// Pulls every caption, tooltip and accessible name from Globals.ResourceManager. The voice
        /// and email queue type texts are kept in fields for later use rather than applied to a
        /// control here.
        /// </summary>
        protected override void ApplyLocalizationSettings()
        {
            _voiceQueueTypeText = Globals.ResourceManager.GetString("QTTVoice");
            _emailQueueTypeText = Globals.ResourceManager.GetString("QTTEmail");

            lblCurrentCall.Text = Globals.ResourceManager.GetString("LabelCurrentCallInformation");
            btnClassifyCall.Text = Globals.ResourceManager.GetString("ToolStripCallInformation");
            btnClassifyCall.ToolTipText = Globals.ResourceManager.GetString("ToolStripCallInformationTip");
            btnClassifyCall.AccessibleName = Globals.ResourceManager.GetString("btnClassifyCallAccName");
            btnTransferCall.Text = Globals.ResourceManager.GetString("ToolStripTransferCall");
            btnTransferCall.ToolTipText = Globals.ResourceManager.GetString("ToolStripTransferCallTip");
            btnTransferCall.AccessibleName = Globals.ResourceManager.GetString("btnTransferCallAccName");
            btnHoldCall.Text = Globals.ResourceManager.GetString("ToolStripHold");
            btnHoldCall.ToolTipText = Globals.ResourceManager.GetString("ToolStripHoldTip");
            btnHoldCall.AccessibleName = Globals.ResourceManager.GetString("btnHoldCallAccName");
            btnMuteCall.Text = Globals.ResourceManager.GetString("ToolStripMute");
            btnMuteCall.ToolTipText = Globals.ResourceManager.GetString("ToolStripMuteTip");
            btnMuteCall.AccessibleName = Globals.ResourceManager.GetString("btnMuteCallAccName");
            btnRecordCall.Text = Globals.ResourceManager.GetString("btnRecordCall");
            btnRecordCall.ToolTipText = Globals.ResourceManager.GetString("btnRecordCallTip");
            btnRecordCall.AccessibleName = Globals.ResourceManager.GetString("btnBeginRecordCallAccName");
            btnEndCall.Text = Globals.ResourceManager.GetString("btnEndCall");
            btnEndCall.ToolTipText = Globals.ResourceManager.GetString("btnEndCallTip");
            btnEndCall.AccessibleName = Globals.ResourceManager.GetString("btnEndCallAccName");
            btnAdd3WayCall.Text = Globals.ResourceManager.GetString("btnAdd3WayCall");
            btnAdd3WayCall.ToolTipText = Globals.ResourceManager.GetString("btnAdd3WayCallTip");
            btnAdd3WayCall.AccessibleName = Globals.ResourceManager.GetString("btnAdd3WayCallAccName");
            btnPARouting.Text = Globals.ResourceManager.GetString("btnPARouting");
            btnPARouting.ToolTipText = Globals.ResourceManager.GetString("btnPARoutingTip");
            btnPARouting.AccessibleName = Globals.ResourceManager.GetString("btnPARoutingAccName");
            

            mnuInCallStatusNotSet.Text = Globals.ResourceManager.GetString("MenuItemTextNotReady");
            mnuInCallStatusAvailable.Text = Globals.ResourceManager.GetString("MenuItemTextAvailable");
            mnuInCallStatusAcceptInternalCalls.Text = Globals.ResourceManager.GetString("MenuItemTextAcceptInternalCalls");
            mnuInCallStatusNotAvailable.Text = Globals.ResourceManager.GetString("MenuItemTextBusyNotAvailable");
            mnuInCallStatusBusyOnCall.Text = Globals.ResourceManager.GetString("MenuItemTextBusyOnCall");
            mnuInCallStatusBusyChatting.Text = Globals.ResourceManager.GetString("MenuItemTextBusyChatting");
            mnuInCallStatusBusyWrappingUp.Text = Globals.ResourceManager.GetString("MenuItemTextBusyWrappingUp");
            mnuInCallStatusAfterCallWork.Text = Globals.ResourceManager.GetString("MenuItemTextAfterCallWork");
            mnuInCallStatusBusyOnBreak.Text = Globals.ResourceManager.GetString("MenuItemTextBusyOnBreak");
            mnuInCallStatusBusyDialingOut.Text = Globals.ResourceManager.GetString("MenuItemTextBusyDialingOut");

            btnMainMenu.Text = Globals.ResourceManager.GetString("MenuItemTextMenu");
            mnuStatistics.Text = Globals.ResourceManager.GetString("MenuItemTextSessionMyStats");
            mnuMyStats.Text = Globals.ResourceManager.GetString("MenuItemTextSessionMyStatsGeneral");
            mnuGlobalStats.Text = Globals.ResourceManager.GetString("MenuItemTextSessionGlobalStats");
            mnuSessionInboundCallHistory.Text = Globals.ResourceManager.GetString("MenuItemTextInboundCallHistory");
            mnuSessionOutboundCallHistory.Text = Globals.ResourceManager.GetString("MenuItemTextOutboundCallHistory");
            mnuSuspendedEmails.Text = Globals.ResourceManager.GetString("MenuItemTextSuspendedEmails");
            mnuSendNotification.Text = Globals.ResourceManager.GetString("MenuItemTextSendNotification");
            mnuSessionPreferences.Text = Globals.ResourceManager.GetString("MenuItemTextPreferences");
            mnuSessionExit.Text = Globals.ResourceManager.GetString("MenuItemTextExit");
            mnuSignOut.Text = Globals.ResourceManager.GetString("MenuItemTextSignOut");
            mnuChat.Text = Globals.ResourceManager.GetString("MenuItemTextChat");
            mnuChatStartSession.Text = Globals.ResourceManager.GetString("ToolStripStartChatSession");
            mnuChatStartSession.ToolTipText = Globals.ResourceManager.GetString("ToolStripStartChatSessionTip");
            mnuChatJoinSession.Text = Globals.ResourceManager.GetString("ToolStripJoinChatSession");
            mnuChatJoinSession.ToolTipText = Globals.ResourceManager.GetString("ToolStripJoinChatSessionTip");
            mnuChatBroadcastMessage.Text = Globals.ResourceManager.GetString("ToolStripBroadcastMessage");
            mnuChatBroadcastMessage.ToolTipText = Globals.ResourceManager.GetString("ToolStripBroadcastMessageTip");
            mnuHelpAbout.Text = Globals.ResourceManager.GetString("MenuItemTextAbout");
            btnInCallStatus.Text = Globals.ResourceManager.GetString("ToolStripMyStatus");
            btnInCallStatus.AccessibleName = Globals.ResourceManager.GetString("btnMyStatusAccName");
            btnInCallStatus.ToolTipText = Globals.ResourceManager.GetString("ToolStripMyStatusTip");
            btnInCallStatusNotReady.Text = Globals.ResourceManager.GetString("MenuItemTextNotReady");
            btnInCallStatusAvailable.Text = Globals.ResourceManager.GetString("MenuItemTextAvailable");
            btnInCallStatusAcceptInternalCalls.Text = Globals.ResourceManager.GetString("MenuItemTextAcceptInternalCalls");
            btnInCallStatusNotAvailable.Text = Globals.ResourceManager.GetString("MenuItemTextBusyNotAvailable");
            btnInCallStatusBusyOnCall.Text = Globals.ResourceManager.GetString("MenuItemTextBusyOnCall");
            btnInCallStatusBusyChatting.Text = Globals.ResourceManager.GetString("MenuItemTextBusyChatting");
            btnInCallStatusBusyOnEmail.Text = Globals.ResourceManager.GetString("MenuItemTextBusyOnEmail");
            btnInCallStatusBusyWrappingUp.Text = Globals.ResourceManager.GetString("MenuItemTextBusyWrappingUp");
            btnInCallStatusAfterCallWork.Text = Globals.ResourceManager.GetString("MenuItemTextAfterCallWork");
            btnInCallStatusBusyOnBreak.Text = Globals.ResourceManager.GetString("MenuItemTextBusyOnBreak");
            btnInCallStatusBusyDialingOut.Text = Globals.ResourceManager.GetString("MenuItemTextBusyDialingOut");
            btnInCallStatusBusyOther.Text = Globals.ResourceManager.GetString("MenuItemTextBusyOther");

            btnPhonebook.AccessibleName = Globals.ResourceManager.GetString("btnPhonebookAccName");
            btnPhonebook.ToolTipText = Globals.ResourceManager.GetString("ToolStripPhoneBookTip");
            btnBeginChat.AccessibleName = Globals.ResourceManager.GetString("btnBeginChatAccName");
            // The chat toolbar buttons copy text from the chat menu items assigned above, so those
            // menu assignments must run before these lines.
            btnBeginChat.ToolTipText = mnuChatStartSession.ToolTipText;
            btnChatJoin.AccessibleName = Globals.ResourceManager.GetString("btnChatJoinAccName");
            btnChatJoin.ToolTipText = mnuChatJoinSession.ToolTipText;
            btnDialout.AccessibleName = Globals.ResourceManager.GetString("btnDialoutAccName");
            btnDialout.ToolTipText = Globals.ResourceManager.GetString("ToolStripDialoutTip");

            mnuStatistics.Text = Globals.ResourceManager.GetString("MenuItemTextSessionMyStats");
            mnuGlobalStats.Text = Globals.ResourceManager.GetString("MenuItemTextSessionGlobalStats");
            mnuSessionInboundCallHistory.Text = Globals.ResourceManager.GetString("MenuItemTextInboundCallHistory");
            mnuSessionOutboundCallHistory.Text = Globals.ResourceManager.GetString("MenuItemTextOutboundCallHistory");
            mnuSessionChangePassword.Text = Globals.ResourceManager.GetString("MenuItemTextChangePassword");
            mnuSessionPreferences.Text = Globals.ResourceManager.GetString("MenuItemTextPreferences");
            mnuSessionExit.Text = Globals.ResourceManager.GetString("MenuItemTextExit");
            menuSessionCreateEmail.Text = Globals.ResourceManager.GetString("MenuItemTextCreateEmail");
            menuSessionCreateTask.Text = Globals.ResourceManager.GetString("MenuItemTextCreateTask");

            btnBeginChat.ToolTipText = mnuChatStartSession.ToolTipText;
            btnChatJoin.Text = mnuChatJoinSession.Text;
            btnChatJoin.ToolTipText = mnuChatJoinSession.ToolTipText;

            mnuHelpAbout.Text = Globals.ResourceManager.GetString("MenuItemTextAbout");
            // Queue columns are addressed by their keys; saveQueueSectionSettings and
            // loadQueueSectionSettings use the same keys, so renaming a column key affects all
            // three places.
            lvQueues.Columns["Name"].Text = Globals.ResourceManager.GetString("ColumnHeader18");
            lvQueues.Columns["Type"].Text = Globals.ResourceManager.GetString("ColumnHeader19");
            lvQueues.Columns["Items"].Text = Globals.ResourceManager.GetString("ColumnHeader20");
            lvQueues.Columns["WaitTime"].Text = Globals.ResourceManager.GetString("ColumnHeader21");
            lvQueues.Columns["AgentsOn"].Text = Globals.ResourceManager.GetString("ColumnHeader22");
            lvQueues.Columns["AgentsAvail"].Text = Globals.ResourceManager.GetString("ColumnHeader23");

            lblClock.ToolTipText = Globals.ResourceManager.GetString("Msg211");
            toolTipControl.SetToolTip(lvGlobalStats, Globals.ResourceManager.GetString("Msg212"));
            toolTipControl.SetToolTip(lvQueues, Globals.ResourceManager.GetString("Msg213"));

            oamToolStripMenuItem.Text                = Globals.ResourceManager.GetString("MenuItemOAM");
            oamTryToolStripMenuItem.Text             = Globals.ResourceManager.GetString("MenuItemOAMPlay-Text");
            oamTryToolStripMenuItem.ToolTipText      = Globals.ResourceManager.GetString("MenuItemOAMPlay-Tip");
            oamChangeToolStripMenuItem.Text          = Globals.ResourceManager.GetString("MenuItemOAMEdit-Text");
            oamChangeToolStripMenuItem.ToolTipText   = Globals.ResourceManager.GetString("MenuItemOAMEdit-Tip");

            btnTransferToOam.Text = Globals.ResourceManager.GetString("btnOMTransfer-Text");
            btnTransferToOam.ToolTipText = Globals.ResourceManager.GetString("btnOMTransfer-Tip");

            btnCustomerJourney.Text = Globals.ResourceManager.GetString("btnCJText");
            btnCustomerJourney.ToolTipText = Globals.ResourceManager.GetString("btnCJToolTip");

            btnCopyRecUrl.Text = Globals.ResourceManager.GetString("btnCopyRecUrlText");
            btnCopyRecUrl.ToolTipText = Globals.ResourceManager.GetString("btnCopyRecUrlToolTip");
        }

        #region Queues handling

        /// <summary>
        /// Writes one "Key.Width=N" entry per queue column to settings.ctl.mfqs.txt in the user
        /// settings folder, for example "Name.Width=120". Entries end with a bare carriage return;
        /// File.ReadAllLines treats that as a line break, so the file reads back line by line.
        /// Returns false after logging on any failure.
        /// </summary>
        private bool saveQueueSectionSettings()
        {
            try
            {
                var settings = new StringBuilder();

                settings.AppendFormat("{0}.Width={1}\r", "Name", lvQueues.Columns["Name"].Width);
                settings.AppendFormat("{0}.Width={1}\r", "Type", lvQueues.Columns["Type"].Width);
                settings.AppendFormat("{0}.Width={1}\r", "Items", lvQueues.Columns["Items"].Width);
                settings.AppendFormat("{0}.Width={1}\r", "WaitTime", lvQueues.Columns["WaitTime"].Width);
                settings.AppendFormat("{0}.Width={1}\r", "AgentsOn", lvQueues.Columns["AgentsOn"].Width);
                settings.AppendFormat("{0}.Width={1}\r", "AgentsAvail", lvQueues.Columns["AgentsAvail"].Width);

                var path = IOPath.Combine(Globals.SettingsManager.UserSettingsFolder, "settings.ctl.mfqs.txt");

                // Creates the settings folder first, so the first save works even if the folder
                // doesn't exist yet.
                Directory.CreateDirectory(IOPath.GetDirectoryName(path));

                File.WriteAllText(path, settings.ToString());

                return true;
            }
            catch (Exception e)
            {
                Logging.LogEvent(String.Format("{0} Error persisting queues section options", Globals.AgentWebServiceStub.GetCurrentSessionId()), e);
            }

            return false;
        }

        /// <summary>
        /// Restores queue column widths from the file that saveQueueSectionSettings writes. Returns
        /// false when the file is missing or on any error. Lines applied before an error keep their
        /// widths, because an exception aborts the rest of the loop.
        /// </summary>
        private bool loadQueueSectionSettings()
        {
            try
            {
                var path = IOPath.Combine(Globals.SettingsManager.UserSettingsFolder, "settings.ctl.mfqs.txt");
                if (!File.Exists(path))
                    return false;

                var savedSectionSettings = File.ReadAllLines(path);
                if (savedSectionSettings == null)
                    return false;

                foreach (var setting in savedSectionSettings)
                {
                    if (String.IsNullOrEmpty(setting))
                        continue;

                    // Trace for "WaitTime.Width=80": the dot is at index 8, so section is
                    // "WaitTime" and pos becomes 9; '=' is at 14, so key is Substring(9, 5), which
                    // gives "Width", and value is "80".
                    var pos = 0;
                    var index = setting.IndexOf('.');
                    if (index == -1)
                        continue;

                    var section = setting.Substring(pos, index).Trim();
                    pos = index + 1;
                    // The search for '=' starts at the beginning of the line, not at pos. If an
                    // '=' comes before the dot, Substring gets a negative length, throws, and the
                    // load stops with false.
                    index = setting.IndexOf('=');
                    if (index == -1)
                        continue;

                    var key = setting.Substring(pos, index - pos).Trim();
                    var value = setting.Substring(index + 1).Trim();

                    // The key comparison ignores case, and keys other than Width are skipped. An
                    // unknown section name or a non-numeric value throws and ends the load.
                    if (String.Compare(key, "Width", true) == 0)
                        lvQueues.Columns[section].Width = Int32.Parse(value);
                }

                return true;
            }
            catch (Exception e)
            {
                Logging.LogEvent(String.Format("{0} Error loading queues section options", Globals.AgentWebServiceStub.GetCurrentSessionId()), e);
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Shows today's session statistics in a modal form, but only when the service returns a
        /// table with at least one row; otherwise nothing is shown. The wait cursor stays on while
        /// the statistics dialog is open and is reset in finally, after the dialog closes.
        /// </summary>
        private void statisticsMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            try
            {
                using (var stats = Globals.AgentWebServiceStub.GetDailySessionStatistics())
                {
                    if ((stats != null) && (stats.Rows.Count > 0))
                    {
                        using (var form = new UserStatsForm())
                        {
                            form.StatsData = stats;

                            internalShowDialog(form);
                        }
                    }
                }
            }
            catch (Exception se)
            {
                Logging.LogEvent(String.Format("{0} Error displaying daily session statistics", Globals.AgentWebServiceStub.GetCurrentSessionId()), se);
                MessageBox.Show(this, Globals.ResourceManager.GetString("Msg230"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}
