namespace Elsavel.Client.Agent
{
    /// <summary>
    /// How a transfer to an outside number treats the destination's status. Every mode but
    /// DoNotCheck wraps the number as a "$xfer-P-flag-number$" dial string.
    /// </summary>
    public enum CallTransferStatusMode
    {
        /// <summary>The number is dialled as entered.</summary>
        DoNotCheck = 0,
        /// <summary>A destination that takes no inbound calls fails the transfer.</summary>
        Check = 1,
        /// <summary>As Check, but the agent may confirm the transfer anyway (it is then retried with Ignore).</summary>
        CheckWithOverride = 2,
        /// <summary>The destination's status is not held against the transfer.</summary>
        Ignore = 3
    }
}
