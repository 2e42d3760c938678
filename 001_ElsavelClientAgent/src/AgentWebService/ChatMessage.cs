namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class ChatMessage {
        
        /// <remarks/>
        public string Sender { get; set; }

        /// <remarks/>
        public string Text { get; set; }

        /// <remarks/>
        public System.DateTime SentDateUtc { get; set; }
    }
}
