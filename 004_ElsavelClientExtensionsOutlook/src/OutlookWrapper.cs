using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Elsavel.Client.Extensions.Outlook
{
    using Outlook = Microsoft.Office.Interop.Outlook;

    /// <summary>
    /// Provides wrapper functionality for choosing recipients from the Outlook address book
    /// </summary>
    public class OutlookWrapper : IOutlookWrapper
    {
        /// <summary>
        /// Constant for getting the SMTP Address of a recipient
        /// </summary>
        private const string PR_SMTP_ADDRESS = "http://schemas.microsoft.com/mapi/proptag/0x39FE001E";
        /// <summary>
        /// Pulls Outlook to the foreground
        /// </summary>
        /// <param name="hWnd">Handle of the Outlook window</param>
        /// <returns>Whether the operation was successful or not</returns>
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(System.IntPtr hWnd);
        /// <summary>
        /// Displays an address book to choose one or more recipients from
        /// </summary>
        /// <param name="displayMode">Display Mode</param>
        /// <param name="caption">Title for the dialogue</param>
        /// <param name="allowMultipleSelections">Whether to allow multiple recipients to be selected</param>
        /// <param name="forceResolution">Whether to force the recipient to be resolved or not - allowing the recipient to chose an option not found in the Address Book</param>
        /// <returns>List of email addresses in the format "Name" &lt;address@example.com&gt;</returns>
        public List<string> DisplayAddressBook(int displayMode, string caption, bool allowMultipleSelections, bool forceResolution)
        {
            // Returned empty rather than null when nothing is picked.
            List<string> recipients = new List<string>();

            Outlook.Application o = new Outlook.ApplicationClass();
            try
            {
                o.Session.Logon(Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                try
                {
                    // load controls and populate fields
                    Outlook.SelectNamesDialog selectNamesDialog = o.Session.GetSelectNamesDialog();
                    
                    selectNamesDialog.AllowMultipleSelection = allowMultipleSelections;
                    selectNamesDialog.ForceResolution = forceResolution;

                    // Only the values 2 to 8 map to a named mode; every other value, including 0,
                    // 1 and negatives, falls to the delegates mode.
                    switch (displayMode)
                    {
                        case 2:
                            selectNamesDialog.SetDefaultDisplayMode(Outlook.OlDefaultSelectNamesDisplayMode.olDefaultMail);
                            break;
                        case 3:
                            selectNamesDialog.SetDefaultDisplayMode(Outlook.OlDefaultSelectNamesDisplayMode.olDefaultMeeting);
                            break;
                        case 4:
                            selectNamesDialog.SetDefaultDisplayMode(Outlook.OlDefaultSelectNamesDisplayMode.olDefaultMembers);
                            break;
                        case 5:
                            selectNamesDialog.SetDefaultDisplayMode(Outlook.OlDefaultSelectNamesDisplayMode.olDefaultPickRooms);
                            break;
                        case 6:
                            selectNamesDialog.SetDefaultDisplayMode(Outlook.OlDefaultSelectNamesDisplayMode.olDefaultTask);
                            break;
                        case 7:
                            selectNamesDialog.SetDefaultDisplayMode(Outlook.OlDefaultSelectNamesDisplayMode.olDefaultSingleName);
                            break;
                        case 8:
                            selectNamesDialog.SetDefaultDisplayMode(Outlook.OlDefaultSelectNamesDisplayMode.olDefaultSharingRequest);
                            break;
                        default:
                            selectNamesDialog.SetDefaultDisplayMode(Outlook.OlDefaultSelectNamesDisplayMode.olDefaultDelegates);
                            break;
                    }

                    try
                    {
                        // Any failure reaching the global address list falls through to the catch,
                        // leaving the dialog on its default list. The list is only chosen when it
                        // holds at least one entry, so an empty directory also keeps the default.
                        Outlook.AddressList globalAddressList = o.Session.GetGlobalAddressList();
                        if (globalAddressList != null && globalAddressList.AddressEntries.Count > 0)
                        {
                            selectNamesDialog.InitialAddressList = o.Session.GetGlobalAddressList();
                        }
                    }
                    catch
                    {
                        // Do nothing - Will use the user's local address book if there is no GAL
                    }

                    // Focus Outlook
                    Process[] clients = Process.GetProcessesByName("OUTLOOK");
                    if (clients.Length > 0)
                    {
                        // The dialog appears inside the mail client, so its window is raised first
                        // or the dialog may open behind the calling application. When several
                        // client processes run, only the first one found is raised.
                        SetForegroundWindow(clients[0].MainWindowHandle);
                    }

                    selectNamesDialog.Caption = caption;
                    // Display blocks until the user closes the dialog and returns false on cancel,
                    // in which case the list is returned empty.
                    if (selectNamesDialog.Display())
                    {
                        foreach (Outlook.Recipient recipient in selectNamesDialog.Recipients)
                        {
                            // The recipient's own address may be an Exchange-style entry rather
                            // than SMTP, so the SMTP address is read through its MAPI property;
                            // recipients without one are skipped rather than added with an empty
                            // address.
                            string emailAddress = null;
                            try
                            {
                                emailAddress = recipient.PropertyAccessor.GetProperty(PR_SMTP_ADDRESS).ToString();
                            }
                            catch (COMException)
                            {
                                // The property is absent; the recipient is skipped below.
                            }
                            if (!string.IsNullOrEmpty(emailAddress))
                            {
                                recipients.Add(string.Format("\"{0}\" <{1}>", recipient.Name, emailAddress));
                            }
                        }
                    }
                }
                finally
                {
                    // Logoff sits in its own finally so the session is ended even when configuring
                    // or showing the dialog throws.
                    o.Session.Logoff();
                }
            }
            finally
            {
                try
                {
                    // Releasing the COM reference frees the client application; any error during
                    // release is ignored so it cannot hide an exception already in flight.
                    Marshal.ReleaseComObject(o);
                }
                catch
                {
                }
            }

            return recipients;
        }
    }
}
