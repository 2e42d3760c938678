// Stand-in for the contact-centre server's agent web service: voice calls, dial-outs, transfers,
// three-way calls, classification (dispositions) and preferred-agent routing.
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Tcp.Commands;

namespace Elsavel.Stubs.VccServer
{
    public partial class Operations
    {
        #region Calls

        public Call FindCall(string callId) => Calls.LastOrDefault(c => string.Equals(c.Id, callId, StringComparison.OrdinalIgnoreCase));

        /// <summary>The session's call in progress (its latest one when no id is given).</summary>
        Call ActiveCall(Session s, string callId = null) => Calls.LastOrDefault(c => c.Agent == s && c.InProgress && (callId == null || string.Equals(c.Id, callId, StringComparison.OrdinalIgnoreCase)));

        public ErrorCode GetPhoneCallBindingResult(object[] p)
        {
            S(p);
            var state = Calls.LastOrDefault(x => x.BindingId == (string)p[1])?.State;
            return state == "ringing" ? ErrorCode.Timeout : state == "missed" ? ErrorCode.AgentRingNoAnswer
                : state == "connected" || state == "transferred" ? ErrorCode.Success : ErrorCode.CallerHungUpOrInvalidCallId;
        }

        public bool IsInboundVoiceCallInProgress(object[] p) => ActiveCall(S(p), (string)p[1])?.Inbound == true;

        public bool IsOutboundVoiceCallInProgress(object[] p) => ActiveCall(S(p), (string)p[1])?.Inbound == false;

        public VoiceQueueSettings GetVoiceQueueSettings(object[] p) => S(p) == null ? null : Obj<VoiceQueueSettings>(Queue((int)p[1]));

        /// <summary>Recorded calls only, under the account's recording address.</summary>
        public string GetVoiceRecordingUrl(object[] p) => S(p) != null && FindCall((string)p[1]) is Call c && c.Record ? string.Format((string)Account["RecordingUrl"], c.Id) : string.Empty;

        /// <summary>Sets hold, mute or recording pause of the agent's call in progress.</summary>
        ErrorCode CallState(object[] p, Action<Call> change, bool recorded = false)
        {
            var c = ActiveCall(S(p), (string)p[1]);
            if (c == null || (recorded && !c.Record)) return c == null ? ErrorCode.CallerHungUpOrInvalidCallId : ErrorCode.OperationIsDisabled;
            change(c);
            return ErrorCode.Success;
        }

        public ErrorCode SetPhoneCallOnHold(object[] p) => CallState(p, c => c.OnHold = (bool)p[2]);

        public ErrorCode TogglePhoneCallMuteMode(object[] p) => CallState(p, c => c.Muted = (bool)p[2]);

        public ErrorCode PauseInboundCallRecording(object[] p) => CallState(p, c => c.RecordingPaused = true, true);

        public ErrorCode ContinueInboundCallRecording(object[] p) => CallState(p, c => c.RecordingPaused = false, true);

        public ErrorCode PauseOutboundCallRecording(object[] p) => PauseInboundCallRecording(p);

        public ErrorCode ContinueOutboundCallRecording(object[] p) => ContinueInboundCallRecording(p);

        /// <summary>The telephony hangs the call up and tells the agent, as for the other party.</summary>
        public ErrorCode EndActivePhoneCall(object[] p) => CallState(p, c =>
        {
            c.State = "ended";
            Later(300, () => Push(c.Agent, new TcpRequest(TcpCommandCode.notifyCallerHungUp, new[] { c.Id })));
        });

        /// <summary>Notes for the agent a call is transferred to.</summary>
        public ErrorCode SetInboundCallTransferInformation(object[] p) => CallState(p, c => c.TransferInfo = (TransferInformationData)p[2]);

        public ErrorCode SetOutboundCallTransferInformation(object[] p) => SetInboundCallTransferInformation(p);

        public TransferInformationData GetInboundCallTransferInformation(object[] p) => S(p) != null ? FindCall((string)p[1])?.TransferInfo : null;

