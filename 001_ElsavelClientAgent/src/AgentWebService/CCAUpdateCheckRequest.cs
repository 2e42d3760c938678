namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class CCAUpdateCheckRequest {
        
        /// <remarks/>
        public string SessionId { get; set; }

        /// <remarks/>
        public string FromCCAVersion { get; set; }

        /// <remarks/>
        public string OSVersion { get; set; }

        /// <remarks/>
        public string FrameworkVersion { get; set; }

        /// <remarks/>
        public bool Is64BitOS { get; set; }
    }
}
