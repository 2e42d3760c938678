/*
 * Moves the agent between in-call statuses (available, not available, internal calls only, on
 * call, chatting, wrap-up, after-call work, break, dialing out, other busy, busy on email). Each
 * enter method checks whether the move is allowed, calls setInCallStatus, and then syncs the
 * checked menu items, the status icon, the button text and the window title through
 * checkStatusMenuItem. Manual and server-requested dial-outs first switch to dialing-out status
 * and then call dialout, which undoes the dial-out state when the request does not succeed. The
 * remaining code resumes a suspended email into a viewer and runs a one-shot timer that is
 * re-armed after each tick to do per-second work on the UI thread. The methods share
 * _currentInCallStatus, _isEnteringAvailable, _dialoutInProgress, _currentDialoutRequestStartTick
 * and _emailViewer.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Linq;

using Microsoft.Win32;

using Elsavel.Client.Common;
using Elsavel.Client.Common.Controls;
using Elsavel.Client.Extensions;
using Elsavel.Client.Agent.PhoneBook;
using Elsavel.Client.Agent.VoiceCall;
using Elsavel.Client.Agent.DTOs;
using Elsavel.Client.ScreenRec.Common;

using Elsavel.Common;
using WorkItemType = Elsavel.Client.Agent.AgentWebService.WorkItemType;

using MimeKit;

namespace Elsavel.Client.Agent
{
    partial class MainForm : LocalizableForm
    {
        #region Menu Strip State Management

        /// <summary>
        /// Switches to Available. Incomplete call classification blocks the switch. An OnCall
        /// status first has to move to wrap-up, and if that fails nothing changes. After the status
        /// changes, the current call is cleared, the menu and icon are updated and screen recording
        /// stops. Exceptions go to the shared failure handler together with the Available menu
        /// text.
        /// </summary>
        private void enterAvailableMode(bool silently, String reason)
        {
            // _isEnteringAvailable is shared with enterAcceptInternalCallsMode. While either
            // method runs, a nested or repeated call to either one returns at once and does
            // nothing.
            if (_isEnteringAvailable)
                return;
            _isEnteringAvailable = true;

            try
            {
                // This check comes first so that a call with unfinished classification data is
                // never left behind by a status change.
                if (!isCallClassificationComplete(silently))
                {
                    Logging.LogEvent(String.Format("{0} Cannot enter Available status: classification information is incomplete", Globals.AgentWebServiceStub.GetCurrentSessionId()));
                    return;
                }

                if (_currentInCallStatus == CallTransferStatus.OnCall)
                {
                    // Cannot go from another OnCall state to available mode. Agent must be put in WrapUp mode
                    // to enter Available state
                    if (!tryEnterWrapupFromOnCallStatus(silently))
                        return;
                }

                // The status is set before the call is cleared and the menu is updated, so the UI
                // reflects a status that has already been applied.
                setInCallStatus(CallTransferStatus.Available, 1, reason);
                clearCallInProgress();

                checkStatusMenuItem(btnInCallStatusAvailable.Text);
                updateInCallStatusIcon();

                // Recording stops last. A failure in any earlier step goes to the catch and leaves
                // recording running.
                stopScreenRecording();
            }
            catch (Exception exception)
            {
                handleInCallStatusTransitionAttemptFailure(btnInCallStatusAvailable.Text, silently, exception);
            }
            finally
            {
                // Runs on every exit, including the early returns above, so the guard cannot stay
                // set and block later transitions.
                _isEnteringAvailable = false;
            }
        }

        /// <summary>
        /// Follows the same steps as enterAvailableMode but sets NotAvailable and has no reentrancy
        /// flag, so nested calls are not suppressed here.
        /// </summary>
        private void enterNotAvailableMode(bool silently, String reason)
        {
            try
            {
                if (!isCallClassificationComplete(silently))
                {
                    Logging.LogEvent(String.Format("{0} Cannot enter Not Available status: classification information is incomplete", Globals.AgentWebServiceStub.GetCurrentSessionId()));
                    return;
                }

                if (_currentInCallStatus == CallTransferStatus.OnCall)
                {
                    // Cannot go from another OnCall state to not-available mode. Agent must be put in WrapUp mode
                    // to enter Not Available state
                    if (!tryEnterWrapupFromOnCallStatus(silently))
                        return;
                }

                // The method name and the menu text used below must both match NotAvailable, or
                // the checked item and the status will disagree.
                setInCallStatus(CallTransferStatus.NotAvailable, 0, reason);
                clearCallInProgress();

                checkStatusMenuItem(btnInCallStatusNotAvailable.Text);
                updateInCallStatusIcon();
                
                stopScreenRecording();
            }
            catch (Exception exception)
            {
                handleInCallStatusTransitionAttemptFailure(btnInCallStatusNotAvailable.Text, silently, exception);
            }
        }
        
        /// <summary>
        /// Switches to the state where only internal calls are accepted. The guard, the
        /// classification check, the wrap-up step and the UI updates work as they do for Available.
        /// </summary>
        private void enterAcceptInternalCallsMode(bool silently, String reason)
        {
            if (_isEnteringAvailable)
                return;
            _isEnteringAvailable = true;
                      
            try
            {
                if (!isCallClassificationComplete(silently))
                {
                    Logging.LogWarning(String.Format("{0} Cannot enter Accept Internal Calls status: classification information is incomplete", Globals.AgentWebServiceStub.GetCurrentSessionId()));
                    return;
                }

                if (_currentInCallStatus == CallTransferStatus.OnCall)
                {
                    // Cannot go from another OnCall state to accept-internal-calls mode. Agent must be put in WrapUp mode
                    // to enter Accept Internal Calls state
                    if (!tryEnterWrapupFromOnCallStatus(silently))
                        return;
                }

                // Shares _isEnteringAvailable with enterAvailableMode, so while one of these two
                // transitions is in progress the other is refused.
                setInCallStatus(CallTransferStatus.AcceptInternalCalls, 2, reason);
                clearCallInProgress();

                checkStatusMenuItem(btnInCallStatusAcceptInternalCalls.Text);
                updateInCallStatusIcon();
                
                stopScreenRecording();
            }
            catch (Exception exception)
            {
                handleInCallStatusTransitionAttemptFailure(btnInCallStatusAcceptInternalCalls.Text, silently, exception);
            }
            finally
            {
                _isEnteringAvailable = false;
            }
        }

        /// <summary>
        /// Enters OnCall without checking classification or the prior status. The status is set
        /// first so that the CRM notification and the menu checks below see OnCall.
        /// </summary>
        private void enterBusyOnCallMode()
        {
            setInCallStatus(CallTransferStatus.OnCall, 0, string.Empty);
            // Records the current call id for warm transfer. The null-conditional makes this null
            // when no voice call information exists.
            _lastKnownCallIdEligibleForWarmTransfer = GetCurrentVoiceCallInformation()?.CallId;

            // No point in request changing status to Unavailable when already in a live call.
            // However, if user has email window open (due to call-back request), request
            // may be successful. In that case, stay on Busy-on-email status after call is over
            enableMyStatus(_emailViewer == null);
            
            // Marks any voicemail-plus callback shown in the email viewer as connected.
            updateVoicemailPlusState(EmailViewForm.VoicemailPlusInfo.DialStates.Connected);
            
            // Voice commands may make current status change directly to OnCall without going through
            // manual-call or automated-call code paths. Enforce re-enabling call control buttons
            tsLiveCallControls.Enabled = true;
            
            // Notify CRM about activity update.
            Task.Factory.StartNew(() => {
                    // The lambda reads _currentInCallStatus and _currentAvailability when the task
                    // runs on the thread pool, not when it is queued, so a status change in
                    // between is what gets reported.
                    sendActivityChangedEventToCrm(_currentInCallStatus, string.Empty, _currentAvailability);
                }, TaskCreationOptions.PreferFairness);
            
            // Activity updates
            checkStatusMenuItem(btnInCallStatusBusyOnCall.Text);
            // Runs after the menu check so the icon matches the checked item.
            updateInCallStatusIcon();

            // Customer-journey sensor data is only configured when the feature flag is on. The
            // same current-call lookup is used as above, so it may be null.
            if (Globals.SettingsManager.IsCustomerJourneyFeatureEnabled)
            {
                // Start collecting sensor data
                configureCustomerJourney(GetCurrentVoiceCallInformation());
            }

            // Shows the copy-recording-URL button only while on a call and only if the setting
            // allows it.
            btnCopyRecUrl.Visible = Globals.SettingsManager.IsCopyRecUrlFeatureEnabled;
        }

        /// <summary>
        /// Sets BusyOnChatting only when it is not already the status, so a repeated call still
        /// refreshes the menu and icon but does not set the status a second time.
        /// </summary>
        private void enterBusyOnChattingMode(bool silently)
        {
            try
            {
                if (_currentInCallStatus != CallTransferStatus.BusyOnChatting)
                    setInCallStatus(CallTransferStatus.BusyOnChatting, 0, string.Empty);

                checkStatusMenuItem(btnInCallStatusBusyChatting.Text);
                updateInCallStatusIcon();
            }
            catch (Exception exception)
            {
                handleInCallStatusTransitionAttemptFailure(btnInCallStatusBusyChatting.Text, silently, exception);
            }
        }
                
        /// <summary>
        /// Moves to Wrapup from OnCall, BusyDialingOut, BusyOnChatting or BusyOnEmail. Any other
        /// prior status throws, and the catch below only logs it, so callers never see the
        /// exception. If the status is already Wrapup, only the call-control buttons and menu are
        /// refreshed.
        /// </summary>
        private void enterWrapUpMode(bool promptForTrackingInformation)
        {
            try
            {
                // The prior status is captured before setInCallStatus changes it, because both
                // switches decide by the state the agent came from.
                CallTransferStatus priorStatus = _currentInCallStatus;
                // True only when the status is already Wrapup. In that case the status is not set
                // again, and the method returns before logging, stamping the end time or opening
                // the disposition.
                Boolean showMetricsForm = false;
                switch (priorStatus)
                {
                    case CallTransferStatus.Wrapup:
                        showMetricsForm = true;
                        break;
                    case CallTransferStatus.OnCall:
                    case CallTransferStatus.BusyDialingOut:
                    case CallTransferStatus.BusyOnChatting:
                    case CallTransferStatus.BusyOnEmail:
                        break;
                    default:
                        // The status is logged as its integer value, for example a status whose
                        // value is 3 gives "Cannot enter Wrap-up status from 3".
                        throw new InvalidOperationException("Cannot enter Wrap-up status from " + ((int)_currentInCallStatus).ToString());
                }
                // Fetched once and reused for the classify button, the end-time stamp and the
                // disposition decision.
                var lastKnownCallInfo = GetCurrentVoiceCallInformation();
                if (!showMetricsForm)
                    setInCallStatus(CallTransferStatus.Wrapup, 0, string.Empty);

                // Allow user to change status to meals, breaks etc with in email
                enableMyStatus(_emailViewer == null);

                // Notify CRM about activity update.
                Task.Factory.StartNew(() => 
                    {
                        sendActivityChangedEventToCrm(_currentInCallStatus, string.Empty, _currentAvailability);
                    }, TaskCreationOptions.PreferFairness);

                // Suspending layout batches all the button visibility changes into one layout
                // pass. ResumeLayout in finally restores layout even if a show call throws.
                tsLiveCallControls.SuspendLayout();
                try
                {
                    showHoldVoiceCallButton(false);
                    showMuteVoiceCallButton(false);
                    showTransferVoiceCallButton(false);
                    showEndVoiceCallButton(false);
                    showAddVoiceCallButton(false);
                    btnAdd3WayCall.DropDownItems.Clear();
                    showRecordVoiceCallButton(false, false);
                    btnRecordCall.Checked = false;
                    showTransferVoiceCallToOamButton(false);
                    showClassifyVoiceCallButton(lastKnownCallInfo, _currentInCallStatus);
                }
                finally
                {
                    // Must pair with the SuspendLayout above, or the toolbar would stop re-laying
                    // out.
                    tsLiveCallControls.ResumeLayout();
                }

                checkStatusMenuItem(btnInCallStatusBusyWrappingUp.Text);
                updateInCallStatusIcon();

                // An existing Wrapup needs no new log entry, end time or disposition prompt.
                if (showMetricsForm)
                    return;

                // The reason for the transition is logged by prior status. Only voice calls get an
                // end time.
                switch (priorStatus)
                {
                    case CallTransferStatus.OnCall:
                    case CallTransferStatus.BusyDialingOut:
                        {
                            // A dial-out that never connected, or missing call data, reaches
                            // wrap-up with no call information. That case is only logged.
                            if (lastKnownCallInfo == null)
                            {
                                Logging.LogEvent(string.Format(
                                    "{0} In-call status changed to wrapup. No information available about current call",
                                    Globals.AgentWebServiceStub.GetCurrentSessionId()));
                            }
                            else
                            {
                                // One timestamp is used both as the call end and as the moment any
                                // open hold stops, so hold time cannot run past the call end.
                                var callEndTime = DateTime.Now;
                                lastKnownCallInfo.EndDate = callEndTime;
                                lastKnownCallInfo.StopHold(callEndTime);

                                Logging.LogEvent(string.Format("{0} In-call status changed to wrapup. Voice call Id: {1}",
                                    Globals.AgentWebServiceStub.GetCurrentSessionId(), lastKnownCallInfo.CallId));
                            }

                            break;
                        }
                    case CallTransferStatus.BusyOnChatting:
                        Logging.LogEvent(string.Format(
                            "{0} In-call status changed to wrapup (from external chat session).",
                            Globals.AgentWebServiceStub.GetCurrentSessionId()));
                        break;
                    case CallTransferStatus.BusyOnEmail:
                        Logging.LogEvent(string.Format("{0} In-call status changed to wrapup (from assigned email).",
                                    Globals.AgentWebServiceStub.GetCurrentSessionId()));
                        break;
                    default:
                        Logging.LogEvent(string.Format(
                            "{0} In-call status changed to wrapup from state {1}",
                            Globals.AgentWebServiceStub.GetCurrentSessionId(), (int)priorStatus)); // should not happen
                        break;
                }

                // The disposition window is considered only when the caller asked for it and a
                // call is known. When QueueSettings is null, the window opens.
                if (promptForTrackingInformation && lastKnownCallInfo != null)
                {
                    // Skip the disposition screen here when the queue uses the after-call-work status transition
                    if (lastKnownCallInfo.QueueSettings == null || !lastKnownCallInfo.QueueSettings.ACWStatusTransitionEnabled)
                        openDispositionWindowIfRequired();
                }
            }
            catch (Exception exception)
            {
                // "&" is stripped from the menu text so the logged status name does not contain
                // the menu mnemonic marker.
                Logging.LogEvent(string.Format("{0} Error changing in-call status to {1}", 
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), btnInCallStatusBusyWrappingUp.Text.Replace("&", string.Empty)), exception);
            }
        }

        /// <summary>
        /// Moves Wrapup to AfterCallWork. A status that is already AfterCallWork is a no-op. Any
        /// other prior status throws an exception that is caught and logged. The reason is passed
        /// on to setInCallStatus.
        /// </summary>
        private void enterAfterCallWorkMode(bool promptForTrackingInformation, string reason)
        {
            try
            {
                CallTransferStatus priorStatus = _currentInCallStatus;
                // Makes repeated requests harmless: they return before touching the status, the
                // CRM or the UI.
                if (priorStatus == CallTransferStatus.AfterCallWork)
                    return; // nothing to do
                // After-call work is only reachable from Wrapup. For example, OnCall must pass
                // through enterWrapUpMode first.
                if (priorStatus != CallTransferStatus.Wrapup)
                    throw new InvalidOperationException("Cannot enter after-call-work status from " + ((int)priorStatus).ToString());

                // Read before the status change so the classify button gets the same call
                // information that was current at wrap-up.
                var lastKnownCallInfo = GetCurrentVoiceCallInformation();
                setInCallStatus(CallTransferStatus.AfterCallWork, 0, reason);

                // Allow user to change status to meals, breaks etc with in email
                enableMyStatus(_emailViewer == null);

                // Notify CRM about activity update.
                Task.Factory.StartNew(() =>
                {
                    sendActivityChangedEventToCrm(_currentInCallStatus, string.Empty, _currentAvailability);
                }, TaskCreationOptions.PreferFairness);

                tsLiveCallControls.SuspendLayout();
                try
                {
                    showHoldVoiceCallButton(false);
                    showMuteVoiceCallButton(false);
                    showTransferVoiceCallButton(false);
                    showEndVoiceCallButton(false);
                    showAddVoiceCallButton(false);
                    btnAdd3WayCall.DropDownItems.Clear();
                    showRecordVoiceCallButton(false, false);
                    btnRecordCall.Checked = false;
                    showTransferVoiceCallToOamButton(false);
                    showClassifyVoiceCallButton(lastKnownCallInfo, _currentInCallStatus);
                }
                finally
                {
                    tsLiveCallControls.ResumeLayout();
                }

                checkStatusMenuItem(btnInCallStatusAfterCallWork.Text);
                updateInCallStatusIcon();

                // BeginInvoke queues the disposition window on the UI thread's message loop, so it
                // opens only after this transition and its UI updates have finished.
                if (promptForTrackingInformation)
                    this.BeginInvoke((MethodInvoker)(() => openDispositionWindowIfRequired()));
            }
            catch (Exception exception)
            {
                Logging.LogEvent(string.Format("{0} Error changing in-call status to {1}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), btnInCallStatusAfterCallWork.Text.Replace("&", string.Empty)), exception);
            }
        }

        /// <summary>
        /// Switches to OnBreak. The classification check, the wrap-up step from OnCall, clearing
        /// the call and stopping screen recording follow the same order as the other idle
        /// transitions.
        /// </summary>
        private void enterBusyOnBreakMode(bool silently, String reason)
        {
            try
            {
                if (!isCallClassificationComplete(silently))
                {
                    Logging.LogEvent(string.Format("{0} Cannot enter On-Break status: classification information is incomplete", Globals.AgentWebServiceStub.GetCurrentSessionId()));
                    return;
                }

                // The wrap-up attempt may be refused. The break status is then not applied.
                if (_currentInCallStatus == CallTransferStatus.OnCall)
                {
                    // Cannot go from another OnCall state to OnBreak mode. Agent must be put in WrapUp mode
                    // to enter OnBreak state
                    if (!tryEnterWrapupFromOnCallStatus(silently))
                        return;
                }

                setInCallStatus(CallTransferStatus.OnBreak, 0, reason);
                clearCallInProgress();

                checkStatusMenuItem(btnInCallStatusBusyOnBreak.Text);
                updateInCallStatusIcon();
                
                stopScreenRecording();
            }
            catch (Exception exception)
            {
                handleInCallStatusTransitionAttemptFailure(btnInCallStatusBusyOnBreak.Text, silently, exception);
            }
        }

        /// <summary>
        /// Switches to BusyDialingOut and returns whether that worked. Unlike the idle transitions,
        /// OnCall is not moved to wrap-up: the agent gets a warning and false is returned. The
        /// activity text becomes the status reason.
        /// </summary>
        private bool enterBusyDialingOutMode(String activity)
        {
            try
            {
                // The warning is built from a localized format string filled with the localized
                // on-call menu name.
                if (_currentInCallStatus == CallTransferStatus.OnCall)
                {
                    MessageBox.Show(this,
                        String.Format(Globals.ResourceManager.GetString("FmtDialoutError1"), Globals.ResourceManager.GetString("MenuItemTextBusyOnCall")),
                        Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Classification is checked with silently false, so an incomplete classification
                // can be reported to the user here.
                if (!isCallClassificationComplete(false))
                {
                    Logging.LogEvent(string.Format("{0} Cannot enter Dialing status: classification information is incomplete", Globals.AgentWebServiceStub.GetCurrentSessionId()));
                    return false;
                }

                setInCallStatus(CallTransferStatus.BusyDialingOut, 0, activity);
                clearCallInProgress();

                checkStatusMenuItem(btnInCallStatusBusyDialingOut.Text);
                updateInCallStatusIcon();
                
                stopScreenRecording();
                return true;
            }
            catch (Exception exception)
            {
                // Failures are reported with silently set to true, and false tells the dial-out
                // callers to stop.
                handleInCallStatusTransitionAttemptFailure(btnInCallStatusBusyDialingOut.Text, true, exception);
                return false;
            }
        }

        /// <summary>
        /// Switches to a user-defined busy activity with the given availability value. It can also
        /// add the reason to both BusyOther menus. Returns false when classification is incomplete,
        /// when the wrap-up from OnCall fails or when an exception occurs.
        /// </summary>
        private bool enterOtherBusyMode(bool silently, string reason, byte availability, bool addReasonToMenu)
        {
            try
            {
                if (!isCallClassificationComplete(silently))
                {
                    Logging.LogEvent(string.Format("{0} Cannot enter Busy-Other status: classification information is incomplete", Globals.AgentWebServiceStub.GetCurrentSessionId()));
                    return false;
                }

                if (_currentInCallStatus == CallTransferStatus.OnCall)
                {
                    // Cannot go from another OnCall state to Busy-Other mode. Agent must be put in WrapUp mode
                    // to enter Busy-Other state
                    if (!tryEnterWrapupFromOnCallStatus(silently))
                        return false;
                }

                // Adding happens before the status change so the new item exists when
                // checkStatusMenuItem looks for the reason text below.
                if (addReasonToMenu)
                    addCustomDynamicActivity(reason, availability);

                setInCallStatus(CallTransferStatus.BusyOther, availability, reason, true);
                clearCallInProgress();

                // If the BusyOther menu has no sub-items, the parent item is checked. Otherwise
                // the item whose text equals the reason is checked, along with its parents.
                checkStatusMenuItem(btnInCallStatusBusyOther.DropDownItems.Count == 0 ? btnInCallStatusBusyOther.Text : reason);
                updateInCallStatusIcon();
                
                stopScreenRecording();
                return true;
            }
            catch (Exception exception)
            {
                // Exceptions are reported with silently false whatever value the caller passed.
                handleInCallStatusTransitionAttemptFailure(btnInCallStatusBusyOther.Text, false, exception);
                return false;
            }
        }

        /// <summary>
        /// Switches to BusyOnEmail without checking classification or the prior status. Returns
        /// false only when an exception is caught.
        /// </summary>
        private bool enterBusyOnEmail(bool silently)
        {
            try
            {
                setInCallStatus(CallTransferStatus.BusyOnEmail, 0, string.Empty);
                // Resets any voicemail-plus state in the email viewer to its initial dial state.
                updateVoicemailPlusState(EmailViewForm.VoicemailPlusInfo.DialStates.Initialized);

                checkStatusMenuItem(btnInCallStatusBusyOnEmail.Text);
                updateInCallStatusIcon();
                return true;
            }
            catch (Exception exception)
            {
                handleInCallStatusTransitionAttemptFailure(btnInCallStatusBusyOnEmail.Text, silently, exception);
                return false;
            }
        }

        /// <summary>
        /// Adds a reason to the BusyOther drop-downs unless an item with the same text is already
        /// there. Duplicate detection checks only btnInCallStatusBusyOther and ignores case, so
        /// "Lunch" and "LUNCH" count as the same activity.
        /// </summary>
        private void addCustomDynamicActivity(String reason, byte availability)
        {
            bool alreadyInMenu = false;
            foreach (ToolStripItem existingButton in btnInCallStatusBusyOther.DropDownItems)
            {
                if (String.Compare(existingButton.Text, reason, true) == 0)
                {
                    alreadyInMenu = true;
                    break;
                }
            }

            if (!alreadyInMenu)
            {
                // The same reason and availability are registered in both the toolbar drop-down
                // and the calling-panel menu. Both route clicks to btnInCallStatusBusyOther_Click.
                registerActivity(btnInCallStatusBusyOther, reason, availability, -1, new EventHandler(btnInCallStatusBusyOther_Click));
                registerActivity(mnuInCallStatusBusyOther, reason, availability, -1, new EventHandler(btnInCallStatusBusyOther_Click));
            }
        }
        
        #endregion

        #region Dialing

        /// <summary>
        /// Starts a dial-out chosen by the user. A phonebook entry with promptUser false dials at
        /// once with the default caller id. Otherwise a dialog opens, prefilled from the entry if
        /// there is one. Returns true only when dialout reports Success.
        /// </summary>
        private bool initiateManualDialoutRequest(SelectedPhoneBookEntryInfo dstPhonebookEntry, bool promptUser)
        {
            // A checked dialing-out item means a dial-out is already under way, so a second one is
            // refused.
            if (btnInCallStatusBusyDialingOut.Checked)
                return false;

            if (!isCallClassificationComplete(false))
                return false;

            // The status is switched before dialing. If that switch fails, nothing else is
            // attempted.
            if (!enterBusyDialingOutMode(Globals.ResourceManager.GetString("DialoutTyping")))
                return false;
            try
            {
                // Direct dialing needs both an entry and no prompt. A null entry always goes to
                // the dialog.
                if (dstPhonebookEntry != null && !promptUser)
                {
                    return dialout(dstPhonebookEntry.DstNumber, dstPhonebookEntry.DstExtension, dstPhonebookEntry.FullName,
                        Globals.SettingsManager.DefaultCallingName, Globals.SettingsManager.DefaultCallingNumber) == ErrorCode.Success;
                }
                else
                {
                    using (DialoutForm dialoutForm = createDialoutDialog())
                    {
                        // The dialog gets the caller ids the service offers, and the chosen one
                        // supplies the calling name and number.
                        dialoutForm.CustomCallerIdList = Globals.AgentWebServiceStub.GetAvailableCallerIdInformation(false);
                        if (dstPhonebookEntry != null)
                        {
                            dialoutForm.DstExtension = dstPhonebookEntry.DstExtension;
                            dialoutForm.DstName = dstPhonebookEntry.FullName;
                            dialoutForm.DstNumber = dstPhonebookEntry.DstNumber;
                        }

                        // Cancelling the dialog returns the agent from dialing-out to the not-set
                        // status.
                        if (internalShowDialog(dialoutForm) != DialogResult.OK)
                        {
                            enterNotSetMode("Dialout cancelled", false);
                            return false;
                        }
                        else
                            return dialout(dialoutForm.DstNumber, dialoutForm.DstExtension, dialoutForm.DstName, 
                                dialoutForm.SelectedCallerId.Name, dialoutForm.SelectedCallerId.Value) == ErrorCode.Success;
                    }
                }
            }
            catch (Exception exception)
            {
                // Clears the dial-out state kept in fields. dialout resets these itself on
                // failure, so this path covers exceptions from the dialog or the caller-id lookup.
                _dialoutInProgress = null;
                _currentDialoutRequestStartTick = -1;
                enterNotSetMode("User-initiated dialout request could not be started", false);
                LogAndDisplayException("Operation could not be completed.", exception);
                return false;
            }
        }

        /// <summary>
        /// Dials for a server request with no user interaction. Returns false when the agent is
        /// busy, a call is already tracked, classification is incomplete, the status button is
        /// disabled, the status switch fails or dialout does not return Success.
        /// </summary>
        private bool initiateAutomatedDialoutRequest(string destination, string defCallingName, string defCallingNumber)
        {
            bool result = false;
            // Any one of these conditions declines the request. Each one means a chat, email, call
            // or dial-out is active, or that status changes are currently disabled.
            if (_currentInCallStatus == CallTransferStatus.BusyOnChatting || _currentInCallStatus == CallTransferStatus.BusyOnEmail ||
                _currentInCallStatus == CallTransferStatus.BusyDialingOut || _currentInCallStatus == CallTransferStatus.OnCall ||
                _currentInboundCallInformation != null || _currentOutboundCallInformation != null ||
                !isCallClassificationComplete(false) || !btnInCallStatus.Enabled)
            {
                Logging.LogWarning(string.Format("{0} Remote dialout request declined because. Current state is not valid.",
                    Globals.AgentWebServiceStub.GetCurrentSessionId()));
                return result;
            }

            // The dialing-out status must be entered first. If it fails, result stays false.
            if (enterBusyDialingOutMode(Globals.ResourceManager.GetString("Msg354")))
            {
                try
                {
                    // A blank disposition record is created so the outbound call has
                    // classification data to fill later. All text fields start empty and both
                    // flags start false. dialout clears it again if the request fails.
                    _currentOutboundCallDispositionInformation = new Elsavel.Client.Agent.AgentWebService.ItemDispositionInformationEx()
                    {
                        CallerType = String.Empty,
                        CallerTypeRefNo1 = String.Empty,
                        CallerTypeRefNo2 = String.Empty,
                        CallerTypeRefNo3 = String.Empty,
                        MainSubject = String.Empty,
                        SubSubject = String.Empty,
                        SubSubjectDetail = String.Empty,
                        Notes = String.Empty,
                        Resolution = String.Empty,
                        FlagToSupervisor = false,
                        FlagToSupervisorReason = String.Empty,
                        FlagToSystemAdmin = false,
                        FlagToSystemAdminReason = String.Empty
                    };
                    // No extension or contact name is known for server requests, so both are
                    // passed as empty strings.
                    result = (dialout(destination, string.Empty, string.Empty, defCallingName, defCallingNumber) == ErrorCode.Success);
                }
                catch (Exception exception)
                {
                    _dialoutInProgress = null;
                    _currentDialoutRequestStartTick = -1;
                    enterNotSetMode("Server-initiated dialout request could not be started", false);
                    LogAndDisplayException("Operation could not be completed.", exception);
                }
            }

            return result;
        }

        /// <summary>
        /// Sends a dial-out request for the given number and caller id and returns the service's
        /// error code. Failures, whether returned or thrown, undo the dial-out state in the finally
        /// block, put the agent in not-set mode and show a message.
        /// </summary>
        private ErrorCode dialout(String dstPhoneNo, String dstExtension, String dstContactName, String callingName, String callingNumber)
        {
            ErrorCode result = ErrorCode.Success;
            try
            {
                // This exception is caught below and, because it is not a ElsavelException, it
                // becomes ErrorCode.DialExecuteFailed.
                if (String.IsNullOrEmpty(dstPhoneNo))
                    throw new ArgumentNullException("dstPhoneNo");

                // The new GUID becomes the call id sent with the request, and the dial-out in
                // progress is stored before sending.
                _dialoutInProgress = new Client.Agent.VoiceCall.OutgoingVoiceCallInformation()
                {
                    CallId = System.Guid.NewGuid().ToString(),
                    DstNumber = dstPhoneNo,
                    DstName = dstContactName,
                    DstExtension = dstExtension,
                    OrgName = callingName,
                    OrgNumber = callingNumber,
                    QueueId = 0,
                    QueueSettingsLazyLoader = new Lazy<AgentWebService.VoiceQueueSettings>(() =>
                        {
                            // Runs at most once, on the first read of the queue settings. Lazy
                            // caches the value, including the null returned after an error, so a
                            // failed lookup is not retried for this call.
                            try
                            {
                                // Settings are requested for queue 0, the id this outgoing call
                                // was given above.
                                return Globals.AgentWebServiceStub.GetVoiceQueueSettings(0, false);
                            }
                            catch (Exception getSettingsError)
                            {
                                Logging.LogEvent(string.Format("{0} Error getting settings for OVQ {1}",
                                    Globals.AgentWebServiceStub.GetCurrentSessionId(), 0), getSettingsError);

                                return null;
                            }
                        })
                };
                // Records the request start tick in milliseconds. Failure paths reset it to -1.
                _currentDialoutRequestStartTick = Environment.TickCount;

                // The RTF font table uses the text box's current font family, so the status text
                // keeps the box's font.
                var defFontFamily = txtCurrentCallInfo.Font.FontFamily.Name;

                // The call-info box shows a short bold progress message before the service request
                // is sent.
                setRtfText(txtCurrentCallInfo, @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 " + defFontFamily + @";}{\f1\fswiss\fcharset0 " + defFontFamily + @";}}
\viewkind4\uc1\pard\f0\fs20\b Opening CRM...\b0\par
}");

                setRtfText(txtCurrentCallInfo, @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 " + defFontFamily + @";}{\f1\fswiss\fcharset0 " + defFontFamily + @";}}
\viewkind4\uc1\pard\f0\fs20\b Sending request...\b0\par
}");

                // The request uses the generated call id. Its returned code decides, through the
                // finally block, whether the dial-out state is kept.
                result = Globals.AgentWebServiceStub.DialoutWithCLID(_dialoutInProgress.CallId, dstPhoneNo, callingName, callingNumber);
                return result;
            }
            catch (Exception exception)
            {
                Logging.LogEvent(string.Format("{0} Error dialing out", Globals.AgentWebServiceStub.GetCurrentSessionId()), exception);
                // A service exception carries its own error code. Any other exception, including
                // the empty-number check above, maps to DialExecuteFailed.
                ElsavelException elsavelError = exception as ElsavelException;
                // result is set before returning so the finally block sees the failure code and
                // rolls back.
                result = elsavelError != null ? elsavelError.ErrorCode : ErrorCode.DialExecuteFailed;
                return result;
            }
            finally
            {
                // Only a non-Success code rolls back. For example, a service response of
                // DialExecuteFailed clears _dialoutInProgress, resets the start tick to -1, drops
                // the outbound disposition, returns to not-set mode and shows the code's message.
                if (result != ErrorCode.Success)
                {
                    _dialoutInProgress = null;
                    _currentDialoutRequestStartTick = -1;
                    _currentOutboundCallDispositionInformation = null;

                    enterNotSetMode("Dialout attempt failed", false);
                    displayOperationCouldNotBeCompletedMessage(result, string.Empty);
                }
            }
        }

        /// <summary>
        /// Walks a menu tree and checks each menu item whose text equals checkedItemText exactly
        /// (case and "&amp;" included). A parent is also checked when any descendant matches.
        /// Returns whether a match was found anywhere in the tree.
        /// </summary>
        private bool checkStatusMenuItem(ToolStripItemCollection items, String checkedItemText)
        {
            bool found = false;
            foreach (System.Windows.Forms.ToolStripItem item in items)
            {
                try
                {
                    ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                    if (menuItem != null)
                    {
                        // Each item is first set to checked or unchecked by its own text, so items
                        // from an earlier status get unchecked.
                        bool check = (menuItem.Text == checkedItemText);
                        menuItem.Checked = check;
                        if (check)
                            found = true;
                        // Recursion goes into sub-menus. A match below overrides the parent's own
                        // result and leaves the parent checked.
                        if (menuItem.DropDownItems.Count > 0)
                        {
                            check = checkStatusMenuItem(menuItem.DropDownItems, checkedItemText);
                            if (check)
                            {
                                found = true;
                                menuItem.Checked = found;
                            }
                        }
                    }
                }
                catch
                { }
            }
            // Exceptions on a single item are swallowed, so one bad item does not stop the others
            // from being updated.
            return found;
        }

        /// <summary>
        /// Checks the item matching the new status in all three menus and then updates the status
        /// button text, its tooltip and the window title. Errors are logged, not thrown.
        /// </summary>
        private void checkStatusMenuItem(String checkedItemText)
        {
            try
            {
                // Include system and custom activities 
                checkStatusMenuItem(btnInCallStatus.DropDownItems, checkedItemText);

                // Include all busy-other activities as an extensibility feature - users will
                // be able to define their own user-defined in-call statuses
                checkStatusMenuItem(btnInCallStatusBusyOther.DropDownItems, checkedItemText);

                // Include system and custom activities in dropdown button of Calling Panel too
                checkStatusMenuItem(mnuInCallStatus.Items, checkedItemText);

                // "&" marks menu mnemonics in WinForms text, so it is removed before the text is
                // shown outside a menu.
                var normalizedText = checkedItemText.Replace("&", string.Empty);
                // Text longer than 120 characters is cut to 117 characters plus "...". For
                // example, a 150-character activity name shows as exactly 120 characters. Shorter
                // text is used as is.
                var tooltipText = normalizedText.Length > 120 ? string.Format("{0}...", normalizedText.Substring(0, 117)) : normalizedText;
                // The two leading spaces pad the text on the button. The tooltip keeps the full
                // untruncated text.
                btnInCallStatus.Text = string.Format("  {0}", tooltipText);
                btnInCallStatus.ToolTipText = normalizedText;
                // The window title becomes the platform's preferred title plus the full status
                // name.
                Text = string.Format("{0} - {1}", GetPreferredFormTitle(Globals.SettingsManager.DistributorPlatform), normalizedText);
            }
            catch (Exception exception)
            {
                // A failure here leaves the status already applied and only the UI out of sync, so
                // it is logged rather than reported to the user.
                Logging.LogEvent(string.Format("{0} Error updating UI elements after in-call status changed", Globals.AgentWebServiceStub.GetCurrentSessionId()), exception);
            }
        }

        #endregion

        #region Event handlers

        private void mnuCallTransferStatusAvailable_Click(object sender, EventArgs e)
        {
            enterAvailableMode(false, "Triggered manually by user.");
        }

        private void mnuCallTransferStatusAcceptInternalCalls_Click(object sender, EventArgs e)
        {
            enterAcceptInternalCallsMode(false, String.Empty);
        }

        /// <summary>
        /// A break can be entered from this menu only when the setting allows it. Clicking when
        /// break is already checked does nothing.
        /// </summary>
        private void mnuCallTransferStatusBusyOnBreak_Click(object sender, EventArgs e)
        {
            if (Globals.SettingsManager.AllowOnBreakTransitionByUser && !btnInCallStatusBusyOnBreak.Checked)
                enterBusyOnBreakMode(false, String.Empty);
        }

        private void mnuCallTransferStatusBusyDialingOut_Click(object sender, EventArgs e)
        {
            initiateManualDialoutRequest(null, true);
        }

        /// <summary>
        /// Handles clicks on every BusyOther activity item. The item's text becomes the reason, and
        /// its Tag gives the availability.
        /// </summary>
        private void btnInCallStatusBusyOther_Click(object sender, EventArgs e)
        {
            // Non-ToolStripItem senders are ignored.
            if (sender is ToolStripItem)
            {
                ToolStripItem menuItem = (ToolStripItem)sender;
                // Tag must hold a boxed byte. Unboxing any other type throws InvalidCastException,
                // which this handler does not catch.
                enterOtherBusyMode(false, menuItem.Text, (byte)menuItem.Tag, false);
            }
        }
                
        /// <summary>
        /// Opens the suspended-email list only when the first selected row holds suspended-email
        /// statistics.
        /// </summary>
        private void lvQueues_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // With no selection, SelectedItems[0] throws, and the empty catch ignores that.
                if (((GLItem)lvQueues.SelectedItems[0]).Tag is SuspendedEmailsForm.SuspendedEmailsStatistics)
                    viewSuspendedEmails();
            }
            catch { }
        }
        
        #endregion

        #region Suspended Emails
        
        /// <summary>
        /// Lets the agent pick a suspended email and resume it in a new email viewer, but only
        /// while the agent is idle. If opening the viewer fails after the resume, the email is
        /// handed back to the suspended list.
        /// </summary>
        private void viewSuspendedEmails()
        {
            try
            {
                using (SuspendedEmailsForm form = new SuspendedEmailsForm())
                {
                    // Anything other than OK from the list dialog does nothing.
                    if (internalShowDialog(form) == DialogResult.OK)
                    {
                        SuspendedEmailsForm.SelectedEmailInfo selectedEmail = form.SelectedEmail;

                        // The agent counts as idle only with no open email viewer, no current
                        // voice call, no chat, call, email or dial-out status, and no binding or
                        // dial-out in progress. Otherwise the Msg210 error message is shown.
                        if (_emailViewer == null &&
                            GetCurrentVoiceCallInformation() == null &&
                            _currentInCallStatus != CallTransferStatus.BusyOnChatting &&
                            _currentInCallStatus != CallTransferStatus.OnCall &&
                            _currentInCallStatus != CallTransferStatus.BusyOnEmail &&
                            _currentInCallStatus != CallTransferStatus.BusyDialingOut &&
                            _bindingInProgress == null && _dialoutInProgress == null)
                        {
                            // The server must resume the email first. Otherwise the error is
                            // logged and the Msg209 message is shown.
                            if (Globals.AgentWebServiceStub.ResumeEmail(selectedEmail.MailId) == ErrorCode.Success)
                            {
                                // The status menu is disabled while the email is worked on. The
                                // catch below re-enables it if opening fails.
                                enableMyStatus(false);
                                try
                                {
                                    // Update UI
                                    SuspendedEmailsForm.LoadSuspendedEmails(true);

                                    // Each missing piece (viewer, mail info or content) throws, so
                                    // that every failure goes through the same rollback in the
                                    // catch.
                                    EmailViewForm emailViewer = createEmailViewer();
                                    if (emailViewer == null)
                                        throw new InvalidOperationException("Could not create email viewer");

                                    AgentWebService.MailInfo mailInfoWithoutContent = Globals.AgentWebServiceStub.GetAssignedMailInfoWithoutContent(selectedEmail.MailId);
                                    if (mailInfoWithoutContent == null)
                                        throw new InvalidOperationException("No mail information could be found");

                                    MimeMessage emailMessage = loadEmailContent(selectedEmail.MailId);
                                    if (emailMessage == null)
                                        throw new InvalidOperationException("Content not downloaded");

                                    // A queue id of -1 with the localized Msg345 name is used for
                                    // resumed suspended emails.
                                    emailViewer.QueueId = -1;
                                    emailViewer.QueueName = Globals.ResourceManager.GetString("Msg345");
                                    emailViewer.LoadMail(mailInfoWithoutContent, emailMessage);
                                    emailViewer.FormClosed += new FormClosedEventHandler(emailViewer_FormClosed);
                                    emailViewer.VoicemailPlusCallBackRequested += new EventHandler(emailViewer_VoicemailPlusCallBackRequested);
                                    // The status becomes BusyOnEmail before recording starts and
                                    // before the viewer is shown, so the recording belongs to the
                                    // email work item.
                                    enterBusyOnEmail(false);
                                    startScreenRecording(selectedEmail.MailId, WorkItemType.Email, System.Guid.Empty);
                                    emailViewer.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
                                    emailViewer.Show(this);
                                    emailViewer.TopLevel = true;
                                    emailViewer.TopMost = Globals.SettingsManager.AlwaysOnTop;
                                }
                                catch
                                {
                                    // The rollback shows the Msg209 error, returns the email to
                                    // the suspended list with its original due date, destroys the
                                    // viewer and re-enables the status menu.
                                    MessageBox.Show(this, Globals.ResourceManager.GetString("Msg209"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    Globals.AgentWebServiceStub.ReleaseAssignedMailToSuspendedEmails(selectedEmail.MailId, selectedEmail.DueDate);
                                    destroyCurrentEmailViewer(false);
                                    enableMyStatus(true);
                                    // The exception is rethrown to the outer catch, which logs it.
                                    throw;
                                }
                            }
                            else
                            {
                                Logging.LogEvent(string.Format("{0} Error resuming email {1}",
                                    Globals.AgentWebServiceStub.GetCurrentSessionId(), selectedEmail.MailId));
                                MessageBox.Show(this, Globals.ResourceManager.GetString("Msg209"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, Globals.ResourceManager.GetString("Msg210"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Every failure in this method ends here and is only logged.
                Logging.LogEvent(string.Format("{0} Error opening suspended emails view",
                    Globals.AgentWebServiceStub.GetCurrentSessionId()), exception);
            }
        }

        #endregion

        #region Timer

        /// <summary>
        /// Timer callback on a thread-pool thread. Until the form handle exists it does no work.
        /// Otherwise it runs the per-second work on the UI thread.
        /// </summary>
        private void secondElapsed(object state)
        {
            try
            {
                // Invoke needs a window handle, so ticks before the handle is created are skipped.
                // The finally block still re-arms the timer.
                if (!IsHandleCreated)
                    return;

                // Invoke blocks until the UI thread has finished the work, so the next tick is
                // scheduled only afterwards. For example, 300 ms of work gives about 1.3 s between
                // starts, and ticks never overlap.
                if (InvokeRequired)
                    Invoke(_performSecondElapsedDelegate);
                else
                    performSecondElapsed();
            }
            catch { }
            finally
            {
                // Re-arming in finally keeps the timer running after an exception or an early
                // return.
                setSecondTimer(1000);
            }
        }

        /// <summary>
        /// Arms _secondCounter to fire once after msTimeout milliseconds. An infinite period means
        /// it does not repeat until it is armed again.
        /// </summary>
        private bool setSecondTimer(int msTimeout)
        {
            try
            {
                // With a null timer the call is skipped and true is still returned.
                _secondCounter?.Change(msTimeout, Timeout.Infinite);
                // Any exception from Change, such as ObjectDisposedException on a disposed timer,
                // makes the method return false.
                return true;
            }
            catch { return false; }
        }

        #endregion
    }
}
