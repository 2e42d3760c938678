using System.Collections.Generic;

namespace Elsavel.Client.Extensions
{
    /// <summary>
    /// The Outlook address book wrapper that LoginView loads from the Extensions folder.
    /// </summary>
    public interface IOutlookWrapper
    {
        /// <summary>
        /// The caller gets the selection back as a list of strings.
        /// </summary>
        List<string> DisplayAddressBook(int displayMode, string caption, bool allowMultipleSelections, bool forceResolution);
    }
}
