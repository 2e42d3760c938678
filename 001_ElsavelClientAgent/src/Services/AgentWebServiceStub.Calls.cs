using System;
using Elsavel.Client.Agent.AgentWebService;
using ErrorCode = Elsavel.Common.ErrorCode;

namespace Elsavel.Client.Agent.Services
{
	/// <summary>
	/// The web methods of the main window's call controls (mute, end, call recording), the transfer
	/// notes, the preferred agent of a caller and the screen recording.
	/// </summary>
	public partial class AgentWebServiceStub
	{
		#region Call controls

		/// <summary>
		/// Every method here reads Sid first, so with no open session it throws ElsavelException
		/// (WS_UserNotLoggedIn) before any request is sent.
		/// </summary>
		public ErrorCode TogglePhoneCallMuteMode(string callId, bool mute) => Code(WS.TogglePhoneCallMuteMode(Sid, callId, mute));

		public ErrorCode EndActivePhoneCall(string callId) => Code(WS.EndActivePhoneCall(Sid, callId));

		public ErrorCode PauseInboundCallRecording(string callId) => Code(WS.PauseInboundCallRecording(Sid, callId));

		public ErrorCode ContinueInboundCallRecording(string callId) => Code(WS.ContinueInboundCallRecording(Sid, callId));

		public ErrorCode PauseOutboundCallRecording(string dialoutId) => Code(WS.PauseOutboundCallRecording(Sid, dialoutId));

		public ErrorCode ContinueOutboundCallRecording(string dialoutId) => Code(WS.ContinueOutboundCallRecording(Sid, dialoutId));

		#endregion

		#region Transfer notes and preferred agent

		/// <summary>
		/// The proxy's result is passed through as is, null included.
		/// </summary>
		public TransferInformationData GetInboundCallTransferInformation(string callId) => WS.GetInboundCallTransferInformation(Sid, callId);

		/// <summary>
		/// Code maps the proxy's error code onto Elsavel.Common.ErrorCode. A failure is returned,
		/// never thrown.
		/// </summary>
		public ErrorCode SetInboundCallTransferInformation(string callId, TransferInformationData transferInfo)
			=> Code(WS.SetInboundCallTransferInformation(Sid, callId, transferInfo));

		public ErrorCode SetOutboundCallTransferInformation(string dialoutId, TransferInformationData transferInfo)
			=> Code(WS.SetOutboundCallTransferInformation(Sid, dialoutId, transferInfo));

		/// <summary>
		/// Null when the caller has no preferred agent yet.
		/// </summary>
		public PreferredAgentRoutingInfo GetPreferredAgentRoutingInfoForIncomingCall(string callId) => WS.GetPreferredAgentRoutingInfoForIncomingCall(Sid, callId);

		#endregion

		#region Screen recording

		/// <summary>
		/// Read once per sign-in.
		/// </summary>
		public ScreenRecordingSettings GetScreenRecordingSettings() => Cached("GetScreenRecordingSettings", false, () => WS.GetScreenRecordingSettings(Sid));

		/// <summary>
		/// Ties a recording to the work item it shows.
		/// </summary>
		public ErrorCode RegisterRecording(Guid recordingId, byte recordingTypeId, string workItemId, WorkItemType workItemType)
			=> Code(WS.RegisterRecording(Sid, recordingId, recordingTypeId, workItemId, (byte)workItemType));

		public ErrorCode UpdateScreenRecordingState(Guid videoId, byte state) => Code(WS.UpdateScreenRecordingState(Sid, videoId, state));

		#endregion
	}
}
