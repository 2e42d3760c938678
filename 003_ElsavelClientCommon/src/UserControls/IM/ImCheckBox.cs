/*
 * Draws a checkbox itself instead of relying on the system look: it keeps a ButtonState flag set
 * in the state field, updated from enable, mouse, key and checked events, and OnPaint fills the
 * background, draws the glyph and then the text from that state. The constructor applies the
 * shared appearance from ControlSettings and its radio/check background color, and each enable
 * change applies the appearance again.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    public class ImCheckBox : CheckBox, ILabelControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Combination of ButtonState flags (Inactive, Pushed, Checked) passed to the glyph and
        /// text drawing; it starts as Flat with no other flag set.
        /// </summary>
        private ButtonState state = ButtonState.Flat;

        public ImCheckBox()
        {
            InitializeComponent();
            ControlSettings.AdjustColorAppearance(this);
            // Set after AdjustColorAppearance so this background color takes precedence over
            // anything that call assigned to BackColor.
            BackColor = ControlSettings.RadioCheckBackColor;
        }

        #region ILabelControl Members

        /// <summary>
        /// Explicit implementation, so the interface's Enabled is reachable only through an
        /// ILabelControl reference and simply reports the control's own Enabled.
        /// </summary>
        bool ILabelControl.Enabled
        {
            get { return Enabled; }
        }

        #endregion

        #region [Layout/Appearence] ForeColor(by default = #2d313a), BackColor (by default = #f7f7f7)

        [Browsable(true)]
        [DefaultValue(typeof(Color), "#2D313A")]
        public override Color ForeColor { get; set; }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "#f7f7f7")]
        public override Color BackColor { get; set; }

        #endregion

        #region [Visuals]

        /// <summary>
        /// The background is filled first, then the glyph, then the text, so later layers are drawn
        /// over earlier ones; text is skipped when Text is null or empty.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            using (Brush backBrush = new SolidBrush(BackColor))
            {
                pevent.Graphics.FillRectangle(backBrush, ClientRectangle);
            }

            this.DrawButtonGlyph(pevent.Graphics, GlyphType.CheckBox, state);
            if (!string.IsNullOrEmpty(Text))
            {
                this.DrawGlyphText(
                    pevent.Graphics, GlyphType.CheckBox, state,
                    TextFormatFlags.TextBoxControl | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak
                );
            }
        }

        /// <summary>
        /// Disabling sets Inactive; re-enabling toggles it off with XOR, which relies on the flag
        /// having been set when the control was disabled.
        /// </summary>
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (!Enabled) state |= ButtonState.Inactive;
            else state ^= ButtonState.Inactive;
            ControlSettings.AdjustColorAppearance(this);
        }
        #endregion

        #region [Event Handling]

        /// <summary>
        /// Pushed is set before the base handler runs, so the state is already pushed when
        /// MouseDown subscribers see the event.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            state |= ButtonState.Pushed;
            base.OnMouseDown(mevent);
        }

        /// <summary>
        /// XOR removes Pushed here, which relies on the matching mouse-down having set it.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            state ^= ButtonState.Pushed;
            base.OnMouseUp(mevent);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            state |= ButtonState.Pushed;
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Unlike the mouse path, AND with the complement clears Pushed whether or not it was set.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            state &= ~ButtonState.Pushed;
            base.OnKeyUp(kevent);
        }

        /// <summary>
        /// The base runs first so Checked already holds the new value; the state is then synced and
        /// the control repainted, because OnPaint draws only from state.
        /// </summary>
        protected override void OnCheckedChanged(System.EventArgs e)
        {
            base.OnCheckedChanged(e);

            if (Checked)
                state |= ButtonState.Checked;
            else
                state ^= ButtonState.Checked;

            Invalidate();
        }

        #endregion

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
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
