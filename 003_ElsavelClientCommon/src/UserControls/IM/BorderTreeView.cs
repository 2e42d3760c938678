/*
 * A TreeView whose frame is painted in a chosen color. Each message goes through base handling and
 * then to UnsafeWinNativeMethods.NcPaint with the color ControlSettings.GetBorderColor selects,
 * the border width and the size. Focus changes and resizing invalidate the non-client area, and
 * enabling or disabling reapplies colors before EnabledChanged is raised. Unlike BorderTextbox,
 * this control does not force a border style.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// Extends the TreeView control with recolorable borders
    /// </summary>
    public class BorderTreeView : TreeView, IBorderControl
    {
        public BorderTreeView()
            : base()
        {
            ControlSettings.AdjustDefaultAppearance(this);
        }

        #region Appearance
        [DefaultValue(typeof(Color), "#2d313a")]
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; } }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "#ffffff")]
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; } }
        #endregion

        #region Visual Properties
        /// <summary>
        /// DefaultValue only guides the designer, so these start at Color.Empty and 0 unless
        /// ControlSettings.AdjustDefaultAppearance assigns them.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "#babbbd")]
        public Color DefaultBorderColor { get; set; }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "#0098db")]
        public Color FocusedBorderColor { get; set; }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "#dddddd")]
        public Color DisabledBorderColor { get; set; }

        [Browsable(false)]
        [DefaultValue(1.0f)]
        public float BorderWidth { get; set; }
        #endregion

        #region Control events
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Runs after base so NcPaint receives each message once the tree view has handled it.
            // The border color is looked up again on every message.
            UnsafeWinNativeMethods.NcPaint(m, ControlSettings.GetBorderColor(this), this.BorderWidth, this.Width, this.Height);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            UnsafeWinNativeMethods.InvalidateNonClient(this);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            UnsafeWinNativeMethods.InvalidateNonClient(this);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UnsafeWinNativeMethods.InvalidateNonClient(this);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            ControlSettings.AdjustColorAppearance(this);
            base.OnEnabledChanged(e);
        }

        #endregion

        #region IBorderControl implementation
        /// <summary>
        /// Explicit implementation that reports the control's own Enabled value to IBorderControl
        /// callers.
        /// </summary>
        bool IBorderControl.Enabled { get { return Enabled; } }
        #endregion
    }
}
