using System;
using System.Text;

using MimeKit;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.Chatting;
using Elsavel.Client.Agent.VoiceCall;
using CallTransferStatus = Elsavel.Common.CallTransferStatus;

namespace Elsavel.Client.Agent.Services.CrmConnectors
{
    /// <summary>
    /// Base of the connectors. Start and Stop run StartConnector and StopConnector once each; a
    /// Raise method hands its event to the matching InternalRaise method only while the connector
    /// runs, so events raised before Start or after Stop are dropped.
    /// </summary>
    abstract class CrmConnector : ICrmConnector, IDisposable
    {
        public CrmConnectorConfigOptions ConfigOptions { get; private set; }

        /// <summary>
        /// Set with IsRunning on start; a connector clears it to tell its worker thread to end.
        /// </summary>
        public bool IsStarted { get; protected set; }

        public bool IsRunning { get; private set; }

        public virtual void Configure(CrmConnectorConfigOptions config)
        {
            ConfigOptions = config;
        }

        public void Start()
        {
            if (!IsRunning)
                StartConnector();
        }

        public void Stop()
        {
            if (IsRunning)
                StopConnector();
        }

        protected virtual void StartConnector()
        {
            IsRunning = true;
            IsStarted = true;
        }

        protected virtual void StopConnector()
        {
            IsStarted = false;
            IsRunning = false;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                Stop();
        }

        public void RaiseAppSetupEvent()
        {
            if (IsRunning)
                InternalRaiseAppSetupEvent();
        }

        public void RaiseCallRingingEvent(string sessionId, IncomingVoiceCallInformation vci, string ivrData)
        {
            if (IsRunning)
                InternalRaiseCallRingingEvent(sessionId, vci, ivrData);
        }

        public void RaiseDialingEvent(string sessionId, OutgoingVoiceCallInformation vci)
        {
            if (IsRunning)
                InternalRaiseDialingEvent(sessionId, vci);
        }

        public void RaiseCallConnectedEvent(string sessionId, string username, string userPhoneNo, VoiceCallInformation vci, string recUrl)
        {
            if (IsRunning)
                InternalRaiseCallConnectedEvent(sessionId, username, userPhoneNo, vci, recUrl);
        }

        public void RaiseCallDisconnectedEvent(string sessionId, string username, string userPhoneNo, VoiceCallInformation vci)
        {
            if (IsRunning)
                InternalRaiseCallDisconnectedEvent(sessionId, username, userPhoneNo, vci);
        }

        public void RaiseSignedInEvent(string sessionId, string username, string phoneNumber)
        {
            if (IsRunning)
                InternalRaiseSignedInEvent(sessionId, username, phoneNumber);
        }

        public void RaiseActivityChangedEvent(string sessionId, string username, CallTransferStatus activity, string changeReason, int availabilityCode)
        {
            if (IsRunning)
                InternalRaiseActivityChangedEvent(sessionId, username, activity, changeReason, availabilityCode);
        }

        public void RaiseWorkItemClassifiedEvent(string sessionId, string username, string workItemId, WorkItemType workItemTypeId, ItemDispositionInformationEx idi)
        {
            if (IsRunning)
                InternalRaiseWorkItemClassifiedEvent(sessionId, username, workItemId, workItemTypeId, idi);
        }

        public void RaiseSignedOutEvent(string sessionId)
        {
            if (IsRunning)
                InternalRaiseSignedOutEvent(sessionId);
        }

        public void RaiseChatSessionStartedEvent(string sessionId, string username, DateTime startDateUtc, UIChatInfo chatInfo)
        {
            if (IsRunning)
                InternalRaiseChatSessionStartedEvent(sessionId, username, startDateUtc, chatInfo);
        }

        public void RaiseChatSessionCompletedEvent(string sessionId, string username, DateTime endDateUtc, TimeSpan duration, UIChatInfo chatInfo, StringBuilder transcript)
        {
            if (IsRunning)
                InternalRaiseChatSessionCompletedEvent(sessionId, username, endDateUtc, duration, chatInfo, transcript);
        }

        public void RaiseEmailSessionStartedEvent(string sessionId, string username, MailInfo mailInfo, MimeMessage mimeInfo)
        {
            if (IsRunning)
                InternalRaiseEmailSessionStartedEvent(sessionId, username, mailInfo, mimeInfo);
        }

        public void RaiseEmailSessionCompletedEvent(string sessionId, string username, MailInfo mailInfo, MimeMessage mimeInfo)
        {
            if (IsRunning)
                InternalRaiseEmailSessionCompletedEvent(sessionId, username, mailInfo, mimeInfo);
        }

        protected abstract void InternalRaiseAppSetupEvent();
        protected abstract void InternalRaiseCallRingingEvent(string sessionId, IncomingVoiceCallInformation vci, string ivrData);
        protected abstract void InternalRaiseDialingEvent(string sessionId, OutgoingVoiceCallInformation vci);
        protected abstract void InternalRaiseCallConnectedEvent(string sessionId, string username, string userPhoneNo, VoiceCallInformation vci, string recUrl);
        protected abstract void InternalRaiseCallDisconnectedEvent(string sessionId, string username, string userPhoneNo, VoiceCallInformation vci);
        protected abstract void InternalRaiseSignedInEvent(string sessionId, string username, string phoneNumber);
        protected abstract void InternalRaiseActivityChangedEvent(string sessionId, string username, CallTransferStatus activity, string changeReason, int availabilityCode);
        protected abstract void InternalRaiseWorkItemClassifiedEvent(string sessionId, string username, string workItemId, WorkItemType workItemTypeId, ItemDispositionInformationEx idi);
        protected abstract void InternalRaiseSignedOutEvent(string sessionId);
        protected abstract void InternalRaiseChatSessionStartedEvent(string sessionId, string username, DateTime startDateUtc, UIChatInfo chatInfo);
        protected abstract void InternalRaiseChatSessionCompletedEvent(string sessionId, string username, DateTime endDateUtc, TimeSpan duration, UIChatInfo chatInfo, StringBuilder transcript);
        protected abstract void InternalRaiseEmailSessionStartedEvent(string sessionId, string username, MailInfo mailInfo, MimeMessage mimeInfo);
        protected abstract void InternalRaiseEmailSessionCompletedEvent(string sessionId, string username, MailInfo mailInfo, MimeMessage mimeInfo);
    }
}
