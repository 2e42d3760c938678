using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Common;
using ErrorCode = Elsavel.Common.ErrorCode;
using CallTransferStatus = Elsavel.Common.CallTransferStatus;
using NameValuePair = Elsavel.Client.Agent.AgentWebService.NameValuePair;
using WSErrorCode = Elsavel.Client.Agent.AgentWebService.ErrorCode;

namespace Elsavel.Client.Agent.Services
{
	/// <summary>
	/// Wraps the VCCAgent proxy: holds the open session and passes its id to each web method,
	/// returns the server's codes as Elsavel.Common.ErrorCode, and caches what callers allow.
	/// A bool argument named refresh reloads from the server; false returns the cached copy when
	/// there is one. ClearCache empties the cache (done on every sign-in).
	/// </summary>
	public partial class AgentWebServiceStub
	{
		/// <summary>
		/// One proxy per stub. WithTimeout changes its Timeout, so calls made at the same time
		/// through one stub share whichever timeout is set.
		/// </summary>
		private readonly VCCAgent _ws = new VCCAgent();
		private readonly int _defaultTimeout;
		private readonly Dictionary<string, object> _cache = new Dictionary<string, object>();
		private string[] _endpoints;

		public AgentWebServiceStub()
		{
			// The proxy's configured timeout, restored after every WithTimeout call.
			_defaultTimeout = _ws.Timeout;
		}

		/// <summary>
		/// Turns the proxy's per-method execution statistics on for every stub.
		/// </summary>
		public static bool CCAWSMethodsExecStatsCapturingEnabled { get; set; }

		/// <summary>
		/// The agent service URLs; the first one is the one called.
		/// </summary>
		public string[] CCAWSEndpoints
		{
			get { return _endpoints; }
			set
			{
				_endpoints = value;
				// Null or an empty array is stored but leaves the proxy's previous Url in place.
				// Entries after the first are only kept, never called.
				if (value != null && value.Length > 0)
					_ws.Url = value[0];
			}
		}

		/// <summary>
		/// The open session, or null when signed out.
		/// </summary>
		public SessionInfo CurrentSession { get; private set; }

		/// <summary>
		/// Empty when no session is open, so it is safe in log lines.
		/// </summary>
		public string GetCurrentSessionId() => CurrentSession?.SessionId ?? string.Empty;

		public void ClearCache()
		{
			// Takes the same lock as Cached, so a clear never interleaves with a read or a store.
			lock (_cache)
				_cache.Clear();
		}

		#region Helpers

		private VCCAgent WS
		{
			get
			{
				// The static switch is copied on every access, so changing it affects the next
				// call of every stub.
				_ws.WSMethodsExecStatsCapturingEnabled = CCAWSMethodsExecStatsCapturingEnabled;
				return _ws;
			}
		}

		/// <summary>
		/// Evaluated before each call that needs a session, so none reaches the network while
		/// signed out.
		/// </summary>
		private string Sid => CurrentSession?.SessionId ?? throw new ElsavelException(ErrorCode.WS_UserNotLoggedIn);

		private static ErrorCode Code(WSErrorCode errorCode) => errorCode.ToCoreErrorCode();

		/// <summary>
		/// Throws ElsavelException for any result other than Success.
		/// </summary>
		private static void Check(WSErrorCode errorCode)
		{
			// Mapped first, so the exception carries the Elsavel.Common code.
			var code = Code(errorCode);
			if (code != ErrorCode.Success)
				throw new ElsavelException(code);
		}

		/// <summary>
		/// A null result is not cached, so the next call asks the server again.
		/// </summary>
		private T Cached<T>(string key, bool refresh, Func<T> load) where T : class
		{
			// The lock is held only around the dictionary, not during load. Two threads missing
			// the same key may both call the server, and the later result replaces the earlier
			// one.
			lock (_cache)
			{
				// A key must always hold the same T, or this cast throws InvalidCastException.
				if (!refresh && _cache.TryGetValue(key, out var value))
					return (T)value;
			}
			var result = load();
			// With refresh true and a null result, this call returns null, but the old entry stays
			// and later non-refresh calls still get it.
			if (result != null)
			{
				lock (_cache)
					_cache[key] = result;
			}
			return result;
		}

