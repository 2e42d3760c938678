namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public enum DataEntryMode {
        
        /// <summary>
        /// Disabled is 0, so it is the value of an unset field.
        /// </summary>
        Disabled,
        OptionalWithoutWarning,
        OptionalWithWarning,
        Mandatory,
    }
}
