using System.Windows.Forms;

namespace Elsavel.Client.Agent.DTOs
{
    /// <summary>
    /// How a tool strip item looks in its checked and unchecked states. Properties left null
    /// are not touched.
    /// </summary>
    public class CheckableItemConfiguration
    {
        /// <summary>Index into the image list of the item's tool strip.</summary>
        public CheckableProperty<int> Image { get; set; }

        public CheckableProperty<string> Text { get; set; }

        public CheckableProperty<string> AccessibleName { get; set; }

        public CheckableProperty<string> ToolTipText { get; set; }

        /// <summary>
        /// Shows the item in the given state; a button is also checked or unchecked.
        /// </summary>
        public void Apply(ToolStripItem item, bool state)
        {
            // Only buttons have a checked state. Other items change just the configured looks.
            if (item is ToolStripButton button)
                button.Checked = state;

            // Each look is applied only when configured, so unset ones keep what the item shows
            // now.
            if (Image != null)
                item.ImageIndex = Image.GetValue(state);
            if (Text != null)
                item.Text = Text.GetValue(state);
            if (AccessibleName != null)
                item.AccessibleName = AccessibleName.GetValue(state);
            if (ToolTipText != null)
                item.ToolTipText = ToolTipText.GetValue(state);
        }
    }
}
