/*
 * Label that paints its text itself with a StringFormat from the CreateStringFormat helper and a
 * brush of its ForeColor, and applies the shared ControlSettings appearance at construction and on
 * each enable change. It exposes Enabled and AutoEllipsis through explicit interface members so
 * shared helpers can read them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{

    public class ImLabel : Label, ILabelControl, IStringFormatedControl
    {
        private System.ComponentModel.IContainer components = null;

        public ImLabel()
        {
            InitializeComponent();
            ControlSettings.AdjustColorAppearance(this);
        }

        #region ILabelControl Members

        bool ILabelControl.Enabled
        {
            get { return Enabled; }
        }

        #endregion

        #region IStringFormatedControl Members

        /// <summary>
        /// Passes the label's own AutoEllipsis through, which the string-format helper can read
        /// through the interface.
        /// </summary>
        bool IStringFormatedControl.AutoEllipsis
        {
            get { return AutoEllipsis; }
        }
        #endregion

        #region [Layout/Appearence] ForeColor(by default = #2d313a)

        [Browsable(true)]
        [DefaultValue(typeof(Color), "#2D313A")]
        public override Color ForeColor { get; set; }

        #endregion

        #region [Visuals]

        /// <summary>
        /// The base OnPaint is not called, so only this DrawString output appears; the text is laid
        /// out inside ClientRectangle using the format the helper builds for this control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {

            var format = this.CreateStringFormat();
            using (var foreBrush = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(Text, Font, foreBrush, ClientRectangle, format);
            }
        }

        #endregion

        #region [Event Handling]
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Appearance is reapplied after the base handler so it reflects the new Enabled value.
            ControlSettings.AdjustColorAppearance(this);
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
