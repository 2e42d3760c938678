using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Stubs.VccServer;
using Elsavel.Tcp.Commands;
using Xunit;

namespace Elsavel.Tests
{
    /// <summary>
    /// The agent's own proxy and TCP channel against the stand-in server, started in-process on
    /// free loopback ports with its seed (alice/alice123 and bob/bob123 of account demo).
    /// </summary>
    public class VccServerTests : IDisposable
    {
        private readonly VccServer _server = new VccServer(null, line => { });
        private readonly int _tcpPort = FreePort();
        private readonly VCCAgent _agent;

        public VccServerTests()
        {
            int soapPort = FreePort();
            _server.Start(soapPort, _tcpPort);
            _agent = new VCCAgent { Url = $"http://127.0.0.1:{soapPort}/VCCAgent.asmx" };
        }

        public void Dispose()
        {
            _agent.Dispose();
            _server.Stop();
        }

        [Fact]
        public void ProxyReadsATypedResultFromTheStandIn()
        {
            NameValuePair[] branding = _agent.GetBrandingOptions("demo");

            Assert.Contains(branding, o => o.Name == "PlatformId" && o.Value == "1");
            Assert.Equal(new[] { 1, 3 }, _agent.GetIdentityProvidersForSSO("demo"));
            Assert.Empty(_agent.GetBrandingOptions("9999"));
        }

        [Fact]
        public void SessionKeepsTheStatusSetAndEndsOnClose()
        {
            OpenSessionResponse open = _agent.OpenSession("test", "CSI", "demo", "alice", "alice123", "2001", false, false, "14.7");
            Assert.Equal(ErrorCode.Success, open.ErrorCode);
            string sid = open.SessionInfo.SessionId;

            Assert.Equal(ErrorCode.Success, _agent.SetInCallStatusAndAvailability(sid, CallTransferStatus.BusyOnBreak, 0, "Lunch"));
            var me = _agent.GetUsersDirectory(sid).Tables[0].Select($"SessionId = '{sid}'").Single();
            Assert.Equal((int)CallTransferStatus.BusyOnBreak, me["InCallStatusId"]);
            Assert.Equal("Lunch", me["InCallStatus"]);

            Assert.Equal(ErrorCode.Success, _agent.CloseSession(sid));
            Assert.Equal(ErrorCode.SessionIsInvalid, _agent.CloseSession(sid));
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheCodeAuthManagerHandles()
        {
            OpenSessionResponse refused = _agent.OpenSession("test", "CSI", "demo", "alice", "wrong", "2001", false, false, "14.7");

            Assert.Equal((int)Elsavel.Common.ErrorCode.IncorrectUserNameOrPassword, (int)refused.ErrorCode);
            Assert.Null(refused.SessionInfo);
        }

        [Fact]
        public void PushedNotificationReachesTheAgentsTcpProtocol()
        {
            string sid = _agent.OpenSession("test", "CSI", "demo", "bob", "bob123", "2002", false, false, "14.7").SessionInfo.SessionId;
            Type protocolType = typeof(VCCAgent).Assembly.GetType("Elsavel.Client.Agent.Tcp.TcpProtocol");
            object protocol = Activator.CreateInstance(protocolType, true);
            var received = new BlockingCollection<TcpCommand>();
            EventInfo onCommand = protocolType.GetEvent("OnCommandReceived");
            onCommand.AddEventHandler(protocol, Delegate.CreateDelegate(onCommand.EventHandlerType, received, typeof(VccServerTests).GetMethod(nameof(Collect), BindingFlags.NonPublic | BindingFlags.Static)));
            object direct = Enum.Parse(protocolType.GetNestedType("ProxyType"), "None");
            try
            {
                Assert.True((bool)protocolType.GetMethod("Connect").Invoke(protocol, new object[] { "127.0.0.1", (ushort)_tcpPort, direct, string.Empty, (ushort)0, string.Empty, string.Empty }));
                protocolType.GetMethod("Send", new[] { typeof(TcpCommand) }).Invoke(protocol, new object[] { new TcpNotification(TcpCommandCode.ackOpenNotificationProcessor, new[] { sid }) });
                var keepAlive = (TcpResponse)protocolType.GetMethod("Send", new[] { typeof(TcpRequest), typeof(TimeSpan) })
                    .Invoke(protocol, new object[] { new TcpRequest(TcpCommandCode.keepAliveRequest, new[] { sid, "16", "Heartbeat" }), TimeSpan.FromSeconds(5) });
                Assert.Equal("0", keepAlive.Parameters[0]);

                _server.Commands.Execute("queues @bob");

                Assert.True(received.TryTake(out TcpCommand command, 5000));
                Assert.Equal(TcpCommandType.Notification, command.CommandType);
                Assert.Equal(TcpCommandCode.notifyQueueStatusUpdate, command.CommandCode);
                Assert.StartsWith("1,Sales,", command.Parameters[0]);
            }
            finally
            {
                protocolType.GetMethod("Disconnect").Invoke(protocol, null);
            }
        }

        private static void Collect(BlockingCollection<TcpCommand> received, object sender, TcpCommand command) => received.Add(command);

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
