namespace Elsavel.Tcp.Commands {
    /// <summary>Command codes.</summary>
    public enum TcpCommandCode {
        /// <summary>
        /// Values are sent as decimal integers in the header, so renumbering breaks compatibility
        /// with peers.
        /// </summary>
        SendMsg = 1,
        CSRHeartBeat = 0xC005,
        CSRLogOn = 0xC010,
        CSRSetConnectionId = 0xC011,
        CSRChangePassword = 0xC012,
        CSRLogOff = 0xC015,
        CSRRegisterInQueues = 0xC020,
        CSRSetCallTransferStatus = 0xC025,
        CSRTransferCall = 0xC030,
        CSRGetUsersDirectory = 0xC045,
        CSRGetQueuesDirectory = 0xC046,
        CSRGetStatistics = 0xC050,
        CSRDialoutRequest = 0xC060,
        CSRUpdateCallSubject = 0xC070,
        ChatOpenSession = 0xC080,
        ChatAddMessage = 0xC081,
        ChatGetActiveSessions = 0xC090,
        ChatJoinActiveSession = 0xC091,
        ChatLeaveSession = 0xC093,
        ChatGetCannedMessages = 0xC094,
        ChatTransferSession = 0xC095,
        /// <summary>
        /// The 0xA0xx codes and the Dialout and ServerInitiated variants are event codes, not
        /// requests.
        /// </summary>
        QueueStatusUpdate = 0xA010,
        CallTransferStarted = 0xA050,
        CallTransferCompleted = 0xA051,
        CallTransferProgress = 0xA052,
        CallerHungUp = 0xA055,
        DialoutStarted = 0xC061,
        DialoutCompleted = 0xC062,
        DialoutProgress = 0xC063,
        ServerInitiatedDialoutStarted = 0xC071,
        ServerInitiatedDialoutCompleted = 0xC072,
        ServerInitiatedDialoutProgress = 0xC073,
        NotifyEmailAssignment = 0xC074,
        RTDGetData = 0xD000,
        RefreshPhoneBook = 0xE000,
        RefreshCallTrackingSettings = 0xE001,
        AppLogRequest = 0xE002,
        CustomRequest=0xE003,
        CustomNotification=0xE004,

        /// <summary>
        /// The agent's names for the codes above, and the codes only the agent's channel uses.
        /// </summary>
        sendMessageToElsavelAgent = SendMsg,
        ackMsgToElsavelAgent = 2,
        keepAliveRequest = CSRHeartBeat,
        keepAliveResponse = 0xC006,
        ackOpenNotificationProcessor = CSRSetConnectionId,
        NotifySessionRenewal = 0xC016,
        onChatSessionOpenned = ChatOpenSession,
        onChatSessionMessageReceived = ChatAddMessage,
        onChatSessionJoinned = ChatJoinActiveSession,
        onChatSessionLeaved = ChatLeaveSession,
        notifyQueueStatusUpdate = QueueStatusUpdate,
        notifyCallTransferStarted = CallTransferStarted,
        notifyCallTransferCompleted = CallTransferCompleted,
        notifyCallerHungUp = CallerHungUp,
        notifyUserInitiatedCallDialoutStarted = DialoutStarted,
        notifyUserInitiatedCallDialoutCompleted = DialoutCompleted,
        notifyServerInitiatedCallDialoutStarted = ServerInitiatedDialoutStarted,
        notifyServerInitiatedCallDialoutCompleted = ServerInitiatedDialoutCompleted,
        OutboundEmailAssigned = NotifyEmailAssignment,
        appLogRequest = AppLogRequest,
        AgentCustomRequest = CustomRequest
    }
}
