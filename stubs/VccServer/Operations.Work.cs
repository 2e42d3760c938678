// Stand-in for the contact-centre server's agent web service: emails (assigned, suspended,
// released, their MIME), customers and their interactions, chats and text messages.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Tcp.Commands;

namespace Elsavel.Stubs.VccServer
{
    public partial class Operations
    {
        /// <summary>Chat id to participants: session id (empty for a customer), user name and full name.</summary>
        public readonly Dictionary<string, List<string[]>> Chats = new Dictionary<string, List<string[]>>();
        public readonly Dictionary<string, string> EmailBindings = new Dictionary<string, string>();
        readonly Dictionary<string, byte[]> _downloads = new Dictionary<string, byte[]>();
        const int ChunkSize = 4096;

        #region Emails

        public DataRow Mail(string mailId, string state = null, Session owner = null)
            => Row("Emails", $"MailId = {Q(mailId)}" + (state == null ? string.Empty : $" AND State = '{state}'") + (owner == null ? string.Empty : $" AND Owner = {Q(owner.Username)}"));

        /// <summary>
        /// The agent's suspended emails, soonest due first, with their classification. CTC
        /// (contact-centre time) is the server's local time.
        /// </summary>
        public DataTable GetSuspendedEmails(object[] p)
        {
            var s = S(p);
            var t = Seed.Table("SuspendedEmails", "MailId|ReceivedDateCtc:date|SuspendedDateCtc:date|SuspendedDateUtc:date|DueDateCtc:date|HdrSubject|HdrFrom|HdrTo|HdrCc|CSenderType|"
                + "CSenderTypeRef1|CSenderTypeRef2|CSenderTypeRef3|CMainSubject|CSubsubject|CSubsubjectDetails|CResolution|CNotes|SuspendedReasonId:byte");
            foreach (var m in Data.Tables["Emails"].Select($"State = 'suspended' AND Owner = {Q(s.Username)}", "DueDateUtc").Take((byte)p[1]))
            {
                var d = Disposition((string)m["MailId"]) ?? new ItemDispositionInformationEx();
                t.Rows.Add(m["MailId"], ((DateTime)m["ReceivedDateUtc"]).ToLocalTime(), ((DateTime)m["SuspendedDateUtc"]).ToLocalTime(), m["SuspendedDateUtc"], ((DateTime)m["DueDateUtc"]).ToLocalTime(),
                    m["Subject"], m["From"], m["To"], m["Cc"], d.CallerType, d.CallerTypeRefNo1, d.CallerTypeRefNo2, d.CallerTypeRefNo3, d.MainSubject, d.SubSubject, d.SubSubjectDetail, d.Resolution, d.Notes, m["SuspendedReasonId"]);
            }
            return t;
        }

        public ErrorCode ResumeEmail(object[] p) => MoveMail(S(p), (string)p[1], "suspended", "assigned", 0);

        public ErrorCode ReleaseAssignedMailToSuspendedEmails(object[] p)
        {
            var m = Mail((string)p[1], "assigned", S(p));
            if (m == null) return ErrorCode.RecordNotFound;
            m["State"] = "suspended";
            m["SuspendedDateUtc"] = DateTime.UtcNow;
            m["DueDateUtc"] = ((DateTime)p[2]).ToUniversalTime();
            m["SuspendedReasonId"] = (byte)0;
            return ErrorCode.Success;
        }

        public ErrorCode ReleaseAssignedMailToArchive(object[] p) => MoveMail(S(p), (string)p[1], "assigned", "archived", 0);

        public ErrorCode ReleaseAssignedMailToQueue(object[] p) => MoveMail(S(p), (string)p[1], "assigned", "queued", (int)p[2]);

        ErrorCode MoveMail(Session s, string mailId, string from, string to, int queueId)
        {
            var m = Mail(mailId, from, s);
            var q = Queue(queueId);
            if (m == null || (queueId > 0 && q == null)) return ErrorCode.RecordNotFound;
            if (queueId > 0)
            {
                m["QueueId"] = q["QueueId"];
                m["QueueName"] = q["QueueName"];
            }
            m["State"] = to;
            if (to != "assigned") m["Owner"] = string.Empty;
            return ErrorCode.Success;
        }

