using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Elsavel.Client.Common.UserControls.IM;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// Asks for the current password and a new one typed twice, and checks the new one against the
    /// account's password rules before closing with OK. The caller sends the change and shows the
    /// form again when the server refuses it.
    /// </summary>
    internal sealed class ChangePasswordForm : LocalizableForm
    {
        private ImLabel lblOldPassword;
        private ImLabel lblNewPassword;
        private ImLabel lblConfirmPassword;
        private BorderTextbox txtOldPassword;
        private BorderTextbox txtNewPassword;
        private BorderTextbox txtConfirmPassword;
        private DialogPanel dialogPanel;

        public ChangePasswordForm()
        {
            InitializeComponent();

            // This runs after InitializeComponent, which sets a fixed font, so the user's font
            // setting wins.
            if (Globals.SettingsManager.AutoSizeEnabled)
                this.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);

            SetFormIcon();
            this.Text = Globals.ResourceManager.GetString("WindowTitleChangePassword");
        }

        #region Properties

        /// <summary>
        /// Zero by default, which still demands one character (see validate).
        /// </summary>
        public byte PasswordMinLength { get; set; }
        public bool PasswordRequiresDigit { get; set; }
        public bool PasswordRequiresLetter { get; set; }
        public bool PasswordRequiresCapitalLetter { get; set; }
        public bool PasswordRequiresLowerLetter { get; set; }
        public bool PasswordRequiresSymbol { get; set; }
        public bool PasswordCannotContainUsername { get; set; }

        public string OldPassword
        {
            get { return txtOldPassword.Text; }
        }

        public string NewPassword
        {
            get { return txtNewPassword.Text; }
        }

        #endregion

        protected override void ApplyLocalizationSettings()
        {
            lblOldPassword.Text = Globals.ResourceManager.GetString("LabelOldPassword");
            lblNewPassword.Text = Globals.ResourceManager.GetString("LabelNewPassword");
            lblConfirmPassword.Text = Globals.ResourceManager.GetString("LabelConfirmPassword");

            dialogPanel.ResultText = Globals.ResourceManager.GetString("OKText");
            dialogPanel.CancelText = Globals.ResourceManager.GetString("CancelText");
            dialogPanel.CancelButton.AutoSize = true;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // The form is shown again after a refused change: the current password stays, the new
            // one is typed afresh.
            if (Visible)
            {
                txtNewPassword.Text = string.Empty;
                txtConfirmPassword.Text = string.Empty;
                ActiveControl = txtOldPassword.TextLength == 0 ? txtOldPassword : txtNewPassword;
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Only an OK close is checked. Cancel or closing the window skips validation, and a
            // close already cancelled stays cancelled.
            if (e.Cancel || DialogResult != DialogResult.OK)
                return;

            string error = validate();
            if (error == null)
                return;

            // The form stays visible, so OnVisibleChanged does not fire and what was typed is kept
            // for correction.
            e.Cancel = true;
            MessageBox.Show(this, error, Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            (txtOldPassword.TextLength == 0 ? txtOldPassword : txtNewPassword).Focus();
        }

        /// <summary>
        /// The message of the first rule broken, or null when the passwords may be sent.
        /// </summary>
        private string validate()
        {
            string password = txtNewPassword.Text;

            // Only the first broken rule is reported; a mismatch is named before any strength
            // rule.
            if (txtOldPassword.TextLength == 0)
                return Globals.ResourceManager.GetString("Msg140");
            if (password != txtConfirmPassword.Text)
                return Globals.ResourceManager.GetString("MsgPasswordsDoNotMatch");
            // An empty password is refused even when PasswordMinLength is 0, and the message then
            // asks for at least 1: a minimum of 0 shows 1, a minimum of 8 shows 8.
            if (password.Length == 0 || password.Length < PasswordMinLength)
                return string.Format(Globals.ResourceManager.GetString("FmtPasswordMinLength"), Math.Max((int)PasswordMinLength, 1));
            if (PasswordRequiresDigit && !password.Any(char.IsDigit))
                return Globals.ResourceManager.GetString("MsgPasswordRequiresDigit");
            if (PasswordRequiresLetter && !password.Any(char.IsLetter))
                return Globals.ResourceManager.GetString("MsgPasswordRequiresLetter");
            if (PasswordRequiresCapitalLetter && !password.Any(char.IsUpper))
                return Globals.ResourceManager.GetString("MsgPasswordRequiresCapitalLetter");
            if (PasswordRequiresLowerLetter && !password.Any(char.IsLower))
                return Globals.ResourceManager.GetString("MsgPasswordRequiresLowerLetter");
            // A symbol is any character that is neither a letter nor a digit, so a space counts.
            if (PasswordRequiresSymbol && password.All(char.IsLetterOrDigit))
                return Globals.ResourceManager.GetString("MsgPasswordRequiresSymbol");

            // Without a session username this rule is skipped, not failed. Matching ignores case,
            // so "Agent7x!" fails for user "agent7".
            string username = Globals.AgentWebServiceStub?.CurrentSession?.Username;
            if (PasswordCannotContainUsername && !string.IsNullOrEmpty(username) &&
                password.IndexOf(username, StringComparison.OrdinalIgnoreCase) >= 0)
                return Globals.ResourceManager.GetString("MsgPasswordContainsUsername");

            return null;
        }

        private void InitializeComponent()
        {
            lblOldPassword = new ImLabel();
            lblNewPassword = new ImLabel();
            lblConfirmPassword = new ImLabel();
            txtOldPassword = new BorderTextbox();
            txtNewPassword = new BorderTextbox();
            txtConfirmPassword = new BorderTextbox();
            dialogPanel = new DialogPanel();
            this.SuspendLayout();

            ImLabel[] labels = { lblOldPassword, lblNewPassword, lblConfirmPassword };
            BorderTextbox[] boxes = { txtOldPassword, txtNewPassword, txtConfirmPassword };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].BackColor = Color.Transparent;
                labels[i].Location = new Point(16, 22 + i * 36);
                labels[i].Size = new Size(190, 20);
                labels[i].TabIndex = i * 2;
                boxes[i].Location = new Point(210, 19 + i * 36);
                boxes[i].MaxLength = 128;
                boxes[i].Size = new Size(220, 23);
                boxes[i].TabIndex = i * 2 + 1;
                boxes[i].UseSystemPasswordChar = true;
                this.Controls.Add(labels[i]);
                this.Controls.Add(boxes[i]);
            }
            lblOldPassword.Name = "lblOldPassword";
            lblNewPassword.Name = "lblNewPassword";
            lblConfirmPassword.Name = "lblConfirmPassword";
            txtOldPassword.Name = "txtOldPassword";
            txtNewPassword.Name = "txtNewPassword";
            txtConfirmPassword.Name = "txtConfirmPassword";
            // 
            // dialogPanel
            // 
            dialogPanel.BackColor = Color.White;
            dialogPanel.Dock = DockStyle.Bottom;
            dialogPanel.Name = "dialogPanel";
            dialogPanel.Size = new Size(446, 48);
            dialogPanel.TabIndex = 6;
            // 
            // ChangePasswordForm
            // 
            this.AcceptButton = dialogPanel.AcceptButton;
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(247, 247, 247);
            this.CancelButton = dialogPanel.CancelButton;
            this.ClientSize = new Size(446, 184);
            this.Controls.Add(dialogPanel);
            this.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePasswordForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
