namespace Elsavel.Client.Agent
{
    /// <summary>
    /// A request to connect the agent's audio to one party of a warm transfer or added call.
    /// </summary>
    public class AudioSwitchingAttemptEventArgs : AttemptEventArgs
    {
        /// <summary>
        /// A new id for every request, so the server can tell the requests apart.
        /// </summary>
        public string RequestId { get; } = System.Guid.NewGuid().ToString();

        /// <summary>
        /// The leg to connect. The window knows no leg ids, so it is empty, which the server takes
        /// for the party being consulted or added; the host supplies the caller's leg itself.
        /// </summary>
        public string TargetCallId { get; set; } = string.Empty;
    }
}
