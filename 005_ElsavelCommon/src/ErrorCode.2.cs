/*
 * Defines one serializable set of numeric result codes, with zero meaning success and failures
 * grouped into blocks by thousands: 51xxx general and internal faults, 52xxx sessions, accounts
 * and password rules, 53xxx to 55xxx terminals, mail, lines, queues and calls, 56xxx server
 * reachability, 57xxx format, protocol and DNIS routing, 58xxx operations and records, 59xxx users
 * and teams, and 60000 opted-out destinations. A second block of members either reuses those
 * values under other names or adds codes from 61000 upward. Every member has an explicit value, so
 * the numbers stay fixed when members are added or reordered.
 */
using System;

namespace Elsavel.Common
{
    [Serializable]
    public enum ErrorCode
    {
        /// <summary>
        /// Zero is also default(ErrorCode), so an uninitialised field or a cast from 0 reads as
        /// Success.
        /// </summary>
        Success = 0,
        /// <summary>
        /// Failure codes start at 51000. Numbers in the gaps, such as 51008 and 51009, have no
        /// name, so casting one yields a value that Enum.IsDefined reports as undefined.
        /// </summary>
        Unknown = 51000,
        FeatureNotImplemented = 51001,
        FeatureIsObsolete = 51002,
        FeatureNotAvailable = 51003,
        Unexpected = 51004,
        InternalError = 51005,
        InAudioPageNotFound = 51006,
        OutAudioPageNotFound = 51007,
        ACDInternalError = 51010,
        IVRInternalError = 51011,
        ProxyInternalError = 51012,
        CoreInternalError = 51013,
        WebInternalError = 51014,
        AgentInternalError = 51015,
        MonitorInternalError = 51016,
        JobsManagerInternalError = 51017,
        DBInternalError = 51020,
        EmailPartiallyDelivered = 51021,
        EmailNotDelivered = 51022,
        SessionIsInvalid = 52000,
        SessionHasExpired = 52001,
        SessionWasTerminated = 52002,
        SessionAlreadyOpened = 52003,
        AccessDenied = 52004,
        PasswordIncorrect = 52005,
        PhoneExtInUse = 52006,
        PhoneExtIsInvalid = 52007,
        AfterhoursAccessDenied = 52008,
        PasswordRenewalRequestIsInvalid = 52009,
        PasswordRenewalRequestHasExpired = 52010,
        AccountHasBeenLockedOut = 52011,
        CCALicensesExhausted = 52012,
        SessionTerminatedBySystem = 52013,
        AccountBlocked = 52014,
        /// <summary>
        /// Password rule failures take consecutive codes 52015 to 52024, one for each rule checked.
        /// </summary>
        PasswordIsNotValid = 52015,
        PasswordCannotBeEmpty = 52016,
        PasswordRequiresDigit = 52017,
        PasswordRequiresCapLetter = 52018,
        PasswordRequiresLowLetter = 52019,
        PasswordRequiresLetter = 52020,
        PasswordRequiresSymbol = 52021,
        PasswordTooSmall = 52022,
        PasswordCannotContainUsername = 52023,
        PasswordTooRecent = 52024,
        RetailAndNonRetailQueuesAssignedToAgent = 52025,
        ONCPhraseInUse = 52026,
        InvalidTerminal = 53014,
        InvalidMedia = 53015,
        ItemBlacklisted = 53016,
        NameAlreadyInUse = 53017,
        MailDeliveryError = 54000,
        InvalidLineNo = 55000,
        InvalidDnis = 55010,
        AniBlocked = 55011,
        QueueOverflow = 55012,
        QueueUnattended = 55013,
        CannotQuickTransfer = 55014,
        PreExecErrorOutOfService = 55015,
        PreExecErrorNoAgentAvailable = 55016,
        QueueIsClosed = 55017,
        LineIsBusy = 55020,
        AgentNotReady = 55021,
        AgentRingNoAnswer = 55022,
        CallerHungUpOrInvalidCallId = 55023,
        LineIsReservedForDialOut = 55024,
        /// <summary>
        /// Timeout at 55025 is the generic case, and the source-specific timeouts for SQL, ACD, IVR
        /// and TCP follow at 55026 to 55029.
        /// </summary>
        Timeout = 55025,
        SqlTimeout = 55026,
        ACDTimeout = 55027,
        IVRTimeout = 55028,
        TcpTimeout = 55029,
        RingNoAnswer = 55030,
        RingAllAnswered = 55031,
        CalleeHungUpOrInvalidCallId = 55033,
        TooManyConcurrentCalls = 55035,
        CPAError = 55036,
        PhoneCallRejectedByDTMF = 55037,
        SystemHungUp = 55038,
        ControlledCallTransferAccepted = 55040,
        ControlledCallTransferCancelled = 55041,
        /// <summary>
        /// This member is declared before 55102 and 55104 although its value is higher, and that
        /// has no effect because each member's value is explicit.
        /// </summary>
        ChatSessionAlreadyOpened = 55120,
        TerminalNotAvailable = 55102,
        NoOutgoingLineAvailable = 55104,
        ServerIsNotAvailable = 56021,
        NotConnectedToServer = 56022,
        FormatError = 57000,
        ProtocolError = 57001,
        SizeOverflow = 57002,
        FacilityNotValid = 57010,
        DNISNotAssigned = 57011,
        DNISTooManyConcurrentCalls = 57012,
        HostedDIDRouteConfigError = 57013,
        OperationIsDisabled = 58000,
        OperationAborted = 58100,
        OperationInProgress = 58200,
        RecordNotFound = 58300,
        IVRCapReached = 58301,
        QueueCapReached = 58302,
        BulletinRegistrationError = 58303,
        FileContentNotPurged = 58304,
        MultipleRecordsFound = 58305,
        UserNameAlreadyExists = 59000,
        TeamIsBeingSharedAcrossOffices = 59001,
        OptedOutDestination = 60000,

