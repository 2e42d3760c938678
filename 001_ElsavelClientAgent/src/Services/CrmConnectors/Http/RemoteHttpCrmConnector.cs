/*
 * Reports connector events to a remote HTTP endpoint whose address is the configured connection
 * string. Each InternalRaise override builds a PendingCrmConnEvent and puts the action id and the
 * escaped event fields in the query string of EventsPostUrl. For work item dispositions and chat
 * transcripts, the fields go in PostData instead, and only the action id is in the URL. Every
 * event gets the configured timeout plus a retry count and interval, then is passed to
 * EnqueueCrmEvent in the base class for delivery. Most events also carry a request id from
 * CreateRequestId under the key rqid; the chat, email and disposition events do not.
 */
using System;
using System.Web;
using System.Text;
using System.Security.Cryptography;

using MimeKit;
using Elsavel.Common;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.Chatting;
using Elsavel.Client.Agent.DTOs;
using Elsavel.Client.Agent.Emailing;
using Elsavel.Client.Agent.Forms;
using Elsavel.Client.Agent.Properties;
using Elsavel.Client.Agent.VoiceCall;
using CallTransferStatus = Elsavel.Common.CallTransferStatus;

namespace Elsavel.Client.Agent.Services.CrmConnectors.Http
{
    class RemoteHttpCrmConnector : HttpCrmConnector
    {
        public RemoteHttpCrmConnector() : base()
        {
        }

        #region CrmConnector
        public override void Configure(CrmConnectorConfigOptions config)
        {
            // RunsLocally is cleared before the base class configures. The connection string then
            // becomes the start of every event URL.
            config.RunsLocally = false;
            base.Configure(config);
            EventsPostUrl = config.ConnectionString;
        }
        #endregion

        #region HttpCrmConnector
        protected override void InternalRaiseAppSetupEvent()
        {
            PendingCrmConnEvent pendingEvent = new PendingCrmConnEvent();
            // The fragment from GetSerializedSettings is inserted as is, between the action id and
            // rqid. Every other value in these URLs passes through GetUrlFriendlyString.
            pendingEvent.Url = string.Format("{0}?actionid={1}&{2}&rqid={3}",
                EventsPostUrl,
                ((int)CrmConnEventsIds.AppSettingsChanged).ToString(),
                GetSerializedSettings(),
                GetUrlFriendlyString(CreateRequestId().ToString()));
            // Math.Max of n and n + 4 is n + 4 for ordinary values, so setup gets four more
            // attempts than other events. For example, a configured 3 becomes 7.
            pendingEvent.MaxAttempts = Math.Max(ConfigOptions.SendEventMaxAttempts, ConfigOptions.SendEventMaxAttempts + 4);
            pendingEvent.MsTimeout = ConfigOptions.SendEventMsTimeout;
            // Retries here are spaced three seconds apart, against 500 ms for every other event.
            pendingEvent.RetryInterval = TimeSpan.FromSeconds(3.0);
            EnqueueCrmEvent(pendingEvent);
        }

        protected override void InternalRaiseCallRingingEvent(string sessionId, IncomingVoiceCallInformation vci, string ivrData)
        {
            PendingCrmConnEvent pendingEvent = new PendingCrmConnEvent();
            // ani carries the originating number, callingname the originating name, dnis the
            // destination number and qn the queue name. The IVR data is escaped like any other
            // value.
            pendingEvent.Url = string.Format("{0}?actionid={1}&sessionid={2}&callid={3}&ani={4}&callingname={5}&dnis={6}&qn={7}&ivrdata={8}&rqid={9}",
                EventsPostUrl,
                ((int)CrmConnEventsIds.CallRinging).ToString(),
                GetUrlFriendlyString(sessionId),
                GetUrlFriendlyString(vci.CallId),
                GetUrlFriendlyString(vci.OrgNumber),
                GetUrlFriendlyString(vci.OrgName),
                GetUrlFriendlyString(vci.DstNumber),
                GetUrlFriendlyString(vci.QueueName),
                GetUrlFriendlyString(ivrData),
                GetUrlFriendlyString(CreateRequestId().ToString()));
            // These are the standard delivery settings that the other events repeat: the
            // configured attempt count and timeout, with retries 500 ms apart.
            pendingEvent.MaxAttempts = ConfigOptions.SendEventMaxAttempts;
            pendingEvent.MsTimeout = ConfigOptions.SendEventMsTimeout;
            pendingEvent.RetryInterval = TimeSpan.FromMilliseconds(500.0);
            EnqueueCrmEvent(pendingEvent);
        }

