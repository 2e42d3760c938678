using System;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// A request of ControlledTransferConfirmationForm; the handler sets Result and, after a
    /// TemporaryFailure, may clear RetryAllowed to disable the request.
    /// </summary>
    public class AttemptEventArgs : EventArgs
    {
        /// <summary>
        /// TemporaryFailure until a handler sets it, so a request that nobody answers, or whose
        /// handler throws, can be made again.
        /// </summary>
        public AttemptResult Result { get; set; } = AttemptResult.TemporaryFailure;

        /// <summary>
        /// True by default, so a temporarily failed request stays available unless a handler clears
        /// it.
        /// </summary>
        public bool RetryAllowed { get; set; } = true;
    }
}
