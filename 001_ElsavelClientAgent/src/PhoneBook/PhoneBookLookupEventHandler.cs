namespace Elsavel.Client.Agent.PhoneBook
{
    /// <summary>
    /// Raised when a form asks its host for a phone book entry; the host sets e.SelectedEntry.
    /// </summary>
    delegate void PhoneBookLookupEventHandler(object sender, PhoneBookLookupEventArgs e);
}
