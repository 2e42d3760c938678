using Microsoft.Lync.Model;
using System;
using System.Collections.Generic;
using Elsavel.Client.Extensions;


namespace Elsavel.Extensions.Lync
{
    /// <summary>
    /// Wraps the signed-in user's Lync contact and keeps the current and previous availability and
    /// activity. Start must succeed before the presence and phone values hold anything.
    /// </summary>
    public class LyncWrapper : ILyncWrapper
    {
        private LyncClient _client;
        private Self _self;
        private Contact _contact;

        private string _currentAct;
        private string _lastAct;
        private string _phoneNumber;

        private int _startInfo = -1;
        private ContactAvailability _currentAvail = ContactAvailability.None;
        private ContactAvailability _lastAvail = ContactAvailability.None;
        private ClientState _clientState = ClientState.Uninitialized;

        public LyncWrapper() { }

        // Start is int to distinguish source of failure:
        // 0 == Success
        // 1 == Already Running
        // 2 == Lync Not Installed
        // 3 == Lync Not Signed In
        public int Start()
        {
            // _startInfo is 0 only after a full successful Start, and Stop sets it back to -1. A
            // second Start before Stop returns 1 and does not attach the handlers twice.
            if (_startInfo == 0)
                return 1;

            if (_client == null)
            {
                getLyncClient();
                if (_client == null)
                    return 2;
            }
            else
                _clientState = _client.State;

            // _clientState is read from the client here and is updated later by clientChanged.
            // Anything other than SignedIn returns 3.
            if (_clientState != ClientState.SignedIn)
                return 3;

            _self = _client.Self;
            _contact = _self.Contact;

            if (_contact == null)
                return 3;

            getPhoneNumber();
            _contact.ContactInformationChanged += new EventHandler<ContactInformationChangedEventArgs>(contactInformationChanged);
            _client.StateChanged += new EventHandler<ClientStateChangedEventArgs>(clientChanged);
            // Reads the initial presence at once instead of waiting for the first change
            // notification. Passing null args is fine because the handler never reads them.
            contactInformationChanged(this, null);

            _startInfo = 0;
            return _startInfo;
        }

        public void Stop()
        {
            // Don't bother with detaching events - if we're unloaded on
            // Shutdown we can't use COM (and that causes a CLR crash).
            
            _startInfo = -1;
            _contact = null;
            _self = null;

            // Clearing the event fields detaches every subscriber, so they must subscribe again
            // after the next Start.
            _currentAct = String.Empty;
            OnPresenceChanged = null;
            OnStateChanged = null;
            _lastAct = String.Empty;
            _lastAvail = ContactAvailability.None;
            _currentAvail = ContactAvailability.None;
            _phoneNumber = String.Empty;
        }

        // NewPresence is expected to be an integer from a
        // ContactAvailability enumeration. Invalid values are set
        // to ContactAvailability.Busy.
        public void ChangePresence(int NewPresence)
        {
            if (_clientState != ClientState.SignedIn)
                return;

            // Busy is the fallback for any integer that is not a defined ContactAvailability
            // value.
            ContactAvailability newAvailability = ContactAvailability.Busy;

            if (Enum.IsDefined(typeof(ContactAvailability), NewPresence))
                newAvailability = (ContactAvailability)
                        Enum.ToObject(typeof(ContactAvailability), NewPresence);

            var publishItems = new Dictionary<PublishableContactInformationType, object>() {
                { PublishableContactInformationType.Availability,
                    newAvailability }
            };

            // Publishing is asynchronous and has no callback. The new availability reaches
            // CurrentAvailability only when Lync raises ContactInformationChanged.
            _client.Self.BeginPublishContactInformation(publishItems, null, null);
        }

        public string Uri
        {
            get { return _client.Uri; }
        }

        public string PhoneNumber
        {
            get { return _phoneNumber; }
        }

        public string CurrentActivity
        {
            get { return _currentAct; }
        }

        public string LastActivity
        {
            get { return _lastAct; }
        }

        public int CurrentAvailability
        {
            get { return (int)_currentAvail; }
        }

        public int LastAvailability
        {
            get { return (int)_lastAvail; }
        }

        public string RawLastAvailability
        {
            get { return _lastAvail.ToString(); }
        }

