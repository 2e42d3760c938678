using System;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Security.Principal;
using System.Security.Permissions;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using System.IO.Compression;

using Elsavel.Common;
using Elsavel.Tcp.Commands;

namespace Elsavel.Client.Agent.Tcp
{
   #region TcpProtocol class

   /// <summary>
   /// ElsavelNet protocol class for TCP communication with ElsavelNet server
   /// </summary>
   internal sealed class TcpProtocol
   {
      #region Proxy types and converter function

      /// <summary>
      /// Values start at 1, so "1" means None and "5" means Socks5.
      /// </summary>
      public enum ProxyType {None = 1, HttpTunnel, Socks4, Socks4a, Socks5};

      /// <summary>
      /// Text that does not parse as an integer yields None. A number outside the enum range is
      /// cast as is; Connect then treats it as a direct connection.
      /// </summary>
      public static ProxyType GetProxyType(string proxyTypeStr)
      {
         try
         {
            int proxyTypeInt = int.Parse(proxyTypeStr);
            return (ProxyType) proxyTypeInt;
         }
         catch
         {
            return ProxyType.None;
         }
      }

      #endregion


      #region Events

      /// <summary>
      /// Event handler for notification when connection has been established with ElsavelNet server 
      /// </summary>
      public delegate void ConnectedEvent(TcpProtocol sender, string endPoint);
      public event ConnectedEvent OnConnected;

      /// <summary>
      /// Event handler for notification when connection with ElsavelNet server has been terminated
      /// </summary>
      public delegate void DisconnectedEvent(TcpProtocol sender, string endPoint);
      public event DisconnectedEvent OnDisconnected;

      /// <summary>
      /// Event handler for notification when command has been received from ElsavelNet server
      /// </summary>
      public delegate void CommandReceivedEvent(TcpProtocol sender, TcpCommand command);
      public event CommandReceivedEvent OnCommandReceived;

      #endregion


      #region Attributes
      // Socket for network  communications
      private Socket _clientSocket;

      // Buffer for receiving information from server
      private byte[] _tcpBuffer = new byte[8192];

      // Host end point to which currently open socket is connected
      private string _endPoint;

      // Text received from server
      private StringBuilder _responseBuilder;

      // Synchronized tables of pending requests and completed ones 
      //   i.e. those with a response
      private SortedList _pendingRequests = SortedList.Synchronized(new SortedList(64));
      /// <summary>
      /// Both tables are synchronized because the receive thread completes requests while caller
      /// threads add, poll and cancel them.
      /// </summary>
      private SortedList _completedRequests = SortedList.Synchronized(new SortedList(64));

      // True if CRC of protocol messages shall be available, false if not
      private bool _crcCalculationEnabled;

      #endregion


      #region Construction

      /// <summary>
      /// Protocol object constructor
      /// </summary>
      public TcpProtocol()
      {
         _crcCalculationEnabled   = true;
      }

      /// <summary>
      /// Gets and sets flag controlling calculation of CRC of protocol 
      /// messages, true if message content is to be transferred across
      /// session along with CRC, false if otherwise.
      /// </summary>  
      public bool CRCCalculationEnabled
      {
         get {return _crcCalculationEnabled;}
         set {_crcCalculationEnabled = value;}
      }

      #endregion


      #region Connection handling

