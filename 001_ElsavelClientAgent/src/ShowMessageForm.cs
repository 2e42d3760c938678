using System;
using System.Drawing;
using System.Windows.Forms;

using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Common;
using ErrorCode = Elsavel.Common.ErrorCode;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// Shows a text message another user sent, with a reply to the sender through the send
    /// message window.
    /// </summary>
    internal sealed class ShowMessageForm : LocalizableForm
    {
        private ImLabel lblFrom;
        private BorderTextbox txtFrom;
        private BorderTextbox txtMessage;
        private DialogPanel dialogPanel;
        private ToolTip toolTip;

        private readonly string _senderSessionId;
        private readonly string _senderName;
        private readonly string _text;

        public ShowMessageForm(string senderSessionId, string senderName, string text)
        {
            InitializeComponent();

            if (Globals.SettingsManager.AutoSizeEnabled)
                this.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);

            SetFormIcon();
            this.Text = Globals.ResourceManager.GetString("WindowTitleShowMessageText");

            _senderSessionId = senderSessionId;
            _senderName = senderName;
            _text = text ?? string.Empty;
            txtFrom.Text = senderName;
            txtMessage.Text = _text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            // Without the sender's session there is no one to reply to.
            dialogPanel.AcceptButton.Enabled = !string.IsNullOrEmpty(senderSessionId);
            // The reply closes this window itself, once it is sent.
            dialogPanel.AcceptButton.DialogResult = DialogResult.None;
            dialogPanel.AcceptButton.Click += new EventHandler(btnReply_Click);
        }

        protected override void ApplyLocalizationSettings()
        {
            lblFrom.Text = Globals.ResourceManager.GetString("LabelHdrFrom");
            dialogPanel.ResultText = Globals.ResourceManager.GetString("ReplyText");
            toolTip.SetToolTip(dialogPanel.AcceptButton, Globals.ResourceManager.GetString("ReplyTip"));
            dialogPanel.CancelText = Globals.ResourceManager.GetString("CloseText");
            dialogPanel.CancelButton.AutoSize = true;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            txtMessage.SelectionLength = 0;
            dialogPanel.CancelButton.Focus();
        }

        /// <summary>
        /// The reply quotes the message; this window closes once the reply is sent, and stays open
        /// when it is cancelled or fails.
        /// </summary>
        private void btnReply_Click(object sender, EventArgs e)
        {
            try
            {
                using (var f = new SendMessageForm(_senderName, _senderSessionId, _text))
                {
                    if (f.ShowDialog(this) != DialogResult.OK)
                        return;

                    ErrorCode code = Globals.AgentWebServiceStub.BroadcastTextMessage(f.Recipients, f.Message);
                    if (code != ErrorCode.Success)
                    {
                        MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtOperationCouldNotBeCompleted"), code.ToInt32()),
                            Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error replying to text message", ex);
                MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtOperationCouldNotBeCompleted"), ErrorCode.UnexpectedError.ToInt32()),
                    Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            lblFrom = new ImLabel();
            txtFrom = new BorderTextbox();
            txtMessage = new BorderTextbox();
            dialogPanel = new DialogPanel();
            toolTip = new ToolTip();
            this.SuspendLayout();
            // 
            // lblFrom, txtFrom
            // 
            lblFrom.BackColor = Color.Transparent;
            lblFrom.Location = new Point(16, 16);
            lblFrom.Name = "lblFrom";
            lblFrom.Size = new Size(60, 20);
            txtFrom.Location = new Point(80, 13);
            txtFrom.Name = "txtFrom";
            txtFrom.ReadOnly = true;
            txtFrom.Size = new Size(383, 23);
            txtFrom.TabIndex = 1;
            // 
            // txtMessage
            // 
            txtMessage.Location = new Point(16, 49);
            txtMessage.Multiline = true;
            txtMessage.Name = "txtMessage";
            txtMessage.ReadOnly = true;
            txtMessage.ScrollBars = ScrollBars.Vertical;
            txtMessage.Size = new Size(447, 222);
            txtMessage.TabIndex = 2;
            // 
            // dialogPanel
            // 
            dialogPanel.BackColor = Color.White;
            dialogPanel.Dock = DockStyle.Bottom;
            dialogPanel.Name = "dialogPanel";
            dialogPanel.Size = new Size(476, 59);
            dialogPanel.TabIndex = 0;
            // 
            // ShowMessageForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(247, 247, 247);
            this.CancelButton = dialogPanel.CancelButton;
            this.ClientSize = new Size(476, 343);
            this.Controls.Add(dialogPanel);
            this.Controls.Add(txtMessage);
            this.Controls.Add(txtFrom);
            this.Controls.Add(lblFrom);
            this.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowMessageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