		/// <summary>
		/// Lets the HTTP request outlast the server-side wait of the call.
		/// </summary>
		private T WithTimeout<T>(TimeSpan timeout, Func<int, T> call)
		{
			// Example: a default of 100 000 ms and a 30 s wait give a request timeout of 130 000
			// ms, while the server is told 30 000 ms. Fractions of a millisecond are dropped.
			int ms = (int)timeout.TotalMilliseconds;
			_ws.Timeout = _defaultTimeout + ms;
			try
			{
				return call(ms);
			}
			finally
			{
				// Restored even when the call throws.
				_ws.Timeout = _defaultTimeout;
			}
		}

		private ErrorCode OpenWith(OpenSessionResponse response)
		{
			// No response is reported as WS_ServiceUnavailable.
			if (response == null)
				return ErrorCode.WS_ServiceUnavailable;
			var code = Code(response.ErrorCode);
			// On failure the previous CurrentSession, if any, is kept.
			if (code == ErrorCode.Success)
				CurrentSession = response.SessionInfo;
			return code;
		}

		private DataRow GetItemDispositionSettings(FilterType filter)
		{
			// One row per work item type (FilterType and WorkItemType share their values).
			var ds = Cached("ItemDispositionSettings", false, () => WS.GetItemDispositionSettings(Sid));
			// The key is fixed and refresh is false, so these settings are read once per sign-in.
			var table = ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
			// Select takes a filter expression, so a filter value of 2 gives "WorkItemTypeId = 2".
			// No matching row gives null.
			return table?.Select("WorkItemTypeId = " + (int)filter).FirstOrDefault();
		}

		private bool IsDispositionFieldMandatory(FilterType filter, string column)
		{
			var row = GetItemDispositionSettings(filter);
			// A missing row, a missing column or DBNull all mean not mandatory.
			return row != null && row.Table.Columns.Contains(column) && !(row[column] is DBNull) && Convert.ToBoolean(row[column]);
		}

		#endregion

		#region Session

		/// <summary>
		/// All three open methods replace CurrentSession only on Success.
		/// </summary>
		public ErrorCode OpenSession(string deviceId, string media, string clientId, string username, string password, string phoneExt, bool takeOverPhoneExt, bool passwordIsEncrypted, string productVersion)
			=> OpenWith(WS.OpenSession(deviceId, media, clientId, username, password, phoneExt, takeOverPhoneExt, passwordIsEncrypted, productVersion));

		public ErrorCode OpenSysAdminSession(string deviceId, string media, string clientId, string username, string password, string phoneExt, bool takeOverPhoneExt, bool passwordIsEncrypted, string productVersion)
			=> OpenWith(WS.OpenSysAdminSession(deviceId, media, clientId, username, password, phoneExt, takeOverPhoneExt, passwordIsEncrypted, productVersion));

		public ErrorCode OpenSSOClientSession(string deviceId, string media, string clientId, string ssoToken, string phoneExt, bool takeOverPhoneExt)
			=> OpenWith(WS.OpenSSOClientSession(deviceId, media, clientId, ssoToken, phoneExt, takeOverPhoneExt));

		/// <summary>
		/// The session is dropped on success, and also when the server no longer knows it.
		/// </summary>
		public ErrorCode CloseSession()
		{
			// Sid throws when no session is open, so closing while signed out throws instead of
			// returning a code.
			var code = Code(WS.CloseSession(Sid));
			// These four codes mean the server no longer holds the session, so the local one is
			// dropped as well.
			if (code == ErrorCode.Success || code == ErrorCode.SessionIsInvalid || code == ErrorCode.SessionHasExpired ||
				code == ErrorCode.SessionWasTerminated || code == ErrorCode.SessionTerminatedBySystem)
				CurrentSession = null;
			return code;
		}

		/// <summary>
		/// Only Success counts as renewed.
		/// </summary>
		public bool RenewSession() => Code(WS.RenewSession(Sid)) == ErrorCode.Success;

		/// <summary>
		/// The settings are kept on the server as one string.
		/// </summary>
		public string GetPersonalSettings() => WS.GetPersonalSettings(Sid);

		public ErrorCode SavePersonalSettings(string settings) => Code(WS.SavePersonalSettings(Sid, settings));

		public byte GetPasswordStatus() => WS.GetPasswordStatus(Sid);

