/*
 * Reports agent activity to a CRM listener on the local machine by turning each event into an HTTP
 * request and queueing it as a pending event. StartConnector must run first: it makes sure the
 * wildcard listener URL for the configured port is reserved through netsh, then sets EventsPostUrl
 * to the same path on localhost and starts the base connector. Each Raise method builds a URL
 * under EventsPostUrl, passing every value through GetUrlFriendlyString. It then hands a
 * PendingCrmConnEvent with an attempt limit, timeout and retry interval to EnqueueCrmEvent. The
 * classified-item and chat-completed events send their fields as PostData instead of in the query
 * string.
 */
using MimeKit;
using System.Text;
using System;
using System.Deployment.Application;
using System.Linq;
using System.Web.UI;
using Elsavel.Client.Agent.Chatting;
using Elsavel.Client.Agent.DTOs;
using Elsavel.Client.Agent.VoiceCall;
using Elsavel.Client.Extensions;
using Elsavel.Common;
using WorkItemType = Elsavel.Client.Agent.AgentWebService.WorkItemType;

namespace Elsavel.Client.Agent.Services.CrmConnectors.Http
{
	class LocalHttpCrmConnector : HttpCrmConnector
	{
		protected const string BaseUrlForNetsh = "http://*:{0}/cccon/";
		protected const string BaseUrlForEventPosting = "http://localhost:{0}/cccon/";
		public override void Configure(CrmConnectorConfigOptions config)
		{
			// local crm connector
			config.RunsLocally = true;
			// RunsLocally is set before the base call, so the base Configure already sees it on
			// the config object.
			base.Configure(config);
		}
		protected override void StartConnector()
		{
			var port = ConfigOptions.Port.ToString();
			string baseUrl = String.Format(LocalHttpCrmConnector.BaseUrlForNetsh, port);
			// Because of the short-circuit, registration is attempted only when the status query
			// does not report the URL as already registered. If registering fails, the method
			// returns before EventsPostUrl is set and before the base connector starts.
			if (NetshWrapper.GetUrlRegistrationStatus(baseUrl) != (byte)UrlRegistrationStatus.AlreadyR && !NetshWrapper.RegisterListenerUrl(baseUrl))
			{
				Elsavel.Common.Logging.LogError("CRMConn: Url registration error");
				return;
			}
			// EventsPostUrl is assigned only after the reservation succeeded; every Raise method
			// formats its URL from it.
			EventsPostUrl = String.Format(BaseUrlForEventPosting, port);
			base.StartConnector();
			// IsStarted takes whatever running state the base start produced, so a base start that
			// did not reach running leaves the connector not started.
			this.IsStarted = this.IsRunning;
		}
		protected override void InternalRaiseAppSetupEvent()
		{
			// The setup event gets more tries and a longer gap than the others: with
			// SendEventMaxAttempts 3, MaxAttempts is 3 + 4 = 7, with 3 seconds between retries
			// instead of 500 ms. The settings are serialized straight into the query string after
			// "setup?".
			EnqueueCrmEvent(new PendingCrmConnEvent() {
				Url = string.Format("{0}setup?{1}", EventsPostUrl, GetSerializedSettings()),
				MaxAttempts = Math.Max(ConfigOptions.SendEventMaxAttempts, ConfigOptions.SendEventMaxAttempts + 4),
				MsTimeout = ConfigOptions.SendEventMsTimeout,
				RetryInterval = TimeSpan.FromSeconds(3)
			});
		}
		protected override void InternalRaiseCallRingingEvent(string sessionId, IncomingVoiceCallInformation vci, string ivrData)
		{
			// Ringing carries caller number and name, dialed number, queue name and the IVR data
			// as query parameters; sessionId is not sent.
			var pevt = new PendingCrmConnEvent() {
				Url = string.Format("{0}call/ringing?callid={1}&ani={2}&callingname={3}&dnis={4}&qn={5}&ivrdata={6}", EventsPostUrl,
				GetUrlFriendlyString(vci.CallId), GetUrlFriendlyString(vci.OrgNumber), GetUrlFriendlyString(vci.OrgName), GetUrlFriendlyString(vci.DstNumber), GetUrlFriendlyString(vci.QueueName), GetUrlFriendlyString(ivrData)),
				MaxAttempts = ConfigOptions.SendEventMaxAttempts,
				MsTimeout = ConfigOptions.SendEventMsTimeout,
				RetryInterval = TimeSpan.FromMilliseconds(500)
			};
			EnqueueCrmEvent(pevt);
		}
		protected override void InternalRaiseDialingEvent(string sessionId, OutgoingVoiceCallInformation vci)
		{
			// Dialing reports the destination plus the originating name and number of the outgoing
			// call.
			var pevt = new PendingCrmConnEvent() {
				Url = string.Format("{0}call/dialing?callid={1}&dest={2}&orgname={3}&orgnumber={4}", EventsPostUrl,
				GetUrlFriendlyString(vci.CallId), GetUrlFriendlyString(vci.DstNumber),
				GetUrlFriendlyString(vci.OrgName), GetUrlFriendlyString(vci.OrgNumber)),
				MaxAttempts = ConfigOptions.SendEventMaxAttempts,
				MsTimeout = ConfigOptions.SendEventMsTimeout,
				RetryInterval = TimeSpan.FromMilliseconds(500)
			};
			EnqueueCrmEvent(pevt);
		}
		protected override void InternalRaiseCallConnectedEvent(string sessionId, string username, string userPhoneNo, VoiceCallInformation vci, string recUrl)
		{
			// calltype is "1" for an incoming call and "2" for any other direction; the recording
			// URL is sent as given.
			var pevt = new PendingCrmConnEvent() {
				Url = string.Format("{0}call/connected?callid={1}&calltype={2}&recurl={3}", EventsPostUrl,
				GetUrlFriendlyString(vci.CallId), GetUrlFriendlyString(vci.Direction == VoiceCallDirection.Incoming ? "1" : "2"),
				GetUrlFriendlyString(recUrl)),
				MaxAttempts = ConfigOptions.SendEventMaxAttempts,
				MsTimeout = ConfigOptions.SendEventMsTimeout,
				RetryInterval = TimeSpan.FromMilliseconds(500)
			};
			EnqueueCrmEvent(pevt);
		}
		protected override void InternalRaiseCallDisconnectedEvent(string sessionId, string username, string userPhoneNo, VoiceCallInformation vci)
		{
			// answered is "1" or "0" from Connected. sdate is a fixed 14-digit year-to-second
			// stamp with no separators, independent of culture. The three durations are
			// whole-second integers sent as plain strings.
			var pevt = new PendingCrmConnEvent() {
				Url = string.Format("{0}call/disconnected?callid={1}&answered={2}&sdate={3}&secsduration={4}&secshold={5}&secsInQueue={6}&label={7}",
				EventsPostUrl,
				GetUrlFriendlyString(vci.CallId), GetUrlFriendlyString(vci.Connected ? "1" : "0"), GetUrlFriendlyString(vci.StartDate.ToString("yyyyMMddHHmmss")),
				GetUrlFriendlyString(vci.SecondsDuration.ToString()), GetUrlFriendlyString(vci.SecondsOnHold.ToString()), GetUrlFriendlyString(vci.SecondsWaitingInQueue.ToString()),
				GetUrlFriendlyString(vci.Label)),
				MaxAttempts = ConfigOptions.SendEventMaxAttempts,
				MsTimeout = ConfigOptions.SendEventMsTimeout,
				RetryInterval = TimeSpan.FromMilliseconds(500)
			};
			EnqueueCrmEvent(pevt);
		}
		protected override void InternalRaiseSignedInEvent(string sessionId, string username, string phoneNumber)
		{
			var pevt = new PendingCrmConnEvent() {
				Url = string.Format("{0}session/opened?username={1}&phoneNumber={2}&sessionid={3}",
				EventsPostUrl,
				GetUrlFriendlyString(username), GetUrlFriendlyString(phoneNumber), GetUrlFriendlyString(sessionId)),
				MaxAttempts = ConfigOptions.SendEventMaxAttempts,
				MsTimeout = ConfigOptions.SendEventMsTimeout,
				RetryInterval = TimeSpan.FromMilliseconds(500)
			};
			EnqueueCrmEvent(pevt);
		}
		protected override void InternalRaiseActivityChangedEvent(string sessionId, string username, CallTransferStatus activity, string changeReason, int availabilityCode)
		{
			// activityCode is the integer value of the CallTransferStatus member, not its name.
			var pevt = new PendingCrmConnEvent() {
				Url = string.Format("{0}session/activitychanged?sessionid={1}&activityCode={2}&changereason={3}&availabilitycode={4}",
					EventsPostUrl,
					GetUrlFriendlyString(sessionId), GetUrlFriendlyString(((int)activity).ToString()), GetUrlFriendlyString(changeReason), GetUrlFriendlyString(availabilityCode.ToString())),
				MaxAttempts = ConfigOptions.SendEventMaxAttempts,
				MsTimeout = ConfigOptions.SendEventMsTimeout,
				RetryInterval = TimeSpan.FromMilliseconds(500)
			};
			EnqueueCrmEvent(pevt);
		}
		protected override void InternalRaiseWorkItemClassifiedEvent(string sessionId, string username, string workItemId, WorkItemType workItemTypeId, Agent.AgentWebService.ItemDispositionInformationEx idi)
		{
			// The URL has no query part here; all fields travel in PostData as a form-style
			// string. wt is the work item type cast to byte, and flag is "1" or "0" from
			// FlagToSupervisor. The remaining disposition fields are sent as given.
			var pevt = new PendingCrmConnEvent() {
				Url = string.Format("{0}session/itemclassified", EventsPostUrl),
				MaxAttempts = ConfigOptions.SendEventMaxAttempts,
				MsTimeout = ConfigOptions.SendEventMsTimeout,
				RetryInterval = TimeSpan.FromMilliseconds(500),
				PostData = string.Format("sessionid={0}&username={1}&w={2}&wt={3}&ct={4}&ctref1={5}&ctref2={6}&ctref3={7}&ms={8}&ss={9}&ssd={10}&res={11}&flag={12}&flagreason={13}&notes={14}",
				GetUrlFriendlyString(sessionId), GetUrlFriendlyString(username),
				GetUrlFriendlyString(workItemId), GetUrlFriendlyString(((byte)workItemTypeId).ToString()),
				GetUrlFriendlyString(idi.CallerType), GetUrlFriendlyString(idi.CallerTypeRefNo1), GetUrlFriendlyString(idi.CallerTypeRefNo2), GetUrlFriendlyString(idi.CallerTypeRefNo3),
				GetUrlFriendlyString(idi.MainSubject), GetUrlFriendlyString(idi.SubSubject), GetUrlFriendlyString(idi.SubSubjectDetail),
				GetUrlFriendlyString(idi.Resolution), GetUrlFriendlyString(idi.FlagToSupervisor ? "1" : "0"), GetUrlFriendlyString(idi.FlagToSupervisorReason), GetUrlFriendlyString(idi.Notes))
			};
			EnqueueCrmEvent(pevt);
		}
		protected override void InternalRaiseSignedOutEvent(string sessionId)
		{
			// Session close identifies the session by id only.
			EnqueueCrmEvent(new PendingCrmConnEvent() {
				Url = string.Format("{0}session/closed?sessionid={1}", EventsPostUrl,
					GetUrlFriendlyString(sessionId)),
				MaxAttempts = ConfigOptions.SendEventMaxAttempts,
				MsTimeout = ConfigOptions.SendEventMsTimeout,
				RetryInterval = TimeSpan.FromMilliseconds(500)
			});
		}

