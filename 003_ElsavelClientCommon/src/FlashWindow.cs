using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Elsavel.Client.Common
{
    /// <summary>
    /// Flashes a window's caption and/or taskbar button.
    /// </summary>
    public static class FlashWindow
    {
        #region Private members

        #region Values

        /// <summary>
        /// The flash status are stopped
        /// </summary>
        public const int FLASHW_STOP = 0;          //Stop flashing

        /// <summary>
        /// The flash status of the caption
        /// </summary>
        public const int FLASHW_CAPTION = 1;       //Flash the window caption

        /// <summary>
        /// The flash status of the tray
        /// </summary>
        public const int FLASHW_TRAY = 2;          //Flash the taskbar button

        /// <summary>
        /// Flashes both the caption and the taskbar button
        /// </summary>
        public const int FLASHW_ALL = 3;           //Flash both the window caption and taskbar button  

        /// <summary>
        /// Flashes continuously until stopped
        /// </summary>
        public const int FLASHW_TIMER = 4;         //Flash continuously, until the FLASHW_STOP flag is set

        /// <summary>
        /// Flashes continuously until the window comes to the foreground
        /// </summary>
        public const int FLASHW_TIMERNOFG = 12;    //Flash continuously until the window comes to the foreground 

        #endregion


        #region Fields


        #endregion


        #region Methods


        #endregion

        #endregion


        #region Private properties

        /// <summary>
        /// The value is true when running windows 2000 or later
        /// </summary>
        private static bool runningWin2000OrLater
        {
            //Newer operating systems are at least version 5.0 (Windows 2000)
            get { return Environment.OSVersion.Version.Major >= 5;}
        }


        #endregion


        #region Public methods


        /// <summary>
        /// Starts flashing the window until it
        /// comes to the foreground
        /// </summary>
        /// <param name="form">the form to start flasing</param>
        /// <returns>true or false value as status</returns>
        public static bool Flash(Form form)
        {
            // The flags combine to 12 | 3 = 15, so the caption and taskbar button flash until the
            // window comes to the foreground. The count is int.MaxValue so the count does not end
            // the flashing first.
            return Flash(form, FLASHW_TIMERNOFG | FLASHW_ALL, int.MaxValue);
        }


        /// <summary>
        /// Flashes the window for a specific amount of count with a specific time
        /// </summary>
        /// <param name="form">the form to start flasing</param>
        /// <param name="flags">the flags  to start flasing</param>
        /// <returns>true or false value as status</returns>
        /// <remarks>The form is often in the foreground when flash is called
        /// therefore you can specify WindowFlags.TimerNoForeground in the flags parameter or else
        /// the window will not flash.</remarks>
        public static bool Flash(Form form, int flags)
        {
            // Only the flags vary here; the count stays int.MaxValue as in the single-argument
            // overload.
            return Flash(form, flags, int.MaxValue);
        }


        /// <summary>
        /// Flashes the window for a specific amount of count with a specific time
        /// </summary>
        /// <param name="form">the form to start flasing</param>
        /// <param name="flags">the flags  to start flasing</param>
        /// <param name="count">specifying how many times to flash the window.</param>
        /// <returns>true or false value as status</returns>
        /// <remarks>The form is often in the foreground when flash is called
        /// therefore you can specify WindowFlags.TimerNoForeground in the flags parameter or else
        /// the window will not flash.</remarks>
        public static bool Flash(Form form, int flags, int count)
        {
            // Any exception is swallowed and reported as false, including the
            // NullReferenceException that a null form raises on form.Handle.
            try
            {
                // On versions below 5.0 nothing is flashed and false is returned.
                if (runningWin2000OrLater) //API is not supported on older operating systems
                {
                    // A timeout of 0 lets the system use its default cursor blink rate as the
                    // flash rate.
                    WINAPI.FLASHWINFO fInfo = create_FLASHWINFO(form.Handle, flags, count, 0);
                    return WINAPI.FlashWindowEx(ref fInfo);
                }
            }

            catch { }
            return false;
        }

        /// <summary>
        /// Starts flashing the window.
        /// </summary>
        /// <param name="form">the form to start flasing</param>
        /// <returns>true or false value as status</returns>
        public static bool Start(Form form)
        {
            WINAPI.FLASHWINFO info;
            bool retVal = false;

            try
            {
                if (runningWin2000OrLater) //API is not supported on operating systems older than Windows 2000
                {
                    // With no timer flag the flashing ends after count flashes or on Stop, not
                    // when the window comes to the foreground.
                    info = create_FLASHWINFO(form.Handle, FLASHW_ALL, int.MaxValue, 0);
                    retVal = WINAPI.FlashWindowEx(ref info);
                }
            }

            catch { }
            return retVal;
        }


        /// <summary>
        /// Stop flashing the window.
        /// </summary>
        /// <param name="form">the form to stop flasing</param>
        /// <returns>true or false value as status</returns>
        public static bool Stop(Form form)
        {
            WINAPI.FLASHWINFO info;
            bool retVal = false;

            try
            {
                if (runningWin2000OrLater) //API is not supported on operating systems older than Windows 2000
                {
                    // With FLASHW_STOP the count is not used, so any value stops the flashing.
                    info = create_FLASHWINFO(form.Handle, FLASHW_STOP, int.MaxValue, 0);
                    retVal = WINAPI.FlashWindowEx(ref info);
                }
            }

            catch { }
            return retVal;
        }


        /// <summary>
        /// Flashes thw window once
        /// </summary>
        /// <param name="form">the form to set the flash</param>
        /// <param name="invert">A boolean value indicating whether the window is to be invert.</param>
        public static void Flash(Form form, bool invert)
        {
            // Unlike the other overloads there is no version check and no catch, so a null form
            // throws to the caller.
            WINAPI.FlashWindow(form.Handle, invert);
        }


        #endregion


        #region Private Methods

        /// <summary>
        /// Creates the flash window info.
        /// </summary>
        /// <param name="handle">The handle of the window form.</param>
        /// <param name="flags">The flags is a combination of WindowFlags (Caption, Tray, All, etc.).</param>
        /// <param name="count">how many times to flash a specific window.</param>
        /// <param name="timeout">The rate at which the Window is to be flashed, in milliseconds.</param>
        /// <returns>The filled flash window info.</returns>
        private static WINAPI.FLASHWINFO create_FLASHWINFO(IntPtr handle, Int32 flags, Int32 count, Int32 timeout)
        {
            WINAPI.FLASHWINFO fInfo = new WINAPI.FLASHWINFO();

            // cbSize must match the marshalled size of the structure for the API to accept it.
            fInfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(fInfo));
            fInfo.hwnd = handle;
            fInfo.dwFlags = (uint)flags;
            // The casts run unchecked by default, so a negative count wraps: -1 becomes
            // 4294967295.
            fInfo.uCount = (uint)count;
            fInfo.dwTimeout = (uint)timeout;

            return fInfo;
        }
        #endregion
    }
}
