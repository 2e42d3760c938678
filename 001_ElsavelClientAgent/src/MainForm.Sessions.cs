using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Elsavel.Client.Agent.Chatting;
using WorkItemType = Elsavel.Client.Agent.AgentWebService.WorkItemType;
using Elsavel.Common;
using MimeKit;

namespace Elsavel.Client.Agent
{
    internal partial class MainForm : LocalizableForm
    {
        #region Custom notifications

        /// <summary>
        /// A text the server sends the agent; shown in the tray.
        /// </summary>
        private void onCustomNotificationReceived(int notificationId, string text)
        {
            Logging.LogEvent(string.Format("{0} Custom notification {1} received: {2}", Globals.AgentWebServiceStub.GetCurrentSessionId(), notificationId, text));
            showNotificationInTray(NotificationDisplayMsTimeout, GetPreferredFormTitle(Globals.SettingsManager.DistributorPlatform), text, ToolTipIcon.Info);
        }

        /// <summary>
        /// This client defines no custom request, so each one is logged and refused.
        /// </summary>
        private ErrorCode onCustomRequestReceived(int requestId, string data)
        {
            Logging.LogWarning(string.Format("{0} Custom request {1} is not supported: {2}", Globals.AgentWebServiceStub.GetCurrentSessionId(), requestId, data));
            return ErrorCode.FeatureNotImplemented;
        }

        #endregion

        #region Chat

