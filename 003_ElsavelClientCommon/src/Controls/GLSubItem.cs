using System.Windows.Forms;

namespace Elsavel.Client.Common.Controls
{
    /// <summary>
    /// One cell of a GLItem. A cell whose ForeColor is set keeps it; the others take the row's.
    /// </summary>
    public class GLSubItem : ListViewItem.ListViewSubItem
    {
        /// <summary>
        /// Set by the callers on every text cell; the list draws the text of every cell either
        /// way, so it only records the intent.
        /// </summary>
        public bool ForceText { get; set; }
    }
}
