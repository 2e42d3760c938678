using System;
using System.Drawing;
using System.Windows.Forms;
using Elsavel.Client.Agent.VoiceCall;
using Elsavel.Client.Common.UserControls.IM;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// Progress window of a warm transfer or of an added call. The agent starts out talking to
    /// the third party while the caller is on hold; the window asks its host, through its four
    /// events, to switch the audio to either party, to complete or to abort. It closes when a
    /// completion or an abort succeeds or fails for good, and Result tells which.
    /// </summary>
    internal class ControlledTransferConfirmationForm : LocalizableForm
    {
        private System.ComponentModel.IContainer components;
        private ImLabel lblStatus;
        private ImLabel lblHoldTime;
        private ImButton btnTalkToCaller;
        private ImButton btnTalkToThirdParty;
        private ImButton btnComplete;
        private ImButton btnAbort;
        private Panel pnlButtons;
        private Bevel bevel;
        private Timer holdTimer;

        /// <summary>
        /// The agent starts on the third party, so the caller is the one on hold and Talk to caller
        /// is the enabled button.
        /// </summary>
        private bool _talkingToCaller;
        /// <summary>
        /// Counts from construction until the first switch to the third party. After that each such
        /// switch restarts it.
        /// </summary>
        private DateTime _callerOnHoldSince = DateTime.Now;
        /// <summary>
        /// Set only by finish. It keeps a later close of the window from asking for another abort.
        /// </summary>
        private bool _finished;

        public event EventHandler<AudioSwitchingAttemptEventArgs> CallerAudioSwitchingRequested;
        public event EventHandler<AudioSwitchingAttemptEventArgs> ThirdPartyAudioSwitchingRequested;
        public event EventHandler<AttemptEventArgs> CompleteRequested;
        public event EventHandler<AttemptEventArgs> AbortRequested;

        public ControlledTransferConfirmationForm()
        {
            InitializeComponent();

            if (Globals.SettingsManager.AutoSizeEnabled)
                this.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
        }

        #region Public Properties

        /// <summary>
        /// Picks the title and button texts. Any value but AddCall gets the warm transfer ones.
        /// </summary>
        public CallTransferConfirmationType CallTransferConfirmationType { get; set; }

        /// <summary>
        /// Zero or less shows the hold time without warnings.
        /// </summary>
        public TimeSpan CallerOnHoldThreshold { get; set; }

        /// <summary>
        /// Aborted until a completion succeeds, also when the window is closed some other way.
        /// </summary>
        public OperationResult Result { get; private set; } = OperationResult.Aborted;

        #endregion

        protected override void ApplyLocalizationSettings()
        {
            bool addCall = CallTransferConfirmationType == CallTransferConfirmationType.AddCall;

            this.Text = Globals.ResourceManager.GetString(addCall ? "WindowTitleAddCall" : "WindowTitleWarmTransfer");
            btnTalkToCaller.Text = Globals.ResourceManager.GetString("LabelTalkToCaller");
            btnTalkToThirdParty.Text = Globals.ResourceManager.GetString("LabelTalkToThirdParty");
            btnComplete.Text = Globals.ResourceManager.GetString(addCall ? "LabelCompleteAddCall" : "LabelCompleteTransfer");
            btnAbort.Text = Globals.ResourceManager.GetString(addCall ? "CancelText" : "LabelCancelTransfer");
            // Shows the current audio state as a successful one, so the status line starts in the
            // normal colour.
            displayAudioPath(true);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            updateHoldTime();
            holdTimer.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing the window by hand is an abort request; the window stays while the abort
            // can still be retried.
            if (!_finished && e.CloseReason == CloseReason.UserClosing)
            {
                requestAbort();
                // requestAbort may finish at once. The window stays open only when the abort
                // failed temporarily.
                e.Cancel = !_finished;
            }

            base.OnFormClosing(e);
        }

        private void displayAudioPath(bool succeeded)
        {
            // Only the button for the party the agent is not talking to is enabled.
            btnTalkToCaller.Enabled = !_talkingToCaller;
            btnTalkToThirdParty.Enabled = _talkingToCaller;
            lblStatus.ForeColor = succeeded ? IMColors.CharcoalGrey : IMColors.Coral;
            lblStatus.Text = Globals.ResourceManager.GetString(
                !succeeded ? "MsgAudioNotSwitched" : _talkingToCaller ? "MsgTalkingToCaller" : "MsgTalkingToThirdParty");
            // Also hides the hold time once the agent is on the caller.
            updateHoldTime();
        }

        /// <summary>
        /// The hold time counts from the moment the caller last lost the agent's audio. It turns
        /// amber 10 seconds before the threshold and red once it is reached.
        /// </summary>
        private void updateHoldTime()
        {
            lblHoldTime.Visible = !_talkingToCaller;
            if (_talkingToCaller)
                return;

            // Threshold 60 s: under 50 s grey, 50 to 59 s amber, 60 s and more red. With a
            // threshold under 10 s the amber range starts at once, e.g. 5 s gives amber for 0 to 4
            // s.
            TimeSpan onHold = DateTime.Now.Subtract(_callerOnHoldSince);
            // Truncated to whole seconds, so 59.9 s shows and compares as 59.
            string time = FormatInterval((int)onHold.TotalSeconds);
            int thresholdSecs = (int)CallerOnHoldThreshold.TotalSeconds;

            if (thresholdSecs > 0 && onHold.TotalSeconds >= thresholdSecs)
            {
                lblHoldTime.ForeColor = IMColors.HoverRed;
                lblHoldTime.Text = string.Format(Globals.ResourceManager.GetString("ToolStripHoldTipRed"), time);
            }
            else if (thresholdSecs > 0 && onHold.TotalSeconds >= thresholdSecs - 10)
            {
                lblHoldTime.ForeColor = Color.DarkOrange;
                lblHoldTime.Text = string.Format(Globals.ResourceManager.GetString("ToolStripHoldTipYellow"), time);
            }
            else
            {
                lblHoldTime.ForeColor = IMColors.CharcoalGrey;
                lblHoldTime.Text = string.Format(Globals.ResourceManager.GetString("FmtCallerOnHoldFor"), time);
            }
        }

        private void switchAudio(bool toCaller)
        {
            var args = new AudioSwitchingAttemptEventArgs();
            (toCaller ? CallerAudioSwitchingRequested : ThirdPartyAudioSwitchingRequested)?.Invoke(this, args);

            if (args.Result == AttemptResult.Success)
            {
                // A switch to the caller leaves the start time alone. The label is hidden then,
                // and the next switch to the third party restarts it.
                _talkingToCaller = toCaller;
                if (!toCaller)
                    _callerOnHoldSince = DateTime.Now;
            }

            // A failed switch keeps the previous party and shows the failure in coral.
            displayAudioPath(args.Result == AttemptResult.Success);
        }

        private void requestComplete()
        {
            var args = new AttemptEventArgs();
            CompleteRequested?.Invoke(this, args);

            // Only a temporary failure keeps the window open, and the button stays usable only if
            // retry is allowed. Any other failure ends it as aborted.
            if (args.Result == AttemptResult.TemporaryFailure)
                btnComplete.Enabled = args.RetryAllowed;
            else
                finish(args.Result == AttemptResult.Success ? OperationResult.Succeeded : OperationResult.Aborted);
        }

        private void requestAbort()
        {
            var args = new AttemptEventArgs();
            AbortRequested?.Invoke(this, args);

            // Any result but a temporary failure ends the window as aborted, a failed abort
            // included.
            if (args.Result == AttemptResult.TemporaryFailure)
                btnAbort.Enabled = args.RetryAllowed;
            else
                finish(OperationResult.Aborted);
        }

        private void finish(OperationResult result)
        {
            // Set before DialogResult, which closes a modal window, so OnFormClosing sees it
            // finished and asks for no second abort.
            _finished = true;
            holdTimer.Stop();
            Result = result;
            DialogResult = result == OperationResult.Succeeded ? DialogResult.OK : DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region GUI

        private ImButton createButton(string name, bool isPrimary, Point location, Control parent, EventHandler click)
        {
            var button = new ImButton
            {
                Name = name,
                IsPrimary = isPrimary,
                IsRegular = true,
                CapitalizeText = true,
                AutoSize = true,
                Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold),
                Location = location,
                MinimumSize = new Size(82, 28),
                UseVisualStyleBackColor = false
            };
            button.Click += click;
            parent.Controls.Add(button);
            return button;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.holdTimer = new Timer(this.components) { Interval = 1000 };
            this.holdTimer.Tick += (s, e) => updateHoldTime();
            this.pnlButtons = new Panel { BackColor = Color.White, Dock = DockStyle.Bottom, Size = new Size(460, 48), Name = "pnlButtons" };
            this.bevel = new Bevel { BorderStyle = BorderStyle.Fixed3D, Dock = DockStyle.Bottom, FlatStyle = FlatStyle.Flat, Height = 1, Name = "bevel" };
            this.lblStatus = new ImLabel { AutoSize = false, Location = new Point(16, 16), Size = new Size(428, 36), Name = "lblStatus" };
            this.lblHoldTime = new ImLabel { AutoSize = false, Location = new Point(16, 56), Size = new Size(428, 20), Name = "lblHoldTime" };
            this.SuspendLayout();

            this.btnTalkToCaller = createButton("btnTalkToCaller", false, new Point(16, 86), this, (s, e) => switchAudio(true));
            this.btnTalkToThirdParty = createButton("btnTalkToThirdParty", false, new Point(226, 86), this, (s, e) => switchAudio(false));
            this.btnAbort = createButton("btnAbort", false, new Point(16, 10), pnlButtons, (s, e) => requestAbort());
            this.btnComplete = createButton("btnComplete", true, new Point(276, 10), pnlButtons, (s, e) => requestComplete());
            this.btnComplete.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(460, 180);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblHoldTime);
            this.Controls.Add(this.bevel);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ControlledTransferConfirmationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