		protected override void InternalRaiseChatSessionStartedEvent(string sessionId, string username, DateTime startDateUtc, UIChatInfo chatInfo)
		{
			// startDateUtc.ToString() uses the current culture's default format, unlike the fixed
			// format in the disconnected event.
			var pevt = new PendingCrmConnEvent() {
				Url = string.Format("{0}chat/chatstarted?sessionid={1}&username={2}&chatSessionId={3}&peerFullName={4}&startDateUtc={5}",
					EventsPostUrl,
					GetUrlFriendlyString(sessionId), GetUrlFriendlyString(username), GetUrlFriendlyString(chatInfo.ChatSessionId), GetUrlFriendlyString(chatInfo.PeerFullName), GetUrlFriendlyString(startDateUtc.ToString())),
				MaxAttempts = ConfigOptions.SendEventMaxAttempts,
					MsTimeout = ConfigOptions.SendEventMsTimeout,
				RetryInterval = TimeSpan.FromMilliseconds(500)
			};
			EnqueueCrmEvent(pevt);
		}
		protected override void InternalRaiseChatSessionCompletedEvent(string sessionId, string username, DateTime endDateUtc, TimeSpan duration, UIChatInfo chatInfo, StringBuilder transcript)
		{
			// Logs the full transcript text followed by the duration in whole seconds before the
			// event is queued.
			Elsavel.Common.Logging.LogEvent("CCA-CRM transcript- duration" + transcript.ToString() +" "+ (int)duration.TotalSeconds);
			// As with the classified event, the fields go in PostData rather than the URL; the
			// transcript is included there in full. duration is cut to whole seconds by the int
			// cast, so 90.7 seconds is sent as 90.
			var pevt = new PendingCrmConnEvent() {
				Url = string.Format("{0}session/chatcompleted", EventsPostUrl),
				MaxAttempts = ConfigOptions.SendEventMaxAttempts,
				MsTimeout = ConfigOptions.SendEventMsTimeout,
				RetryInterval = TimeSpan.FromMilliseconds(500),
				PostData = string.Format("sessionid={0}&username={1}&chatSessionId={2}&peerFullName={3}&transcript={4}&endDateUtc={5}&duration={6}", 
					GetUrlFriendlyString(sessionId), GetUrlFriendlyString(username), 
					GetUrlFriendlyString(chatInfo.ChatSessionId), GetUrlFriendlyString(chatInfo.PeerFullName), 
					GetUrlFriendlyString(transcript.ToString()),
					GetUrlFriendlyString(endDateUtc.ToString()),
					GetUrlFriendlyString(((int)duration.TotalSeconds).ToString())),
			};
			EnqueueCrmEvent(pevt);
		}

