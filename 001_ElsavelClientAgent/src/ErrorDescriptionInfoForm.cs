using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Elsavel.Client.Common.UserControls.IM;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// Shows the detailed description of an error code, as the service gives it for the UI
    /// culture.
    /// </summary>
    internal class ErrorDescriptionInfoForm : LocalizableForm
    {
        /// <summary>
        /// The format of the local fallback text; any other format is told by the text itself.
        /// </summary>
        private const int PlainTextFormatId = 1;

        private RichTextBox txtDescription;
        private Panel pnlButtons;
        private ImButton btnClose;
        private Bevel bevel;
        private int _errorCode;

        public ErrorDescriptionInfoForm()
        {
            InitializeComponent();

            if (Globals.SettingsManager.AutoSizeEnabled)
                this.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
        }

        /// <summary>
        /// Plain text is shown as it is. Other descriptions are shown as RTF when they are RTF,
        /// and with their markup removed when they are HTML.
        /// </summary>
        public void SetErrorDescription(int errorCode, string description, int descriptionFormatId)
        {
            _errorCode = errorCode;
            // A null description is shown as empty text, and the checks below can call TrimStart
            // on it.
            description = description ?? string.Empty;

            // Even a non-plain format is given to the Rtf property only when the text opens with
            // an RTF header. Anything else goes to the HTML or plain-text branches.
            if (descriptionFormatId != PlainTextFormatId && description.TrimStart().StartsWith(@"{\rtf", StringComparison.Ordinal))
            {
                txtDescription.Rtf = description;
            }
            else if (descriptionFormatId != PlainTextFormatId && description.TrimStart().StartsWith("<", StringComparison.Ordinal))
            {
                // Break and closing block tags become newlines before all tags are stripped, so
                // lines and list items stay apart: "a<br/>b" gives "a", newline, "b".
                string text = Regex.Replace(description, @"<\s*(br|/p|/div|/li)\s*/?>", "\n", RegexOptions.IgnoreCase);
                // Entities are decoded only after stripping, so an escaped "&lt;b&gt;" is shown as
                // "<b>" instead of being removed as a tag.
                txtDescription.Text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty)).Trim();
            }
            else
            {
                txtDescription.Text = description;
            }
        }

        protected override void ApplyLocalizationSettings()
        {
            // The title reads _errorCode, which is 0 until SetErrorDescription has run.
            this.Text = string.Format(Globals.ResourceManager.GetString("FmtErrorWithCode"), _errorCode);
            btnClose.Text = Globals.ResourceManager.GetString("CloseText");
        }

        #region GUI

        private void InitializeComponent()
        {
            this.txtDescription = new RichTextBox { Name = "txtDescription", Dock = DockStyle.Fill, ReadOnly = true, BackColor = Color.White,
                BorderStyle = BorderStyle.None, ForeColor = IMColors.CharcoalGrey };
            this.btnClose = new ImButton { Name = "btnClose", IsPrimary = true, IsRegular = true, CapitalizeText = true, DialogResult = DialogResult.Cancel,
                Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold), Size = new Size(82, 28), Location = new Point(342, 10),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right, UseVisualStyleBackColor = false };
            this.pnlButtons = new Panel { Name = "pnlButtons", BackColor = Color.White, Dock = DockStyle.Bottom, Size = new Size(440, 48) };
            this.bevel = new Bevel { Name = "bevel", BorderStyle = BorderStyle.Fixed3D, Dock = DockStyle.Bottom, FlatStyle = FlatStyle.Flat, Height = 1 };
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();

            this.pnlButtons.Controls.Add(this.btnClose);
            var pnlText = new Panel { Dock = DockStyle.Fill, BackColor = Color.White, Padding = new Padding(16, 12, 16, 8) };
            pnlText.Controls.Add(this.txtDescription);

            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(440, 260);
            this.Controls.Add(pnlText);
            this.Controls.Add(this.bevel);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorDescriptionInfoForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
