namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class CallTrackingSettings {
        
        /// <remarks/>
        public bool IsEnabled { get; set; }

        /// <remarks/>
        public bool IsMandatory { get; set; }

        /// <remarks/>
        public NameValuePair[] Fields { get; set; }
    }
}
