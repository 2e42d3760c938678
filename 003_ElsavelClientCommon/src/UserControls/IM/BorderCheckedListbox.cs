using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// Extends the CheckedListBox control with recolorable borders and items moved right by
    /// TextMargin.Left. The checked list box fixes its own item height, so only the horizontal
    /// margins apply.
    /// </summary>
    public class BorderCheckedListbox : CheckedListBox, IBorderControl
    {
        public BorderCheckedListbox()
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

        /// <summary>
        /// Space between an item's left edge and its check box, and between its text and its
        /// right edge.
        /// </summary>
        [Browsable(true)]
        public Padding TextMargin { get; set; }
        #endregion

        #region Control events
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Runs for every message after the base handler, so the native frame is painted first
            // and the border goes over it.
            UnsafeWinNativeMethods.NcPaint(m, ControlSettings.GetBorderColor(this), this.BorderWidth, this.Width, this.Height);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            var margin = TextMargin;
            // With no horizontal margin the item is drawn as usual and nothing is filled
            // beforehand.
            if (margin.Horizontal == 0)
            {
                base.OnDrawItem(e);
                return;
            }

            // The strip left of the moved item is filled with the list's own background.
            using (var brush = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            // The width never goes below zero. For example, a 100-pixel item with margins 4 and 6
            // gives X + 4 and a width of 90.
            var bounds = new Rectangle(e.Bounds.X + margin.Left, e.Bounds.Y,
                Math.Max(0, e.Bounds.Width - margin.Horizontal), e.Bounds.Height);
            // The base draws the check box and text inside the narrowed bounds, with the original
            // state and colours.
            base.OnDrawItem(new DrawItemEventArgs(e.Graphics, e.Font, bounds, e.Index, e.State, e.ForeColor, e.BackColor));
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

        #region IBorderControl implementation
        bool IBorderControl.Enabled { get { return Enabled; } }
        #endregion
    }
}
