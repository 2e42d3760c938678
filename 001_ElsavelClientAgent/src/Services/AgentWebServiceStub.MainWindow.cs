using System;
using System.Data;
using System.IO;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Common;
using ErrorCode = Elsavel.Common.ErrorCode;

namespace Elsavel.Client.Agent.Services
{
	/// <summary>
	/// The web methods the main window calls for its menus: global statistics, starting and
	/// joining chats, taking an assigned email and creating a task.
	/// </summary>
	public partial class AgentWebServiceStub
	{
		public DataTable GetDailyGlobalStatistics(int slWaitTime) => WS.GetDailyGlobalStatistics(Sid, slWaitTime);

		/// <summary>
		/// One user gives a chat session, several a conference; chatId is null unless it succeeded.
		/// </summary>
		public ErrorCode OpenChatSession(string[] destSessionIds, out string chatId)
		{
			// A single id opens a one-to-one session; any other count, zero included, opens a
			// conference. A null array throws NullReferenceException.
			var response = destSessionIds.Length == 1 ? WS.OpenChatSession(Sid, destSessionIds[0]) : WS.OpenChatConference(Sid, destSessionIds);
			var code = response == null ? ErrorCode.WS_ServiceUnavailable : Code(response.ErrorCode);
			chatId = code == ErrorCode.Success ? response.ChatId : null;
			return code;
		}

		/// <summary>
		/// Throws ElsavelException when the server refuses.
		/// </summary>
		public string[] GetActiveChatSessions()
		{
			var response = WS.GetActiveChatSessions(Sid);
			// No response gives an empty list; only an answer carrying a refusal code throws.
			if (response == null)
				return new string[0];
			Check(response.ErrorCode);
			return response.ChatIds ?? new string[0];
		}

		/// <summary>
		/// exitCode 0 takes the assigned email; any other value hands it back.
		/// </summary>
		public ErrorCode CompleteEmailAssignment(string bindingId, int exitCode) => Code(WS.CompleteEmailAssignment(Sid, bindingId, exitCode));

		/// <summary>
		/// The MIME text of an assigned email, downloaded chunk by chunk; null when a chunk is
		/// missing.
		/// </summary>
		public byte[] DownloadMime(string mailId)
		{
			var info = WS.PrepareMimeDownload(Sid, mailId);
			if (info == null)
				return null;
			// Check runs before the try, so a refused preparation throws without
			// CompleteMimeDownload being called.
			Check(info.ErrorCode);

			try
			{
				using (var content = new MemoryStream())
				{
					// Chunks are requested in index order, 0 to ChunkCount − 1, and appended. A
					// ChunkCount of 0 gives an empty array.
					for (int i = 0; i < info.ChunkCount; i++)
					{
						byte[] chunk = WS.DownloadMimeChunk(Sid, info.DocId, i);
						if (chunk == null)
							return null;
						content.Write(chunk, 0, chunk.Length);
					}
					return content.ToArray();
				}
			}
			finally
			{
				// Runs on success, on a missing chunk and on exceptions, so the server is always
				// told the download of the prepared document has ended.
				WS.CompleteMimeDownload(Sid, info.DocId);
			}
		}

		public ErrorCode CreateUserDefinedTask(byte sourceId, string channel, string title, byte[] mimeData, int queueId, byte priority, DateTime dueDate, ItemDispositionInformationEx dispInfo)
			=> Code(WS.CreateUserDefinedTask(Sid, sourceId, channel, title, mimeData, queueId, priority, dueDate, dispInfo));
	}
}
