using System;

namespace Elsavel.Client.Agent.Services.CrmConnectors.Http
{
    /// <summary>
    /// One event waiting to be posted: the URL with its query, the optional form body, and how
    /// often and how long to try.
    /// </summary>
    class PendingCrmConnEvent
    {
        public string Url { get; set; }
        public string PostData { get; set; }
        public int MaxAttempts { get; set; }
        public int MsTimeout { get; set; }
        public TimeSpan RetryInterval { get; set; }
    }
}
