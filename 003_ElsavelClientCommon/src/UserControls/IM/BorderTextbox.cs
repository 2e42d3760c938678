/*
 * A TextBox whose frame is redrawn in a chosen color. Each window message is handled by the base
 * control first. It is then passed to UnsafeWinNativeMethods.NcPaint together with the color
 * ControlSettings.GetBorderColor picks for this control, the border width and the current size.
 * Gaining focus, losing focus and resizing invalidate the non-client area so the frame is
 * repainted. Enabling or disabling reapplies colors through ControlSettings, and the border style
 * is held at Fixed3D.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// Extends the TextBox control with recolorable borders.
    /// </summary>
    public partial class BorderTextbox : TextBox, IBorderControl
    {
        public BorderTextbox()
            : base()
        {
            InitializeComponent();

            BorderStyle = BorderStyle.Fixed3D;
            ControlSettings.AdjustDefaultAppearance(this);

            AutoSize = true;
        }

        #region Visual Properties
        /// <summary>
        /// DefaultValue attributes only inform the designer and serialization, so these
        /// auto-properties start at Color.Empty and 0 unless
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

        /// <summary>
        /// Hidden from the property grid, so the width can only be set in code.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(1.0f)]
        public float BorderWidth { get; set; }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "#2d313a")]
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; } }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "#ffffff")]
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; } }
        #endregion

        #region Properties
        /// <summary>
        /// The override adds nothing but the designer attributes; both accessors go straight to the
        /// base property.
        /// </summary>
        [DefaultValue(true)]
        [Browsable(true)]
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }
        #endregion

        #region Control events
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            UnsafeWinNativeMethods.NcPaint(m, ControlSettings.GetBorderColor(this), this.BorderWidth, this.Width, this.Height);
        }

        protected override void OnBorderStyleChanged(EventArgs e)
        {
            // Any other style is reset here. That assignment calls this method again, which then
            // finds Fixed3D and calls base, so base runs twice for one outside change.
            if (BorderStyle != BorderStyle.Fixed3D)
                BorderStyle = BorderStyle.Fixed3D;

            base.OnBorderStyleChanged(e);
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
            // Colors are adjusted before base raises EnabledChanged, so subscribers already see
            // the new appearance.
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
