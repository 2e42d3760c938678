namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class GlobalPhoneBookEntry : PhoneBookEntry {
        
        /// <remarks/>
        public string Extension { get; set; }

        /// <remarks/>
        public string Department { get; set; }
    }
}
