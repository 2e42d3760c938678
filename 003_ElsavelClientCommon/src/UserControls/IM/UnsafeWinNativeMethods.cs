/*
 * Gathers the user32 interop this UI code uses: message constants, window DC access, point
 * mapping, window redraw and SendMessage, together with extension helpers built on them. NcPaint
 * draws a border in a window's non-client area on WM_NCPAINT, and InvalidateNonClient forces such
 * a frame repaint; both do nothing off Windows. TranslateMouseEvent maps mouse coordinates from a
 * child window to its parent, and MeasureDateTimePickerButton asks a native date picker for its
 * drop-down button rectangle through unmanaged memory.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    internal static class UnsafeWinNativeMethods
    {
        #region FromWinUser
        /// <summary>
        /// Window message ids compared against Message.Msg in NcPaint and in TitleGroupBox.WndProc.
        /// </summary>
        public const int WM_NCPAINT = 0x85;
        public const int WM_PAINT = 0xF;
        #endregion

        /// <summary>
        /// The user32 calls exist only on Windows; under Mono elsewhere the frame is left as the
        /// toolkit draws it.
        /// </summary>
        private static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        #region From Win Class section

        /// <summary>
        /// GetWindowDC returns a context for the whole window including the frame; each one
        /// obtained must be given back with ReleaseDC.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("User32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern bool ReleaseDC(IntPtr hWnd, IntPtr hdc);

        [DllImport("User32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern bool RedrawWindow(IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, RedrawWindowFlags flags);

        /// <summary>
        /// A class rather than a struct, so the [In, Out] reference passed to MapWindowPoints is
        /// updated in place with the mapped coordinates.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class POINT
        {
            public int x;
            public int y;

            public POINT() { }

            public POINT(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        /// <summary>
        /// Passed by value to WindowFromPoint, whose native parameter is a point structure, not a
        /// pointer.
        /// </summary>
        public struct POINTSTRUCT
        {
            public int x;
            public int y;
            public POINTSTRUCT(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        [DllImport("User32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern int MapWindowPoints(HandleRef hWndFrom, HandleRef hWndTo, [In, Out] POINT pt, int cPoints);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, int lParam);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("User32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern IntPtr WindowFromPoint(POINTSTRUCT pt);
        #endregion

        #region static functions

        /// <summary>
        /// Public wrapper so callers pass plain screen coordinates instead of building the struct.
        /// </summary>
        public static IntPtr WindowFromPoint(int x, int y)
        {
            return WindowFromPoint(new POINTSTRUCT(x, y));
        }

        #endregion

        /// <summary>
        ///     Paints a rectangle with borders on a client window
        ///     on a Windows message with the given hex code.  Returns 
        ///     true if the message has been processed and the 
        ///     caller should take no further actions.
        /// </summary>
        /// <param name="message">The Windows message to process.</param>
        /// <param name="color">The color of the border</param>
        /// <param name="borderWidth">The width of the border</param>
        /// <param name="width">The width of the window.</param>
        /// <param name="height">The height of the window.</param>
        public static bool NcPaint(Message message, Color color, float borderWidth, int width, int height)
        {
            // Returns false for any other message or on a non-Windows platform, so the caller
            // falls back to its default handling.
            if (message.Msg != UnsafeWinNativeMethods.WM_NCPAINT || !IsWindows) return false;

            // The pen width truncated to an int, e.g. 1.5 becomes 1; it is used as the inset for
            // both rectangles.
            int halfBorderWidth = (int)borderWidth;

            // Paint a border around the window.
            IntPtr handle = UnsafeWinNativeMethods.GetWindowDC(message.HWnd);
            try
            {
                using (Graphics g = Graphics.FromHdc(handle))
                {
                    using (Pen borderPen = new Pen(color, (float)borderWidth))
                    {
                        // Border around whole control.
                        g.DrawRectangle(borderPen, new Rectangle(0, 0, width - halfBorderWidth, height - halfBorderWidth));

                        // White pen around the control mimics the inner window
                        g.DrawRectangle(SystemPens.Window,
                            new Rectangle(halfBorderWidth, halfBorderWidth,
                            width - 2 - halfBorderWidth, height - 2 - halfBorderWidth));
                    }
                }
            }
            finally
            {
                // Released in finally so the window DC is returned even if drawing throws.
                UnsafeWinNativeMethods.ReleaseDC(message.HWnd, handle);
            }

            return true;
        }

        /// <summary>
        /// Returns the arguments unchanged when there is no child or the parent has no handle yet;
        /// otherwise only X and Y are remapped and button, clicks and delta are copied.
        /// </summary>
        public static MouseEventArgs TranslateMouseEvent(this Control parent, Control child, MouseEventArgs e)
        {
            if (child == null || !parent.IsHandleCreated)
            {
                return e;
            }

            // Translate the mouse coordinates.
            POINT p = new POINT(e.X, e.Y);
            // Accessing child.Handle creates the child's handle if it does not exist yet; with a
            // count of 1 only the single point p is converted.
            UnsafeWinNativeMethods.MapWindowPoints(new HandleRef(child, child.Handle), new HandleRef(parent, parent.Handle), p, 1);

            // Generate a translated set of mouse event arguments.
            return new MouseEventArgs(e.Button, e.Clicks, p.x, p.y, e.Delta);
        }

        /// <summary>
        /// The Frame flag makes Windows send WM_NCPAINT, which is how NcPaint gets to redraw a
        /// border, and UpdateNow has the repaint happen before this call returns.
        /// </summary>
        public static void InvalidateNonClient(this Control control)
        {
            if (!IsWindows) return;
            UnsafeWinNativeMethods.RedrawWindow(
                control.Handle, IntPtr.Zero, IntPtr.Zero,
                RedrawWindowFlags.Invalidate | RedrawWindowFlags.UpdateNow | RedrawWindowFlags.Frame
            );
        }

        private const int DTM_FIRST = 0x1000;
        /// <summary>
        /// The message id for fetching date picker info, 0x1000 + 14 = 0x100E.
        /// </summary>
        private const int DTM_GETDATETIMEPICKERINFO = DTM_FIRST + 14;

        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// Field order and sizes must match the native structure, because the control fills it in
        /// unmanaged memory; cbSize tells the control which layout the caller expects.
        /// </summary>
        public struct DATETIMEPICKERINFO
        {
            public int cbSize;
            public RECT rcCheck;
            public uint stateCheck;
            public RECT rcButton;
            public uint stateButton;
            public IntPtr hwndEdit;
            public IntPtr hwndUD;
            public IntPtr hwndDropDown;
        }

        /// <summary>
        /// Allocates unmanaged memory of the struct's size, writes cbSize into it, sends the
        /// message, reads the struct back and converts rcButton into a Rectangle.
        /// </summary>
        public static Rectangle MeasureDateTimePickerButton(this DateTimePicker control)
        {
            var cbSize = Marshal.SizeOf(typeof(DATETIMEPICKERINFO));
            var dtpinfo = Marshal.AllocHGlobal(cbSize);
            try
            {
                DATETIMEPICKERINFO info = new DATETIMEPICKERINFO();
                info.cbSize = cbSize;
                Marshal.StructureToPtr(info, dtpinfo, false);
                // A negative result from the control is turned into an exception instead of
                // returning a meaningless rectangle.
                if (SendMessage(
                    new HandleRef(control, control.Handle),
                    DTM_GETDATETIMEPICKERINFO,
                    IntPtr.Zero,
                    dtpinfo).ToInt32() < 0)
                {
                    throw new Exception("Cannot measure DateTimePicker's button");
                }

                info = (DATETIMEPICKERINFO)Marshal.PtrToStructure(dtpinfo, typeof(DATETIMEPICKERINFO));
                // Width and height are counted inclusively, e.g. left 80 and right 100 give a
                // width of 21.
                return new Rectangle(
                    info.rcButton.left,
                    info.rcButton.top,
                    info.rcButton.right - info.rcButton.left + 1,
                    info.rcButton.bottom - info.rcButton.top + 1
                    );
            }
            finally
            {
                // Freed in finally, so the block is released on the exception path as well.
                Marshal.FreeHGlobal(dtpinfo);
            }
        }
    }
}
