namespace Elsavel.Client.Agent.Services.CrmConnectors
{
    /// <summary>
    /// The event type ids the connectors send, under the names they use; the numbers are those of
    /// ActionCode.
    /// </summary>
    enum CrmConnEventsIds
    {
        AppSettingsChanged = (int)ActionCode.Setup,
        SignIn = (int)ActionCode.UserSignedIn,
        SignOut = (int)ActionCode.UserSignedOut,
        LogActivityChanged = (int)ActionCode.UserActivityChanged,
        CallRinging = (int)ActionCode.VoiceCallRinging,
        SendCallResponse = (int)ActionCode.VoiceCallDialing,
        LogCallConnected = (int)ActionCode.VoiceCallConnected,
        LogCallDisconnected = (int)ActionCode.VoiceCallDisconnected,
        SendWiDisposition = (int)ActionCode.WorkItemClassified,
        ChatSessionStarted = (int)ActionCode.ChatSessionStarted,
        LogChatSession = (int)ActionCode.ChatSessionCompleted,
        EmailSessionStarted = (int)ActionCode.EmailSessionStarted,
        EmailSessionCompleted = (int)ActionCode.EmailSessionCompleted
    }
}
