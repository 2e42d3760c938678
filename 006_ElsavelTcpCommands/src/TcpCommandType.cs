namespace Elsavel.Tcp.Commands {
    /// <summary>Command types.</summary>
    public enum TcpCommandType {
        /// <summary>
        /// Sent on the wire as 0, 1, 2; the order must not change.
        /// </summary>
        Request = 0,
        Response = Request + 1,
        Notification = Response + 1,
        request = Request,
    }
}
