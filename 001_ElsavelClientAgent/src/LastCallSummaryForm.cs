using System;
using System.Drawing;
using System.Windows.Forms;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Common.UserControls.IM;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// Shows the transcript summary of the caller's previous call. The main window finds that
    /// call when a call arrives and leaves it in the two static properties before offering the
    /// link that opens this window.
    /// </summary>
    internal class LastCallSummaryForm : LocalizableForm
    {
        private ImLabel lblCallDate;
        private RichTextBox txtSummary;
        private Panel pnlButtons;
        private ImButton btnClose;
        private Bevel bevel;

        public LastCallSummaryForm()
        {
            InitializeComponent();

            // The form's font applies only to children without their own Font. The date label and
            // Close button set theirs, so they keep it.
            if (Globals.SettingsManager.AutoSizeEnabled)
                this.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
        }

        #region Public Properties

        public static SummaryListingInfo LatestAvailableSummaryInfo { get; set; }

        public static string LatestAvailableSummary { get; set; }

        #endregion

        protected override void ApplyLocalizationSettings()
        {
            this.Text = Globals.ResourceManager.GetString("PreviousCallSummary");
            btnClose.Text = Globals.ResourceManager.GetString("CloseText");
        }

        /// <summary>
        /// A summary known but not fetched yet is asked for by its transcription id.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            var info = LatestAvailableSummaryInfo;
            string summary = LatestAvailableSummary;
            // A summary already present is shown without a request. A successful fetch is stored
            // back for later openings. A failed or empty response leaves it empty, so the next
            // opening asks again.
            if (info != null && string.IsNullOrEmpty(summary))
            {
                var response = Globals.AgentWebServiceStub.GetTranscriptionSummary(info.TranscriptionId);
                if (response != null && response.ErrorCode == ErrorCode.Success)
                    LatestAvailableSummary = summary = response.PlainTextSummary;
            }

            // With no info the date line is blank. The date is shown in local time in the
            // culture's short date-and-time form.
            lblCallDate.Text = info != null
                ? string.Format(Globals.ResourceManager.GetString("FmtPreviousCallDate"), info.CallDateUtc.ToLocalTime().ToString("g"))
                : string.Empty;
            txtSummary.Text = !string.IsNullOrEmpty(summary) ? summary : Globals.ResourceManager.GetString("PreviousTranscriptNotFound");
        }

        #region GUI

        private void InitializeComponent()
        {
            this.lblCallDate = new ImLabel { Name = "lblCallDate", AutoSize = false, Dock = DockStyle.Top, Height = 24,
                Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold) };
            this.txtSummary = new RichTextBox { Name = "txtSummary", Dock = DockStyle.Fill, ReadOnly = true, BackColor = Color.White,
                BorderStyle = BorderStyle.None, ForeColor = IMColors.CharcoalGrey };
            this.btnClose = new ImButton { Name = "btnClose", IsPrimary = true, IsRegular = true, CapitalizeText = true, DialogResult = DialogResult.Cancel,
                Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold), Size = new Size(82, 28), Location = new Point(422, 10),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right, UseVisualStyleBackColor = false };
            this.pnlButtons = new Panel { Name = "pnlButtons", BackColor = Color.White, Dock = DockStyle.Bottom, Size = new Size(520, 48) };
            this.bevel = new Bevel { Name = "bevel", BorderStyle = BorderStyle.Fixed3D, Dock = DockStyle.Bottom, FlatStyle = FlatStyle.Flat, Height = 1 };
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();

            this.pnlButtons.Controls.Add(this.btnClose);
            var pnlText = new Panel { Dock = DockStyle.Fill, BackColor = Color.White, Padding = new Padding(16, 12, 16, 8) };
            pnlText.Controls.Add(this.txtSummary);
            pnlText.Controls.Add(this.lblCallDate);

            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(520, 340);
            this.Controls.Add(pnlText);
            this.Controls.Add(this.bevel);
            this.Controls.Add(this.pnlButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(360, 240);
            this.Name = "LastCallSummaryForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
