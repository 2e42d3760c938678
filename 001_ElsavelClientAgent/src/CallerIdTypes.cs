namespace Elsavel.Client.Agent
{
    /// <summary>
    /// The ClassId (a byte) of a row in the caller ID list; other values are plain caller IDs.
    /// </summary>
    public enum CallerIdTypes : byte
    {
        /// <summary>
        /// Explicit values, because they must equal the ClassId bytes in the list.
        /// </summary>
        MailBox = 0,
        FindMe = 1
    }
}
