namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public enum WorkItemType {
        
        IncomingCall,
        OutgoingCall,
        IncomingChatSession,
        IncomingEmail,
        OutgoingEmail,
    }
}
