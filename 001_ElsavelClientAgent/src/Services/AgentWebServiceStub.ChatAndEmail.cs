using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Elsavel.Client.Agent.AgentWebService;
using ErrorCode = Elsavel.Common.ErrorCode;

namespace Elsavel.Client.Agent.Services
{
	/// <summary>
	/// The web methods of the email viewer, the chat windows, the text messages and the outbound
	/// notifications.
	/// </summary>
	public partial class AgentWebServiceStub
	{
		#region Email viewer

		/// <summary>
		/// priority is a byte, so a caller narrowing a wider value must keep it within 0 to 255.
		/// </summary>
		public ErrorCode ReleaseAssignedMailToQueue(string mailId, int queueId, byte priority) => Code(WS.ReleaseAssignedMailToQueue(Sid, mailId, queueId, priority));

		public ErrorCode ReleaseAssignedMailToArchive(string mailId) => Code(WS.ReleaseAssignedMailToArchive(Sid, mailId));

		/// <summary>
		/// Null when the mail has no classification yet.
		/// </summary>
		public ItemDispositionInformationEx GetInboundMailDisposition(string mailId) => WS.GetInboundMailDisposition(Sid, mailId) as ItemDispositionInformationEx;

		/// <summary>
		/// Only Success gives true, and the specific failure code is lost.
		/// </summary>
		public bool UpdateInboundMailDisposition(string mailId, ItemDispositionInformationEx info)
			=> Code(WS.UpdateInboundMailDisposition(Sid, mailId, info)) == ErrorCode.Success;

		#endregion

		#region Chat

		/// <summary>
		/// participants is null unless the join succeeded.
		/// </summary>
		public ErrorCode JoinChatSession(string chatId, bool announceUser, out List<ChatParticipantInfo> participants)
		{
			var response = WS.JoinChatSession(Sid, chatId, announceUser);
			// A null response means the service gave no answer. It is reported as
			// WS_ServiceUnavailable rather than dereferenced.
			var code = response == null ? ErrorCode.WS_ServiceUnavailable : Code(response.ErrorCode);
			// A successful join with no participant array gives an empty list, so a non-null list
			// always means success.
			participants = code == ErrorCode.Success ? (response.Participants ?? new ChatParticipantInfo[0]).ToList() : null;
			return code;
		}

		/// <summary>
		/// Null when the server returns no array.
		/// </summary>
		public List<ChatParticipantInfo> GetChatSessionParticipants(string chatId) => WS.GetChatSessionParticipants(Sid, chatId)?.ToList();

		public ErrorCode SendChatMessage(string chatId, ChatMessage message) => Code(WS.SendChatMessage(Sid, chatId, message));

		/// <summary>
		/// Sid is evaluated before CurrentSession.Username, so a signed-out call throws
		/// ElsavelException rather than NullReferenceException.
		/// </summary>
		public ErrorCode ExitChatSession(string chatId) => Code(WS.ExitChatSession(Sid, CurrentSession.Username, chatId));

		/// <summary>
		/// The first table of the server's answer, or null.
		/// </summary>
		public DataTable GetCannedChatMessages(string chatId)
		{
			var ds = WS.GetCannedChatMessages(Sid, chatId);
			return ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
		}

		#endregion

		#region Text messages and notifications

		/// <summary>
		/// recipients holds session ids separated by semicolons.
		/// </summary>
		public ErrorCode BroadcastTextMessage(string recipients, string message) => Code(WS.BroadcastTextMessage(Sid, CurrentSession.Username, recipients, message));

		public ErrorCode AddContactToOutboundCampaign(Guid campaignId, OutboundCampaignContact contact) => Code(WS.AddContactToOutboundCampaign(Sid, campaignId, contact));

		#endregion
	}
}
