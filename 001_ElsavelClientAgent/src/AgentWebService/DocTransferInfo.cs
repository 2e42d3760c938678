namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class DocTransferInfo {
        
        /// <remarks/>
        public ErrorCode ErrorCode { get; set; }

        /// <remarks/>
        public string DocId { get; set; }

        /// <remarks/>
        public int ChunkSize { get; set; }

        /// <remarks/>
        public int ChunkCount { get; set; }
    }
}
