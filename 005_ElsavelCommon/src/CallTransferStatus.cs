/*
 * Defines the numbered call-transfer states in value groups: 0 is unset, 1 and 2 are not
 * available, 16 to 19 are available (18 is a chatting state), and 32 and up are busy. Many later
 * names share a number with an earlier member instead of adding a new state.
 */
using System;

namespace Elsavel.Common
{
    [Serializable]
    public enum CallTransferStatus
    {
        /// <summary>
        /// Zero makes NotSet, and its alias None, the value of any unassigned field of this type.
        /// </summary>
        NotSet = 0,
        NotAvailable = 1,
        Available = 16,
        AcceptInternalCalls = 17,
        BusyChatting = 18,
        /// <summary>
        /// OnCall, InCall, VoiceCallInitialized and OutboundCallTransferInProgress all equal 32, so
        /// a switch can use only one of them as a case label.
        /// </summary>
        BusyOnCall = 32,
        BusyWrappingUp = 33,
        BusyOnBreak = 34,
        BusyDialingOut = 35,
        BusyOther = 36,
        BusyOnEmail = 37,
        BusyAfterCallWork = 38,

        /// <summary>
        /// The agent's names: where it names one status in several ways they are one value; its
        /// own states keep to their group's range (not available below 16, available from 19,
        /// busy from 39).
        /// </summary>
        None = NotSet,
        NotReady = 2,
        /// <summary>
        /// Because aliases share one number, ToString on such a value may give any of its names,
        /// and changing a number changes every alias that refers to it.
        /// </summary>
        AvailableOnAllInboundStatus = Available,
        AcceptInternalCallsOnly = AcceptInternalCalls,
        AvailableOnInternalInboundStatus = AcceptInternalCalls,
        BusyOnChatting = BusyChatting,
        InternalChatAvailable = 19,
        OnCall = BusyOnCall,
        InCall = BusyOnCall,
        WrapUp = BusyWrappingUp,
        Wrapup = BusyWrappingUp,
        OnWrapUp = BusyWrappingUp,
        CallWrapup = BusyWrappingUp,
        BusyOnWrapUp = BusyWrappingUp,
        OnBreak = BusyOnBreak,
        UnAvailableOnBreakStatus = BusyOnBreak,
        OnDialing = BusyDialingOut,
        BusyOnOther = BusyOther,
        OtherBusy = BusyOther,
        OnCustomActivity = BusyOther,
        OnEmail = BusyOnEmail,
        AfterCallWork = BusyAfterCallWork,
        WorkingACW = BusyAfterCallWork,
        UnAvailableOnAcwStatus = BusyAfterCallWork,
        OnInternal = 39,
        TempBusy = 40,
        OnWrapUpDisposition = 41,
        Hold = 42,
        CallOnHold = Hold,
        VoiceCallOnHold = Hold,
        Consult = 43,
        ReverseConsult = 44,
        Conference = 45,
        PredictiveIncomingCall = BusyDialingOut,
        VoiceCallRinging = 47,
        VoiceCallInitialized = BusyOnCall,
        VoiceCallParked = 49,
        OutboundCallTransferInProgress = BusyOnCall,
        BusyRetrievingShortMessages = 51
    }
}
