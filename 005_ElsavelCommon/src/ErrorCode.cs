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
        FeatureIsObsolete               =  2,
        FeatureNotAvailable             =  3,

        // Internal error codes (5-20)
        Unexpected                      =  5,
        /// <summary>
        /// The descriptions map every value from 5 to 11 to the same "Internal error" text, so
        /// callers that need to tell components apart must compare the numeric code.
        /// </summary>
        ACDInternalError                =  6,
        IVRInternalError                =  7,
        ProxyInternalError              =  8,
        CoreInternalError               =  9,
        WebInternalError                = 10,
        DBInternalError                 = 11,
        /// <summary>
        /// InternalError has no case in GetDescription, so its description comes from the default
        /// branch as "Error 12".
        /// </summary>
        InternalError                   = 12,

        // User/login related error codes (22 - 30)
        SessionIsInvalid                = 22,
        SessionHasExpired               = 23,
        SessionAlreadyOpened            = 24,
        AccessDenied                    = 25,
        PasswordIncorrect               = 26,
        PhoneExtInUse                   = 27,
        PhoneExtIsInvalid               = 28,
        AfterhoursAccessDenied          = 29,

        // Call setup/processing error codes (31 - 65)
        InvalidTerminal                 = 31,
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
        NoOutgoingLineAvailable         = 46,

        // Application errors
        ServerIsNotAvailable            = 60,
    }

    /// <summary>
    /// This provides ErrorCode extension methods.
    /// </summary>
    public static class ErrorCodeExtensions
    {
        /// <summary>
        /// Returns a human-friendly version of error description.
        /// </summary>
        public static string GetDescription(this ErrorCode errorCode)
        {
            // Codes grouped under one case share a single description; any value with no case,
            // including an integer cast to ErrorCode that has no named member, falls to the
            // default branch and yields "Error n".
            switch (errorCode)
            {
                case ErrorCode.Success:
                    // Success has an empty description, so a message built from it carries no text
                    // after the number.
                    return string.Empty;

                case ErrorCode.FeatureNotImplemented:
                case ErrorCode.FeatureIsObsolete:
                case ErrorCode.FeatureNotAvailable:
                    return "Feature is not available";

                case ErrorCode.Unexpected:
                case ErrorCode.ACDInternalError:
                case ErrorCode.IVRInternalError:
                case ErrorCode.ProxyInternalError:
                case ErrorCode.CoreInternalError:
                case ErrorCode.WebInternalError:
                case ErrorCode.DBInternalError:
                    return "Internal error";

                case ErrorCode.SessionIsInvalid:
                    return "Session is not valid";

                case ErrorCode.SessionHasExpired:
                    return "Session has expired";

                case ErrorCode.SessionAlreadyOpened:
                    return "A session is already opened";

                case ErrorCode.AccessDenied:
                    return "Access denied";

                case ErrorCode.PasswordIncorrect:
                    return "Password is incorrect";

                case ErrorCode.PhoneExtInUse:
                    return "Phone extension is in use";

                case ErrorCode.PhoneExtIsInvalid:
                    return "Phone extension is not valid";

                case ErrorCode.AfterhoursAccessDenied:
                    return "Access is only allowed during regular business hours";

                case ErrorCode.InvalidTerminal:
                    return "Terminal is not valid";

                case ErrorCode.InvalidMedia:
                    return "Media is not valid";

                case ErrorCode.InvalidLineNo:
                    return "Line number is not valid";

                case ErrorCode.InvalidDnis:
                    return "DNIS is not valid";

                case ErrorCode.AniBlocked:
                    return "ANI is blocked";

                case ErrorCode.QueueOverflow:
                    return "Too many calls are waiting in queue";

                case ErrorCode.QueueUnattended:
                    return "Queue is currently unattended";

                case ErrorCode.LineIsBusy:
                    return "Line is busy";

                case ErrorCode.AgentNotReady:
                    return "Agent is not ready to take call";

                case ErrorCode.AgentRingNoAnswer:
                case ErrorCode.RingNoAnswer:
                    return "Ring no answer";

                case ErrorCode.CallerHungUpOrInvalidCallId:
                    return "Caller hung up or call is not longer being processed";

                case ErrorCode.LineIsReservedForDialOut:
                    return "Line is reserved for dialout";

                case ErrorCode.Timeout:
                    return "Operation timed out";

                case ErrorCode.TerminalNotAvailable:
                    return "Terminal is not available";

                case ErrorCode.NoOutgoingLineAvailable:
                    return "No outgoing line is available";

                case ErrorCode.ServerIsNotAvailable:
                    return "Server is not available";

                default:
                    // For example, (ErrorCode)99 yields "Error 99".
                    return string.Format("Error {0}", (int)errorCode);
            }
        }

        /// <summary>
        /// Returns converted value as int.
        /// </summary>
        public static int ToInt32(this ErrorCode errorCode)
        {
            return (int)errorCode;
        }
    }
}
