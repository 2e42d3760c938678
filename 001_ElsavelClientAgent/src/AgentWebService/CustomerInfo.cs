namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class CustomerInfo {
        
        /// <remarks/>
        public System.Guid Id { get; set; }

        /// <remarks/>
        public string Title { get; set; }

        /// <remarks/>
        public string FirstName { get; set; }

        /// <remarks/>
        public string LastName { get; set; }

        /// <remarks/>
        public string PhoneNumber { get; set; }

        /// <remarks/>
        public string MobileNumber { get; set; }

        /// <remarks/>
        public string EmailAddress { get; set; }

        /// <remarks/>
        public string PostalCode { get; set; }

        /// <remarks/>
        public string Notes { get; set; }

        /// <remarks/>
        public System.DateTime CreationDateUtc { get; set; }

        /// <remarks/>
        public int CreatedByUserId { get; set; }
    }
}
