/*
 * Bottom-docked strip with an OK and a Cancel button on the right and a thin bevel line along its
 * top. InitializeComponent creates and styles the buttons and places them in pnlButtons; the
 * constructor then adds pnlButtons and the bevel to the panel itself. The button texts and the
 * buttons are exposed as properties, and scaling is turned off so the strip keeps its designed
 * size.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    public partial class DialogPanel : Panel
    {
        public DialogPanel()
        {
            InitializeComponent();
            SuspendLayout();

            // pnlButtons and bevel are attached to this panel only here; without these adds the
            // strip would show neither.
            pnlButtons.Controls.Add(acceptButton);
            pnlButtons.Controls.Add(cancelButton);
            Controls.Add(pnlButtons);
            Controls.Add(bevel);

            ResumeLayout();
        }

        #region Properties

        /// <summary>
        /// The accept button has CapitalizeText on, so text set here is stored upper-cased: setting
        /// "Save" stores "SAVE". CancelText behaves the same way.
        /// </summary>
        [DefaultValue("OK")]
        public string ResultText
        {
            get
            {
                return acceptButton.Text;
            }
            set
            {
                acceptButton.Text = value;
            }
        }

        [DefaultValue("CANCEL")]
        public string CancelText
        {
            get
            {
                return cancelButton.Text;
            }
            set
            {
                cancelButton.Text = value;
            }
        }

        /// <summary>
        /// The accept button carries DialogResult.OK and the cancel button DialogResult.Cancel, so
        /// clicking them in a modal form closes it with that result.
        /// </summary>
        public ImButton AcceptButton { get { return acceptButton; } }

        public ImButton CancelButton { get { return cancelButton; } }

        #endregion

        #region Overrides

        /// <summary>
        /// Turning off child scaling and ignoring ScaleControl keeps the 48-pixel height and the
        /// button positions when the form auto-scales for another font or DPI.
        /// </summary>
        protected override bool ScaleChildren
        {
            get { return false; }
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            
        }

        #endregion
    }

    partial class DialogPanel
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
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.cancelButton = new ImButton();
            this.acceptButton = new ImButton();
            this.bevel = new Bevel();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.White;
            this.pnlButtons.Controls.Add(this.cancelButton);
            this.pnlButtons.Controls.Add(this.acceptButton);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButtons.Location = new System.Drawing.Point(722, 0);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(204, 48);
            this.pnlButtons.TabIndex = 0;
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.CapitalizeText = true;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cancelButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.cancelButton.HoverImage = null;
            this.cancelButton.Location = new System.Drawing.Point(109, 10);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(4);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.cancelButton.PressedImage = null;
            this.cancelButton.RegularImage = null;
            this.cancelButton.Size = new System.Drawing.Size(82, 28);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "CANCEL";
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // acceptButton
            // 
            this.acceptButton.AutoSize = true;
            this.acceptButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.acceptButton.CapitalizeText = true;
            this.acceptButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.acceptButton.FlatAppearance.BorderSize = 0;
            this.acceptButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(110)))), ((int)(((byte)(168)))));
            this.acceptButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(133)))), ((int)(((byte)(199)))));
            this.acceptButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.acceptButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.acceptButton.ForeColor = System.Drawing.Color.White;
            this.acceptButton.HoverImage = null;
            this.acceptButton.IsPrimary = true;
            this.acceptButton.Location = new System.Drawing.Point(37, 10);
            this.acceptButton.Margin = new System.Windows.Forms.Padding(0);
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.PressedImage = null;
            this.acceptButton.RegularImage = null;
            this.acceptButton.Size = new System.Drawing.Size(80, 28);
            this.acceptButton.TabIndex = 2;
            this.acceptButton.Text = "OK";
            this.acceptButton.UseVisualStyleBackColor = false;
            // 
            // bevel
            // 
            this.bevel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bevel.Dock = System.Windows.Forms.DockStyle.Top;
            this.bevel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bevel.Location = new System.Drawing.Point(0, 0);
            this.bevel.Name = "bevel";
            this.bevel.Size = new System.Drawing.Size(300, 1);
            this.bevel.TabIndex = 0;
            this.bevel.Text = "bevel1";
            // 
            // DialogPanel
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Size = new System.Drawing.Size(926, 48);
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel pnlButtons;
        private ImButton cancelButton;
        private ImButton acceptButton;
        private Bevel bevel;
    }
}
