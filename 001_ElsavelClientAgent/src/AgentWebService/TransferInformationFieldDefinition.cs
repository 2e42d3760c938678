namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class TransferInformationFieldDefinition {
        
        /// <remarks/>
        public System.Guid Id { get; set; }

        /// <remarks/>
        public UIControlType ControlType { get; set; }

        /// <remarks/>
        public string ControlLabel { get; set; }

        /// <remarks/>
        public string ControlTooltip { get; set; }

        /// <remarks/>
        public bool IsRequired { get; set; }

        /// <remarks/>
        public string[] DropdownValues { get; set; }
    }
}
