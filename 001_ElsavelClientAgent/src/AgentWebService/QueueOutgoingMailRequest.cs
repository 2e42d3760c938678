namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class QueueOutgoingMailRequest {
        
        /// <remarks/>
        public string DocId { get; set; }

        /// <remarks/>
        public MailAction Action { get; set; }

        /// <remarks/>
        public short Priority { get; set; }

        /// <remarks/>
        public string SourceMailId { get; set; }

        /// <remarks/>
        public int QueueId { get; set; }
    }
}
