using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Threading;
using System.Windows.Forms;

using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Common;
using ErrorCode = Elsavel.Common.ErrorCode;

namespace Elsavel.Client.Agent.Chatting
{
    /// <summary>
    /// The window of one chat session: the messages in and out, the participants and the canned
    /// messages. The owner creates it on the UI thread; the server's events (message, joined,
    /// left) may then be passed to it from any thread: the web calls run on the calling thread and
    /// the window is updated on its own. Closing the window leaves the session.
    /// </summary>
    internal sealed class ChatSessionThread : LocalizableForm
    {
        private RichTextBox rtbTranscript;
        private Panel pnlParticipants;
        private ImLabel lblParticipants;
        private BorderListbox lstParticipants;
        private Panel pnlCompose;
        private ToolStrip tsCompose;
        private ToolStripDropDownButton btnCannedMessages;
        private BorderTextbox txtMessage;
        private ImButton btnSend;
        private ToolTip toolTip;

        /// <summary>
        /// Full names by user name, as the participants list last gave them.
        /// </summary>
        private readonly Dictionary<string, string> _fullNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// 1 while the session is joined and counted in Globals.ActiveChatSessionCount, else 0. It
        /// changes only through Interlocked.Exchange, so Begin counts the session once and Leave
        /// uncounts and exits it once, whatever thread calls them.
        /// </summary>
        private int _joined;

        public ChatSessionThread(string chatSessionId)
        {
            ChatSessionId = chatSessionId;
            InitializeComponent();

            if (Globals.SettingsManager.AutoSizeEnabled)
                this.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);

            SetFormIcon();
            this.Text = Globals.ResourceManager.GetString("MenuItemTextChat");
            // Made now, on the creating thread, so that events from other threads can be passed
            // over with BeginInvoke before the window is first shown.
            this.CreateHandle();
        }

        public string ChatSessionId { get; }

        /// <summary>
        /// Starts the window on the session: join is true for a session the agent is invited to or
        /// joins (the others are told), false for one the agent opened. A joined session pops up as
        /// the settings say; an opened one always shows.
        /// </summary>
        public ErrorCode Begin(bool join)
        {
            List<ChatParticipantInfo> participants;
            ErrorCode code = ErrorCode.Success;
            if (join)
                code = Globals.AgentWebServiceStub.JoinChatSession(ChatSessionId, true, out participants);
            else
                participants = Globals.AgentWebServiceStub.GetChatSessionParticipants(ChatSessionId) ?? new List<ChatParticipantInfo>();

            // On failure nothing is counted or shown and _joined stays 0, so a later close neither
            // asks nor calls ExitChatSession.
            if (code != ErrorCode.Success)
                return code;

            // A second Begin leaves the count as it is.
            if (Interlocked.Exchange(ref _joined, 1) == 0)
                Interlocked.Increment(ref Globals.ActiveChatSessionCount);

            DataTable cannedMessages = null;
            // Canned messages that fail to load do not fail Begin; the list then shows only the
            // disabled placeholder.
            try
            {
                cannedMessages = Globals.AgentWebServiceStub.GetCannedChatMessages(ChatSessionId);
            }
            catch (Exception ex)
            {
                Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error loading canned messages of chat session <{ChatSessionId}>", ex);
            }

            // The web calls above ran on the calling thread; only the window update goes to the UI
            // thread, possibly after Begin has returned.
            onUiThread(() =>
            {
                showParticipants(participants);
                showCannedMessages(cannedMessages);
                alert(!join || Globals.SettingsManager.PopupChatWindowOnSessionCreated);
            });
            return code;
        }

        /// <summary>
        /// A message of the session. The agent's own ones, which the server sends back too, were
        /// shown when sent.
        /// </summary>
        public void AddMessage(string sender, string text, DateTime sentDateUtc)
        {
            // Compared without case, like the full-name lookup.
            if (string.Equals(sender, ownUserName(), StringComparison.OrdinalIgnoreCase))
                return;

            onUiThread(() =>
            {
                appendMessage(displayName(sender), text, sentDateUtc, IMColors.CharcoalGrey);
                alert(Globals.SettingsManager.PopupChatWindowOnMsgReceived);
            });
        }