		/// <summary>
		/// passwords holds the old and the new password joined by a newline.
		/// </summary>
		public ErrorCode ChangePassword(string passwords) => Code(WS.ChangePassword(Sid, passwords));

		public DataTable GetSecuritySettings() => WS.GetSecuritySettings(Sid);

		public ErrorCode StartLSMSession() => Code(WS.StartLSMSession(Sid));

		public ErrorCode SetInCallStatusAndAvailability(CallTransferStatus status, byte availability, string activity)
			=> Code(WS.SetInCallStatusAndAvailability(Sid, status.ToWSCallTransferStatus(), availability, activity));

		public ErrorCode UpdateTimeTrackingInformation(DataTable data) => Code(WS.UpdateTimeTrackingInformation(Sid, data));

		/// <summary>
		/// Unlike most methods here, this throws on any code but Success.
		/// </summary>
		public void DeliverFeedback(DataSet feedback) => Check(WS.DeliverFeedback(Sid, feedback));

		/// <summary>
		/// Sid is not read, so this works while signed out.
		/// </summary>
		public CCAUpdateCheckResponse CheckForCCAUpdate(CCAUpdateCheckRequest request) => WS.CheckForCCAUpdate(request);

		#endregion

		#region Account (no session needed)

		/// <summary>
		/// Null and nameless entries are dropped, and when names repeat the last value wins. A null
		/// array from the server gives null, not an empty dictionary.
		/// </summary>
		public IDictionary<string, string> GetBrandingOptions(string clientId)
			=> WS.GetBrandingOptions(clientId)?.Where(o => o != null && o.Name != null).GroupBy(o => o.Name).ToDictionary(g => g.Key, g => g.Last().Value);

		/// <summary>
		/// One cache entry per clientId. Sid is not read, so this works before sign-in.
		/// </summary>
		public List<int> GetIdentityProvidersForSSO(string clientId, bool refresh)
			=> Cached("GetIdentityProvidersForSSO:" + clientId, refresh, () => WS.GetIdentityProvidersForSSO(clientId)?.ToList());

		#endregion

		#region Settings and directories

		public DataTable GetActivities(bool refresh) => Cached("GetActivities", refresh, () => WS.GetActivities(Sid));

		public DataTable GetQueuesDirectory(bool refresh) => Cached("GetQueuesDirectory", refresh, () => WS.GetQueuesDirectory(Sid));

		/// <summary>
		/// Not cached: every call asks the server.
		/// </summary>
		public DataSet GetUsersDirectory() => WS.GetUsersDirectory(Sid);

		public DataTable GetAvailableCallerIdInformation(bool refresh) => Cached("GetAvailableCallerIdInformation", refresh, () => WS.GetAdditionalCallerIdInformation(Sid));

		/// <summary>
		/// The key carries the argument, so each queue is cached separately and ClearCache drops
		/// them all.
		/// </summary>
		public VoiceQueueSettings GetVoiceQueueSettings(int queueId, bool refresh)
			=> Cached("GetVoiceQueueSettings:" + queueId, refresh, () => WS.GetVoiceQueueSettings(Sid, queueId));

		public TransferInformationTemplate GetClientTransferInformationTemplate(bool refresh)
			=> Cached("GetClientTransferInformationTemplate", refresh, () => WS.GetClientTransferInformationTemplate(Sid));

		public DataSet GetFormsConfigurationSettings(bool refresh) => Cached("GetFormsConfigurationSettings", refresh, () => WS.GetFormsConfigurationSettings(Sid));

		public DataSet GetCRMConnectorSettings() => WS.GetCRMConnectorSettings(Sid);

		public List<OutboundCampaignInfo> GetOutboundCampaigns(bool refresh)
			=> Cached("GetOutboundCampaigns", refresh, () => WS.GetOutboundCampaigns(Sid)?.ToList());

		public List<GlobalPhoneBookEntry> GetGlobalPhoneBook(bool refresh)
			=> Cached("GetGlobalPhoneBook", refresh, () => WS.GetGlobalPhoneBook(Sid)?.ToList());

		public DataTable GetUDTChannels(bool refresh) => Cached("GetUDTChannels", refresh, () => WS.GetUDTChannels(Sid));

		public DataTable GetUDTSubjects(bool refresh) => Cached("GetUDTSubjects", refresh, () => WS.GetUDTSubjects(Sid));

