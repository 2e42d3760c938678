using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// Separator line: a label docked along an edge and painted flat in ControlSettings.BevelColor,
    /// without its text. Forms and DialogPanel use it one pixel high.
    /// </summary>
    public class Bevel : Label
    {
        public Bevel()
        {
            // Without this the label sizes itself to its text and loses its one-pixel height.
            AutoSize = false;
        }

        /// <summary>
        /// Kept for the designers, which set Fixed3D, but not passed to the label: a native border
        /// would take up the whole one-pixel height, so the line is painted flat instead.
        /// </summary>
        [DefaultValue(BorderStyle.None)]
        public override BorderStyle BorderStyle { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (var brush = new SolidBrush(ControlSettings.BevelColor))
            {
                // base.OnPaint is never called, so neither the text nor Paint event handlers are
                // drawn.
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }
    }
}
