/*
 * Hosts a LoginTextBox in a tool strip, forwarding AcceptsTab, Padding and Text to it and
 * recoloring it through ControlSettings when the host's enabled state changes.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    public partial class BorderToolStripTextbox : ToolStripControlHost
    {
        #region Control properties
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LoginTextBox TextBox
        {
            get { return Control as LoginTextBox; }
        }

        public bool AcceptsTab { get { return TextBox.AcceptsTab; } set { TextBox.AcceptsTab = value; } }

        /// <summary>
        /// Maps to the inner text box's Padding, which is separate from the host item's own Padding
        /// that the constructor sets to zero.
        /// </summary>
        [Browsable(true)]
        public Padding TextPadding { get { return TextBox.Padding; } set { TextBox.Padding = value; } }

        /// <summary>
        /// Declared without override, so it hides ToolStripItem.Text and applies only when the item
        /// is used through this type.
        /// </summary>
        [Browsable(true)]
        public string Text { get { return TextBox.Text; } set { TextBox.Text = value; } }
        #endregion

        #region Constructor
        public BorderToolStripTextbox()
            : base(CreateControlInstance())
        {
            this.Padding = new Padding(0);
            TextBox.Margin = new Padding(0);
            TextBox.Dock = DockStyle.Fill;
        }

        public BorderToolStripTextbox(string name)
            : base(CreateControlInstance(), name)
        {
            this.Name = name;
        }

        private static Control CreateControlInstance()
        {
            var control = new LoginTextBox();

            return control;
        }
        #endregion

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);

            var loginTextbox = TextBox;
            // Skips recoloring when the hosted control is not a LoginTextBox, in which case the
            // TextBox cast yields null.
            if (loginTextbox == null)
                return;

            ControlSettings.AdjustColorAppearance(loginTextbox);
        }
    }
}
