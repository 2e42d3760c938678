namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class SummaryListingInfo {
        
        /// <remarks/>
        public System.Guid TranscriptionId { get; set; }

        /// <remarks/>
        public string CallId { get; set; }

        /// <remarks/>
        public System.DateTime CallDateUtc { get; set; }

        /// <remarks/>
        public bool IsSummaryAvailable { get; set; }
    }
}