		/// <summary>
		/// Loaded at sign-in and read later by the transfer window, so it stays cached.
		/// </summary>
		public DataTable GetSecondLevelIvrListing() => Cached("GetSecondLevelIVRListing", false, () => WS.GetSecondLevelIVRListing(Sid));

		public NameValuePair[] GetEnabledSurveyIVRs() => WS.GetEnabledSurveyIVRs(Sid);

		public DataTable GetDailySessionStatistics() => WS.GetDailySessionStatistics(Sid);

		public ErrorCodeDescriptionInfo GetErrorCodeDescriptionInfo(int errorCode, string cultureName) => WS.GetErrorCodeDescriptionInfo(Sid, errorCode, cultureName);

		#endregion

		#region Item disposition

		public DataSet GetItemDispSettingsByTeam(int teamId, bool refresh)
			=> Cached("GetItemDispSettingsByTeam:" + teamId, refresh, () => WS.GetItemDispSettingsByTeam(Sid, teamId));

		public DataSet GetItemDispSettingsByQueue(int queueId, bool refresh)
			=> Cached("GetItemDispSettingsByQueue:" + queueId, refresh, () => WS.GetItemDispSettingsByQueue(Sid, queueId));

		public DataSet GetItemDispSettingsByQueueName(string queueName, bool refresh)
			=> Cached("GetItemDispSettingsByQueueName:" + queueName, refresh, () => WS.GetItemDispSettingsByQueueName(Sid, queueName));

		/// <summary>
		/// 0 never, 1 none, 2 new call, 3 active, 4 any; 0 when the server sets nothing.
		/// </summary>
		internal int GetCurrentItemDispositionMode(FilterType filter)
		{
			var row = GetItemDispositionSettings(filter);
			// Unlike the mandatory checks, the column is not tested for, so a row without
			// DispositionMode throws ArgumentException.
			return row == null || row["DispositionMode"] is DBNull ? 0 : Convert.ToInt32(row["DispositionMode"]);
		}

		internal bool IsCallerSelectionMandatoryWithinCallDisposition(FilterType filter) => IsDispositionFieldMandatory(filter, "CallerTypeRequired");

		internal bool IsMainSubjectSelectionMandatoryWithinCallDisposition(FilterType filter) => IsDispositionFieldMandatory(filter, "MainSubjectRequired");

		internal bool IsResolutionSelectionMandatoryWithinCallDisposition(FilterType filter) => IsDispositionFieldMandatory(filter, "ResolutionRequired");

		public ItemDispositionInformationEx GetInboundCallDisposition(string callId) => WS.GetInboundCallDispositionEx(Sid, callId);

		public ItemDispositionInformationEx GetOutboundCallDisposition(string callId) => WS.GetOutboundCallDispositionEx(Sid, callId);

		/// <summary>
		/// Only Success gives true.
		/// </summary>
		public bool UpdateInboundCallDisposition(string callId, ItemDispositionInformationEx info)
			=> Code(WS.UpdateInboundCallDispositionEx(Sid, callId, info)) == ErrorCode.Success;

		public bool UpdateOutboundCallDisposition(string callId, ItemDispositionInformationEx info)
			=> Code(WS.UpdateOutboundCallDispositionEx(Sid, callId, info)) == ErrorCode.Success;

		public ItemDispositionInformationEx GetArchivedInboundCallDisposition(string callId) => WS.GetArchivedInboundCallDisposition(Sid, callId);

		public ItemDispositionInformationEx GetArchivedOutboundCallDisposition(string callId) => WS.GetArchivedOutboundCallDisposition(Sid, callId);

		public ItemDispositionInformationEx GetArchivedInboundChatSessionDisposition(string chatId) => WS.GetArchivedInboundChatSessionDisposition(Sid, chatId);

		public ItemDispositionInformationEx GetArchivedInboundMailDisposition(string mailId) => WS.GetArchivedInboundMailDisposition(Sid, mailId);

		#endregion

		#region Voice calls

		/// <summary>
		/// The dial plan is left empty: the server applies the account's own.
		/// </summary>
		public ErrorCode DialoutWithCLID(string requestId, string phoneNumber, string callingName, string callingNumber)
			=> Code(WS.DialoutWithCLID(Sid, requestId, string.Empty, phoneNumber, callingName, callingNumber));

