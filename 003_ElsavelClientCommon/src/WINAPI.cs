using System;
using System.Runtime.InteropServices;

namespace Elsavel.Client.Common
{
    /// <summary>
    /// The user32 calls FlashWindow makes to flash a window's caption and taskbar button.
    /// </summary>
    internal static class WINAPI
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct FLASHWINFO
        {
            /// <summary>
            /// This must hold the size of the structure before FlashWindowEx is called.
            /// </summary>
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool FlashWindow(IntPtr hWnd, [MarshalAs(UnmanagedType.Bool)] bool bInvert);
    }
}
