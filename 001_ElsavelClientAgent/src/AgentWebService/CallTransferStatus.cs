namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public enum CallTransferStatus {
        
        NotSet = 0,
        NotAvailable = 1,
        Available = 16,
        AcceptInternalCalls = 17,
        BusyChatting = 18,
        BusyOnCall = 32,
        BusyWrappingUp = 33,
        BusyOnBreak = 34,
        BusyDialingOut = 35,
        BusyOther = 36,
        BusyOnEmail = 37,
        BusyAfterCallWork = 38,
    }
}
