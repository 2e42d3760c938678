namespace Elsavel.Client.Agent
{
    public static partial class Globals
    {
        /// <summary>
        /// The chat sessions the agent is in; each chat window counts itself in on joining and out
        /// on leaving (with Interlocked, as the server's events arrive on pool threads).
        /// </summary>
        public static int ActiveChatSessionCount;
    }
}
