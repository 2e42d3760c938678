namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class QueueOutgoingMailResponse {
        
        /// <remarks/>
        public ErrorCode ErrorCode { get; set; }

        /// <remarks/>
        public string MailId { get; set; }
    }
}
