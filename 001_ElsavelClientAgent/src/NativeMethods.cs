using System;
using System.Runtime.InteropServices;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// The window functions of user32 that the forms call. Where there is no user32 (Mono off
    /// Windows) they do nothing and report failure.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Read once per process; on any platform other than Win32NT the imports below are never
        /// called, so user32 is never loaded.
        /// </summary>
        private static readonly bool _hasUser32 = Environment.OSVersion.Platform == PlatformID.Win32NT;

        [DllImport("user32.dll", EntryPoint = "LockWindowUpdate")]
        private static extern bool lockWindowUpdate(IntPtr hWndLock);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool setForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
        private static extern IntPtr getForegroundWindow();

        public static bool LockWindowUpdate(IntPtr hWndLock)
        {
            // The && stops before the import, so false means either no user32 or a failed call.
            return _hasUser32 && lockWindowUpdate(hWndLock);
        }

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            return _hasUser32 && setForegroundWindow(hWnd);
        }

        public static IntPtr GetForegroundWindow()
        {
            return _hasUser32 ? getForegroundWindow() : IntPtr.Zero;
        }
    }
}