        /// <summary>
        /// Records the dial-out under the agent's request id and reports it as the telephony
        /// would: started, then, once the agent took it, answered.
        /// </summary>
        public ErrorCode DialoutWithCLID(object[] p)
        {
            var s = S(p);
            string requestId = (string)p[1], number = (string)p[3];
            if (string.IsNullOrWhiteSpace(number) || !number.Any(char.IsDigit) && !(number.Length > 1 && number[0] == '$' && number.EndsWith("$"))) return ErrorCode.FormatError; // $...$: a system dial string, e.g. the outbound agent message
            if (ActiveCall(s) != null) return ErrorCode.LineIsBusy;
            var c = new Call { Id = requestId, Agent = s, DstNumber = number, OrgName = (string)p[4], OrgNumber = (string)p[5], QueueName = string.Empty, Record = (bool)Queue(0)["Record"] };
            Calls.Add(c);
            Later(300, () => Push(s, new TcpRequest(TcpCommandCode.notifyUserInitiatedCallDialoutStarted,
                new[] { requestId, c.Id, (string)p[2] ?? string.Empty, number, "0", string.Empty, c.Record ? "1" : "0" }), r =>
                {
                    if (r.FirstOrDefault() != "0") c.State = "missed";
                    else Later(1000, () => Connect(c, TcpCommandCode.notifyUserInitiatedCallDialoutCompleted));
                }));
            return ErrorCode.Success;
        }

        public void Connect(Call c, TcpCommandCode completed)
        {
            if (c.State != "ringing") return;
            c.State = "connected";
            if (c.Inbound) c.Agent.CallsHandled++;
            Push(c.Agent, new TcpRequest(completed, new[] { "0", c.Id }));
        }

        public ServerInitiatedDialoutInfo GetServerInitiatedDialoutInfo(object[] p)
        {
            var c = FindCall((string)p[1]);
            return c == null || c.Inbound || c.Agent != S(p) ? null
                : new ServerInitiatedDialoutInfo { Destination = c.DstNumber, TrnName = c.TrnName, ExtraInfo = $"qname={c.QueueName};qid={c.QueueId};cid={c.OrgNumber}" };
        }

        #endregion

        #region Transfers and three-way calls

        public ErrorCode ForwardInboundCallToThirdPartyWithCLID(object[] p) => Forward(S(p), (string)p[1], true, (string)p[2], (CallTransferMode)p[3]);

        public ErrorCode ForwardOutboundCallToThirdPartyWithCLID(object[] p) => Forward(S(p), (string)p[1], false, (string)p[2], (CallTransferMode)p[3]);

        public ErrorCode ForwardInboundCallToQueue(object[] p) => Forward(S(p), (string)p[1], true, Target("Queues", $"QueueId = {(int)p[2]} AND QueueTypeId = 0", "QueueName"), CallTransferMode.Blind);

        public ErrorCode ForwardOutboundCallToQueue(object[] p) => Forward(S(p), (string)p[1], false, Target("Queues", $"QueueId = {(int)p[2]} AND QueueTypeId = 0", "QueueName"), CallTransferMode.Blind);

        public ErrorCode ForwardInboundCallToSurveyIVR(object[] p) => Forward(S(p), (string)p[1], true, Target("SurveyIvrs", $"Value = {Q((string)p[2])}", "Name"), CallTransferMode.Blind);

        public ErrorCode ForwardOutboundCallToSurveyIVR(object[] p) => Forward(S(p), (string)p[1], false, Target("SurveyIvrs", $"Value = {Q((string)p[2])}", "Name"), CallTransferMode.Blind);

        public ErrorCode ForwardInboundCallToSecondLevelIVR(object[] p) => Forward(S(p), (string)p[1], true, Ivr((int)p[2]), CallTransferMode.Blind);

        public ErrorCode ForwardOutboundCallToSecondLevelIVR(object[] p) => Forward(S(p), (string)p[1], false, Ivr((int)p[2]), CallTransferMode.Blind);

        /// <summary>The caller visits the IVR and comes back to the agent: the call stays connected.</summary>
        public ErrorCode ForwardInboundCallToSecondLevelIVRForDataCollection(object[] p) => Forward(S(p), (string)p[1], true, Ivr((int)p[2]), CallTransferMode.ControlledStart);

        public ErrorCode ForwardOutboundCallToSecondLevelIVRForDataCollection(object[] p) => Forward(S(p), (string)p[1], false, Ivr((int)p[2]), CallTransferMode.ControlledStart);

        string Target(string table, string filter, string column) => Row(table, filter)?[column].ToString();