        public void NotifyUserJoined(string userName)
        {
            // A null list keeps the participants already shown; the notice is written anyway.
            var participants = Globals.AgentWebServiceStub.GetChatSessionParticipants(ChatSessionId);
            onUiThread(() =>
            {
                if (participants != null)
                    showParticipants(participants);
                appendNotice(string.Format(Globals.ResourceManager.GetString("FmtChatUserJoined"), displayName(userName)));
            });
        }

        public void NotifyUserLeft(string userName)
        {
            var participants = Globals.AgentWebServiceStub.GetChatSessionParticipants(ChatSessionId);
            onUiThread(() =>
            {
                // The name is taken before the list drops it.
                string name = displayName(userName);
                if (participants != null)
                    showParticipants(participants);
                appendNotice(string.Format(Globals.ResourceManager.GetString("FmtChatUserLeft"), name));
            });
        }

        /// <summary>
        /// Leaves the session once; the window then closes without asking. Done on closing, and
        /// by the owner when the agent signs out.
        /// </summary>
        public void Leave()
        {
            if (Interlocked.Exchange(ref _joined, 0) == 0)
                return;

            // The count drops before the web call, so it drops even when ExitChatSession fails;
            // that failure is only logged.
            Interlocked.Decrement(ref Globals.ActiveChatSessionCount);
            try
            {
                Globals.AgentWebServiceStub.ExitChatSession(ChatSessionId);
            }
            catch (Exception ex)
            {
                Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error leaving chat session <{ChatSessionId}>", ex);
            }
        }

        public void SetFont(string fontName, float fontSize)
        {
            onUiThread(() => this.Font = new Font(fontName, fontSize));
        }