        /// <summary>The agent's answer to an email assignment: 0 keeps it, anything else puts it back in its queue.</summary>
        public ErrorCode CompleteEmailAssignment(object[] p)
        {
            var s = S(p);
            if (!EmailBindings.TryGetValue((string)p[1], out var mailId)) return ErrorCode.RecordNotFound;
            EmailBindings.Remove((string)p[1]);
            return (int)p[2] == 0 ? ErrorCode.Success : MoveMail(s, mailId, "assigned", "queued", 0);
        }

        public MailInfo GetAssignedMailInfoWithoutContent(object[] p) => Mail((string)p[1], "assigned", S(p)) is DataRow m ? new MailInfo
        {
            Id = (string)m["MailId"], QueueId = (int)m["QueueId"], QueueName = (string)m["QueueName"], From = (string)m["From"], Subject = (string)m["Subject"], ReceivedDateUtc = (DateTime)m["ReceivedDateUtc"]
        } : null;

        /// <summary>The MIME of an email assigned to the agent, in chunks of 4 KB.</summary>
        public DocTransferInfo PrepareMimeDownload(object[] p)
        {
            var m = Mail((string)p[1], "assigned", S(p));
            if (m == null) return new DocTransferInfo { ErrorCode = ErrorCode.RecordNotFound };
            var doc = new DocTransferInfo { ErrorCode = ErrorCode.Success, DocId = Guid.NewGuid().ToString(), ChunkSize = ChunkSize };
            _downloads[doc.DocId] = Encoding.UTF8.GetBytes((string)m["Mime"]);
            doc.ChunkCount = (_downloads[doc.DocId].Length + ChunkSize - 1) / ChunkSize;
            return doc;
        }

        public byte[] DownloadMimeChunk(object[] p) => S(p) != null && _downloads.TryGetValue((string)p[1], out var bytes) ? bytes.Skip((int)p[2] * ChunkSize).Take(ChunkSize).ToArray() : null;

        public ErrorCode CompleteMimeDownload(object[] p) => S(p) != null && _downloads.Remove((string)p[1]) ? ErrorCode.Success : ErrorCode.RecordNotFound;

        /// <summary>A task the agent creates: a work item queued like an email, with its MIME and classification.</summary>
        public ErrorCode CreateUserDefinedTask(object[] p)
        {
            var s = S(p);
            var q = Queue((int)p[5]);
            if (q == null && (int)p[5] != -1) return ErrorCode.RecordNotFound;
            var id = NextId("T");
            Data.Tables["Emails"].Rows.Add(id, q?["QueueId"] ?? -1, q?["QueueName"] ?? "Supervisor", s.Username, p[2], string.Empty, p[3], DateTime.UtcNow, "queued", string.Empty,
                DBNull.Value, ((DateTime)p[7]).ToUniversalTime(), (byte)0, Encoding.UTF8.GetString((byte[])p[4] ?? new byte[0]));
            if (p[8] != null) Put(Data.Tables["Dispositions"].Rows.Add(id), p[8]);
            return ErrorCode.Success;
        }

        #endregion

        #region Screen recordings

        readonly Dictionary<Guid, byte> _recordings = new Dictionary<Guid, byte>();

        /// <summary>Ties a recording to a work item the server knows.</summary>
        public ErrorCode RegisterRecording(object[] p)
        {
            S(p);
            var item = (string)p[3];
            if (FindCall(item) == null && Mail(item) == null && !Chats.ContainsKey(item ?? string.Empty)) return ErrorCode.RecordNotFound;
            _recordings[(Guid)p[1]] = 1;
            return ErrorCode.Success;
        }

        public ErrorCode UpdateScreenRecordingState(object[] p)
        {
            if (S(p) == null || !_recordings.ContainsKey((Guid)p[1])) return ErrorCode.RecordNotFound;
            _recordings[(Guid)p[1]] = (byte)p[2];
            return ErrorCode.Success;
        }

        #endregion

        #region Customers