		public ServerInitiatedDialoutInfo GetServerInitiatedDialoutInfo(string callId) => WS.GetServerInitiatedDialoutInfo(Sid, callId);

		/// <summary>
		/// The server's code for the binding is itself the result.
		/// </summary>
		public ErrorCode GetPhoneCallBindingResult(string bindingId) => Code(WS.GetPhoneCallBindingResult(Sid, bindingId));

		public ErrorCode SetPhoneCallOnHold(string callId, bool onHold) => Code(WS.SetPhoneCallOnHold(Sid, callId, onHold));

		public bool IsInboundVoiceCallInProgress(string callId) => WS.IsInboundVoiceCallInProgress(Sid, callId);

		public bool IsOutboundVoiceCallInProgress(string callId) => WS.IsOutboundVoiceCallInProgress(Sid, callId);

		/// <summary>
		/// clientId is what callers hold at hand; the session already names the account.
		/// </summary>
		public string GetVoiceRecordingUrl(string clientId, string callId, string ioCallType) => WS.GetVoiceRecordingUrl(Sid, callId, ioCallType);

		public ErrorCode ForwardInboundCallToQueue(string callId, int queueId) => Code(WS.ForwardInboundCallToQueue(Sid, callId, queueId));

		public ErrorCode ForwardOutboundCallToQueue(string dialoutId, int queueId) => Code(WS.ForwardOutboundCallToQueue(Sid, dialoutId, queueId));

		public ErrorCode ForwardInboundCallToSurveyIVR(string callId, string surveyId) => Code(WS.ForwardInboundCallToSurveyIVR(Sid, callId, surveyId));

		public ErrorCode ForwardOutboundCallToSurveyIVR(string dialoutId, string surveyId) => Code(WS.ForwardOutboundCallToSurveyIVR(Sid, dialoutId, surveyId));

		public ErrorCode ForwardInboundCallToSecondLevelIVR(string callId, int ivrId) => Code(WS.ForwardInboundCallToSecondLevelIVR(Sid, callId, ivrId));

		public ErrorCode ForwardOutboundCallToSecondLevelIVR(string callId, int ivrId) => Code(WS.ForwardOutboundCallToSecondLevelIVR(Sid, callId, ivrId));

		public ErrorCode ForwardInboundCallToSecondLevelIVRForDataCollection(string callId, int ivrId)
			=> Code(WS.ForwardInboundCallToSecondLevelIVRForDataCollection(Sid, callId, ivrId));

		public ErrorCode ForwardOutboundCallToSecondLevelIVRForDataCollection(string callId, int ivrId)
			=> Code(WS.ForwardOutboundCallToSecondLevelIVRForDataCollection(Sid, callId, ivrId));

		/// <summary>
		/// The proxy takes the transfer mode before the caller-id name and number, so the argument
		/// order here differs from this method's own.
		/// </summary>
		public ErrorCode ForwardInboundCallToThirdPartyWithCLID(string callId, string dstNumber, string orgName, string orgNumber, CallTransferMode callTransferMode, int msTimeout)
			=> Code(WS.ForwardInboundCallToThirdPartyWithCLID(Sid, callId, dstNumber, callTransferMode, orgName, orgNumber, msTimeout));

		public ErrorCode ForwardOutboundCallToThirdPartyWithCLID(string dialoutId, string dstNumber, string orgName, string orgNumber, CallTransferMode callTransferMode, int msTimeout)
			=> Code(WS.ForwardOutboundCallToThirdPartyWithCLID(Sid, dialoutId, dstNumber, callTransferMode, orgName, orgNumber, msTimeout));

		public ErrorCode UpdateInboundControlledTransferAudioPath(string requestId, string callId, string targetCallId)
			=> Code(WS.UpdateInboundControlledTransferAudioPath(Sid, requestId, callId, targetCallId));

		public ErrorCode UpdateOutboundControlledTransferAudioPath(string requestId, string dialoutId, string targetCallId)
			=> Code(WS.UpdateOutboundControlledTransferAudioPath(Sid, requestId, dialoutId, targetCallId));

		/// <summary>
		/// Adds a number to the call as a third party.
		/// </summary>
		public ErrorCode Prepare3WayCallingWithCLID(string destPhoneNumber, string callingName, string callingNumber, TimeSpan timeout)
			=> WithTimeout(timeout, ms => Code(WS.Prepare3WayCallingWithCLID(Sid, destPhoneNumber, callingName, callingNumber, ms)));

