// Stand-in for the Lync client model (Microsoft.Lync.Model): only the members LyncWrapper calls.
// The running client is described by a key=value file (LYNC_CLIENT_FILE, else lync-client.txt
// beside this assembly); with no such file no client is running and GetClient throws.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Lync.Model
{
    public enum ClientState { Uninitialized, SignedOut, SigningIn, SignedIn, SigningOut }

    public enum ContactAvailability { None, Free, Busy, DoNotDisturb, Away, Offline }

    public enum ContactInformationType { Availability, ActivityId, PhoneNumbers }

    public enum PublishableContactInformationType { Availability }

    public enum ContactEndpointType { WorkPhone, MobilePhone, HomePhone }

    public class ClientNotFoundException : Exception
    {
        public ClientNotFoundException(string message) : base(message) { }
    }

    public class ClientStateChangedEventArgs : EventArgs
    {
        public ClientStateChangedEventArgs(ClientState newState) { NewState = newState; }
        public ClientState NewState { get; private set; }
    }

    public class ContactInformationChangedEventArgs : EventArgs { }

    public class ContactEndpoint
    {
        public ContactEndpointType Type { get; internal set; }
        public string Uri { get; internal set; }
    }

    public class Contact
    {
        internal ContactAvailability Availability;
        internal string ActivityId;
        internal readonly List<object> Endpoints = new List<object>();

        public event EventHandler<ContactInformationChangedEventArgs> ContactInformationChanged;

        public object GetContactInformation(ContactInformationType type)
        {
            switch (type)
            {
                case ContactInformationType.Availability: return Availability;
                case ContactInformationType.ActivityId: return ActivityId;
                default: return new List<object>(Endpoints);
            }
        }

        internal void RaiseChanged()
        {
            ContactInformationChanged?.Invoke(this, new ContactInformationChangedEventArgs());
        }
    }

    public class Self
    {
        internal Self(Contact contact) { Contact = contact; }

        public Contact Contact { get; private set; }

        public IAsyncResult BeginPublishContactInformation(Dictionary<PublishableContactInformationType, object> values, AsyncCallback callback, object state)
        {
            if (values.TryGetValue(PublishableContactInformationType.Availability, out object availability))
            {
                Contact.Availability = (ContactAvailability)availability;
                Contact.ActivityId = Contact.Availability.ToString();
            }
            Contact.RaiseChanged();
            // Returns null and never calls the callback, unlike Lync, which returns an
            // IAsyncResult and calls the callback on completion.
            return null;
        }
    }

    public class LyncClient
    {
        public ClientState State { get; private set; }
        public string Uri { get; private set; }
        public Self Self { get; private set; }

        /// <summary>
        /// Never raised in this stub, unlike Lync, which raises it when the client state changes.
        /// </summary>
        public event EventHandler<ClientStateChangedEventArgs> StateChanged;

        public static LyncClient GetClient()
        {
            string path = Environment.GetEnvironmentVariable("LYNC_CLIENT_FILE")
                ?? Path.Combine(Path.GetDirectoryName(new Uri(typeof(LyncClient).Assembly.CodeBase).LocalPath), "lync-client.txt");
            if (!File.Exists(path))
                throw new ClientNotFoundException("No Lync client is running");

            var client = new LyncClient();
            var contact = new Contact();
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq < 0)
                    continue;
                string key = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
                if (key == "state")
                    client.State = (ClientState)Enum.Parse(typeof(ClientState), value);
                else if (key == "uri")
                    client.Uri = value;
                else if (key == "availability")
                    contact.Availability = (ContactAvailability)Enum.Parse(typeof(ContactAvailability), value);
                else if (key == "activity")
                    contact.ActivityId = value;
                else if (Enum.TryParse(key, out ContactEndpointType type))
                    contact.Endpoints.Add(new ContactEndpoint { Type = type, Uri = value });
            }
            if (client.State == ClientState.SignedIn)
                client.Self = new Self(contact);
            return client;
        }
    }
}
