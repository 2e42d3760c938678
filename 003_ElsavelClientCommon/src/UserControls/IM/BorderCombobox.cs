using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// Extends the ComboBox control with recolorable borders and owner-drawn items set off from
    /// the item edges by TextMargin.
    /// </summary>
    public class BorderCombobox : ComboBox, IBorderControl, IOwnerDrawerControl
    {
        public BorderCombobox()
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
            // The combo box has no non-client frame, so the border is drawn over the edge of the
            // client area once the control has painted itself.
            if (m.Msg == UnsafeWinNativeMethods.WM_PAINT)
            {
                DrawBorder();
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
                // The background is filled even when there is no item text to draw.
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
                // NoPrefix keeps an ampersand in item text from becoming an underline, and
                // EndEllipsis cuts long text with an ellipsis.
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
            // The border colour follows focus.
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Colours are adjusted before the base raises EnabledChanged, so handlers already see
            // the new colours.
            ControlSettings.AdjustColorAppearance(this);
            base.OnEnabledChanged(e);
        }

        private void DrawBorder()
        {
            // This graphics object draws outside the normal paint cycle, so the border has to be
            // redrawn after every WM_PAINT.
            using (var graphics = CreateGraphics())
            using (var pen = new Pen(ControlSettings.GetBorderColor(this), BorderWidth) { Alignment = PenAlignment.Inset })
            {
                // The inset pen keeps the line inside the control. The minus one is needed because
                // DrawRectangle covers one extra pixel to the right and bottom.
                graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
        #endregion

        #region IBorderControl and IOwnerDrawerControl implementation
        bool IBorderControl.Enabled { get { return Enabled; } }

        bool IOwnerDrawerControl.Enabled { get { return Enabled; } }

        /// <summary>
        /// One item at a time is selected in a combo box.
        /// </summary>
        SelectionMode IOwnerDrawerControl.SelectionMode { get { return SelectionMode.One; } }
        #endregion
    }
}
