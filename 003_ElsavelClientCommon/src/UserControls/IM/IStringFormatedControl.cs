using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// The text layout settings ControlSettings.CreateStringFormat turns into a StringFormat.
    /// </summary>
    public interface IStringFormatedControl
    {
        ContentAlignment TextAlign { get; }
        RightToLeft RightToLeft { get; }
        /// <summary>
        /// All members are read-only, so the StringFormat is derived from them and nothing is
        /// written back.
        /// </summary>
        bool AutoEllipsis { get; }
        bool AutoSize { get; }
    }
}
