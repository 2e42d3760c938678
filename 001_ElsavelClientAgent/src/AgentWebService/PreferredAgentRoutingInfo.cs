namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class PreferredAgentRoutingInfo {
        
        /// <remarks/>
        public string UserPhoneNumber { get; set; }

        /// <remarks/>
        public string UserRefNo { get; set; }

        /// <remarks/>
        public int PreferredAgentId { get; set; }

        /// <remarks/>
        public int PreferredLanguageId { get; set; }

        /// <remarks/>
        public int EntryQueueId { get; set; }

        /// <remarks/>
        public string AgentNotes { get; set; }

        /// <remarks/>
        public System.DateTime CreationDateUTC { get; set; }

        /// <remarks/>
        public System.DateTime ExpiryDateUTC { get; set; }
    }
}
