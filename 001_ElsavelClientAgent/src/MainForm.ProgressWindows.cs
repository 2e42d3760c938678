/*
 * Builds the windows and labels the main form shows while an agent manages a call. Two factory
 * methods each create a ControlledTransferConfirmationForm, one for a warm transfer and one for
 * adding a third party, read the queue's on-hold threshold, and attach handlers that turn the
 * form's audio-switching, complete and abort requests into web-service calls. Each handler maps
 * the returned error code to an AttemptResult that it writes back into the event arguments. Every
 * handler shows a wait cursor and then checks the shared _currentInCallStatus before calling the
 * service. The remaining methods fetch the newest transcript summary for an inbound call, show a
 * link or an error label under the current call text, open the summary dialog on click, and
 * release the form's components and the _secondCounter object on disposal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Deployment.Application;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Web.Services.Protocols;

using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.VoiceCall;

using Elsavel.Client.Agent.DTOs;

using Elsavel.Common;
using Elsavel.Client.Common;

using System.Web.Services.Protocols;
using ErrorCode = Elsavel.Common.ErrorCode;
using CallTransferStatus = Elsavel.Common.CallTransferStatus;
using ServiceErrorCode = Elsavel.Client.Agent.AgentWebService.ErrorCode;
using System.ServiceModel;
using System.Runtime.Remoting.Contexts;
using Elsavel.Client.Agent.VoiceCall;
using System.Net.Http;
using Newtonsoft.Json;
using System.Resources;
using System.Web.UI.WebControls;
using Elsavel.Client.Agent.DTOs;
using System.Collections;
using System.ServiceModel;

namespace Elsavel.Client.Agent;

internal partial class MainForm : LocalizableForm
{
    /// <summary>
    /// Creates, but does not show, the confirmation window for a warm transfer of call vci to
    /// dstNumber. dialString, orgName, orgNumber and msTimeout are captured by the complete and
    /// abort handlers and passed unchanged to the forward calls, while dstNumber appears only in
    /// log text. The handlers run later, whenever the form raises its events, so they read
    /// _currentInCallStatus and _lastKnownCallIdEligibleForWarmTransfer at that moment, not at
    /// creation time.
    /// </summary>
    private ControlledTransferConfirmationForm createProgressWindowForWarmTransfer(VoiceCallInformation vci, string dstNumber, string dialString, string orgName, string orgNumber, int msTimeout)
    {
        ControlledTransferConfirmationForm result = null;

        // The wait cursor covers the queue settings request, and the outer finally resets it
        // whether or not that request throws. An exception from GetVoiceQueueSettings is not
        // caught here, so it reaches the caller and no form is returned.
        Cursor = Cursors.WaitCursor;

        try
        {
            // The threshold is read once, so it stays fixed for the life of the window. For
            // example, SecsOnHoldThreshold of 90 becomes a TimeSpan of 1 minute 30 seconds.
            VoiceQueueSettings queueSettings = Globals.AgentWebServiceStub.GetVoiceQueueSettings(vci.QueueId, false);
            result = new ControlledTransferConfirmationForm()
            {
                CallTransferConfirmationType = CallTransferConfirmationType.ControlledTransfer,
                CallerOnHoldThreshold = TimeSpan.FromSeconds(queueSettings.SecsOnHoldThreshold)
            };

            // Switches the agent's audio back to the first party during the transfer. The form
            // supplies the request id and reads e.Result after the handler returns.
            result.CallerAudioSwitchingRequested += delegate (object sender, AudioSwitchingAttemptEventArgs e)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // If the call has left the OnCall state, no request is sent and the form is
                    // told the attempt failed.
                    if (_currentInCallStatus != CallTransferStatus.OnCall)
                    {
                        e.Result = AttemptResult.Failure;
                        Logging.LogWarning($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Ignoring audio switching request {e.RequestId}: not on-call.");
                        return;
                    }

                    Logging.LogEvent(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Sending audio switching request {e.RequestId}: connecting to 1st party {_lastKnownCallIdEligibleForWarmTransfer} during warm transfer of call {vci.CallId}");

                    // The target leg depends on direction. Inbound calls pass the transferred
                    // call's own id, and outbound calls pass
                    // _lastKnownCallIdEligibleForWarmTransfer. The log line above prints that
                    // field in both cases.
                    ErrorCode result =
                        vci.Direction == VoiceCallDirection.Inbound
                        ?
                        Globals.AgentWebServiceStub.UpdateInboundControlledTransferAudioPath(e.RequestId, vci.CallId, vci.CallId)
                        :
                        Globals.AgentWebServiceStub.UpdateOutboundControlledTransferAudioPath(e.RequestId, vci.CallId, _lastKnownCallIdEligibleForWarmTransfer);

                    // Only ErrorCode.Success counts as accepted. Any other code becomes Failure,
                    // and its numeric value is logged.
                    if (result == ErrorCode.Success)
                    {
                        e.Result = AttemptResult.Success;

                        Logging.LogEvent(
                            $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Request {e.RequestId} accepted");
                    }
                    else
                    {
                        e.Result = AttemptResult.Failure;

                        Logging.LogEvent(
                            $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Request {e.RequestId} declined. Error: {result.ToInt32()}");
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and not rethrown, so they never escape into the form's
                    // event raise. The finally block still restores the cursor.
                    Logging.LogEvent(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error processing audio switching request {e.RequestId}",
                        ex);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            };

            // Switches the agent's audio to the third-party leg the form names in e.TargetCallId.
            // The same id is sent in both directions, and only the service method changes.
            result.ThirdPartyAudioSwitchingRequested += delegate (object sender, AudioSwitchingAttemptEventArgs e)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    if (_currentInCallStatus != CallTransferStatus.OnCall)
                    {
                        e.Result = AttemptResult.Failure;

                        Logging.LogWarning(
                            $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Ignoring audio switching request {e.RequestId}: not on-call.");
                        return;
                    }

                    Logging.LogEvent(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Sending audio switching request {e.RequestId}: connecting to 3rd party {e.TargetCallId} during warm transfer of call {vci.CallId}");

                    // Same direction split as the caller handler, but e.TargetCallId is the target
                    // for inbound and outbound calls alike.
                    ErrorCode result =
                        vci.Direction == VoiceCallDirection.Inbound
                        ?
                        Globals.AgentWebServiceStub.UpdateInboundControlledTransferAudioPath(e.RequestId, vci.CallId, e.TargetCallId)
                        :
                        Globals.AgentWebServiceStub.UpdateOutboundControlledTransferAudioPath(e.RequestId, vci.CallId, e.TargetCallId);

                    e.Result = result == ErrorCode.Success ? AttemptResult.Success : AttemptResult.Failure;

                    if (result == ErrorCode.Success)
                    {
                        e.Result = AttemptResult.Success;

                        Logging.LogEvent(
                            $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Request {e.RequestId} accepted");
                    }
                    else
                    {
                        e.Result = AttemptResult.Failure;

                        Logging.LogEvent(
                            $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Request {e.RequestId} declined. Error: {result.ToInt32()}");
                    }
                }
                catch (Exception ex)
                {
                    Logging.LogEvent(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error processing audio switching request {e.RequestId}",
                        ex);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            };

            // Finishes the warm transfer by asking the service to forward the call with
            // CallTransferMode.ControlledComplete. On failure it asks the agent whether to keep
            // the attempt open.
            result.CompleteRequested += delegate (object sender, AttemptEventArgs e)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    if (_currentInCallStatus != CallTransferStatus.OnCall)
                    {
                        e.Result = AttemptResult.Failure;

                        // Logged as a warning and reported as Failure. Completion is never
                        // attempted once the call is no longer OnCall.
                        Logging.LogWarning(
                            $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Cannot complete warm transfer to {dstNumber}: not on-call.");
                        return;
                    }

                    Logging.LogEvent(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Completing warm transfer to {dstNumber}");

                    ErrorCode result;
                    // The routing below sends outbound calls, and inbound calls whose queue is
                    // named "Outbound call", through the outbound forward method. All other
                    // inbound calls use the inbound method.
                    if (vci.Direction == VoiceCallDirection.Inbound)
                    {
                        // The name test ignores case, and a null or empty queue name falls through
                        // to the inbound path. The abort handler rebuilds the same rule, so the
                        // two must change together.
                        if (!string.IsNullOrEmpty(vci.QueueName) && vci.QueueName.Equals("Outbound call", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // this is the case of a consultation call outbound call
                            result = Globals.AgentWebServiceStub.ForwardOutboundCallToThirdPartyWithCLID(
                                vci.CallId, dialString, orgName, orgNumber, CallTransferMode.ControlledComplete, msTimeout);
                        }
                        else
                        {
                            result = Globals.AgentWebServiceStub.ForwardInboundCallToThirdPartyWithCLID(
                                vci.CallId, dialString, orgName, orgNumber, CallTransferMode.ControlledComplete, msTimeout);
                        }
                    }
                    else
                    {
                        result = Globals.AgentWebServiceStub.ForwardOutboundCallToThirdPartyWithCLID(
                            vci.CallId, dialString, orgName, orgNumber, CallTransferMode.ControlledComplete, msTimeout);
                    }

                    // The service may answer either plain Success or
                    // ControlledTransferCompletedSuccessfully. Both mean the transfer is done.
                    if (result == ErrorCode.Success || result == ErrorCode.ControlledTransferCompletedSuccessfully)
                    {
                        e.Result = AttemptResult.Success;

                        Logging.LogEvent(
                            $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Warm transfer to {dstNumber} completed successfully");
                        return;
                    }

                    Logging.LogWarning(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Could not complete warm transfer to {dstNumber}. Error: {result.ToInt32()}");
                    // If the called party is already on another call, Msg578 is shown with an OK
                    // button only. Retrying is disallowed and the result is TemporaryFailure.
                    if (result == ErrorCode.CalledPartyAlreadyOnCall)
                    {
                        MessageBox.Show(
                            this, Globals.ResourceManager.GetString("Msg578"),
                            Globals.ResourceManager.GetString("ErrorText"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                        e.RetryAllowed = false;
                        e.Result = AttemptResult.TemporaryFailure;
                    }
                    else
                    {
                        // Every other failure code asks a Yes/No question. Yes maps to
                        // TemporaryFailure and No maps to Failure.
                        DialogResult resDlgRes =
                            MessageBox.Show(
                                this,
                                Globals.ResourceManager.GetString("Msg522"),
                                Globals.ResourceManager.GetString("ErrorText"),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
                        e.Result =
                            resDlgRes == DialogResult.Yes
                            ?
                            AttemptResult.TemporaryFailure
                            :
                            AttemptResult.Failure;
                    }
                }
                catch (Exception ex)
                {
                    Logging.LogEvent(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error completing warm transfer to {dstNumber}",
                        ex);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            };

            // Cancels the warm transfer by sending the same forward request with
            // CallTransferMode.ControlledAbort.
            result.AbortRequested += delegate (object sender, AttemptEventArgs e)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // When the call is no longer OnCall there is nothing to cancel, so this
                    // handler reports Success without logging. The other handlers report Failure
                    // in that state.
                    if (_currentInCallStatus != CallTransferStatus.OnCall)
                    {
                        e.Result = AttemptResult.Success;
                        return;
                    }
                    Logging.LogEvent(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Aborting warm transfer to {dstNumber}");
                    // Same routing as completion, written as one condition. An inbound call whose
                    // queue is not named "Outbound call" uses the inbound method, and everything
                    // else uses the outbound method.
                    var result =
                        vci.Direction == VoiceCallDirection.Inbound
                        && (string.IsNullOrEmpty(vci.QueueName) || !vci.QueueName.Equals("Outbound call", StringComparison.InvariantCultureIgnoreCase))
                        ? Globals.AgentWebServiceStub.ForwardInboundCallToThirdPartyWithCLID(
                            vci.CallId, dialString, orgName, orgNumber, CallTransferMode.ControlledAbort, msTimeout)
                        : Globals.AgentWebServiceStub.ForwardOutboundCallToThirdPartyWithCLID(
                            vci.CallId, dialString, orgName, orgNumber, CallTransferMode.ControlledAbort, msTimeout);

                    // Success or ControlledTransferAbortedSuccessfully both count as a completed
                    // abort.
                    if (result == ErrorCode.Success || result == ErrorCode.ControlledTransferAbortedSuccessfully)
                    {
                        e.Result = AttemptResult.Success;

                        Logging.LogEvent(
                            $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Warm transfer to {dstNumber} aborted successfully");
                        return;
                    }

                    Logging.LogWarning(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Could not abort warm transfer to {dstNumber}. Error: {result.ToInt32()}");
                    // Unlike completion, no error code gets special treatment here. Every failed
                    // abort shows the Yes/No prompt, where Yes becomes TemporaryFailure and No
                    // becomes Failure.
                    DialogResult resDlgRes =
                        MessageBox.Show(
                            this, Globals.ResourceManager.GetString("Msg522"),
                            Globals.ResourceManager.GetString("ErrorText"),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    e.Result =
                         resDlgRes == DialogResult.Yes
                         ?
                         AttemptResult.TemporaryFailure
                         :
                         AttemptResult.Failure;
                }
                catch (Exception ex)
                {
                    Logging.LogEvent(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error aborting warm transfer to {dstNumber}",
                        ex);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            };
        }
        finally
        {
            Cursor = Cursors.Default;
        }

        return result;
    }

    /// <summary>
    /// Creates, but does not show, the confirmation window for adding destination as a third party
    /// to call vci. Audio switching and finishing go through the 3-way-calling service methods,
    /// which take no id from vci. vci only supplies the queue id for the threshold and the call id
    /// for log text, and its direction is never consulted.
    /// </summary>
    private ControlledTransferConfirmationForm createProgressWindowForAddCall(VoiceCallInformation vci, string destination)
    {
        ControlledTransferConfirmationForm result = null;

        // Same cursor handling as the warm-transfer factory. A failing settings request propagates
        // to the caller, and the cursor is still reset.
        Cursor = Cursors.WaitCursor;
        try
        {
            VoiceQueueSettings queueSettings = Globals.AgentWebServiceStub.GetVoiceQueueSettings(vci.QueueId, false);
            result = new ControlledTransferConfirmationForm()
            {
                CallTransferConfirmationType = CallTransferConfirmationType.AddCall,
                CallerOnHoldThreshold = TimeSpan.FromSeconds(queueSettings.SecsOnHoldThreshold)
            };

            // Reconnects the agent's audio to the first party of the three-way call.
            result.CallerAudioSwitchingRequested += delegate (object sender, AudioSwitchingAttemptEventArgs e)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    if (_currentInCallStatus != CallTransferStatus.OnCall)
                    {
                        e.Result = AttemptResult.Failure;

                        Logging.LogWarning(
                            $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Ignoring audio switching request {e.RequestId}: not on-call.");
                        return;
                    }
                    // The stored leg id is the only id this request sends, so a null or empty
                    // value is rejected with Failure before contacting the service.
                    if (string.IsNullOrEmpty(_lastKnownCallIdEligibleForWarmTransfer))
                    {
                        e.Result = AttemptResult.Failure;

                        Logging.LogWarning(
                            $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Ignoring audio switching request {e.RequestId}: no leg Id.");
                        return;
                    }

                    Logging.LogEvent(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Sending audio switching request {e.RequestId}: connecting to 1st party {e.TargetCallId} during add-call of call {vci.CallId}");

                    // The request sends _lastKnownCallIdEligibleForWarmTransfer as the target,
                    // even though the log line above prints e.TargetCallId.
                    ErrorCode result = Globals.AgentWebServiceStub.Update3WayCallingAudioPath(e.RequestId, _lastKnownCallIdEligibleForWarmTransfer);

                    if (result == ErrorCode.Success)
                    {
                        e.Result = AttemptResult.Success;

                        Logging.LogEvent(
                            $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Request {e.RequestId} accepted");
                    }
                    else
                    {
                        e.Result = AttemptResult.Failure;

                        Logging.LogEvent(
                            $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Request {e.RequestId} declined. Error: {result.ToInt32()}");
                    }
                }
                catch (Exception ex)
                {
                    Logging.LogEvent(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error processing audio switching request {e.RequestId}",
                        ex);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            };

            // Connects the agent's audio to the leg chosen by the form. That id goes straight to
            // Update3WayCallingAudioPath, with no check for an empty value.
            result.ThirdPartyAudioSwitchingRequested += delegate (object sender, AudioSwitchingAttemptEventArgs e)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    if (_currentInCallStatus != CallTransferStatus.OnCall)
                    {
                        e.Result = AttemptResult.Failure;

                        Logging.LogWarning(
                            $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Ignoring audio switching request {e.RequestId}: not on-call.");
                        return;
                    }

                    Logging.LogEvent(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Sending audio switching request {e.RequestId}: connecting to 3rd party {e.TargetCallId} during add-call of call {vci.CallId}");

                    ErrorCode result =
                        Globals.AgentWebServiceStub.Update3WayCallingAudioPath(e.RequestId, e.TargetCallId);

                    if (result == ErrorCode.Success)
                    {
                        e.Result = AttemptResult.Success;

                        Logging.LogEvent(
                            $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Request {e.RequestId} accepted");
                    }
                    else
                    {
                        e.Result = AttemptResult.Failure;

                        Logging.LogEvent(
                            $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Request {e.RequestId} declined. Error: {result.ToInt32()}");
                    }
                }
                catch (Exception ex)
                {
                    Logging.LogEvent(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error processing audio switching request {e.RequestId}",
                        ex);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            };

            // Finishes adding the third party. Passing true to Complete3WayCalling completes the
            // three-way call, and the abort handler passes false.
            result.CompleteRequested += delegate (object sender, AttemptEventArgs e)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // Reports Failure without logging when the call has left the OnCall state.
                    if (_currentInCallStatus != CallTransferStatus.OnCall)
                    {
                        e.Result = AttemptResult.Failure;
                        return;
                    }

                    Logging.LogEvent(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Completing adding call {destination}");

                    ErrorCode result = Globals.AgentWebServiceStub.Complete3WayCalling(true);

                    if (result == ErrorCode.Success)
                    {
                        e.Result = AttemptResult.Success;

                        Logging.LogEvent(
                            $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Completed adding call {destination} successfully");
                        return;
                    }

                    // The result is set to Failure before the message is shown, so every
                    // non-success code fails. The switch below only changes the text shown.
                    e.Result = AttemptResult.Failure;

                    Logging.LogWarning(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Could not add call {destination}. Error: {result.ToInt32()}");

                    // A hang-up adds MsgCallerHungUp and an already-busy called party adds Msg308.
                    // Any other code passes an empty extra text along with the code.
                    switch (result)
                    {
                        case ErrorCode.CalledPartyHungUp:
                            displayOperationCouldNotBeCompletedMessage(result, Globals.ResourceManager.GetString("MsgCallerHungUp"));
                            break;
                        case ErrorCode.CalledPartyAlreadyOnCall:
                            displayOperationCouldNotBeCompletedMessage(result, Globals.ResourceManager.GetString("Msg308"));
                            break;
                        default:
                            displayOperationCouldNotBeCompletedMessage(result, string.Empty);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Logging.LogEvent(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error adding call {destination}",
                        ex);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            };

            // Cancels the pending addition by calling Complete3WayCalling with false.
            result.AbortRequested += delegate (object sender, AttemptEventArgs e)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    if (_currentInCallStatus != CallTransferStatus.OnCall)
                    {
                        // In this window a cancel outside OnCall reports Failure, whereas the
                        // warm-transfer abort reports Success in the same state.
                        e.Result = AttemptResult.Failure;
                        return;
                    }

                    Logging.LogEvent(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Aborting adding call {destination}");

                    ErrorCode result = Globals.AgentWebServiceStub.Complete3WayCalling(false);

                    Logging.LogEvent(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Attempt to abort 3-way-calling of call {vci.CallId} to 3rd party {destination} completed with error code {result.ToInt32()}");

                    if (result == ErrorCode.Success)
                    {
                        Logging.LogEvent(
                            $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Aborted adding call {destination} successfully");

                        e.Result = AttemptResult.Success;
                        return;
                    }

                    Logging.LogWarning(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Could not abort adding call {destination}. Error: {result.ToInt32()}");

                    // A hang-up or an already-busy called party is reported to the form as
                    // Success, while a message still explains the code. Any other failure is
                    // TemporaryFailure.
                    switch (result)
                    {
                        case ErrorCode.CalledPartyHungUp:
                            e.Result = AttemptResult.Success;
                            displayOperationCouldNotBeCompletedMessage(result, Globals.ResourceManager.GetString("MsgCallerHungUp"));
                            break;
                        case ErrorCode.CalledPartyAlreadyOnCall:
                            e.Result = AttemptResult.Success;
                            displayOperationCouldNotBeCompletedMessage(result, Globals.ResourceManager.GetString("Msg308"));
                            break;
                        default:
                            e.Result = AttemptResult.TemporaryFailure;
                            displayOperationCouldNotBeCompletedMessage(result, string.Empty);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Logging.LogEvent(
                        $"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error aborting adding call {destination}",
                        ex);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            };
        }
        finally
        {
            Cursor = Cursors.Default;
        }

        return result;
    }


    /// <summary>
    /// Asks the service for recent calls with transcript summaries related to the inbound call
    /// callId. Every completed path shows exactly one control under the current call text: a link
    /// when a usable summary exists, otherwise an error label. Exceptions from the service call are
    /// not caught here.
    /// </summary>
    private void displayPreviousCallSummaryInfo(string callId)
    {
        GetRecentCallsWithTranscriptSummaryResponse transcriptSummariesResult = Globals.AgentWebServiceStub.GetRecentCallsWithTranscriptSummaryFromInboundCall(callId.ToString());
        if (transcriptSummariesResult != null)
        {
            switch(transcriptSummariesResult.ErrorCode)
            {
                // Access and feature errors share the generic error text with unknown codes and a
                // null response. Only RecordNotFound and an unusable success show the not-found
                // text.
                case ServiceErrorCode.AccessDenied:
                case ServiceErrorCode.FeatureNotAvailable:
                    displayPreviousCallSummaryError(Globals.ResourceManager.GetString("PreviousTranscriptErrorMsg"));
                    return;
                case ServiceErrorCode.RecordNotFound:
                    displayPreviousCallSummaryError(Globals.ResourceManager.GetString("PreviousTranscriptNotFound"));
                    return;
                case ServiceErrorCode.Success:
                    string latestSummary;
                    // A Success response can still lack a usable summary. That happens when no
                    // listed call has one available, when fetching the text fails, or when the
                    // text is empty. All three show the not-found text.
                    SummaryListingInfo latestSummaryInfo = getLatestAvailableSummary(transcriptSummariesResult, out latestSummary);
                    if (latestSummaryInfo == null || string.IsNullOrEmpty(latestSummary))
                    {
                        displayPreviousCallSummaryError(Globals.ResourceManager.GetString("PreviousTranscriptNotFound"));
                        return;
                    }
                    // The chosen listing and its text are stored on LastCallSummaryForm before the
                    // link is added, so they are already set whenever the link can be clicked.
                    LastCallSummaryForm.LatestAvailableSummaryInfo = latestSummaryInfo;
                    LastCallSummaryForm.LatestAvailableSummary = latestSummary;

                    displayPreviousCallSummaryLink();
                    return;
                default:
                    displayPreviousCallSummaryError(Globals.ResourceManager.GetString("PreviousTranscriptErrorMsg"));
                    return;
            }
        }
        else
        {
            displayPreviousCallSummaryError(Globals.ResourceManager.GetString("PreviousTranscriptErrorMsg"));
        }
    }

    /// <summary>
    /// Adds a plain text label 20 pixels below the end of the current call text. For example, if
    /// the last character sits at Y = 140, the label is placed at Y = 160 with X = 0.
    /// </summary>
    private void displayPreviousCallSummaryError(string message)
    {
        Point txtposition = txtCurrentCallInfo.GetPositionFromCharIndex(txtCurrentCallInfo.TextLength);

        System.Windows.Forms.Label lblPreviousCallSummary = new System.Windows.Forms.Label
         {
             TextAlign = ContentAlignment.MiddleLeft,
             Location = new Point(0, txtposition.Y + 20),
             Text = message,
             AutoSize = true
         };
        // The label becomes a child of the text box, so its location is relative to the text box.
        // Each call adds another label, and nothing here removes earlier ones.
        txtCurrentCallInfo.Controls.Add(lblPreviousCallSummary);
    }

    /// <summary>
    /// Adds a clickable label in the same position as the error label. Every link color is set to
    /// the same Cerulean, and underlining is turned off, so the link looks the same in every state.
    /// </summary>
    private void displayPreviousCallSummaryLink()
    {
        Point txtposition = txtCurrentCallInfo.GetPositionFromCharIndex(txtCurrentCallInfo.TextLength);

        LinkLabel lblPreviousCallSummary = new LinkLabel
        {
            LinkBehavior = LinkBehavior.NeverUnderline,
            TextAlign = ContentAlignment.MiddleLeft,
            Location = new Point(0, txtposition.Y + 20),
            Text = Globals.ResourceManager.GetString("PreviousCallSummary"),
            AutoSize = true,   
            ForeColor = Elsavel.Client.Common.UserControls.IM.IMColors.Cerulean,
            LinkColor = Elsavel.Client.Common.UserControls.IM.IMColors.Cerulean,
            VisitedLinkColor = Elsavel.Client.Common.UserControls.IM.IMColors.Cerulean,
            ActiveLinkColor = Elsavel.Client.Common.UserControls.IM.IMColors.Cerulean,
            DisabledLinkColor = Elsavel.Client.Common.UserControls.IM.IMColors.Cerulean,
        };
        // The handler is attached to Click rather than LinkClicked, so a click anywhere on the
        // label opens the summary.
        lblPreviousCallSummary.Click += new EventHandler(previousCallSummaryLink_Click); 
        txtCurrentCallInfo.Controls.Add(lblPreviousCallSummary);
    }

    /// <summary>
    /// Opens the last call summary dialog modally when the link is clicked. Any exception is
    /// logged, and the cursor is restored afterwards.
    /// </summary>
    private void previousCallSummaryLink_Click(object sender, EventArgs e)
    {
        Cursor = Cursors.WaitCursor;
        try
        {
            // Only a LinkLabel sender opens the dialog, and the link built above is one. Other
            // senders do nothing.
            if (sender is LinkLabel linkLabel)
            {
                // The using block disposes the dialog once internalShowDialog returns.
                using (LastCallSummaryForm lastCallSummaryForm = new LastCallSummaryForm())
                {
                    internalShowDialog(lastCallSummaryForm);
                }
            }         
        }
        catch (Exception ex)
        {
            Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error displaying last call summary", ex);
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Picks the newest listed call whose summary is available, then fetches its plain-text summary
    /// in a second service request. It returns that listing and passes the text out through
    /// latestSummary. Every failure returns null and leaves latestSummary empty.
    /// </summary>
    private SummaryListingInfo getLatestAvailableSummary(GetRecentCallsWithTranscriptSummaryResponse transcriptSummary, out string latestSummary)
    {
        // The out value is set first, so it is assigned on every path, including the catch block.
        latestSummary = string.Empty;
        try
        {
            // A null response, a null list or an empty list has nothing to choose from.
            if(transcriptSummary == null || transcriptSummary.CallsWithSummary == null || transcriptSummary.CallsWithSummary.Length == 0 )
            {
                return null;
            }

            IEnumerable<SummaryListingInfo> availableSummaries = transcriptSummary.CallsWithSummary.Where(x => x.IsSummaryAvailable);
            if (availableSummaries == null)
            {
                return null;
            }
            // Orders by CallDateUtc, newest first. For example, with entries A (available, time
            // T1), B (not available, T3) and C (available, T2), where T1 < T2 < T3, the filter
            // keeps A and C and C is chosen. On equal times, the stable sort keeps the earlier
            // array entry first.
            SummaryListingInfo latestSummaryInfo = availableSummaries.OrderByDescending(x => x.CallDateUtc).FirstOrDefault();
            if (latestSummaryInfo == null)
            {
                return null;
            }

            // The summary text is a separate request keyed by the chosen entry's TranscriptionId.
            // A null or non-success reply is logged and yields null, so the caller shows the
            // not-found text.
            GetTranscriptionSummaryResponse getTranscriptSummaryResponse = Globals.AgentWebServiceStub.GetTranscriptionSummary(latestSummaryInfo.TranscriptionId);
            if (getTranscriptSummaryResponse != null && getTranscriptSummaryResponse.ErrorCode == ServiceErrorCode.Success)
            {
                latestSummary = getTranscriptSummaryResponse.PlainTextSummary;
                return latestSummaryInfo;
            }
            else
            {
                Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error retrieving transcription summary {latestSummaryInfo.TranscriptionId.ToString()}");
                return null;
            }
        }
        catch (Exception ex)
        {
            // Exceptions from either service request are logged and turned into null, so the
            // caller shows the not-found label instead of failing.
            Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error retrieving latest available summary ", ex);
            return null;
        }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Components and the _secondCounter object are released only when disposing is true. The
        // base class is disposed in both cases.
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
            // dispose timers
            if (_secondCounter != null)
            {
                // The field is copied and cleared before Dispose, so a later read of
                // _secondCounter finds null rather than a disposed object, and a repeated Dispose
                // skips this block.
                var tmpSecCounter = _secondCounter;
                _secondCounter = null;
                tmpSecCounter.Dispose();
            }
        }
        base.Dispose(disposing);
    }
}
