// Stand-in for the contact-centre server's callers, customers and supervisors: commands typed on
// the server's standard input push events to a signed-in agent over the TCP channel.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Tcp.Commands;

namespace Elsavel.Stubs.VccServer
{
    public class ConsoleCommands
    {
        public static readonly string[] Help =
        {
            "sessions                           signed-in agents, status, event channel",
            "call [@user] <number> [queueId] [name]  incoming call: notifyCallTransferStarted, then notifyCallTransferCompleted",
            "hangup [@user] [callId]            the other party hangs up: notifyCallerHungUp",
            "dialout [@user] <number> [queueId]  server-initiated (AUTODIAL) dial-out: started, then completed",
            "queues [@user]                     queue status update: notifyQueueStatusUpdate",
            "chat [@user] <customer name>       a customer opens a chat: onChatSessionOpenned",
            "say <chatId> <text>                the customer writes: onChatSessionMessageReceived",
            "leave <chatId>                     the customer leaves: onChatSessionLeaved",
            "msg [@user] <text>                 text message: sendMessageToElsavelAgent",
            "email [@user] [mailId]             assigns a queued email: OutboundEmailAssigned",
            "applog [@user] [hours]             asks for the agent's log: appLogRequest",
            "notify [@user] <id> <text>         custom notification: CustomNotification",
            "quit                               stops the server",
            "(@user picks the agent; without it, the one connected last)"
        };

        readonly Operations _ops;
        readonly EventChannel _events;
        readonly Action<string> _log;

        public ConsoleCommands(Operations ops, EventChannel events, Action<string> log)
        {
            _ops = ops;
            _events = events;
            _log = log;
        }

        /// <summary>Runs one command line; false when it asks the server to stop.</summary>
        public bool Execute(string line)
        {
            var words = (line ?? string.Empty).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (words.Count == 0) return true;
            var verb = words[0].ToLowerInvariant();
            words.RemoveAt(0);
            if (verb == "quit" || verb == "exit") return false;
            lock (_ops)
            {
                try
                {
                    Run(verb, words);
                }
                catch (Exception e)
                {
                    _log($"{verb}: {e.Message}");
                }
            }
            return true;
        }