        protected override void InternalRaiseDialingEvent(string sessionId, OutgoingVoiceCallInformation vci)
        {
            PendingCrmConnEvent pendingEvent = new PendingCrmConnEvent();
            // dest carries the dialled number; orgname and orgnumber carry the originating side of
            // the outgoing call.
            pendingEvent.Url = string.Format("{0}?actionid={1}&sessionid={2}&callid={3}&dest={4}&orgname={5}&orgnumber={6}&rqid={7}",
                EventsPostUrl,
                ((int)CrmConnEventsIds.SendCallResponse).ToString(),
                GetUrlFriendlyString(sessionId),
                GetUrlFriendlyString(vci.CallId),
                GetUrlFriendlyString(vci.DstNumber),
                GetUrlFriendlyString(vci.OrgName),
                GetUrlFriendlyString(vci.OrgNumber),
                GetUrlFriendlyString(CreateRequestId().ToString()));
            pendingEvent.MaxAttempts = ConfigOptions.SendEventMaxAttempts;
            pendingEvent.MsTimeout = ConfigOptions.SendEventMsTimeout;
            pendingEvent.RetryInterval = TimeSpan.FromMilliseconds(500.0);
            EnqueueCrmEvent(pendingEvent);
        }

        protected override void InternalRaiseCallConnectedEvent(string sessionId, string username, string userPhoneNo, VoiceCallInformation vci, string recUrl)
        {
            PendingCrmConnEvent pendingEvent = new PendingCrmConnEvent();
            // calltype is "1" for an incoming call and "2" for any other direction. The recording
            // URL is escaped so its own query characters cannot break this one.
            pendingEvent.Url = string.Format("{0}?actionid={1}&sessionid={2}&callid={3}&calltype={4}&recurl={5}&rqid={6}&qn={7}&orgname={8}&orgnumber={9}&username={10}&userPhoneNo={11}&secsInQueue={12}&label={13}",
                EventsPostUrl,
                ((int)CrmConnEventsIds.LogCallConnected).ToString(),
                GetUrlFriendlyString(sessionId),
                GetUrlFriendlyString(vci.CallId),
                GetUrlFriendlyString((vci.Direction == VoiceCallDirection.Incoming) ? "1" : "2"),
                GetUrlFriendlyString(recUrl),
                GetUrlFriendlyString(CreateRequestId().ToString()),
                GetUrlFriendlyString(vci.QueueName),
                GetUrlFriendlyString(vci.OrgName),
                GetUrlFriendlyString(vci.OrgNumber),
                GetUrlFriendlyString(username),
                GetUrlFriendlyString(userPhoneNo),
                GetUrlFriendlyString(vci.SecondsWaitingInQueue.ToString()),
                GetUrlFriendlyString(vci.Label));
            pendingEvent.MaxAttempts = ConfigOptions.SendEventMaxAttempts;
            pendingEvent.MsTimeout = ConfigOptions.SendEventMsTimeout;
            pendingEvent.RetryInterval = TimeSpan.FromMilliseconds(500.0);
            EnqueueCrmEvent(pendingEvent);
        }

        protected override void InternalRaiseCallDisconnectedEvent(string sessionId, string username, string userPhoneNo, VoiceCallInformation vci)
        {
            PendingCrmConnEvent pendingEvent = new PendingCrmConnEvent();
            // answered is "1" when the call was connected and "0" otherwise. sdate is the start
            // date in the fixed yyyyMMddHHmmss pattern. Some keys are spelled differently from the
            // connected event (callType, orgName, orgNumber) and go out exactly as written.
            pendingEvent.Url = string.Format("{0}?actionid={1}&sessionid={2}&callid={3}&answered={4}&sdate={5}&secsduration={6}&secshold={7}&callType={8}&orgName={9}&orgNumber={10}&dstNumber={11}&queueName={12}&username={13}&userPhoneNo={14}&rqid={15}&secsInQueue={16}&label={17}",
                EventsPostUrl,
                ((int)CrmConnEventsIds.LogCallDisconnected).ToString(),
                GetUrlFriendlyString(sessionId),
                GetUrlFriendlyString(vci.CallId),
                GetUrlFriendlyString(vci.Connected ? "1" : "0"),
                GetUrlFriendlyString(vci.StartDate.ToString("yyyyMMddHHmmss")),
                GetUrlFriendlyString(vci.SecondsDuration.ToString()),
                GetUrlFriendlyString(vci.SecondsOnHold.ToString()),
                GetUrlFriendlyString((vci.Direction == VoiceCallDirection.Incoming) ? "1" : "2"),
                GetUrlFriendlyString(vci.OrgName),
                GetUrlFriendlyString(vci.OrgNumber),
                GetUrlFriendlyString(vci.DstNumber),
                GetUrlFriendlyString(vci.QueueName),
                GetUrlFriendlyString(username),
                GetUrlFriendlyString(userPhoneNo),
                GetUrlFriendlyString(CreateRequestId().ToString()),
                GetUrlFriendlyString(vci.SecondsWaitingInQueue.ToString()),
                GetUrlFriendlyString(vci.Label));
            pendingEvent.MaxAttempts = ConfigOptions.SendEventMaxAttempts;
            pendingEvent.MsTimeout = ConfigOptions.SendEventMsTimeout;
            pendingEvent.RetryInterval = TimeSpan.FromMilliseconds(500.0);
            EnqueueCrmEvent(pendingEvent);
        }