      /// <summary>
      /// Connects to ElsavelNet server
      /// </summary>
      /// <param name="host">Host name or IP address (if in doubt use IP address)</param>
      /// <param name="port">Service TCP port</param>
      /// <param name="proxyType">Proxy type</param>
      /// <param name="proxyHost">Proxy host name of IP address</param>
      /// <param name="proxyPort">Proxy TCP port</param>
      /// <param name="proxyUserName">Proxy user name</param>
      /// <param name="proxyPassword">Proxy password</param>
      /// <returns>true when in connected state, false otherwise</returns>
      public bool Connect(string host,       ushort port, 
                          ProxyType proxyType,
                          string proxyHost,  ushort proxyPort,
                          string proxyUserName, string proxyPassword)
      {
         try
         {
            if (_clientSocket != null)
            {
               // An open socket returns true without comparing host or port with the current
               // endpoint.
               if (_clientSocket.Connected)
               {
                  return true;
               }
               terminateConnection("Re-establishing connection");
            }

            // Demand permission to access the host
            SocketPermission sp = new SocketPermission(PermissionState.None);
            sp.AddPermission(NetworkAccess.Connect, TransportType.Tcp,
                             host, port);
            // If permission is not granted, this throws and the catch below returns false.
            sp.Demand();

            // Establish connection
            SocksClient socksClient = null;
            switch (proxyType)
            {
               case ProxyType.HttpTunnel:
               {
                  socksClient = new TcpTunnelOverHttp();
                  break;
               }

               case ProxyType.Socks4:
               {
                  socksClient = new Socks4Client();
                  break;
               }

               case ProxyType.Socks5:
               {
                  socksClient = new Socks5Client();
                  break;
               }

               // Socks4a, None and any value not listed here connect through Socks0Client.
               default:
               {
                  socksClient = new Socks0Client();
                  break;
               }
            }
            _clientSocket = socksClient.CreateSocket(host, port,
                              proxyHost, proxyPort,
                              proxyUserName, proxyPassword);

            // An unconnected socket is turned into an exception, so that the catch below releases
            // it and returns false.
            if (!_clientSocket.Connected)
            {
               throw new IOException("Connection error");
            }

            // Reset buffers
            _pendingRequests.Clear();
            _completedRequests.Clear();
            _responseBuilder = new StringBuilder();

            // Establish endpoint
            _endPoint = string.Format("{0}:{1}", host, port);

            // Notify connection state
            raiseOnConnected(_endPoint);

            // Start async receiving
            _clientSocket.BeginReceive(_tcpBuffer, 0, 8192,
               SocketFlags.None, onEndRead, null);

            return true;
         }
         catch (Exception ex)
         {
            Logging.LogEvent("Failed to establish connection with end point "
               + string.Format("{0}:{1}. ", host, port) , ex);
            // A failed connect releases the socket without raising OnDisconnected.
            releaseSocket();
         }
         return false;
      }


      /// <summary>
      /// Returns true if tcp connection established, false if currently disconnected
      /// </summary>
      public bool Connected
      {
         get { return (_clientSocket != null && _clientSocket.Connected) ; }
      }


      /// <summary>
      /// Terminates any tcp connection.
      /// This method can be called even if there is no connection (i.e. Connected
      /// property is false). No error or exception will result in such a situation.
      /// </summary>
      public void Disconnect()
      {
         terminateConnection("Requested");
      }


      /// <summary>
      /// Terminates any tcp connection without a termination reason.
      /// </summary>
      public void DisconnectWithoutReason()
      {
         // An empty reason makes terminateConnection log the plain message without a reason
         // suffix.
         terminateConnection(string.Empty);
      }
      #endregion


      #region Data transmission (all exceptions must be caught and disconnect)
      /// <summary>
      /// Sends TCP protocol command to server.
      /// All exceptions are caught and connection is terminated if an 
      /// underlying network error occured. Otherwise only error code is returned.
      /// </summary>
      /// <param name="cmd">Protocol command</param>
      /// <returns>ErrorCode.Success if command has been sent or there was nothing to send</returns>
      public ErrorCode Send(TcpCommand cmd)
      {
         if (cmd == null)
         {
            return ErrorCode.Success;
         }

         // The CRC flag is copied onto each command at send time, so changing the property affects
         // only later sends.
         cmd.CRCCalculationEnabled = _crcCalculationEnabled;
         string requestText = cmd.ToPlainPacket();
         // A null command or an empty packet counts as Success without touching the socket.
         if (string.IsNullOrEmpty(requestText))
         {
            return ErrorCode.Success;
         }

         byte[] buffer = Encoding.UTF8.GetBytes(requestText);
         try
         {
            if (_clientSocket == null || (!_clientSocket.Connected))
            {
               return ErrorCode.NotConnectedToServer;
            }
            int sentBytes = _clientSocket.Send(buffer);
            // A partial send is treated as an error and terminates the connection.
            if (sentBytes != buffer.Length)
            {
               throw new Exception(
                  string.Format("Sent {0} of {1} bytes",
                     sentBytes, buffer.Length));
            }
            return ErrorCode.Success;
         }
         catch (ObjectDisposedException)
         {
            // Every exception below ends with NotConnectedToServer. The connection is terminated
            // only while the socket field is still set.
            if (_clientSocket != null) 
            { 
               terminateConnection("Socket has been disposed off");
            }
         }
         catch (SocketException soex)
         {
            if (_clientSocket != null)
            { 
               terminateConnection(
                  string.Format("Socket error {0} sending data. {1}",
                  soex.SocketErrorCode, soex.Message));
            }
         }
         catch (Exception ex)
         {
            if (_clientSocket != null)
            { 
               terminateConnection("Unexpected error sending data. "
                  + ex.Message);
            }
         }
         return ErrorCode.NotConnectedToServer;
      }
      #endregion


