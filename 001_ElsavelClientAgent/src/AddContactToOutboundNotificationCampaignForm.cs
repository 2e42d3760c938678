using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.Emailing;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Common;
using ErrorCode = Elsavel.Common.ErrorCode;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// Adds a contact to an outbound campaign, which then sends the contact the campaign's
    /// notification. The window closes with OK once the server took the contact; it may be shown
    /// again for the next contact, keeping the campaign chosen.
    /// </summary>
    internal sealed class AddContactToOutboundNotificationCampaignForm : LocalizableForm
    {
        private ImLabel lblCampaign, lblFirstName, lblLastName, lblPhoneNumber, lblEmailAddress;
        private BorderCombobox cmbCampaigns;
        private BorderTextbox txtFirstName, txtLastName, txtPhoneNumber, txtEmailAddress;
        private DialogPanel dialogPanel;

        public AddContactToOutboundNotificationCampaignForm()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so the font from settings replaces the fixed
            // designer font.
            if (Globals.SettingsManager.AutoSizeEnabled)
                this.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);

            SetFormIcon();
            this.Text = Globals.ResourceManager.GetString("MenuItemTextSendNotification");
        }

        protected override void ApplyLocalizationSettings()
        {
            lblCampaign.Text = Globals.ResourceManager.GetString("Msg542");
            lblFirstName.Text = Globals.ResourceManager.GetString("ColumnHeader00") + ":";
            lblLastName.Text = Globals.ResourceManager.GetString("ColumnHeader01") + ":";
            lblPhoneNumber.Text = Globals.ResourceManager.GetString("ColumnHeader13") + ":";
            lblEmailAddress.Text = Globals.ResourceManager.GetString("ColumnHeader04") + ":";

            dialogPanel.ResultText = Globals.ResourceManager.GetString("SendText");
            dialogPanel.CancelText = Globals.ResourceManager.GetString("CancelText");
            dialogPanel.CancelButton.AutoSize = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                // OnLoad runs once per form instance, so a later showing keeps this list and the
                // chosen campaign.
                var campaigns = Globals.AgentWebServiceStub.GetOutboundCampaigns(true);
                if (campaigns != null)
                {
                    foreach (var campaign in campaigns)
                        cmbCampaigns.Items.Add(campaign);
                }
                // A single campaign is preselected, so the agent can go straight to the contact
                // fields.
                if (cmbCampaigns.Items.Count == 1)
                    cmbCampaigns.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // A failure leaves the list empty, and validate then refuses to send.
                Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error loading outbound campaigns", ex);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Each showing starts a new contact.
            txtFirstName.Clear();
            txtLastName.Clear();
            txtPhoneNumber.Clear();
            txtEmailAddress.Clear();
            (cmbCampaigns.SelectedItem == null ? (Control)cmbCampaigns : txtFirstName).Focus();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Cancel and other ways of closing skip validation, and a close already cancelled
            // stays cancelled.
            if (e.Cancel || DialogResult != DialogResult.OK)
                return;

            // Cancelling the close keeps the entered data for correction. send runs only after
            // validate passes.
            e.Cancel = !validate() || !send();
        }

        private bool validate()
        {
            string phoneNumber = txtPhoneNumber.Text.Trim();
            string emailAddress = txtEmailAddress.Text.Trim();
            string error = null;
            Control errorControl = null;

            // Checks run in order, and only the first failure is reported and focused.
            if (cmbCampaigns.SelectedItem == null)
            {
                error = Globals.ResourceManager.GetString("MsgSelectCampaign");
                errorControl = cmbCampaigns;
            }
            else if (phoneNumber.Length == 0 && emailAddress.Length == 0)
            {
                // Either contact channel is enough. Only both empty is rejected.
                error = Globals.ResourceManager.GetString("Msg560");
                errorControl = txtPhoneNumber;
            }
            else if (phoneNumber.Length > 0 && !Regex.IsMatch(phoneNumber, @"^\+?[0-9][0-9 ()\-]*$"))
            {
                // The pattern allows an optional + and then needs a digit, followed by digits,
                // spaces, parentheses or hyphens: "+44 (20) 1234-5678" passes, "(20) 1234" fails.
                error = Globals.ResourceManager.GetString("MsgEnterValidPhoneNo");
                errorControl = txtPhoneNumber;
            }
            else if (emailAddress.Length > 0 && !EmailHelpers.IsEmailAddressValid(emailAddress))
            {
                error = Globals.ResourceManager.GetString("Msg559");
                errorControl = txtEmailAddress;
            }

            if (error == null)
                return true;

            MessageBox.Show(this, error, Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            errorControl.Focus();
            return false;
        }

        private bool send()
        {
            this.Cursor = Cursors.WaitCursor;
            ErrorCode code;
            try
            {
                // SelectedItem is not null here, because validate ran first.
                var campaign = (OutboundCampaignInfo)cmbCampaigns.SelectedItem;
                code = Globals.AgentWebServiceStub.AddContactToOutboundCampaign(campaign.Id, new OutboundCampaignContact
                {
                    FirstName = txtFirstName.Text.Trim(),
                    LastName = txtLastName.Text.Trim(),
                    PhoneNumber = txtPhoneNumber.Text.Trim(),
                    EmailAddress = txtEmailAddress.Text.Trim()
                });
            }
            catch (Exception ex)
            {
                Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error adding contact to outbound campaign", ex);
                // Exceptions become UnexpectedError, so the user still gets a message and the form
                // stays open.
                code = ErrorCode.UnexpectedError;
            }
            finally
            {
                // Restored in finally, so a thrown call cannot leave the wait cursor showing.
                this.Cursor = Cursors.Default;
            }

            if (code == ErrorCode.Success)
                return true;

            // The message shows the numeric error code.
            MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtOperationCouldNotBeCompleted"), code.ToInt32()),
                Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Row i puts its label at y = 22 + 36i and its field at 19 + 36i, so email (i = 4) lands
        /// at 166 and 163. Labels take even tab indices and fields odd ones, 0 to 9, so dialogPanel
        /// follows at 10. The fields array must keep the same order as labels.
        /// </summary>
        private void InitializeComponent()
        {
            cmbCampaigns = new BorderCombobox();
            dialogPanel = new DialogPanel();
            this.SuspendLayout();

            var labels = new[] { lblCampaign = new ImLabel(), lblFirstName = new ImLabel(), lblLastName = new ImLabel(), lblPhoneNumber = new ImLabel(), lblEmailAddress = new ImLabel() };
            var fields = new Control[] { cmbCampaigns, txtFirstName = new BorderTextbox(), txtLastName = new BorderTextbox(), txtPhoneNumber = new BorderTextbox(), txtEmailAddress = new BorderTextbox() };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].BackColor = Color.Transparent;
                labels[i].Location = new Point(16, 22 + i * 36);
                labels[i].Size = new Size(150, 20);
                labels[i].TabIndex = i * 2;
                fields[i].Location = new Point(170, 19 + i * 36);
                fields[i].Size = new Size(260, 23);
                fields[i].TabIndex = i * 2 + 1;
                this.Controls.Add(labels[i]);
                this.Controls.Add(fields[i]);
            }
            // 
            // cmbCampaigns
            // 
            cmbCampaigns.DisplayMember = "Name";
            cmbCampaigns.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCampaigns.Name = "cmbCampaigns";
            txtFirstName.MaxLength = txtLastName.MaxLength = 100;
            txtFirstName.Name = "txtFirstName";
            txtLastName.Name = "txtLastName";
            txtPhoneNumber.MaxLength = 50;
            txtPhoneNumber.Name = "txtPhoneNumber";
            txtEmailAddress.MaxLength = 254;
            txtEmailAddress.Name = "txtEmailAddress";
            // 
            // dialogPanel
            // 
            dialogPanel.BackColor = Color.White;
            dialogPanel.Dock = DockStyle.Bottom;
            dialogPanel.Name = "dialogPanel";
            dialogPanel.Size = new Size(446, 48);
            dialogPanel.TabIndex = 10;
            // 
            // AddContactToOutboundNotificationCampaignForm
            // 
            this.AcceptButton = dialogPanel.AcceptButton;
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(247, 247, 247);
            this.CancelButton = dialogPanel.CancelButton;
            this.ClientSize = new Size(446, 248);
            this.Controls.Add(dialogPanel);
            this.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddContactToOutboundNotificationCampaignForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
