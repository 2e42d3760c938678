using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Elsavel.Client.Common.Controls;

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// Extends the ListViewEx control with recolorable borders, painted in the one-pixel frame
    /// that FixedSingle reserves.
    /// </summary>
    public class BorderListViewEx : ListViewEx, IBorderControl
    {
        public BorderListViewEx()
            : base()
        {
            // FixedSingle is set before the defaults, so the one-pixel frame that NcPaint paints
            // the border into exists.
            BorderStyle = BorderStyle.FixedSingle;
            ControlSettings.AdjustDefaultAppearance(this);
        }

        #region Visual Properties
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

        /// <summary>
        /// Always true: the designers' false is ignored, so the frame the border is painted in
        /// stays.
        /// </summary>
        [Browsable(false)]
        public new bool ShowBorder
        {
            get { return true; }
            // This property hides ListViewEx.ShowBorder only when called through this type. A
            // ListViewEx reference still reaches the base property.
            set { }
        }
        #endregion

        #region Control events
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Runs for every message after the base handler, so the native frame is painted first
            // and the border goes over it.
            UnsafeWinNativeMethods.NcPaint(m, ControlSettings.GetBorderColor(this), this.BorderWidth, this.Width, this.Height);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Repaints the frame so the border colour follows focus.
            UnsafeWinNativeMethods.InvalidateNonClient(this);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            UnsafeWinNativeMethods.InvalidateNonClient(this);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Colours are adjusted before the base raises EnabledChanged, so handlers see the new
            // colours.
            ControlSettings.AdjustColorAppearance(this);
            base.OnEnabledChanged(e);
        }
        #endregion

        #region IBorderControl implementation
        bool IBorderControl.Enabled { get { return Enabled; } }
        #endregion
    }
}
