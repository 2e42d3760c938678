/*
 * Group box that replaces the standard frame painting with just its title, drawn in a separate
 * bold TitleFont, and adds a horizontal separator line along its bottom edge. OnPaint draws the
 * title; WndProc then draws the separator straight onto the window after each WM_PAINT, so the
 * line lands on top of whatever was painted. A SeparatorHeight of zero turns the line off.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    public class TitleGroupBox : GroupBox
    {
        public TitleGroupBox()
        {
            InitializeComponent();
            // Title font, separator color and height are assigned after InitializeComponent, so
            // these are the starting values whatever the designer code sets.
            TitleFont = new Font("Microsoft Sans Serif", 10, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            SeparatorColor = Color.FromArgb(221, 221, 221);
            SeparatorHeight = 1;
        }

        [System.ComponentModel.Browsable(true)]
        public Font TitleFont { get; set; }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "#dddddd")]
        public Color SeparatorColor { get; set; }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(1)]
        public int SeparatorHeight { get; set; }

        /// <summary>
        /// The base OnPaint is not called, so no group box frame is drawn, only the title.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            DrawGroupBox(pe);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // The separator is drawn only after base processing has finished painting, so the
            // group box's own drawing cannot cover it.
            if (m.Msg == UnsafeWinNativeMethods.WM_PAINT) DrawSeparator();
        }

        private void DrawSeparator()
        {
            // A zero height skips drawing entirely rather than creating a zero-width pen.
            if (SeparatorHeight == 0) return;
            using (var pen = new Pen(this.SeparatorColor, this.SeparatorHeight))
            {
                using (var g = Graphics.FromHwnd(this.Handle))
                {
                    // The line runs along the bottom pixel row (Height - 1) across the full width;
                    // a pen wider than 1 is centered on that row, so part of it falls below the
                    // control.
                    g.DrawLine(pen, 0, this.Height - 1, this.Width, this.Height - 1);
                }
            }
        }

        private void DrawGroupBox(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;
            // With an indent of 8 the title rectangle starts 8 pixels in and loses 16 pixels of
            // width, e.g. a 200-wide box gives a 184-wide title area at x = 8.
            int indent = 8;
            Color color = BackColor;
            var p1 = new Pen(ControlPaint.Light(color, 1.0f));
            var p2 = new Pen(ControlPaint.Dark(color, 0.0f));
            r.X += indent;
            r.Width -= 2 * indent;
            try
            {
                using (var foreBrush = new SolidBrush(ForeColor))
                {
                    using (StringFormat sf = new StringFormat())
                    {
                        // Follows the control's keyboard-cue setting, so an ampersand mnemonic is
                        // underlined only when cues are shown.
                        sf.HotkeyPrefix = this.ShowKeyboardCues ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.Hide;
                        if (RightToLeft == RightToLeft.Yes) sf.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                        // A disabled box draws the title with DrawStringDisabled in BackColor
                        // instead of with ForeColor.
                        if (Enabled) g.DrawString(Text, TitleFont, foreBrush, r, sf);
                        else ControlPaint.DrawStringDisabled(g, Text, TitleFont, color, r, sf);
                    }
                }

            }
            finally
            {
                p1.Dispose();
                p2.Dispose();
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TitleGroupBox
            // 
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TitleGroupBox";
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
