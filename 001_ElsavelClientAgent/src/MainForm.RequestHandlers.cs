/*
 * Handles requests that arrive as string arrays for the agent's main window: incoming call
 * transfers, broadcast messages, chat session events, user- and server-initiated dialouts, caller
 * hang-ups and application log requests, and also builds a queue-list row that summarises
 * suspended emails. Each handler checks its parameters against the form's shared call state
 * (_currentAvailability, _currentInCallStatus, _bindingInProgress, _dialoutInProgress and the
 * current inbound and outbound call information). It then hands slow work to thread-pool tasks or
 * queues UI work onto the form's thread with BeginInvoke, so it can reply at once. Replies are
 * either the numeric ErrorCode as text plus a message or a shared success response, and most
 * handlers return null when no response is required. Started and completed events come in pairs:
 * start handlers set the in-progress call state, and completed handlers pass the server's parsed
 * error code to completePendingCallTransfer or completePendingDialout.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using MimeKit;

using Elsavel.Client.Common.Controls;
using Elsavel.Common;
using Elsavel.Client.Agent.VoiceCall;

namespace Elsavel.Client.Agent
{
  /// <summary>
  /// Represents the main window in the application
  /// </summary>
  internal partial class MainForm : LocalizableForm
  {
    #region Player UI methods and properties

    #region Suspended email notification
    /// <summary>
    /// Adds one row describing suspended emails to lvQueues and shows the suspended-emails menu
    /// item when at least one email is suspended; with none, it only hides the menu item. Any
    /// exception is swallowed, so if loading the statistics or building the row throws, no row is
    /// added and the menu item keeps its earlier visibility.
    /// </summary>
    private void updateSuspendedEmailsIndicator()
    {
      try
      {
        // Reloads suspended emails before reading statistics, so the counts and dates reflect this
        // load rather than an earlier one.
        SuspendedEmailsForm.LoadSuspendedEmails(false);
        SuspendedEmailsForm.SuspendedEmailsStatistics ses = SuspendedEmailsForm.GetSuspendedEmailStatistics();
        if(ses.TotalSuspendedEmail > 0)
        {
          // Age of the oldest suspended email, with both sides in UTC. A minimum date in the
          // future would give a negative span, which is clamped to zero so the age column never
          // shows negative values.
          TimeSpan ts = DateTime.UtcNow.Subtract(ses.MinSuspendedDateUtc);
          if(ts < TimeSpan.Zero)
          {
            ts = TimeSpan.Zero;
          }

          // The statistics object is stored as the row's Tag, so the counts behind the row travel
          // with it.
          GLItem glitem = new GLItem(lvQueues) { Tag = ses};
          glitem.SubItems.Add(new GLSubItem() { ForceText = true, Text = Globals.ResourceManager.GetString("Msg223") });
          glitem.SubItems.Add(new GLSubItem() { ForceText = true, Text = Globals.ResourceManager.GetString("Msg224") });
          glitem.SubItems.Add(new GLSubItem() { ForceText = true, Text = ses.TotalSuspendedEmail.ToString() });
          // Ages of a day or more use the localized Msg225 format with the whole day count;
          // shorter ages print as hours, minutes and seconds. For example, 1 day 5 hours gives
          // Msg225 formatted with 1, while 2 h 5 min 9 s gives "02:05:09".
          glitem.SubItems.Add(new GLSubItem() { ForceText = true, Text = ts.Days > 0? string.Format(Globals.ResourceManager.GetString("Msg225"), ts.Days) : string.Format("{0:00}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds) });
          glitem.SubItems.Add(new GLSubItem() { ForceText = true, Text = "1"});
          // This subitem is "0" while the agent is in Consult, ReverseConsult, Hold or Conference
          // status and "1" in any other status.
          glitem.SubItems.Add(new GLSubItem() { ForceText = true, Text = (_currentInCallStatus == CallTransferStatus.Consult ||
                                                                          _currentInCallStatus == CallTransferStatus.ReverseConsult ||
                                                                          _currentInCallStatus == CallTransferStatus.Hold ||
                                                                          _currentInCallStatus == CallTransferStatus.Conference) ? "0" : "1" });

          // Colors are chosen in priority order: a restarted-email indicator or any past-due email
          // gives the poor-queue color; otherwise any due email gives the attention color; the
          // idle color is used only when none of these apply.
          if(ses.RestartedEmailsIndicator)
          {
            glitem.ForeColor = Globals.SettingsManager.PoorQueueColor;
          }
          else if(ses.TotalSuspendedEmailPastDue > 0)
          {
            glitem.ForeColor = Globals.SettingsManager.PoorQueueColor;
            }
          else if(ses.TotalSuspendedEmailDue > 0)
          {
            glitem.ForeColor = Globals.SettingsManager.AttentionQueueColor;
          }
          else
          {
            glitem.ForeColor = Globals.SettingsManager.IdleQueueColor;
          }

          lvQueues.Items.Add(glitem);
          mnuSuspendedEmails.Visible = true;
        }
        else
        {
          mnuSuspendedEmails.Visible = false;
        }
      }
      catch
      { }
    }
    #endregion

    #endregion

    #region Call Transfer / Contact management request event handlers


    /// <summary>
    /// Accepts or rejects a live call transferred to the agent. Checks run in a fixed order
    /// (availability, parameter count, call information, pending binding), and the first failure
    /// decides the reply. On acceptance the new binding becomes _bindingInProgress, status editing
    /// is turned off, and the notification, toast and call display start without blocking the
    /// reply.
    /// </summary>
    string[] processCallTransferStarted(string[] requestParameters, bool responseRequired)
    {
      int requestProcessingStartTick = Environment.TickCount;

      ErrorCode errorCode = ErrorCode.Success;
      string errorMessage = string.Empty;
      try
      {
        // Zero availability is checked before the parameter count, so an unavailable agent is
        // rejected even when the request is malformed.
        if (_currentAvailability == 0)
        {
          errorCode = ErrorCode.AgentNotReady;
          errorMessage = $"Cannot accept incoming call while unavailable. Current state: {(int)_currentInCallStatus}. Availability: {_currentAvailability}";
        }
        else if (requestParameters.Length < 14)
        {
          errorCode = ErrorCode.RequestParameterMissing;
          errorMessage = "Parameter is missing.";
        }
        else if (requestParameters[12].Length == 0)
        {
          errorCode = ErrorCode.CtMgtPhoneCallInformationIsMissing;
          errorMessage = "Call information is missing.";
        }
        else if (_bindingInProgress != null)
        {
          // A pending binding blocks a different call for 60 seconds. Example: a binding started
          // 75 seconds ago lets the new call through with a warning, whatever its id. A binding
          // started 30 seconds ago with call id "A" accepts a request for "a" (case-insensitive
          // match) but rejects "B" with AgentNotReady.
          if (DateTime.Now.Subtract(_bindingInProgress.StartDate).TotalSeconds > 60d)
          {
            errorCode = ErrorCode.Success;
            Logging.LogWarning($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Accepting live call after being waiting {60} seconds for completion of workitem assignment");
          }
          else if (string.Compare(_bindingInProgress.CallId, requestParameters[6], true) != 0)
          {
            errorCode = ErrorCode.AgentNotReady;
            errorMessage = "Cannot accept live call while receiving another live call";
          }
        }

        if (errorCode == ErrorCode.Success)
        {
          // A null result means the parameters cannot describe a call, and this is reported as
          // RequestParameterMissing.
          IncomingVoiceCallInformation bi = createIncomingVoiceCallInfoFromCallTransferStartedEventParameters(requestParameters);
          if (bi == null)
          {
            errorCode = ErrorCode.RequestParameterMissing;
            errorMessage = "Parameter set is not valid.";
          }
          else
          {
            // The new binding replaces any pending one, including one that timed out. Its start
            // tick is the value captured on entry to this method, not the time of this assignment.
            _bindingInProgress = bi;
            _bindingStartTick = requestProcessingStartTick;

            // Status editing is disabled before the UI work is queued, so the agent cannot change
            // status while the call binds.
            enableMyStatus(false);

            // notifyTapiIncomingCall runs on a thread-pool task with the binding's OrgNumber, so
            // the reply does not wait for it.
            Task.Factory.StartNew(
              () =>
              {
                notifyTapiIncomingCall(bi.OrgNumber);
              },
              TaskCreationOptions.PreferFairness
              );

            // The toast and call details touch controls, so they are queued to the form's thread;
            // the toast id is "B." followed by the binding id.
            this.BeginInvoke((MethodInvoker)
              delegate ()
              {
                registerNotificationToast($"B.{bi.BindingId}", Globals.ResourceManager.GetString("Msg487"), ToolTipIcon.None);
                displayBindingInformation(bi);
              });
          }
        }
      }
      catch (Exception e)
      {
        // A ElsavelException passes its own error code back to the server. Any other exception is
        // reported as UnexpectedError.
        ElsavelException teleEx = e as ElsavelException;
        errorCode = (teleEx != null) ? teleEx.ErrorCode : ErrorCode.UnexpectedError;
        errorMessage = $"Unable to accept incoming call. {e.Message}";
      }

      // Rejections and failures are logged with the session id even when the caller wants no
      // response.
      if (errorCode != ErrorCode.Success)
      {
        Logging.LogError($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} {errorMessage}");
      }

      if (!responseRequired)
      {
        return null;
      }

      return new string[] { errorCode.ToInt32().ToString(), errorMessage };
    }

    /// <summary>
    /// Reads the server's result for a pending call transfer from parameter 0 and passes it to
    /// completePendingCallTransfer on the form's thread. A missing or non-numeric parameter is
    /// logged and becomes UnexpectedError. int.Parse accepts any integer, so the cast yields an
    /// ErrorCode even for a number with no named member. The reply is the shared success response
    /// and does not depend on the parsed code.
    /// </summary>
    string[] processCallTransferCompleted(string[] requestParameters, bool responseRequired)
    {
      string[] response = null;

      ErrorCode errorCode = ErrorCode.Success;
      try
      {
        errorCode = (ErrorCode)int.Parse(requestParameters[0]);
      }
      catch (Exception ex)
      {
        errorCode = ErrorCode.UnexpectedError;
        Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Unable to complete call transfer due to a protocol error.", ex);
      }

      if (responseRequired)
      {
        response = TcpRequestProcessedSuccessfullyResponse;
      }

      // Completion is queued, so this method returns its response before
      // completePendingCallTransfer runs.
      this.BeginInvoke((MethodInvoker)
        delegate ()
        {
          completePendingCallTransfer(errorCode);
        });

      return response;
    }

    /// <summary>
    /// Shows a broadcast message on the form's thread. Parameters are passed in reverse order,
    /// index 2 first and index 0 last, and they are read only when the queued delegate runs, after
    /// the reply has been returned.
    /// </summary>
    string[] processSendMsg(string[] requestParameters, bool responseRequired)
    {
      this.BeginInvoke((MethodInvoker)
        delegate ()
        {
          displayBroadcastedMessage(requestParameters[2], requestParameters[1], requestParameters[0]);
        });

      if (!responseRequired)
      {
        return null;
      }

      return TcpRequestProcessedSuccessfullyResponse;
    }

    #endregion




    #region CAConnector request event handlers

    /// <summary>
    /// Checks that parameter 0 holds a chat session id, then starts beginChatSession on a
    /// thread-pool task with the full parameter array. Success means only that the task was
    /// started; errors inside the task do not reach this reply. An empty array throws
    /// IndexOutOfRangeException and yields UnexpectedError. responseRequired is ignored, and a
    /// two-element reply is always returned.
    /// </summary>
    string[] processChatOpenSession(string[] requestParameters, bool responseRequired)
    {
      ErrorCode errorCode = ErrorCode.UnexpectedError;
      string chatSessionId = string.Empty;

      try
      {
        chatSessionId = requestParameters[0];
        if (string.IsNullOrEmpty(chatSessionId))
        {
          // ArgumentNullException is not a ElsavelException, so the caller receives
          // UnexpectedError for it.
          throw new ArgumentNullException(nameof(chatSessionId));
        }

        Task.Factory.StartNew(
          () =>
          {
            beginChatSession(requestParameters);
          },
          TaskCreationOptions.PreferFairness
          );

        errorCode = ErrorCode.Success;
      }
      catch (Exception e)
      {
        ElsavelException teleEx = e as ElsavelException;
        errorCode = (teleEx != null) ? teleEx.ErrorCode : ErrorCode.UnexpectedError;
        Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error starting chat session <{chatSessionId}>", e);
      }

      return new string[] { errorCode.ToInt32().ToString(), string.Empty };
    }

    /// <summary>
    /// Same validation and reply rules as opening a session; the work is done by
    /// beginAddingChatMessage on a thread-pool task, and Success means only that the task was
    /// started.
    /// </summary>
    string[] processChatAddMessage(string[] requestParameters, bool responseRequired)
    {
      ErrorCode errorCode = ErrorCode.UnexpectedError;
      string chatSessionId = string.Empty;

      try
      {
        chatSessionId = requestParameters[0];
        if (string.IsNullOrEmpty(chatSessionId))
        {
          throw new ArgumentNullException(nameof(chatSessionId));
        }

        Task.Factory.StartNew(
          () =>
          {
            beginAddingChatMessage(requestParameters);
          },
          TaskCreationOptions.PreferFairness
          );

        errorCode = ErrorCode.Success;
      }
      catch (Exception e)
      {
        ElsavelException teleEx = e as ElsavelException;
        errorCode = (teleEx != null) ? teleEx.ErrorCode : ErrorCode.UnexpectedError;
        Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error adding message to chat session <{chatSessionId}>", e);
      }

      return new string[] { errorCode.ToInt32().ToString(), string.Empty };
    }

    /// <summary>
    /// Same pattern as the other chat handlers, with beginNotifyingUserLeftChatSession doing the
    /// work on a thread-pool task.
    /// </summary>
    string[] processChatLeaveSession(string[] requestParameters, bool responseRequired)
    {
      ErrorCode errorCode = ErrorCode.UnexpectedError;
      string chatSessionId = string.Empty;

      try
      {
        chatSessionId = requestParameters[0];
        if (string.IsNullOrEmpty(chatSessionId))
        {
          throw new ArgumentNullException(nameof(chatSessionId));
        }

        Task.Factory.StartNew(
          () =>
          {
            beginNotifyingUserLeftChatSession(requestParameters);
          },
          TaskCreationOptions.PreferFairness
          );

        errorCode = ErrorCode.Success;
      }
      catch (Exception e)
      {
        ElsavelException teleEx = e as ElsavelException;
        errorCode = (teleEx != null) ? teleEx.ErrorCode : ErrorCode.UnexpectedError;
        Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error notifying about user leaving chat session <{chatSessionId}>", e);
      }

      return new string[] { errorCode.ToInt32().ToString(), string.Empty };
    }

    /// <summary>
    /// Same pattern as the other chat handlers, with beginNotifyingUserJoinedChatSession doing the
    /// work on a thread-pool task.
    /// </summary>
    string[] processChatJoinSession(string[] requestParameters, bool responseRequired)
    {
      ErrorCode errorCode = ErrorCode.UnexpectedError;
      string chatSessionId = string.Empty;

      try
      {
        chatSessionId = requestParameters[0];
        if (string.IsNullOrEmpty(chatSessionId))
        {
          throw new ArgumentNullException(nameof(chatSessionId));
        }

        Task.Factory.StartNew(
          () =>
          {
            beginNotifyingUserJoinedChatSession(requestParameters);
          },
          TaskCreationOptions.PreferFairness
          );

        errorCode = ErrorCode.Success;
      }
      catch (Exception e)
      {
        ElsavelException teleEx = e as ElsavelException;
        errorCode = (teleEx != null) ? teleEx.ErrorCode : ErrorCode.UnexpectedError;
        Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error notifying about user joining chat session <{chatSessionId}>", e);
      }

      return new string[] { errorCode.ToInt32().ToString(), string.Empty };
    }

    /// <summary>
    /// Handles the start of a dialout the agent placed. It relies on _dialoutInProgress already
    /// holding the destination; if it is null, the resulting exception is reported as
    /// UnexpectedError. Parameter 1 is the call id, and parameter 6, when present, is the recording
    /// flag.
    /// </summary>
    string[] processUserInitiatedDialoutStarted(string[] requestParameters, bool responseRequired)
    {
      // Disable agent state editing immediately to avoid
      // in-call transitions while initializing in-call status
      enableMyStatus(false);

      ErrorCode errorCode = ErrorCode.Success;
      string errorMessage = string.Empty;

      try
      {
        // Fewer than 4 parameters ends the pending dialout at once with this error code, so it is
        // not left open.
        if (requestParameters.Length < 4)
        {
          errorCode = ErrorCode.OutboundIndialInformationMissingForStartDialoutEvent;
          errorMessage = "Dialout information is missing.";
          completePendingDialout(errorCode);
        }
        else
        {
          if (Globals.SettingsManager.OnCallTransferActivationEnabled)
          {
            ActivateInstance();
          }

          lblCurrentCall.Text = Globals.ResourceManager.GetString("Msg178");
          // Clearing _serverInitiatedDialoutInfo marks the call as user-initiated.
          // processCallerHungUp then shows the call with code 21, adding the call id only when
          // ShowDialoutIdOnConnected is set.
          _serverInitiatedDialoutInfo = null;
          // The call text is built with code 1 and empty queue fields, before the call id from the
          // request is stored.
          setRtfText(txtCurrentCallInfo, getPrintableDialoutInfo(1, _dialoutInProgress.GetDestination(), String.Empty, String.Empty, string.Empty));

          _dialoutInProgress.CallId = requestParameters[1];
          _dialoutInProgress.QueueName = string.Empty;
          _currentDialoutRequestStartTick = Environment.TickCount;
          // Only "1" turns recording on; any other value turns it off. With 4 to 6 parameters,
          // RecordConversation keeps its earlier value and a warning is logged.
          if (requestParameters.Length > 6)
          {
            _dialoutInProgress.RecordConversation = requestParameters[6] == "1";
          }
          else
          {
            Logging.LogWarning($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Missing Rec indicator param in manual dial out operation");
          }

          showCurrentCallInformation(true);
          showCallManagementControls(false);
          showEndVoiceCallButton(true);

          // The CRM dialing event is sent only when a CRM connector manager exists. The task reads
          // the _dialoutInProgress field when it runs.
          if (Globals.CrmConnectorManager != null)
          {

            Task.Factory.StartNew(
              () =>
              {
                sendDialingEventToCrm(_dialoutInProgress);
              },
              TaskCreationOptions.PreferFairness
            );
          }

          // internalCompleteCallDisposition runs on a thread-pool task for every accepted start,
          // whether or not a CRM connector exists.
          Task.Factory.StartNew(
            () =>
            {
              internalCompleteCallDisposition();
            },
            TaskCreationOptions.PreferFairness
            );
        }
      }
      catch (Exception e)
      {
        ElsavelException teleEx = e as ElsavelException;
        errorCode = (teleEx != null) ? teleEx.ErrorCode : ErrorCode.UnexpectedError;
        errorMessage = $"Unable to accept dialout. {e.Message}";
      }

      if (errorCode != ErrorCode.Success)
      {
        Logging.LogError($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} {errorMessage}");
      }

      if (!responseRequired)
      {
        return null;
      }
      return new string[] { errorCode.ToInt32().ToString(), errorMessage };
    }

    /// <summary>
    /// Parses the server's result code from parameter 0, with the same fallback to UnexpectedError
    /// on a missing or non-numeric value. It calls completePendingDialout directly on the calling
    /// thread, unlike call-transfer completion, which is queued to the form's thread.
    /// </summary>
    string[] processUserInitiatedDialoutCompleted(string[] requestParameters, bool responseRequired)
    {
      ErrorCode errorCode = ErrorCode.Success;
      try
      {
        errorCode = (ErrorCode)int.Parse(requestParameters[0]);
      }
      catch (Exception ex)
      {
        errorCode = ErrorCode.UnexpectedError;
        Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error completing dialout due to a protocol error.", ex);
      }

      completePendingDialout(errorCode);

      if (!responseRequired)
      {
        return null;
      }

      return TcpRequestProcessedSuccessfullyResponse;
    }

    /// <summary>
    /// Handles a dialout the server started. An unavailable agent gets AgentNotReady, and the
    /// pending dialout is completed with that code. Otherwise _dialoutInProgress is rebuilt from
    /// the request and a CRM dialing event is sent. The rest (fetching details from the web service
    /// and updating the display) is queued to the form's thread, so the reply goes out before those
    /// details are known.
    /// </summary>
    string[] processServerInitiatedDialoutStarted(string[] requestParameters, bool responseRequired)
    {
      // Disable agent state editing immediately to avoid in-call transitions while initializing in-call status
      enableMyStatus(false);

      ErrorCode errorCode = ErrorCode.Success;
      string errorMessage = string.Empty;

      try
      {
        if (_currentAvailability == 0)
        {
          errorCode = ErrorCode.AgentNotReady;
          errorMessage = $"Cannot accept dialout request while in state {(int)_currentInCallStatus}";
          completePendingDialout(errorCode);
        }
        else
        {
          // Replaces whatever dialout was pending; the queued step that follows reads this
          // object's CallId.
          _dialoutInProgress = createOutgoingVoiceCallInfoFromCallTransferStartedEventParameters(requestParameters);

          _currentDialoutRequestStartTick = Environment.TickCount;
          if (Globals.CrmConnectorManager != null)
          {
            Task.Factory.StartNew(
              () =>
              {
                  sendDialingEventToCrm(_dialoutInProgress);
              },
              TaskCreationOptions.PreferFairness
            );
          }

          //
          // Continue asynchronously
          //
          this.BeginInvoke((MethodInvoker)
            delegate ()
            {
              processServerInitiatedDialoutStartedAsync();
            }
          );
        }
      }
      catch (Exception e)
      {
        ElsavelException teleEx = e as ElsavelException;
        errorCode = (teleEx != null) ? teleEx.ErrorCode : ErrorCode.UnexpectedError;
        errorMessage = $"Unable to accept dialout.\n{e.Message}";
        // Any exception also closes the pending dialout, so a failed start does not leave it open.
        completePendingDialout(errorCode);
      }

      if (errorCode != ErrorCode.Success)
      {
        Logging.LogError($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} {errorMessage}");
      }

      if (!responseRequired)
      {
        return null;
      }

      return new string[] { errorCode.ToInt32().ToString(), errorMessage };
    }

    /// <summary>
    /// Runs on the form's thread after a server-initiated start. It needs _dialoutInProgress with a
    /// call id and server dialout info for that id. If either is missing, an
    /// InvalidOperationException is thrown, and the catch completes the pending dialout with
    /// UnexpectedError.
    /// </summary>
    void processServerInitiatedDialoutStartedAsync()
    {
      string callId = string.Empty;
      try
      {
        callId = _dialoutInProgress?.CallId;
        if (string.IsNullOrEmpty(callId))
        {
          throw new InvalidOperationException("No dialout transaction started");
        }

        // Kept in a field because processCallerHungUp later uses its TrnName and ExtraInfo to
        // redraw the call details.
        _serverInitiatedDialoutInfo = Globals.AgentWebServiceStub.GetServerInitiatedDialoutInfo(callId);
        if (_serverInitiatedDialoutInfo == null)
        {
          throw new InvalidOperationException("No information found for server-initiated dialout");
        }

        if (Globals.SettingsManager.OnCallTransferActivationEnabled)
        {
          ActivateInstance();
        }

        lblCurrentCall.Text = Globals.ResourceManager.GetString("Msg178");

        _dialoutInProgress.DstNumber = _serverInitiatedDialoutInfo.Destination;

        // Comparisons ignore case, so "autodial" and "AutoDial" both match. Disposition
        // information is fetched only for AUTODIAL and CALLBACK; any other type clears an earlier
        // value.
        if (string.Compare(_serverInitiatedDialoutInfo.TrnName, "AUTODIAL", true) == 0 ||
            string.Compare(_serverInitiatedDialoutInfo.TrnName, "CALLBACK", true) == 0)
        {
          _currentOutboundCallDispositionInformation = Globals.AgentWebServiceStub.GetOutboundCallDisposition(callId);
        }
        else
        {
          _currentOutboundCallDispositionInformation = null;
        }

        int info = 0;
        string toastId = string.Empty;
        string toastCaptionStringId = string.Empty;

        // An empty TrnName gives info 1 and a "D." toast with Msg491. Autodial gives info 2 with
        // the same toast. Callback gives info 3, a "K." toast and Msg490. Any other TrnName leaves
        // info at 0 and the toast id and caption key empty.
        if (string.IsNullOrEmpty(_serverInitiatedDialoutInfo.TrnName))
        {
          info = 1;
          toastId = $"D.{_dialoutInProgress.CallId}";
          toastCaptionStringId = "Msg491";
        }
        else if (string.Compare(_serverInitiatedDialoutInfo.TrnName, "autodial", true) == 0)
        {
          info = 2;
          toastId = $"D.{_dialoutInProgress.CallId}";
          toastCaptionStringId = "Msg491";
        }
        else if (string.Compare(_serverInitiatedDialoutInfo.TrnName, "callback", true) == 0)
        {
          info = 3;
          toastId = $"K.{_dialoutInProgress.CallId}";
          toastCaptionStringId = "Msg490";
        }
        registerNotificationToast(toastId, Globals.ResourceManager.GetString(toastCaptionStringId), ToolTipIcon.None);

        AgentWebService.OutboundPhoneCallScreenPopInfo spi = _serverInitiatedDialoutInfo.OutboundPhoneCallScreenPopInfo;
        // The CRM screen pop happens only when the server supplied screen-pop information;
        // environment variables in the shell string are replaced using the current dialout.
        if (spi != null)
        {
          Globals.OpenCrmAsync(spi.CRMType, Globals.ReplaceEnvironmentVariables(spi.CRMShell, _dialoutInProgress), false);
        }

        // ExtraInfo is split into a queue name, a queue id and a third value. Only the queue name
        // is stored on the dialout, but all three are printed.
        parseDialoutExtraInfo(_serverInitiatedDialoutInfo.ExtraInfo, out string qname, out string qid, out string cid);
        _dialoutInProgress.QueueName = qname;
        setRtfText(txtCurrentCallInfo, getPrintableDialoutInfo(info, _dialoutInProgress.GetDestination(), qname, qid, cid));

        showCurrentCallInformation(true);
        showCallManagementControls(false);
        showEndVoiceCallButton(true);

        // A second dialing event is sent here, now with DstNumber and QueueName filled from the
        // server data.
        sendDialingEventToCrmAsync(_dialoutInProgress);
      }
      catch (Exception ex)
      {
        Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error processing server-initiated dialout request {callId}", ex);

        ElsavelException teleEx = ex as ElsavelException;
        ErrorCode errorCode = (teleEx != null) ? teleEx.ErrorCode : ErrorCode.UnexpectedError;
        completePendingDialout(errorCode);
      }
    }

    /// <summary>
    /// Sends the dialing event on a thread-pool task using a new object that copies only CallId,
    /// DstNumber, QueueName and QueueId. Other fields stay at their defaults in what
    /// sendDialingEventToCrm receives. The copy is made when the task runs, not when this method is
    /// called, and failures to start the task are swallowed.
    /// </summary>
    void sendDialingEventToCrmAsync(Elsavel.Client.Agent.VoiceCall.OutgoingVoiceCallInformation di)
    {
      try
      {
        if (Globals.CrmConnectorManager != null)
        {
          Task.Factory.StartNew(
              () =>
              {
                  Elsavel.Client.Agent.VoiceCall.OutgoingVoiceCallInformation x = new Elsavel.Client.Agent.VoiceCall.OutgoingVoiceCallInformation();
                  x.CallId = di.CallId;
                  x.DstNumber = di.DstNumber;
                  x.QueueName = di.QueueName;
                  x.QueueId = di.QueueId;
                  sendDialingEventToCrm(x);
              },
              TaskCreationOptions.PreferFairness
          );
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Same parsing rules as the user-initiated completion; the parsed code goes straight to
    /// completePendingDialout on the calling thread.
    /// </summary>
    string[] processServerInitiatedDialoutCompleted(string[] requestParameters, bool responseRequired)
    {
      ErrorCode errorCode = ErrorCode.Success;
      try
      {
        errorCode = (ErrorCode)int.Parse(requestParameters[0]);
      }
      catch (Exception ex)
      {
        errorCode = ErrorCode.UnexpectedError;
        Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error completing server-initiated dialout due to a protocol error.", ex);
      }

      completePendingDialout(errorCode);

      if (!responseRequired)
      {
        return null;
      }

      return TcpRequestProcessedSuccessfullyResponse;
    }

    /// <summary>
    /// Decides whether a hang-up moves the agent into wrap-up. Branches are checked in order:
    /// already in WrapUp; no call state while not in Consult, Conference or Hold; outbound state,
    /// which takes precedence over inbound; inbound state; otherwise the event is unexpected. An
    /// empty parameter array accepts the hang-up without checking the call id.
    /// </summary>
    string[] processCallerHungUp(string[] requestParameters, bool responseRequired)
    {
      ErrorCode errorCode = ErrorCode.UnexpectedError;
      string errorMessage = string.Empty;
      // Set by the branches that accept the hang-up. It is checked after the catch, so a wrap-up
      // decided before an exception still runs even though an error code is returned.
      bool enterWrapUp = false;
      try
      {
        // A repeated hang-up while already in wrap-up answers Success without entering wrap-up
        // again.
        if (_currentInCallStatus == CallTransferStatus.WrapUp)
        {
          errorCode = ErrorCode.Success;
          errorMessage = "Already in wrap-up mode";
          Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Wrap-up event received. No transition required.");
        }
        else if (_currentInCallStatus != CallTransferStatus.Consult &&
                 _currentInCallStatus != CallTransferStatus.Conference &&
                 _currentInCallStatus != CallTransferStatus.Hold &&
                 _dialoutInProgress == null &&
                 _bindingInProgress == null &&
                 _currentInboundCallInformation == null &&
                 _currentOutboundCallInformation == null)
        {
          errorCode = ErrorCode.AgentNotReady;
          errorMessage = $"Invalid in-call status transition from {(int)_currentInCallStatus} to {(int)CallTransferStatus.WrapUp}";
          Logging.LogWarning($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Ignoring wrap-up event. {errorMessage}");
        }
        else if (_dialoutInProgress != null || _currentOutboundCallInformation != null)
        {
          // A dialout still in progress is promoted to the current outbound call, so the call-id
          // check and the CRM event use it.
          if (_currentOutboundCallInformation == null) _currentOutboundCallInformation = _dialoutInProgress;

          if (requestParameters.Length == 0)
          {
            Task.Factory.StartNew(
              () =>
              {
                notifyTapiHangupEvent();
              },
              TaskCreationOptions.PreferFairness
              );

            errorCode = ErrorCode.Success;
            errorMessage = "Call ID not specified";
            Logging.LogWarning($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Processing wrap-up event. {errorMessage}");
            enterWrapUp = true;
            sendOnCallDisconnectedEventToCrm(null);
          }
          else
          {
            string callId = requestParameters[0];
            // Case-insensitive comparison, so a request id "abc" matches a current call id "ABC".
            if (String.Compare(callId, _currentOutboundCallInformation.CallId, true) == 0)
            {
              errorCode = ErrorCode.Success;
              Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Processing wrap-up event for outbound call {callId}");

              Task.Factory.StartNew(
              () =>
              {
                notifyTapiHangupEvent();
              },
              TaskCreationOptions.PreferFairness
              );

              try
              {
                  string qname, qid, cid;
                  qname = string.Empty;
                  qid = string.Empty;
                  cid = string.Empty;

                  // The display code depends on how the call started. A user-initiated call (no
                  // server info) gives 21 without queue details. An empty TrnName gives 21,
                  // AUTODIAL gives 22 and CALLBACK gives 23, each with parsed queue details. Any
                  // other TrnName matches no branch, so neither text nor CRM event is sent, but
                  // wrap-up still follows.
                  if (_serverInitiatedDialoutInfo == null)
                  {
                      setRtfText(txtCurrentCallInfo,
                              getPrintableDialoutInfo(21, _currentOutboundCallInformation.GetDestination(), qname, qid, Globals.SettingsManager.ShowDialoutIdOnConnected ? $"Id: {_currentOutboundCallInformation.CallId}" : string.Empty));
                      sendOnCallDisconnectedEventToCrm(_currentOutboundCallInformation);
                  }
                  else if (string.IsNullOrEmpty(_serverInitiatedDialoutInfo.TrnName))
                  {
                      parseDialoutExtraInfo(_serverInitiatedDialoutInfo.ExtraInfo, out qname, out qid, out cid);
                    setRtfText(txtCurrentCallInfo, getPrintableDialoutInfo(21, _currentOutboundCallInformation.GetDestination(), qname, qid, cid));
                    sendOnCallDisconnectedEventToCrm(_currentOutboundCallInformation);
                  }
                  else if (string.Compare(_serverInitiatedDialoutInfo.TrnName, "AUTODIAL", true) == 0)
                  {
                      parseDialoutExtraInfo(_serverInitiatedDialoutInfo.ExtraInfo, out qname, out qid, out cid);
                      setRtfText(txtCurrentCallInfo, getPrintableDialoutInfo(22, _currentOutboundCallInformation.GetDestination(), qname, qid, cid));
                      sendOnCallDisconnectedEventToCrm(_currentOutboundCallInformation);
                  }
                  else if (string.Compare(_serverInitiatedDialoutInfo.TrnName, "CALLBACK", true) == 0)
                  {
                      parseDialoutExtraInfo(_serverInitiatedDialoutInfo.ExtraInfo, out qname, out qid, out cid);
                      setRtfText(txtCurrentCallInfo, getPrintableDialoutInfo(23, _currentOutboundCallInformation.GetDestination(), qname, qid, cid));
                      sendOnCallDisconnectedEventToCrm(_currentOutboundCallInformation);
                  }
              }
              catch
              {
                // If the display update or the CRM event throws, a disconnect event without call
                // details is sent instead, and wrap-up still proceeds.
                sendOnCallDisconnectedEventToCrm(null);
              }

              enterWrapUp = true;
            }
            else
            {
              // A mismatched id leaves all call state unchanged and does not enter wrap-up.
              errorCode = ErrorCode.AgentNotReady;
              errorMessage = $"Specified call ID {callId} does not match the current call ID {_currentOutboundCallInformation.CallId}";
              Logging.LogWarning($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Ignoring wrap-up event. {errorMessage}");
            }
          }
        }
        else if (_bindingInProgress != null || _currentInboundCallInformation != null)
        {
          // Mirrors the outbound case: a binding still in progress is promoted to the current
          // inbound call before the id check.
          if (_currentInboundCallInformation == null) _currentInboundCallInformation = _bindingInProgress;

          if (requestParameters.Length == 0)
          {
            Task.Factory.StartNew(
              () =>
              {
                notifyTapiHangupEvent();
              },
              TaskCreationOptions.PreferFairness
              );

            errorCode = ErrorCode.Success;
            errorMessage = "Call ID not specified";
            Logging.LogWarning($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Processing wrap-up event. {errorMessage}");
            enterWrapUp = true;
            sendOnCallDisconnectedEventToCrm(null);
          }
          else
          {
            string callId = requestParameters[0];
            if (String.Compare(callId, _currentInboundCallInformation.CallId, true) == 0)
            {
              Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Processing wrap-up event for inbound call {callId}");

              Task.Factory.StartNew(
              () =>
              {
                notifyTapiHangupEvent();
              },
              TaskCreationOptions.PreferFairness
              );

              errorCode = ErrorCode.Success;
              enterWrapUp = true;
              sendOnCallDisconnectedEventToCrm(_currentInboundCallInformation);
            }
            else if (!string.IsNullOrEmpty(_currentInboundCallInformation.QueueName) && _currentInboundCallInformation.QueueName.Equals("Outbound call", StringComparison.InvariantCultureIgnoreCase))
            {
              //
              // Handle instant call-back case
              //
              Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Processing wrap-up event for outbound call {callId} (treated as inbound call {_currentInboundCallInformation.CallId})");

              // When the inbound call's queue name is "Outbound call" (case-insensitive), a
              // hang-up whose id differs from the inbound call id is still accepted, and the
              // inbound call information is sent with the CRM event.
              Task.Factory.StartNew(
              () =>
              {
                notifyTapiHangupEvent();
              },
              TaskCreationOptions.PreferFairness
              );

              errorCode = ErrorCode.Success;
              enterWrapUp = true;
              sendOnCallDisconnectedEventToCrm(_currentInboundCallInformation);
            }
            else
            {
              errorCode = ErrorCode.AgentNotReady;
              errorMessage = $"Specified call ID {callId} does not match the current call ID {_currentInboundCallInformation.CallId}";
              Logging.LogWarning($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Ignoring wrap-up event. {errorMessage}");
            }
          }
        }
        else
        {
          // Because of the earlier branches, this is reached only in Consult, Conference or Hold
          // status when no dialout, binding, inbound or outbound call information remains.
          errorCode = ErrorCode.AgentNotReady;
          errorMessage = $"Ignoring wrap-up event. Event received unexpectedly.";
          Logging.LogWarning($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} {errorMessage}");
        }
      }
      catch (Exception e)
      {
        ElsavelException teleEx = e as ElsavelException;
        errorCode = (teleEx != null) ? teleEx.ErrorCode : ErrorCode.UnexpectedError;
        Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Cannot enter Wrap-up status", e);
      }

      if (enterWrapUp)
      {
        // Wrap-up mode changes the UI, so it is queued to the form's thread; the reply returns
        // before it runs.
        this.BeginInvoke((MethodInvoker)
          delegate ()
          {
            enterWrapUpMode(true);
          }
        );
      }

      if (!responseRequired)
      {
        return null;
      }

      return new string[] { errorCode.ToInt32().ToString(), errorMessage };
    }

    /// <summary>
    /// Starts deliverApplicationLogCallback on a thread-pool task and returns true. It returns
    /// false only if starting the task throws; the outcome of the log delivery itself does not
    /// affect the result.
    /// </summary>
    bool processAppLogRequest(string[] requestParameters)
    {
      ErrorCode errorCode = ErrorCode.Success;
      try
      {
          Task.Factory.StartNew(
              () =>
              {
                  deliverApplicationLogCallback(requestParameters);
              },
              TaskCreationOptions.PreferFairness);
      }
      catch (Exception e)
      {
        errorCode = ErrorCode.UnexpectedError;
        Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error processing log request", e);
      }
      return errorCode == ErrorCode.Success;
    }
    #endregion
  }
}
