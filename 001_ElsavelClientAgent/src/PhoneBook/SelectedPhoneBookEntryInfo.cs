/*
 * Plain data holder for a chosen phone book entry: destination number, extension and full name,
 * all settable strings.
 */
namespace Elsavel.Client.Agent.PhoneBook
{
    public class SelectedPhoneBookEntryInfo
    {
        #region Public Properties

        public string DstNumber { get; set; }
        public string DstExtension { get; set; }
        public string FullName { get; set; }

        #endregion //Public Properties
    }
}
