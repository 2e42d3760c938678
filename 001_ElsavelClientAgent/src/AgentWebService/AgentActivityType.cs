namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public enum AgentActivityType {
        
        /// <summary>
        /// Unknown is 0, so it is the value of an unset field.
        /// </summary>
        Unknown,
        Desktop,
        Application,
        WebPage,
    }
}
