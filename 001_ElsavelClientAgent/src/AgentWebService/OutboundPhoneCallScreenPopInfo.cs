namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class OutboundPhoneCallScreenPopInfo {
        
        /// <remarks/>
        public string CRMType { get; set; }

        /// <remarks/>
        public string CRMShell { get; set; }
    }
}
