using System.Drawing;

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// A label-like control: AdjustColorAppearance changes only its text colour, by Enabled, and
    /// leaves its background to the parent.
    /// </summary>
    public interface ILabelControl
    {
        Color ForeColor { get; set; }
        /// <summary>
        /// Only a getter, so Enabled cannot be set through this interface.
        /// </summary>
        bool Enabled { get; }
    }
}
