using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// Extends the DateTimePicker control with recolorable borders. It takes the owner-draw
    /// settings of the IM lists too, which its designers set, though the picker draws its own
    /// text.
    /// </summary>
    public class BorderDateTimePicker : DateTimePicker, IBorderControl, IOwnerDrawerControl
    {
        public BorderDateTimePicker()
            : base()
        {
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

        [Browsable(true)]
        [DefaultValue(typeof(Color), "#b5e6ff")]
        public Color HighlightColor { get; set; }

        /// <summary>
        /// DateTimePicker has no DrawMode of its own, so this only holds the value that the
        /// appearance defaults and designers set.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(DrawMode.OwnerDrawFixed)]
        public DrawMode DrawMode { get; set; }

        /// <summary>
        /// Also only a stored value, which nothing in this class reads.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(ControlSettings.DefaultItemHeight)]
        public int ItemHeight { get; set; }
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
            // Colours are adjusted before the base raises EnabledChanged, so handlers already see
            // the new colours.
            ControlSettings.AdjustColorAppearance(this);
            base.OnEnabledChanged(e);
        }
        #endregion

        #region IBorderControl and IOwnerDrawerControl implementation
        bool IBorderControl.Enabled { get { return Enabled; } }

        bool IOwnerDrawerControl.Enabled { get { return Enabled; } }

        /// <summary>
        /// A date picker has no item selection to highlight.
        /// </summary>
        SelectionMode IOwnerDrawerControl.SelectionMode { get { return SelectionMode.None; } }
        #endregion
    }
}