        string Ivr(int ivrId) => Target("SecondLevelIvrs", $"IvrId = {ivrId}", "IvrName");

        /// <summary>
        /// A blind transfer, or the completion of a controlled one, takes the call away from the
        /// agent, whose leg is hung up with a TCP event. A controlled start adds the destination
        /// as a party until it is completed or aborted.
        /// </summary>
        ErrorCode Forward(Session s, string callId, bool inbound, string destination, CallTransferMode mode)
        {
            var c = ActiveCall(s, callId);
            if (c == null || c.Inbound != inbound || c.State != "connected") return ErrorCode.CallerHungUpOrInvalidCallId;
            if (string.IsNullOrWhiteSpace(destination)) return ErrorCode.RecordNotFound;
            if (mode == CallTransferMode.ControlledStart) c.Parties.Add(new[] { NextId("P"), "O", destination });
            if (mode == CallTransferMode.ControlledAbort) c.Parties.RemoveAll(x => x[2] == destination);
            if (mode == CallTransferMode.ControlledStart || mode == CallTransferMode.ControlledAbort) return ErrorCode.Success;
            c.State = "transferred";
            c.TransferredTo = destination;
            s.Transfers++;
            _log($"Call {c.Id} transferred to {destination} ({mode})");
            Later(500, () => Push(s, new TcpRequest(TcpCommandCode.notifyCallerHungUp, new[] { c.Id })));
            return ErrorCode.Success;
        }

        public ErrorCode Prepare3WayCallingWithCLID(object[] p) => AddParty(S(p), (string)p[1]);

        public ErrorCode PrepareSecondLevelIvr3WayCallingWithCLID(object[] p) => AddParty(S(p), Ivr((int)p[1]));

        ErrorCode AddParty(Session s, string number)
        {
            var c = ActiveCall(s);
            if (c == null || c.State != "connected") return ErrorCode.CallerHungUpOrInvalidCallId;
            if (string.IsNullOrWhiteSpace(number)) return ErrorCode.RecordNotFound;
            c.Parties.Add(new[] { NextId("P"), "O", number });
            return ErrorCode.Success;
        }

        /// <summary>A declined three-way call drops the party added last.</summary>
        public ErrorCode Complete3WayCalling(object[] p)
        {
            var c = ActiveCall(S(p));
            if (c == null || c.Parties.Count == 0) return ErrorCode.CallerHungUpOrInvalidCallId;
            if (!(bool)p[1]) c.Parties.RemoveAt(c.Parties.Count - 1);
            return ErrorCode.Success;
        }

        public ErrorCode RemoveMemberFromConfCall(object[] p) => ActiveCall(S(p))?.Parties.RemoveAll(x => x[0] == (string)p[1]) > 0 ? ErrorCode.Success : ErrorCode.RecordNotFound;

        /// <summary>The call's members as &lt;members&gt;&lt;member id callType orgNumber orgName dstNumber/&gt;...</summary>
        public string GetConfCallMembers(object[] p)
        {
            var c = ActiveCall(S(p));
            if (c == null) return string.Empty;
            var members = new XElement("members", new XElement("member", new XAttribute("id", c.Id), new XAttribute("callType", c.Inbound ? "I" : "O"),
                new XAttribute("orgNumber", c.OrgNumber ?? string.Empty), new XAttribute("orgName", c.OrgName ?? string.Empty), new XAttribute("dstNumber", c.DstNumber ?? string.Empty)));
            foreach (var party in c.Parties)
                members.Add(new XElement("member", new XAttribute("id", party[0]), new XAttribute("callType", party[1]), new XAttribute("dstNumber", party[2])));
            return members.ToString(SaveOptions.DisableFormatting);
        }

        public ErrorCode UpdateInboundControlledTransferAudioPath(object[] p) => ActiveCall(S(p), (string)p[2]) != null ? ErrorCode.Success : ErrorCode.CallerHungUpOrInvalidCallId;

        public ErrorCode UpdateOutboundControlledTransferAudioPath(object[] p) => UpdateInboundControlledTransferAudioPath(p);

        public ErrorCode Update3WayCallingAudioPath(object[] p) => ActiveCall(S(p)) != null ? ErrorCode.Success : ErrorCode.CallerHungUpOrInvalidCallId;

