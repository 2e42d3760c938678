/*
 * Handles agent actions on the main form that sit around voice calls and emails: API requests to
 * resume screen recording or change activity, dialing or blind-transferring to the outbound
 * message recorder, picking the next status after an email is released, voicemail+ callbacks, the
 * customer journey dialog, copying a recording URL, and turning call-transfer event parameter
 * arrays into call information objects. The API entry points move themselves onto the UI thread,
 * check `_currentInCallStatus` against allowed states, and report the outcome as an ErrorCode
 * instead of throwing. The status-changing paths all work through the shared
 * `_currentInCallStatus` and the enter*Mode methods. The customer journey methods share
 * `_customerJourneyDialog`: configuring always releases the previous dialog first, and displaying
 * does nothing until a dialog has been configured. Most UI handlers catch every exception and log
 * it with the current session id. Only a few of them also show a localized message box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;
using Clipboard = System.Windows.Forms.Clipboard;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.CustomerJourney;
using Elsavel.Client.Agent.DTOs;
using Elsavel.Client.Agent.PhoneBook;
using Elsavel.Client.Agent.Settings;
using Elsavel.Client.Agent.VoiceCall;
using Elsavel.Common;
using ErrorCode = Elsavel.Common.ErrorCode;
using CallTransferStatus = Elsavel.Common.CallTransferStatus;
using Elsavel.Tcp;

namespace Elsavel.Client.Agent
{
    internal partial class MainForm : LocalizableForm
    {

        /// <summary>
        /// Callable from any thread. The request is accepted only while a voice call is
        /// initialized, ringing, on hold or parked, or while the agent is in wrap-up. Otherwise it
        /// returns ErrorResumingScreenRecording and nothing is changed.
        /// </summary>
        internal ErrorCode PerformResumeScreenActivityRecordingRequest()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Invoke runs this same method synchronously on the UI thread. There
                    // InvokeRequired is false, so the recursion goes only one level deep, and the
                    // boxed ErrorCode result is unboxed by the cast.
                    return (ErrorCode)this.Invoke((Func<ErrorCode>)delegate { return PerformResumeScreenActivityRecordingRequest(); });
                }

                if ((_currentInCallStatus != CallTransferStatus.VoiceCallInitialized)
                    && (_currentInCallStatus != CallTransferStatus.VoiceCallRinging)
                    && (_currentInCallStatus != CallTransferStatus.VoiceCallOnHold)
                    && (_currentInCallStatus != CallTransferStatus.BusyOnWrapUp)
                    && (_currentInCallStatus != CallTransferStatus.VoiceCallParked))
                {
                    return ErrorCode.ErrorResumingScreenRecording;
                }

                // The code from resumeScreenRecording is passed back unchanged, so the caller sees
                // that method's own failure codes.
                return resumeScreenRecording();
            }
            catch (Exception exc)
            {
                // Only ElsavelException carries its own code. Any other failure is reported to
                // the caller as ProtocolViolation.
                return (exc is ElsavelException) ? ((ElsavelException)exc).ErrorCode : ErrorCode.ProtocolViolation;
            }
        }

        /// <summary>
        /// API entry point for switching the agent's activity. Only Available,
        /// AcceptInternalCallsOnly, BusyOnBreak and BusyOnOther can be requested. Success is judged
        /// afterwards by reading `_currentInCallStatus`, not by trusting the enter*Mode call.
        /// </summary>
        internal ErrorCode PerformAgentActivityChangeByCodeRequest(CallTransferStatus activityCode, string reason)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (ErrorCode)this.Invoke(
                        (Func<ErrorCode>)delegate { return PerformAgentActivityChangeByCodeRequest(activityCode, reason); });
                }

                // For example, a request for Available while already Available returns Ok without
                // calling enterAvailableMode. BusyOnOther is left out of this shortcut, so a
                // repeated BusyOnOther request still reaches enterOtherBusyMode with the new
                // reason.
                if (_currentInCallStatus == activityCode && activityCode != CallTransferStatus.BusyOnOther)
                {
                    // Already in requested activity
                    return ErrorCode.Ok;
                }

                // These are the states the agent may leave through the API. Any other state, such
                // as an initialized voice call, is refused before anything is touched.
                if ((_currentInCallStatus != CallTransferStatus.Available)
                    && (_currentInCallStatus != CallTransferStatus.AcceptInternalCallsOnly)
                    && (_currentInCallStatus != CallTransferStatus.BusyOnBreak)
                    && (_currentInCallStatus != CallTransferStatus.None)
                    && (_currentInCallStatus != CallTransferStatus.BusyOnWrapUp)
                    && (_currentInCallStatus != CallTransferStatus.VoiceCallParked)
                    && (_currentInCallStatus != CallTransferStatus.BusyOnOther))

                {
                    return ErrorCode.AgentNotInCorrectStateForSpecifiedActivity;
                }

                // Wrap-up and parked pass the check above only when the call classification is
                // complete. Otherwise the agent stays where they are.
                if ((_currentInCallStatus == CallTransferStatus.BusyOnWrapUp ||
                      _currentInCallStatus == CallTransferStatus.VoiceCallParked) &&
                      !isCallClassificationComplete(false))
                {
                    return ErrorCode.AgentNotInCorrectStateForSpecifiedActivity;
                }

                // Even from an allowed state, the change is refused while the status button is
                // disabled or while `_bindingInProgress` holds a value.
                if (!btnInCallStatus.Enabled || _bindingInProgress != null)
                {
                    // Avoid responding to incoming calls when agent controls are in a state in which in-call status is not modifiable
                    return ErrorCode.AgentNotInCorrectStateForSpecifiedActivity;
                }

                // Any activity code outside the four cases falls to default and is refused without
                // any state change.
                switch (activityCode)
                {
                    case CallTransferStatus.Available:
                        // The reason is wrapped for logging purposes. For example, reason "crm"
                        // becomes "API (crm)".
                        enterAvailableMode(true, string.Format("API ({0})", reason));
                        break;
                    case CallTransferStatus.AcceptInternalCallsOnly:
                        enterAcceptInternalCallsMode(true, string.Format("API ({0})", reason));
                        break;
                    case CallTransferStatus.BusyOnBreak:
                        enterBusyOnBreakMode(true, string.Format("API ({0})", reason));
                        break;
                    case CallTransferStatus.BusyOnOther:
                        // Unlike the other three cases, BusyOnOther receives the raw reason
                        // without the "API (...)" wrapper.
                        enterOtherBusyMode(false, reason, 0, false);
                        break;
                    default:
                        return ErrorCode.AgentNotInCorrectStateForSpecifiedActivity;
                }

                // An enter*Mode call may return without reaching the requested state. This final
                // comparison turns that outcome into AgentNotInCorrectStateForSpecifiedActivity.
                return (_currentInCallStatus == activityCode) ? ErrorCode.Ok : ErrorCode.AgentNotInCorrectStateForSpecifiedActivity;
            }
            catch (Exception exc)
            {
                return (exc is ElsavelException) ? ((ElsavelException)exc).ErrorCode : ErrorCode.ProtocolViolation;
            }
        }

        private void oamTryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dialOutboundMessageRecorder("$oam-p$");
        }

        private void oamChangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dialOutboundMessageRecorder("$oam-r$");
        }

        /// <summary>
        /// Dials the recorder by putting its name in the phone book entry's number field. The entry
        /// uses an empty extension and takes its display name from the menu item text with '&amp;'
        /// mnemonic markers removed, so "&amp;Messages" becomes "Messages". A false result from
        /// initiateManualDialoutRequest is not logged or shown. Only exceptions produce the Msg539
        /// warning.
        /// </summary>
        private void dialOutboundMessageRecorder(string recorderName)
        {
            try
            {
                if (initiateManualDialoutRequest(new SelectedPhoneBookEntryInfo
                {
                    DstNumber = recorderName,
                    DstExtension = string.Empty,
                    FullName = oamToolStripMenuItem.Text.Replace("&", string.Empty)
                }, false))
                {
                    // Logged only when initiateManualDialoutRequest returns true.
                    Logging.LogEvent(string.Format("{0} OM IVR dialed successfully", Globals.AgentWebServiceStub.GetCurrentSessionId()));
                }
            }
            catch (Exception exc)
            {
                Logging.LogEvent(string.Format("{0} Error connecting to OM IVR", Globals.AgentWebServiceStub.GetCurrentSessionId()), exc);
                MessageBox.Show(
                    this,
                    Globals.ResourceManager.GetString("Msg539"),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Asks for confirmation first. The transfer then goes ahead only for an outgoing call in
        /// VoiceCallInitialized; any other case shows Msg189 and stops.
        /// </summary>
        private void btnTransferToOam_Click(object sender, EventArgs e)
        {
            try
            {
                if (DialogResult.Yes != MessageBox.Show(
                        this,
                        Globals.ResourceManager.GetString("Msg540"),
                        Globals.ResourceManager.GetString("ConfirmationText"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question))
                {
                    return;
                }

                var vci = GetCurrentVoiceCallInformation();
                // A null call, an incoming call, or any other status (for example, on hold) all
                // lead to the same Msg189 warning.
                if ((vci == null) || (vci.Direction != VoiceCallDirection.Outgoing) || (_currentInCallStatus != CallTransferStatus.VoiceCallInitialized))
                {
                    MessageBox.Show(
                        this,
                        Globals.ResourceManager.GetString("Msg189"),
                        Globals.ResourceManager.GetString("ErrorText"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                // A blind transfer to the phone-number destination "$oam-p$". The calling name and
                // number come from the default settings, not from the current call.
                transferCall(vci, CallTransferMode.Blind, ForwardCallForm.DestinationType.PhoneNumber, "$oam-p$", Globals.SettingsManager.DefaultCallingName,
                    Globals.SettingsManager.DefaultCallingNumber);
            }
            catch (Exception exc)
            {
                Logging.LogEvent(string.Format("{0} Error connecting to OM IVR", Globals.AgentWebServiceStub.GetCurrentSessionId()), exc);
                MessageBox.Show(
                    this,
                    Globals.ResourceManager.GetString("Msg539"),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Moves the agent out of the email once it is released. The viewer's AfterReleaseActivity
        /// decides the next status, and a null activity means Available. Whatever happens inside
        /// the try, the finally block destroys the viewer, re-enables the status control and
        /// restores the cursor.
        /// </summary>
        private void releaseCurrentEmail(EmailViewForm viewer)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (viewer == null)
                {
                    throw new ArgumentNullException("viewer");
                }

                // Attempt to determine next status from after-release activity
                var activity = viewer.AfterReleaseActivity;
                // The activity's Value must be the integer form of a CallTransferStatus. A
                // non-numeric Value throws FormatException, which the outer catch only logs, so
                // the status stays unchanged while the finally block still runs. A number that
                // matches none of the cases below falls to default and enters Available.
                var nextStatus = (activity == null) ? CallTransferStatus.Available : (CallTransferStatus)int.Parse(activity.Value);
                switch (nextStatus)
                {
                    case CallTransferStatus.AcceptInternalCallsOnly:
                        enterAcceptInternalCallsMode(false, string.Empty);
                        break;
                    case CallTransferStatus.BusyOnWrapUp:
                        // If wrap-up cannot be entered, the agent is moved to not-set mode instead
                        // of staying in the email status.
                        try
                        {
                            enterWrapUpMode(false);
                        }
                        catch (Exception exc2)
                        {
                            Logging.LogEvent(string.Format("{0} Entering not-set because the attempt to transition to wrap-up mode failed.", Globals.AgentWebServiceStub.GetCurrentSessionId()), exc2);
                            enterNotSetMode("Could not transition to wrap-up mode", false);
                        }
                        break;
                    case CallTransferStatus.BusyOnBreak:
                        enterBusyOnBreakMode(false, string.Empty);
                        break;
                    case CallTransferStatus.BusyOnOther:
                        // Here activity cannot be null, because a null activity maps to Available
                        // above. The activity name is matched case-insensitively against the
                        // Busy-Other menu items. The first match is clicked in code, which runs
                        // that item's own handler exactly as an agent click would.
                        var foundOverrideQueued = false;
                        foreach (ToolStripItem inCallStatusMenuItem in mnuInCallStatusBusyOther.DropDownItems)
                        {
                            if (string.Compare(inCallStatusMenuItem.Text, activity.Name, true) == 0)
                            {
                                foundOverrideQueued = true;
                                inCallStatusMenuItem.PerformClick();
                                break;
                            }
                        }
                        // A name with no matching menu item is logged as a warning, and the agent
                        // falls back to Available.
                        if (!foundOverrideQueued)
                        {
                            Logging.LogWarning(string.Format("{0} Custom activity {1} not found after releasing email", Globals.AgentWebServiceStub.GetCurrentSessionId(), activity.Name));
                            enterAvailableMode(false, "Triggered automatically after releasing email.");
                        }
                        break;
                    case CallTransferStatus.Available:
                    default:
                        enterAvailableMode(false, "Triggered automatically after releasing email.");
                        break;
                }
                // Also called in the finally block. That second call is the one that covers the
                // exception path.
                enableMyStatus(true);
            }
            catch (Exception exc)
            {
                Logging.LogEvent(string.Format("{0} Error updating in-call status after releasing email", Globals.AgentWebServiceStub.GetCurrentSessionId()), exc);
            }
            finally
            {
                // Do always - we don't want to display errors from the above try to the agent
                destroyCurrentEmailViewer(false);
                enableMyStatus(true);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Starts the callback for a voicemail+ email. It first switches to busy-dialing-out and
        /// then dials the callback number, presenting the stored caller id name and value. If
        /// either step fails, the viewer's dial state is reset to Initialized, the email is resumed
        /// through the web service, and the agent returns to busy-on-email. Every exception,
        /// including the argument checks, is only logged.
        /// </summary>
        private void initiateVoicemailPlusCallback(EmailViewForm viewer)
        {
            try
            {
                if (viewer == null)
                {
                    throw new ArgumentNullException("viewer");
                }

                var vmInfo = viewer.GetVoicemailPlusInfo();
                if (vmInfo == null)
                {
                    throw new InvalidOperationException("Not a voicemail+ object");
                }

                // Dialing is attempted only after the status switch succeeds. Without the switch,
                // the email is resumed and no call is placed.
                if (!enterBusyDialingOutMode(Globals.ResourceManager.GetString("DialoutTyping")))
                {
                    viewer.UpdateVoicemailPlusDialingState(EmailViewForm.VoicemailPlusInfo.DialStates.Initialized);
                    Logging.LogEvent(string.Format("{0} Error executing for voicemail+ callback request: could not switch to dialing out", Globals.AgentWebServiceStub.GetCurrentSessionId()));
                    Globals.AgentWebServiceStub.ResumeEmail(viewer.MailInfo.Id);
                    enterBusyOnEmail(true);
                    return;
                }
                // A non-Ok code undoes the attempt in the same order as the failed status switch
                // above.
                var errCode = dialout(vmInfo.CallbackNumber, string.Empty, string.Empty, vmInfo.CallerId.Name, vmInfo.CallerId.Value);
                if (errCode != ErrorCode.Ok)
                {
                    // The code is logged as its integer value.
                    Logging.LogEvent(string.Format("{0} Error executing for voicemail+ callback request: dial out request declined with error {1}", Globals.AgentWebServiceStub.GetCurrentSessionId(), errCode.ToInt32().ToString()));
                    viewer.UpdateVoicemailPlusDialingState(EmailViewForm.VoicemailPlusInfo.DialStates.Initialized);
                    Globals.AgentWebServiceStub.ResumeEmail(viewer.MailInfo.Id);
                    enterBusyOnEmail(true);
                    return;
                }
                // On success the dial state and email are left as they are, and the call proceeds.
                Logging.LogEvent(string.Format("{0} Executing for voicemail+ callback request", Globals.AgentWebServiceStub.GetCurrentSessionId()));
            }
            catch (Exception exc)
            {
                Logging.LogEvent(string.Format("{0} Error handling email vocemail+ event", Globals.AgentWebServiceStub.GetCurrentSessionId()), exc);
            }
        }

        /// <summary>
        /// Prepares the customer journey dialog for a call and returns whether it succeeded. A null
        /// call returns false without touching any existing dialog. Otherwise any previous dialog
        /// is released first, so only one exists at a time. On any failure the dialog is released,
        /// the button is hidden, and false is returned.
        /// </summary>
        private bool configureCustomerJourney(VoiceCallInformation vci)
        {
            if (vci == null)
            {
                return false;
            }

            releaseCustomerJourneyDialog();
            try
            {
                // The work item is the call id. Its type is IvcCall for incoming calls and OvcCall
                // for every other direction.
                _customerJourneyDialog = CustomerJourneyHelpers.CreateCustomerJourneyDialog(new BasicInteractionInfo
                {
                    WorkItemId = vci.CallId,
                    WorkItemType = (vci.Direction == VoiceCallDirection.Incoming) ? WorkItemType.IvcCall : WorkItemType.OvcCall,
                    QueueId = vci.QueueId,
                    QueueName = vci.QueueName
                });
                // Once the dialog reports a registered interaction, the journey button takes on
                // the classify button's fore color.
                _customerJourneyDialog.InteractionRegistered += delegate
                {
                    btnCustomerJourney.ForeColor = btnClassifyCall.ForeColor;
                };

                // Check Customer Journey setting for the queue the call is present in and retrieves the caller's information (if any) from the CRM
                CustomerJourneyHelpers.CustomerJourneyButtonStyle buttonStyle;
                // The customer is looked up by the caller's number for incoming calls and by the
                // dialed number otherwise. The email and postal code fields are left empty. The
                // button style is returned through the out parameter and applied on the next line.
                CustomerJourneyHelpers.ConfigureCustomerJourney(
                    _customerJourneyDialog,
                    new SearchCriteriaInfo
                    {
                        PhoneNumber = (vci.Direction == VoiceCallDirection.Incoming) ? vci.OrgNumber : vci.DstNumber,
                        EmailAddress = string.Empty,
                        PostalCode = string.Empty
                    },
                    out buttonStyle);
                CustomerJourneyHelpers.ConfigureCustomerJourneyUIButton(btnCustomerJourney, buttonStyle);
                return true;
            }
            catch (Exception exc)
            {
                Logging.LogEvent(string.Format("{0} Error configuring customer journey window", Globals.AgentWebServiceStub.GetCurrentSessionId()), exc);
                releaseCustomerJourneyDialog();
                CustomerJourneyHelpers.ConfigureCustomerJourneyUIButton(btnCustomerJourney, CustomerJourneyHelpers.CustomerJourneyButtonStyle.Hidden);
                return false;
            }
        }

        /// <summary>
        /// Disposes the dialog and swallows any exception from Dispose. The finally block clears
        /// the field in every case. After this, displayCustomerJourneyWindow does nothing, and a
        /// second call finds null and returns.
        /// </summary>
        private void releaseCustomerJourneyDialog()
        {
            try
            {
                if (_customerJourneyDialog != null)
                {
                    _customerJourneyDialog.Dispose();
                }
            }
            catch { }
            finally
            {
                _customerJourneyDialog = null;
            }
        }

        /// <summary>
        /// Shows the dialog only if configureCustomerJourney has created one. Errors while showing
        /// it are logged, not shown to the agent.
        /// </summary>
        private void displayCustomerJourneyWindow()
        {
            try
            {
                if (_customerJourneyDialog != null)
                {
                    internalShowDialog(_customerJourneyDialog);
                }
            }
            catch (Exception exc)
            {
                Logging.LogEvent(string.Format("{0} Error displaying customer journey window", Globals.AgentWebServiceStub.GetCurrentSessionId()), exc);
            }
        }

        private void btnCustomerJourney_Click(object sender, EventArgs e)
        {
            displayCustomerJourneyWindow();
        }

        /// <summary>
        /// Fetches the recording URL once and stores it in vci.RecUrl, so later clicks reuse it
        /// without a web service call. The direction code passed is "I" for incoming calls and "O"
        /// for all others. An empty result is not copied, and the next click asks the service
        /// again.
        /// </summary>
        private void btnCopyRecUrl_Click(object sender, EventArgs e)
        {
            try
            {
                var vci = GetCurrentVoiceCallInformation();
                if (vci == null)
                {
                    return;
                }

                if (string.IsNullOrEmpty(vci.RecUrl))
                {
                    vci.RecUrl = Globals.AgentWebServiceStub.GetVoiceRecordingUrl(Globals.CurrentAccountId, vci.CallId, (vci.Direction == VoiceCallDirection.Incoming) ? "I" : "O");
                }
                if (!string.IsNullOrEmpty(vci.RecUrl))
                {
                    Clipboard.SetText(vci.RecUrl);
                }
            }
            catch (Exception exc)
            {
                Logging.LogEvent(string.Format("{0} Error copying recording url to clipboard", Globals.AgentWebServiceStub.GetCurrentSessionId()), exc);
            }
        }

        /// <summary>
        /// Looks up the button's name in the static `_checkableButtons` map and applies the stored
        /// configuration. A button whose name is not in the map is left unchanged.
        /// </summary>
        private static void ApplyButtonCheckState(ToolStripButton button, bool state)
        {
            CheckableItemConfiguration config;
            if (_checkableButtons.TryGetValue(button.Name, out config))
            {
                config.Apply(button, state);
            }
        }

        /// <summary>
        /// Uses the same name-keyed map as ApplyButtonCheckState, so buttons and labels share one
        /// set of names.
        /// </summary>
        private static void ApplyLabelCheckState(ToolStripLabel label, bool state)
        {
            CheckableItemConfiguration config;
            if (_checkableButtons.TryGetValue(label.Name, out config))
            {
                config.Apply(label, state);
            }
        }

        /// <summary>
        /// Maps a positional event parameter array onto incoming call information and returns null
        /// on any failure. Index 17, the queue id, is required. Index 18 (seconds waiting), index
        /// 19 (label) and index 20 (record flag, true only for "1") are optional. For example, an
        /// array of 19 items gives SecondsWaitingInQueue from [18], an empty Label and
        /// RecordConversation false. An array shorter than 18 items throws inside, and the catch
        /// returns null.
        /// </summary>
        private IncomingVoiceCallInformation createIncomingVoiceCallInfoFromCallTransferStartedEventParameters(string[] evtParams)
        {
            try
            {
                if (evtParams == null)
                {
                    throw new ArgumentNullException("evtParams");
                }

                // Parsed before the object is built, because both QueueId and the lazy loader's
                // closure use it. A non-numeric value makes the method return null.
                var queueId = int.Parse(evtParams[17]);
                return new IncomingVoiceCallInformation
                {
                    BindingId = evtParams[0],
                    CallId = evtParams[6],
                    OrgNumber = evtParams[7],
                    DstNumber = evtParams[8],
                    OrgName = evtParams[9],
                    GeoOriginationInfo = evtParams[11],
                    QueueName = evtParams[12],
                    QueuingInfo = evtParams[13],
                    CallerType = evtParams[14],
                    MainSubject = evtParams[15],
                    AgentNotes = evtParams[16],
                    RecordConversation = (evtParams.Length > 20) ? (evtParams[20] == "1") : false,
                    QueueId = queueId,
                    SecondsWaitingInQueue = (evtParams.Length > 18) ? int.Parse(evtParams[18]) : 0, // Seconds waiting in queue
                    Label = (evtParams.Length > 19) ? evtParams[19] : string.Empty,
                    QueueSettingsLazyLoader = (queueId < 0) ? null : new Lazy<VoiceQueueSettings>(delegate
                    {
                        try
                        {
                            return Globals.AgentWebServiceStub.GetVoiceQueueSettings(queueId, false);
                        }
                        catch (Exception exc)
                        {
                            Logging.LogEvent(string.Format("{0} Error getting settings for IVQ {1}", Globals.AgentWebServiceStub.GetCurrentSessionId(), queueId.ToString()), exc);
                            return null;
                        }
                    })
                };
            }
            catch (Exception exc)
            {
                Logging.LogEvent(string.Format("{0} Protocol error - Parameter set for INITIATE_CALL_TRANSFER is not valid.", Globals.AgentWebServiceStub.GetCurrentSessionId()), exc);
                return null;
            }
        }

        /// <summary>
        /// Builds outgoing call information from the event parameters and returns null on any
        /// failure. With fewer than 4 items the array is rejected. With exactly 4, only CallId from
        /// [1] is set. From 5 items on, indexes 4 to 8 are all read, so the array needs at least 9
        /// items or the catch returns null.
        /// </summary>
        private OutgoingVoiceCallInformation createOutgoingVoiceCallInfoFromCallTransferStartedEventParameters(string[] evtParams)
        {
            try
            {
                if (evtParams == null)
                {
                    throw new ArgumentNullException("evtParams");
                }

                if (evtParams.Length < 4)
                {
                    // Missing critical fields
                    throw new InvalidOperationException();
                }

                if (evtParams.Length < 5)
                {
                    // Fixed agent-initiated transfer, no queue data
                    return new OutgoingVoiceCallInformation
                    {
                        CallId = evtParams[1]
                    };
                }

                // The queue id from [4] drives both QueueId and whether a settings loader is
                // created. A negative value means no loader.
                var queueId = int.Parse(evtParams[4]);
                return new OutgoingVoiceCallInformation
                {
                    CallId = evtParams[1],
                    DstNumber = evtParams[3],
                    QueueName = evtParams[5],
                    RecordConversation = evtParams[6] == "1",
                    OrgName = evtParams[7],
                    OrgNumber = evtParams[8],
                    QueueId = queueId,
                    SecondsWaitingInQueue = 0,
                    QueueSettingsLazyLoader = (queueId < 0) ? null : new Lazy<VoiceQueueSettings>(delegate
                    {
                        try
                        {
                            return Globals.AgentWebServiceStub.GetVoiceQueueSettings(queueId, false);
                        }
                        catch (Exception exc)
                        {
                            Logging.LogEvent(string.Format("{0} Error getting settings for OVQ {1}", Globals.AgentWebServiceStub.GetCurrentSessionId(), queueId.ToString()), exc);
                            return null;
                        }
                    })
                };
            }
            catch (Exception exc)
            {
                Logging.LogEvent(string.Format("{0} Protocol error - Parameter set for INITIATE_CALL_TRANSFER is not valid.", Globals.AgentWebServiceStub.GetCurrentSessionId()), exc);
                return null;
            }
        }

        /// <summary>
        /// Reports a failed status change. The '&amp;' markers are stripped from the menu text, the
        /// failure is logged, and a message box is shown unless silently is true. For an
        /// ElsavelException the numeric code is appended. For example, "&amp;Lunch" with code 12
        /// shows "&lt;Msg569&gt;: Lunch. &lt;ErrorText&gt; 12". Any other exception shows only
        /// "&lt;Msg569&gt;: Lunch.".
        /// </summary>
        private void handleInCallStatusTransitionAttemptFailure(string activityNameFromMenu, bool silently, Exception exc)
        {
            var activityName = activityNameFromMenu.Replace("&", string.Empty);
            Logging.LogEvent(string.Format("{0} Unable to change in-call status to {1}", Globals.AgentWebServiceStub.GetCurrentSessionId(), activityName), exc);
            if (!silently)
            {
                var msg = Globals.ResourceManager.GetString("Msg569");
                var msgTitle = Globals.ResourceManager.GetString("ErrorText");
                var elsavelExc = exc as ElsavelException;
                if (elsavelExc != null)
                {
                    MessageBox.Show(
                        msg + ": " + activityName + ". " + msgTitle + " " + elsavelExc.ErrorCode.ToInt32().ToString(),
                        msgTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1);
                }
                else
                {
                    MessageBox.Show(
                        msg + ": " + activityName + ".",
                        msgTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Shows the localized "operation could not be completed" text with the numeric error code
        /// filled in. A non-empty description is added on a new line below it.
        /// </summary>
        private void displayOperationCouldNotBeCompletedMessage(ErrorCode errorCode, string description)
        {
            if (string.IsNullOrEmpty(description))
            {
                MessageBox.Show(
                    string.Format(Globals.ResourceManager.GetString("FmtOperationCouldNotBeCompleted"), errorCode.ToInt32().ToString()),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
            }
            else
            {
                MessageBox.Show(
                    string.Format(Globals.ResourceManager.GetString("FmtOperationCouldNotBeCompleted"), errorCode.ToInt32().ToString()) + System.Environment.NewLine + description,
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// True only when an email viewer is open, has mail info, and returns voicemail+ info. The
        /// &amp;&amp; chain stops before GetVoicemailPlusInfo is called on a missing viewer.
        /// </summary>
        private bool isVoiceMailPlusActive()
        {
            return ((_emailViewer != null) && (_emailViewer.MailInfo != null) && (_emailViewer.GetVoicemailPlusInfo() != null));
        }
    }
}
