/*
 * Opens a TCP socket to a target host and port either directly or through a SOCKS4, SOCKS5 or HTTP
 * CONNECT proxy, and returns the socket once the path to the target is set up. Each concrete class
 * overrides the single abstract CreateSocket with the same argument list, so a caller can pick a
 * variant and call it the same way. Every variant resolves names through the shared GetHostIp and
 * connects with Nagle disabled. The SOCKS and basic HTTP variants run their blocking handshake
 * under a 10-second receive timeout and set it back to 0 (no timeout) before returning. On failure
 * every variant logs, shuts down and closes the socket, then rethrows the original exception, so
 * the caller gets either a usable socket or an exception.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using Elsavel.Common;
using Elsavel.Common.Extensions;

namespace Elsavel.Client.Agent.Tcp
{
    /// &lt;summary&gt;
    /// Support proxy protocol versions by RFCs
    /// http://isen.itik.pl/sources/rfc/socks/socks4.html
    /// Socks5: http://isen.itik.pl/sources/rfc/socks/rfc1928.txt
    /// username/passwordauth : http://isen.itik.pl/sources/rfc/socks/rfc1929.txt
    /// http://en.wikipedia.org/wiki/SOCKS#Procedure_for_TCP-based_clients
    /// &lt;/summary&gt;
    internal abstract class SocksClient
    {
        /// <summary>
        /// Indexed directly by the SOCKS5 reply code in the connect reply, so the order must follow
        /// the reply codes: 0 is success, 1 general failure, and so on up to 8 for an unsupported
        /// address type, with index 9 as a catch-all text.
        /// </summary>
        protected static string[] ErrorMessages =
        {
            "SOCKS: Operation completed successfully.",
            "SOCKS: General SOCKS server failure.",
            "SOCKS: Connection not allowed by ruleset.",
            "SOCKS: Network unreachable.",
            "SOCKS: Host unreachable.",
            "SOCKS: Connection refused.",
            "SOCKS: TTL expired.",
            "SOCKS: Command not supported.",
            "SOCKS: Address type not supported.",
            "SOCKS: Unknown error."
        };

        /// <summary>
        /// Returns a socket already connected to host:port, through the proxy at
        /// socksHost:socksPort where the variant uses one. Credentials are passed to every variant,
        /// and each uses only what its protocol needs.
        /// </summary>
        public abstract Socket CreateSocket(string host, ushort port, string socksHost, ushort socksPort, string socksUserName, string socksPassword);

        protected IPAddress GetHostIp(string s)
        {
            IPAddress _ip;
            if (IPAddress.TryParse(s, out _ip))
            {
                return _ip;
            }

            // Dns.GetHostEntry throws its own socket exception when a name cannot be resolved. The
            // checks below add clear messages for a null entry or an empty address list.
            IPHostEntry entry = Dns.GetHostEntry(s);
            if (entry == null)
            {
                throw new InvalidOperationException("DNS resolution error: entry not found");
            }
            if (entry.AddressList == null)
            {
                throw new InvalidOperationException("DNS resolution error: address list not found");
            }
            if (entry.AddressList.Length == 0)
            {
                throw new InvalidOperationException("DNS resolution error: address list empty");
            }
            return entry.AddressList[0];
        }
    }

    /// <summary>
    /// Connects straight to the target with no proxy, so the proxy host, port and credentials are
    /// ignored.
    /// </summary>
    internal class Socks0Client : SocksClient
    {
        public override Socket CreateSocket(string host, ushort port, string socksHost, ushort socksPort, string socksUserName, string socksPassword)
        {
            try
            {
                IPAddress ip = GetHostIp(host);
                Socket socket = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                // The inner try releases the socket if Connect fails. The outer catch then logs
                // the error and rethrows the same exception.
                try
                {
                    socket.Connect(new IPEndPoint(ip, port));
                    // Disables Nagle's algorithm so small writes go out at once instead of being
                    // held back to merge with later data.
                    socket.NoDelay = true;
                    return socket;
                }
                catch
                {
                    try
                    {
                        if (socket.Connected)
                        {
                            socket.Shutdown(SocketShutdown.Both);
                        }
                        socket.Close();
                    }
                    catch { }

                    throw;
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Direct connection error (" + host + ":" + port + "). ", ex);
                throw;
            }
        }
    }

    /// <summary>
    /// Builds a SOCKS4 CONNECT request: version 4, command 1, a two-byte port in network order, a
    /// four-byte IPv4 destination, then an optional user id ended by a zero byte. It accepts only
    /// the reply status 90.
    /// </summary>
    internal class Socks4Client : SocksClient
    {
        public override Socket CreateSocket(string host, ushort port, string socksHost, ushort socksPort, string socksUserName, string socksPassword)
        {
            Socket socket = null; //-V3108

            try
            {
                if (string.IsNullOrEmpty(socksHost)) 
                {
                    // Thrown inside the try, so this case is also logged. The cleanup in the catch
                    // then meets a null socket, its empty catch absorbs that, and the original
                    // exception is rethrown.
                    throw new ArgumentNullException(socksHost, "No proxy address has been specified");
                }

                IPAddress proxyIp = GetHostIp(socksHost);
                socket = new Socket(proxyIp.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                byte[] readBuf = new byte[257];
                byte[] writeBuf = new byte[257];
                ushort len = 0;

                writeBuf[len++] = 4;
                writeBuf[len++] = 1;
                // BitConverter gives the port bytes in machine order. Walking the array backwards
                // writes them high byte first, which is the network order on a little-endian
                // machine: port 1080 (0x0438) gives the bytes 0x38, 0x04 and is sent as 0x04,
                // 0x38.
                byte[] dstPort = System.BitConverter.GetBytes(port);
                for (int i = dstPort.Length - 1; i >= 0; i--)
                {
                    writeBuf[len++] = dstPort[i];
                }

                // The destination is always resolved locally, and the four bytes land at offsets 4
                // to 7 right after the port. The variable named dstPort is reused here as a
                // general byte buffer.
                dstPort = GetHostIp(host).GetAddressBytes();
                dstPort.CopyTo(writeBuf, len);

                if (!string.IsNullOrEmpty(socksUserName))
                {
                    dstPort = Encoding.ASCII.GetBytes(socksUserName);
                    // Offset 8 is fixed because the header before it is 2 + 2 + 4 bytes. A user id
                    // of n characters takes offsets 8 to 7+n, with its zero terminator at 8+n.
                    dstPort.CopyTo(writeBuf, 8);
                    writeBuf[8 + dstPort.Length] = 0;
                }
                else
                {
                    writeBuf[8] = 0;
                }

                socket.Connect(proxyIp, socksPort);
                Logging.LogEvent(string.Format("Successfully connected to SOCKS proxy {0}:{1} ver{2}", socksHost, socksPort, 4));
                socket.NoDelay = true;

                socket.ReceiveTimeout = 10000;
                // The length sent is the 8-byte header plus the user id plus its terminator. An
                // empty user id sends 9 bytes, and "bob" sends 12.
                socket.Send(writeBuf, 8 + (string.IsNullOrEmpty(socksUserName) ? 0 : socksUserName.Length) + 1, SocketFlags.None);
                // The whole 8-byte reply is read, and the status is the second byte.
                if (socket.Receive(readBuf, 8, SocketFlags.None) < 8)
                {
                    throw new InvalidOperationException("SOCKS: Bad response received from server.");
                }

                // SOCKS4 reply status codes: 90 is granted. 91 to 93 are known rejections with
                // fixed texts, and any other value is reported by its number alone.
                switch (readBuf[1])
                {
                    case 90:
                        break;
                    case 91:
                        throw new InvalidOperationException(string.Format("SOCKS: error {0}. {1}", 91, "Request rejected or failed"));
                    case 92:
                        throw new InvalidOperationException(string.Format("SOCKS: error {0}. {1}", 92, "Request rejected becasue SOCKS server cannot connect to identd on the client"));
                    case 93:
                        throw new InvalidOperationException(string.Format("SOCKS: error {0}. {1}", 93, "Request rejected because the client program and identd report different user-ids"));
                    default:
                        throw new InvalidOperationException(string.Format("SOCKS: error {0}. {1}", readBuf[1], string.Empty));
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("SOCKS4 connection error ({0}:{1} through {2}:{3}). ", host, port, socksHost, socksPort), ex);

                try
                {
                    if (socket.Connected)
                    {
                        socket.Shutdown(SocketShutdown.Both);
                    }

                    socket.Close();
                }
                catch { }

                throw;
            }

            socket.ReceiveTimeout = 0;
            return socket;
        }
    }

    /// <summary>
    /// Runs the SOCKS5 handshake in three steps: a method greeting, an optional username/password
    /// sub-negotiation, then a CONNECT request whose reply status must be 0. Each step's reply must
    /// arrive before the next step is sent.
    /// </summary>
    internal class Socks5Client : SocksClient
    {
        public override Socket CreateSocket(string host, ushort port, string socksHost, ushort socksPort, string socksUserName, string socksPassword)
        {
            Socket socket = null;

            try
            {
                if (string.IsNullOrEmpty(socksHost)) 
                {
                    throw new ArgumentNullException(socksHost, "No proxy address has been specified");
                }

                IPAddress proxyIp = GetHostIp(socksHost);
                socket = new Socket(proxyIp.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                byte[] readBuf = new byte[257];
                byte[] writeBuf = new byte[257];
                ushort len = 0;

                // The greeting is version 5 followed by a count of 2 methods, offering 0 (no
                // authentication) and 2 (username/password). The server then picks one of these.
                writeBuf[len++] = 5;
                writeBuf[len++] = 2;
                writeBuf[len++] = 0;
                writeBuf[len++] = 2;

                socket.Connect(proxyIp, socksPort);
                Logging.LogEvent(string.Format("Successfully connected to SOCKS proxy {0}:{1} ver{2}", socksHost, socksPort, 5));
                socket.NoDelay = true;

                socket.ReceiveTimeout = 10000;
                socket.Send(writeBuf, len, SocketFlags.None);
                // The method reply is two bytes, a version and the chosen method. 0xFF means the
                // server accepted neither offered method.
                if (socket.Receive(readBuf, 2, SocketFlags.None) != 2)
                {
                    throw new InvalidOperationException("SOCKS: Bad response received from server.");
                }

                if (readBuf[1] == 0xff)
                {
                    throw new InvalidOperationException("SOCKS: None of the authentication method was accepted by server.");
                }

                byte[] buffer = null;

                //auth subneg.
                if (readBuf[1] == 2)
                {
                    len = 0;
                    writeBuf[len++] = 1;
                    buffer = Encoding.ASCII.GetBytes(socksUserName);
                    writeBuf[len++] = (byte)buffer.Length;
                    if (buffer.Length != 0)
                    {
                        buffer.CopyTo(writeBuf, len);
                        len += (ushort)buffer.Length;
                    }
                    else
                    {
                        len++;
                    }

                    buffer = Encoding.ASCII.GetBytes(socksPassword);
                    writeBuf[len++] = (byte)buffer.Length;
                    if (buffer.Length != 0)
                    {
                        buffer.CopyTo(writeBuf, len);
                        len += (ushort)buffer.Length;
                    }
                    else
                    {
                        len++;
                    }

                    socket.Send(writeBuf, len, SocketFlags.None);
                    if (socket.Receive(readBuf, 2, SocketFlags.None) != 2)
                    {
                        throw new InvalidOperationException("SOCKS: Bad response received from server.");
                    }

                    // The second byte of the sub-negotiation reply is the status. Any value other
                    // than 0 means the credentials were refused.
                    if (readBuf[1] != 0)
                    {
                        throw new InvalidOperationException("SOCKS: Access denied");
                    }
                }
                else if (readBuf[1] != 0)
                {
                    throw new InvalidOperationException("SOCKS: Bad response received from server");
                }

                len = 0;
                writeBuf[len++] = 5; // ver5
                writeBuf[len++] = 1; // connect
                writeBuf[len++] = 0; // rfc : 0

                //Decide on address type
                IPAddress targetIPAddress;
                // A literal IP is sent as an address (type 1 for IPv4, type 4 for IPv6). Any other
                // string is sent as a domain name and resolved by the proxy, not here.
                IPAddress.TryParse(host, out targetIPAddress);

                if (targetIPAddress != null)
                {
                    buffer = targetIPAddress.GetAddressBytes();
                    switch (targetIPAddress.AddressFamily)
                    {
                        case AddressFamily.InterNetwork:
                            writeBuf[len++] = 1; // IP4 address
                            break;
                        case AddressFamily.InterNetworkV6:
                            writeBuf[len++] = 4; // IP6 address
                            break;
                        default:
                            throw new InvalidOperationException("SOCKS: Address Family not supported");
                    }
                }
                else
                {
                    writeBuf[len++] = 3; //DomainName address type
                    // Domain names are sent as a length byte followed by the name. Convert.ToByte
                    // throws OverflowException for names longer than 255 characters.
                    writeBuf[len++] = Convert.ToByte(host.Length);
                    buffer = Encoding.ASCII.GetBytes(host);
                }

                //Address based on atype
                buffer.CopyTo(writeBuf, len);
                len += (ushort)buffer.Length;
                // Same reversal as in the SOCKS4 request: the port follows the address, high byte
                // first on a little-endian machine.
                buffer = System.BitConverter.GetBytes(port);
                for (int i = buffer.Length - 1; i >= 0; i--)
                {
                    writeBuf[len++] = buffer[i];
                }

                socket.Send(writeBuf, len, SocketFlags.None);
                // A single Receive into the 257-byte buffer. Only the status in the second byte is
                // checked, and the bound address in the rest of the reply is ignored.
                socket.Receive(readBuf);

                if (readBuf[1] != 0)
                {
                    // The reply code picks the message from ErrorMessages. For example, code 5
                    // gives "SOCKS: Connection refused."
                    throw new InvalidOperationException(ErrorMessages[readBuf[1]]);
                }
            }
            catch(Exception ex)
            {
                Logging.LogEvent(string.Format("SOCKS5 connection error ({0}:{1} through {2}:{3}). ", host, port, socksHost, socksPort), ex);
                try
                {
                    if (socket.Connected) 
                    {
                        socket.Shutdown(SocketShutdown.Both);
                    }

                    socket.Close();
                }
                catch { }

                throw;
            }

            socket.ReceiveTimeout = 0;
            return socket;
        }
    }

    /// <summary>
    /// Tunnels TCP through an HTTP proxy with the CONNECT method. The proxy's reply must carry
    /// status 200 before the socket is returned as a raw pipe to host:port.
    /// </summary>
    internal class TcpTunnelOverHttp : SocksClient
    {
        public override Socket CreateSocket(string host, ushort port, string proxyHost, ushort proxyPort, string userName, string password) //-V3109 -V3108
        {
            Socket socket = null; //-V3108
            try
            {
                if (string.IsNullOrEmpty(proxyHost)) 
                {
                    throw new ArgumentNullException(proxyHost, "No proxy address has been specified");
                }

                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendFormat("CONNECT {0}:{1} HTTP/1.1\r\n", host, port);
                stringBuilder.Append("Accept: */*\r\n");
                stringBuilder.Append("Pragma: no-cache\r\n");
                stringBuilder.Append("User-Agent: ElsavelCCA/1.0\r\n");
                stringBuilder.AppendFormat("Host: {0}\r\n", host);
                stringBuilder.Append("Connection: Keep-Alive\r\n");
                // Basic proxy authorization is added when either credential is non-empty. The
                // value is "user:password" encoded as UTF-8 and then Base64.
                if (!string.IsNullOrEmpty(userName) || !string.IsNullOrEmpty(password))
                {
                    stringBuilder.AppendFormat("Proxy-Authorization: Basic {0}\r\n", Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Format("{0}:{1}", userName, password))));
                }

                stringBuilder.Append("\r\n");

                byte[] buffer = new byte[4096];
                // The request is written as ASCII into a 4096-byte buffer. That buffer is reused
                // afterwards to hold the proxy's reply.
                int len = Encoding.ASCII.GetBytes(stringBuilder.ToString(), 0, stringBuilder.Length, buffer, 0);

                IPAddress proxyIp = GetHostIp(proxyHost);
                socket = new Socket(proxyIp.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                socket.Connect(proxyIp, proxyPort);
                Logging.LogEvent(string.Format("Successfully connected to HTTP proxy {0}:{1}", proxyHost, proxyPort));
                socket.NoDelay = true;

                socket.Send(buffer, 0, len, SocketFlags.None);

                socket.ReceiveTimeout = 10000;
                // A single Receive of up to 4096 bytes is taken as the whole status line. A reply
                // split across several TCP segments is read only as far as the first one.
                len = socket.Receive(buffer, buffer.Length, SocketFlags.None);
                if (len < 1)
                {
                    throw new ProtocolViolationException("No response received from proxy server");
                }

                string response = Encoding.ASCII.GetString(buffer, 0, len);
                // Finds the status code as the three characters after the first space that follows
                // "http" (case-insensitive). For "HTTP/1.1 200 Connection established", "HTTP" is
                // at 0, the space at 8, and the code "200" at 9 to 11.
                int pos = response.IndexOf("http", StringComparison.CurrentCultureIgnoreCase);
                if (pos < 0)
                {
                    throw new ProtocolViolationException(string.Format("Unexpected response received from proxy server. {0}", response));
                }

                pos = response.IndexOf(' ', pos + 4);
                if (pos < 0)
                {
                    throw new ProtocolViolationException(string.Format("Unexpected response received from proxy server. {0}", response));
                }

                string responseCode = response.Substring(pos + 1, 3);
                if (responseCode != "200")
                {
                    throw new ProtocolViolationException(string.Format("Error {0} received from proxy server. {1}", responseCode, response));
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("Tunneling connection error ({0}:{1} through {2}:{3}). ", host, port, proxyHost, proxyPort), ex);

                try
                {
                    if (socket.Connected) 
                    {
                        socket.Shutdown(SocketShutdown.Both);
                    }
                    socket.Close();
                }
                catch { }

                throw;
            }

            socket.ReceiveTimeout = 0;
            return socket;
        }

        /// <summary>
        /// Connects to the proxy and authenticates with a NegotiateStream over the raw socket using
        /// the current process's default credentials. It then writes the CONNECT request straight
        /// to the network stream, outside the negotiate layer, and reads no reply. The userName and
        /// password arguments do not take part.
        /// </summary>
        public Socket CreateSocket_ntlm(string host, ushort port, string proxyHost, ushort proxyPort, string userName, string password)
        {
            Socket socket = null; //-V3108
            try
            {
                if (string.IsNullOrEmpty(proxyHost))
                {
                    throw new ArgumentNullException(proxyHost, "No proxy address has been specified");
                }

                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendFormat("CONNECT {0}:{1} HTTP/1.1\r\n", host, port);
                stringBuilder.Append("Accept: */*\r\n");
                stringBuilder.Append("Pragma: no-cache\r\n");
                stringBuilder.Append("User-Agent: ElsavelCCA/1.0\r\n");
                stringBuilder.AppendFormat("Host: {0}\r\n",  host);
                stringBuilder.Append("Connection: Keep-Alive\r\n");
                stringBuilder.Append("\r\n");

                byte[] buffer = new byte[4096];
                int len = Encoding.ASCII.GetBytes(stringBuilder.ToString(), 0, stringBuilder.Length, buffer, 0);

                IPAddress proxyIp = GetHostIp(proxyHost);
                socket = new Socket(proxyIp.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                
                socket.Connect(proxyIp, proxyPort);
                socket.NoDelay = true;
                // A zero linger timeout makes Close reset the connection at once and discard any
                // unsent data, instead of waiting for a graceful close.
                socket.LingerState = new LingerOption(true, 0);

                // The NetworkStream does not own the socket, and the NegotiateStream leaves its
                // inner stream open. Disposing both at the end of the using blocks therefore
                // leaves the socket open for the caller.
                using (NetworkStream networkStream = new NetworkStream(socket, false /*ownsSocket*/))
                {
                    using (NegotiateStream authNegotiateStream = new NegotiateStream(networkStream, true))
                    {
                        authNegotiateStream.AuthenticateAsClient();
                        networkStream.Write(buffer, 0, len);
                        if (!authNegotiateStream.IsAuthenticated)
                        {
                            throw new Exception("Authentication error");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("Tunneling connection error ({0}:{1} through {2}:{3}). ", host, port, proxyHost, proxyPort), ex);

                try
                {
                    if (socket.Connected)
                    {
                        socket.Shutdown(SocketShutdown.Both);
                    }

                    socket.Close();
                }
                catch { }

                throw;
            }

            socket.ReceiveTimeout = 0;
            return socket;
        }

        /// <summary>
        /// Completion callback for the asynchronous form of client authentication. It takes the
        /// NegotiateStream from the async state and ends the operation, which rethrows any
        /// authentication failure.
        /// </summary>
        private void OnAuthenticateCallBack(IAsyncResult asyncResult)
        {
            NegotiateStream authenticateStream = (NegotiateStream)asyncResult.AsyncState;

            authenticateStream.EndAuthenticateAsClient(asyncResult);
        }
    }
}
