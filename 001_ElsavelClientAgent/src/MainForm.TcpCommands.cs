/*
 * Handles commands the server pushes over the TCP events connection. Each command is run by a
 * form-thread handler, and the reply is a string array whose first element is an error code as an
 * integer string and whose second is text. The file also fills the busy-activity menus from server
 * data and sends keep-alive heartbeats, with a lock-guarded flag that allows only one heartbeat at
 * a time. It reacts to the listener connecting or disconnecting by acknowledging, starting LSM
 * after a delay, or reconnecting. It also maps the in-call status to icons and checks whether the
 * agent may leave the current call state.
 */
using System;
using System.Data;
using System.Web;
using System.Text;
using System.Media;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Mail;

using Microsoft.Win32;

using Elsavel.Common;

using Elsavel.Tcp;
using Elsavel.Tcp.Commands;

using Elsavel.Client.Agent.Services;
using Elsavel.Client.Agent.Forms;
using Elsavel.Client.Agent.Tcp;

namespace Elsavel.Client.Agent
{
    internal partial class MainForm : LocalizableForm
    {
        #region  Tcp commands processing logic

        /// <summary>
        /// Dispatches one command and returns its reply, or null when no reply was built. Most
        /// cases use Invoke, which blocks this thread until the handler has run on the form thread,
        /// so the handler's array becomes the reply. Those handlers also receive responseRequired.
        /// OutboundEmailAssigned and CustomNotification are queued with BeginInvoke instead and get
        /// an immediate success reply.
        /// </summary>
        public string[] ProcessTcpCommand(TcpCommandCode command, string[] requestParameters, bool responseRequired)
        {
            // response stays null for unknown commands, and for the keep-alive, ack and log cases
            // when no reply is required. The caller logs a warning if a reply was required but
            // none was built.
            string[] response = null;
            bool processedSuccessfully = false;

            try
            {
                switch (command)
                {
                    case TcpCommandCode.sendMessageToElsavelAgent:
                        response = (string[])Invoke(new System.Func<string[]>(() => processSendMsg(requestParameters, responseRequired)));
                        break;
                    case TcpCommandCode.notifyCallTransferStarted:
                        response = (string[])Invoke(new System.Func<string[]>(() => processCallTransferStarted(requestParameters, responseRequired)));
                        break;
                    case TcpCommandCode.notifyCallTransferCompleted:
                        response = (string[])Invoke(new System.Func<string[]>(() => processCallTransferCompleted(requestParameters, responseRequired)));
                        break;
                    case TcpCommandCode.notifyUserInitiatedCallDialoutStarted:
                        response = (string[])Invoke(new System.Func<string[]>(() => processUserInitiatedDialoutStarted(requestParameters, responseRequired)));
                        break;
                    case TcpCommandCode.notifyUserInitiatedCallDialoutCompleted:
                        response = (string[])Invoke(new System.Func<string[]>(() => processUserInitiatedDialoutCompleted(requestParameters, responseRequired)));
                        break;
                    case TcpCommandCode.notifyServerInitiatedCallDialoutStarted:
                        response = (string[])Invoke(new System.Func<string[]>(() => processServerInitiatedDialoutStarted(requestParameters, responseRequired)));
                        break;
                    case TcpCommandCode.notifyServerInitiatedCallDialoutCompleted:
                        response = (string[])Invoke(new System.Func<string[]>(() => processServerInitiatedDialoutCompleted(requestParameters, responseRequired)));
                        break;
                    case TcpCommandCode.notifyCallerHungUp:
                        response = (string[])Invoke(new System.Func<string[]>(() => processCallerHungUp(requestParameters, responseRequired)));
                        break;
                    case TcpCommandCode.notifyQueueStatusUpdate:
                        response = (string[])Invoke(new System.Func<string[]>(() => processQueueStatusUpdate(requestParameters, responseRequired)));
                        break;
                    case TcpCommandCode.onChatSessionOpenned:
                        response = (string[])Invoke(new System.Func<string[]>(() => processChatOpenSession(requestParameters, responseRequired)));
                        break;
                    case TcpCommandCode.onChatSessionMessageReceived:
                        response = (string[])Invoke(new System.Func<string[]>(() => processChatAddMessage(requestParameters, responseRequired)));
                        break;
                    case TcpCommandCode.onChatSessionLeaved:
                        response = (string[])Invoke(new System.Func<string[]>(() => processChatLeaveSession(requestParameters, responseRequired)));
                        break;
                    case TcpCommandCode.onChatSessionJoinned:
                        response = (string[])Invoke(new System.Func<string[]>(() => processChatJoinSession(requestParameters, responseRequired)));
                        break;
                    case TcpCommandCode.keepAliveResponse:
                        // processedSuccessfully is already true here, so the ternary below always
                        // picks the success reply.
                        processedSuccessfully = true;

                        if (responseRequired)
                        {
                            response = processedSuccessfully ? TcpRequestProcessedSuccessfullyResponse : new string[] { ErrorCode.AC_GenericError.ToInt32().ToString(), string.Empty };
                        }
                        break;
                    case TcpCommandCode.ackMsgToElsavelAgent:
                        processedSuccessfully = true;

                        if (responseRequired)
                        {
                            response = processedSuccessfully ? TcpRequestProcessedSuccessfullyResponse : new string[] { ErrorCode.AC_GenericError.ToInt32().ToString(), string.Empty };
                        }
                        break;
                    case TcpCommandCode.appLogRequest:
                        // processAppLogRequest runs directly on the calling thread, not through
                        // Invoke. Its bool result picks either success or AC_GenericError.
                        processedSuccessfully = processAppLogRequest(requestParameters);

                        if (responseRequired)
                        {
                            response = processedSuccessfully ? TcpRequestProcessedSuccessfullyResponse : new string[] { ErrorCode.AC_GenericError.ToInt32().ToString(), string.Empty };
                        }
                        break;
                    case TcpCommandCode.OutboundEmailAssigned:
                        {
                            // The fifth parameter is optional. With only four parameters,
                            // statusCode becomes "-1".
                            string statusCode = requestParameters.Length > 4 ? requestParameters[4] : "-1";

                            // BeginInvoke does not wait, so success is sent before
                            // onEmailAssignedStarted runs. Its outcome cannot change the reply.
                            // Indexes 1 to 3 are read only when the queued call runs.
                            BeginInvoke(new MethodInvoker(() => onEmailAssignedStarted(requestParameters[1], requestParameters[2], requestParameters[3], statusCode)));
                        }

                        if (responseRequired)
                        {
                            response = TcpRequestProcessedSuccessfullyResponse;
                        }
                        break;
                    case TcpCommandCode.CustomNotification:
                        // int.Parse sits inside the queued lambda, so it runs later on the form
                        // thread, not inside this method's try block.
                        BeginInvoke(new MethodInvoker(() => onCustomNotificationReceived(int.Parse(requestParameters[0]), requestParameters[1])));

                        if (responseRequired)
                        {
                            response = TcpRequestProcessedSuccessfullyResponse;
                        }
                        break;
                    case TcpCommandCode.AgentCustomRequest:
                        // This case builds a reply even when responseRequired is false. The error
                        // code comes from onCustomRequestReceived and the text is empty.
                        // Control.Invoke rethrows exceptions from the delegate on this thread, so
                        // a failing int.Parse reaches the catch below.
                        response = (string[])Invoke(new System.Func<string[]> (()=> 
                        {
                            var error = onCustomRequestReceived(int.Parse(requestParameters[0]), requestParameters[1]);
                            return new string[] { error.ToInt32().ToString(), string.Empty };
                        }));
                        break;
                    default:
                        // Unknown command codes are only logged, and response stays null.
                        Elsavel.Common.Logging.LogWarning(String.Format("Command {0} is not expected", command));
                        break;
                }
            }
            catch (Exception ex)
            {
                ElsavelException tex = ex as ElsavelException;
                // A ElsavelException keeps its own error code in the reply, while any other
                // exception becomes AC_GenericError.
                var error = tex != null ? tex.ErrorCode : ErrorCode.AC_GenericError;
                // Example: an exception with message "x" gives the reply { error code as integer
                // string, "Exception: x" }.
                response = new string[] { error.ToInt32().ToString(), "Exception: " + ex.Message };

                Elsavel.Common.Logging.LogEvent(string.Format("{0} Error processing server notification", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }

            return response;
        }
        #endregion

        #region  Session menus initialization logic

        /// <summary>
        /// Shows the task menu item only when the routing flags for user-defined tasks are
        /// non-zero. Any exception while reading settings hides it.
        /// </summary>
        private void setupTaskCreationMenu()
        {
            try
            {
                menuSessionCreateTask.Visible = (Globals.SettingsManager.RoutingFlagsForUserDefinedTask != 0 ? true : false);
            }
            catch
            {
                menuSessionCreateTask.Visible = false;
            }
        }

        /// <summary>
        /// Visibility follows the outbound-email setting, and a failure to read it hides the item.
        /// </summary>
        private void setupEmailCreationMenu()
        {
            try
            {
                menuSessionCreateEmail.Visible = Globals.SettingsManager.AgentInitiatedOutboundEmailEnabled;
            }
            catch
            {
                menuSessionCreateEmail.Visible = false;
            }
        }

        /// <summary>
        /// Same pattern as the two methods above: the setting decides visibility, and an exception
        /// hides the item.
        /// </summary>
        private void setupOutboundAgentMessageMenu()
        {
            try
            {
                oamToolStripMenuItem.Visible = Globals.SettingsManager.OutboundAgentMessageFeatureEnabled;
            }
            catch
            {
                oamToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// Creates a white menu item whose Tag holds the availability byte. It appends the item
        /// when index is negative and inserts it at index otherwise. The new item is returned so
        /// the caller can hang sub-items under it, as setupMyActivitiesMenu does.
        /// </summary>
        private ToolStripMenuItem registerActivity(ToolStripMenuItem parentMenuItem, string name, byte availability, int index, EventHandler onClickEventHandler)
        {
            ToolStripMenuItem mnu = new ToolStripMenuItem(name) { Checked = false, Tag = availability, BackColor = Color.White };
            mnu.ForeColor = Elsavel.Client.Common.UserControls.IM.IMColors.SimplyGrey;

            if (onClickEventHandler != null)
            {
                mnu.Click += onClickEventHandler;
            }

            if (index < 0)
            {
                parentMenuItem.DropDownItems.Add(mnu);
            }
            else
            {
                parentMenuItem.DropDownItems.Insert(index, mnu);
            }

            return mnu;
        }

        /// <summary>
        /// Rebuilds the busy-other dropdowns of both the toolbar button and the menu from the
        /// server's activity table, adding each activity to both. A row named "..."
        /// (case-insensitive) is taken as a marker that turns on local busy reasons instead of
        /// being an activity. Only the first such row is used this way, because after that the flag
        /// is already true.
        /// </summary>
        private void setupActivitiesMenu()
        {
            try
            {
                _localBusyReasonsAllowed = false;

                // Unsubscribes the parent button itself. Here the click handler is attached only
                // to the sub-items created below.
                btnInCallStatusBusyOther.Click -= new EventHandler(btnInCallStatusBusyOther_Click);

                // Both lists are cleared before refilling, so calling this again does not
                // duplicate entries.
                btnInCallStatusBusyOther.DropDownItems.Clear();
                mnuInCallStatusBusyOther.DropDownItems.Clear();

                DataTable activities = Globals.AgentWebServiceStub.GetActivities(false);

                // A null table counts as zero rows. The dropdowns then stay empty, but the button
                // is still enabled below.
                int count = (activities != null ? activities.Rows.Count : 0);

                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        DataRow row = activities.Rows[i];

                        string name = row["ActivityName"].ToString();

                        //Busy Reasons are indicated in special way.
                        if (!_localBusyReasonsAllowed && String.Compare(name, "...", true) == 0)
                        {
                            _localBusyReasonsAllowed = true;
                            continue;
                        }

                        // The cast unboxes the column value, so it must be stored as a byte. Any
                        // other type throws and goes to the catch, which logs and displays the
                        // error.
                        byte availability = (byte)row["Availability"];

                        registerActivity(btnInCallStatusBusyOther, name, availability, -1, new EventHandler(btnInCallStatusBusyOther_Click));
                        registerActivity(mnuInCallStatusBusyOther, name, availability, -1, new EventHandler(btnInCallStatusBusyOther_Click));

                    }

                    // The "..." suffix is added only when the table had at least one row.
                    btnInCallStatusBusyOther.Text = Globals.ResourceManager.GetString("MenuItemTextBusyOther") + "...";
                    mnuInCallStatusBusyOther.Text = Globals.ResourceManager.GetString("MenuItemTextBusyOther") + "...";

                    // The my-activities sub-menu is built only when the "..." marker row was
                    // present.
                    if (_localBusyReasonsAllowed)
                    {
                        setupMyActivitiesMenu(Globals.SettingsManager.LocalBusyReasons);
                    }
                }

                btnInCallStatusBusyOther.Enabled = true;
            }
            catch (Exception ex)
            {
                Elsavel.Common.Logging.LogEvent(string.Format("{0} Error initializing custom activities menu", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);

                this.DisplayException(ex);
            }
            finally
            {
                // This runs even after an exception. Whenever the menu holds any items, both
                // parent items get a Tag of byte 0.
                if (mnuInCallStatusBusyOther.DropDownItems.Count > 0)
                {
                    mnuInCallStatusBusyOther.Tag = (byte)0;
                    btnInCallStatusBusyOther.Tag = (byte)0;
                }
            }
        }

        /// <summary>
        /// Adds a "my activities" sub-menu under both parents, with one item per local busy reason,
        /// each with availability 0. Existing sub-menus stored in the fields are reused after their
        /// children are cleared. It returns true also when the list is null or empty and nothing
        /// changed, and false only when an exception was caught.
        /// </summary>
        private bool setupMyActivitiesMenu(List<string> myActivities)
        {
            bool success = false;

            try
            {
                if ((myActivities != null ? myActivities.Count : 0) > 0)
                {
                    string myActivitiesText = Globals.ResourceManager.GetString("MyActivitiesText") + "...";

                    if (_myActivitiesButton != null)
                    {
                        _myActivitiesButton.DropDownItems.Clear();
                    }
                    else
                    {
                        // This container item has availability 0 and no click handler, so only its
                        // child reasons react to clicks.
                        _myActivitiesButton = registerActivity(btnInCallStatusBusyOther, myActivitiesText, 0, -1, null);
                    }

                    if (_myActivitiesMenu != null)
                    {
                        _myActivitiesMenu.DropDownItems.Clear();
                    }
                    else
                    {
                        _myActivitiesMenu = registerActivity(mnuInCallStatusBusyOther, myActivitiesText, 0, -1, null);
                    }

                    foreach (string reason in myActivities)
                    {
                        registerActivity(_myActivitiesButton, reason, 0, -1, new EventHandler(btnInCallStatusBusyOther_Click));
                        registerActivity(_myActivitiesMenu, reason, 0, -1, new EventHandler(btnInCallStatusBusyOther_Click));
                    }
                }

                success = true;
            }
            catch (Exception ex)
            {
                Elsavel.Common.Logging.LogEvent(string.Format("{0} Error initializing my activities menu", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);

                this.DisplayException(ex);
            }

            return success;
        }

        #endregion

        #region  Session menus event handlers

        /// <summary>
        /// Closing the form ends the application window and goes through the form's normal close
        /// handling.
        /// </summary>
        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows a 5-second tray balloon after a reconnection, but only while a session exists and
        /// the setting to signal TCP disconnections is on. The text names the endpoint at
        /// _selectedTcpServiceProviderIndex. Any exception is ignored so that a notification
        /// problem cannot disturb the caller.
        /// </summary>
        private void signalTcpConnectionEstablished()
        {
            try
            {
                if (Globals.AgentWebServiceStub.CurrentSession != null && Globals.SettingsManager.SignalTcpDisconnections)
                {
                    showNotificationInTray(5000, Globals.ResourceManager.GetString("Msg281"), string.Format(Globals.ResourceManager.GetString("Msg282"), Globals.SettingsManager.TcpAgentServiceProviderConnections[_selectedTcpServiceProviderIndex]), ToolTipIcon.Info);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// When there is no session id, the drop is logged as a plain event and nothing else
        /// happens. While a session is active, it is logged as a warning, the queue list is
        /// cleared, and an optional 5-second tray warning is shown.
        /// </summary>
        private void signalTcpConnectionLoss()
        {
            try
            {
                if (String.IsNullOrEmpty(Globals.AgentWebServiceStub.GetCurrentSessionId()))
                {
                    Elsavel.Common.Logging.LogEvent(string.Format("{0} Disconnected from server", Globals.AgentWebServiceStub.GetCurrentSessionId()));
                    return;
                }

                Elsavel.Common.Logging.LogWarning(string.Format("{0} Disconnected from server", Globals.AgentWebServiceStub.GetCurrentSessionId()));

                // The queue list is cleared because queue status updates arrive over this
                // connection and stop while it is down.
                lvQueues.Items.Clear();

                if (Globals.SettingsManager.SignalTcpDisconnections)
                {
                    showNotificationInTray(5000, Globals.ResourceManager.GetString("Msg283"), Globals.ResourceManager.GetString("Msg284"), ToolTipIcon.Warning);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the form thread when the server reports the user is no longer logged in. It
        /// closes the session, tells the user with a modal message and closes the form. If
        /// CloseSession throws, the error is only logged: no message appears and the form stays
        /// open.
        /// </summary>
        private void terminateExpiredSession()
        {
            try
            {
                Globals.AgentWebServiceStub.CloseSession();

                MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("Msg171"), GetPreferredFormTitle(Globals.SettingsManager.DistributorPlatform)), Globals.ResourceManager.GetString("InformationText"), MessageBoxButtons.OK, MessageBoxIcon.Information);

                Close();
            }
            catch (Exception ex)
            {
                Elsavel.Common.Logging.LogEvent(string.Format("{0} Error terminating expired session", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// Sends one heartbeat and acts on the result. AC_OK restores the normal interval.
        /// Not-logged-in queues session termination on the form thread. A timeout drops the
        /// listener connection so it can be restarted. Any other code, including
        /// AC_ClientProcessingRequest when another heartbeat is in flight, is ignored.
        /// </summary>
        private void keepAliveAsync()
        {
            try
            {
                // Without a session there is no id to send, so no heartbeat goes out.
                if (Globals.AgentWebServiceStub.CurrentSession == null)
                {
                    return;
                }

                switch (sendKeepAlive(Globals.AgentWebServiceStub.CurrentSession.SessionId))
                {
                    case ErrorCode.AC_OK:
                        _currentKeepAliveInterval = Globals.SettingsManager.HeartbeatInterval;
                        break;
                    case ErrorCode.WS_UserNotLoggedIn:
                        BeginInvoke(new MethodInvoker(() => terminateExpiredSession()));
                        break;
                    case ErrorCode.AC_RequestTimedOut:
                        //Only when the TCP listenter is disconnected or when the server
                        //is down we should restart the connection again.
                        Elsavel.Common.Logging.LogWarning(string.Format("{0} Restarting tcp connection", Globals.AgentWebServiceStub.GetCurrentSessionId()));
                        _serverEventsListener.DisconnectWithoutReason();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Elsavel.Common.Logging.LogEvent(string.Format("{0} Error executing keep alive", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        private ErrorCode sendKeepAlive(string sessionId)
        {
            // The lock covers only the test-and-set of _isSendingKeepAlive, so at most one
            // heartbeat is in flight. A concurrent caller returns at once without sending
            // anything.
            lock (_keepAliveSync)
            {
                if (_isSendingKeepAlive)
                {
                    return ErrorCode.AC_ClientProcessingRequest; //Already sending a keep alive.
                }

                _isSendingKeepAlive = true;
            }

            // errCode stays AC_GenericError if Send throws, and keepAliveAsync ignores that code.
            ErrorCode errCode = ErrorCode.AC_GenericError;
            // The status is read into a local once, so the value sent and the value logged are the
            // same even if the status changes meanwhile.
            CallTransferStatus currentInCallStatus = _currentInCallStatus;

            try
            {
                _lastKeepAliveAttempt = DateTime.UtcNow;

                // The request parameters are the session id, the in-call status as an integer, and
                // the literal "Heartbeat". A null response means no reply arrived within
                // KeepAliveTimeout.
                TcpResponse response = _serverEventsListener.Send(new TcpRequest(TcpCommandCode.keepAliveRequest, new string[] { sessionId, ((int)currentInCallStatus).ToString(), "Heartbeat" }), KeepAliveTimeout);

                if (response != null)
                {
                    // The first reply parameter must parse as an integer. If it does not, the
                    // catch below leaves errCode at AC_GenericError.
                    errCode = (ErrorCode)int.Parse(response.Parameters[0]);

                    if (errCode == ErrorCode.AC_NonExistingSession)
                    {
                        // A session the server no longer knows is treated like a logout, so
                        // keepAliveAsync terminates the session.
                        errCode = ErrorCode.WS_UserNotLoggedIn;
                    }
                }
                else
                {
                    errCode = ErrorCode.AC_RequestTimedOut;
                }
            }
            catch (Exception ex)
            {
                Elsavel.Common.Logging.LogEvent(string.Format("{0} Error executing keep alive.", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
            finally
            {
                if (errCode == ErrorCode.AC_OK)
                {
                    Elsavel.Common.Logging.LogEvent(string.Format("{0} Keep alive processed with error code {1}. Reported in-call status: {2}", Globals.AgentWebServiceStub.GetCurrentSessionId(), errCode.ToInt32().ToString(), (int)currentInCallStatus));
                }
                else
                {
                    Elsavel.Common.Logging.LogWarning(string.Format("{0} Keep alive processed with error code {1}. Reported in-call status: {2}", Globals.AgentWebServiceStub.GetCurrentSessionId(), errCode.ToInt32().ToString(), (int)currentInCallStatus));
                }

                // The flag is cleared in finally, so a failed send never leaves future heartbeats
                // blocked.
                _isSendingKeepAlive = false;
            }

            return errCode;
        }

        #endregion

        #region  Server events listener logic

        /// <summary>
        /// On each successful connection, the heartbeat timing is reset and the server is
        /// acknowledged with the session id. LSM is then started on a background task. The balloon
        /// is shown only for reconnections.
        /// </summary>
        private void serverEventsListener_OnConnected(TcpProtocol sender, string endpoint)
        {
            try
            {
                Elsavel.Common.Logging.LogEvent(string.Format("{0} Connection with {1} successfully established.", Globals.AgentWebServiceStub.GetCurrentSessionId(), endpoint));

                _lastKeepAliveAttempt = DateTime.UtcNow;
                _currentKeepAliveInterval = Globals.SettingsManager.HeartbeatInterval;

                // _isInitialConnection is true only until the first connection, so logging in
                // shows no reconnection balloon.
                if (!_isInitialConnection)
                {
                    BeginInvoke(new MethodInvoker(() => signalTcpConnectionEstablished()));
                }

                _isInitialConnection = false;

                // If CurrentSession is null, this throws and the catch logs it. The LSM start
                // below is then skipped.
                _serverEventsListener.Send(new TcpNotification(TcpCommandCode.ackOpenNotificationProcessor, new string[] { Globals.AgentWebServiceStub.CurrentSession.SessionId }));

                //Ensure LSM starts.
                Task.Factory.StartNew(() => startLSMSession(TimeSpan.FromSeconds(5)), TaskCreationOptions.PreferFairness);
            }
            catch (Exception ex)
            {
                Elsavel.Common.Logging.LogEvent(string.Format("{0} Error handling connection event", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// Caps the delay at 5 seconds (a 10-second request sleeps 5) and blocks this pool thread
        /// while it waits. It then starts LSM once, with no retry. AC_TemporarilyUnavailable is not
        /// logged as an error.
        /// </summary>
        private void startLSMSession(TimeSpan delay)
        {
            try
            {
                if (delay.TotalSeconds > 5)
                {
                    delay = TimeSpan.FromSeconds(5);
                }

                Thread.Sleep(delay);

                ErrorCode errCode = Globals.AgentWebServiceStub.StartLSMSession();

                if (errCode == ErrorCode.AC_OK)
                {
                    Elsavel.Common.Logging.LogEvent(string.Format("{0} LSM started successfully", Globals.AgentWebServiceStub.GetCurrentSessionId()));
                }
                else if (errCode != ErrorCode.AC_TemporarilyUnavailable)
                {
                    Elsavel.Common.Logging.LogEvent(string.Format("{0} Error {1} starting LSM", Globals.AgentWebServiceStub.GetCurrentSessionId(), errCode.ToInt32().ToString()));
                }
            }
            catch (Exception ex)
            {
                Elsavel.Common.Logging.LogEvent(string.Format("{0} Error {1} starting LSM", Globals.AgentWebServiceStub.GetCurrentSessionId(), ErrorCode.AC_GenericError.ToInt32().ToString()), ex);
            }
        }


        /// <summary>
        /// Records the time of the drop. On the form thread, it signals the loss and then
        /// reconnects right away. Signalling comes first so the queue list is cleared before a new
        /// connection can fill it.
        /// </summary>
        private void serverEventsListener_OnDisconnected(TcpProtocol sender, string endPoint)
        {
            _lastDisconnectionDateUtc = DateTime.UtcNow;

            Elsavel.Common.Logging.LogEvent(string.Format("{0} Connection with <{1}> has been broken", Globals.AgentWebServiceStub.GetCurrentSessionId(), endPoint));

            BeginInvoke(new MethodInvoker(() =>
            {
                signalTcpConnectionLoss();

                //Try to reestablish the connection as soon as the Service Provider connection drops.
                connectToServerInitiatedEventsListener();
            }));
        }

        /// <summary>
        /// Only commands of type request get a reply sent back. Notifications are processed, but
        /// any array built for them is discarded.
        /// </summary>
        private void serverEventsListener_OnCommandReceived(TcpProtocol sender, TcpCommand command)
        {
            try
            {
                bool responseRequired = (command.CommandType == TcpCommandType.request);
                string[] response = null;

                // Invoke and BeginInvoke need the window handle. Until it exists, the command is
                // not processed and the reply is WS_ServiceUnavailable.
                if (this.IsHandleCreated)
                {
                    response = ProcessTcpCommand(command.CommandCode, command.Parameters, responseRequired);
                }
                else
                {
                    response = new string[] { ErrorCode.WS_ServiceUnavailable.ToInt32().ToString(), "Window handle has not been created yet" };
                }

                if (responseRequired)
                {
                    if (response != null)
                    {
                        // The reply wraps a request rebuilt from the incoming command, so the
                        // response refers to it.
                        _serverEventsListener.Send(new TcpResponse(new TcpRequest(command), response));
                    }
                    else
                    {
                        Elsavel.Common.Logging.LogWarning(string.Format("{0} Tcp error. Response is required but no object was built.", Globals.AgentWebServiceStub.GetCurrentSessionId()));
                    }
                }
            }
            catch (Exception ex)
            {
                Elsavel.Common.Logging.LogEvent(string.Format("{0} Error processing command {1}", Globals.AgentWebServiceStub.GetCurrentSessionId(), ((int)command.CommandCode).ToString()), ex);
            }
        }

        #endregion

        #region  In-Call Status and Screen Recording logic

        /// <summary>
        /// Maps _currentInCallStatus to the status button image and enables or disables dial-out.
        /// Dial-out is disabled during internal chat, on a call, while dialing and while on email.
        /// A status not listed leaves the image, the button and the tray icon unchanged. The tray
        /// icon follows _currentAvailability: non-zero means available, zero means busy.
        /// </summary>
        private void updateInCallStatusIcon()
        {
            try
            {
                Bitmap inCallStatusIcon = null;

                switch (_currentInCallStatus)
                {
                    case CallTransferStatus.NotReady:
                        inCallStatusIcon = Elsavel.Client.Agent.Properties.Resources.ts_state_not_ready;
                        btnDialout.Enabled = true;
                        break;
                    case CallTransferStatus.NotAvailable:
                        inCallStatusIcon = Elsavel.Client.Agent.Properties.Resources.ts_state_not_available;
                        btnDialout.Enabled = true;
                        break;
                    case CallTransferStatus.Available:
                        inCallStatusIcon = Elsavel.Client.Agent.Properties.Resources.ts_state_available;
                        btnDialout.Enabled = true;
                        break;
                    case CallTransferStatus.InternalChatAvailable:
                        inCallStatusIcon = Elsavel.Client.Agent.Properties.Resources.ts_state_internal_calls;
                        btnDialout.Enabled = true;
                        break;
                    case CallTransferStatus.OnInternal:
                        inCallStatusIcon = Elsavel.Client.Agent.Properties.Resources.ts_state_busy_chatting;
                        btnDialout.Enabled = false;
                        break;
                    case CallTransferStatus.OnCall:
                        inCallStatusIcon = Elsavel.Client.Agent.Properties.Resources.ts_state_busy_oncall;
                        btnDialout.Enabled = false;
                        break;
                    case CallTransferStatus.OnWrapUp:
                    case CallTransferStatus.OnWrapUpDisposition:
                        inCallStatusIcon = Elsavel.Client.Agent.Properties.Resources.ts_state_busy_wrap_up;
                        btnDialout.Enabled = true;
                        break;
                    case CallTransferStatus.OnBreak:
                        inCallStatusIcon = Elsavel.Client.Agent.Properties.Resources.ts_state_busy_break;
                        btnDialout.Enabled = true;
                        break;
                    case CallTransferStatus.OnDialing:
                        inCallStatusIcon = Elsavel.Client.Agent.Properties.Resources.ts_state_busy_dialing_out;
                        btnDialout.Enabled = false;
                        break;
                    case CallTransferStatus.OnCustomActivity:
                        // For a custom activity, the icon also depends on _currentAvailability:
                        // non-zero shows busy-available, zero shows busy-unavailable.
                        inCallStatusIcon = (_currentAvailability != 0 ? Elsavel.Client.Agent.Properties.Resources.ts_state_busy_available : Elsavel.Client.Agent.Properties.Resources.ts_state_busy_unavailable);
                        btnDialout.Enabled = true;
                        break;
                    case CallTransferStatus.OnEmail:
                        inCallStatusIcon = Elsavel.Client.Agent.Properties.Resources.ts_state_busy_email;
                        btnDialout.Enabled = false;
                        break;
                }

                if (inCallStatusIcon != null)
                {
                    btnInCallStatus.Image = inCallStatusIcon;

                    // The compact view is optional, and the null-conditional call skips it when it
                    // is not open.
                    _compactView?.SetIcon(inCallStatusIcon);

                    if (_currentAvailability != 0)
                    {
                        setTrayIcon(_trayAvailIcon, true);
                    }
                    else
                    {
                        setTrayIcon(_trayBusyIcon, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Elsavel.Common.Logging.LogEvent(string.Format("{0} Error updating in-call status icon", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// Decides whether the current call's classification allows leaving its state. It returns
        /// true when there is no current call, when a disposition is already recorded for the
        /// call's direction, or for modes 0, 1 and unknown. Mode 2 asks the user (allowed when
        /// silent) and modes 3 and 4 block. When silently is true, no dialog is shown. Any
        /// exception returns false.
        /// </summary>
        private bool isCallClassificationComplete(bool silently)
        {
            try
            {
                Elsavel.Client.Agent.VoiceCall.VoiceCallInformation currentCall = GetCurrentVoiceCallInformation();

                if(currentCall == null)
                {
                    return true;
                }

                /*
                    Before allowing agents to take inbound calls,
                    we need to verify last party infomation, if that applies.
                    If the caller is a new caller, and AgentMustSetPreferredAgent is set
                    the routing script sets the preferred agent 
                    so that we check if there was an error by calling Globals.AgentWebServiceStub.GetPreferredAgentInformation()
                */
                if(currentCall.Direction == VoiceCall.VoiceCallDirection.Incoming 
                    && _parInfo == null 
                    && _parSettings!=null 
                    && _parSettings.IsEnabled 
                    && _parSettings.AgentMustSetPreferredAgent)
                {
                    // The preferred-agent check comes before any disposition check, so an incoming
                    // call missing this information is blocked even if a disposition exists.
                    if(!silently)
                        MessageBox.Show(this, Globals.ResourceManager.GetString("Msg457"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                

                // If the direction is neither incoming nor outgoing, mode stays 0 and the switch
                // returns true.
                int mode = 0; //Never

                if (currentCall.Direction == VoiceCall.VoiceCallDirection.Incoming)
                {
                    if (_currentInboundCallDispositionInformation != null)
                    {
                        return true;
                    }

                    mode = Globals.AgentWebServiceStub.GetCurrentItemDispositionMode(FilterType.IncomingCall);
                }


                if (currentCall.Direction == VoiceCall.VoiceCallDirection.Outgoing)
                {
                    if (_currentOutboundCallDispositionInformation != null)
                    {
                        return true;
                    }

                    mode = Globals.AgentWebServiceStub.GetCurrentItemDispositionMode(FilterType.OutgoingCall);
                }

                switch (mode)
                {
                    case 0:
                    case 1:
                        return true;
                    case 2:
                        // The default button is No, so pressing Enter does not confirm leaving
                        // without a disposition.
                        return silently || (DialogResult.Yes == MessageBox.Show(this, Globals.ResourceManager.GetString("Msg145"), Globals.ResourceManager.GetString("ConfirmationText"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2));
                    case 3:
                    case 4:
                        if (!silently)
                        {
                            MessageBox.Show(this, Globals.ResourceManager.GetString("Msg146"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        return false;
                    default:
                        // Unknown modes are allowed rather than blocking the agent. The warning in
                        // the log records them.
                        Elsavel.Common.Logging.LogWarning(string.Format("{0} Unsupposted call disposition mode ({1}). A software upgrade may be required.", Globals.AgentWebServiceStub.GetCurrentSessionId(), mode));
                        return true;
                }
            }
            catch (Exception ex)
            {
                Elsavel.Common.Logging.LogWarning(String.Format("Could not verify if item disposition was completed. {0}", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Returns AC_OK when an email viewer is open and was updated, AC_TemporarilyUnavailable
        /// when no viewer is open, and AC_GenericError when the update throws. enterNotSetMode
        /// relies on this difference.
        /// </summary>
        private ErrorCode updateVoicemailPlusState(EmailViewForm.VoicemailPlusInfo.DialStates state)
        {
            try
            {
                if (_emailViewer != null)
                {
                    _emailViewer.UpdateVoicemailPlusDialingState(state);

                    return ErrorCode.AC_OK;
                }

                return ErrorCode.AC_TemporarilyUnavailable;
            }
            catch (Exception ex)
            {
                Elsavel.Common.Logging.LogEvent(Globals.AgentWebServiceStub.GetCurrentSessionId() + " Error updating voicemail+ state", ex);
                return ErrorCode.AC_GenericError;
            }
        }

        /// <summary>
        /// Moves the agent to NotReady. If the agent was dialing, the voicemail+ dialing state is
        /// first reset, and afterwards the email is resumed. The resume runs last, after status,
        /// call data, icon and screen recording are settled, because a successful resume moves the
        /// agent on to busy-on-email and disables the status menu.
        /// </summary>
        private void enterNotSetMode(string reason, bool sendReason)
        {
            bool attemptToResumeVoicemail = false;

            if (_currentInCallStatus == CallTransferStatus.OnDialing)
            {
                // Any result other than AC_TemporarilyUnavailable means a viewer existed.
                // AC_GenericError also leads to a resume attempt.
                attemptToResumeVoicemail = (ErrorCode.AC_TemporarilyUnavailable != updateVoicemailPlusState(EmailViewForm.VoicemailPlusInfo.DialStates.Initialized));
            }

            // The status change is made before clearing the call, so the reason goes out with the
            // NotReady status.
            setInCallStatus(CallTransferStatus.NotReady, 0, reason, sendReason);

            clearCallInProgress();
            
            checkStatusMenuItem(btnInCallStatusNotReady.Text);
            updateInCallStatusIcon();
            
            stopScreenRecording();

            if (attemptToResumeVoicemail)
            {
                ErrorCode resumeResult = Globals.AgentWebServiceStub.ResumeEmail(_emailViewer.MailInfo.Id);

                if (resumeResult == ErrorCode.AC_OK)
                {
                    enterBusyOnEmail(true);
                    enableMyStatus(false);
                }
                else
                {
                    Elsavel.Common.Logging.LogWarning(string.Format("{0} Could not resume voicemail+ object. Application might need to be restarted.", Globals.AgentWebServiceStub.GetCurrentSessionId()));
                }
            }
        }

        /// <summary>
        /// Returns true only when the status really became OnWrapUp. It returns false when the
        /// agent is not on a call, when there is no call information, when a silent request meets a
        /// live call, or when the user answers No.
        /// </summary>
        private bool tryEnterWrapupFromOnCallStatus(bool silently)
        {
            if(_currentInCallStatus != CallTransferStatus.OnCall)
                return false;

            var callInfo = GetCurrentVoiceCallInformation();

            if(callInfo == null)
            {
                // Was already On Call, but no data, for whatever reason.
                // Just let it go; this scenario is not blocked.
                return false;
            }
            else
            {
                // The direction picks whether the inbound or the outbound check asks the server if
                // the call is still in progress.
                bool isOnCallAlready = callInfo.Direction == VoiceCall.VoiceCallDirection.Incoming ? 
                    Globals.AgentWebServiceStub.IsInboundVoiceCallInProgress(callInfo.CallId) : 
                    Globals.AgentWebServiceStub.IsOutboundVoiceCallInProgress(callInfo.CallId);

                if(!isOnCallAlready)
                {
                    // The call was OnCall, but it can't be found: the bridge must have died
                    // before the call could exit the Service Provider, so let it make the transition.
                    Elsavel.Common.Logging.LogEvent(String.Format("{0} Voice call {1} is not in progress while manually trying to transition from on-call to wrap-up", Globals.AgentWebServiceStub.GetCurrentSessionId(), callInfo.CallId));
                    enterWrapUpMode(silently);
                    // enterWrapUpMode's outcome is read back from _currentInCallStatus, because
                    // wrap-up may not be entered.
                    return _currentInCallStatus == CallTransferStatus.OnWrapUp;
                }
                else if(silently)
                {
                    // The call is still in progress and the request is silent, so it is ignored.
                    Elsavel.Common.Logging.LogWarning(String.Format("{0} Ignoring silent transition request from on-call to wrap-up: voice call {1} is still in progress.", Globals.AgentWebServiceStub.GetCurrentSessionId(), callInfo.CallId));
                    return false;
                }
                else
                {
                    // The call is still in progress and this is a manual request.
                    // Ask the user if they really want to override the current state:
                    Elsavel.Common.Logging.LogEvent(String.Format("{0} Voice call {1} is still in progress while trying to transition from on-call to wrap-up", Globals.AgentWebServiceStub.GetCurrentSessionId(), callInfo.CallId));
                    // A manual request on a live call goes ahead only if the user confirms the
                    // warning. No leaves the status as it was.
                    if(DialogResult.No == System.Windows.Forms.MessageBox.Show(this, Globals.ResourceManager.GetString("msgWarningOnCallToAvailTransition"), Globals.ResourceManager.GetString("WarningText"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                    {
                        return false;
                    }
                    else
                    {
                        Elsavel.Common.Logging.LogWarning(String.Format("{0} Attempting to transition from on-call to wrap-up for call {1}", Globals.AgentWebServiceStub.GetCurrentSessionId(), callInfo.CallId));
                        enterWrapUpMode(silently);
                        return _currentInCallStatus == CallTransferStatus.OnWrapUp;
                    }
                }
            }
        }
    #endregion
    }
}
