namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class TransferInformationData {
        
        /// <remarks/>
        public TransferInformationFieldData[] Fields { get; set; }
    }
}
