/*
 * Shows a small borderless, always-on-top 64x56 status window with an icon and interval text,
 * which the owner updates through the setter methods. Mouse down records the press point and
 * captures the mouse, mouse move shifts the form by the pointer offset, and mouse up releases
 * capture, so the window can be dragged anywhere. Double-clicking hides it and brings the owning
 * MainForm back. While floating windows are allowed, closing only hides it. It fades to the
 * configured opacity when another window takes the foreground.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Elsavel.Client.Common;

namespace Elsavel.Client.Agent
{
    internal sealed class AgentStatusForm : LocalizableForm
    {
        private MainForm _owner;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components;
        private Point _mouseDownPoint = new(0, 0);

        internal AgentStatusForm(MainForm owner)
        {
            _owner = owner;

            InitializeComponent();

            SetFormIcon();

            // Applied after InitializeComponent so the configured font replaces the designer font.
            if (Globals.SettingsManager.AutoSizeEnabled)
                this.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.button1 = new System.Windows.Forms.Button();
            this.lblInterval = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(components);
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(64, 56);
            this.button1.TabIndex = 0;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownEventHandler);
            this.button1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUpEventHandler);
            // 
            // lblInterval
            // 
            this.lblInterval.BackColor = System.Drawing.Color.Transparent;
            this.lblInterval.Location = new System.Drawing.Point(1, 1);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(61, 53);
            this.lblInterval.TabIndex = 1;
            this.lblInterval.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblInterval.DoubleClick += new System.EventHandler(this.DoubleClickEventHandler);
            this.lblInterval.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownEventHandler);
            this.lblInterval.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMoveEventHandler);
            this.lblInterval.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUpEventHandler);
            // 
            // AgentStatusForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(64, 56);
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximumSize = new System.Drawing.Size(64, 56);
            this.MinimumSize = new System.Drawing.Size(64, 56);
            this.Name = "frmAgentStatus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.SystemColors.Control;
            this.DoubleClick += new System.EventHandler(this.DoubleClickEventHandler);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownEventHandler);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMoveEventHandler);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUpEventHandler);
            this.ResumeLayout(false);
        }

        internal void SetIcon(Image image)
        {
            try
            {
                this.lblInterval.Image = image;
                // The tooltip copies the main window caption as it is at the moment the icon is
                // set.
                this.toolTip1.SetToolTip(this.lblInterval, Globals.MainWindow.Text);
            }
            catch
            {
            }
        }

        internal void SetInterval(string interval)
        {
            try
            {
                this.lblInterval.Text = interval;
            }
            catch
            {
            }
        }

        internal void SetFontColor(Color color)
        {
            try
            {
                this.lblInterval.ForeColor = color;
            }
            catch
            {
            }
        }

        private void DoubleClickEventHandler(object sender, System.EventArgs e)
        {
            try
            {
                // Hiding first and then showing and activating the owner makes the status window
                // and the main window swap places.
                this.Hide();
                _owner.Show();
                _owner.ActivateInstance();

            }
            catch
            {
            }
        }

        private void MouseDownEventHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // The second press of a double-click does not start a drag, so the DoubleClick
                // handler can hide the form instead.
                if (e.Clicks < 2)
                {
                    _mouseDownPoint = e.Location;
                    this.Capture = true;
                }
            }
            catch
            {
            }
        }

        private void MouseUpEventHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (this.Capture)
                    this.Capture = false;
            }
            catch
            {
            }
        }

        private void MouseMoveEventHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // The pointer's offset from the press point is added to the form position. A press
                // at (10,10) followed by a move to (15,12) shifts the form 5 right and 2 down.
                if (this.Capture)
                    this.Location = new Point(this.Location.X - (_mouseDownPoint.X - e.Location.X), this.Location.Y - (_mouseDownPoint.Y - e.Location.Y));
            }
            catch
            {
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                // While the floating window is allowed, closing is cancelled unless the application
                // is exiting or Windows is shutting down, so the form stays alive to be shown again.
                e.Cancel = Globals.SettingsManager.FloatingStatusWindowAllowed
                    && !(e is FormClosingEventArgs fce
                         && (fce.CloseReason == CloseReason.ApplicationExitCall || fce.CloseReason == CloseReason.WindowsShutDown));

                base.OnClosing(e);
            }
            catch
            {
            }
        }

        protected override void OnActivated(System.EventArgs e)
        {
            base.OnActivated(e);

            // Restores full opacity, undoing the fade applied in OnDeactivate.
            this.Opacity = 1;
        }

        protected override void OnDeactivate(System.EventArgs e)
        {
            if (Globals.SettingsManager != null && Globals.AgentWebServiceStub.CurrentSession != null)
            {
                nint foreGroundWindow = NativeMethods.GetForegroundWindow();
                if (this.Handle != foreGroundWindow)
                    this.Opacity = 1f * Globals.SettingsManager.FloatingStatusWindowOpacity / 10;
            }
        }
    }
}
