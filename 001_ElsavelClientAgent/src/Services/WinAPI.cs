using System;
using System.Windows.Forms;

namespace Elsavel.Client.Agent.Services
{
    internal static class WinAPI
    {
        /// <summary>
        /// The foreground window. Without user32 (Mono off Windows) the active form of this
        /// program stands for it, or IntPtr.Zero when none is active.
        /// </summary>
        public static IntPtr GetForegroundWindow()
        {
            IntPtr hWnd = NativeMethods.GetForegroundWindow();
            if (hWnd == IntPtr.Zero && Form.ActiveForm != null)
                hWnd = Form.ActiveForm.Handle;
            return hWnd;
        }
    }
}
