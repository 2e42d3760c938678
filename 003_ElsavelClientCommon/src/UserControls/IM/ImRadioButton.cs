#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// Paints its own background, glyph and text from the private state flags, so every handler
    /// that changes Enabled, Pushed or Checked must update those flags before the next paint.
    /// </summary>
    public class ImRadioButton : RadioButton, ILabelControl
    {
        // the state the button is in
        private ButtonState state = ButtonState.Flat;

        public ImRadioButton()
        {
            InitializeComponent();
            // Runs after designer setup so the shared colour settings win over designer values.
            ControlSettings.AdjustColorAppearance(this);

            BackColor = ControlSettings.RadioCheckBackColor;
        }
        /// <summary>
        /// Gets or sets the color of the radio button text.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "#2D313A")]
        public override Color ForeColor { get; set; }

        /// <summary>
        /// Gets or sets the background color, by default set to the
        /// ControlSettings.RadioCheckBackColor of the Color Controller Table
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "#f7f7f7")]
        public override Color BackColor { get; set; }

        /// <summary>
        /// Redraws control and the appropriate CheckState at its new size.
        /// </summary>
        /// <param name="pevent">The paint event information.</param>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            // The full client area is filled first, so the glyph and text draw over the themed
            // colour and not over stale pixels.
            using (Brush brush = new SolidBrush(BackColor))
            {
                pevent.Graphics.FillRectangle(brush, this.ClientRectangle);
            }

            this.DrawButtonGlyph(pevent.Graphics, GlyphType.RadioButton, state);
            // Text is drawn only when present; a null or empty Text leaves just the glyph.
            if (!string.IsNullOrEmpty(Text))
            {
                this.DrawGlyphText(pevent.Graphics, GlyphType.RadioButton, state,
                                    TextFormatFlags.TextBoxControl | TextFormatFlags.VerticalCenter |
                                    TextFormatFlags.WordBreak);
            }
        }

        #region Events

        /// <summary>
        /// Changes the button state when it is enabled or disabled.
        /// </summary>
        /// <param name="e">The event information.</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            if (!Enabled)
            {
                state |= ButtonState.Inactive;
            }
            else
            {
                // XOR only clears Inactive because the else branch runs after Enabled turns true,
                // which follows a disable that set the flag; a second enable with no disable
                // between would set it again.
                state ^= ButtonState.Inactive;
            }
            // Reapplies the shared colours, which can differ between enabled and disabled.
            ControlSettings.AdjustColorAppearance(this);
        }

        /// <summary>
        /// Handles the MouseDown event, changing the state of the button.
        /// </summary>
        /// <param name="mevent">The event information.</param>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Pushed is set before the base handler runs, so any paint it triggers already shows
            // the pressed glyph.
            state |= ButtonState.Pushed;
            base.OnMouseDown(mevent);
        }
        /// <summary>
        /// Handles the MouseUp event, changing the state of the button.
        /// </summary>
        /// <param name="mevent">The event information.</param>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // Clears only Pushed and leaves Checked and Inactive as they are.
            state &= ~ButtonState.Pushed;
            base.OnMouseUp(mevent);
        }

        /// <summary>
        /// Handles the KeyPress event, changing the state of the button.
        /// </summary>
        /// <param name="e">The event information.</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // A key press marks the button pushed until the matching key-up clears it.
            state |= ButtonState.Pushed;
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Handles the KeyUp event, changing the state of the button.
        /// </summary>
        /// <param name="kevent">The event information.</param>
        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            state &= ~ButtonState.Pushed;
            base.OnKeyUp(kevent);
        }

        /// <summary>
        /// Handles the CheckedChanged event, changing the state of the button.
        /// </summary>
        /// <param name="e">The event information.</param>
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (Checked)
            {
                state |= ButtonState.Checked;
            }
            else
            {
                // XOR clears Checked only while the flag is set; an unchecked event with no prior
                // checked event would set it instead.
                state ^= ButtonState.Checked;
            }
            // Forces a repaint, since the state change alone does not redraw the glyph.
            Invalidate();
        }

        #endregion Events

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ImRadioButton
            // 
            this.ResumeLayout( false );

        }
        #endregion Component Designer generated code

        bool ILabelControl.Enabled
        {
            // Reports the base Enabled value to ILabelControl callers.
            get { return base.Enabled; }
        }
    }
}
