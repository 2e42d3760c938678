namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class MailTemplateInfo {
        
        /// <remarks/>
        public string Id { get; set; }

        /// <remarks/>
        public string Name { get; set; }

        /// <remarks/>
        public MailTemplateType TemplateType { get; set; }

        /// <remarks/>
        public string Subject { get; set; }

        /// <remarks/>
        public string Body { get; set; }
    }
}
