/*
 * Wraps one child control of type TControl in a container that draws a one-pixel border around it.
 * The constructor creates the child, docks it to fill the container inside the one-pixel padding
 * set by InitializeComponent, and hooks its events: Enter and Leave repaint the border, while
 * TextChanged and KeyDown are raised again from the container. Text, Font and ForeColor are passed
 * down to the child, and OnPaint picks the focused or default border color from the child's focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    public partial class ControlWithBorder<TControl> : ContainerControl
        where TControl : Control, new()
    {
        /// <summary>
        /// The wrapped child, created in the constructor and reachable by subclasses through this
        /// field.
        /// </summary>
        protected TControl Control;

        #region Design time properties

        [Browsable(true)]
        [DefaultValue(typeof(Color), ControlSettings.DefaultBorderColorValue)]
        public Color DefaultBorderColor { get; set; }

        [Browsable(true)]
        [DefaultValue(typeof (Color), ControlSettings.FocusedBorderColorValue)]
        public Color FocusedBorderColor { get; set; }

        [Browsable(true)]
        [DefaultValue("")]
        public override string Text
        {
            // Reads and writes go to the child, so setting Text on the wrapper changes what the
            // child shows.
            get { return Control.Text; }
            set { Control.Text = value; }
        }

        #endregion

        protected ControlWithBorder()
        {
            // The child has to exist before anything uses Text, Font or ForeColor, since those
            // members forward to it.
            Control = new TControl();

            InitializeComponent();

            Controls.Add(Control);
            Control.Leave += control_Leave;
            Control.Enter += control_Enter;
            Control.TextChanged += Control_TextChanged;
            Control.KeyDown += Control_KeyDown;
            // Fill docking with the padding of 1 leaves a one-pixel ring of the container visible,
            // and that ring is where OnPaint draws the border.
            Control.Dock = DockStyle.Fill;
            // Matching the child's back color keeps the padding ring the same color as the child
            // beneath the border.
            BackColor = Control.BackColor;
        }

        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            // Re-raises the child's key presses as this container's KeyDown, so handlers attached
            // to the wrapper see them.
            OnKeyDown(e);
        }

        private void Control_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            Control.ForeColor = ForeColor;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The color follows the focus of the child, not of the container; control_Enter and
            // control_Leave invalidate so this runs again when focus moves.
            var color = Control.Focused ? FocusedBorderColor : DefaultBorderColor;
            ControlPaint.DrawBorder(e.Graphics,
                                    ClientRectangle,
                                    color,
                                    ButtonBorderStyle.Solid);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Repaints fully on resize so the border is drawn at the new edges.
            Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Control.Font = Font;
        }

        private void control_Leave(object sender, EventArgs e)
        {
            Invalidate();
        }

     
        private void control_Enter(object sender, EventArgs e)
        {
            Invalidate();
        }
    }

    partial class ControlWithBorder<TControl>
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            DefaultBorderColor = Color.FromArgb(186, 187, 189);
            FocusedBorderColor = Color.FromArgb(0, 152, 219);

            this.Padding = new System.Windows.Forms.Padding(1);

            this.Name = "TextBoxWithBorder";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
