namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class CallTrackingInformation {
        
        /// <remarks/>
        public string ItemId { get; set; }

        /// <remarks/>
        public NameValuePair[] Fields { get; set; }
    }
}