        public string RawCurrentAvailability
        {
            get { return _currentAvail.ToString(); }
        }

        public string UserState
        {
            get { return _clientState.ToString(); }
        }

        public event EventHandler OnPresenceChanged;
        public event EventHandler OnStateChanged;

        // When we are notified of a contact information change, we record the
        // new state and raise our presence event (if applicable).
        private void contactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            if (_clientState != ClientState.SignedIn)
                return;

            ContactAvailability newsAvail;
            string newsActivity;

            // If reading from the contact throws, the notification is dropped and the previous
            // values stay as they are.
            try
            {
                newsAvail = (ContactAvailability)_contact.GetContactInformation(
                                ContactInformationType.Availability);

                newsActivity = _contact.GetContactInformation(
                                ContactInformationType.ActivityId).ToString();
            }
            catch
            {
                return;
            }

            // Only a real change moves current into last, so repeated notifications never
            // overwrite the previous values. On the first call from Start, "last" keeps the
            // initial None and an empty activity.
            if (newsAvail != _currentAvail || newsActivity != _currentAct)
            {
                _lastAvail = _currentAvail;
                _lastAct = _currentAct;
                _currentAvail = newsAvail;
                _currentAct = newsActivity;

                if (OnPresenceChanged != null)
                    RaiseEvent(OnPresenceChanged, this, null);
            }
        }

        // Record new state and raise event (if applicable)
        private void clientChanged(object sender, ClientStateChangedEventArgs e)
        {
            // The new state is stored before the event is raised, so handlers that read UserState
            // see the new value.
            _clientState = e.NewState;

            if (OnStateChanged != null)
                RaiseEvent(OnStateChanged, this, null);
        }

        // Get user phone number and save to internal variable
        private void getPhoneNumber()
        {
            _phoneNumber = String.Empty;
            List<object> endpoints = (List<object>)
                _contact.GetContactInformation(ContactInformationType.PhoneNumbers);

            // The first WorkPhone endpoint wins. If there is none, PhoneNumber stays empty.
            foreach (ContactEndpoint point in endpoints)
            {
                if (point.Type == ContactEndpointType.WorkPhone)
                {
                    _phoneNumber = point.Uri;
                    break;
                }
            }
        }


        // Get a handle on the Lync client object
        private void getLyncClient()
        {
            try
            {
                _client = LyncClient.GetClient();
                _clientState = _client.State;
            }
            catch
            {
                // A null client makes Start return 2.
                _client = null;
            }
        }


        // http://msdn.microsoft.com/en-us/library/4aas3aa6.aspx (code sample)
        internal static void InvokeDelegates(MulticastDelegate mDelegate,
                                             object sender, EventArgs e)
        {
            if (mDelegate == null)
                return;

            Delegate[] delegates = mDelegate.GetInvocationList();
            if (delegates == null)
                return;

            // Iterate through the targets and invoke the method based on whether the
            // target is a control or a regular class/object
            foreach (Delegate del in delegates)
            {
                // If it is a generic class, and is a control, then it
                // must not be a threaded component, which is no good - ABORT!
                if ((del.Target != null) &&
                    (del.Target.GetType().ContainsGenericParameters))
                {
                    // This returns rather than continues, so this delegate and every delegate
                    // after it in the list are skipped.
                    return;
                }

                object[] deArgs = new object[] { sender, e };
                System.ComponentModel.ISynchronizeInvoke deTarget =
                        del.Target as System.ComponentModel.ISynchronizeInvoke;

                // ISynchronizeInvoke.Invoke runs the handler on the target's own thread and blocks
                // until it finishes. Other targets are called directly on the Lync event thread.
                if (deTarget != null)
                {
                    deTarget.Invoke(del, deArgs);
                }
                else
                {
                    del.DynamicInvoke(deArgs);
                }
            }
        }

        // http://msdn.microsoft.com/en-us/library/4aas3aa6.aspx (code sample)
        internal static void RaiseEvent(MulticastDelegate mDelegate,
                                        object sender, EventArgs e)
        {
            try
            {
                // We have to suppress exceptions from being returned to Lync
                // so that Lync doesn't return an error.
                InvokeDelegates(mDelegate, sender, e);
            }
            catch { }
        }
    }
}
