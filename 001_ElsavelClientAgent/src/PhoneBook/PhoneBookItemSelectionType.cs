namespace Elsavel.Client.Agent.PhoneBook
{
    /// <summary>
    /// What a phone book selection is for. None opens the book for browsing only.
    /// </summary>
    public enum PhoneBookItemSelectionType
    {
        /// <summary>
        /// Hides the accept button and stops a double-click from accepting.
        /// </summary>
        None,
        Dialout,
        Transfer
    }
}
