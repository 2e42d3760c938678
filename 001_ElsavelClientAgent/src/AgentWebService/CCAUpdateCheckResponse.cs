namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class CCAUpdateCheckResponse {
        
        /// <remarks/>
        public string NextCCAVersionAvailable { get; set; }

        /// <remarks/>
        public InstallationMethod InstallMethod { get; set; }

        /// <remarks/>
        public string DownloadUrl { get; set; }
    }
}
