/*
 * Runs the form's once-per-second housekeeping and the call-disposition and
 * preferred-agent-routing dialogs. performSecondElapsed takes a one-snapshot UTC time and the
 * seconds spent in the current activity. It refreshes the clock, pending transfer or dial-out
 * state and compact view, then applies timed automatic status changes and hold warnings for the
 * current in-call status. After that it starts keep-alive, time-tracking upload, statistics
 * refresh, event-listener reconnect and session renewal or idle termination. The dialogs set
 * _isUserDispositioning while open, which holds back the timer's automatic wrap-up and
 * after-call-work transitions.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using Elsavel.Common;
using ErrorCode = Elsavel.Common.ErrorCode;
using CallTransferStatus = Elsavel.Common.CallTransferStatus;
using Elsavel.Tcp.Commands;
using Elsavel.Client.Agent;
using Elsavel.Client.Agent.Properties;
using Elsavel.Client.Agent.Managers;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.DTOs;
using Elsavel.Client.Agent.Services;
using Elsavel.Client.Agent.Tcp;
using Elsavel.Client.Agent.VoiceCall;
using Elsavel.Client.Common;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Client.Extensions;

namespace Elsavel.Client.Agent
{
    partial class MainForm : LocalizableForm
    {
        #region ITimer Members
        private void performSecondElapsed()
        {
            try
            {


                // Waits at most half a second for the per-tick lock, so a tick that overlaps a
                // slow previous one is dropped rather than queued behind it.
                if (!Monitor.TryEnter(_secondElapsedSync, 500))
                    return;

                // Without an active session there is nothing to time, renew or keep alive, so the
                // whole tick is skipped.
                var si = Globals.AgentWebServiceStub.CurrentSession;

                if (si == null)
                    return;

                // One snapshot time is passed to every step below, so all of them judge their
                // intervals against the same instant within a tick.
                var snapshotTimeUtc = DateTime.UtcNow;

                // Whole seconds since the last status change, truncated by the cast; e.g. 89.9
                // seconds counts as 89.
                var secsInCurrentActivity = (int)snapshotTimeUtc.Subtract(_statusChangeUtc).TotalSeconds;

                try
                {
                    displayElapsedTime(si, secsInCurrentActivity);

                    displayPendingBindingResult();

                    refreshCompactView();

                    // Read once so the switch and the transition calls all see the same status
                    // even if the field changes during the tick.
                    var status = _currentInCallStatus;

                    switch (status)
                    {
                        case CallTransferStatus.NotSet:

                            // Auto-availability only fires once the agent has stayed unset longer
                            // than the session's normal interval; e.g. with an interval of 120,
                            // the tick at 121 seconds triggers it.
                            if (si.AutoAvailEnabled &&
                                secsInCurrentActivity > si.NormalNotSetInterval)
                            {
                                var to = getAutoInCallStatusTransitionTo();

                                tryPerformAutoInCallStatusTransition(status, secsInCurrentActivity, to);
                            }

                            break;

                        case CallTransferStatus.CallWrapup:

                            // While the agent has the disposition window open, automatic
                            // transitions out of wrap-up are held back so the status does not
                            // change under the dialog.
                            if (!_isUserDispositioning)
                            {
                                if (isVoiceMailPlusActive())
                                {
                                    if (_emailViewer.IsClassifyEnabled())
                                    {
                                        // With classification enabled the agent gets one minute of
                                        // wrap-up first; returning here ends the whole tick early,
                                        // so the keep-alive, tracking, statistics, listener and
                                        // session steps below are skipped on those ticks.
                                        if (secsInCurrentActivity < 60)
                                            return;

                                        enterBusyOnEmail(true);

                                        enableMyStatus(false);
                                    }
                                    else
                                    {
                                        enterBusyOnEmail(true);

                                        enableMyStatus(false);
                                    }
                                }
                                else
                                {
                                    var vci = GetCurrentVoiceCallInformation();

                                    // A queue with its own after-call-work rule takes precedence
                                    // over the session-wide auto-available rule; it moves the
                                    // agent into WorkingACW after the queue's wrap-up interval
                                    // instead of to the usual auto target.
                                    if (vci != null && vci.QueueSettings != null && vci.QueueSettings.ACWStatusTransitionEnabled)
                                    {
                                        if (secsInCurrentActivity > vci.QueueSettings.ACWWrapupInterval)
                                            tryPerformAutoInCallStatusTransition(status, secsInCurrentActivity, CallTransferStatus.WorkingACW);
                                    }
                                    else if (si.AutoAvailEnabled &&
                                        secsInCurrentActivity > si.NormalWrapUpInterval)
                                    {
                                        var to = getAutoInCallStatusTransitionTo();

                                        tryPerformAutoInCallStatusTransition(status, secsInCurrentActivity, to);
                                    }
                                }
                            }

                            break;

                        case CallTransferStatus.WorkingACW:

                            if (!_isUserDispositioning)
                            {
                                var vci = GetCurrentVoiceCallInformation();

                                // Leaving after-call work is driven only by the queue settings;
                                // with no call information or the rule disabled, the agent stays
                                // in WorkingACW until changed some other way.
                                if (vci != null &&
                                    vci.QueueSettings != null &&
                                    vci.QueueSettings.ACWStatusTransitionEnabled &&
                                    secsInCurrentActivity > vci.QueueSettings.ACWNormalInterval)
                                {
                                    var to = getAutoInCallStatusTransitionTo();

                                    tryPerformAutoInCallStatusTransition(status, secsInCurrentActivity, to);
                                }
                            }

                            break;

                        case CallTransferStatus.CallOnHold:

                            VoiceCallInformation vci2 = GetCurrentVoiceCallInformation();

                            if (vci2 != null)
                            {
                                // A LastHoldEventDate of DateTime.MaxValue is skipped, as is a
                                // call whose queue has no settings; a threshold of zero or less
                                // turns the hold warning off.
                                if (vci2.LastHoldEventDate != DateTime.MaxValue && vci2.QueueSettings != null)
                                {
                                    int onHoldSecsThreshold = vci2.QueueSettings.SecsOnHoldThreshold;
                                    if (onHoldSecsThreshold > 0)
                                    {
                                        // Measured against local time, so it stays consistent only
                                        // while LastHoldEventDate is also recorded in local time.
                                        TimeSpan ts = DateTime.Now.Subtract(vci2.LastHoldEventDate);
                                        int secondsOnHold = (int)ts.TotalSeconds;
                                        // The tooltip is rewritten on every red or yellow tick so
                                        // the elapsed hold time it shows keeps counting; the image
                                        // is only swapped and repainted when it actually changes.
                                        if (secondsOnHold >= onHoldSecsThreshold)
                                        {
                                            this.btnHoldCall.ToolTipText = string.Format(Globals.ResourceManager.GetString("ToolStripHoldTipRed"), ts.ToString(MainForm.DefaultTimeSpanFormat));
                                            if (this.btnHoldCall.ImageIndex != this._holdRedImageIndex)
                                            {
                                                this.btnHoldCall.ImageIndex = this._holdRedImageIndex;
                                                this.btnHoldCall.Invalidate();
                                            }
                                        }
                                        else if (secondsOnHold >= onHoldSecsThreshold - 10)
                                        {
                                            this.btnHoldCall.ToolTipText = string.Format(Globals.ResourceManager.GetString("ToolStripHoldTipYellow"), ts.ToString(MainForm.DefaultTimeSpanFormat));
                                            if (this.btnHoldCall.ImageIndex != this._holdYellowImageIndex)
                                            {
                                                this.btnHoldCall.ImageIndex = this._holdYellowImageIndex;
                                                this.btnHoldCall.Invalidate();
                                            }
                                        }
                                        else
                                        {
                                            // In the normal range the tooltip and image are reset
                                            // only once, on the change back from yellow or red.
                                            if (this.btnHoldCall.ImageIndex != this._holdNormalImageIndex)
                                            {
                                                this.btnHoldCall.ToolTipText = Globals.ResourceManager.GetString("ToolStripHoldTip");
                                                this.btnHoldCall.ImageIndex = this._holdNormalImageIndex;
                                                this.btnHoldCall.Invalidate();
                                            }
                                        }
                                    }
                                }

                            }

                            break;
                    }

                    // None of the returned tasks are awaited, so each piece of background work
                    // runs independently of the tick and any exception it raises stays on its
                    // task.
                    trySendingKeepAliveAsync(snapshotTimeUtc);

                    updateTrackingPeriodAsync(snapshotTimeUtc);

                    refreshGlobalStatisticsAsync(snapshotTimeUtc);

                    tryOpenServerInitiatedEventsListener(snapshotTimeUtc);

                    // An idle session being terminated short-circuits the renewal check, so
                    // renewal is attempted only while the session is not being ended and its
                    // renewal time has passed.
                    if (!tryTerminatingIdlingSession(secsInCurrentActivity) && si.RenewalDateUtc <= snapshotTimeUtc)
                        tryRenewingSession(si, snapshotTimeUtc);
                }
                finally
                {
                    // Released in finally so an exception in any step still frees the lock for the
                    // next tick.
                    Monitor.Exit(_secondElapsedSync);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Shows the time in the current activity and turns the clock coral once it reaches 75
        /// percent of the status's normal interval, silver otherwise.
        /// </summary>
        private void displayElapsedTime(SessionInfo si, Int32 seconds)
        {
            Color defaultTextColor = IMColors.Silver;
            Color redColor = IMColors.Coral;

            // Only touches the label when the colour differs, which avoids repainting every
            // second; the tooltip is cleared along with the colour.
            void resetClockState()
            {
                if (lblClock.ForeColor != defaultTextColor)
                {
                    lblClock.ForeColor = defaultTextColor;
                    lblClock.ToolTipText = string.Empty;
                }
            }

            void setClockState()
            {
                if (lblClock.ForeColor != redColor)
                {
                    lblClock.ForeColor = redColor;
                }
            }

            try
            {
                this.lblClock.Text = FormatInterval(seconds);
                int secondsThreshold = this.getNormalWaitSecsIntervalInCurrentStatus(si, _currentInCallStatus);
                // A threshold of zero or less means the current status has no normal interval, so
                // the clock stays in its default colour.
                if (secondsThreshold <= 0)
                {
                    resetClockState();
                    return;
                }

                if (seconds > secondsThreshold)
                {
                    setClockState();
                    return;
                }

                // Integer percentage of the threshold used so far; e.g. threshold 120 and 90
                // seconds gives 9000 / 120 = 75 and turns red, while 89 seconds gives 74 and stays
                // silver.
                if (((seconds) * 100 / (secondsThreshold)) >= 75)
                {
                    setClockState();
                    return;
                }
                else
                {
                    resetClockState();
                    return;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Returns the interval after which the clock warns for the given status, or -1 when the
        /// status has none; only NotSet, CallWrapup and WorkingACW have one.
        /// </summary>
        private int getNormalWaitSecsIntervalInCurrentStatus(SessionInfo si, CallTransferStatus status)
        {
            switch (status)
            {
                case CallTransferStatus.NotSet:

                    return si.NormalNotSetInterval;

                case CallTransferStatus.CallWrapup:

                    return si.NormalWrapUpInterval;


                case CallTransferStatus.WorkingACW:

                    // The after-call-work interval comes from the current call's queue, so without
                    // call information or queue settings it falls back to -1.
                    VoiceCallInformation vci = GetCurrentVoiceCallInformation();
                    if (vci != null && vci.QueueSettings != null)
                    {
                        return vci.QueueSettings.ACWNormalInterval;
                    }

                    return -1;

                default:

                    return -1;

            }
        }

        /// <summary>
        /// Resolves a call transfer or dial-out that has waited longer than its configured timeout;
        /// a transfer is checked first, and a dial-out only when no transfer is pending.
        /// </summary>
        private void displayPendingBindingResult()
        {
            try
            {
                if (_bindingInProgress != null && _bindingStartTick > 0)
                {
                    // Millisecond tick counts are compared, so the server is queried only after
                    // CallTransferTimeout has elapsed since the binding started.
                    if (Environment.TickCount - _bindingStartTick > Globals.SettingsManager.CallTransferTimeout.TotalMilliseconds)
                    {
                        try
                        {
                            var ec = Globals.AgentWebServiceStub.GetPhoneCallBindingResult(_bindingInProgress.BindingId);
                            // On timeout or failure the start tick is moved back so elapsed time
                            // equals NotificationDisplayMsTimeout; the next check then comes after
                            // CallTransferTimeout minus that value, e.g. 30000 - 5000 gives
                            // another 25 seconds. Any other result completes the transfer.
                            if (ec == ErrorCode.CallTransferTimeout ||
                                ec == ErrorCode.CallTransferFailed)
                                _bindingStartTick = Environment.TickCount - NotificationDisplayMsTimeout;
                            else
                                completePendingCallTransfer(ec);
                        }
                        catch (Exception ex)
                        {
                            Logging.LogEvent("Error completing call transfer", ex);
                        }
                    }
                }
                else if (_dialoutInProgress != null && _currentDialoutRequestStartTick > 0)
                {
                    if (Environment.TickCount - _currentDialoutRequestStartTick > Globals.SettingsManager.DialoutMillisecsTimeout)
                    {
                        // A dial-out is never queried; once its timeout passes it is completed
                        // locally as timed out.
                        completePendingDialout(ErrorCode.DialoutRequestTimedOut);
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Mirrors the main clock's text and colour into the compact view, so it must run after
        /// displayElapsedTime within a tick.
        /// </summary>
        private void refreshCompactView()
        {
            try
            {
                if (_compactView != null)
                {
                    _compactView.SetInterval(lblClock.Text);
                    _compactView.SetFontColor(lblClock.ForeColor);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Picks the status to enter after an automatic transition: the configured default unless
        /// dynamic after-wrap-up status is enabled, in which case it uses the value held in
        /// _dynAfterWrapupStatus.
        /// </summary>
        private CallTransferStatus getAutoInCallStatusTransitionTo()
        {
            if (!Globals.SettingsManager.DynamicAfterWrapupStatusEnabled)
                return Globals.SettingsManager.DefaultAfterWrapupStatus;
            else
                return _dynAfterWrapupStatus;
        }

        /// <summary>
        /// Switches to the target status with an audit reason holding the seconds spent and the
        /// numeric old status; e.g. 125 seconds in CallWrapup yields "Triggered automatically after
        /// 125 seconds in state" followed by that enum's integer value.
        /// </summary>
        private void tryPerformAutoInCallStatusTransition(CallTransferStatus oldStatus, int secsInOldStatus, CallTransferStatus newStatus)
        {

            switch (newStatus)
            {
                case CallTransferStatus.TempBusy:
                    enterBusyOnBreakMode(true, string.Format("Triggered automatically after {0} seconds in state {1}", secsInOldStatus, (int)oldStatus));
                    break;
                case CallTransferStatus.AcceptInternalCalls:
                    enterAcceptInternalCallsMode(true, string.Format("Triggered automatically after {0} seconds in state {1}", secsInOldStatus, (int)oldStatus));
                    break;
                case CallTransferStatus.OtherBusy:
                    // OtherBusy takes no reason text; it reuses the dynamic activity and
                    // availability stored alongside the dynamic status.
                    enterOtherBusyMode(true, _dynAfterWrapupActivity, _dynAfterWrapupAvailability, false);
                    break;
                case CallTransferStatus.WorkingACW:
                    enterAfterCallWorkMode(true, string.Format("Triggered automatically after {0} seconds in state {1}", secsInOldStatus, (int)oldStatus));
                    break;
                case CallTransferStatus.Available:
                // Available and any target not listed above both fall through to available mode.
                default:
                    enterAvailableMode(true, string.Format("Triggered automatically after {0} seconds in state {1}", secsInOldStatus, (int)oldStatus));
                    break;
            }

        }

        /// <summary>
        /// Starts a keep-alive when queue notifications have gone quiet for too long or, failing
        /// that, when the regular keep-alive interval has passed; at most one is started per call.
        /// </summary>
        private Task trySendingKeepAliveAsync(DateTime snapshotTimeUtc)
        {

            if (_queueNotificationsSecsTimeout > 0)
            {
                if (snapshotTimeUtc.Subtract(_lastQueuesStatusUpdateUtc).TotalSeconds > _queueNotificationsSecsTimeout)
                {
                    // The warning is logged only after at least one queue update has arrived, so a
                    // session that never received any does not log a warning every interval.
                    if (_receivedQueuesStatusUpdateOnce)
                        Logging.LogWarning(string.Format("{0} No queue feedback received in the last {1} seconds", Globals.AgentWebServiceStub.GetCurrentSessionId(), _queueNotificationsSecsTimeout));

                    // Resetting the timestamp here means a silent queue feed triggers at most one
                    // extra keep-alive per timeout period; e.g. with a timeout of 30, one at about
                    // 31 seconds and the next about 31 seconds later.
                    _lastQueuesStatusUpdateUtc = snapshotTimeUtc;

                    return Task.Factory.StartNew(() => keepAliveAsync(), TaskCreationOptions.PreferFairness);
                }
            }

            // Only strictly longer than the interval counts, measured from the last keep-alive
            // attempt.
            if (TimeSpan.Compare(snapshotTimeUtc.Subtract(_lastKeepAliveAttempt), _currentKeepAliveInterval) > 0)
            {
                return Task.Factory.StartNew(() => keepAliveAsync(), TaskCreationOptions.PreferFairness);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Updates the tracking period every tick and, once a full update period has passed since
        /// the period's start, uploads and clears it on a background task.
        /// </summary>
        private Task updateTrackingPeriodAsync(DateTime snapshotTimeUtc)
        {
            try
            {
                if (_ittService != null)
                {
                    _ittService.UpdateTrackingPeriod();

                    if (TimeSpan.Compare(snapshotTimeUtc.Subtract(_ittService.TrackingPeriodUtcDate), _ittServiceUpdatePeriod) >= 0)
                    {
                        // ClearTrackingPeriod runs on the background thread when the task starts,
                        // reading _ittService at that time, not at scheduling time.
                        return Task.Factory.StartNew(() => {
                            sendTimeTrackingPeriod(_ittService.ClearTrackingPeriod());
                        }, TaskCreationOptions.PreferFairness);
                    }
                }

                return Task.CompletedTask;
            }
            catch
            {
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Reloads the global statistics in the background at most about once a minute, and only
        /// while their list is visible.
        /// </summary>
        private Task refreshGlobalStatisticsAsync(DateTime snapshotTimeUtc)
        {
            try
            {
                if (lvGlobalStats.Visible)
                {
                    if (snapshotTimeUtc.Subtract(_lastGlobalStatsUpdateUtc).TotalMinutes > 1)
                    {
                        // The timestamp is set before the task is started so the following ticks
                        // do not start a second refresh while this one runs.
                        _lastGlobalStatsUpdateUtc = snapshotTimeUtc;

                        return Task.Factory.StartNew(() => refreshGlobalStatistics(), TaskCreationOptions.PreferFairness);
                    }
                }

                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error trying to update global statistics", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Creates the TCP listener for server-initiated events and hooks its connect, disconnect
        /// and command handlers; it must run before tryOpenServerInitiatedEventsListener, which
        /// does nothing while the listener is null.
        /// </summary>
        private void initializeServerInitiatedEventsListener()
        {
            _serverEventsListener = new TcpProtocol();

            // With an active session the CRC setting comes from the settings manager; otherwise it
            // is read from the application settings with false as the default.
            if (Globals.AgentWebServiceStub.CurrentSession != null && !String.IsNullOrEmpty(Globals.AgentWebServiceStub.CurrentSession.SessionId) && Globals.SettingsManager != null)
            {
                _serverEventsListener.CRCCalculationEnabled = Globals.SettingsManager.CRCCalculationEnabled;
            }
            else
            {
                _serverEventsListener.CRCCalculationEnabled = AppSettingsHelper.GetAppSettingWithoutWarning("crcCalculationEnabled", false);
            }
            _serverEventsListener.OnConnected += new TcpProtocol.ConnectedEvent(serverEventsListener_OnConnected);
            _serverEventsListener.OnDisconnected += new TcpProtocol.DisconnectedEvent(serverEventsListener_OnDisconnected);
            _serverEventsListener.OnCommandReceived += new TcpProtocol.CommandReceivedEvent(serverEventsListener_OnCommandReceived);
        }

        /// <summary>
        /// Reconnects a disconnected listener at most once per 5 seconds, counted from the last
        /// disconnection or attempt.
        /// </summary>
        private void tryOpenServerInitiatedEventsListener(DateTime utcNow)
        {
            try
            {
                if (_serverEventsListener != null && !_serverEventsListener.Connected)
                {
                    if (utcNow.Subtract(_lastDisconnectionDateUtc).TotalSeconds >= 5)
                    {
                        _lastDisconnectionDateUtc = utcNow;

                        // Queued to the UI thread with BeginInvoke so the tick does not wait for
                        // the connection attempt.
                        this.BeginInvoke(new MethodInvoker(() => connectToServerInitiatedEventsListener()));

                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error trying to establish tcp connection", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// Tries each configured server address in turn, round-robin, and stops at the first one
        /// that connects.
        /// </summary>
        private void connectToServerInitiatedEventsListener()
        {
            try
            {
                // Guards against overlapping attempts when several queued reconnects reach the UI
                // thread before one finishes.
                if (_isEstablishingTcpConnection)
                    return;

                if (Globals.AgentWebServiceStub.CurrentSession == null)
                    return;

                _isEstablishingTcpConnection = true;

                // Stamped at the start and again in finally so the 5-second gap in
                // tryOpenServerInitiatedEventsListener counts from the end of a long attempt.
                _lastDisconnectionDateUtc = DateTime.UtcNow;

                string[] coll = Globals.SettingsManager.TcpAgentServiceProviderConnections;

                Int32 len = coll != null ? coll.Length : 0;

                for (Int32 i = 0; i < len; i++)
                {
                    // The index is advanced before use, so each attempt starts after the last
                    // server used; e.g. with three addresses and index 0, the order is 1, 2, 0.
                    _selectedTcpServiceProviderIndex = (_selectedTcpServiceProviderIndex + 1) % len;

                    string destAddress = coll[_selectedTcpServiceProviderIndex];

                    Logging.LogEvent(string.Format("{0} Establishing connection with {1} to receive server-initiated events", Globals.AgentWebServiceStub.GetCurrentSessionId(), destAddress));
                    // An entry without a port part is connected on 57000; the port part, when
                    // present, must parse as an unsigned 16-bit value or the attempt ends in the
                    // catch.
                    String[] destAddressInfo = destAddress.Split(ColonSeparator);

                    string proxySettings = Globals.SettingsManager.TcpProxySettingsEncodedString;
                    if (string.IsNullOrEmpty(proxySettings))
                    {
                        _serverEventsListener.Connect(destAddressInfo[0],
                                                      destAddressInfo.Length > 1 ? UInt16.Parse(destAddressInfo[1]) : (UInt16)57000,
                                                      TcpProtocol.ProxyType.None,
                                                      string.Empty,
                                                      0,
                                                      string.Empty,
                                                      string.Empty);
                    }
                    else
                    {
                        // The decoded proxy settings are split on carriage returns into five
                        // fields, passed positionally into the slots the direct call fills with
                        // None, empty strings and zero; field 2 must parse as an unsigned 16-bit
                        // value.
                        string[] proxyInfo = HexStringBlock.Decode(proxySettings, 5).Split('\r');
                        _serverEventsListener.Connect(destAddressInfo[0],
                                                      destAddressInfo.Length > 1 ? UInt16.Parse(destAddressInfo[1]) : (UInt16)57000,
                                                      TcpProtocol.GetProxyType(proxyInfo[0]),
                                                      proxyInfo[1],
                                                      UInt16.Parse(proxyInfo[2]),
                                                      proxyInfo[3],
                                                      proxyInfo[4]);
                    }
                    if (_serverEventsListener.Connected)
                        break;
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Unable to establish tcp connection to receive server-initiated events", ex);
            }
            finally
            {
                _lastDisconnectionDateUtc = DateTime.UtcNow;
                _isEstablishingTcpConnection = false;
            }
        }

        /// <summary>
        /// Unhooks the handlers, disconnects and drops the listener; removal with new delegate
        /// instances works because delegates compare equal on target and method.
        /// </summary>
        private void closeServerInitiatedEventsListener()
        {
            try
            {
                if (_serverEventsListener != null)
                {
                    _serverEventsListener.OnConnected -= new TcpProtocol.ConnectedEvent(serverEventsListener_OnConnected);
                    _serverEventsListener.OnDisconnected -= new TcpProtocol.DisconnectedEvent(serverEventsListener_OnDisconnected);
                    _serverEventsListener.OnCommandReceived -= new TcpProtocol.CommandReceivedEvent(serverEventsListener_OnCommandReceived);
                    _serverEventsListener.Disconnect();
                    _serverEventsListener = null;
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Could not disconnect from tcp server", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
            finally
            {
                // Resetting to MinValue lets the next reconnect check pass immediately once a
                // listener exists again.
                _lastDisconnectionDateUtc = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Renews the server session only while the agent is not engaged in a call, wrap-up or
        /// after-call work, then tells the event server about the renewal.
        /// </summary>
        private void tryRenewingSession(SessionInfo si, DateTime utcNow)
        {
            try
            {
                if (_currentInCallStatus != CallTransferStatus.NotSet &&
                    _currentInCallStatus != CallTransferStatus.Available &&
                    _currentInCallStatus != CallTransferStatus.AcceptInternalCalls &&
                    _currentInCallStatus != CallTransferStatus.TempBusy &&
                    _currentInCallStatus != CallTransferStatus.OtherBusy)
                    return;

                // Pushes the next attempt 5 minutes out before calling the server, so a failed or
                // throwing renewal is retried five minutes later rather than every second.
                si.RenewalDateUtc = utcNow.AddMinutes(5);

                if (Globals.AgentWebServiceStub.RenewSession())
                {
                    var ss = Globals.SettingsManager.SessionRenewalMinutes;
                    // On success the next renewal is set 5 minutes before the configured period
                    // ends; e.g. 30 minutes gives renewal in 25. A period of zero or less sets
                    // DateTime.MaxValue, which the tick's date check does not reach.
                    Globals.AgentWebServiceStub.CurrentSession.RenewalDateUtc = ss > 0 ? DateTime.UtcNow.AddMinutes(ss - 5) : DateTime.MaxValue;

                    if (_serverEventsListener.Connected)
                    {
                        _serverEventsListener.Send(new TcpNotification(TcpCommandCode.NotifySessionRenewal, new string[] { Globals.AgentWebServiceStub.CurrentSession.SessionId }));
                    }
                }

            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error trying to renew session", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// Returns true while an idle session is being ended, which also stops the caller from
        /// renewing it; a maximum below one minute disables the check.
        /// </summary>
        private bool tryTerminatingIdlingSession(int secondsInCurrentActivity)
        {
            try
            {
                if (_isTerminatingIdlingSession)
                    return true;

                var maxMinutes = Globals.SettingsManager.IdlingActivityMaxMinutes;

                if (maxMinutes < 1)
                    return false;

                // e.g. with a maximum of 30 minutes, termination starts once 1800 seconds have
                // passed in the current activity.
                if (secondsInCurrentActivity < maxMinutes * 60)
                    return false;

                // Set before terminating so later ticks return true straight away instead of
                // starting a second termination.
                _isTerminatingIdlingSession = true;

                terminateIdlingSession();

                return true;
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error trying to renew session", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
                return false;
            }
        }

        /// <summary>
        /// Uploads one tracking table with up to five attempts and disposes of it afterwards
        /// whatever the outcome.
        /// </summary>
        private void sendTimeTrackingPeriod(System.Data.DataTable data)
        {
            try
            {
                if (data != null)
                {
                    try
                    {
                        var sessionId = Globals.AgentWebServiceStub.GetCurrentSessionId();

                        for (int ntries = 0; ntries < 5; ntries++)
                        {
                            try
                            {
                                var ec1 = Globals.AgentWebServiceStub.UpdateTimeTrackingInformation(data);

                                // A rejected upload waits 3 seconds before the next attempt, while
                                // a thrown exception retries at once; this runs on a background
                                // task, so the sleep does not block the form.
                                if (ec1 == ErrorCode.NoError)
                                    break;
                                else
                                    Thread.Sleep(3 * 1000);
                            }
                            catch
                            { }
                        }
                    }
                    finally
                    {
                        data.Dispose();
                    }
                }
            }
            catch
            { }
        }

        #endregion

        /// <summary>
        /// Changes the signed-in user's password through the authentication manager; failures are
        /// logged with the session id and shown to the user.
        /// </summary>
        private void mnuSessionChangePassword_Click(object sender, EventArgs e)
        {
            try
            {
                AuthManager.Instance.ChangeCurrentPassword(authContext, 0);
            }
            catch (Exception ex)
            {
                var sessionId = Globals.AgentWebServiceStub.GetCurrentSessionId();

                Logging.LogEvent(string.Format("{0} Error changing password", sessionId), ex);
                DisplayException("Operation could not be completed.", ex);
            }
        }

        private void mnuSendNotification_Click(object sender, EventArgs e)
        {
            composeOutboundNotification();
        }

        private void btnPARouting_Click(object sender, EventArgs e)
        {
            displayPARoutingDialog();
        }

        /// <summary>
        /// Lets the agent record a preferred agent for the caller of the current incoming call;
        /// settings are fetched from the server each time and the dialog is skipped when the
        /// feature is off.
        /// </summary>
        private void displayPARoutingDialog()
        {
            try
            {
                var vci = GetCurrentVoiceCallInformation();

                if (vci == null || vci.Direction != VoiceCallDirection.Incoming)
                    return;

                _parSettings = Globals.AgentWebServiceStub.GetPreferredAgentRoutingSettings();

                if (!_parSettings.IsEnabled)
                    return;

                PreferredAgentRoutingInfo par = null;

                // An entry saved earlier for this call is reused; otherwise a new one is prepared
                // with the caller's number and an expiry DaysToKeepRoutingEntries days ahead.
                if (_parInfo != null)
                    par = _parInfo;
                else
                    par = new PreferredAgentRoutingInfo()
                    {
                        CreationDateUTC = DateTime.UtcNow,
                        ExpiryDateUTC = DateTime.UtcNow.AddDays(_parSettings.DaysToKeepRoutingEntries),
                        PreferredLanguageId = 0,
                        EntryQueueId = -1,
                        UserRefNo = string.Empty,
                        UserPhoneNumber = vci.OrgNumber,
                        PreferredAgentId = -1,
                        AgentNotes = string.Empty
                    };

                using (PreferredAgentRoutingForm par_form = new PreferredAgentRoutingForm())
                {
                    par_form.PARSettings = _parSettings;
                    par_form.PAListing = Globals.AgentWebServiceStub.GetPreferredAgentsListing();
                    par_form.PARInfo = par;

                    // The dialog reopens after each failed save with an error shown, until a save
                    // succeeds or the agent closes it without OK.
                    while (internalShowDialog(par_form) == DialogResult.OK)
                    {
                        par.PreferredAgentId = par_form.SelectedAgentId;
                        par.AgentNotes = par_form.AgentNotes;
                        par.UserRefNo = par_form.UserRefNo;
                        par.UserPhoneNumber = par_form.UserPhoneNo;

                        if (Globals.AgentWebServiceStub.UpdatePreferredAgentInfo(par) == ErrorCode.NoError)
                        {
                            var vci1 = GetCurrentVoiceCallInformation();
                            // If the call ended or changed while the dialog was open, the saved
                            // entry is not kept as the current call's entry.
                            if (vci1 == null || string.Compare(vci1.CallId, vci.CallId, true) != 0)
                                break;

                            _parInfo = par;
                            break;
                        }
                        else
                        {
                            MessageBox.Show(this, Globals.ResourceManager.GetString("Msg456"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var sessionId = Globals.AgentWebServiceStub.GetCurrentSessionId();

                Logging.LogEvent(string.Format("{0} Error displaying preferred agent routing information", sessionId), ex);
            }
        }

        /// <summary>
        /// Opens the disposition window when the call's direction has a disposition mode of new
        /// call, active or any and the call has not been dispositioned yet.
        /// </summary>
        private void openDispositionWindowIfRequired()
        {
            var vci = GetCurrentVoiceCallInformation();

            if (vci == null)
                return;

            if (vci.Direction == VoiceCallDirection.Incoming)
            {
                if (_currentInboundCallDispositionInformation == null)
                {
                    int dm = Globals.AgentWebServiceStub.GetCurrentItemDispositionMode(FilterType.IncomingCall);

                    //none=1,new_call=2,active=3,any=4

                    if (dm == 2 ||
                        dm == 3 ||
                        dm == 4)
                    {
                        completeCallDisposition();

                    }
                }
            }
            else if (vci.Direction == VoiceCallDirection.Outgoing)
            {
                // Outgoing calls also qualify when a server-initiated dial-out is recorded, even
                // if a disposition already exists.
                if (_currentOutboundCallDispositionInformation == null || _serverInitiatedDialoutInfo != null)
                {
                    int dm1 = Globals.AgentWebServiceStub.GetCurrentItemDispositionMode(FilterType.OutgoingCall);

                    //none=1,new_call=2,active=3,any=4

                    if (dm1 == 2 ||
                        dm1 == 3 ||
                        dm1 == 4)
                    {
                        completeCallDisposition();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the disposition on the UI thread; Invoke is synchronous, so a caller on another
        /// thread waits until the dialog is closed.
        /// </summary>
        private void completeCallDisposition()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => internalCompleteCallDisposition()));
            }
            else
            {
                internalCompleteCallDisposition();
            }
        }

        private void internalCompleteCallDisposition()
        {
            try
            {
                // Returns if a disposition window is already the active form, so a second one is
                // not stacked on top.
                if (Form.ActiveForm is ItemDispositionForm)
                    return;

                var vci = GetCurrentVoiceCallInformation();

                if (vci == null)
                    return;

                // Held true while the dialog is up so the timer does not auto-transition out of
                // wrap-up or after-call work; the finally clears it even when the dialog throws.
                _isUserDispositioning = true;

                try
                {
                    switch (vci.Direction)
                    {
                        case VoiceCallDirection.Incoming:

                            updateVoiceCallDisposition((IncomingVoiceCallInformation)vci);
                            break;

                        case VoiceCallDirection.Outgoing:
                            updateVoiceCallDisposition((OutgoingVoiceCallInformation)vci);
                            break;
                    }
                }
                finally
                {

                    _isUserDispositioning = false;
                }
            }
            catch (Exception ex)
            {
                var sessionId = Globals.AgentWebServiceStub.GetCurrentSessionId();

                Logging.LogEvent(string.Format("{0} Error completing call disposition", sessionId), ex);
            }
        }

        private void btnTrackPhoneCall_Click(object sender, EventArgs e)
        {
            completeCallDisposition();
        }

        /// <summary>
        /// Shows the disposition dialog for an incoming call and saves the result, looping until
        /// the server accepts it or the agent cancels.
        /// </summary>
        private void updateVoiceCallDisposition(IncomingVoiceCallInformation vci)
        {
            try
            {
                using (ItemDispositionForm f = new ItemDispositionForm())
                {
                    f.Text = Globals.ResourceManager.GetString("Msg337");
                    f.SmartNavEnabled = Globals.SettingsManager.SmartNavInDispositionWindowEnabled;
                    f.DataFilter = FilterType.IncomingCall;
                    f.TeamIdFilter = -1;
                    f.QueueIdFilter = vci.QueueId;
                    // Starts from the previous call's remembered values, replaced by this call's
                    // own disposition if one was already saved.
                    f.ItemDisposition = _lastInboundCallDispositionInformation;
                    f.AutoCloseMillisecsTimeout = Globals.SettingsManager.AutoCloseMillisecsTimeout;

                    if (_currentInboundCallDispositionInformation != null)
                        f.ItemDisposition = _currentInboundCallDispositionInformation;

                    bool done = false;
                    while (!done && internalShowDialog(f) == DialogResult.OK)
                    {
                        this.Cursor = Cursors.WaitCursor;

                        try
                        {
                            ItemDispositionInformationEx newInfo = f.ItemDisposition;

                            done = Globals.AgentWebServiceStub.UpdateInboundCallDisposition(vci.CallId, newInfo);
                            if (done)
                            {
                                try
                                {

                                    _currentInboundCallDispositionInformation = newInfo;

                                    if (Globals.SettingsManager.RememberDispInfoFromPrevItem)
                                    {
                                        // The remembered copy has notes, supervisor flag, flag
                                        // reason and resolution cleared, so only the remaining
                                        // fields carry over to the next call.
                                        _lastInboundCallDispositionInformation = copyItemDispositionInformation(newInfo);
                                        _lastInboundCallDispositionInformation.Notes = string.Empty;
                                        _lastInboundCallDispositionInformation.FlagToSupervisor = false;
                                        _lastInboundCallDispositionInformation.FlagToSupervisorReason = string.Empty;
                                        _lastInboundCallDispositionInformation.Resolution = String.Empty;
                                    }
                                }
                                catch { }
                                // Raised only after a successful save, and skipped when no CRM
                                // connector manager is set.
                                Globals.CrmConnectorManager?.RaiseWorkItemClassifiedEvent(Globals.AgentWebServiceStub.CurrentSession.SessionId, Globals.AgentWebServiceStub.CurrentSession.Username, vci.CallId, WorkItemType.IncomingVoiceCall, newInfo);
                            }
                            else
                                MessageBox.Show(this, Globals.ResourceManager.GetString("Msg148"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        {
                            // Restored in finally so a failed save or exception does not leave the
                            // wait cursor showing.
                            this.Cursor = Cursors.Default;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var sessionId = Globals.AgentWebServiceStub.GetCurrentSessionId();

                Logging.LogEvent(string.Format("{0} Error updating inbound call classification information.", sessionId), ex);
                MessageBox.Show(this, Globals.ResourceManager.GetString("Msg148"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
