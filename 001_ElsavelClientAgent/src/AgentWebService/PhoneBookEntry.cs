namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GlobalPhoneBookEntry))]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class PhoneBookEntry {
        
        /// <remarks/>
        public string FirstName { get; set; }

        /// <remarks/>
        public string LastName { get; set; }

        /// <remarks/>
        public string PhoneNumber { get; set; }

        /// <remarks/>
        public string Mailbox { get; set; }
    }
}
