using System;
using Elsavel.Common;

namespace Elsavel.Client.Agent.DTOs
{
    /// <summary>
    /// One finished dial-out, kept in the outbound call history of the user settings.
    /// </summary>
    [Serializable]
    public class CompletedDialoutInfo
    {
        /// <summary>
        /// Saved with the user settings, so the property names are part of the stored history.
        /// </summary>
        public string DialoutId { get; set; }
        public string SessionId { get; set; }
        public string PhoneExt { get; set; }
        public string ANI { get; set; }
        public string PhoneNumber { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public ErrorCode ErrorCode { get; set; }
    }
}