      #region Synchronous transmission of protocol request
      /// <summary>
      /// Sends TCP protocol request to server and waits for response or maximum
      /// timeout limit.
      /// </summary>
      /// <param name="request">Protocol request</param>
      /// <param name="timeout">Maximum response timeout</param>
      /// <returns>Response to request, null in case of timeout</returns>
      public TcpResponse Send(TcpRequest request, TimeSpan timeout)
      {
         DateTime startTime = DateTime.UtcNow;
         TcpResponse response = null;
         string requestId;
         if (BeginRequest(request, out requestId) == ErrorCode.Success)
         {
            bool gotResponse = false;
            while (true)
            {
               // The response table is polled every 250 ms, so the wait overshoots the timeout by
               // up to that amount. A zero timeout still sleeps once and checks once.
               Thread.Sleep(250);
               gotResponse = GetResponse(requestId, out response);
               if (gotResponse)
               {
                  break;
               }
               DateTime now = DateTime.UtcNow;
               if (TimeSpan.Compare(now.Subtract(startTime), timeout) >= 0)
               {
                  break;
               }
            }
            if (!gotResponse)
            {
               // On timeout the id is removed from both tables. Null is returned for a timeout and
               // also when the request could not be sent.
               CancelRequest(requestId);
            }
         }
         return response;
      }
      #endregion


      #region Asynchronous transmission of protocol command
      /// <summary>
      /// Begins sending request to server.
      /// All exceptions are caught and connection is terminated if an 
      /// underlying network error occured. Otherwise only error code is returned.
      /// </summary>
      /// <param name="request">Protocol request</param>
      /// <param name="requestId">out Request Id when success</param>
      /// <returns>ErrorCode.Success if request has been sent</returns>
      public ErrorCode BeginRequest(TcpRequest request, out string requestId)
      {
         requestId = request.MsgId.ToString();
         // The request is registered before sending, so IsRequestInProgress is already true if a
         // response arrives quickly. A MsgId that is already pending makes Add throw.
         _pendingRequests.Add(requestId, request);

         ErrorCode errorCode = this.Send(request); 

         if (errorCode != ErrorCode.Success)
         {
            // On a failed send the id is withdrawn and the out value is null, so callers cannot
            // poll an id that was never sent.
            _pendingRequests.Remove(requestId);
            requestId = null;
         }
         return errorCode;
      }


      /// <summary>
      /// Ends request with specified Id. The signal is required by subsystem
      /// responsible for response to requests.
      /// </summary>
      /// <param name="requestId">Id of request returned previously by BeginRequest</param>
      /// <param name="response">Protocol response</param>
      public void EndRequest(string requestId, TcpResponse response)
      {
         // The request is added to completed before it is removed from pending, so it is never
         // briefly absent from both tables.
         _completedRequests.Add(requestId, response);
         _pendingRequests.Remove(requestId);
      }
      #endregion


