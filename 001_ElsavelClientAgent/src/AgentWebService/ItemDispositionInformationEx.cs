namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class ItemDispositionInformationEx : ItemDispositionInformation {
        
        /// <remarks/>
        public string CallerTypeRefNo2 { get; set; }

        /// <remarks/>
        public string CallerTypeRefNo3 { get; set; }

        /// <remarks/>
        public string SubSubjectDetail { get; set; }

        /// <remarks/>
        public string Resolution { get; set; }

        /// <remarks/>
        public bool FlagToSystemAdmin { get; set; }

        /// <remarks/>
        public string FlagToSystemAdminReason { get; set; }
    }
}
