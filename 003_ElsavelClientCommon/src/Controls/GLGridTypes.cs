using System;

namespace Elsavel.Client.Common.Controls
{
    /// <summary>
    /// Grid parts a ListViewEx designer names; the designers combine them with |, so the values
    /// are flags and the two-word names are aliases of the one-word ones.
    /// </summary>
    [Flags]
    public enum GLGridTypes
    {
        gridNormal = 0,
        Horizontal = 1,
        Vertical = 2,
        Both = Horizontal | Vertical,
        Header = 4,
        /// <summary>
        /// The aliases share the values of Horizontal and Vertical, so a switch cannot hold a case
        /// for both names.
        /// </summary>
        GridLinesHorizontal = Horizontal,
        VerticalLines = Vertical
    }
}
