using System;

namespace Elsavel.Client.Extensions
{
    /// <summary>
    /// The Lync presence wrapper as the agent sees it; LyncWrapper in Elsavel.Extensions.Lync implements it.
    /// </summary>
    public interface ILyncWrapper
    {
        int Start();
        void Stop();
        void ChangePresence(int NewPresence);
        string Uri { get; }
        string PhoneNumber { get; }
        string CurrentActivity { get; }
        string LastActivity { get; }
        int CurrentAvailability { get; }
        int LastAvailability { get; }
        string RawLastAvailability { get; }
        string RawCurrentAvailability { get; }
        string UserState { get; }
        /// <summary>
        /// Both events pass plain EventArgs, so handlers read the new values back from the
        /// properties above.
        /// </summary>
        event EventHandler OnPresenceChanged;
        event EventHandler OnStateChanged;
    }
}
