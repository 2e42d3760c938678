namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class GetRecentCallsWithTranscriptSummaryResponse {
        
        /// <remarks/>
        public ErrorCode ErrorCode { get; set; }

        /// <remarks/>
        public SummaryListingInfo[] CallsWithSummary { get; set; }
    }
}
