namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ItemDispositionInformationEx))]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class ItemDispositionInformation {
        
        /// <remarks/>
        public string CallerType { get; set; }

        /// <remarks/>
        public string CallerTypeRefNo1 { get; set; }

        /// <remarks/>
        public string MainSubject { get; set; }

        /// <remarks/>
        public string SubSubject { get; set; }

        /// <remarks/>
        public string Notes { get; set; }

        /// <remarks/>
        public bool FlagToSupervisor { get; set; }

        /// <remarks/>
        public string FlagToSupervisorReason { get; set; }
    }
}