		/// <summary>
		/// Adds a second-level IVR to the call as a third party.
		/// </summary>
		public ErrorCode Prepare3WayCallingWithCLID(int ivrId, string callingName, string callingNumber, TimeSpan timeout)
			=> WithTimeout(timeout, ms => Code(WS.PrepareSecondLevelIvr3WayCallingWithCLID(Sid, ivrId, callingName, callingNumber, ms)));

		public ErrorCode Update3WayCallingAudioPath(string requestId, string targetCallId) => Code(WS.Update3WayCallingAudioPath(Sid, requestId, targetCallId));

		/// <summary>
		/// True completes the 3-way call, false aborts it.
		/// </summary>
		public ErrorCode Complete3WayCalling(bool accepted) => Code(WS.Complete3WayCalling(Sid, accepted));

		public string GetConfCallMembers() => WS.GetConfCallMembers(Sid);

		public ErrorCode RemoveMemberFromConfCall(string removePartyId) => Code(WS.RemoveMemberFromConfCall(Sid, removePartyId));

		public GetRecentCallsWithTranscriptSummaryResponse GetRecentCallsWithTranscriptSummaryFromInboundCall(string callId)
			=> WS.GetRecentCallsWithTranscriptSummaryFromInboundCall(Sid, callId);

		public GetTranscriptionSummaryResponse GetTranscriptionSummary(Guid transcriptionId) => WS.GetTranscriptSummary(Sid, transcriptionId);

		#endregion

		#region Preferred agent routing

		public PreferredAgentRoutingSettings GetPreferredAgentRoutingSettings() => WS.GetPreferredAgentRoutingSettings(Sid);

		/// <summary>
		/// Loaded at sign-in and read later by the routing dialog, so it stays cached.
		/// </summary>
		public DataTable GetPreferredAgentsListing() => Cached("GetPreferredAgentsListing", false, () => WS.GetPreferredAgentsListing(Sid));

		public ErrorCode UpdatePreferredAgentInfo(PreferredAgentRoutingInfo info) => Code(WS.UpdatePreferredAgentInfo(Sid, info));

		#endregion

		#region Emails

		public ErrorCode ResumeEmail(string mailId) => Code(WS.ResumeEmail(Sid, mailId));

		public MailInfo GetAssignedMailInfoWithoutContent(string mailId) => WS.GetAssignedMailInfoWithoutContent(Sid, mailId);

		public ErrorCode ReleaseAssignedMailToSuspendedEmails(string mailId, DateTime dueDate) => Code(WS.ReleaseAssignedMailToSuspendedEmails(Sid, mailId, dueDate));

		/// <summary>
		/// The server takes at most 255 rows per request.
		/// </summary>
		public DataTable GetSuspendedEmails(int maxRecords) => WS.GetSuspendedEmails(Sid, (byte)Math.Min(Math.Max(maxRecords, 0), byte.MaxValue));

		#endregion

		#region Customers

		/// <summary>
		/// A null array from the server gives null, not an empty list.
		/// </summary>
		public List<CustomerInfo> FindCustomers(string phoneNumber, string postalCode, string emailAddress)
			=> WS.FindCustomers(Sid, phoneNumber, postalCode, emailAddress)?.ToList();

		public List<InteractionInfo> FindCustomerInteractions(Guid customerId, int numberOfDays)
			=> WS.FindCustomerInteractions(Sid, customerId, numberOfDays)?.ToList();

		public ErrorCode RegisterCustomer(CustomerInfo customer) => Code(WS.RegisterCustomer(Sid, customer));

		public ErrorCode UpdateCustomer(CustomerInfo customer) => Code(WS.UpdateCustomer(Sid, customer));

		/// <summary>
		/// The source customer is merged into the target.
		/// </summary>
		public ErrorCode MergeCustomers(Guid sourceCustomerId, Guid targetCustomerId) => Code(WS.MergeCustomers(Sid, sourceCustomerId, targetCustomerId));

		public ErrorCode RegisterCustomerInteraction(InteractionInfo interaction) => Code(WS.RegisterCustomerInteraction(Sid, interaction));

		#endregion
	}
}
