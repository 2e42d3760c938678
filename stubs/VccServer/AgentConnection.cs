// Stand-in for the contact-centre server's side of one agent's TCP event channel: reads the
// STX...ETX framed commands the agent's TcpProtocol sends and writes commands back the same way.
using System;
using System.Net.Sockets;
using System.Text;
using Elsavel.Tcp.Commands;

namespace Elsavel.Stubs.VccServer
{
    public class AgentConnection
    {
        readonly Socket _socket;
        readonly object _sendLock = new object();

        public AgentConnection(Socket socket)
        {
            _socket = socket;
            EndPoint = socket.RemoteEndPoint.ToString();
        }

        public string EndPoint { get; }

        /// <summary>The session bound by the agent's ackOpenNotificationProcessor.</summary>
        public string SessionId { get; set; }

        /// <summary>Follows the agent: commands go out with a CRC when the agent's last one had one.</summary>
        public bool Crc { get; set; }

        public bool Send(TcpCommand command)
        {
            try
            {
                command.CRCCalculationEnabled = Crc;
                var bytes = Encoding.UTF8.GetBytes(command.ToPlainPacket());
                lock (_sendLock) return _socket.Send(bytes) == bytes.Length;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads until the agent disconnects, handing each complete frame to onCommand. Like the
        /// agent, text before an STX is dropped and a frame that does not parse is skipped.
        /// </summary>
        public void Receive(Action<AgentConnection, TcpCommand> onCommand, Action<string> onError)
        {
            var buffer = new byte[8192];
            var decoder = Encoding.UTF8.GetDecoder();
            var chars = new char[8192];
            var text = new StringBuilder();
            try
            {
                int n;
                while ((n = _socket.Receive(buffer)) > 0)
                {
                    text.Append(chars, 0, decoder.GetChars(buffer, 0, n, chars, 0));
                    var s = text.ToString();
                    int end;
                    while ((end = s.IndexOf(TcpCommand.EndCh)) >= 0)
                    {
                        int start = s.LastIndexOf(TcpCommand.BeginCh, end);
                        if (start >= 0)
                        {
                            try
                            {
                                var command = new TcpCommand(s.Substring(start, end - start + 1));
                                Crc = command.CRCCalculationEnabled;
                                onCommand(this, command);
                            }
                            catch (Exception e)
                            {
                                onError(e.Message);
                            }
                        }
                        s = s.Substring(end + 1);
                    }
                    text.Clear().Append(s);
                }
            }
            catch (Exception) { }
            Close();
        }

        public void Close()
        {
            try { _socket.Close(); } catch (Exception) { }
        }
    }
}