        void Run(string verb, List<string> words)
        {
            if (verb == "help")
            {
                Array.ForEach(Help, _log);
                return;
            }
            if (verb == "sessions")
            {
                foreach (var x in _ops.Sessions.Values)
                    _log($"{x.Id} {x.Username}@{x.PhoneExt} {x.Status} availability {x.Availability} '{x.Activity}' channel {(_events.IsBound(x.Id) ? "bound" : "none")} calls {string.Join(",", _ops.Calls.Where(c => c.Agent == x).Select(c => c.Id + ":" + c.State))}");
                if (_ops.Sessions.Count == 0) _log("No agent is signed in");
                return;
            }
            Session s;
            if (words.Count > 0 && words[0].StartsWith("@"))
            {
                s = _ops.Sessions.Values.FirstOrDefault(x => string.Equals(x.Username, words[0].Substring(1), StringComparison.OrdinalIgnoreCase));
                words.RemoveAt(0);
            }
            else
            {
                s = _ops.Find(_events.LatestSessionId()) ?? _ops.Sessions.Values.OrderBy(x => x.OpenedUtc).LastOrDefault();
            }
            if (s == null) throw new InvalidOperationException("no such signed-in agent");
            string Arg(int i, string usage) => i < words.Count ? words[i] : throw new ArgumentException("usage: " + usage);
            string Rest(int from) => Operations.Clean(string.Join(" ", words.Skip(from)));

            switch (verb)
            {
                case "call": IncomingCall(s, Arg(0, "call [@user] <number> [queueId] [name]"), words.Count > 1 ? int.Parse(words[1]) : DefaultQueue(s), Rest(2)); break;
                case "hangup": HangUp(s, words.Count > 0 ? words[0] : null); break;
                case "dialout": ServerDialout(s, Arg(0, "dialout [@user] <number> [queueId]"), words.Count > 1 ? int.Parse(words[1]) : DefaultQueue(s)); break;
                case "queues": _ops.Push(s, new TcpNotification(TcpCommandCode.notifyQueueStatusUpdate, new[] { QueueStatusBlock(s) })); break;
                case "chat": CustomerChat(s, Rest(0).Length > 0 ? Rest(0) : throw new ArgumentException("usage: chat [@user] <customer name>")); break;
                case "say":
                    var chatId = Arg(0, "say <chatId> <text>");
                    _ops.NotifyChat(chatId, TcpCommandCode.onChatSessionMessageReceived, null, Customer(chatId)[1], Rest(1), DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                    break;
                case "leave":
                    var left = Customer(Arg(0, "leave <chatId>"));
                    _ops.NotifyChat(words[0], TcpCommandCode.onChatSessionLeaved, null, left);
                    _ops.Chats.Remove(words[0]);
                    break;
                case "msg": _ops.Push(s, new TcpRequest(TcpCommandCode.sendMessageToElsavelAgent, new[] { Rest(0), "Contact centre", string.Empty })); break;
                case "email": AssignEmail(s, words.Count > 0 ? words[0] : null); break;
                case "applog":
                    var hours = words.Count > 0 ? double.Parse(words[0]) : 1;
                    _ops.Push(s, new TcpRequest(TcpCommandCode.appLogRequest, new[] { _ops.NextId("L"), DateTime.UtcNow.AddHours(-hours).ToString("yyyyMMddHHmmss"), DateTime.UtcNow.ToString("yyyyMMddHHmmss") }));
                    break;
                case "notify": _ops.Push(s, new TcpNotification(TcpCommandCode.CustomNotification, new[] { int.Parse(Arg(0, "notify [@user] <id> <text>")).ToString(), Rest(1) })); break;
                default: _log($"Unknown command '{verb}'; type help"); break;
            }
        }

        int DefaultQueue(Session s) => ((string)s.User["Queues"]).Split(';').Select(int.Parse).FirstOrDefault(q => (int)_ops.Queue(q)["QueueTypeId"] == 0);

        DataRow QueueOrFail(int queueId) => _ops.Queue(queueId) ?? throw new ArgumentException($"no queue {queueId}");

        /// <summary>
        /// Offers a call to the agent the way processCallTransferStarted reads it; once the agent
        /// accepts, the call is connected and notifyCallTransferCompleted follows.
        /// </summary>
        void IncomingCall(Session s, string number, int queueId, string name)
        {
            var q = QueueOrFail(queueId);
            var customer = _ops.Data.Tables["Customers"].Select($"PhoneNumber = {Operations.Q(number)} OR MobileNumber = {Operations.Q(number)}").FirstOrDefault();
            if (name.Length == 0 && customer != null) name = $"{customer["FirstName"]} {customer["LastName"]}";
            var c = new Call
            {
                Id = _ops.NextId("C"), BindingId = _ops.NextId("B"), Inbound = true, Agent = s, OrgNumber = number, OrgName = name,
                DstNumber = (string)q["Dnis"], QueueId = queueId, QueueName = (string)q["QueueName"], Record = (bool)q["Record"]
            };
            var waiting = _ops.Waiting(queueId);
            _ops.Calls.Add(c);
            var parameters = new[]
            {
                c.BindingId, s.Id, s.Username, s.PhoneExt, queueId.ToString(), DateTime.UtcNow.ToString("yyyyMMddHHmmss"),
                c.Id, number, c.DstNumber, name, string.Empty, string.Empty, c.QueueName, $"{waiting} waiting in {c.QueueName}",
                string.Empty, string.Empty, Operations.Clean(customer?["Notes"] as string), queueId.ToString(), "0", string.Empty, c.Record ? "1" : "0"
            };
            _ops.Push(s, new TcpRequest(TcpCommandCode.notifyCallTransferStarted, parameters), r =>
            {
                if (r.FirstOrDefault() != "0")
                {
                    c.State = "missed";
                    s.CallsMissed++;
                    _log($"Call {c.Id} refused by {s.Username}: {string.Join(" ", r)}");
                    return;
                }
                _ops.Later(1000, () =>
                {
                    if (c.State != "ringing") return;
                    c.State = "connected";
                    s.CallsHandled++;
                    _ops.Push(s, new TcpRequest(TcpCommandCode.notifyCallTransferCompleted, new[] { "0", c.Id }));
                });
            });
        }

        void HangUp(Session s, string callId)
        {
            var c = _ops.Calls.LastOrDefault(x => x.Agent == s && x.InProgress && (callId == null || x.Id == callId))
                ?? throw new InvalidOperationException($"{s.Username} has no call {callId} in progress");
            c.State = "ended";
            _ops.Push(s, new TcpRequest(TcpCommandCode.notifyCallerHungUp, new[] { c.Id }));
        }

        void ServerDialout(Session s, string number, int queueId)
        {
            var q = QueueOrFail(queueId);
            var c = new Call
            {
                Id = _ops.NextId("D"), Inbound = false, Agent = s, TrnName = "AUTODIAL", DstNumber = number, QueueId = queueId, QueueName = (string)q["QueueName"],
                OrgName = (string)_ops.Data.Tables["Account"].Rows[0]["Name"], OrgNumber = (string)q["Dnis"], Record = (bool)q["Record"]
            };
            _ops.Calls.Add(c);
            _ops.Push(s, new TcpRequest(TcpCommandCode.notifyServerInitiatedCallDialoutStarted,
                new[] { s.Id, c.Id, c.TrnName, number, queueId.ToString(), c.QueueName, c.Record ? "1" : "0", c.OrgName, c.OrgNumber }), r =>
                {
                    if (r.FirstOrDefault() != "0")
                    {
                        c.State = "missed";
                        return;
                    }
                    _ops.Later(1500, () =>
                    {
                        if (c.State != "ringing") return;
                        c.State = "connected";
                        _ops.Push(s, new TcpRequest(TcpCommandCode.notifyServerInitiatedCallDialoutCompleted, new[] { "0", c.Id }));
                    });
                });
        }

        /// <summary>
        /// One line per queue of the agent ("id,name,type id,longest wait text,longest wait,max
        /// idle,max allowed wait,max wait,type,items waiting,skill;"), as processQueueStatusUpdate reads it.
        /// </summary>
        string QueueStatusBlock(Session s)
        {
            var lines = ((string)s.User["Queues"]).Split(';').Select(int.Parse).Select(id =>
            {
                var q = _ops.Queue(id);
                var oldest = _ops.Calls.Where(c => c.QueueId == id && c.State == "ringing").Select(c => c.StartUtc)
                    .Concat(_ops.Data.Tables["Emails"].Select($"QueueId = {id} AND State = 'queued'").Select(m => (DateTime)m["ReceivedDateUtc"]))
                    .DefaultIfEmpty(DateTime.UtcNow).Min();
                var wait = (int)(DateTime.UtcNow - oldest).TotalSeconds;
                return string.Join(",", id, Operations.Clean((string)q["QueueName"]).Replace(",", " "), q["QueueTypeId"], TimeSpan.FromSeconds(wait).ToString(),
                    wait, q["MaxPermissibleIdleTime"], q["MaxAllowedWaitTime"], q["MaxPermissibleWaitTime"], q["QueueType"], _ops.Waiting(id), q["SkillLevel"]);
            });
            return string.Concat(lines.Select(l => l + ";"));
        }

        void CustomerChat(Session s, string customer)
        {
            var chatId = _ops.NextId("CH");
            var who = new[] { string.Empty, customer, customer };
            _ops.Chats[chatId] = new List<string[]> { who, Operations.Participant(s) };
            _ops.Push(s, new TcpRequest(TcpCommandCode.onChatSessionOpenned, new[] { chatId }.Concat(who).ToArray()));
        }

        string[] Customer(string chatId) => _ops.Chats.TryGetValue(chatId, out var chat) ? chat.FirstOrDefault(x => x[0].Length == 0) ?? throw new ArgumentException($"chat {chatId} has no customer")
            : throw new ArgumentException($"no chat {chatId}");

        /// <summary>Assigns an email waiting in one of the agent's queues; the agent confirms with CompleteEmailAssignment.</summary>
        void AssignEmail(Session s, string mailId)
        {
            var queues = string.Join(",", ((string)s.User["Queues"]).Split(';'));
            var m = (mailId != null ? _ops.Mail(mailId, "queued") : _ops.Data.Tables["Emails"].Select($"State = 'queued' AND QueueId IN ({queues})", "ReceivedDateUtc").FirstOrDefault())
                ?? throw new InvalidOperationException("no queued email" + (mailId != null ? " " + mailId : string.Empty));
            m["State"] = "assigned";
            m["Owner"] = s.Username;
            var binding = _ops.NextId("E");
            _ops.EmailBindings[binding] = (string)m["MailId"];
            _ops.Push(s, new TcpRequest(TcpCommandCode.OutboundEmailAssigned, new[] { s.Id, binding, (string)m["MailId"], Operations.Clean((string)m["QueueName"]), "0" }));
        }
    }
}