        /// <summary>
        /// The agent's names: aliases of the codes above where they mean the same, and the
        /// agent's own codes from 61000 (agent channel, calls and transfers, requests).
        /// </summary>
        NoError = Success,
        /// <summary>
        /// Each alias shares its target's underlying value. Comparing with == treats the two names
        /// as equal, Enum.Parse accepts either name, and ToString on such a value may return either
        /// one. Changing a target's number moves its aliases with it.
        /// </summary>
        Ok = Success,
        NONE = Success,
        AC_OK = Success,
        UnexpectedError = Unexpected,
        FeatureUnavailable = FeatureNotAvailable,
        WS_UserNotLoggedIn = SessionIsInvalid,
        IncorrectUserNameOrPassword = PasswordIncorrect,
        UserAlreadyOpenedSession = SessionAlreadyOpened,
        ConflictingDeviceExt = PhoneExtInUse,
        CCALicenseExhausted = CCALicensesExhausted,
        QueuesFromRetailAndNotRetailInGroup = RetailAndNonRetailQueuesAssignedToAgent,
        PassworSameAsOneOfThePrevious = PasswordTooRecent,
        WS_ServiceUnavailable = ServerIsNotAvailable,
        ProtocolViolation = ProtocolError,
        /// <summary>
        /// Codes from 61000 belong only to this second block and do not collide with any value
        /// above, whose highest is 60000.
        /// </summary>
        AC_GenericError = 61000,
        AC_ClientProcessingRequest = 61001,
        AC_NonExistingSession = 61002,
        AC_RequestTimedOut = 61003,
        AC_TemporarilyUnavailable = 61004,
        CcaInternalError = 61010,
        CcaInvaliRequest = 61011,
        RequestParameterMissing = 61012,
        DateTimeOutOfRange = 61013,
        SESSION_CREATION_ERROR = 61014,
        UserStatsFormStatsDataIsEmpty = 61015,
        AgentNotInCorrectStateForSpecifiedActivity = 61016,
        CannotRegisterInteraction = 61017,
        ErrorResumingScreenRecording = 61018,
        /// <summary>
        /// Dial failures take 61100 to 61105, callback failures 61110 to 61113, call-party and
        /// voice-call errors 61120 to 61126, and transfer outcomes 61130 to 61133, with each group
        /// starting on a multiple of ten.
        /// </summary>
        DialExecuteFailed = 61100,
        DialoutRequestTimedOut = 61101,
        DialToneErrorBusy = 61102,
        DialToneErrorNoAnswer = 61103,
        DialToneErrorNoDialTone = 61104,
        DialToneErrorNonloudTone = 61105,
        CallBackErrorAgentNotPhoneAssigned = 61110,
        CallBackErrorHungUp = 61111,
        CallBackErrorUnavailable = 61112,
        CallbackProhibitsRingbackOnBusy = 61113,
        CalledPartyAlreadyOnCall = 61120,
        CalledPartyHungUp = 61121,
        VoiceCallNoCallError = 61122,
        VoiceCallNotFound = 61123,
        SetPhoneCallOnHoldError = 61124,
        CtMgtPhoneCallInformationIsMissing = 61125,
        OutboundIndialInformationMissingForStartDialoutEvent = 61126,
        CallTransferFailed = 61130,
        CallTransferTimeout = 61131,
        ControlledTransferAbortedSuccessfully = 61132,
        ControlledTransferCompletedSuccessfully = 61133,
        /// <summary>
        /// The prefixed groups have their own ranges: the AGW_ codes at 61140 to 61142 and the XFR_
        /// codes at 61150 to 61153.
        /// </summary>
        AGW_AgentNotDialing = 61140,
        AGW_ItemTransferFailed = 61141,
        AGW_NoSuchQueue = 61142,
        XFR_DstInboundCallsNotAllowed = 61150,
        XFR_TransferCancelled = 61151,
        XFR_TransferCompleted_Warm = 61152,
        XFR_TransferSetupFailed_NoAnswer = 61153
    }
}