        public TransferInformationTemplate GetClientTransferInformationTemplate(object[] p) => S(p) == null ? null : new TransferInformationTemplate
        {
            DataEntryMode = (DataEntryMode)Enum.Parse(typeof(DataEntryMode), (string)Account["TransferDataEntryMode"]),
            Fields = Objs<TransferInformationFieldDefinition>("TransferTemplate", string.Empty)
        };

        #endregion

        #region Dispositions

        static readonly string[] DispositionKinds = { "CallerTypes:CallerTypeId", "MainSubjects:MainSubjectId", "SubSubjects:SubsubjectId|MainSubjectId", "SubSubjectDetails:SubsubjectDetailId|SubSubjectId", "Resolutions:ResolutionId", "FlagReasonsForSupervisor:FlaggingReasonId", "FlagReasonsForElsavel:FlaggingReasonId" };

        /// <summary>The classification tables of a team (T1) or a queue (Q1), as the classification form reads them.</summary>
        DataSet DispositionSettings(string scope)
        {
            var ds = new DataSet("ItemDispositionSettings");
            foreach (var kind in DispositionKinds.Select(k => k.Split(':')))
            {
                var t = Seed.Table(kind[0], kind[1] + "|Description|NotesRequired:byte|AutoFlagToSupervisor:bool|FieldsFlags:int|SubSubjectRequired:byte|SubSubjectDetailRequired:byte|"
                    + "ActiveForIncomingVoiceCalls:int|ActiveForOutgoingVoiceCalls:int|ActiveForIncomingChatSessions:int|ActiveForIncomingEmails:int");
                ds.Tables.Add(t);
                foreach (var r in Data.Tables["DispositionSettings"].Select($"Kind = '{kind[0]}' AND Scope = {Q(scope)}"))
                    t.Rows.Add(new[] { r["Id"] }.Concat(kind[1].Contains("|") ? new[] { r["ParentId"] } : new object[0])
                        .Concat(new[] { r["Description"], r["NotesRequired"], r["AutoFlagToSupervisor"], r["FieldsFlags"], r["Required"], r["Required"] })
                        .Concat("IOCE".Select(x => (object)(((string)r["Media"]).IndexOf(x) >= 0 ? 1 : 0))).ToArray());
            }
            return ds;
        }

        /// <summary>Team -1 is the agent's own team.</summary>
        public DataSet GetItemDispSettingsByTeam(object[] p) => DispositionSettings("T" + ((int)p[1] < 0 ? S(p).User["TeamId"] : p[1]));

        public DataSet GetItemDispSettingsByQueue(object[] p) => S(p) == null ? null : DispositionSettings("Q" + (int)p[1]);

        public DataSet GetItemDispSettingsByQueueName(object[] p) => S(p) == null ? null : DispositionSettings("Q" + Row("Queues", $"QueueName = {Q((string)p[1])}")?["QueueId"]);

        /// <summary>Stores the classification of a known work item (call, email, chat or seeded interaction).</summary>
        ErrorCode SaveDisposition(object[] p)
        {
            S(p);
            string itemId = (string)p[1];
            var known = FindCall(itemId) != null || Mail(itemId) != null || Chats.ContainsKey(itemId ?? string.Empty) || Row("Interactions", $"WorkItemId = {Q(itemId)}") != null;
            if (!known || p[2] == null) return ErrorCode.RecordNotFound;
            Put(Row("Dispositions", $"ItemId = {Q(itemId)}") ?? Data.Tables["Dispositions"].Rows.Add(itemId), p[2]);
            return ErrorCode.Success;
        }

        ItemDispositionInformationEx Disposition(string itemId) => Obj<ItemDispositionInformationEx>(Row("Dispositions", $"ItemId = {Q(itemId)}"));

        public ErrorCode UpdateInboundCallDispositionEx(object[] p) => SaveDisposition(p);

        public ErrorCode UpdateOutboundCallDispositionEx(object[] p) => SaveDisposition(p);

        public ErrorCode UpdateInboundMailDisposition(object[] p) => SaveDisposition(p);

        public ItemDispositionInformationEx GetInboundCallDispositionEx(object[] p) => S(p) == null ? null : Disposition((string)p[1]);

        public ItemDispositionInformationEx GetOutboundCallDispositionEx(object[] p) => GetInboundCallDispositionEx(p);

