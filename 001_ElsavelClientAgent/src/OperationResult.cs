namespace Elsavel.Client.Agent
{
    /// <summary>
    /// How an operation run in a window ended. Aborted is 0, the value of one that never finished.
    /// </summary>
    public enum OperationResult
    {
        /// <summary>
        /// Keep Aborted first: an unset or default result must read as not finished.
        /// </summary>
        Aborted,
        Succeeded
    }
}
