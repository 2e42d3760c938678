/*
 * Draws a radio-button or check-box glyph and its label into a control's client area with the
 * system visual-style renderers. Both drawing methods size the glyph through GetGlyphSize, so the
 * text starts just right of the same glyph width that DrawButtonGlyph uses. The caller's
 * ButtonState flags are turned into the renderer's state enum by ToRadioButtonState or
 * ToCheckboxState. A glyph type other than RadioButton or CheckBox raises
 * ArgumentOutOfRangeException.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Elsavel.Client.Common.UserControls.IM
{
    internal static class DrawControlExtensions
    {
        public static void DrawButtonGlyph(this Control control, Graphics graphics, GlyphType glyphType, ButtonState state)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }
            if (graphics == null)
            {
                throw new ArgumentNullException("graphics");
            }

            // The glyph sits at the left edge and is centered vertically; for a client height of
            // 20 and a glyph 13 high, Y moves down (20 - 13) / 2 = 3 with integer division.
            Size glyphSize = GetGlyphSize(graphics, glyphType, state);

            Point glyphLocation = control.ClientRectangle.Location;
            glyphLocation.Y += (control.ClientRectangle.Height - glyphSize.Height) / 2;

            switch (glyphType)
            {
                case GlyphType.RadioButton:
                    RadioButtonRenderer.DrawRadioButton(graphics, glyphLocation, ToRadioButtonState(state));
                    break;
                case GlyphType.CheckBox:
                    CheckBoxRenderer.DrawCheckBox(graphics, glyphLocation, ToCheckboxState(state));
                    break;
                default:
                    throw new ArgumentOutOfRangeException("glyphType", glyphType, null);
            }
        }

        /// <summary>
        /// Draws the control's text after the glyph with a 2-pixel gap, centered vertically on the
        /// measured text height. Example: a 13-pixel-wide glyph puts the text at X 15, and text 15
        /// high in a 20-pixel control starts at Y 2.
        /// </summary>
        public static void DrawGlyphText(this Control control, Graphics graphics, GlyphType glyphType, ButtonState state, TextFormatFlags formatFlags = TextFormatFlags.TextBoxControl | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            if (graphics == null)
            {
                throw new ArgumentNullException("graphics");
            }

            Size glyphSize = GetGlyphSize(graphics, glyphType, state);
            Size textSize = TextRenderer.MeasureText(graphics, control.Text, control.Font);

            var location = control.ClientRectangle.Location;
            location.X += glyphSize.Width + 2;
            location.Y = location.Y + (control.ClientRectangle.Height - textSize.Height) / 2;

            var rectangle = new Rectangle(location, textSize);
            TextRenderer.DrawText(graphics, control.Text, control.Font, rectangle, control.ForeColor, formatFlags);
        }

        private static Size GetGlyphSize(Graphics graphics, GlyphType glyphType, ButtonState state)
        {
            switch (glyphType)
            {
                case GlyphType.RadioButton:
                    return RadioButtonRenderer.GetGlyphSize(graphics, ToRadioButtonState(state));
                case GlyphType.CheckBox:
                    return CheckBoxRenderer.GetGlyphSize(graphics, ToCheckboxState(state));
                default:
                    throw new ArgumentOutOfRangeException("glyphType", glyphType, null);
            }
        }

        /// <summary>
        /// Checked picks the checked family; within each family Inactive wins over Pushed, and with
        /// neither the state is Normal. Flags other than Checked, Inactive and Pushed are ignored,
        /// and no Hot state is produced. Example: Checked|Pushed gives CheckedPressed,
        /// Checked|Inactive|Pushed gives CheckedDisabled.
        /// </summary>
        private static RadioButtonState ToRadioButtonState(ButtonState state)
        {
            if ((state & ButtonState.Checked) == ButtonState.Checked)
            {
                if ((state & ButtonState.Inactive) == ButtonState.Inactive)
                {
                    return RadioButtonState.CheckedDisabled;
                }
                return (state & ButtonState.Pushed) == ButtonState.Pushed ? RadioButtonState.CheckedPressed : RadioButtonState.CheckedNormal;
            }

            if ((state & ButtonState.Inactive) == ButtonState.Inactive)
            {
                return RadioButtonState.UncheckedDisabled;
            }
            return (state & ButtonState.Pushed) == ButtonState.Pushed ? RadioButtonState.UncheckedPressed : RadioButtonState.UncheckedNormal;
        }

        /// <summary>
        /// Same mapping as ToRadioButtonState, for check boxes; Pushed alone gives
        /// UncheckedPressed.
        /// </summary>
        private static CheckBoxState ToCheckboxState(ButtonState state)
        {
            if ((state & ButtonState.Checked) == ButtonState.Checked)
            {
                if ((state & ButtonState.Inactive) == ButtonState.Inactive)
                {
                    return CheckBoxState.CheckedDisabled;
                }
                return (state & ButtonState.Pushed) == ButtonState.Pushed ? CheckBoxState.CheckedPressed : CheckBoxState.CheckedNormal;
            }

            if ((state & ButtonState.Inactive) == ButtonState.Inactive)
            {
                return CheckBoxState.UncheckedDisabled;
            }
            return (state & ButtonState.Pushed) == ButtonState.Pushed ? CheckBoxState.UncheckedPressed : CheckBoxState.UncheckedNormal;
        }
    }
}
