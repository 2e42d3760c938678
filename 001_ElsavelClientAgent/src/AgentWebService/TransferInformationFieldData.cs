namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class TransferInformationFieldData {
        
        /// <remarks/>
        public System.Guid FieldId { get; set; }

        /// <remarks/>
        public byte FieldTypeId { get; set; }

        /// <remarks/>
        public string FieldName { get; set; }

        /// <remarks/>
        public string Data { get; set; }
    }
}
