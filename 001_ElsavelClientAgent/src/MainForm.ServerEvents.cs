/*
 * Handles the client side of server-driven call events: finishing pending inbound call bindings
 * and outbound dialouts, updating the current-call rich text panel and the queue status list, and
 * forwarding call and agent activity to the CRM connector. completePendingCallTransfer and
 * completePendingDialout each take the pending call held in a form field. Each then either renders
 * an RTF error message with a help link or switches the agent into on-call mode, reports the
 * outcome through the send*ToCrm helpers, and stores a history record via the settings manager.
 * Queue status messages are parsed on a background task into list items, which are then applied to
 * lvQueues on the UI thread. Each CRM helper catches and logs any exception, so a CRM failure does
 * not propagate into call handling.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Collections.Generic;
using System.Text;
using Elsavel.Common;
using ErrorCode = Elsavel.Common.ErrorCode;
using CallTransferStatus = Elsavel.Common.CallTransferStatus;
using Elsavel.Client.Common;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Client.Common.Controls;
using System.Net.NetworkInformation;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.Services;
using Elsavel.Client.Agent.VoiceCall;
using System.Deployment.Application;
using System.Security.AccessControl;
using System.Security.Principal;
using Elsavel.Client.Agent.DTOs;
using System.Web;
using System.Threading.Tasks;
using System.Runtime.Remoting.Channels;

namespace Elsavel.Client.Agent
{
    internal partial class MainForm : LocalizableForm
    {
        /// <summary>
        /// Finishes the inbound call binding held in _bindingInProgress once the server reports its
        /// result. NoError means the call reached the agent; any other code shows an error, except
        /// that a failed direct transfer is quietly cleared when IgnoreFailedDirectCallTransfer is
        /// set. Whenever a binding existed, all three outcomes fall through to the history step at
        /// the end.
        /// </summary>
        void completePendingCallTransfer(ErrorCode errorCode)
        {
            IncomingVoiceCallInformation callInProgress = null;
            // The pending binding is read and cleared under the lock, so only one caller can take
            // it; a second concurrent completion finds null, logs a warning and returns.
            // _bindingStartTick is reset to -1 together with the binding.
            lock (_completePendingCallTransferSync)
            {
                if (_bindingInProgress != null)
                {
                    callInProgress = _bindingInProgress;
                    _bindingInProgress = null;
                    _bindingStartTick = -1;
                }
            }

            // No pending binding: nothing is shown, nothing is sent to CRM and no history record
            // is added.
            if (callInProgress == null)
            {
                Logging.LogWarning(string.Format("{0} No binding information found to complete call transfer",
                    Globals.AgentWebServiceStub.GetCurrentSessionId()));
                return;
            }
            
            // Captured before any UI work so the history record's EndDate reflects when completion
            // began; the value is local clock time from DateTime.Now.
            DateTime callConnectedUtc = DateTime.Now;
            enableMyStatus(true);
            lblClock.Visible = true;
            // The control's own font family name is reused in the hand-built RTF font table, so
            // the error text matches the rest of the box.
            string originalControlFontName = txtCurrentCallInfo.Font.FontFamily.Name;
            
            if (errorCode != ErrorCode.NoError)
            {
                // The queue name is compared case-insensitively. A failed direct transfer with the
                // ignore setting on is treated as if no call arrived: call state and transfer data
                // are cleared and the info panel is hidden. Only a warning is logged and no CRM
                // event is raised on this path.
                if (string.Compare(callInProgress.QueueName, "Direct Call Transfer", true) == 0 &&
                    Globals.SettingsManager.IgnoreFailedDirectCallTransfer)
                {
                    Logging.LogWarning(string.Format("{0} Error {1} receiving call {2} via direct transfer",
                        Globals.AgentWebServiceStub.GetCurrentSessionId(), errorCode.ToInt32().ToString(),
                        callInProgress.CallId));
                    clearCallInProgress();
                    _currentInboundCallDispositionInformation = null;
                    _transferInfoData = null;
                    _parInfo = null;
                    showCurrentCallInformation(false);
                    enableMyStatus(true);
                }
                else
                {
                    Logging.LogError(string.Format("{0} Error {1} receiving call {2}",
                        Globals.AgentWebServiceStub.GetCurrentSessionId(), errorCode.ToInt32().ToString(),
                        callInProgress.CallId));
                    lblCurrentCall.Text = Globals.ResourceManager.GetString("MsgUnableToReceiveCall");

                    // Builds the RTF by hand: a header with a two-entry font table using the
                    // control's font name, then the colour table text from ColorsToRtf, then
                    // \cf1\f0\fs20, which selects colour index 1, font 0 and a size of 20
                    // half-points, that is 10 points.
                    StringBuilder sbError = new StringBuilder();
                    sbError.Append(@"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 ")
                        .Append(originalControlFontName).Append(";}{\\f1\\fswiss\\fcharset0 ")
                        .Append(originalControlFontName).Append(";}}\n")
                        .Append(ColorsToRtf(IMColors.Coral)).Append("\n")
                        .Append(@"\viewkind4\uc1\pard\cf1\f0\fs20 ");

                    // Maps the error code to a localised message. The three dial-tone failures
                    // share one message plus a second hint line, and any unlisted code falls back
                    // to FmtErrorWithCode filled with the numeric code, so a code of 42 would
                    // insert the text 42 into that format.
                    switch (errorCode)
                    {
                        case ErrorCode.CallBackErrorHungUp:
                            sbError.Append(Globals.ResourceManager.GetString("MsgCallerHungUp"));
                            break;
                        case ErrorCode.CallBackErrorUnavailable:
                            sbError.Append(Globals.ResourceManager.GetString("MsgYourStatusWasOtherThanAvailable"));
                            break;
                        case ErrorCode.DialToneErrorNoDialTone:
                        case ErrorCode.DialToneErrorNoAnswer:
                        case ErrorCode.DialToneErrorNonloudTone:
                            // The \par control word plus CRLF ends the RTF paragraph, so the hint
                            // appears on its own line below the main message.
                            sbError.Append(Globals.ResourceManager.GetString("MsgRingNoAnswer")).Append(@"\par" + "\r\n ").Append(Globals.ResourceManager.GetString("MsgPleaseMakeSurePhoneIsHooked"));
                            break;
                        case ErrorCode.DialToneErrorBusy:
                            sbError.Append(Globals.ResourceManager.GetString("Msg344")).Append(@"\par" + "\r\n ").Append(Globals.ResourceManager.GetString("MsgPleaseMakeSurePhoneIsHooked"));
                            break;
                        default:
                            sbError.AppendFormat(Globals.ResourceManager.GetString("FmtErrorWithCode"),
                                errorCode.ToInt32().ToString());
                            break;
                    }
                    
                    enterNotSetMode("Binding completion error", false);

                    sbError.Append(@"\par" + "\r\n ");
                    // setRtfText also removes child controls, so a link left from an earlier error
                    // is dropped before the new one is added. appendLinkToErrorDescription places
                    // its label from the current text length, so it has to run after the text is
                    // set.
                    setRtfText(txtCurrentCallInfo, sbError.ToString());
                    appendLinkToErrorDescription(txtCurrentCallInfo, errorCode);
                    showCurrentCallInformation(true);
                    _currentInboundCallDispositionInformation = null;
                    _transferInfoData = null;
                    _parInfo = null;

                    // Connected = false makes sendIncomingCallCompletedToCrm raise the
                    // disconnected event rather than the connected one for this failed binding.
                    callInProgress.Connected = false;
                    sendIncomingCallCompletedToCrm(callInProgress);
                }
            }
            else
            {
                lblCurrentCall.Text = Globals.ResourceManager.GetString("LabelCurrentCallInformation");
                // Success path: the call is stored as the current inbound call before the agent
                // enters busy-on-call mode and the call management controls are shown.
                _currentInboundCallInformation = callInProgress;
                enterBusyOnCallMode();

                // The screen-pop action is invoked once and then cleared, so it cannot fire a
                // second time for the same call object.
                if (callInProgress.ScreenPopActionWhenOnCall != null)
                {
                    callInProgress.ScreenPopActionWhenOnCall();
                    callInProgress.ScreenPopActionWhenOnCall = null;
                }

                // Recording is keyed by the call id and work item type, with Guid.Empty passed as
                // the last argument.
                startScreenRecording(callInProgress.CallId, WorkItemType.IncomingVoiceCall, Guid.Empty);

                // _currentInCallStatus is read after enterBusyOnCallMode and logged as its integer
                // value together with the call id.
                Logging.LogEvent(string.Format("{0} In-call status changed to {1}. Inbound call Id: {2}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), (int)_currentInCallStatus,
                    callInProgress.CallId));

                showCallManagementControls(true);

                // The previous-call summary is optional: any exception is logged and replaced by
                // an error message in the panel, and the routing lookup and CRM notification below
                // still run.
                try
                {
                    if (Globals.SettingsManager.DisplaySummaryFromPrevVoiceCallEnabled)
                    {
                        displayPreviousCallSummaryInfo(callInProgress.CallId);
                    }
                }
                catch (Exception e)
                {
                    Logging.LogWarning(string.Format("{0} Error displaying previous call summary info. {1}",
                        Globals.AgentWebServiceStub.GetCurrentSessionId(), e.Message));
                    
                    displayPreviousCallSummaryError(Globals.ResourceManager.GetString("PreviousTranscriptErrorMsg"));
                }

                startGettingInboundCallPreferredAgentRoutingInfo(callInProgress.CallId);

                // Marking the call connected makes the CRM helper raise the connected event,
                // fetching a recording URL first if the call has none yet.
                callInProgress.Connected = true;
                sendIncomingCallCompletedToCrm(callInProgress);
            }

            // History is written for success and error outcomes alike; ErrorCode tells them apart.
            // The caller fields map as ANI from OrgNumber, CallerId from OrgName and DNIS from
            // DstNumber, and QueueName goes into ServiceType. A failure here is only logged as a
            // warning.
            try
            {
                CompletedPhoneCallBindingInfo completedPhoneCallBindingInfo = new CompletedPhoneCallBindingInfo()
                {
                    BindingId = callInProgress.BindingId,
                    SessionId = Globals.AgentWebServiceStub.CurrentSession.SessionId,
                    PhoneExt = Globals.AgentWebServiceStub.CurrentSession.PhoneExt,
                    CallId = callInProgress.CallId,
                    ANI = callInProgress.OrgNumber,
                    CallerId = callInProgress.OrgName,
                    DNIS = callInProgress.DstNumber,
                    ServiceType = callInProgress.QueueName,
                    StartDate = callInProgress.StartDate,
                    EndDate = callConnectedUtc,
                    ErrorCode = errorCode
                };

                Globals.SettingsManager.AddToInboundCallHistory(completedPhoneCallBindingInfo);
            }
            catch (Exception e)
            {
                Logging.LogWarning(string.Format("{0} Error updating history of received calls. {1}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), e.Message));
            }
        }

        /// <summary>
        /// Sends the signed-in event only when a session exists; with CrmConnectorManager null the
        /// ?. call sends nothing. Any exception is logged as a warning and not rethrown.
        /// </summary>
        private void sendSignedInEventToCrm()
        {
            try
            {
                SessionInfo si = Globals.AgentWebServiceStub.CurrentSession;
                if (si != null)
                {
                    Globals.CrmConnectorManager?.RaiseSignedInEvent(si.SessionId, si.Username, si.PhoneExt);
                }
            }
            catch (Exception e)
            {
                Logging.LogWarning(string.Format("{0} Error sending signed-in event to CRM. {1}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), e.Message));
            }
        }

        /// <summary>
        /// Forwards an agent activity change to CRM with the session id and user name read from
        /// CurrentSession. Any exception, whether from reading the session or from raising the
        /// event, is caught and logged as a warning.
        /// </summary>
        private void sendActivityChangedEventToCrm(CallTransferStatus activity, string changeReason, int availabilityCode)
        {
            try
            {
                Globals.CrmConnectorManager?.RaiseActivityChangedEvent(
                    Globals.AgentWebServiceStub.CurrentSession.SessionId, 
                    Globals.AgentWebServiceStub.CurrentSession.Username, activity, changeReason, availabilityCode);
            }
            catch (Exception e)
            {
                Logging.LogWarning(string.Format("{0} Error sending activity changed event to CRM. {1}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), e.Message));
            }
        }

        /// <summary>
        /// Reads only the session id through GetCurrentSessionId and hands the call information and
        /// the IVR data string to the connector as they are.
        /// </summary>
        private void sendRingingEventToCrm(IncomingVoiceCallInformation vci, string ivrData)
        {
            try
            {

                Globals.CrmConnectorManager?.RaiseCallRingingEvent(Globals.AgentWebServiceStub.GetCurrentSessionId(), vci, ivrData);
            }
            catch (Exception e)
            {
                Logging.LogWarning(string.Format("{0} Error sending ringing event to CRM. {1}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), e.Message));
            }
        }

        /// <summary>
        /// Reports the end of an inbound binding to CRM: a connected call raises the connected
        /// event with a recording URL, otherwise a disconnected event is raised. Returning early
        /// when there is no call or no connector also skips the web service request for the URL.
        /// </summary>
        private void sendIncomingCallCompletedToCrm(IncomingVoiceCallInformation vci)
        {
            try
            {

                if (vci == null || Globals.CrmConnectorManager == null)
                    return;

                if (vci.Connected)
                {
                    // The recording URL is requested only when the call has none and is then kept
                    // in RecUrl, so later calls reuse it. The inbound path passes "I" as the kind
                    // argument; the outbound helper passes "O".
                    if (string.IsNullOrEmpty(vci.RecUrl))
                    {
                        vci.RecUrl = Globals.AgentWebServiceStub.GetVoiceRecordingUrl(Globals.CurrentAccountId, vci.CallId, "I");
                    }
                    Globals.CrmConnectorManager.RaiseCallConnectedEvent(Globals.AgentWebServiceStub.CurrentSession.SessionId, Globals.AgentWebServiceStub.CurrentSession.Username,
                                                                    Globals.AgentWebServiceStub.CurrentSession.PhoneExt, vci, vci.RecUrl);
                }
                else
                {
                    Globals.CrmConnectorManager.RaiseCallDisconnectedEvent(Globals.AgentWebServiceStub.CurrentSession.SessionId, Globals.AgentWebServiceStub.CurrentSession.Username,
                                                                    Globals.AgentWebServiceStub.CurrentSession.PhoneExt, vci);
                }
            }
            catch (Exception e)
            {
                Logging.LogWarning(string.Format("{0} Error sending incoming call connected event to CRM. {1}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), e.Message));
            }
        }

        /// <summary>
        /// Raises the dialing event for an outbound call; a null call is ignored and any exception
        /// is logged as a warning.
        /// </summary>
        private void sendDialingEventToCrm(OutgoingVoiceCallInformation vci)
        {
            try
            {
                if (vci == null)
                    return;

                Globals.CrmConnectorManager?.RaiseDialingEvent(Globals.AgentWebServiceStub.GetCurrentSessionId(), vci);
            }
            catch (Exception e)
            {
                Logging.LogWarning(string.Format("{0} Error sending on dialing completed event to CRM. {1}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), e.Message));
            }
        }

        /// <summary>
        /// Outbound counterpart of sendIncomingCallCompletedToCrm. It does not return early when
        /// the connector is null, so a connected call still requests its recording URL even though
        /// the ?. call then sends nothing.
        /// </summary>
        private void sendDialCompletedEventToCrm(OutgoingVoiceCallInformation vci)
        {
            try
            {

                if (vci == null)
                    return;

                if (vci.Connected)
                {
                    if (string.IsNullOrEmpty(vci.RecUrl))
                    {
                        vci.RecUrl = Globals.AgentWebServiceStub.GetVoiceRecordingUrl(Globals.CurrentAccountId, vci.CallId, "O");
                    }
                    Globals.CrmConnectorManager?.RaiseCallConnectedEvent(Globals.AgentWebServiceStub.GetCurrentSessionId(), Globals.AgentWebServiceStub.CurrentSession.Username,
                                                                    Globals.AgentWebServiceStub.CurrentSession.PhoneExt, vci, vci.RecUrl);
                }
                else
                {
                    Globals.CrmConnectorManager?.RaiseCallDisconnectedEvent(Globals.AgentWebServiceStub.CurrentSession.SessionId, Globals.AgentWebServiceStub.CurrentSession.Username,
                                                                    Globals.AgentWebServiceStub.CurrentSession.PhoneExt, vci);
                }
            }
            catch (Exception e)
            {
                Logging.LogWarning(string.Format("{0} Error sending outgoing call connected event to CRM. {1}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), e.Message));
            }
        }

        /// <summary>
        /// Sends a disconnected event for the given call with the session id, user name and
        /// extension; a null call is ignored and any exception is logged as a warning.
        /// </summary>
        private void sendOnCallDisconnectedEventToCrm(VoiceCallInformation vci)
        {
            try
            {
                if (vci == null)
                    return;

                Globals.CrmConnectorManager?.RaiseCallDisconnectedEvent(Globals.AgentWebServiceStub.CurrentSession.SessionId, Globals.AgentWebServiceStub.CurrentSession.Username,
                                                                Globals.AgentWebServiceStub.CurrentSession.PhoneExt, vci);
            }
            catch (Exception e)
            {
                Logging.LogWarning(string.Format("{0} Error sending call disconnected event to CRM. {1}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), e.Message));
            }
        }
        
        /// <summary>
        /// Marshals to the UI thread, then splices rtfText in just before the last closing brace of
        /// the control's current RTF, so the fragment ends up inside the outer RTF group. For a
        /// document ending in "Hello}", the fragment lands between "Hello" and "}". The fragment is
        /// treated as RTF markup, so braces and backslashes in it are interpreted rather than
        /// shown.
        /// </summary>
        private void appendRTFTextToCurrentCallInfoControl(string rtfText)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => appendRTFTextToCurrentCallInfoControl(rtfText)));
                return;
            }
            string originalRtf = txtCurrentCallInfo.Rtf;
            int lastClosingCurlyBrace = originalRtf.LastIndexOf('}');
            string newRtf = originalRtf.Insert(lastClosingCurlyBrace, rtfText);
            txtCurrentCallInfo.Rtf = newRtf;
        }

        /// <summary>
        /// These overloads default to black text and regular style; with an empty string, only the
        /// line break is written.
        /// </summary>
        private void appendLineToCurrentCallInfoControl()
        {
            appendLineToCurrentCallInfoControl(string.Empty, Color.Black, FontStyle.Regular);
        }

        private void appendLineToCurrentCallInfoControl(string text)
        {
            appendLineToCurrentCallInfoControl(text, Color.Black, FontStyle.Regular);
        }

        private void appendLineToCurrentCallInfoControl(string text, Color color)
        {
            appendLineToCurrentCallInfoControl(text, color, FontStyle.Regular);
        }

        private void appendLineToCurrentCallInfoControl(string text, FontStyle fontStyle)
        {
            appendLineToCurrentCallInfoControl(text, Color.Black, fontStyle);
        }

        /// <summary>
        /// Appends text at the end of the box in the given colour and style, followed by a newline,
        /// re-invoking itself on the UI thread when called from another thread. Setting
        /// SelectionStart to TextLength collapses the selection at the end, so assigning
        /// SelectedText inserts there instead of replacing existing text.
        /// </summary>
        private void appendLineToCurrentCallInfoControl(string text, Color color, FontStyle fontStyle)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => appendLineToCurrentCallInfoControl(text, color, fontStyle)));
                return;
            }

            if (!string.IsNullOrEmpty(text))
            {
                Font oldSelectionFont = null;
                Font oldRtfFont = txtCurrentCallInfo.SelectionFont;

                // A styled font is created only when the style differs. It is restored after
                // the text is written (not disposed: the written text keeps using it), while the colour is left as set.
                if (txtCurrentCallInfo.SelectionFont.Style != fontStyle)
                {
                    oldSelectionFont = new Font(txtCurrentCallInfo.SelectionFont, fontStyle);
                    txtCurrentCallInfo.SelectionFont = oldSelectionFont;
                }

                // The colour and caret are set before SelectedText is assigned, so the inserted
                // text takes this colour and, when set above, the styled font.
                txtCurrentCallInfo.SelectionColor = color;
                txtCurrentCallInfo.SelectionStart = txtCurrentCallInfo.TextLength;
                txtCurrentCallInfo.SelectedText = text;
                if (oldSelectionFont != null)
                {
                    txtCurrentCallInfo.SelectionFont = oldRtfFont;
                }
            }

            // The newline is written at the end whether or not text was given; when text was
            // written, it uses the restored original font.
            txtCurrentCallInfo.SelectionStart = txtCurrentCallInfo.TextLength;
            txtCurrentCallInfo.SelectedText = "\n";
        }

        /// <summary>
        /// Clearing child controls first removes link labels added by appendLinkToErrorDescription.
        /// Those labels are not part of the RTF, so they would otherwise stay where the old text
        /// placed them.
        /// </summary>
        private void setRtfText(RichTextBox control, string text)
        {
            control.Controls.Clear();
            control.Rtf = text;
        }

        /// <summary>
        /// Adds a link label as a child control of the box at x 0 and at the y position of the end
        /// of the text. The error code goes into Tag as an int, which additionalErrorInfoLink_Click
        /// casts back. Because its position comes from the current text end, it must be added after
        /// the text is set.
        /// </summary>
        private void appendLinkToErrorDescription(RichTextBox container, ErrorCode errorCode)
        {
            Point textEndPosn = container.GetPositionFromCharIndex(container.TextLength);

            LinkLabel ll = new LinkLabel()
            {
                LinkBehavior = LinkBehavior.NeverUnderline,
                TextAlign = ContentAlignment.MiddleLeft,
                Tag = errorCode.ToInt32(),
                Location = new Point(0, textEndPosn.Y),
                Text = Globals.ResourceManager.GetString("Msg342"),
                AutoSize = true,
                ForeColor = Elsavel.Client.Common.UserControls.IM.IMColors.Cerulean,
                LinkColor = Elsavel.Client.Common.UserControls.IM.IMColors.Cerulean,
                VisitedLinkColor = Elsavel.Client.Common.UserControls.IM.IMColors.Cerulean,
            };
            ll.Click += additionalErrorInfoLink_Click;

            container.Controls.Add(ll);
        }

        /// <summary>
        /// Shows a dialog describing the error code stored in the clicked link's Tag, asking the
        /// web service for a description in the current UI culture. When the service returns null,
        /// a resource message with format id 1 is shown instead. If anything throws before the Tag
        /// is read, errCode is still -1 in the log entry.
        /// </summary>
        private void additionalErrorInfoLink_Click(object sender, EventArgs e)
        {
            int errCode = -1;
            try
            {
                if (sender is LinkLabel errLinkLabel)
                {
                    using (var errorDescInfoForm = new ErrorDescriptionInfoForm())
                    {
                        errCode = (int)errLinkLabel.Tag;
                        string culture = Thread.CurrentThread.CurrentUICulture.Name;
                        var ei = Globals.AgentWebServiceStub.GetErrorCodeDescriptionInfo(errCode, culture);

                        if (ei != null)
                        {
                            errorDescInfoForm.SetErrorDescription(errCode, ei.Description, ei.DescriptionFormatId);
                        }
                        else
                        {
                            errorDescInfoForm.SetErrorDescription(errCode,
                                Globals.ResourceManager.GetString("Msg197"), 1);
                        }

                        internalShowDialog(errorDescInfoForm);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(
                    string.Format("{0} Error getting detailed information about error code {1}",
                        Globals.AgentWebServiceStub.GetCurrentSessionId(), errCode),
                    ex);
            }
        }

        /// <summary>
        /// Finishes the outbound dialout held in _dialoutInProgress. It records history first, then
        /// either shows an error message or switches to on-call mode, notifying CRM and TAPI on
        /// both paths, and finally clears the pending dialout fields.
        /// </summary>
        private void completePendingDialout(ErrorCode errorCode)
        {
            OutgoingVoiceCallInformation dialoutInProgress = _dialoutInProgress;
            DateTime dialoutCompletedUtc = DateTime.Now;
            enableMyStatus(true);
            
            lblCurrentCall.Text = Globals.ResourceManager.GetString("LabelCurrentCallInformation");

            try
            {
                // History rule: an empty destination is stored with a resource string in place of
                // the number; a destination that both starts and ends with '$' is not recorded;
                // anything else is stored as dialled. For example, "$123$" and a lone "$" are
                // skipped, while "$123" and "5550100" are recorded.
                if (dialoutInProgress != null)
                {
                    if (string.IsNullOrEmpty(dialoutInProgress.DstNumber))
                    {
                        CompletedDialoutInfo dialoutInfo = new CompletedDialoutInfo()
                        {
                            DialoutId = dialoutInProgress.CallId,
                            SessionId = Globals.AgentWebServiceStub.CurrentSession.SessionId,
                            PhoneExt = Globals.AgentWebServiceStub.CurrentSession.PhoneExt,
                            ANI = dialoutInProgress.OrgName,
                            PhoneNumber = Globals.ResourceManager.GetString("Msg538"),
                            StartDate = dialoutInProgress.StartDate,
                            EndDate = dialoutCompletedUtc,
                            ErrorCode = errorCode
                        };

                        Globals.SettingsManager.AddToOutboundCallHistory(dialoutInfo);
                    }
                    else if (dialoutInProgress.DstNumber[0] != '$' || dialoutInProgress.DstNumber[dialoutInProgress.DstNumber.Length - 1] != '$')
                    {
                        CompletedDialoutInfo dialoutInfo = new CompletedDialoutInfo()
                        {
                            DialoutId = dialoutInProgress.CallId,
                            SessionId = Globals.AgentWebServiceStub.CurrentSession.SessionId,
                            PhoneExt = Globals.AgentWebServiceStub.CurrentSession.PhoneExt,
                            ANI = dialoutInProgress.OrgName,
                            PhoneNumber = dialoutInProgress.DstNumber,
                            StartDate = dialoutInProgress.StartDate,
                            EndDate = dialoutCompletedUtc,
                            ErrorCode = errorCode
                        };

                        Globals.SettingsManager.AddToOutboundCallHistory(dialoutInfo);
                    }
                }
            }
            catch (Exception e)
            {
                Logging.LogWarning(string.Format("{0} Error updating history of dial outs. {1}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), e.Message));
            }

            string originalControlFontName = txtCurrentCallInfo.Font.FontFamily.Name;

            if (errorCode != ErrorCode.NoError)
            {
                sendDialCompletedEventToCrm(dialoutInProgress);
                // The TAPI notification runs as a separate task, so this method does not wait for
                // it; PreferFairness only asks the scheduler to run earlier-queued tasks first.
                Task.Factory.StartNew(() => { notifyTapiDialoutCompletion(false); }, TaskCreationOptions.PreferFairness);

                // The header and \cf1\f0\fs20 match the inbound error path; here the message is
                // followed by two paragraph breaks and \cf0\b0\f1\fs20\par}, which switches to
                // colour 0, turns bold off, selects font 1, and closes the RTF group.
                StringBuilder sbError = new StringBuilder()
                    .Append(@"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 ")
                    .Append(originalControlFontName).Append(";}{\\f1\\fswiss\\fcharset0 ")
                    .Append(originalControlFontName).Append(";}}\n")
                    .Append(ColorsToRtf(IMColors.Coral)).Append("\n")
                    .Append(@"\viewkind4\uc1\pard\cf1\f0\fs20 ");

                string strError = string.Empty;
                switch (errorCode)
                {
                    case ErrorCode.DialToneErrorBusy:
                        strError = Globals.ResourceManager.GetString("Msg346");
                        break;
                    case ErrorCode.DialToneErrorNoAnswer:
                    case ErrorCode.DialToneErrorNonloudTone :
                        strError = Globals.ResourceManager.GetString("Msg347");
                        break;
                    case ErrorCode.DialToneErrorNoDialTone:
                        strError = Globals.ResourceManager.GetString("Msg348");
                        break;
                    case ErrorCode.CallBackErrorUnavailable:
                        // The busy-dialing-out button caption is inserted into the message with
                        // '&' removed, since '&' marks the mnemonic key in WinForms control text.
                        strError = string.Format(Globals.ResourceManager.GetString("Msg349"), btnInCallStatusBusyDialingOut.Text.Replace("&", string.Empty));
                        break;
                    case ErrorCode.CallBackErrorAgentNotPhoneAssigned:
                        strError = Globals.ResourceManager.GetString("Msg350");
                        break;
                    case ErrorCode.CallBackErrorHungUp:
                        strError = Globals.ResourceManager.GetString("Msg351");
                        break;
                    case ErrorCode.DateTimeOutOfRange:
                        strError = Globals.ResourceManager.GetString("Msg352");
                        break;
                    case ErrorCode.CallbackProhibitsRingbackOnBusy :
                        strError = Globals.ResourceManager.GetString("Msg353");
                        break;
                    default:
                        // Any code not listed above is formatted into Msg354 as its numeric value.
                        strError = string.Format(Globals.ResourceManager.GetString("Msg354"), errorCode.ToInt32());
                        break;
                }

                enterNotSetMode("Dialout completion error", false);
                sbError.Append(strError).Append(@"\par" + "\r\n ")
                    .Append(@"\par" + "\r\n ")
                    .Append(@" \cf0\b0\f1\fs20\par}");

                setRtfText(txtCurrentCallInfo, sbError.ToString());
                appendLinkToErrorDescription(txtCurrentCallInfo, errorCode);
                showCurrentCallInformation(true);

                Logging.LogError(string.Format("{0} Error dialing out. {1}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), strError));
            }
            else
            {
                // Success: the dialout becomes the current outbound call and is marked connected
                // before the CRM call, so sendDialCompletedEventToCrm raises the connected event
                // with a recording URL.
                _currentOutboundCallInformation = dialoutInProgress;
                dialoutInProgress.Connected = true;
                sendDialCompletedEventToCrm(dialoutInProgress);
                Task.Factory.StartNew(() => { notifyTapiDialoutCompletion(true); }, TaskCreationOptions.PreferFairness);
                
                enterBusyOnCallMode();
                startScreenRecording(dialoutInProgress.CallId, WorkItemType.OutgoingVoiceCall, Guid.Empty);
                
                Logging.LogEvent(string.Format("{0} In-call status changed to {1}. Dialout Id: {2}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), (int)_currentInCallStatus,
                    dialoutInProgress.CallId));

                // The three strings stay empty unless parseDialoutExtraInfo fills them from the
                // extra info of a server-initiated dialout. getPrintableDialoutInfo receives 11
                // for agent dialouts and for server dialouts without TrnName, 12 for AUTODIAL and
                // 13 for CALLBACK, both matched case-insensitively. For any other TrnName, the
                // panel text is left as it was.
                string tId = string.Empty;
                string nn = string.Empty;
                string un = string.Empty;
                
                // For an agent dialout, the last argument is "Id: " plus the call id when
                // ShowDialoutIdOnConnected is set, and empty otherwise; server dialouts pass the
                // un value parsed from the extra info.
                if (_serverInitiatedDialoutInfo == null)
                {
                    setRtfText(txtCurrentCallInfo,
                        getPrintableDialoutInfo(11,
                            dialoutInProgress.GetDestination(), tId, nn,
                            Globals.SettingsManager.ShowDialoutIdOnConnected
                                ? $"Id: {dialoutInProgress.CallId}"
                                : string.Empty));
                }
                else if (string.IsNullOrEmpty(_serverInitiatedDialoutInfo.TrnName))
                {
                    parseDialoutExtraInfo(_serverInitiatedDialoutInfo.ExtraInfo, out tId, out nn, out un);
                    setRtfText(txtCurrentCallInfo,
                        getPrintableDialoutInfo(11,
                            dialoutInProgress.GetDestination(), tId, nn, un));
                }
                else if (string.Compare(_serverInitiatedDialoutInfo.TrnName,
                    "AUTODIAL", true) == 0)
                {
                    parseDialoutExtraInfo(_serverInitiatedDialoutInfo.ExtraInfo, out tId, out nn, out un);
                    setRtfText(txtCurrentCallInfo,
                        getPrintableDialoutInfo(12,
                            dialoutInProgress.GetDestination(), tId, nn, un));
                }
                else if (string.Compare(_serverInitiatedDialoutInfo.TrnName,
                    "CALLBACK", true) == 0)
                {
                    parseDialoutExtraInfo(_serverInitiatedDialoutInfo.ExtraInfo, out tId, out nn, out un);
                    setRtfText(txtCurrentCallInfo,
                        getPrintableDialoutInfo(13,
                            dialoutInProgress.GetDestination(), tId, nn, un));
                }

                showCallManagementControls(true);

                // The disposition step runs only when the setting is on and the outgoing-call
                // disposition mode is not Hidden. It is posted with BeginInvoke, so it runs from
                // the message loop after this method has returned.
                if (Globals.SettingsManager.ShowDialOutDispositionWhenOnCall && Globals.AgentWebServiceStub.GetCurrentItemDispositionMode(FilterType.OutgoingCall)!= ItemDispositionMode.Hidden)
                {
                    BeginInvoke((MethodInvoker) (() =>
                    {
                        completeCallDisposition();
                    }));
                }
            }

            // The pending dialout and its request start tick are cleared on both outcomes, with
            // the tick reset to -1.
            _dialoutInProgress = null;
            _currentDialoutRequestStartTick = -1;
        }

        /// <summary>
        /// Records that a queue status update arrived and when (in UTC), schedules the list refresh
        /// on the UI thread with BeginInvoke, and returns without waiting for it. Only the first
        /// request parameter is used; null or empty parameters skip the refresh but still update
        /// both fields. The result is null when no response is required, otherwise
        /// TcpRequestProcessedSuccessfullyResponse.
        /// </summary>
        private string[] processQueueStatusUpdate(string[] requestParameters, bool responseRequired)
        {
            _receivedQueuesStatusUpdateOnce = true;
            _lastQueuesStatusUpdateUtc = DateTime.UtcNow;
            
            if (requestParameters != null && requestParameters.Length != 0)
            {
                BeginInvoke((MethodInvoker) (async () =>
                {
                    await updateQueuesStatusView(requestParameters[0]);
                }));
            }

            if (!responseRequired)
            {
                return null;
            }

            return TcpRequestProcessedSuccessfullyResponse;
        }

        /// <summary>
        /// Parses on a background task, then continues on the UI thread after the await and
        /// replaces all list items inside BeginUpdate and EndUpdate, so the list repaints once. The
        /// finally keeps EndUpdate paired even if adding or sorting throws. The saved sort column
        /// and direction are applied after the items are added in message order. Any exception is
        /// logged and the method returns normally.
        /// </summary>
        private async Task updateQueuesStatusView(string queuesBlock)
        {
            try
            {
                var items = await getQueueStatusItemsFromQueueStatusBlockAsync(queuesBlock);
                lvQueues.BeginUpdate();
                try
                {
                    lvQueues.Items.Clear();
                    if (items != null)
                    {
                        foreach (var item in items)
                        {
                            lvQueues.Items.Add(item);
                        }
                    }
                    updateSuspendedEmailsIndicator();
                    lvQueues.SortByColumn(_queuesViewSortColumnIndex,
                        _queuesViewSortColumnSortDirection);
                }
                finally
                {
                    lvQueues.EndUpdate();
                }
            }
            catch (Exception e)
            {
                Logging.LogEvent(
                    string.Format("{0} Error processing queue status notification.",
                        Globals.AgentWebServiceStub.GetCurrentSessionId()), e);
            }
        }

        /// <summary>
        /// Parses the status block into one GLItem per queue line. Lines end at any
        /// QueueStatusUpdateMsg_LineSeparators character, and fields within a line end at
        /// QueueStatusUpdateMsg_ItemSeparators. Eleven fields are read in order: one kept in Tag,
        /// the name, one skipped, the max idle time text, the current idle value, the permissible
        /// idle, the allowed wait, the permissible wait, the type, the workload, and the skill
        /// level.
        /// </summary>
        private async Task<List<GLItem>> getQueueStatusItemsFromQueueStatusBlockAsync(string queuesBlock)
        {
            return await Task.Factory.StartNew(() =>
            {
                // Items are added to result before their fields are parsed, so when parsing fails
                // partway, the items built so far are returned, including the partly filled one.
                List<GLItem> result = new List<GLItem>();

                try
                {
                    // The loop runs only while a line separator lies beyond the line start. A
                    // block that has no line separator or starts with one gives no items, and a
                    // null block throws inside the try and yields an empty list.
                    int lineStartIndex = 0;
                    int lineEndIndex = queuesBlock.IndexOfAny(QueueStatusUpdateMsg_LineSeparators);

                    while (lineStartIndex < lineEndIndex)
                    {
                        GLItem glItem = new GLItem(lvQueues);
                        result.Add(glItem);
                        GLSubItem qNameItem = new GLSubItem()
                        {
                            ForceText = true
                        };
                        glItem.SubItems.Add(qNameItem);
                        GLSubItem qTypeItem = new GLSubItem()
                        {
                            ForceText = true
                        };
                        glItem.SubItems.Add(qTypeItem);
                        GLSubItem maxIdleTimeItem = new GLSubItem()
                        {
                            ForceText = true
                        };
                        glItem.SubItems.Add(maxIdleTimeItem);
                        GLSubItem longestWaitTimeItem = new GLSubItem()
                        {
                            ForceText = true
                        };
                        glItem.SubItems.Add(longestWaitTimeItem);
                        GLSubItem workloadItem = new GLSubItem()
                        {
                            ForceText = true
                        };
                        glItem.SubItems.Add(workloadItem);
                        GLSubItem skillLevelItem = new GLSubItem()
                        {
                            ForceText = true
                        };
                        glItem.SubItems.Add(skillLevelItem);

                        // Each field is read by finding the next item separator from fromIndex and
                        // taking the text in between; fromIndex then moves past that separator.
                        // When a separator is missing, IndexOfAny returns -1 and Substring throws,
                        // which ends the parse.
                        int fromIndex = lineStartIndex;
                        int toIndex = queuesBlock.IndexOfAny(QueueStatusUpdateMsg_ItemSeparators, fromIndex);
                        glItem.Tag = queuesBlock.Substring(fromIndex, toIndex - fromIndex);

                        fromIndex = toIndex + 1;
                        toIndex = queuesBlock.IndexOfAny(QueueStatusUpdateMsg_ItemSeparators, fromIndex);
                        qNameItem.Text = queuesBlock.Substring(fromIndex, toIndex - fromIndex);

                        // This field is stepped over: the index moves past it without its text
                        // being stored anywhere.
                        fromIndex = toIndex + 1;
                        toIndex = queuesBlock.IndexOfAny(QueueStatusUpdateMsg_ItemSeparators,
                            fromIndex);

                        fromIndex = toIndex + 1;
                        toIndex = queuesBlock.IndexOfAny(QueueStatusUpdateMsg_ItemSeparators,
                            fromIndex);
                        maxIdleTimeItem.Text = queuesBlock.Substring(fromIndex, toIndex - fromIndex);

                        fromIndex = toIndex + 1;
                        toIndex = queuesBlock.IndexOfAny(QueueStatusUpdateMsg_ItemSeparators,
                            fromIndex);
                        // The integer fields use int.Parse with the current culture; non-numeric
                        // text throws and stops the parse at this line. This value is shown
                        // through FormatInterval and also drives the colour choice below.
                        int maxCurrentIdleTime = int.Parse(queuesBlock.Substring(fromIndex, toIndex - fromIndex));
                        longestWaitTimeItem.Text =
                            FormatInterval(maxCurrentIdleTime);

                        fromIndex = toIndex + 1;
                        toIndex = queuesBlock.IndexOfAny(QueueStatusUpdateMsg_ItemSeparators,
                            fromIndex);
                        int maxPermissibleIdleTime = int.Parse(queuesBlock.Substring(fromIndex, toIndex - fromIndex));

                        fromIndex = toIndex + 1;
                        toIndex = queuesBlock.IndexOfAny(QueueStatusUpdateMsg_ItemSeparators,
                            fromIndex);
                        int maxAllowedWaitTime = int.Parse(queuesBlock.Substring(fromIndex, toIndex - fromIndex));

                        fromIndex = toIndex + 1;
                        toIndex = queuesBlock.IndexOfAny(QueueStatusUpdateMsg_ItemSeparators,
                            fromIndex);
                        int maxPermissibleWaitTime = int.Parse(queuesBlock.Substring(fromIndex, toIndex - fromIndex));

                        fromIndex = toIndex + 1;
                        toIndex = queuesBlock.IndexOfAny(QueueStatusUpdateMsg_ItemSeparators,
                            fromIndex);
                        string qType = queuesBlock.Substring(fromIndex, toIndex - fromIndex);
                        // Type codes ivr and email, in any case, are shown with the localised
                        // labels; any other code is shown as received.
                        if (string.Compare(qType, "ivr", true) == 0)
                        {
                            qTypeItem.Text = _voiceQueueTypeText;
                        }
                        else if (string.Compare(qType, "email", true) == 0)
                        {
                            qTypeItem.Text = _emailQueueTypeText;
                        }
                        else
                        {
                            qTypeItem.Text = qType;
                        }

                        fromIndex = toIndex + 1;
                        toIndex = queuesBlock.IndexOfAny(QueueStatusUpdateMsg_ItemSeparators,
                            fromIndex);
                        workloadItem.Text = queuesBlock.Substring(fromIndex, toIndex - fromIndex);

                        fromIndex = toIndex + 1;
                        // The last field of a line ends at a line separator rather than an item
                        // separator.
                        toIndex = queuesBlock.IndexOfAny(QueueStatusUpdateMsg_LineSeparators,
                            fromIndex);
                        skillLevelItem.Text = queuesBlock.Substring(fromIndex, toIndex - fromIndex);

                        // The colour tests are checked in order: a value of 0 or less is idle, a
                        // value above the permissible wait is poor, a value above the allowed wait
                        // or the permissible idle needs attention, and anything else is healthy.
                        // With current 90, permissible idle 60, allowed wait 120 and permissible
                        // wait 300, the result is attention, since 90 > 60.
                        if (maxCurrentIdleTime <= 0)
                        {
                            glItem.ForeColor = Globals.SettingsManager.IdleQueueColor;
                        }
                        else if (maxCurrentIdleTime > maxPermissibleWaitTime)
                        {
                            glItem.ForeColor = Globals.SettingsManager.PoorQueueColor;
                        }
                        else if (maxCurrentIdleTime > maxAllowedWaitTime || maxCurrentIdleTime > maxPermissibleIdleTime)
                        {
                            glItem.ForeColor = Globals.SettingsManager.AttentionQueueColor;
                        }
                        else
                        {
                            glItem.ForeColor = Globals.SettingsManager.HealthyQueueColor;
                        }

                        // The next line starts just after the separator that ended this one. If
                        // the next character is also a line separator, lineEndIndex equals
                        // lineStartIndex and the loop condition ends parsing there.
                        lineStartIndex = lineEndIndex + 1;
                        lineEndIndex = queuesBlock.IndexOfAny(QueueStatusUpdateMsg_LineSeparators, lineStartIndex);

                        if (lineEndIndex < 0)
                        {
                            break; // unlikely but in case there is no line separator after the last queue status block
                        }
                    }
                }
                catch (Exception e)
                {
                    Logging.LogEvent(
                        string.Format("{0} Error processing queue status notification.",
                            Globals.AgentWebServiceStub.GetCurrentSessionId()), e);
                }

                // The list is returned as the task's result, so the awaiting caller may receive a
                // partial list after a logged parse error.
                return result;
            }, TaskCreationOptions.PreferFairness);
        }
    }
}