		protected override void InternalRaiseEmailSessionStartedEvent(string sessionId, string username, Agent.AgentWebService.MailInfo mailInfo, MimeMessage mimeInfo)
		{
			// From, To and Cc are sent as the string form of their address lists, and date as the
			// string form of the message date. sender is the display name of Sender cast to
			// InternetAddress, or an empty string when Sender is null.
			var pevt = new PendingCrmConnEvent() {
				Url = string.Format("{0}email/emailstarted?sessionid={1}&username={2}&mailid={3}&from={4}&to={5}&subject={6}&date={7}&messageid={8}&inreplyto={9}&importance={10}&cc={11}&priority={12}&sender={13}",
					EventsPostUrl,
					GetUrlFriendlyString(sessionId), GetUrlFriendlyString(username),
					GetUrlFriendlyString(mailInfo.Id), GetUrlFriendlyString(mimeInfo.From.ToString()), GetUrlFriendlyString(mimeInfo.To.ToString()), GetUrlFriendlyString(mimeInfo.Subject), GetUrlFriendlyString(mimeInfo.Date.ToString()),
					GetUrlFriendlyString(mimeInfo.MessageId), GetUrlFriendlyString(mimeInfo.InReplyTo),
					 GetUrlFriendlyString(mimeInfo.Importance.ToString()),
					GetUrlFriendlyString(mimeInfo.Cc.ToString()), GetUrlFriendlyString(mimeInfo.Priority.ToString()), GetUrlFriendlyString(mimeInfo.Sender != null ? ((InternetAddress)mimeInfo.Sender).Name.ToString() : string.Empty) 
				),
				MaxAttempts = ConfigOptions.SendEventMaxAttempts,
				MsTimeout = ConfigOptions.SendEventMsTimeout,
				RetryInterval = TimeSpan.FromMilliseconds(500)
			};
			EnqueueCrmEvent(pevt);
		}
		protected override void InternalRaiseEmailSessionCompletedEvent(string sessionId, string username, Agent.AgentWebService.MailInfo mailInfo, MimeMessage mimeInfo)
		{
			// Same parameters as the email started event; only the path, email/emailcompleted,
			// differs.
			var pevt = new PendingCrmConnEvent() {
				Url = string.Format("{0}email/emailcompleted?sessionid={1}&username={2}&mailid={3}&from={4}&to={5}&subject={6}&date={7}&messageid={8}&inreplyto={9}&importance={10}&cc={11}&priority={12}&sender={13}",
					EventsPostUrl,
					GetUrlFriendlyString(sessionId), GetUrlFriendlyString(username),
					GetUrlFriendlyString(mailInfo.Id), GetUrlFriendlyString(mimeInfo.From.ToString()), GetUrlFriendlyString(mimeInfo.To.ToString()), GetUrlFriendlyString(mimeInfo.Subject), GetUrlFriendlyString(mimeInfo.Date.ToString()),
					GetUrlFriendlyString(mimeInfo.MessageId), GetUrlFriendlyString(mimeInfo.InReplyTo),
					GetUrlFriendlyString(mimeInfo.Importance.ToString()),
					GetUrlFriendlyString(mimeInfo.Cc.ToString()), GetUrlFriendlyString(mimeInfo.Priority.ToString()), GetUrlFriendlyString(mimeInfo.Sender != null ? ((InternetAddress)mimeInfo.Sender).Name.ToString() : string.Empty)
					),
				MaxAttempts = ConfigOptions.SendEventMaxAttempts,
				MsTimeout = ConfigOptions.SendEventMsTimeout,
				RetryInterval = TimeSpan.FromMilliseconds(500)
			};
			EnqueueCrmEvent(pevt);
		}
	}
}
