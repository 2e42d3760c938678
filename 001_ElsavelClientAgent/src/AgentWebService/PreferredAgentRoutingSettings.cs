namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class PreferredAgentRoutingSettings {
        
        /// <remarks/>
        public bool IsEnabled { get; set; }

        /// <remarks/>
        public bool AgentCanRemovePreferredAgent { get; set; }

        /// <remarks/>
        public bool AgentCanSetOtherAgentAsPreferred { get; set; }

        /// <remarks/>
        public bool AgentMustSetPreferredAgent { get; set; }

        /// <remarks/>
        public int DaysToKeepRoutingEntries { get; set; }
    }
}
