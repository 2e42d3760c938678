namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class ErrorCodeDescriptionInfo {
        
        /// <remarks/>
        public string Description { get; set; }

        /// <remarks/>
        public byte DescriptionFormatId { get; set; }
    }
}
