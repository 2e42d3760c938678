using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// Extends the ListBox control with recolorable borders and owner-drawn items set off from
    /// the item edges by TextMargin. With OwnerDrawVariable each item is as tall as its text plus
    /// the margin, and never lower than ItemHeight.
    /// </summary>
    public class BorderListbox : ListBox, IBorderControl, IOwnerDrawerControl
    {
        public BorderListbox()
            : base()
        {
            // Sets DrawMode to OwnerDrawFixed, so OnDrawItem below draws every item.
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
        /// Space between an item's edges and its text.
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

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // The base raises MeasureItem first. For a valid index, any height a handler set is
            // then replaced.
            base.OnMeasureItem(e);
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                int textHeight = TextRenderer.MeasureText(e.Graphics, GetItemText(Items[e.Index]), Font).Height;
                // For example, ItemHeight 20, text 15 high and margins of 3 top and bottom give
                // max(20, 21), which is 21.
                e.ItemHeight = Math.Max(ItemHeight, textHeight + TextMargin.Vertical);
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Color foreColor;
            // The colours depend on e.State, which is read once here for both the fill and the
            // text.
            Color backColor = this.GetOwnerDrawBackForeColors(e.State, out foreColor);
            using (var brush = new SolidBrush(backColor))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }

            // Index is -1 when there is no item to draw, and then only the background is painted.
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                var margin = TextMargin;
                // For example, a 120x20 item with a margin of 4 on every side puts the text in
                // 112x12, starting at X + 4, Y + 4.
                var bounds = new Rectangle(e.Bounds.X + margin.Left, e.Bounds.Y + margin.Top,
                    e.Bounds.Width - margin.Horizontal, e.Bounds.Height - margin.Vertical);
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, bounds, foreColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }

            // Called last, so DrawItem handlers run after the default drawing and can draw over
            // it.
            base.OnDrawItem(e);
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

        #region IBorderControl and IOwnerDrawerControl implementation
        bool IBorderControl.Enabled { get { return Enabled; } }

        bool IOwnerDrawerControl.Enabled { get { return Enabled; } }
        #endregion
    }
}
