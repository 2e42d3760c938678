namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class TransferInformationTemplate {
        
        /// <remarks/>
        public DataEntryMode DataEntryMode { get; set; }

        /// <remarks/>
        public TransferInformationFieldDefinition[] Fields { get; set; }
    }
}
