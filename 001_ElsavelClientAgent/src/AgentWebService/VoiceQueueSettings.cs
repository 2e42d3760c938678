namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class VoiceQueueSettings {
        
        /// <remarks/>
        public int QueueId { get; set; }

        /// <remarks/>
        public string QueueName { get; set; }

        /// <remarks/>
        public int SecsOnHoldThreshold { get; set; }

        /// <remarks/>
        public bool ACWStatusTransitionEnabled { get; set; }

        /// <remarks/>
        public int ACWNormalInterval { get; set; }

        /// <remarks/>
        public int ACWWrapupInterval { get; set; }
    }
}
