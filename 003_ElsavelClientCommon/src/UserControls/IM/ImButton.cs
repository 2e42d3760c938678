/*
 * Flat button with two looks chosen by IsPrimary: primary is a filled blue button with white text,
 * secondary is transparent with blue text. SelectStyle applies the look whenever IsPrimary or
 * IsRegular is set and once more at the end of the constructor. For secondary buttons only, mouse
 * hover, press and leave change the text color and swap in HoverImage, PressedImage or
 * RegularImage when set. When disabled and without an image, OnPaint draws its own background and
 * text instead of the base button painting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    public partial class ImButton : Button, IStringFormatedControl
    {
        /// <summary>
        /// Base blue, used as the primary back color and the secondary text color; hoverColor and
        /// pressedColor are its mouse-over and pressed shades.
        /// </summary>
        private Color cerulean = Color.FromArgb(0, 152, 219);
        private Color hoverColor = Color.FromArgb(0, 133, 199);
        private Color pressedColor = Color.FromArgb(14, 110, 168);
        /// <summary>
        /// Back color painted behind a disabled primary button.
        /// </summary>
        private Color primaryDisabledBackColor = Color.FromArgb(0xDD, 0xDD, 0xDD);
        private bool isPrimary;
        private bool isRegular;
        /// <summary>
        /// Kept here so OnForeColorChanged can set FlatAppearance.BorderSize back to it.
        /// </summary>
        private int borderSize;
        private Image _regularImage;

        #region Design time properties

        [Browsable(true)]
        [DefaultValue(false)]
        public bool IsPrimary
        {
            get { return isPrimary; }
            set
            {
                isPrimary = value;
                SelectStyle();
            }
        }

        [Browsable(true)]
        public Image RegularImage
        {
            get { return _regularImage; }
            // Also sets Image so the picture shows at once; OnMouseLeave restores it after a hover
            // or press image.
            set
            {
                _regularImage = value;
                Image = value;
            }
        }

        [Browsable(true)]
        public Image HoverImage { get; set; }

        [Browsable(true)]
        public Image PressedImage { get; set; }
      

      
        [Browsable(true)]
        [DefaultValue(false)]
        public bool IsRegular
        {
            get { return isRegular; }
            set
            {
                isRegular = value;
                SelectStyle();
            }
        }

        [Browsable(true)]
        [DefaultValue(0)]
        public int BorderSize
        {
            get { return borderSize; }
            set
            {
                FlatAppearance.BorderSize = value;
                borderSize = value;
            }
        }

        /// <summary>
        /// Text color for the disabled painting in OnPaint; the attribute string must stay equal to
        /// DisabledButtonForeColor.
        /// </summary>
        [DefaultValue(typeof(Color), ControlSettings.DisabledButtonForeColorValue)]
        public Color DisabledForeColor { get; set; } = ControlSettings.DisabledButtonForeColor;

        [DefaultValue(false)]
        public bool CapitalizeText { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                // The case is fixed when the text is set: turning CapitalizeText on later leaves
                // existing text as it is, so it must be set before Text, as the DialogPanel
                // designer code does.
                base.Text = CapitalizeText ? value.ToUpper() : value;
            }
        }

        #endregion

        /// <summary>
        /// Satisfies IStringFormatedControl by forwarding to Button.AutoEllipsis, which
        /// CreateStringFormat reads.
        /// </summary>
        bool IStringFormatedControl.AutoEllipsis => this.AutoEllipsis;

        public ImButton()
        {
            InitializeComponent();

            FlatStyle = FlatStyle.Flat;
            // borderSize is still 0 here, so the flat border starts hidden.
            FlatAppearance.BorderSize = borderSize;       
            TextAlign = ContentAlignment.MiddleCenter;
            UseVisualStyleBackColor = true;
            IsRegular = false;
            CapitalizeText = false;

            SelectStyle();
        }

        /// <summary>
        /// Hides the dotted focus rectangle.
        /// </summary>
        protected override bool ShowFocusCues => false;

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);

            // Only for non-primary buttons.
            if (IsPrimary) return;

            ForeColor = hoverColor;

            if (HoverImage != null)
            {
                Image = HoverImage;
            }
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);

            // Only for non-primary buttons.
            if (IsPrimary) return;

            ForeColor = pressedColor;

            if (PressedImage != null)
            {
                Image = PressedImage;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Only for non-primary buttons.
            if (IsPrimary) return;

            // Leaving the button resets the text to the base blue, undoing both the hover and the
            // pressed color.
            ForeColor = cerulean;

            if (RegularImage != null)
            {
                Image = RegularImage;
            }
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            // Each fore color change sets the flat border width back to the stored BorderSize,
            // keeping the two equal.
            FlatAppearance.BorderSize = borderSize;
        }

        /// <summary>
        /// Applies the primary look when IsPrimary is set, otherwise the secondary one.
        /// </summary>
        private void SelectStyle()
        {
            if (IsPrimary)
            {
                SetPrimaryStyle();
                return;
            }

            SetSecondaryStyle();
        }

        private void SetPrimaryStyle()
        {
            BackColor = cerulean;
            ForeColor = Color.White;
            FlatAppearance.MouseOverBackColor = hoverColor;
            FlatAppearance.MouseDownBackColor = pressedColor;
        }

        private void SetSecondaryStyle()
        {
            BackColor = Color.Transparent;
            ForeColor = cerulean;
            FlatAppearance.MouseOverBackColor = Color.Transparent;
            FlatAppearance.MouseDownBackColor = Color.Transparent;
        }

        /// <summary>
        /// Enabled buttons, and disabled ones with an image, use the normal Button painting. A
        /// disabled button without an image fills its client area with primaryDisabledBackColor
        /// when primary or the parent's back color otherwise, then draws Text in DisabledForeColor
        /// with the format from CreateStringFormat.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (Enabled || Image != null)
            {
                base.OnPaint(e);
                return;
            }
            // A Transparent fill color is replaced by IMColors.WhiteThree, so a disabled secondary
            // button on a transparent parent still gets a solid fill.
            var backColor = isPrimary ? primaryDisabledBackColor : Parent.BackColor;
            using (var brush = new SolidBrush(backColor == Color.Transparent ? IMColors.WhiteThree : backColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }

            using (var brush = new SolidBrush(DisabledForeColor))
            {
                var format = ControlSettings.CreateStringFormat(this);
                e.Graphics.DrawString(Text, Font, brush, ClientRectangle, format);
            }
        }
    }

    partial class ImButton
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
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
