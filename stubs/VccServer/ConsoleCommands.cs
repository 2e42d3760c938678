// Stand-in for the contact-centre server's callers, customers and supervisors: commands typed on
// the server's standard input push events to a signed-in agent over the TCP channel.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Elsavel.Tcp.Commands;

namespace Elsavel.Stubs.VccServer
{
    public class ConsoleCommands
    {
        public const string Help = @"sessions                               signed-in agents, their status and calls
call [@user] <number|callId> [queueId] [name]  incoming (or transferred) call: notifyCallTransferStarted, then ...Completed
hangup [@user] [callId]                the other party hangs up: notifyCallerHungUp
dialout [@user] <number> [queueId]     server-initiated (AUTODIAL) dial-out: started, then completed
queues [@user]                         queue status update: notifyQueueStatusUpdate
chat [@user] <customer name>           a customer opens a chat: onChatSessionOpenned
say <chatId> <text>                    the customer writes: onChatSessionMessageReceived
leave <chatId>                         the customer leaves: onChatSessionLeaved
msg [@user] <text>                     text message: sendMessageToElsavelAgent
email [@user] [mailId]                 assigns a queued email: OutboundEmailAssigned
applog [@user] [hours]                 asks for the agent's log: appLogRequest
notify [@user] <id> <text>             custom notification: CustomNotification
quit                                   stops the server
@user picks the agent; without it, the one whose event channel connected last.";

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
            var verb = words.Count > 0 ? words[0].ToLowerInvariant() : string.Empty;
            if (verb == "quit" || verb == "exit") return false;
            lock (_ops)
            {
                try
                {
                    Run(verb, words.Skip(1).ToList());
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
            if (verb == "help" || verb == "sessions" || verb.Length == 0)
            {
                if (verb == "help") Array.ForEach(Help.Split('\n'), l => _log(l.TrimEnd()));
                foreach (var x in verb == "sessions" ? _ops.Sessions.Values : Enumerable.Empty<Session>())
                    _log($"{x.Id} {x.Username}@{x.PhoneExt} {x.Status} ({x.Availability}) '{x.Activity}' channel {_events.IsBound(x.Id)} calls {string.Join(",", _ops.Calls.Where(c => c.Agent == x).Select(c => c.Id + ":" + c.State))}");
                return;
            }
            if (!Help.Contains("\n" + verb + " ")) throw new ArgumentException("unknown command; type help");
            var named = words.Count > 0 && words[0].StartsWith("@");
            var s = named ? _ops.Sessions.Values.FirstOrDefault(x => string.Equals("@" + x.Username, words[0], StringComparison.OrdinalIgnoreCase))
                : _ops.Find(_events.LatestSessionId()) ?? _ops.Sessions.Values.OrderBy(x => x.OpenedUtc).LastOrDefault();
            if (named) words.RemoveAt(0);
            if (s == null) throw new InvalidOperationException("no such signed-in agent");
            string Arg(int i) => i < words.Count ? words[i] : throw new ArgumentException("missing argument; see help");
            string Rest(int from) => Operations.Clean(string.Join(" ", words.Skip(from)));
            int QueueArg(int i) => i < words.Count ? int.Parse(words[i]) : ((string)s.User["Queues"]).Split(';').Select(int.Parse).First(q => (int)_ops.Queue(q)["QueueTypeId"] == 0);

            switch (verb)
            {
                case "call": IncomingCall(s, Arg(0), QueueArg(1), Rest(2)); break;
                case "dialout": ServerDialout(s, Arg(0), QueueArg(1)); break;
                case "hangup":
                    var c = _ops.Calls.LastOrDefault(x => x.Agent == s && x.InProgress && (words.Count == 0 || x.Id == words[0])) ?? throw new InvalidOperationException("no such call in progress");
                    c.State = "ended";
                    _ops.Push(s, new TcpRequest(TcpCommandCode.notifyCallerHungUp, new[] { c.Id }));
                    break;
                case "queues": _ops.Push(s, new TcpNotification(TcpCommandCode.notifyQueueStatusUpdate, new[] { QueueStatusBlock(s) })); break;
                case "chat":
                    var chatId = _ops.NextId("CH");
                    var customer = new[] { string.Empty, Rest(0), Rest(0) };
                    _ops.Chats[chatId] = new List<string[]> { customer, Operations.Participant(s) };
                    _ops.Push(s, new TcpRequest(TcpCommandCode.onChatSessionOpenned, new[] { chatId }.Concat(customer).ToArray()));
                    break;
                case "say": _ops.NotifyChat(Arg(0), TcpCommandCode.onChatSessionMessageReceived, null, Customer(words[0])[1], Rest(1), DateTime.UtcNow.ToString("yyyyMMddHHmmss")); break;
                case "leave":
                    _ops.NotifyChat(Arg(0), TcpCommandCode.onChatSessionLeaved, null, Customer(words[0]));
                    _ops.Chats.Remove(words[0]);
                    break;
                case "msg": _ops.Push(s, new TcpRequest(TcpCommandCode.sendMessageToElsavelAgent, new[] { Rest(0), "Contact centre", string.Empty })); break;
                case "email": AssignEmail(s, words.FirstOrDefault()); break;
                case "applog":
                    var hours = words.Count > 0 ? double.Parse(words[0]) : 1;
                    _ops.Push(s, new TcpRequest(TcpCommandCode.appLogRequest, new[] { _ops.NextId("L"), DateTime.UtcNow.AddHours(-hours).ToString("yyyyMMddHHmmss"), DateTime.UtcNow.ToString("yyyyMMddHHmmss") }));
                    break;
                case "notify": _ops.Push(s, new TcpNotification(TcpCommandCode.CustomNotification, new[] { int.Parse(Arg(0)).ToString(), Rest(1) })); break;
            }
        }

        /// <summary>
        /// Offers a call the way processCallTransferStarted reads it; once the agent accepts, the
        /// call is answered and notifyCallTransferCompleted follows. A transferred call's id
        /// instead of a number offers that call again, with its transfer notes.
        /// </summary>
        void IncomingCall(Session s, string number, int queueId, string name)
        {
            var moved = _ops.FindCall(number) is Call t && t.State == "transferred" ? t : null;
            number = moved?.OrgNumber ?? number;
            var q = _ops.Queue(queueId) ?? throw new ArgumentException($"no queue {queueId}");
            var customer = _ops.Row("Customers", $"PhoneNumber = {Operations.Q(number)} OR MobileNumber = {Operations.Q(number)}");
            var c = new Call
            {
                Id = moved?.Id ?? _ops.NextId("C"), TransferInfo = moved?.TransferInfo, BindingId = _ops.NextId("B"), Inbound = true, Agent = s, OrgNumber = number, DstNumber = (string)q["Dnis"],
                OrgName = name.Length > 0 || customer == null ? name : $"{customer["FirstName"]} {customer["LastName"]}",
                QueueId = queueId, QueueName = (string)q["QueueName"], Record = (bool)q["Record"]
            };
            var waiting = _ops.Waiting(queueId);
            _ops.Calls.Add(c);
            _ops.Push(s, new TcpRequest(TcpCommandCode.notifyCallTransferStarted, new[]
            {
                c.BindingId, s.Id, s.Username, s.PhoneExt, queueId.ToString(), DateTime.UtcNow.ToString("yyyyMMddHHmmss"), c.Id, number, c.DstNumber, c.OrgName,
                string.Empty, string.Empty, c.QueueName, $"{waiting} waiting in {c.QueueName}", string.Empty, string.Empty, Operations.Clean(customer?["Notes"] as string),
                queueId.ToString(), "0", string.Empty, c.Record ? "1" : "0"
            }), r => Answered(c, r, TcpCommandCode.notifyCallTransferCompleted));
        }

        void ServerDialout(Session s, string number, int queueId)
        {
            var q = _ops.Queue(queueId) ?? throw new ArgumentException($"no queue {queueId}");
            var c = new Call
            {
                Id = _ops.NextId("D"), Agent = s, TrnName = "AUTODIAL", DstNumber = number, QueueId = queueId, QueueName = (string)q["QueueName"],
                OrgName = (string)_ops.Data.Tables["Account"].Rows[0]["Name"], OrgNumber = (string)q["Dnis"], Record = (bool)q["Record"]
            };
            _ops.Calls.Add(c);
            _ops.Push(s, new TcpRequest(TcpCommandCode.notifyServerInitiatedCallDialoutStarted,
                new[] { s.Id, c.Id, c.TrnName, number, queueId.ToString(), c.QueueName, c.Record ? "1" : "0", c.OrgName, c.OrgNumber }),
                r => Answered(c, r, TcpCommandCode.notifyServerInitiatedCallDialoutCompleted));
        }

        /// <summary>The agent's answer to an offered call: refused, the call is missed; accepted, it is answered a second later.</summary>
        void Answered(Call c, string[] response, TcpCommandCode completed)
        {
            if (response.FirstOrDefault() == "0")
            {
                _ops.Later(1000, () => _ops.Connect(c, completed));
                return;
            }
            c.State = "missed";
            if (c.Inbound) c.Agent.CallsMissed++;
            _log($"Call {c.Id} refused by {c.Agent.Username}: {string.Join(" ", response)}");
        }

        /// <summary>
        /// One line per queue of the agent, "id,name,type id,longest wait text,longest wait,max
        /// idle,max allowed wait,max wait,type,items waiting,skill;", as processQueueStatusUpdate reads it.
        /// </summary>
        string QueueStatusBlock(Session s) => string.Concat(_ops.Data.Tables["Queues"].Rows.Cast<DataRow>().Where(q => s.InQueue((int)q["QueueId"])).Select(q =>
        {
            var id = (int)q["QueueId"];
            var oldest = _ops.Calls.Where(c => c.QueueId == id && c.State == "ringing").Select(c => c.StartUtc)
                .Concat(_ops.Data.Tables["Emails"].Select($"QueueId = {id} AND State = 'queued'").Select(m => (DateTime)m["ReceivedDateUtc"])).DefaultIfEmpty(DateTime.UtcNow).Min();
            var wait = (int)(DateTime.UtcNow - oldest).TotalSeconds;
            return string.Join(",", id, ((string)q["QueueName"]).Replace(",", " "), q["QueueTypeId"], TimeSpan.FromSeconds(wait), wait, q["MaxPermissibleIdleTime"],
                q["MaxAllowedWaitTime"], q["MaxPermissibleWaitTime"], q["QueueType"], _ops.Waiting(id), q["SkillLevel"]) + ";";
        }));

        string[] Customer(string chatId) => (_ops.Chats.TryGetValue(chatId, out var chat) ? chat.FirstOrDefault(x => x[0].Length == 0) : null) ?? throw new ArgumentException($"no customer chat {chatId}");

        /// <summary>Assigns an email waiting in one of the agent's queues; the agent confirms with CompleteEmailAssignment.</summary>
        void AssignEmail(Session s, string mailId)
        {
            var m = (mailId != null ? _ops.Mail(mailId, "queued") : _ops.Data.Tables["Emails"].Select("State = 'queued'", "ReceivedDateUtc").FirstOrDefault(x => s.InQueue((int)x["QueueId"])))
                ?? throw new InvalidOperationException("no queued email " + mailId);
            m["State"] = "assigned";
            m["Owner"] = s.Username;
            var binding = _ops.NextId("E");
            _ops.EmailBindings[binding] = (string)m["MailId"];
            _ops.Push(s, new TcpRequest(TcpCommandCode.OutboundEmailAssigned, new[] { s.Id, binding, (string)m["MailId"], (string)m["QueueName"], "0" }));
        }
    }
}
