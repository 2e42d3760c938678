/*
 * Emulates a small part of the Asterisk Call Manager text protocol on port 5038 of the loopback
 * address, so local clients can log in, originate and hang up calls. Start launches a worker
 * thread that polls every 250 ms, accepting pending clients into a shared connection list and
 * draining their received bytes, which AstTapiConnectionInfo splits into commands that are
 * dispatched by keyword. Originate requests go to the OnOriginate subscriber, whose out flag picks
 * a success or error reply. The public Signal methods let the host push call-state events to
 * clients, sharing the connection list and _defaultConnection with the worker under _sync. Start
 * must run before any Signal call, because the list is created there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Elsavel.Common;

namespace Elsavel.Client.Agent.Tapi
{
    /// <summary>
    /// Asterisk TAPI emulation server. Asterisk Call Manager API is used by client programs for setting up and
    /// controling phone sessions such as call origination. Asterisk CCA is capable of emulating basic Asterisk API
    /// so that clients can set up and control phone sessions just like they would if they were using a real Asterisk server.
    /// </summary>
    internal class AstTapiServer
    {
        /// <summary>
        /// The handler receives the parsed destination and sets abort; processOriginateCommand
        /// sends the success reply and call events only when abort comes back true.
        /// </summary>
        public delegate void OriginateEvent(string connectionId, string destination, string callingName, string callingNumber, out bool abort);

        public event OriginateEvent OnOriginate;

        /// <summary>
        /// Set by Start and Stop and read by the worker loop on each pass, so clearing it ends the
        /// loop within about one 250 ms sleep.
        /// </summary>
        private bool _isRunning = false;
        /// <summary>
        /// Guarded by _sync; order matters, because getConnection with an empty id returns the
        /// first entry and removeConnection promotes the last entry to default.
        /// </summary>
        private System.Collections.Generic.List<AstTapiConnectionInfo> _connections;
        /// <summary>
        /// The most recently added connection still open; it supplies the Uniqueid for the Signal
        /// methods and is the retry target when a send fails.
        /// </summary>
        private AstTapiConnectionInfo _defaultConnection;
        private Thread _workerThread = null;
        private readonly object _sync = new object();

        #region Construction
        public AstTapiServer()
        {
        }
        #endregion

        #region Public Members
        public void Start()
        {
            if (_isRunning == false)
            {
                // The flag is raised before the thread starts, so a second Start call before the
                // worker runs does not launch another thread.
                _isRunning = true;
                lock (_sync)
                {
                    // A new list on every Start, so any connections left from an earlier run are
                    // no longer tracked.
                    _connections = new System.Collections.Generic.List<AstTapiConnectionInfo>();
                }

                _workerThread = new Thread(this.readData);
                // The worker takes the caller's UI culture instead of the default culture for new
                // threads.
                _workerThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                _workerThread.Start();
            }
        }

        public void Stop()
        {
            if(_isRunning == true)
            {
                _isRunning = false;
                if (_workerThread != null)
                {
                    // Waits up to 3000 ms for the loop to see the cleared flag and leave through
                    // its finally blocks; only then is the thread aborted.
                    if (_workerThread.Join(3000) == false)
                    {
                        _workerThread.Abort();
                    }
                }
                _workerThread = null;
            }
        }
        #endregion

        private void readData()
        {
            Logging.LogEvent("TAPI: Reader started");

            try
            {
                // Bound to the loopback address only, so only processes on the same machine can
                // connect.
                TcpListener listener = new TcpListener(new IPEndPoint(IPAddress.Loopback, 5038));
                Logging.LogEvent("TAPI: Listener started");
                listener.Start();

                try
                {
                    // Accepting and reading run on this one thread, so commands are handled one at
                    // a time, in arrival order per connection.
                    while (_isRunning)
                    {
                        this.acceptPendingConnections(listener);
                        this.readPendingData();
                        Thread.Sleep(250);
                    }
                }
                catch (ThreadAbortException)
                {
                    // ResetAbort cancels the abort raised by Stop, so the thread runs the finally
                    // blocks and ends normally instead of rethrowing.
                    Thread.ResetAbort();
                }
                finally
                {
                    listener.Stop();
                    Logging.LogEvent("TAPI: Listener stopped");
                }
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
            }
            catch
            {
            }
            finally
            {
                Logging.LogEvent("TAPI: Reader stopped");
            }
        }

        private void acceptPendingConnections(TcpListener listener)
        {
            try
            {
                // Pending lets the loop accept without blocking, so the polling thread can still
                // reach readPendingData and check _isRunning.
                while (listener.Pending() == true && _isRunning == true)
                {
                    var client = listener.AcceptTcpClient();
                    if (client != null)
                    {
                        // Each connection gets a new GUID in "n" format (32 hex digits, no
                        // hyphens) as its Id, which getConnection and removeConnection match
                        // case-insensitively.
                        AstTapiConnectionInfo ci = new AstTapiConnectionInfo(Guid.NewGuid().ToString("n"), client);
                        this.addConnection(ci);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent("TAPI: Error accepting connection", ex);
            }
        }

        private void readPendingData()
        {
            try
            {
                // One 4096-byte buffer is reused for every connection, which is possible because
                // AppendReceivedData is given each chunk before the next Read.
                byte[] buffer = new byte[4096];

                // The lock is held for the whole pass, so a Signal method called from another
                // thread waits in getConnection until the pass finishes.
                lock (_sync)
                {
                    for (int iConn = 0; iConn < _connections.Count; iConn++)
                    {
                        AstTapiConnectionInfo ci = _connections[iConn];
                        try
                        {
                            if (ci.Connection.Connected == false)
                            {
                                this.removeConnection(ci);
                                continue;
                            }

                            System.Net.Sockets.NetworkStream stream = ci.Connection.GetStream();
                            // Available counts bytes already received, so Read does not block
                            // here; each chunk is appended before complete commands are drained.
                            while (ci.Connection.Available > 0 && _isRunning == true)
                            {
                                int n1 = stream.Read(buffer, 0, 4096);

                                ci.AppendReceivedData(buffer, 0, n1);

                                // One chunk may hold several commands, or only part of one;
                                // GetReceivedCommand returning null or empty ends this chunk, and
                                // any partial text waits for more bytes.
                                while (true)
                                {
                                    String s = ci.GetReceivedCommand();
                                    if (String.IsNullOrEmpty(s) == true)
                                    {
                                        break;
                                    }

                                    // Login command
                                    if (s.IndexOf("login", StringComparison.CurrentCultureIgnoreCase) > -1)
                                    {
                                        this.processLoginCommand(ci, s);
                                    }
                                    // Originate command
                                    else if (s.IndexOf("originate", StringComparison.CurrentCultureIgnoreCase) > -1)
                                    {
                                        this.processOriginateCommand(ci, s);
                                    }
                                    // Hangup command
                                    else if (s.IndexOf("hangup", StringComparison.CurrentCultureIgnoreCase) > -1)
                                    {
                                        this.processHangupCommand(ci, s);
                                    }
                                }
                            }
                        }
                        catch (System.IO.IOException)
                        {
                            this.removeConnection(ci);
                        }
                        catch (System.ObjectDisposedException)
                        {
                            this.removeConnection(ci);
                        }
                        catch (Exception ex)
                        {
                            Logging.LogWarning(String.Format("TAPI: Error reading data from connection {0}. {1}", ci.Id, ex.Message));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent("TAPI: Error reading data", ex);
            }
        }

        private void addConnection(AstTapiConnectionInfo ci)
        {
            if (ci == null)
            {
                throw new ArgumentNullException("ci");
            }

            // Disables Nagle's algorithm so the short protocol replies are sent at once instead of
            // being held for coalescing.
            ci.Connection.NoDelay = true;

            lock (_sync)
            {
                _connections.Add(ci);
                // The newest client becomes the default, for example a reconnecting client
                // replaces the earlier one as the Signal target's Uniqueid source.
                _defaultConnection = ci;
            }
        }

        private void removeConnection(AstTapiConnectionInfo ci)
        {
            if (ci == null)
            {
                return;
            }

            lock (_sync)
            {
                _connections.Remove(ci);
                // Only when the removed connection was the default is a new one chosen: with
                // connections A, B, C and C removed, B becomes default; with none left, it is
                // null.
                if (_defaultConnection != null && String.Compare(_defaultConnection.Id, ci.Id, true) == 0)
                {
                    int n = _connections.Count;
                    if(n > 0)
                    {
                        _defaultConnection = _connections[n - 1];
                    }
                    else
                    {
                        _defaultConnection = null;
                    }
                }
            }

            // Closing happens outside the lock, and close errors are ignored because the
            // connection is already out of the list.
            try
            {
                ci.Connection.Close();
            }
            catch
            {
            }
        }

        private AstTapiConnectionInfo getConnection(string connectionId)
        {
            lock (_sync)
            {
                // An empty or null id selects the first connection in the list, which the Signal
                // methods rely on by passing string.Empty.
                if (String.IsNullOrEmpty(connectionId) == true)
                {
                    return _connections[0];
                }

                for (int iConn = 0; iConn < _connections.Count; iConn++)
                {
                    AstTapiConnectionInfo ci = _connections[iConn];
                    if (String.Compare(ci.Id, connectionId, true) == 0)
                    {
                        return ci;
                    }
                }
            }

            // An unknown id yields null, and sendBytes then returns false without writing
            // anything.
            return null;
        }

        private void sendBytes(string connectionId, byte[] bytes)
        {
            this.sendBytes(this.getConnection(connectionId), bytes);
        }

        /// <summary>
        /// Returns true only when a non-empty write succeeded, either on ci or on a fallback
        /// default connection; null or empty bytes return false.
        /// </summary>
        private bool sendBytes(AstTapiConnectionInfo ci, byte[] bytes)
        {
            bool rslt = false;
            if (ci != null)
            {
                try
                {
                    int n = bytes != null ? bytes.Length : 0;
                    if (n > 0)
                    {
                        ci.Connection.GetStream().Write(bytes, 0, n);
                        rslt = true;
                    }
                }
                catch (System.IO.IOException ex)
                {
                    // After removing the failed connection, the same bytes are resent to whatever
                    // removeConnection left as default; if that also fails it is removed too, so
                    // the retry chain ends when a write succeeds or no connections remain.
                    this.removeConnection(ci);
                    if (_defaultConnection != null)
                    {
                        rslt = this.sendBytes(_defaultConnection, bytes);
                    }
                    Logging.LogEvent(String.Format("TAPI: Error sending data over connection {0}.", ci.Id), ex);
                }
                catch (System.ObjectDisposedException ex)
                {
                    this.removeConnection(ci);
                    if (_defaultConnection != null)
                    {
                        rslt = this.sendBytes(_defaultConnection, bytes);
                    }
                    Logging.LogEvent(String.Format("TAPI: Error sending data over connection {0}.", ci.Id), ex);
                }
                catch (System.Exception ex)
                {
                    Logging.LogEvent(String.Format("TAPI: Error sending data over connection {0}.", ci.Id), ex);
                }
            }

            return rslt;
        }

        private void processLoginCommand(AstTapiConnectionInfo ci, String command)
        {
            // Every login is answered with success; the command text is not parsed, so any
            // credentials are accepted.
            string response =
                "Asterisk Call Manager/1.0\r\n" +
                "Response: Success\r\n" +
                "Message: Authentication accepted\r\n\r\n";
            // A false result means the reply reached no client, for example because every
            // connection had already failed.
            if (!sendBytes(ci, Encoding.ASCII.GetBytes(response)))
            {
                Logging.LogWarning("TAPI: Authentication error");
            }
        }

        private void processOriginateCommand(AstTapiConnectionInfo ci, String command)
        {
            // Parse <Exten> from Originate action, for example:
            // Action: Originate\r\n
            // Channel: PJSIP/1234567890\r\n
            // Context: default\r\n
            // Exten: 1234567890\r\n
            // Priority: 1\r\n
            // Callerid: 0987654321\r\n
            // Variable: DestinationNodeId=1\r\n
            // Async: true\r\n

            int pos = command.IndexOf("Exten: ");
            // The error reply carries the connection's current UniqueId, because CreateUniqueId
            // has not run yet for this request.
            if (pos < 0)
            {
                string error =
                    "Response: Error\r\n" +
                    "Message: Originate failed ({0})\r\n" +
                    "Uniqueid: {1}\r\n\r\n";
                Logging.LogError("TAPI: Originate request has been declined. Parameter <Exten> is missing");
                this.sendBytes(ci, Encoding.ASCII.GetBytes(String.Format(error, "Missing <Exten> parameter", ci.UniqueId)));
                return;
            }

            // For "Exten: 1234567890\r\nPriority: 1", pos moves to the digit 1, end is the
            // following '\r', and destination becomes "1234567890".
            pos += 7; // Length of "Exten: ";
            ci.CreateUniqueId();
            // <Exten> may be the last line, which has no "\r" after it once the blank line is cut off.
            int end = command.IndexOf('\r', pos);
            string destination = end < 0 ? command.Substring(pos) : command.Substring(pos, end - pos);

            bool abort;
            // callingName and callingNumber are always passed empty; only the destination is taken
            // from the command.
            this.raiseOnOriginate(ci.Id, destination, String.Empty, String.Empty, out abort);
            if (abort == true)
            {
                Logging.LogEvent(String.Format("TAPI: Originate request to {0} queued successfully", destination));
                string response =
                    // Originate response
                    "Response: Success\r\n" +
                    "Message: Originate successfully queued by CCA\r\n" +
                    "Uniqueid: {0}\r\n\r\n" +

                    // New call event
                    "TapiEvent: LINE_NEWCALL CCA_Line\r\n" +
                    "Channel: SIP/CCA_Phone_Ext\r\n" +
                    "Uniqueid: {0}\r\n\r\n" +

                    // Dial tone when call origination is initiated manually
                    "TapiEvent: LINE_CALLSTATE LINECALLSTATE_DIALTONE\r\n" +
                    "Channel: SIP/CCA_Phone_Ext\r\n" +
                    "Uniqueid: {0}\r\n\r\n" +

                    // Dialing when call is auto-originated
                    "TapiEvent: LINE_CALLSTATE LINECALLSTATE_DIALING\r\n" +
                    "Channel: SIP/CCA_Phone_Ext\r\n" +
                    "Uniqueid: {0}\r\n\r\n";

                // One write carries the Originate reply and the new-call, dial-tone and dialing
                // events, all tagged with the UniqueId created for this request.
                this.sendBytes(ci, Encoding.ASCII.GetBytes(String.Format(response, ci.UniqueId)));
            }
            else
            {
                // Reached when the handler leaves abort false, when no handler is attached, or
                // when the handler throws, since raiseOnOriginate then keeps abort false.
                Logging.LogError(String.Format("TAPI: Originate request to {0} has been declined", destination));
                string response =
                    "Response: Error\r\n" +
                    "Message: Originate failed. {0}.\r\n" +
                    "Uniqueid: {1}\r\n\r\n";
                this.sendBytes(ci, Encoding.ASCII.GetBytes(String.Format(response, "Request rejected by CCA", ci.UniqueId)));
            }
        }

        /// <summary>
        /// The command text is not parsed; the reply and disconnect events use whatever UniqueId
        /// the requesting connection currently holds.
        /// </summary>
        private void processHangupCommand(AstTapiConnectionInfo ci, String command)
        {
            string response =
                // Response
                "Response: Success\r\n" +
                "Message: Channel Hungup\r\n\r\n" +

                // Disconnect event
                "TapiEvent: LINE_CALLSTATE LINECALLSTATE_DISCONNECTED\r\n" +
                "Channel: SIP/CCA_Phone_Ext\r\n" +
                "Uniqueid: {0}\r\n\r\n" +

                // Call ended event
                "TapiEvent: LINE_CALLSTATE LINECALLSTATE_IDLE\r\n" +
                "Channel: SIP/CCA_Phone_Ext\r\n" +
                "Uniqueid: {0}\r\n\r\n";
            this.sendBytes(ci, Encoding.ASCII.GetBytes(String.Format(response, ci.UniqueId)));
        }

        private void raiseOnOriginate(String connectionId, String destination, String callingName, String callingNumber, out bool abort)
        {
            // abort starts false so a missing subscriber or a throwing handler counts as a
            // declined request.
            abort = false;
            try
            {
                if (OnOriginate != null)
                {
                    OnOriginate(connectionId, destination, callingName, callingNumber, out abort);
                }
            }
            catch (System.Exception ex)
            {
                Logging.LogEvent("TAPI: Error processing Originate request", ex);
            }
        }

        public void SignalIncomingCall(String callerIdNumber, String callerIdName)
        {
            // A fresh UniqueId is created on the default connection for the incoming call, and
            // later Signal events reuse it until it is replaced.
            _defaultConnection.CreateUniqueId();
            string response =
                // Start CCA line event
                "TapiEvent: LINE_NEWCALL CCA_Line\r\n" +
                "Channel: SIP/CCA_Phone_Ext\r\n" +
                "Uniqueid: {0}\r\n\r\n" +

                // Incoming call event
                "TapiEvent: LINE_CALLSTATE LINECALLSTATE_OFFERING\r\n" +
                "Channel: SIP/CCA_Phone_Ext\r\n" +
                "Uniqueid: {0}\r\n\r\n" +

                // Caller ID event
                "TapiEvent: SET CALLERID {1}\r\n" +
                "Channel: SIP/CCA_Phone_Ext\r\n" +
                "Uniqueid: {0}\r\n\r\n" +

                "TapiEvent: LINE_CALLINFO LINECALLINFOSTATE_CALLERID\r\n" +
                "Channel: SIP/CCA_Phone_Ext\r\n" +
                "Uniqueid: {0}\r\n\r\n";

            // Send response
            this.sendBytes(string.Empty, Encoding.ASCII.GetBytes(String.Format(response, _defaultConnection.UniqueId, callerIdNumber)));
            Logging.LogEvent("TAPI: Signaled incoming call successfully");
        }

        public void SignalDialoutCompleted(string connectionId, bool connected)
        {
            // Send response
            if (connected)
            {
                this.SignalCallConnected();
                Logging.LogEvent("TAPI: Signaled dialout completed successfully");
            }
            else
            {
                this.SignalHangUpEvent(connectionId);
                Logging.LogEvent("TAPI: Signaled dialout failure");
            }
        }

        public void SignalCallConnected()
        {
            string response =
                // Call connected event
                "TapiEvent: LINE_CALLSTATE LINECALLSTATE_PROCEEDING\r\n" +
                "Channel: SIP/CCA_Phone_Ext\r\n" +
                "Uniqueid: {0}\r\n\r\n" +

                // Caller ID event
                "TapiEvent: LINE_CALLSTATE LINECALLSTATE_CONNECTED\r\n" +
                "Channel: SIP/CCA_Phone_Ext\r\n" +
                "Uniqueid: {0}\r\n\r\n";

            // Send response
            this.sendBytes(string.Empty, Encoding.ASCII.GetBytes(String.Format(response, _defaultConnection.UniqueId)));
            Logging.LogEvent("TAPI: Signaled call connected event");
        }

        public void SignalHangUpEvent(String connectionId)
        {
            string response =
            "Event: Hangup\r\n" +
            "Privilege: call,all\r\n" +
            "Channel: SIP/CCA_Phone_Ext\r\n" +
            "Uniqueid: {0}\r\n" +
            "Cause: 16\r\n" +
            "Cause-txt: Normal Clearing\r\n\r\n" +

            // Disconnect event
            "TapiEvent: LINE_CALLSTATE LINECALLSTATE_DISCONNECTED\r\n" +
            "Channel: SIP/CCA_Phone_Ext\r\n" +
            "Uniqueid: {0}\r\n\r\n" +

            // Call ended event
            "TapiEvent: LINE_CALLSTATE LINECALLSTATE_IDLE\r\n" +
            "Channel: SIP/CCA_Phone_Ext\r\n" +
            "Uniqueid: {0}\r\n\r\n";
            // The Asterisk-style Hangup event and the disconnected and idle events go in one write
            // to connectionId, or to the first connection when it is empty, all using the default
            // connection's UniqueId.
            this.sendBytes(connectionId, Encoding.ASCII.GetBytes(String.Format(response, _defaultConnection.UniqueId)));
            Logging.LogEvent("TAPI: Signaled call disconnected event");
        }
    }
}
