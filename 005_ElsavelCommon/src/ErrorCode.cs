/*
 * Holds the numeric error codes, grouped into numbered ranges with gaps between groups.
 * ElsavelException stores one of these and puts its integer value and description in Message, for
 * example "Error 44. ...". Casting an int that is not listed here still gives an ErrorCode, just
 * one with no name, because C# enums do not check values on cast.
 */
using System.Collections.Generic;

namespace Elsavel.Common
{
    /// <summary>
    /// This contains the ACD error codes shared across the entire product suite.
    /// </summary>
    public enum ErrorCode
    {
        // Success codes

        Success                         =  0,

        // General error codes

        FeatureNotImplemented           =  1,
        /// <summary>
        /// Values 1 to 3 are general errors; 4 is not assigned.
        /// </summary>
        FeatureIsObsolete               =  2,
        FeatureNotAvailable             =  3,

        // Internal error codes (5-20)
        Unexpected                      =  5,
        ACDInternalError                =  6,
        IVRInternalError                =  7,
        ProxyInternalError              =  8,
        CoreInternalError               =  9,
        WebInternalError                = 10,
        DBInternalError                 = 11,
        /// <summary>
        /// ElsavelException uses this code when it is built only from a message, or from a message
        /// and an inner exception, without an explicit code.
        /// </summary>
        InternalError                   = 12,

        // User/login related error codes (22 - 30)
        SessionIsInvalid                = 22,
        /// <summary>
        /// Values 13 to 21 are not assigned, so this group starts at 22.
        /// </summary>
        SessionHasExpired               = 23,
        SessionAlreadyOpened            = 24,
        AccessDenied                    = 25,
        PasswordIncorrect               = 26,
        PhoneExtInUse                   = 27,
        PhoneExtIsInvalid               = 28,
        AfterhoursAccessDenied          = 29,

        // Call setup/processing error codes (31 - 65)
        InvalidTerminal                 = 31,
        /// <summary>
        /// The value 30 is not assigned, so this group starts at 31.
        /// </summary>
        InvalidMedia                    = 32,
        InvalidLineNo                   = 33,
        InvalidDnis                     = 34,
        AniBlocked                      = 35,
        QueueOverflow                   = 36,
        QueueUnattended                 = 37,
        LineIsBusy                      = 38,
        AgentNotReady                   = 39,
        AgentRingNoAnswer               = 40,
        CallerHungUpOrInvalidCallId     = 41,
        LineIsReservedForDialOut        = 42,
        RingNoAnswer                    = 43,
        Timeout                         = 44,
        TerminalNotAvailable            = 45,
        /// <summary>
        /// Values 47 to 59 have no name, so casting any of them gives an unnamed ErrorCode.
        /// </summary>
        NoOutgoingLineAvailable         = 46,

        // Application errors
        ServerIsNotAvailable            = 60,
    }
}
