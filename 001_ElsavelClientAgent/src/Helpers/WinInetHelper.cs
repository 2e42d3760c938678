using System;
using System.Runtime.InteropServices;

namespace Elsavel.Client.Agent.Helpers
{
    /// <summary>
    /// Helper methods to handle Windows Internet sessions.
    /// </summary>
    static class WinInetHelper
    {
        #region Native Methods

        /// <summary>
        /// SetLastError lets callers read the native error through Marshal.GetLastWin32Error after
        /// a false result.
        /// </summary>
        [DllImport("wininet.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool InternetSetOption(int hInternet, int dwOption, nint lpBuffer, int dwBufferLength);

        #endregion // Native Methods


        #region Public Methods

        /// <summary>
        /// Stop cookie persistence within this process. Stops storage of changed cookie data.
        /// Affects all class instances.
        /// </summary>
        public static bool SupressCookiePersist()
        {
            return setOption(81, 3);
        } // end-of-SupressCookiePersist

        /// <summary>
        /// Ends browser session within Windows processes.
        /// Affects all class instances.
        /// </summary>
        public static bool EndBrowserSession()
        {
            // A null option sends no buffer and a length of zero.
            return setOption(42, null); // 42 == INTERNET_OPTION_END_BROWSER_SESSION                     
        } // end-of-EndBrowserSession

        #endregion // Public Methods

        #region Private Methods
        /// <summary>
        /// A 4-byte unmanaged buffer is allocated only when an option value is given, and freed
        /// after the call.
        /// </summary>
        private static bool setOption(int settingCode, int? option)
        {
            /* Set the option as an int buffer */
            nint optionPtr = IntPtr.Zero;
            int bufferLength = 0;
            if (option != null)
            {
                bufferLength = sizeof(int);
                optionPtr = Marshal.AllocCoTaskMem(bufferLength);
                Marshal.WriteInt32(optionPtr, option.Value);
            }

            // A handle of 0 applies the option to the whole process rather than to one session
            // handle.
            bool returnValue = InternetSetOption(0, settingCode, optionPtr, bufferLength);
            if (optionPtr != IntPtr.Zero)
                Marshal.FreeCoTaskMem(optionPtr);

            return returnValue;
        } // end-of-setOption

        #endregion // Private Methods
    }
}
