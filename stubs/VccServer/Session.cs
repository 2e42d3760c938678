// Stand-in for the contact-centre server's record of a signed-in agent: the session an
// OpenSession call opens, with its status and the day's counters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Elsavel.Client.Agent.AgentWebService;

namespace Elsavel.Stubs.VccServer
{
    public class Session
    {
        public string Id = Guid.NewGuid().ToString();
        public DataRow User;
        public string PhoneExt;
        public bool IsSysAdmin;
        public DateTime OpenedUtc = DateTime.UtcNow, LastAccessUtc = DateTime.UtcNow, RenewalDateUtc;
        public CallTransferStatus Status = CallTransferStatus.NotSet;
        public byte Availability;
        public string Activity = string.Empty;
        public DateTime StatusSinceUtc = DateTime.UtcNow;
        public bool LsmStarted;
        public int CallsHandled, CallsMissed, Transfers, Breaks;
        public readonly Dictionary<string, double> Seconds = new Dictionary<string, double>();

        public string Username => (string)User["Username"];
        public string FullName => (string)User["FullName"];

        public bool InQueue(int queueId) => ((string)User["Queues"]).Split(';').Contains(queueId.ToString());

        /// <summary>
        /// Books the time spent in the current status to its statistics column, then switches.
        /// </summary>
        public void SetStatus(CallTransferStatus status, byte availability, string activity)
        {
            var now = DateTime.UtcNow;
            var column = StatsColumn(Status);
            Seconds.TryGetValue(column, out var total);
            Seconds[column] = total + (now - StatusSinceUtc).TotalSeconds;
            if (status == CallTransferStatus.BusyOnBreak && Status != status) Breaks++;
            Status = status;
            Availability = availability;
            Activity = activity ?? string.Empty;
            StatusSinceUtc = now;
        }

        /// <summary>Seconds in the given statistics column, the current status included.</summary>
        public int SecondsIn(string column)
        {
            Seconds.TryGetValue(column, out var total);
            if (StatsColumn(Status) == column) total += (DateTime.UtcNow - StatusSinceUtc).TotalSeconds;
            return (int)total;
        }

        public static string StatsColumn(CallTransferStatus status)
        {
            switch (status)
            {
                case CallTransferStatus.NotSet: return "TotalSecondsNotSet";
                case CallTransferStatus.Available:
                case CallTransferStatus.AcceptInternalCalls: return "TotalSecondsAvailable";
                case CallTransferStatus.BusyOnCall: return "TotalSecondsOnCall";
                case CallTransferStatus.BusyWrappingUp:
                case CallTransferStatus.BusyAfterCallWork: return "TotalSecondsWrappingUp";
                case CallTransferStatus.BusyOnBreak: return "TotalSecondsOnBreak";
                case CallTransferStatus.BusyDialingOut: return "TotalSecondsDialingOut";
                default: return "TotalSecondsBusy";
            }
        }
    }
}
