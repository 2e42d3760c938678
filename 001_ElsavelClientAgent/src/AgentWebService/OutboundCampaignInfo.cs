namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class OutboundCampaignInfo {
        
        /// <remarks/>
        public System.Guid Id { get; set; }

        /// <remarks/>
        public string Name { get; set; }
    }
}
