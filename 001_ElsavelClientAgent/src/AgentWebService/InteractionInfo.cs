namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class InteractionInfo {
        
        /// <remarks/>
        public System.Guid Id { get; set; }

        /// <remarks/>
        public System.Guid CustomerId { get; set; }

        /// <remarks/>
        public System.DateTime CreationDateUtc { get; set; }

        /// <remarks/>
        public string WorkItemId { get; set; }

        /// <remarks/>
        public WorkItemType WorkItemTypeId { get; set; }

        /// <remarks/>
        public int QueueId { get; set; }

        /// <remarks/>
        public string QueueName { get; set; }
    }
}