        protected override void InternalRaiseSignedInEvent(string sessionId, string username, string phoneNumber)
        {
            PendingCrmConnEvent pendingEvent = new PendingCrmConnEvent();
            // Sign-in sends the session, the username and the phone number, plus a request id.
            pendingEvent.Url = string.Format("{0}?actionid={1}&sessionid={2}&username={3}&phoneNumber={4}&rqid={5}",
                EventsPostUrl,
                ((int)CrmConnEventsIds.SignIn).ToString(),
                GetUrlFriendlyString(sessionId),
                GetUrlFriendlyString(username),
                GetUrlFriendlyString(phoneNumber),
                GetUrlFriendlyString(CreateRequestId().ToString()));
            pendingEvent.MaxAttempts = ConfigOptions.SendEventMaxAttempts;
            pendingEvent.MsTimeout = ConfigOptions.SendEventMsTimeout;
            pendingEvent.RetryInterval = TimeSpan.FromMilliseconds(500.0);
            EnqueueCrmEvent(pendingEvent);
        }

        protected override void InternalRaiseActivityChangedEvent(string sessionId, string username, CallTransferStatus activity, string changeReason, int availabilityCode)
        {
            PendingCrmConnEvent pendingEvent = new PendingCrmConnEvent();
            // activityCode is the integer value of the CallTransferStatus enum; availabilitycode
            // is the number passed in as is.
            pendingEvent.Url = string.Format("{0}?actionid={1}&sessionid={2}&activityCode={3}&changereason={4}&availabilitycode={5}&username={6}&rqid={7}",
                EventsPostUrl,
                ((int)CrmConnEventsIds.LogActivityChanged).ToString(),
                GetUrlFriendlyString(sessionId),
                GetUrlFriendlyString(((int)activity).ToString()),
                GetUrlFriendlyString(changeReason),
                GetUrlFriendlyString(availabilityCode.ToString()),
                GetUrlFriendlyString(username),
                GetUrlFriendlyString(CreateRequestId().ToString()));
            pendingEvent.MaxAttempts = ConfigOptions.SendEventMaxAttempts;
            pendingEvent.MsTimeout = ConfigOptions.SendEventMsTimeout;
            pendingEvent.RetryInterval = TimeSpan.FromMilliseconds(500.0);
            EnqueueCrmEvent(pendingEvent);
        }

        protected override void InternalRaiseWorkItemClassifiedEvent(string sessionId, string username, string workItemId, WorkItemType workItemTypeId, ItemDispositionInformationEx idi)
        {
            PendingCrmConnEvent pendingEvent = new PendingCrmConnEvent();
            // Only the action id is in the URL. The disposition fields go in PostData, encoded the
            // same way as a query string.
            pendingEvent.Url = String.Format("{0}?actionid={1}",
                EventsPostUrl,
                ((int)CrmConnEventsIds.SendWiDisposition).ToString());
            pendingEvent.MaxAttempts = ConfigOptions.SendEventMaxAttempts;
            pendingEvent.MsTimeout = ConfigOptions.SendEventMsTimeout;
            pendingEvent.RetryInterval = TimeSpan.FromMilliseconds(500.0);
            // wt is the byte value of the work item type, and flag is "1" when the item is flagged
            // to a supervisor. This event carries no rqid.
            pendingEvent.PostData = String.Format(
                "sessionid={0}&username={1}&w={2}&wt={3}&ct={4}&ctref1={5}&ctref2={6}&ctref3={7}&ms={8}&ss={9}&ssd={10}&res={11}&flag={12}&flagreason={13}&notes={14}",
                GetUrlFriendlyString(sessionId),
                GetUrlFriendlyString(username),
                GetUrlFriendlyString(workItemId),
                GetUrlFriendlyString(((byte)workItemTypeId).ToString()),
                GetUrlFriendlyString(idi.CallerType),
                GetUrlFriendlyString(idi.CallerTypeRefNo1),
                GetUrlFriendlyString(idi.CallerTypeRefNo2),
                GetUrlFriendlyString(idi.CallerTypeRefNo3),
                GetUrlFriendlyString(idi.MainSubject),
                GetUrlFriendlyString(idi.SubSubject),
                GetUrlFriendlyString(idi.SubSubjectDetail),
                GetUrlFriendlyString(idi.Resolution),
                GetUrlFriendlyString(idi.FlagToSupervisor ? "1" : "0"),
                GetUrlFriendlyString(idi.FlagToSupervisorReason),
                GetUrlFriendlyString(idi.Notes));
            EnqueueCrmEvent(pendingEvent);
        }