        protected override void ApplyLocalizationSettings()
        {
            lblParticipants.Text = Globals.ResourceManager.GetString("LabelParticipants");
            btnCannedMessages.Text = Globals.ResourceManager.GetString("CannedMessagesText");
            btnSend.Text = Globals.ResourceManager.GetString("SendText");
            toolTip.SetToolTip(btnSend, Globals.ResourceManager.GetString("Tip042"));
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            txtMessage.Focus();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // Only a close by the user asks. A close by code, by Windows, or with the session
            // already left goes through. A cancel already set by the base stays.
            if (e.Cancel || _joined == 0 || e.CloseReason != CloseReason.UserClosing)
                return;

            // No keeps both the window and the session.
            e.Cancel = DialogResult.Yes != MessageBox.Show(this, Globals.ResourceManager.GetString("MsgLeaveChatSession"),
                Globals.ResourceManager.GetString("ConfirmationText"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Every way of closing ends here, so the session is left even when no question was
            // asked; after an earlier Leave this does nothing.
            Leave();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Runs the action on the window's thread. From other threads it is posted with BeginInvoke
        /// and the caller does not wait; on the UI thread it runs at once. Exceptions are logged,
        /// not thrown. Nothing runs once the window is disposed.
        /// </summary>
        private void onUiThread(Action action)
        {
            Action guarded = () =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error updating chat session window <{ChatSessionId}>", ex);
                }
            };

            if (IsDisposed)
                return;
            if (InvokeRequired)
                BeginInvoke(guarded);
            else
                guarded();
        }

        private static string ownUserName()
        {
            return Globals.AgentWebServiceStub.CurrentSession?.Username ?? string.Empty;
        }

        private string displayName(string userName)
        {
            // Falls back to the user name when it is unknown or has no full name; null stays null.
            return userName != null && _fullNames.TryGetValue(userName, out var fullName) && !string.IsNullOrEmpty(fullName) ? fullName : userName;
        }

        private void showParticipants(List<ChatParticipantInfo> participants)
        {
            // Rebuilt from the new list each time, so those who left drop out. For a user name
            // listed twice the later full name wins, but both entries are shown.
            _fullNames.Clear();
            lstParticipants.Items.Clear();
            foreach (var participant in participants.Where(p => p != null))
            {
                if (!string.IsNullOrEmpty(participant.Username))
                    _fullNames[participant.Username] = participant.FullName;
                lstParticipants.Items.Add(string.IsNullOrEmpty(participant.FullName) ? participant.Username : participant.FullName);
            }

            // The title names the others in the session.
            var others = participants.Where(p => p != null && !string.Equals(p.Username, ownUserName(), StringComparison.OrdinalIgnoreCase))
                .Select(p => displayName(p.Username)).ToArray();
            // With two others the title reads "<chat title>: first, second"; with none it is the
            // plain title.
            this.Text = Globals.ResourceManager.GetString("MenuItemTextChat") + (others.Length > 0 ? ": " + string.Join(", ", others) : string.Empty);
        }

        private void showCannedMessages(DataTable cannedMessages)
        {
            btnCannedMessages.DropDownItems.Clear();
            if (cannedMessages != null && cannedMessages.Columns.Count > 0)
            {
                // The text is in the Text column, or else in the last one.
                var column = cannedMessages.Columns.Contains("Text") ? cannedMessages.Columns["Text"] : cannedMessages.Columns[cannedMessages.Columns.Count - 1];
                foreach (DataRow row in cannedMessages.Rows)
                {
                    // A DBNull cell gives an empty string and is skipped below.
                    string text = row[column].ToString();
                    if (string.IsNullOrWhiteSpace(text))
                        continue;
                    // Labels over 60 characters become their first 57 plus "...", 60 in all; a
                    // 100-character message shows its first 57 and "...". Tag and tooltip keep the
                    // whole text.
                    var item = new ToolStripMenuItem(text.Length > 60 ? text.Substring(0, 57) + "..." : text) { Tag = text, ToolTipText = text };
                    item.Click += (sender, e) =>
                    {
                        // Replaces the selection or goes in at the caret, so a canned message can
                        // be put into a draft.
                        txtMessage.SelectedText = (string)((ToolStripItem)sender).Tag;
                        txtMessage.Focus();
                    };
                    btnCannedMessages.DropDownItems.Add(item);
                }
            }

            // The disabled placeholder keeps the drop-down from opening empty.
            if (btnCannedMessages.DropDownItems.Count == 0)
                btnCannedMessages.DropDownItems.Add(new ToolStripMenuItem(Globals.ResourceManager.GetString("Msg538")) { Enabled = false });
        }

        /// <summary>
        /// Sounds when the settings allow, and brings the window up when popUp is true.
        /// </summary>
        private void alert(bool popUp)
        {
            // The sound plays even when the window is not brought up.
            if (Globals.SettingsManager.ChatSoundsEnabled)
                SystemSounds.Asterisk.Play();

            if (!popUp)
                return;

            // The window is created hidden, so the first alert with popUp shows it.
            if (!Visible)
                Show();
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }

        private void appendMessage(string sender, string text, DateTime sentDateUtc, Color senderColor)
        {
            // The time uses the local short time pattern; 14:05 UTC on a UTC+2 machine shows as
            // 16:05.
            append($"{sender} ({sentDateUtc.ToLocalTime():t}): ", new Font(rtbTranscript.Font, FontStyle.Bold), senderColor);
            append(text + Environment.NewLine, rtbTranscript.Font, IMColors.CharcoalGrey);
        }

        private void appendNotice(string text)
        {
            append(text + Environment.NewLine, new Font(rtbTranscript.Font, FontStyle.Italic), IMColors.WarmGrey);
        }

        /// <summary>
        /// The text is added first and then styled, which holds for the first line too.
        /// </summary>
        private void append(string text, Font font, Color color)
        {
            int start = rtbTranscript.TextLength;
            rtbTranscript.AppendText(text);
            rtbTranscript.Select(start, rtbTranscript.TextLength - start);
            rtbTranscript.SelectionFont = font;
            rtbTranscript.SelectionColor = color;
            // An empty selection at the end leaves the styled text unselected and lets
            // ScrollToCaret bring up the newest line.
            rtbTranscript.Select(rtbTranscript.TextLength, 0);
            rtbTranscript.ScrollToCaret();
        }

        private void send()
        {
            string text = txtMessage.Text.Trim();
            // Whitespace-only text, or a session already left, sends nothing and leaves the box as
            // it is.
            if (text.Length == 0 || _joined == 0)
                return;

            // The send blocks the UI thread; the wait cursor shows it.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The server sends this back too. AddMessage drops that copy, so the line appended
                // here is the only one shown.
                var message = new ChatMessage { Sender = ownUserName(), Text = text, SentDateUtc = DateTime.UtcNow };
                ErrorCode code = Globals.AgentWebServiceStub.SendChatMessage(ChatSessionId, message);
                if (code == ErrorCode.Success)
                {
                    // The box is cleared only on success, so a failed message can be sent again.
                    appendMessage(displayName(message.Sender), text, message.SentDateUtc, IMColors.Cerulean);
                    txtMessage.Clear();
                }
                else
                {
                    // The message shows the error code's number.
                    MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtOperationCouldNotBeCompleted"), code.ToInt32()),
                        Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error sending message to chat session <{ChatSessionId}>", ex);
                MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtOperationCouldNotBeCompleted"), ErrorCode.UnexpectedError.ToInt32()),
                    Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void txtMessage_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter sends; Shift+Enter starts a new line.
            if (e.KeyCode == Keys.Enter && !e.Shift)
            {
                // Without this, AcceptsReturn would also put the Enter into the box.
                e.SuppressKeyPress = true;
                send();
            }
        }

        /// <summary>
        /// Docked controls lay out from the last added to the first. The participants panel takes
        /// the whole right side, the compose panel the bottom to its left, and the transcript fills
        /// the rest. The same holds inside each panel, so each Fill control is added first.
        /// </summary>
        private void InitializeComponent()
        {
            rtbTranscript = new RichTextBox();
            pnlParticipants = new Panel();
            lblParticipants = new ImLabel();
            lstParticipants = new BorderListbox();
            pnlCompose = new Panel();
            tsCompose = new ToolStrip();
            btnCannedMessages = new ToolStripDropDownButton();
            txtMessage = new BorderTextbox();
            btnSend = new ImButton();
            toolTip = new ToolTip();
            this.SuspendLayout();
            // 
            // rtbTranscript
            // 
            rtbTranscript.BackColor = Color.White;
            rtbTranscript.BorderStyle = BorderStyle.None;
            rtbTranscript.Dock = DockStyle.Fill;
            rtbTranscript.Name = "rtbTranscript";
            rtbTranscript.ReadOnly = true;
            rtbTranscript.TabStop = false;
            // 
            // pnlParticipants
            // 
            lblParticipants.Dock = DockStyle.Top;
            lblParticipants.Height = 24;
            lblParticipants.Name = "lblParticipants";
            lstParticipants.Dock = DockStyle.Fill;
            lstParticipants.Name = "lstParticipants";
            lstParticipants.TabStop = false;
            pnlParticipants.Controls.Add(lstParticipants);
            pnlParticipants.Controls.Add(lblParticipants);
            pnlParticipants.Dock = DockStyle.Right;
            pnlParticipants.Name = "pnlParticipants";
            pnlParticipants.Padding = new Padding(8, 6, 8, 8);
            pnlParticipants.Width = 190;
            // 
            // pnlCompose: canned messages above the text box, the send button beside it
            // 
            tsCompose.GripStyle = ToolStripGripStyle.Hidden;
            tsCompose.Items.Add(btnCannedMessages);
            tsCompose.Name = "tsCompose";
            btnCannedMessages.Name = "btnCannedMessages";
            AdjustToolstripChatBlueButtonsOnGreyStyle(tsCompose);
            txtMessage.AcceptsReturn = true;
            txtMessage.Dock = DockStyle.Fill;
            txtMessage.MaxLength = 4000;
            txtMessage.Multiline = true;
            txtMessage.Name = "txtMessage";
            txtMessage.ScrollBars = ScrollBars.Vertical;
            txtMessage.TabIndex = 0;
            txtMessage.KeyDown += new KeyEventHandler(txtMessage_KeyDown);
            btnSend.CapitalizeText = true;
            btnSend.Dock = DockStyle.Right;
            btnSend.IsPrimary = true;
            btnSend.Name = "btnSend";
            btnSend.TabIndex = 1;
            btnSend.Width = 90;
            btnSend.Click += (sender, e) => send();
            pnlCompose.Controls.Add(txtMessage);
            pnlCompose.Controls.Add(btnSend);
            pnlCompose.Controls.Add(tsCompose);
            pnlCompose.Dock = DockStyle.Bottom;
            pnlCompose.Name = "pnlCompose";
            pnlCompose.Height = 120;
            // 
            // ChatSessionThread
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = IMColors.WhiteThree;
            this.ClientSize = new Size(620, 460);
            this.Controls.Add(rtbTranscript);
            this.Controls.Add(pnlCompose);
            this.Controls.Add(pnlParticipants);
            this.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.MinimumSize = new Size(420, 320);
            this.Name = "ChatSessionThread";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
