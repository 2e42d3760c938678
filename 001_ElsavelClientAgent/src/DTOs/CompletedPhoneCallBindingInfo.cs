using System;
using Elsavel.Common;

namespace Elsavel.Client.Agent.DTOs
{
    /// <summary>
    /// One finished inbound call binding, kept in the inbound call history of the user settings.
    /// </summary>
    [Serializable]
    public class CompletedPhoneCallBindingInfo
    {
        /// <summary>
        /// Saved with the user settings, so the property names are part of the stored history. Keep
        /// them and their types stable.
        /// </summary>
        public string BindingId { get; set; }
        public string SessionId { get; set; }
        public string PhoneExt { get; set; }
        public string CallId { get; set; }
        public string ANI { get; set; }
        public string CallerId { get; set; }
        public string DNIS { get; set; }
        public string ServiceType { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public ErrorCode ErrorCode { get; set; }
    }
}
