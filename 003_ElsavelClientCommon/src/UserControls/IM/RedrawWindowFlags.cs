using System;

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// The RDW_* flags of the Win32 RedrawWindow call that InvalidateNonClient passes.
    /// </summary>
    [Flags]
    internal enum RedrawWindowFlags : uint
    {
        Invalidate = 0x0001,
        UpdateNow = 0x0100,
        /// <summary>
        /// Frame makes the non-client area repaint through WM_NCPAINT.
        /// </summary>
        Frame = 0x0400
    }
}
