namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class MailInfo {
        
        /// <remarks/>
        public string Id { get; set; }

        /// <remarks/>
        public int QueueId { get; set; }

        /// <remarks/>
        public string QueueName { get; set; }

        /// <remarks/>
        public string From { get; set; }

        /// <remarks/>
        public string Subject { get; set; }

        /// <remarks/>
        public System.DateTime ReceivedDateUtc { get; set; }

        /// <remarks/>
        public string Content { get; set; }
    }
}
