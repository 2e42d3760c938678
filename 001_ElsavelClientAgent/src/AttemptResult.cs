namespace Elsavel.Client.Agent
{
    /// <summary>
    /// How the host carried out a request of a progress window. TemporaryFailure keeps the window
    /// open so the request can be made again.
    /// </summary>
    public enum AttemptResult
    {
        Success,
        Failure,
        /// <summary>
        /// The default Result of AttemptEventArgs, so an unanswered request counts as this.
        /// </summary>
        TemporaryFailure
    }
}