        /// <summary>Customers matching every criterion given; the phone matches the main or mobile number.</summary>
        public CustomerInfo[] FindCustomers(object[] p)
        {
            S(p);
            var filters = new[] { $"(PhoneNumber = {Q((string)p[1])} OR MobileNumber = {Q((string)p[1])})", $"PostalCode = {Q((string)p[2])}", $"EmailAddress = {Q((string)p[3])}" }
                .Where((f, i) => !string.IsNullOrEmpty((string)p[i + 1])).ToList();
            return filters.Count == 0 ? new CustomerInfo[0] : Objs<CustomerInfo>("Customers", string.Join(" AND ", filters));
        }

        public InteractionInfo[] FindCustomerInteractions(object[] p) => S(p) == null ? null : Objs<InteractionInfo>("Interactions", $"CustomerId = '{(Guid)p[1]}'")
            .Where(i => i.CreationDateUtc >= DateTime.UtcNow.AddDays(-(int)p[2])).OrderByDescending(i => i.CreationDateUtc).ToArray();

        DataRow Customer(Guid id) => Row("Customers", $"Id = '{id}'");

        /// <summary>A new customer; a CreatedByUserId of -1 or less stands for the session's agent.</summary>
        public ErrorCode RegisterCustomer(object[] p)
        {
            var s = S(p);
            var c = (CustomerInfo)p[1];
            if (c == null) return ErrorCode.FormatError;
            if (c.Id == Guid.Empty) c.Id = Guid.NewGuid();
            if (Customer(c.Id) != null) return ErrorCode.NameAlreadyInUse;
            c.CreationDateUtc = DateTime.UtcNow;
            if (c.CreatedByUserId <= 0) c.CreatedByUserId = (int)s.User["AgentId"];
            Put(Data.Tables["Customers"].Rows.Add(), c);
            return ErrorCode.Success;
        }

        public ErrorCode UpdateCustomer(object[] p)
        {
            var row = S(p) != null && p[1] is CustomerInfo c ? Customer(c.Id) : null;
            if (row == null) return ErrorCode.RecordNotFound;
            Put(row, p[1], "CreationDateUtc", "CreatedByUserId");
            return ErrorCode.Success;
        }

        /// <summary>The source's interactions move to the target, which keeps its own fields and takes the source's where it has none.</summary>
        public ErrorCode MergeCustomers(object[] p)
        {
            S(p);
            DataRow source = Customer((Guid)p[1]), target = Customer((Guid)p[2]);
            if (source == null || target == null || source == target) return ErrorCode.RecordNotFound;
            foreach (DataColumn col in target.Table.Columns)
                if (target[col] == DBNull.Value || target[col] as string == string.Empty) target[col] = source[col];
            foreach (var i in Data.Tables["Interactions"].Select($"CustomerId = '{(Guid)p[1]}'")) i["CustomerId"] = target["Id"];
            source.Table.Rows.Remove(source);
            return ErrorCode.Success;
        }

        public ErrorCode RegisterCustomerInteraction(object[] p)
        {
            S(p);
            var i = (InteractionInfo)p[1];
            if (i == null || Customer(i.CustomerId) == null) return ErrorCode.RecordNotFound;
            if (i.Id == Guid.Empty) i.Id = Guid.NewGuid();
            if (i.CreationDateUtc == DateTime.MinValue) i.CreationDateUtc = DateTime.UtcNow;
            Put(Data.Tables["Interactions"].Rows.Add(), i);
            return ErrorCode.Success;
        }

        #endregion

        #region Chats and text messages

        public static string[] Participant(Session s) => new[] { s.Id, s.Username, s.FullName };

        /// <summary>Tells the chat's agents, but one, with an onChatSession* event: chat id, then the parameters given.</summary>
        public void NotifyChat(string chatId, TcpCommandCode code, string exceptSessionId, params string[] parameters)
        {
            foreach (var other in Chats[chatId].Select(x => Find(x[0])).Where(x => x != null && x.Id != exceptSessionId))
                Push(other, new TcpRequest(code, new[] { chatId }.Concat(parameters).ToArray()));
        }

        public OpenChatSessionResponse OpenChatSession(object[] p) => OpenChat(S(p), new[] { (string)p[1] });

        public OpenChatSessionResponse OpenChatConference(object[] p) => OpenChat(S(p), (string[])p[1] ?? new string[0]);

