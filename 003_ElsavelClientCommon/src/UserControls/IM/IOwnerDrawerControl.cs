using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// A list-like control that draws its own items: AdjustDefaultAppearance sets the draw mode,
    /// item height and highlight colour, and GetOwnerDrawBackForeColors reads the rest.
    /// </summary>
    public interface IOwnerDrawerControl
    {
        Color HighlightColor { get; set; }
        DrawMode DrawMode { get; set; }
        int ItemHeight { get; set; }

        Color BackColor { get; }
        Color ForeColor { get; }
        bool Enabled { get; }
        /// <summary>
        /// SelectionMode.None marks a control with no selectable items, which is what the date
        /// picker returns.
        /// </summary>
        SelectionMode SelectionMode { get; }
    }
}
