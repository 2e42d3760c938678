namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class SessionInfo {
        
        /// <remarks/>
        public string SessionId { get; set; }

        /// <remarks/>
        public string Username { get; set; }

        /// <remarks/>
        public string PhoneExt { get; set; }

        /// <remarks/>
        public CallTransferStatus InitialCallTransferStatus { get; set; }

        /// <remarks/>
        public bool AllowPasswordReset { get; set; }

        /// <remarks/>
        public bool DisplayQueuesStatus { get; set; }

        /// <remarks/>
        public bool AutoAvailEnabled { get; set; }

        /// <remarks/>
        public int NormalNotSetInterval { get; set; }

        /// <remarks/>
        public int NormalWrapUpInterval { get; set; }

        /// <remarks/>
        public System.DateTime RenewalDateUtc { get; set; }
    }
}
