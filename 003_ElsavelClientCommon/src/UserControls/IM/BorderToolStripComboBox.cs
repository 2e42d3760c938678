/*
 * Hosts a BorderCombobox in a tool strip and forwards its items, selection, drop-down style, flat
 * style and SelectedIndexChanged event, so callers can work with the combo box through the host
 * item. CreateControlInstance builds the hosted control before the base constructor runs, and the
 * ComboBox property reaches it afterwards. When the host's enabled state changes, ControlSettings
 * recolors the hosted combo box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// Extends the ToolStripControl to host the BorderCombobox control.
    /// </summary>
    public partial class BorderToolStripComboBox : ToolStripControlHost
    {
        #region Control properties
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BorderCombobox ComboBox
        {
            // The as cast yields null if the hosted Control is not a BorderCombobox. Both
            // constructors pass one built by CreateControlInstance.
            get { return Control as BorderCombobox; }
        }
        #endregion

        #region Constructor
        public BorderToolStripComboBox()
            : base(CreateControlInstance())
        {
            this.Padding = new Padding(0);
            ComboBox.Margin = new Padding(0);
            ComboBox.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one leaves Padding, Margin and Dock at their
        /// defaults.
        /// </summary>
        public BorderToolStripComboBox(string name)
            : base(CreateControlInstance(), name)
        {
            this.Name = name;
        }

        private static Control CreateControlInstance()
        {
            var control = new BorderCombobox();

            return control;
        }
        #endregion

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            var combobox = ComboBox;
            if (combobox == null)
                return;

            ControlSettings.AdjustColorAppearance(combobox);
        }

        #region Exposed control properties
        [Browsable(true)]
        public ComboBox.ObjectCollection Items { get { return ComboBox.Items; } }

        [Browsable(true)]
        public object SelectedItem { get { return ComboBox.SelectedItem; } set { ComboBox.SelectedItem = value; } }

        [Browsable(true)]
        public int SelectedIndex { get { return ComboBox.SelectedIndex; } set { ComboBox.SelectedIndex = value; } }

        [Browsable(true)]
        public ComboBoxStyle DropDownStyle { get { return ComboBox.DropDownStyle; } set { ComboBox.DropDownStyle = value; } }

        [Browsable(true)]
        public FlatStyle FlatStyle { get { return ComboBox.FlatStyle; } set { ComboBox.FlatStyle = value; } }
        #endregion

        #region Exposed control events
        [Browsable(true)]
        public event EventHandler SelectedIndexChanged
        {
            // Handlers are attached to the hosted combo box itself, so the sender they receive is
            // the BorderCombobox, not this host item.
            add { ComboBox.SelectedIndexChanged += value; }
            remove { ComboBox.SelectedIndexChanged -= value; }
        }
        #endregion
    }
}
