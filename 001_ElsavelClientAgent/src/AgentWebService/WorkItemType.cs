namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public enum WorkItemType {
        
        /// <summary>
        /// Values follow declaration order, 0 to 4. Each alias below shares its member's value, so
        /// ToString on such a value may return either name.
        /// </summary>
        IncomingCall,
        OutgoingCall,
        IncomingChatSession,
        IncomingEmail,
        OutgoingEmail,
        
        /// <remarks>The agent's names for the members above; left out of the XML contract.</remarks>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        IncomingVoiceCall = IncomingCall,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        IvcCall = IncomingCall,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        OutgoingVoiceCall = OutgoingCall,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        OvcCall = OutgoingCall,
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        Email = IncomingEmail,
    }
}
