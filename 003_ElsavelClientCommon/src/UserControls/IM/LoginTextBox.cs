using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// Bordered wrapper that forwards its text-box properties to the hosted WatermarkBox.
    /// </summary>
    public class LoginTextBox : ControlWithBorder<WatermarkBox>
    {
        private System.ComponentModel.IContainer components = null;

        #region [Watermark] Watermark

        [Browsable(true)]
        [DefaultValue(typeof(Color), "#8f9399")]
        public Color WatermarkColor
        {
            // Forwarded directly; the inner box repaints its text in this colour only while it
            // shows the watermark.
            get { return Control.WatermarkColor; }
            set { Control.WatermarkColor = value; }
        }

        #endregion

        #region [Background] BackColor

        [Browsable(true)]
        [DefaultValue(typeof(Color), "#ffffff")]
        public override Color BackColor
        {
            get { return Control.BackColor; }
            // Set on both so the inner box and the border area behind it share one colour.
            set
            {
                Control.BackColor = value;
                base.BackColor = value;
            }
        }

        #endregion

        #region [Layout] Watermark, PasswordChar, Multiline, AcceptsReturn, AcceptsTab, MaxLength, Readonly, ScrollBars, Lines

        [Browsable(true)]
        [DefaultValue("")]
        public string Watermark
        {
            get
            {
                return Control.Watermark;
            }
            set
            {
                Control.Watermark = value;
            }
        }

        /// <summary>
        /// Stored as InputPasswordChar; the inner box applies it only while real text is shown, so
        /// the watermark is never masked.
        /// </summary>
        [Browsable(true)]
        public char PasswordChar
        {
            get { return Control.InputPasswordChar; }
            set { Control.InputPasswordChar = value; }
        }

        #region Multiline support

        /// <summary>
        /// Multiline, AcceptsReturn and AcceptsTab act together: ENTER and TAB only type into the
        /// box when it is multiline.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        public bool Multiline
        {
            get { return Control.Multiline; }
            set { Control.Multiline = value; }
        }

        //
        // Summary:
        //     Gets or sets a value indicating whether pressing ENTER in a multiline Overload:System.Windows.Forms.TextBox.TextBox
        //     control creates a new line of text in the control or activates the default
        //     button for the form.
        //
        // Returns:
        //     true if the ENTER key creates a new line of text in a multiline Overload:System.Windows.Forms.TextBox.TextBox
        //     control; false if the ENTER key activates the default button for the form.
        //     The default is false.
        [DefaultValue(false)]
        public bool AcceptsReturn
        {
            get { return Control.AcceptsReturn; }
            set { Control.AcceptsReturn = value; }
        }
        //
        // Summary:
        //     Gets or sets a value indicating whether pressing the TAB key in a multiline
        //     text box control types a TAB character in the control instead of moving the
        //     focus to the next control in the tab order.
        //
        // Returns:
        //     true if the TAB key is entered in the text box; false if the TAB key moves
        //     the focus to the next control in the tab order. The default is false.
        [DefaultValue(false)]
        public bool AcceptsTab
        {
            get { return Control.AcceptsTab; }
            set { Control.AcceptsTab = value; }
        }

        #endregion

        //
        // Summary:
        //     Gets or sets the maximum number of characters that can be entered in the
        //     text box.
        //
        // Returns:
        //     The maximum number of characters that can be entered in the text box. The
        //     default is 32767.
        [DefaultValue(32767)]
        [Localizable(true)]
        public int MaxLength
        {
            get { return Control.MaxLength; }
            set { Control.MaxLength = value; }
        }
        
        //
        // Summary:
        //     Gets or sets a value indicating whether text in the text box is read-only.
        //
        // Returns:
        //     true if the contents of the text box cannot be changed; otherwise, false.
        //     The default is false.
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool ReadOnly
        {
            get { return Control.ReadOnly; }
            set { Control.ReadOnly = value; }
        }
        //
        // Summary:
        //     Gets or sets which scroll bars should appear in a multiline
        //     Overload:System.Windows.Forms.TextBox.TextBox
        //     control.
        //
        // Returns:
        //     One of the Overload:System.Windows.Forms.ScrollBars.ScrollBars values.
        //     The default value is System.Windows.Forms.ScrollBars.None.
        [Localizable(true)]
        [DefaultValue(ScrollBars.None)]
        public ScrollBars ScrollBars
        {
            get { return Control.ScrollBars; }
            set { Control.ScrollBars = value; }
        }
        //
        // Summary:
        //     Gets or sets the lines of text in a multiline
        //     Overload:System.Windows.Forms.TextBox.TextBox
        //     control.
        //
        // Returns:
        //     An array of type System.String that represents the lines of text in a multiline
        //     text box.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Editor("System.Windows.Forms.Design.StringArrayEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [Localizable(true)]
        [MergableProperty(false)]
        public string[] Lines
        {
            get { return Control.Lines; }
            set { Control.Lines = value; }
        }
        #endregion

        #region Constructor and Dispose
        public LoginTextBox()
        {
            InitializeComponent();
        }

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
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // textBox
            // 
            Control.BorderStyle = System.Windows.Forms.BorderStyle.None;
            Control.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            Control.ForeColor = System.Drawing.Color.FromArgb(45, 49, 58);
            Control.Size = new System.Drawing.Size(276, 16);
            Control.WatermarkColor = System.Drawing.Color.FromArgb(143, 147, 153);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Hides the base Focus so the inner box gets focus and its watermark is cleared; calls
        /// through a Control reference still focus this wrapper.
        /// </summary>
        new public void Focus()
        {
            Control.Focus();
        }
        #endregion
    }
}
