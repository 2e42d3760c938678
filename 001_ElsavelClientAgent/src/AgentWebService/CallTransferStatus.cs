namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elsavel.com/vccagent/")]
    public enum CallTransferStatus {
        
        /// <summary>
        /// Values are explicit and not in numeric order: NotReady is 2 and InternalChatAvailable is
        /// 19. Existing numbers stay fixed wherever new entries are declared.
        /// </summary>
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
        NotReady = 2,
        InternalChatAvailable = 19,
        OnInternal = 39,
        TempBusy = 40,
        OnWrapUpDisposition = 41,
        Hold = 42,
        Consult = 43,
        ReverseConsult = 44,
        Conference = 45,
        PredictiveIncomingCall = 46,
        VoiceCallRinging = 47,
        VoiceCallParked = 49,
        BusyRetrievingShortMessages = 51,
    }
}
