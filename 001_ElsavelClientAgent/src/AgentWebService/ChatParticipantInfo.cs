namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class ChatParticipantInfo {
        
        /// <remarks/>
        public string SessionId { get; set; }

        /// <remarks/>
        public string Username { get; set; }

        /// <remarks/>
        public string FullName { get; set; }
    }
}
