namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class OutboundCampaignContact {
        
        /// <remarks/>
        public string FirstName { get; set; }

        /// <remarks/>
        public string LastName { get; set; }

        /// <remarks/>
        public string PhoneNumber { get; set; }

        /// <remarks/>
        public string EmailAddress { get; set; }
    }
}
