/*
 * A ProgressBar drawn in code. UserPaint routes painting to OnPaint, which fills a share of the
 * width in ForeColor, and a ForeColor change forces a repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    public partial class ColoredProgressBar : ProgressBar
    {
        #region Constructor
        public ColoredProgressBar()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.ForeColorChanged += new EventHandler(ColoredProgressBar_ForeColorChanged);
        }
        #endregion

        #region Event Handlers
        private void ColoredProgressBar_ForeColorChanged(object sender, EventArgs e)
        {
            this.Invalidate();    // tell it to redraw
        }
        #endregion

        #region Paint Override
        // draw it all
        protected override void OnPaint(PaintEventArgs e)
        {
            var rect = this.ClientRectangle;
            // Width scales by Value/Maximum and ignores Minimum: 200 pixels with Value 30 and
            // Maximum 120 gives 50.
            rect.Width = (int)(rect.Width * ((double)Value / (double)Maximum));

            // Without visual styles the background is not drawn, only the bar.
            if (ProgressBarRenderer.IsSupported)
            {
                // fill background
                ProgressBarRenderer.DrawHorizontalBar(e.Graphics, e.ClipRectangle);
            }
            // fill bar
            using (var brush = new SolidBrush(this.ForeColor))
            {
                e.Graphics.FillRectangle(brush, 0, 0, rect.Width, rect.Height);
            }
        }

        #endregion
    }
}
