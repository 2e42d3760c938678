/*
 * Text box that shows a grey watermark while it holds no real text, tracked by the empty flag.
 * While empty, the base text is the watermark in WatermarkColor with no password masking;
 * otherwise it is the user's text in ForeColor with InputPasswordChar applied. Focus switches
 * between the two: gaining focus while empty clears the box, and losing focus with only whitespace
 * brings the watermark back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    public class WatermarkBox : TextBox
    {
        private string watermark;
        private Color watermarkColor, foreColor;
        /// <summary>
        /// Starts true, so Text reads as an empty string until real text is set or typed.
        /// </summary>
        private bool empty = true;

        public WatermarkBox()
        {
            WatermarkColor = Color.FromArgb(143, 147, 153);
        }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "#8f9399")]
        public Color WatermarkColor {
            get { return watermarkColor; }
            set {
                watermarkColor = value;
                // Applied immediately only while the watermark is showing; otherwise the color
                // waits for the next SetWatermark.
                if (empty) base.ForeColor = watermarkColor;
            }
        }

        [Browsable(true)]
        [DefaultValue("")]
        public string Watermark
        {
            get {
                return watermark;
            }
            set {
                watermark = value;
                if (empty) {
                    base.Text = watermark;
                    base.ForeColor = watermarkColor;
                }
            }
        }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "#2d313a")]
        public new Color ForeColor
        {
            get {
                return foreColor;
            }
            set {
                foreColor = value;
                // Hides the base ForeColor; the value is stored for typed text and applied to the
                // base only while real text is showing.
                if (!empty) base.ForeColor = value;
            }
        }

        [Browsable(true)]
        [DefaultValue('\0')]
        public char InputPasswordChar { get; set; }

        public override string Text
        {
            get {
                // While empty, the base Text holds the watermark, so callers get an empty string
                // instead.
                if (empty) return "";
                return base.Text;
            }
            set {
                // Null, empty or whitespace-only input shows the watermark instead of being
                // stored.
                if (String.IsNullOrWhiteSpace(value)) {
                    SetWatermark();
                    return;
                }
                SetText(value);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            if (empty) {
                // Clears the watermark before the base handler so the user starts typing into an
                // empty box in the normal color.
                SetText("");
            }
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Checks the base text because Text would report an empty string while the flag is
            // still set.
            if (String.IsNullOrWhiteSpace(base.Text)) {
                SetWatermark();
            } else {
                empty = false;
            }
            
        }

        private void SetWatermark()
        {
            empty = true;
            base.ForeColor = watermarkColor;
            base.Text = watermark;
            // Masking is removed so the watermark stays readable even when InputPasswordChar is
            // set.
            PasswordChar = '\0';
        }

        private void SetText(string text)
        {
            empty = false;
            base.ForeColor = foreColor;
            base.Text = text;
            // Masking is restored only for real text, from InputPasswordChar.
            PasswordChar = InputPasswordChar;
        }

    }
}