        /// <summary>
        /// Opens a chat with the users picked; several users make a conference.
        /// </summary>
        private void btnChatStartSession_Click(object sender, EventArgs e)
        {
            try
            {
                string[] sessionIds;
                using (var usersForm = new SelectUsersForm())
                {
                    if (internalShowDialog(usersForm) != DialogResult.OK)
                    {
                        return;
                    }
                    // Users whose SessionId is empty are dropped. If none are left, no chat is
                    // opened and the server is not called.
                    sessionIds = usersForm.SelectedUsers.Select(u => u["SessionId"].ToString()).Where(id => id.Length > 0).ToArray();
                }
                if (sessionIds.Length == 0)
                {
                    return;
                }

                // The wait cursor is set only after the picker closes. The finally block resets it
                // on every path, including the early returns above.
                Cursor = Cursors.WaitCursor;
                string chatSessionId;
                ErrorCode errorCode = Globals.AgentWebServiceStub.OpenChatSession(sessionIds, out chatSessionId);
                if (errorCode == ErrorCode.Success)
                {
                    // The opener passes false here; joining an existing session passes true.
                    errorCode = getOrAddChatSessionThread(chatSessionId).Begin(false);
                }
                if (errorCode != ErrorCode.Success)
                {
                    // If OpenChatSession failed, chatSessionId may be null. getChatSessionThread
                    // returns null for that, so nothing is closed.
                    getChatSessionThread(chatSessionId)?.Close();
                    displayOperationCouldNotBeCompletedMessage(errorCode, null);
                }
            }
            catch (Exception ex)
            {
                LogAndDisplayException("Error starting chat session", ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Joins the agent's active chat sessions that have no window open; with none, the open
        /// windows come up.
        /// </summary>
        private void btnChatJoinSession_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Sessions that already have a window are skipped, so no chat gets a second
                // window. ToArray fixes the list before the loop adds to _chatSessions, and the
                // count check below relies on it.
                string[] chatSessionIds = Globals.AgentWebServiceStub.GetActiveChatSessions().Where(id => !_chatSessions.ContainsKey(id)).ToArray();
                foreach (string chatSessionId in chatSessionIds)
                {
                    ErrorCode errorCode = getOrAddChatSessionThread(chatSessionId).Begin(true);
                    if (errorCode != ErrorCode.Success)
                    {
                        getChatSessionThread(chatSessionId)?.Close();
                        displayOperationCouldNotBeCompletedMessage(errorCode, null);
                    }
                    else
                    {
                        getChatSessionThread(chatSessionId)?.Show();
                    }
                }

                // With nothing new to join, the button brings the open chat windows forward
                // instead.
                if (chatSessionIds.Length == 0)
                {
                    foreach (ChatSessionThread chatThread in _chatSessions.Values)
                    {
                        chatThread.Show();
                        chatThread.Activate();
                    }
                }
            }
            catch (Exception ex)
            {
                LogAndDisplayException("Error joining chat session", ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs on a pool thread when the agent is invited to a chat: parameter 0 is its id. The
        /// window is made on the UI thread; joining runs here.
        /// </summary>
        private void beginChatSession(string[] requestParameters)
        {
            string chatSessionId = requestParameters[0];
            try
            {
                // Invoke blocks this pool thread until the UI thread has found or created the
                // window. _chatSessions and the form must only be touched there. Begin then runs
                // here, off the UI thread.
                ChatSessionThread chatThread = (ChatSessionThread)Invoke(new Func<ChatSessionThread>(() => getOrAddChatSessionThread(chatSessionId)));
                ErrorCode errorCode = chatThread.Begin(true);
                if (errorCode != ErrorCode.Success)
                {
                    // The close is posted to the UI thread. Its FormClosed handler drops the
                    // window from _chatSessions. The throw sends the error to the log below.
                    BeginInvoke(new MethodInvoker(() => chatThread.Close()));
                    throw new ElsavelException(errorCode);
                }

                // The "C." prefix keeps chat toast keys apart from the "E." email keys.
                BeginInvoke(new MethodInvoker(() => registerNotificationToast("C." + chatSessionId, Globals.ResourceManager.GetString("MenuItemTextChat"), ToolTipIcon.None)));
                // A customer's chat (its opener has no agent session) keeps the agent busy chatting.
                if (string.IsNullOrEmpty(requestParameters.ElementAtOrDefault(1)))
                    BeginInvoke(new MethodInvoker(() => enterBusyOnChattingMode(true)));
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error beginning chat session <{1}>", Globals.AgentWebServiceStub.GetCurrentSessionId(), chatSessionId), ex);
            }
        }

        /// <summary>
        /// Parameters: chat id, sender's user name, text, and the time sent (UTC, yyyyMMddHHmmss).
        /// </summary>
        private void beginAddingChatMessage(string[] requestParameters)
        {
            DateTime sentDateUtc;
            // A missing or unparsable fourth parameter falls back to the current UTC time. The two
            // styles together make the parsed value's Kind Utc.
            if (requestParameters.Length < 4 || !DateTime.TryParseExact(requestParameters[3], "yyyyMMddHHmmss", CultureInfo.InvariantCulture,
                DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out sentDateUtc))
            {
                sentDateUtc = DateTime.UtcNow;
            }

            // A missing sender name passes null, while a missing text becomes an empty string.
            findChatSessionThread(requestParameters)?.AddMessage(requestParameters.ElementAtOrDefault(1), requestParameters.ElementAtOrDefault(2) ?? string.Empty, sentDateUtc);
        }

        /// <summary>
        /// Parameters: chat id, then the session id, user name and full name of who joined.
        /// </summary>
        private void beginNotifyingUserJoinedChatSession(string[] requestParameters)
        {
            findChatSessionThread(requestParameters)?.NotifyUserJoined(chatParticipantUserName(requestParameters));
        }

        private void beginNotifyingUserLeftChatSession(string[] requestParameters)
        {
            findChatSessionThread(requestParameters)?.NotifyUserLeft(chatParticipantUserName(requestParameters));
        }

        private static string chatParticipantUserName(string[] requestParameters)
        {
            // Prefers the user name, which is parameter 2. When only the session id was sent, it
            // falls back to parameter 1.
            return requestParameters.ElementAtOrDefault(2) ?? requestParameters.ElementAtOrDefault(1);
        }

        /// <summary>
        /// From a pool thread: the window of the chat whose id is parameter 0, or null (logged).
        /// </summary>
        private ChatSessionThread findChatSessionThread(string[] requestParameters)
        {
            string chatSessionId = requestParameters[0];
            try
            {
                // Any failure of the cross-thread call is caught below. The message or notice is
                // then dropped, and the pool thread never throws.
                ChatSessionThread chatThread = (ChatSessionThread)Invoke(new Func<ChatSessionThread>(() => getChatSessionThread(chatSessionId)));
                if (chatThread == null)
                {
                    Logging.LogWarning(string.Format("{0} No window for chat session <{1}>", Globals.AgentWebServiceStub.GetCurrentSessionId(), chatSessionId));
                }
                return chatThread;
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error finding chat session <{1}>", Globals.AgentWebServiceStub.GetCurrentSessionId(), chatSessionId), ex);
                return null;
            }
        }

        /// <summary>
        /// UI thread only, like every use of _chatSessions.
        /// </summary>
        private ChatSessionThread getChatSessionThread(string chatSessionId)
        {
            ChatSessionThread chatThread;
            // A null id returns null without reaching the lookup.
            return chatSessionId != null && _chatSessions.TryGetValue(chatSessionId, out chatThread) ? chatThread : null;
        }

        /// <summary>
        /// The window leaves the list when it closes.
        /// </summary>
        private ChatSessionThread getOrAddChatSessionThread(string chatSessionId)
        {
            ChatSessionThread chatThread = getChatSessionThread(chatSessionId);
            if (chatThread == null)
            {
                chatThread = new ChatSessionThread(chatSessionId) { TopMost = Globals.SettingsManager.AlwaysOnTop };
                chatThread.FormClosed += (sender, e) =>
                {
                    // The entry is removed only if it still maps to this window. A newer window
                    // registered under the same id is left alone.
                    if (getChatSessionThread(chatSessionId) == sender)
                    {
                        _chatSessions.Remove(chatSessionId);
                    }
                    // The last chat over, the agent wraps up.
                    if (_currentInCallStatus == CallTransferStatus.BusyOnChatting && Globals.ActiveChatSessionCount == 0)
                        enterWrapUpMode(false);
                };
                // New windows are registered right away, so a second request for the same id
                // reuses this one.
                _chatSessions[chatSessionId] = chatThread;
            }
            return chatThread;
        }

        /// <summary>
        /// On sign-out: leaves every chat session and closes its window without asking.
        /// </summary>
        private void closeChatSessions()
        {
            // The list is copied first because Close raises FormClosed, which removes the entry
            // from _chatSessions while the loop is running.
            foreach (ChatSessionThread chatThread in _chatSessions.Values.ToList())
            {
                // Each chat has its own try, so one failure does not leave the rest open.
                try
                {
                    chatThread.Leave();
                    chatThread.Close();
                    chatThread.Dispose();
                }
                catch (Exception ex)
                {
                    Logging.LogEvent(string.Format("{0} Error closing chat session <{1}>", Globals.AgentWebServiceStub.GetCurrentSessionId(), chatThread.ChatSessionId), ex);
                }
            }
            // This clears entries whose Close threw before FormClosed could remove them.
            _chatSessions.Clear();
        }

        #endregion

        #region Email

        /// <summary>
        /// The server assigned an email (bindingId, mailId, queue name, status code). The agent
        /// takes it when no other work is in progress, else it goes back to the queue.
        /// </summary>
        private void onEmailAssignedStarted(string bindingId, string mailId, string queueName, string statusCode)
        {
            Logging.LogEvent(string.Format("{0} Email {1} assigned from queue {2} (binding {3}, status {4})",
                Globals.AgentWebServiceStub.GetCurrentSessionId(), mailId, queueName, bindingId, statusCode));

            // Exit code 1 hands the email back; 0 accepts it below. Only one work item is taken at
            // a time.
            if (_emailViewer != null || GetCurrentVoiceCallInformation() != null || _bindingInProgress != null || _dialoutInProgress != null)
            {
                Logging.LogWarning(string.Format("{0} Email {1} handed back: another work item is in progress", Globals.AgentWebServiceStub.GetCurrentSessionId(), mailId));
                completeEmailAssignment(bindingId, 1);
                return;
            }

            // The status controls stay off from here on. They come back on in the catch below or
            // when the viewer closes without OK.
            enableMyStatus(false);
            try
            {
                // createEmailViewer checks again under the lock. A viewer created since the test
                // above gives null here, and the catch hands the email back.
                EmailViewForm emailViewer = createEmailViewer();
                if (emailViewer == null)
                    throw new InvalidOperationException("Could not create email viewer");

                AgentWebService.MailInfo mailInfoWithoutContent = Globals.AgentWebServiceStub.GetAssignedMailInfoWithoutContent(mailId);
                if (mailInfoWithoutContent == null)
                    throw new InvalidOperationException("No mail information could be found");

                MimeMessage emailMessage = loadEmailContent(mailId);
                if (emailMessage == null)
                    throw new InvalidOperationException("Content not downloaded");

                emailViewer.QueueId = mailInfoWithoutContent.QueueId;
                // The queue name sent with the assignment wins over the one stored on the mail.
                emailViewer.QueueName = string.IsNullOrEmpty(queueName) ? mailInfoWithoutContent.QueueName : queueName;
                emailViewer.LoadMail(mailInfoWithoutContent, emailMessage);
                // The handlers are attached before accepting, and destroyCurrentEmailViewer
                // detaches them.
                emailViewer.FormClosed += new FormClosedEventHandler(emailViewer_FormClosed);
                emailViewer.VoicemailPlusCallBackRequested += new EventHandler(emailViewer_VoicemailPlusCallBackRequested);

                // The server is told the email is accepted only after its info and content loaded
                // and the viewer is filled. A failure up to here hands it back instead.
                ErrorCode errorCode = Globals.AgentWebServiceStub.CompleteEmailAssignment(bindingId, 0);
                if (errorCode != ErrorCode.Success)
                    throw new ElsavelException(errorCode);

                enterBusyOnEmail(false);
                startScreenRecording(mailId, WorkItemType.Email, Guid.Empty);
                registerNotificationToast("E." + mailId, Globals.ResourceManager.GetString("Msg406"), ToolTipIcon.None);
                emailViewer.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
                emailViewer.Show(this);
                emailViewer.TopLevel = true;
                emailViewer.TopMost = Globals.SettingsManager.AlwaysOnTop;
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error opening assigned email {1}", Globals.AgentWebServiceStub.GetCurrentSessionId(), mailId), ex);
                completeEmailAssignment(bindingId, 1);
                // release is false because the exit code 1 above already returns the email to its
                // queue.
                destroyCurrentEmailViewer(false);
                enableMyStatus(true);
            }
        }

        /// <summary>
        /// Errors are only logged, so the failure paths that call this still reach their cleanup.
        /// </summary>
        private void completeEmailAssignment(string bindingId, int exitCode)
        {
            try
            {
                Globals.AgentWebServiceStub.CompleteEmailAssignment(bindingId, exitCode);
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error completing email assignment {1}", Globals.AgentWebServiceStub.GetCurrentSessionId(), bindingId), ex);
            }
        }

        /// <summary>
        /// One email at a time: null while another viewer is open.
        /// </summary>
        private EmailViewForm createEmailViewer()
        {
            // The test and the assignment share one lock, so two callers cannot both get a viewer.
            lock (_emailViewerSyncRoot)
            {
                if (_emailViewer != null)
                {
                    return null;
                }
                _emailViewer = new EmailViewForm();
                return _emailViewer;
            }
        }

        /// <summary>
        /// Drops the viewer; releaseEmail first hands an email still held back to its queue.
        /// </summary>
        private void destroyCurrentEmailViewer(bool releaseEmail)
        {
            EmailViewForm emailViewer;
            lock (_emailViewerSyncRoot)
            {
                // The field is swapped out under the lock and the work is done outside it. A
                // second call finds null and returns at once.
                emailViewer = _emailViewer;
                _emailViewer = null;
            }
            if (emailViewer == null)
            {
                return;
            }

            try
            {
                // The handlers are detached first, so the dropped viewer raises no more events
                // into this form.
                emailViewer.FormClosed -= emailViewer_FormClosed;
                emailViewer.VoicemailPlusCallBackRequested -= emailViewer_VoicemailPlusCallBackRequested;
                // Nothing is released for a viewer whose mail never loaded.
                if (releaseEmail && emailViewer.MailInfo != null)
                {
                    Globals.AgentWebServiceStub.ReleaseAssignedMailToQueue(emailViewer.MailInfo.Id, emailViewer.QueueId, 5);
                }
                emailViewer.Dispose();
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error closing email viewer", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// The email's MIME content, or null when it could not be downloaded.
        /// </summary>
        private MimeMessage loadEmailContent(string mailId)
        {
            try
            {
                byte[] content = Globals.AgentWebServiceStub.DownloadMime(mailId);
                if (content == null)
                {
                    return null;
                }
                using (var stream = new MemoryStream(content))
                {
                    return MimeMessage.Load(stream);
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error downloading content of email {1}", Globals.AgentWebServiceStub.GetCurrentSessionId(), mailId), ex);
                return null;
            }
        }

        /// <summary>
        /// The viewer closes itself with OK once the email is released; any other close just drops
        /// it.
        /// </summary>
        private void emailViewer_FormClosed(object sender, FormClosedEventArgs e)
        {
            var emailViewer = sender as EmailViewForm;
            // Any close other than OK, such as the window being closed by hand, drops the viewer
            // without releasing the email and turns the status controls back on.
            if (emailViewer != null && emailViewer.DialogResult == DialogResult.OK)
            {
                // A release to or from the suspended emails changes their list and menu now, not
                // when the list's cache expires.
                loadSuspendedEmails();
                releaseCurrentEmail(emailViewer);
            }
            else
            {
                destroyCurrentEmailViewer(false);
                enableMyStatus(true);
            }
        }

        private void emailViewer_VoicemailPlusCallBackRequested(object sender, EventArgs e)
        {
            initiateVoicemailPlusCallback(sender as EmailViewForm);
        }

        #endregion
    }
}
