using System.Drawing;

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// A control that paints its own border: ControlSettings picks the colour from Focused and
    /// Enabled, and AdjustDefaultAppearance sets the colours and width.
    /// </summary>
    public interface IBorderControl
    {
        Color DefaultBorderColor { get; set; }
        Color FocusedBorderColor { get; set; }
        Color DisabledBorderColor { get; set; }
        /// <summary>
        /// The border controls pass this as the pen width when drawing the border.
        /// </summary>
        float BorderWidth { get; set; }

        bool Focused { get; }
        bool Enabled { get; }
    }
}