        /// <summary>A chat between agents; the invited ones are told with onChatSessionOpenned.</summary>
        OpenChatSessionResponse OpenChat(Session s, string[] others)
        {
            var invited = others.Select(Find).ToList();
            if (invited.Count == 0 || invited.Contains(null)) return new OpenChatSessionResponse { ErrorCode = ErrorCode.SessionIsInvalid };
            var chatId = NextId("CH");
            Chats[chatId] = new[] { s }.Concat(invited).Select(Participant).ToList();
            NotifyChat(chatId, TcpCommandCode.onChatSessionOpenned, s.Id, Participant(s));
            return new OpenChatSessionResponse { ErrorCode = ErrorCode.Success, ChatId = chatId };
        }

        /// <summary>Every chat going on, for the agent to join.</summary>
        public GetActiveChatSessionsResponse GetActiveChatSessions(object[] p) => S(p) == null ? null : new GetActiveChatSessionsResponse { ErrorCode = ErrorCode.Success, ChatIds = Chats.Keys.ToArray() };

        public JoinChatSessionResponse JoinChatSession(object[] p)
        {
            var s = S(p);
            if (!Chats.TryGetValue((string)p[1], out var chat)) return new JoinChatSessionResponse { ErrorCode = ErrorCode.RecordNotFound };
            if (!chat.Any(x => x[0] == s.Id)) chat.Add(Participant(s));
            if ((bool)p[2]) NotifyChat((string)p[1], TcpCommandCode.onChatSessionJoinned, s.Id, Participant(s));
            return new JoinChatSessionResponse { ErrorCode = ErrorCode.Success, Participants = GetChatSessionParticipants(p) };
        }

        public ChatParticipantInfo[] GetChatSessionParticipants(object[] p) => S(p) != null && Chats.TryGetValue((string)p[1], out var chat)
            ? chat.Select(x => new ChatParticipantInfo { SessionId = x[0], Username = x[1], FullName = x[2] }).ToArray() : null;

        /// <summary>Passes a message on to the chat's other agents; the customer's side is the console.</summary>
        public ErrorCode SendChatMessage(object[] p)
        {
            var s = S(p);
            var message = (ChatMessage)p[2];
            if (!Chats.TryGetValue((string)p[1], out var chat) || !chat.Any(x => x[0] == s.Id) || message == null) return ErrorCode.RecordNotFound;
            var sender = message.Sender ?? s.Username;
            var sent = message.SentDateUtc == DateTime.MinValue ? DateTime.UtcNow : message.SentDateUtc;
            NotifyChat((string)p[1], TcpCommandCode.onChatSessionMessageReceived, s.Id, Clean(sender), Clean(message.Text), sent.ToString("yyyyMMddHHmmss"));
            if (chat.Any(x => x[0].Length == 0)) _log($"Chat {p[1]} to customer: {sender}: {message.Text}");
            return ErrorCode.Success;
        }

        public ErrorCode ExitChatSession(object[] p)
        {
            var s = S(p);
            if (!Chats.TryGetValue((string)p[2], out var chat) || chat.RemoveAll(x => x[0] == s.Id) == 0) return ErrorCode.RecordNotFound;
            NotifyChat((string)p[2], TcpCommandCode.onChatSessionLeaved, s.Id, Participant(s));
            if (!chat.Any(x => x[0].Length > 0)) Chats.Remove((string)p[2]);
            return ErrorCode.Success;
        }

        /// <summary>Recipients are session ids (or user names) separated by ';' or ','.</summary>
        public ErrorCode BroadcastTextMessage(object[] p)
        {
            var s = S(p);
            var recipients = ((string)p[2] ?? string.Empty).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(r => Find(r.Trim()) ?? Sessions.Values.FirstOrDefault(x => string.Equals(x.Username, r.Trim(), StringComparison.OrdinalIgnoreCase))).ToList();
            if (recipients.Count == 0 || recipients.Contains(null)) return ErrorCode.RecordNotFound;
            foreach (var r in recipients)
                Push(r, new TcpRequest(TcpCommandCode.sendMessageToElsavelAgent, new[] { Clean((string)p[3]), Clean(s.FullName), s.Id }));
            return ErrorCode.Success;
        }

        #endregion
    }
}
