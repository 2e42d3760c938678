using System;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Elsavel.Client.Agent.Services
{
    /// <summary>
    /// Measures the time the agent spends in each desktop application. Each UpdateTrackingPeriod
    /// adds the time since the previous one to the window then in the foreground;
    /// ClearTrackingPeriod hands over the period so far, as the table that
    /// UpdateTimeTrackingInformation sends, and starts a new one.
    /// </summary>
    internal class DesktopActivityTrackingService
    {
        private readonly object _sync = new object();
        private TimeTrackingPeriod _period;
        private DateTime _lastUpdateUtcDate;

        [DllImport("user32.dll", EntryPoint = "GetWindowText", CharSet = CharSet.Unicode)]
        private static extern int getWindowText(IntPtr hWnd, StringBuilder text, int maxCount);

        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
        private static extern uint getWindowThreadProcessId(IntPtr hWnd, out uint processId);

        public DesktopActivityTrackingService()
        {
            _lastUpdateUtcDate = DateTime.UtcNow;
            _period = new TimeTrackingPeriod(_lastUpdateUtcDate);
        }

        /// <summary>
        /// When the current period started.
        /// </summary>
        public DateTime TrackingPeriodUtcDate
        {
            get
            {
                lock (_sync)
                {
                    return _period.StartUtcDate;
                }
            }
        }

        public void UpdateTrackingPeriod()
        {
            string application, windowTitle;
            getForegroundWindow(out application, out windowTitle);

            lock (_sync)
            {
                DateTime now = DateTime.UtcNow;
                _period.Add(application, windowTitle, now.Subtract(_lastUpdateUtcDate));
                _lastUpdateUtcDate = now;
            }
        }

        /// <summary>
        /// Ends the current period and returns its table (null if nothing was tracked); the
        /// caller disposes it.
        /// </summary>
        public DataTable ClearTrackingPeriod()
        {
            lock (_sync)
            {
                DateTime now = DateTime.UtcNow;
                DataTable data = _period.ToDataTable(now);
                _period = new TimeTrackingPeriod(now);
                return data;
            }
        }

        private static void getForegroundWindow(out string application, out string windowTitle)
        {
            application = windowTitle = string.Empty;
            Form activeForm = Form.ActiveForm;

            IntPtr hWnd = NativeMethods.GetForegroundWindow();
            if (hWnd != IntPtr.Zero)
            {
                var title = new StringBuilder(256);
                getWindowText(hWnd, title, title.Capacity);
                windowTitle = title.ToString();

                uint processId;
                getWindowThreadProcessId(hWnd, out processId);
                try
                {
                    using (Process process = Process.GetProcessById((int)processId))
                    {
                        application = process.ProcessName;
                    }
                }
                catch (ArgumentException)
                {
                    // The process has already ended.
                }
            }
            else if (activeForm != null)
            {
                // Without user32 (Mono off Windows) only the agent's own windows are known.
                application = typeof(DesktopActivityTrackingService).Assembly.GetName().Name;
                windowTitle = activeForm.Text;
            }
        }
    }
}
