// Stand-in for the contact-centre server's telephony: a voice call as the server tracks it,
// inbound (routed to an agent) or outbound (dialled out for one).
using System;
using System.Collections.Generic;
using Elsavel.Client.Agent.AgentWebService;

namespace Elsavel.Stubs.VccServer
{
    public class Call
    {
        public string Id, BindingId;
        public bool Inbound;
        public Session Agent;
        public string OrgNumber, OrgName, DstNumber;
        public int QueueId;
        public string QueueName;
        public bool Record;
        /// <summary>ringing, connected, missed, transferred or ended.</summary>
        public string State = "ringing";
        public bool OnHold, Muted, RecordingPaused;
        public TransferInformationData TransferInfo;
        public string TransferredTo;
        public string TrnName = string.Empty;
        public DateTime StartUtc = DateTime.UtcNow;
        public Guid TranscriptionId = Guid.NewGuid();
        /// <summary>Parties added to the call: id, callType (I or O) and number.</summary>
        public readonly List<string[]> Parties = new List<string[]>();

        public bool InProgress => State == "ringing" || State == "connected";
    }
}
