// Stand-in for the contact-centre server's event channel (TCP, 127.0.0.1:57000 by default): binds
// each agent connection to its session, answers keep-alives and pushes server events to agents.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Elsavel.Tcp.Commands;

namespace Elsavel.Stubs.VccServer
{
    public class EventChannel
    {
        const string NonExistingSession = "61002"; // AC_NonExistingSession, as the agent reads it

        /// <summary>Codes by the agent's names, which TcpCommandCode declares after the server's.</summary>
        static readonly Dictionary<TcpCommandCode, string> Names = typeof(TcpCommandCode).GetFields(BindingFlags.Public | BindingFlags.Static)
            .GroupBy(f => (TcpCommandCode)f.GetValue(null)).ToDictionary(g => g.Key, g => g.Last().Name);

        readonly List<AgentConnection> _connections = new List<AgentConnection>();
        readonly ConcurrentDictionary<Guid, Action<string[]>> _pending = new ConcurrentDictionary<Guid, Action<string[]>>();
        readonly Func<string, Session> _findSession;
        readonly Action<string> _log;
        TcpListener _listener;

        public EventChannel(Func<string, Session> findSession, Action<string> log)
        {
            _findSession = findSession;
            _log = log;
        }

        public void Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(() =>
            {
                while (_listener != null)
                {
                    try
                    {
                        var connection = new AgentConnection(_listener.AcceptSocket());
                        lock (_connections) _connections.Add(connection);
                        _log($"TCP connected {connection.EndPoint}");
                        new Thread(() =>
                        {
                            connection.Receive(Handle, e => _log($"TCP {connection.EndPoint} bad frame: {e}"));
                            lock (_connections) _connections.Remove(connection);
                            _log($"TCP disconnected {connection.EndPoint} (session {connection.SessionId})");
                        }) { IsBackground = true }.Start();
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true, Name = "TCP" }.Start();
        }

        public void Stop()
        {
            var l = _listener;
            _listener = null;
            l?.Stop();
            lock (_connections) _connections.ForEach(c => c.Close());
        }

        public string LatestSessionId()
        {
            lock (_connections) return _connections.LastOrDefault(c => c.SessionId != null)?.SessionId;
        }

        public bool IsBound(string sessionId)
        {
            lock (_connections) return _connections.Any(c => c.SessionId == sessionId);
        }

        /// <summary>
        /// Sends a command to the connection bound to the session; the agent's answer to a request
        /// goes to onResponse. False when the session has no event channel.
        /// </summary>
        public bool Push(string sessionId, TcpCommand command, Action<string[]> onResponse = null)
        {
            AgentConnection connection;
            lock (_connections) connection = _connections.LastOrDefault(c => c.SessionId == sessionId);
            var text = $"{Kind(command)} {Name(command.CommandCode)}({command.RawData})";
            if (connection == null)
            {
                _log($"TCP -> {text} not sent: session {sessionId} has no event channel");
                return false;
            }
            if (onResponse != null) _pending[command.MsgId] = onResponse;
            _log($"TCP -> {connection.EndPoint} {text}");
            return connection.Send(command);
        }

        void Handle(AgentConnection connection, TcpCommand command)
        {
            var p = command.Parameters ?? new string[0];
            _log($"TCP <- {connection.EndPoint} {Kind(command)} {Name(command.CommandCode)}({command.RawData})");
            if (command.CommandType == TcpCommandType.Response)
            {
                if (_pending.TryRemove(command.MsgId, out var onResponse)) onResponse(p);
                return;
            }
            switch (command.CommandCode)
            {
                case TcpCommandCode.ackOpenNotificationProcessor:
                    var session = p.Length > 0 ? _findSession(p[0]) : null;
                    connection.SessionId = session?.Id;
                    _log(session == null ? $"TCP {connection.EndPoint} unknown session {string.Join(",", p)}" : $"TCP {connection.EndPoint} bound to session {session.Id} ({session.Username})");
                    break;
                case TcpCommandCode.keepAliveRequest:
                    var alive = p.Length > 0 ? _findSession(p[0]) : null;
                    if (alive != null) alive.LastAccessUtc = DateTime.UtcNow;
                    Reply(connection, command, alive != null ? "0" : NonExistingSession, alive != null ? "OK" : "Session does not exist");
                    break;
                default:
                    if (command.CommandType == TcpCommandType.Request)
                        Reply(connection, command, "0", "OK");
                    break;
            }
        }

        void Reply(AgentConnection connection, TcpCommand request, params string[] parameters)
        {
            var response = new TcpResponse(request, parameters);
            _log($"TCP -> {connection.EndPoint} response {Name(request.CommandCode)}({response.RawData})");
            connection.Send(response);
        }

        static string Name(TcpCommandCode code) => Names.TryGetValue(code, out var name) ? name : ((int)code).ToString();

        static string Kind(TcpCommand command) => command.CommandType.ToString().ToLowerInvariant();
    }
}