      #region Synchronization with asynchronous operation (calls come from same thread which called BeginRequest)
      /// <summary>
      /// Gets response to server request with specified Id.  
      /// If the request isn't completed yet (i.e. IsRequestCompleted is false) this
      /// method returns false. After true is returned, the request handle can
      /// not be used any more in subsequent calls.
      /// </summary>
      /// <param name="requestId">Id of request returned previously by BeginRequest</param>
      /// <param name="response">Response to server request</param>
      /// <returns>true if response available</returns>
      public bool GetResponse(string requestId, out TcpResponse response)
      {
         response = null;
         bool returnValue = _completedRequests.ContainsKey(requestId);
         if (returnValue)
         {
            response = (TcpResponse)_completedRequests[requestId];
            _completedRequests.Remove(requestId);
         }
         return returnValue;
      }
      #endregion


      #region Synchronization with request subsystem (calls come from received packets processing thread)
      /// <summary>
      /// Returns true if specified request is currently in progress (i.e.
      /// has been started and is not yet completed).
      /// </summary>
      /// <param name="requestId">Id of request returned previously by BeginRequest</param>
      /// <returns>true if request is in progress</returns>
      public bool IsRequestInProgress(string requestId)
      {
         return _pendingRequests.ContainsKey(requestId);
      }


      /// <summary>
      /// Returns true if specified request has been completed and waits for
      /// collection with GetResponse method.
      /// </summary>
      /// <param name="requestId">Id of request returned previously by BeginRequest</param>
      /// <returns>true if request is completed</returns>
      public bool IsRequestCompleted(string requestId)
      {
         return _completedRequests.ContainsKey(requestId);
      }


      /// <summary>
      /// Cancels specified request.
      /// </summary>
      /// <param name="requestId">Id of request returned previously by BeginRequest</param>
      public void CancelRequest(string requestId)
      {
         _completedRequests.Remove(requestId);
         _pendingRequests.Remove(requestId);
      }
      #endregion


      #region Data reception handling
      private void onEndRead(IAsyncResult ar)
      {
         try
         {
            // After releaseSocket has cleared the field, a pending callback reads 0 bytes and
            // posts no further receive, which ends the loop.
            int len = (_clientSocket == null)? 0 : _clientSocket.EndReceive(ar); 
            if (len > 0)
            {
               _responseBuilder.Append( 
                  Encoding.UTF8.GetString(_tcpBuffer, 0, len));

               processCommands();
            }
            // The next receive is posted only after processCommands has finished, so _tcpBuffer
            // and _responseBuilder are only ever used by one read at a time. Zero bytes from a
            // socket still held mean the server has closed the connection.
            if (_clientSocket != null && len == 0)
            {
               terminateConnection("Connection closed by the server");
            }
            else if (_clientSocket != null)
            {
               _clientSocket.BeginReceive(
                  _tcpBuffer, 0, 8192, SocketFlags.None, onEndRead, null);
            }
         }
         catch (ObjectDisposedException)
         {
            // The termination runs only while the field is still set, so a socket that has already
            // been released does not raise OnDisconnected a second time.
            if (_clientSocket != null) 
            { 
               terminateConnection("Socket has been disposed off");
            }
         }
         catch (SocketException soex)
         {
            if (_clientSocket != null)
            { 
               terminateConnection(
                  string.Format("Socket error {0} receiving data. {1}",
                  soex.SocketErrorCode, soex.Message));
            }
         }
         catch (Exception ex)
         {
            Logging.LogEvent("Error receiving data.", ex);
         }
      }