        protected override void InternalRaiseSignedOutEvent(string sessionId)
        {
            PendingCrmConnEvent pendingEvent = new PendingCrmConnEvent();
            // Sign-out carries only the session id and a request id.
            pendingEvent.Url = string.Format("{0}?actionid={1}&sessionid={2}&rqid={3}",
                EventsPostUrl,
                ((int)CrmConnEventsIds.SignOut).ToString(),
                GetUrlFriendlyString(sessionId),
                GetUrlFriendlyString(CreateRequestId().ToString()));
            pendingEvent.MaxAttempts = ConfigOptions.SendEventMaxAttempts;
            pendingEvent.MsTimeout = ConfigOptions.SendEventMsTimeout;
            pendingEvent.RetryInterval = TimeSpan.FromMilliseconds(500.0);
            EnqueueCrmEvent(pendingEvent);
        }

        protected override void InternalRaiseChatSessionStartedEvent(string sessionId, string username, DateTime startDateUtc, UIChatInfo chatInfo)
        {
            PendingCrmConnEvent pendingEvent = new PendingCrmConnEvent();
            // startDateUtc.ToString() uses the current culture's default date format, unlike the
            // fixed pattern used for sdate. This event carries no rqid.
            pendingEvent.Url = string.Format("{0}?actionid={1}&sessionid={2}&username={3}&chatSessionId={4}&peerFullName={5}&startDateUtc={6}",
                        EventsPostUrl,
                        ((int)CrmConnEventsIds.ChatSessionStarted).ToString(),
                        GetUrlFriendlyString(sessionId),
                        GetUrlFriendlyString(username),
                        GetUrlFriendlyString(chatInfo.ChatSessionId),
                        GetUrlFriendlyString(chatInfo.PeerFullName),
                        GetUrlFriendlyString(startDateUtc.ToString()));
            pendingEvent.MaxAttempts = ConfigOptions.SendEventMaxAttempts;
            pendingEvent.MsTimeout = ConfigOptions.SendEventMsTimeout;
            pendingEvent.RetryInterval = TimeSpan.FromMilliseconds(500.0);
            EnqueueCrmEvent(pendingEvent);
        }

        protected override void InternalRaiseChatSessionCompletedEvent(string sessionId, string username, DateTime endDateUtc, TimeSpan duration, UIChatInfo chatInfo, StringBuilder transcript)
        {
            PendingCrmConnEvent pendingEvent = new PendingCrmConnEvent();
            // The transcript goes in PostData, and the URL keeps only the action id.
            pendingEvent.Url = String.Format("{0}?actionid={1}",
                        EventsPostUrl,
                        ((int)CrmConnEventsIds.LogChatSession).ToString());
            pendingEvent.MaxAttempts = ConfigOptions.SendEventMaxAttempts;
            pendingEvent.MsTimeout = ConfigOptions.SendEventMsTimeout;
            pendingEvent.RetryInterval = TimeSpan.FromMilliseconds(500.0);
            // The duration is truncated to whole seconds. For example, 125.9 seconds gives "125".
            // The end date uses the culture's default format, as in the start event.
            pendingEvent.PostData = String.Format(
                        "sessionid={0}&username={1}&chatSessionId={2}&peerFullName={3}&transcript={4}&endDateUtc={5}&duration={6}",
                        GetUrlFriendlyString(sessionId),
                        GetUrlFriendlyString(username),
                        GetUrlFriendlyString(chatInfo.ChatSessionId),
                        GetUrlFriendlyString(chatInfo.PeerFullName),
                        GetUrlFriendlyString(transcript.ToString()),
                        GetUrlFriendlyString(endDateUtc.ToString()),
                        GetUrlFriendlyString(((int)duration.TotalSeconds).ToString()));
            EnqueueCrmEvent(pendingEvent);
        }

