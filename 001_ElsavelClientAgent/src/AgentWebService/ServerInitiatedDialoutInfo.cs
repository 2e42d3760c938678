namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class ServerInitiatedDialoutInfo {
        
        /// <remarks/>
        public string Destination { get; set; }

        /// <remarks/>
        public string TrnName { get; set; }

        /// <remarks/>
        public string ExtraInfo { get; set; }

        /// <remarks/>
        public OutboundPhoneCallScreenPopInfo OutboundPhoneCallScreenPopInfo { get; set; }
    }
}