      private void processCommands()
      {
         try
         {
            string readBuffer = _responseBuilder.ToString();
            // Frames are delimited by STX (char 2) and ETX (char 3). Nothing is consumed until at
            // least one ETX has arrived, so a partial frame stays in the builder for the next
            // read.
            int cmdEnd    = readBuffer.IndexOf((char) 3);
            if (cmdEnd > -1)
            { 
               do
               {
                  try
                  {
                     // STX is searched from the start of the remaining text each pass, because the
                     // text before the previous ETX has already been cut off.
                     int cmdStart  = readBuffer.IndexOf((char) 2);
                     if (cmdStart > -1)
                     {
                        if (cmdStart > cmdEnd)
                        {
                           // Text before a later STX is junk (it includes this ETX), so it is
                           // dropped up to just before the STX. For example,
                           // "xx<ETX><STX>AB<ETX><STX>C" drops "xx<ETX>", parses "<STX>AB<ETX>"
                           // and keeps "<STX>C".
                           cmdEnd = cmdStart-1;
                        }
                        else
                        {
                           TcpCommand command =
                              new TcpCommand(readBuffer.Substring(cmdStart, 
                                 (cmdEnd-cmdStart)+1));
                           if (command.CommandType == TcpCommandType.Response)
                           {
                              // A response goes to the completed table under its MsgId. If a
                              // response for that id is still uncollected, Add throws, and the
                              // empty catch below discards it.
                              EndRequest(command.MsgId.ToString(), 
                                 new TcpResponse(command));
                           }
                           else
                           {
                              // Any other command goes to OnCommandReceived.
                              raiseOnCommandReceived(command);
                           }
                        } 
                     }
                  }
                  catch
                  {}
                  finally
                  {
                     // Whether or not the frame parsed, everything up to and including this ETX is
                     // removed. An ETX with no STX before it is simply discarded.
                     readBuffer = readBuffer.Substring(cmdEnd+1);
                     cmdEnd = readBuffer.IndexOf((char) 3);
                  }
               }
               while (cmdEnd > -1);

               // Only the unterminated tail is kept as the start of the next read.
               _responseBuilder = new StringBuilder(readBuffer);
            }
         }
         catch (Exception ex)
         {
            Logging.LogEvent("Error processing TCP command", ex);
         }
      }
      #endregion


      #region Connection termination handling

      private void terminateConnection(string terminationReason)
      {
         if (string.IsNullOrEmpty(terminationReason))
         {
            Logging.LogEvent("Terminating connection");
         }
         else
         {
            Logging.LogEvent("Terminating connection" 
               + string.Format(" ({0})", terminationReason));
         }

         // The endpoint is captured before it is cleared, so OnDisconnected reports the connection
         // that was lost.
         string lastEndPoint = _endPoint;
         releaseSocket();

         _endPoint = null;
         if (_responseBuilder != null) { _responseBuilder.Length = 0; }
         // Clearing both tables means a caller waiting in Send(request, timeout) never gets its
         // response and runs into its timeout.
         if (_pendingRequests  != null) { _pendingRequests.Clear(); }
         if (_completedRequests  != null) { _completedRequests.Clear(); }

         raiseOnDisconnected(lastEndPoint);
      }


      private void releaseSocket()
      {
         try
         {
            // The field is swapped to null before Shutdown, so send and receive paths running
            // concurrently see no socket and do not terminate again.
            Socket s = _clientSocket; _clientSocket = null;
            if (s != null) 
            { 
               s.Shutdown(SocketShutdown.Both); 
               s.Close();
            }
         }
         catch
         {
         }
      }
      #endregion


      #region Event notification

      private void raiseOnConnected(string endPoint)
      {
         try
         {
            // Handler exceptions are swallowed here, so a failing subscriber cannot abort Connect
            // or a termination.
            if (OnConnected != null)
            {
               OnConnected(this, endPoint);
            }
            else
            {
               Logging.LogEvent("Connected to " + endPoint);
            }
         }
         catch {}
      }


      private void raiseOnDisconnected(string endPoint)
      {
         try
         {
            if (OnDisconnected != null)
            {
               OnDisconnected(this, endPoint);
            }
            else if (!string.IsNullOrEmpty(endPoint))
            {
               Logging.LogEvent("Disconnected from " + endPoint);
            }
         }
         catch {}
      }


      private void raiseOnCommandReceived(TcpCommand command)
      {
         try
         {
            if (OnCommandReceived != null)
            {
               // BeginInvoke runs handlers on thread-pool threads, so the receive loop is not held
               // up. Handlers may run concurrently and in a different order than commands arrived.
               OnCommandReceived.BeginInvoke(this, command, null, null);
            }
         }
         catch {}
      }
      #endregion
   }
   #endregion // TcpProtocol class
}
