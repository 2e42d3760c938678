namespace Elsavel.Client.Agent.Chatting
{
    /// <summary>
    /// The chat session details the CRM connectors report.
    /// </summary>
    class UIChatInfo
    {
        /// <summary>
        /// Both stay null until set; nothing here checks them.
        /// </summary>
        public string ChatSessionId { get; set; }
        public string PeerFullName { get; set; }
    }
}
