namespace Elsavel.Common
{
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

                // All three feature codes share one text, so the message alone cannot tell them
                // apart.
                case ErrorCode.FeatureNotImplemented:
                case ErrorCode.FeatureIsObsolete:
                case ErrorCode.FeatureNotAvailable:
                    return "Feature is not available";

                // Internal failures from every component share one text, and only the number tells
                // them apart.
                case ErrorCode.Unexpected:
                case ErrorCode.ACDInternalError:
                case ErrorCode.IVRInternalError:
                case ErrorCode.ProxyInternalError:
                case ErrorCode.CoreInternalError:
                case ErrorCode.WebInternalError:
                case ErrorCode.DBInternalError:
                    return "Internal error";

                case ErrorCode.SessionIsInvalid:
                    // Invalid and expired sessions get separate texts, unlike the grouped codes.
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
                // Both ring-no-answer codes share one text.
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
            // This is the underlying enum value, the same number the default branch prints.
            return (int)errorCode;
        }
    }
}