        protected override void InternalRaiseEmailSessionStartedEvent(string sessionId, string username, MailInfo mailInfo, MimeMessage mimeInfo)
        {
            PendingCrmConnEvent pendingEvent = new PendingCrmConnEvent();
            // The From, To and Cc address lists are sent as their ToString text. Importance and
            // priority are sent as their enum names. Sender is sent only by display name, and as
            // an empty string when the message has none.
            pendingEvent.Url = string.Format("{0}?actionid={1}&sessionid={2}&username={3}&mailid={4}&from={5}&to={6}&subject={7}&date={8}&messageid={9}&inreplyto={10}&importance={11}&cc={12}&priority={13}&sender={14}",
                            EventsPostUrl,
                            ((int)CrmConnEventsIds.EmailSessionStarted).ToString(),
                            GetUrlFriendlyString(sessionId),
                            GetUrlFriendlyString(username),
                            GetUrlFriendlyString(mailInfo.Id),
                            GetUrlFriendlyString(mimeInfo.From.ToString()),
                            GetUrlFriendlyString(mimeInfo.To.ToString()),
                            GetUrlFriendlyString(mimeInfo.Subject),
                            GetUrlFriendlyString(mimeInfo.Date.ToString()),
                            GetUrlFriendlyString(mimeInfo.MessageId),
                            GetUrlFriendlyString(mimeInfo.InReplyTo),
                            GetUrlFriendlyString(mimeInfo.Importance.ToString()),
                            GetUrlFriendlyString(mimeInfo.Cc.ToString()),
                            GetUrlFriendlyString(mimeInfo.Priority.ToString()),
                            GetUrlFriendlyString(mimeInfo.Sender != null ? mimeInfo.Sender.Name.ToString() : string.Empty));
            pendingEvent.MaxAttempts = ConfigOptions.SendEventMaxAttempts;
            pendingEvent.MsTimeout = ConfigOptions.SendEventMsTimeout;
            pendingEvent.RetryInterval = TimeSpan.FromMilliseconds(500.0);
            EnqueueCrmEvent(pendingEvent);
        }

        protected override void InternalRaiseEmailSessionCompletedEvent(string sessionId, string username, MailInfo mailInfo, MimeMessage mimeInfo)
        {
            PendingCrmConnEvent pendingEvent = new PendingCrmConnEvent();
            // Builds exactly the same fields as the started event; only the action id differs.
            pendingEvent.Url = string.Format("{0}?actionid={1}&sessionid={2}&username={3}&mailid={4}&from={5}&to={6}&subject={7}&date={8}&messageid={9}&inreplyto={10}&importance={11}&cc={12}&priority={13}&sender={14}",
                            EventsPostUrl,
                            ((int)CrmConnEventsIds.EmailSessionCompleted).ToString(),
                            GetUrlFriendlyString(sessionId),
                            GetUrlFriendlyString(username),
                            GetUrlFriendlyString(mailInfo.Id),
                            GetUrlFriendlyString(mimeInfo.From.ToString()),
                            GetUrlFriendlyString(mimeInfo.To.ToString()),
                            GetUrlFriendlyString(mimeInfo.Subject),
                            GetUrlFriendlyString(mimeInfo.Date.ToString()),
                            GetUrlFriendlyString(mimeInfo.MessageId),
                            GetUrlFriendlyString(mimeInfo.InReplyTo),
                            GetUrlFriendlyString(mimeInfo.Importance.ToString()),
                            GetUrlFriendlyString(mimeInfo.Cc.ToString()),
                            GetUrlFriendlyString(mimeInfo.Priority.ToString()),
                            GetUrlFriendlyString(mimeInfo.Sender != null ? mimeInfo.Sender.Name.ToString() : string.Empty));
            pendingEvent.MaxAttempts = ConfigOptions.SendEventMaxAttempts;
            pendingEvent.MsTimeout = ConfigOptions.SendEventMsTimeout;
            pendingEvent.RetryInterval = TimeSpan.FromMilliseconds(500.0);
            EnqueueCrmEvent(pendingEvent);
        }
        #endregion
    }
}
