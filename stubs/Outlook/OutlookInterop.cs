// Stand-in for the Outlook interop (Microsoft.Office.Interop.Outlook): only the members
// OutlookWrapper calls. The address book is a tab-separated file of names and SMTP addresses
// (OUTLOOK_ADDRESS_BOOK, else address-book.txt beside this assembly); the select-names dialog is
// a plain WinForms window over it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultSelectNamesDisplayMode
    {
        olDefaultDelegates, olDefaultMail, olDefaultMeeting, olDefaultMembers, olDefaultPickRooms,
        olDefaultSharingRequest, olDefaultSingleName, olDefaultTask
    }

    public interface Application
    {
        NameSpace Session { get; }
    }

    public class ApplicationClass : Application
    {
        public NameSpace Session { get; } = new NameSpace();
    }

    public class PropertyAccessor
    {
        private readonly string _smtpAddress;

        internal PropertyAccessor(string smtpAddress) { _smtpAddress = smtpAddress; }

        public object GetProperty(string schemaName)
        {
            if (schemaName.EndsWith("/0x39FE001E", StringComparison.OrdinalIgnoreCase))
                return _smtpAddress;
            throw new ArgumentException("Unknown property " + schemaName);
        }
    }

    public class Recipient
    {
        internal Recipient(string name, string address)
        {
            Name = name;
            PropertyAccessor = new PropertyAccessor(address);
        }

        public string Name { get; private set; }
        public PropertyAccessor PropertyAccessor { get; private set; }
    }

    public class AddressEntries : List<Recipient> { }

    public class AddressList
    {
        public AddressEntries AddressEntries { get; } = new AddressEntries();
    }

    public class NameSpace
    {
        private bool _loggedOn;

        public void Logon(object profile, object password, object showDialog, object newSession)
        {
            _loggedOn = true;
        }

        public void Logoff()
        {
            _loggedOn = false;
        }

        public AddressList GetGlobalAddressList()
        {
            if (!_loggedOn)
                throw new InvalidOperationException("Not logged on");
            string path = Environment.GetEnvironmentVariable("OUTLOOK_ADDRESS_BOOK")
                ?? Path.Combine(Path.GetDirectoryName(new Uri(typeof(NameSpace).Assembly.CodeBase).LocalPath), "address-book.txt");
            var list = new AddressList();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 2)
                    list.AddressEntries.Add(new Recipient(parts[0], parts[1]));
            }
            return list;
        }

        public SelectNamesDialog GetSelectNamesDialog()
        {
            return new SelectNamesDialog();
        }
    }

    public class SelectNamesDialog
    {
        public bool AllowMultipleSelection { get; set; }
        public bool ForceResolution { get; set; }
        public string Caption { get; set; }
        public AddressList InitialAddressList { get; set; }
        public OlDefaultSelectNamesDisplayMode DisplayMode { get; private set; }
        public List<Recipient> Recipients { get; } = new List<Recipient>();

        public void SetDefaultDisplayMode(OlDefaultSelectNamesDisplayMode mode)
        {
            DisplayMode = mode;
        }

        /// <summary>
        /// Shows the address list; a name typed in the box is taken as well unless ForceResolution
        /// is set. Returns false when the dialog is cancelled.
        /// </summary>
        public bool Display()
        {
            using (var form = new Form { Text = Caption, Name = "SelectNamesDialog" })
            {
                var entries = new ListBox { Name = "entries", Dock = DockStyle.Fill, SelectionMode = AllowMultipleSelection ? SelectionMode.MultiExtended : SelectionMode.One };
                var typed = new TextBox { Name = "typed", Dock = DockStyle.Top, Enabled = !ForceResolution };
                var ok = new Button { Name = "ok", Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                entries.DisplayMember = "Name";
                if (InitialAddressList != null)
                    entries.Items.AddRange(InitialAddressList.AddressEntries.ToArray());
                form.Controls.AddRange(new Control[] { entries, typed, ok });
                form.AcceptButton = ok;
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
                foreach (Recipient recipient in entries.SelectedItems)
                    Recipients.Add(recipient);
                if (!ForceResolution && typed.Text.Contains("@"))
                    Recipients.Add(new Recipient(typed.Text, typed.Text));
                return true;
            }
        }
    }
}