        public ItemDispositionInformation GetInboundMailDisposition(object[] p) => GetInboundCallDispositionEx(p);

        public ItemDispositionInformationEx GetArchivedInboundCallDisposition(object[] p) => GetInboundCallDispositionEx(p);

        public ItemDispositionInformationEx GetArchivedOutboundCallDisposition(object[] p) => GetInboundCallDispositionEx(p);

        public ItemDispositionInformationEx GetArchivedInboundMailDisposition(object[] p) => GetInboundCallDispositionEx(p);

        public ItemDispositionInformationEx GetArchivedInboundChatSessionDisposition(object[] p) => GetInboundCallDispositionEx(p);

        #endregion

        #region Preferred agent routing and previous-call summaries

        /// <summary>The routing entry kept for the caller's number, while it has not expired.</summary>
        public PreferredAgentRoutingInfo GetPreferredAgentRoutingInfoForIncomingCall(object[] p) => S(p) != null && FindCall((string)p[1]) is Call c
            ? Objs<PreferredAgentRoutingInfo>("PreferredAgentRouting", $"UserPhoneNumber = {Q(c.OrgNumber)}").FirstOrDefault(x => x.ExpiryDateUTC > DateTime.UtcNow) : null;

        public DataTable GetPreferredAgentsListing(object[] p)
        {
            S(p);
            var t = Seed.Table("PreferredAgents", "AgentId:int|Username|FullName");
            foreach (DataRow u in Data.Tables["Users"].Rows) t.Rows.Add(u["AgentId"], u["Username"], u["FullName"]);
            return t;
        }

        /// <summary>Keeps the caller's preferred agent, one entry per caller number.</summary>
        public ErrorCode UpdatePreferredAgentInfo(object[] p)
        {
            var s = S(p);
            var info = (PreferredAgentRoutingInfo)p[1];
            if (!(bool)Data.Tables["PreferredAgentSettings"].Rows[0]["IsEnabled"]) return ErrorCode.OperationIsDisabled;
            if (string.IsNullOrEmpty(info?.UserPhoneNumber)) return ErrorCode.FormatError;
            if (info.PreferredAgentId > 0 && Row("Users", $"AgentId = {info.PreferredAgentId}") == null) return ErrorCode.RecordNotFound;
            if (info.PreferredAgentId == 0) info.PreferredAgentId = (int)s.User["AgentId"]; // 0: the agent asking
            Put(Row("PreferredAgentRouting", $"UserPhoneNumber = {Q(info.UserPhoneNumber)}") ?? Data.Tables["PreferredAgentRouting"].Rows.Add(), info);
            return ErrorCode.Success;
        }

        /// <summary>The caller's earlier calls; a summary exists where the call was classified with notes.</summary>
        public GetRecentCallsWithTranscriptSummaryResponse GetRecentCallsWithTranscriptSummaryFromInboundCall(object[] p)
        {
            S(p);
            var c = FindCall((string)p[1]);
            return c == null ? new GetRecentCallsWithTranscriptSummaryResponse { ErrorCode = ErrorCode.RecordNotFound } : new GetRecentCallsWithTranscriptSummaryResponse
            {
                ErrorCode = ErrorCode.Success,
                CallsWithSummary = Calls.Where(x => x != c && x.OrgNumber == c.OrgNumber && x.StartUtc <= c.StartUtc).OrderByDescending(x => x.StartUtc)
                    .Select(x => new SummaryListingInfo { TranscriptionId = x.TranscriptionId, CallId = x.Id, CallDateUtc = x.StartUtc, IsSummaryAvailable = !string.IsNullOrEmpty(Disposition(x.Id)?.Notes) }).ToArray()
            };
        }

        public GetTranscriptionSummaryResponse GetTranscriptSummary(object[] p)
        {
            S(p);
            var c = Calls.FirstOrDefault(x => x.TranscriptionId == (Guid)p[1]);
            var d = c == null ? null : Disposition(c.Id);
            return string.IsNullOrEmpty(d?.Notes) ? new GetTranscriptionSummaryResponse { ErrorCode = ErrorCode.RecordNotFound }
                : new GetTranscriptionSummaryResponse { ErrorCode = ErrorCode.Success, PlainTextSummary = $"{d.MainSubject} {d.SubSubject}: {d.Notes}".Trim() };
        }

        #endregion
    }
}
