/*
 * Shows a modal message box with a cancel button that closes itself with DialogResult.Yes once a
 * number of seconds has passed. The static Show method builds the form, sets the caption, text,
 * timeout and per-second callback, shows it modally and disposes it on return. OnShown starts a
 * one-second WinForms timer and restarts the start and end times from that moment. Each tick
 * recomputes elapsed seconds from the clock and calls the callback. A timeout of zero or less
 * starts no timer, so the box stays open until Cancel is pressed.
 */
using System;
using System.Windows.Forms;
using Elsavel.Client.Common.UserControls.IM;

namespace Elsavel.Client.Agent
{
    public class AlertBoxWithTimeoutForm : LocalizableForm
    {
        private AlertBoxWithTimeoutForm()
		{
            InitializeComponent();

            SetFormIcon();

            if (Globals.SettingsManager.AutoSizeEnabled)
                this.Font = new System.Drawing.Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
        }

        protected override void ApplyLocalizationSettings()
        {
            // Setting AutoSize lets the button grow to fit a longer translated caption.
            this.btnCancel.Text = Globals.ResourceManager.GetString("CancelText");
            this.btnCancel.AutoSize = true;
        }

        public string TextMessage
        {
            get
            {
                return this.lblContentText.Text;
            }
            set
            {
                this.lblContentText.Text = value;
            }
        }

        private int _secondsTimeout;
        public int SecondsTimeout
        {
            get
            {
                return this._secondsTimeout;
            }
            set
            {
                this._secondsTimeout = value;
                // Before the form is shown, _startDateUtc is still its default value. OnShown
                // therefore recalculates the end time.
                this._endDateUtc = this._startDateUtc.AddSeconds(this._secondsTimeout);
            }
        }

        private int _secondsElapsed;
        public int SecondsElapsed
        {
            get
            {
                return this._secondsElapsed;
            }
        }

        public int SecondsLeft
        {
            get
            {
                // Clamped at zero because elapsed time can pass the timeout by up to a tick before
                // the dialog closes.
                if (this._secondsElapsed >= this._secondsTimeout)
                {
                    return 0;
                }

                return this._secondsTimeout - this._secondsElapsed;
            }
        }

        private DateTime _startDateUtc;
        private DateTime _endDateUtc;
        private Timer _secondCounter;
        private EventHandler _onSecondElapsedNotifier;
        private System.ComponentModel.IContainer components;

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);

            // The null check keeps a second timer from being created if the form is shown again.
            if (this._secondsTimeout > 0 && this._secondCounter == null)
            {
                _secondCounter = new System.Windows.Forms.Timer();
                _secondCounter.Tick += new System.EventHandler(onSecondElapsed);
                _secondCounter.Interval = 1000;
                _secondCounter.Enabled = true;

                _startDateUtc = DateTime.UtcNow;
                _endDateUtc = this._startDateUtc.AddSeconds(this._secondsTimeout);
            }
        }

        private void onSecondElapsed(object sender, EventArgs e)
        {
            DateTime currentDateUtc = DateTime.UtcNow;
            // Elapsed time is read from the clock rather than counted in ticks, so late ticks
            // cause no drift. The value is truncated, so 2.9 seconds counts as 2.
            this._secondsElapsed = (int)currentDateUtc.Subtract(this._startDateUtc).TotalSeconds;

            try
            {
                // Any exception from the callback is swallowed, including when no callback was
                // given. The timeout check in finally still runs either way.
                this._onSecondElapsedNotifier.Invoke(this, null);
            }
            catch
            {
            }
            finally
            {
                // The check uses strictly later than the end time. With a timeout of 3, the dialog
                // closes on the first tick after start plus 3 seconds.
                if (currentDateUtc > _endDateUtc)
                {
                    this._secondCounter.Enabled = false;
                    // Setting DialogResult on a modal form closes it, so ShowDialog returns Yes on
                    // timeout and Cancel from the button.
                    this.DialogResult = DialogResult.Yes;
                }
            }
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, int secondsTimeout, EventHandler onSecondElapsed)
        {
            using (AlertBoxWithTimeoutForm alertForm = new AlertBoxWithTimeoutForm())
            {
                alertForm.Text = caption;
                alertForm.TextMessage = text;
                alertForm.SecondsTimeout = secondsTimeout;
                alertForm._onSecondElapsedNotifier = onSecondElapsed;

                // Without an owner the dialog is shown unparented. The using block disposes the
                // form after ShowDialog returns.
                return owner != null ? alertForm.ShowDialog(owner) : alertForm.ShowDialog();
            }
        }

        protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
				components.Dispose();

			base.Dispose( disposing );
        }

		private void InitializeComponent()
		{
            this.lblContentText = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.btnCancel = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.SuspendLayout();
            // 
            // lblContentText
            // 
            this.lblContentText.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.lblContentText.BackColor = System.Drawing.Color.Transparent;
            this.lblContentText.Location = new System.Drawing.Point(7, 9);
            this.lblContentText.Name = "lblContentText";
            this.lblContentText.Size = new System.Drawing.Size(436, 46);
            this.lblContentText.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.IsPrimary = false;
            this.btnCancel.Location = new System.Drawing.Point(368, 67);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // AlertBoxWithTimeoutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(450, 100);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblContentText);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAlertBoxWithTimeout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);

		}

        private Elsavel.Client.Common.UserControls.IM.ImLabel lblContentText;
        private Elsavel.Client.Common.UserControls.IM.ImButton btnCancel;
    }
}
