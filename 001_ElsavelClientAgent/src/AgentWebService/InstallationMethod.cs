namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public enum InstallationMethod {
        
        /// <summary>
        /// DisableInstallation is 0, so an unset InstallMethod means no installation.
        /// </summary>
        DisableInstallation,
        UseZipFile,
    }
}
