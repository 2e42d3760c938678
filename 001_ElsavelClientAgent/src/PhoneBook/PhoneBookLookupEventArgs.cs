/*
 * Event arguments that carry the details of one selected phone book entry to handlers.
 */
using System;

namespace Elsavel.Client.Agent.PhoneBook
{
    class PhoneBookLookupEventArgs : EventArgs
    {
        #region Public Properties

        public SelectedPhoneBookEntryInfo SelectedEntry { get; set; }

        #endregion // Public Properties
    }
}
