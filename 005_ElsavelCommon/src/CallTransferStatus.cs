using System;

namespace Elsavel.Common
{
    /// <summary>
    /// Every value is explicit. The available states are 16 to 18 and the busy states are 32 to 38,
    /// so a range check can tell the two groups apart. A new state should keep to its group's
    /// range.
    /// </summary>
    [Serializable]
    public enum CallTransferStatus
    {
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
        BusyAfterCallWork = 38
    }
}
