namespace Elsavel.Client.Agent.Data.Shared
{
    /// <summary>
    /// The QueueTypeId column of the queues directory.
    /// </summary>
    public enum QueueTypeId
    {
        /// <summary>
        /// Compared with the int value of the column. The email release list offers only queues of
        /// this type.
        /// </summary>
        Static = 0
    }
}
