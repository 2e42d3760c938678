namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public partial class ScreenRecordingSettings {
        
        /// <remarks/>
        public bool IsEnabled { get; set; }

        /// <remarks/>
        public int FramesPerSecond { get; set; }
    }
}
