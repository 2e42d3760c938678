/*
 * Collects a text message and its recipients in a dialog, and exposes them through Recipients and
 * Message once it closes with OK. Recipients come either from SelectUsersForm, opened by the To
 * button, or from the three-argument constructor, which also fills the box with quoted text and
 * disables To. On an OK close, OnClosing trims the text and checks for a message and then for
 * recipients, and may ask for confirmation, cancelling the close on any failure.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// Send Message Form
    /// </summary>
    internal sealed class SendMessageForm : LocalizableForm
    {
        private Elsavel.Client.Common.UserControls.IM.BorderTextbox txtMessage;
        private Elsavel.Client.Common.UserControls.IM.ImButton btnTo;
        private Elsavel.Client.Common.UserControls.IM.BorderTextbox txtRecipients;
        private System.Windows.Forms.ToolTip toolTip1;
        private Elsavel.Client.Common.UserControls.IM.DialogPanel dialogPanel;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Session IDs: from the picker each ID ends with ';' (for example "s1;s2;"), and from the
        /// constructor it is the one ID as given; an empty string means no recipient yet.
        /// </summary>
        private string _recipients = string.Empty; //for text messaging
        /// <summary>
        /// Trimmed message text, captured by the Send click and again in OnClosing.
        /// </summary>
        private string _message = string.Empty;

        #region Windows Form Designer generated code

        /// <summary>
        /// Constructor
        /// </summary>
        public SendMessageForm()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            if (Globals.SettingsManager.AutoSizeEnabled)
            {
                this.Font = new System.Drawing.Font
                    (Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
            }

            this.Text = Globals.ResourceManager.GetString("WindowTitleSendMessageText");
            // The accept button comes from dialogPanel, so its Click handler is attached here
            // rather than in InitializeComponent.
            this.dialogPanel.AcceptButton.Click += new System.EventHandler(this.btnSend_Click);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="recipientName"></param>
        /// <param name="recepientSessionId"></param>
        /// <param name="initialText"></param>
        public SendMessageForm(string recipientName, string recepientSessionId, string initialText)
            : this()
        {
            _recipients = recepientSessionId;
            // The name must be set before setInitialText, which uses txtRecipients.Text in the
            // quote header.
            txtRecipients.Text = recipientName;

            setInitialText(initialText);

            // To is disabled so that the preset recipient cannot be replaced with the picker.
            btnTo.Enabled = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtMessage = new Elsavel.Client.Common.UserControls.IM.BorderTextbox();
            this.btnTo = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.txtRecipients = new Elsavel.Client.Common.UserControls.IM.BorderTextbox();
            toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            dialogPanel = new Elsavel.Client.Common.UserControls.IM.DialogPanel();
            this.SuspendLayout();
            // 
            // txtMessage
            // 
            txtMessage.AcceptsReturn = true;
            txtMessage.AcceptsTab = true;
            txtMessage.Location = new System.Drawing.Point(16, 49);
            txtMessage.Margin = new System.Windows.Forms.Padding(4);
            txtMessage.MaxLength = 8000;
            txtMessage.Multiline = true;
            txtMessage.Name = "txtMessage";
            txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            txtMessage.Size = new System.Drawing.Size(447, 222);
            txtMessage.TabIndex = 0;
            // 
            // btnTo
            // 
            this.btnTo.AutoSize = true;
            this.btnTo.BackColor = System.Drawing.Color.Transparent;
            this.btnTo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnTo.ForeColor = System.Drawing.Color.FromArgb(0, 152, 219);
            this.btnTo.HoverImage = null;
            this.btnTo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTo.Location = new System.Drawing.Point(0, 13);
            this.btnTo.Margin = new System.Windows.Forms.Padding(4);
            this.btnTo.Name = "btnTo";
            this.btnTo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnTo.PressedImage = null;
            this.btnTo.RegularImage = null;
            this.btnTo.Size = new System.Drawing.Size(64, 25);
            this.btnTo.TabIndex = 3;
            this.btnTo.Text = "To";
            this.btnTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTo.UseVisualStyleBackColor = false;
            this.btnTo.Click += new System.EventHandler(this.btnTo_Click);
            // 
            // txtRecipients
            // 
            txtRecipients.Location = new System.Drawing.Point(77, 13);
            txtRecipients.Margin = new System.Windows.Forms.Padding(4);
            txtRecipients.Name = "txtRecipients";
            txtRecipients.ReadOnly = true;
            txtRecipients.Size = new System.Drawing.Size(386, 23);
            txtRecipients.TabIndex = 4;
            // 
            // dialogPanel
            // 
            dialogPanel.BackColor = System.Drawing.Color.White;
            dialogPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            dialogPanel.Location = new System.Drawing.Point(0, 284);
            dialogPanel.Margin = new System.Windows.Forms.Padding(4);
            dialogPanel.Name = "dialogPanel";
            dialogPanel.Size = new System.Drawing.Size(476, 59);
            dialogPanel.TabIndex = 103;
            // 
            // SendMessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.ClientSize = new System.Drawing.Size(476, 343);
            this.Controls.Add(dialogPanel);
            this.Controls.Add(this.txtRecipients);
            this.Controls.Add(txtMessage);
            this.Controls.Add(this.btnTo);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendMessageForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(this.btnTo, 0);
            this.Controls.SetChildIndex(txtMessage, 0);
            this.Controls.SetChildIndex(this.txtRecipients, 0);
            this.Controls.SetChildIndex(dialogPanel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Select users that will receive this text message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTo_Click(object sender, EventArgs e)
        {
            try
            {
                using (SelectUsersForm usersForm = new SelectUsersForm())
                {
                    // Recipients change only on OK with at least one user checked; cancelling or
                    // checking no one keeps the earlier ones.
                    if (usersForm.ShowDialog(this) == DialogResult.OK)
                    {
                        DataRow[] selectedUsers = usersForm.SelectedUsers;
                        if (selectedUsers != null && selectedUsers.Length > 0)
                        {
                            string recipientNames = string.Empty;
                            _recipients = string.Empty;
                            // For users N1 and N2 with SessionIds s1 and s2, the box shows "N1;
                            // N2; " and _recipients becomes "s1;s2;".
                            for (int i = 0; i < selectedUsers.Length; i++)
                            {
                                recipientNames += (string)(selectedUsers[i]["FullName"]) + "; ";
                                _recipients += selectedUsers[i]["SessionId"].ToString() + ";";
                            }
                            txtRecipients.Text = recipientNames;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are logged, not shown, and the form stays open.
                Elsavel.Common.Logging.LogEvent("Failed to select users.", ex);
            }
        }

        /// <summary>
        /// Send button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSend_Click(object sender, EventArgs e)
        {
            _message = txtMessage.Text.Trim();
        }

        /// <summary>
        /// Closing event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Only an OK close is checked; other results return here without calling the base.
            if (DialogResult != DialogResult.OK)
                return;
            // Mono closes the dialog before the accept button's Click handler runs.
            _message = txtMessage.Text.Trim();

            // The message is checked before the recipients, so a blank message is reported first;
            // each failure shows its resource warning and focuses the field concerned.
            if (string.IsNullOrEmpty(_message))
            {
                e.Cancel = true;
                MessageBox.Show(this, Globals.ResourceManager.GetString("Msg104"),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtMessage.Focus();
                return;
            }

            if (_recipients.Length == 0)
            {
                e.Cancel = true;
                MessageBox.Show(this, Globals.ResourceManager.GetString("Msg105"),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtRecipients.Focus();
                return;
            }

            if (Globals.SettingsManager.ConfirmBeforeSendingTextMessage)
            {
                DialogResult result = MessageBox.Show(this, Globals.ResourceManager.GetString("Msg106"),
                    Globals.ResourceManager.GetString("ConfirmationText"),
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Only Yes lets the dialog close; No and Cancel both keep it open for more
                // editing.
                e.Cancel = (result != DialogResult.Yes);
            }
            else
            {
                e.Cancel = false;
            }

            // The base handler is reached only after every check has passed.
            base.OnClosing(e);
        }

        /// <summary>
        /// Get recipients
        /// </summary>
        public string Recipients
        {
            get
            {
                // After an OK close this is non-empty; in the picker format, split on ';' to get
                // the single IDs.
                return _recipients;
            }
        }

        /// <summary>
        /// Message
        /// </summary>
        public string Message
        {
            get
            {
                // Holds the text already trimmed, as read at close.
                return _message;
            }
        }

        /// <summary>
        /// Set initial text
        /// </summary>
        /// <param name="text"></param>
        private void setInitialText(string text)
        {
            try
            {
                if (!string.IsNullOrEmpty(text))
                {
                    // Splits on both line-ending forms and drops empty lines, so blank lines in
                    // the source are not quoted.
                    string[] lines = text.Split(new string[] { Environment.NewLine, "\n" }, StringSplitOptions.RemoveEmptyEntries);

                    System.Text.StringBuilder sbBody = new System.Text.StringBuilder();
                    // Two blank lines come before the header, and the caret is later put at
                    // position 0, so the user types above the quote.
                    sbBody.Append(Environment.NewLine);
                    sbBody.Append(Environment.NewLine);

                    sbBody.AppendFormat("----- from {0} -----", txtRecipients.Text);
                    sbBody.Append(Environment.NewLine);

                    // For recipient N and text "a\nb" the body becomes a blank line, a blank line,
                    // "----- from N -----", then a tab followed by "a" and a tab followed by "b",
                    // each on its own line.
                    for (int i = 0; i < lines.Length; i++)
                    {
                        sbBody.Append("\t"); //all lines will be prefixed with a tab char.
                        sbBody.Append(lines[i]);
                        sbBody.Append(Environment.NewLine);
                    }

                    txtMessage.Text = sbBody.ToString();
                    txtMessage.SelectionStart = 0;
                    txtMessage.SelectionLength = 0;

                }
            }
            catch (Exception ex)
            {
                // A failure is logged and the message box keeps whatever it already held.
                Elsavel.Common.Logging.LogEvent("Failed to set initial text message", ex);
            }
        }

        /// <summary>
        /// Apply localization settings
        /// </summary>
        protected override void ApplyLocalizationSettings()
        {
            dialogPanel.ResultText = Globals.ResourceManager.GetString("SendText");
            // The accept button is placed at a fixed spot inside dialogPanel, and its tooltip
            // comes from resource Tip042.
            dialogPanel.AcceptButton.Location = new System.Drawing.Point(20, 10);
            toolTip1.SetToolTip(dialogPanel.AcceptButton, Globals.ResourceManager.GetString("Tip042"));

            dialogPanel.CancelText = Globals.ResourceManager.GetString("CancelText");
            dialogPanel.CancelButton.AutoSize = true;

            this.btnTo.Text = Globals.ResourceManager.GetString("ToText");
            toolTip1.SetToolTip(this.btnTo, Globals.ResourceManager.GetString("Tip043"));
        }
    }
}
