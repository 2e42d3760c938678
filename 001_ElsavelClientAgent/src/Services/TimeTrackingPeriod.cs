using System;
using System.Collections.Generic;
using System.Data;

namespace Elsavel.Client.Agent.Services
{
    /// <summary>
    /// The time spent in each desktop application, window by window, since StartUtcDate.
    /// </summary>
    internal class TimeTrackingPeriod
    {
        private readonly Dictionary<Tuple<string, string>, TimeSpan> _times = new Dictionary<Tuple<string, string>, TimeSpan>();

        public TimeTrackingPeriod(DateTime startUtcDate)
        {
            StartUtcDate = startUtcDate;
        }

        public DateTime StartUtcDate { get; private set; }

        public void Add(string application, string windowTitle, TimeSpan time)
        {
            var key = Tuple.Create(application ?? string.Empty, windowTitle ?? string.Empty);
            TimeSpan total;
            _times.TryGetValue(key, out total);
            _times[key] = total.Add(time);
        }

        /// <summary>
        /// One row per application and window: Application (empty when the foreground window is
        /// unknown), WindowTitle, StartUtcDate, EndUtcDate and Seconds. Null when nothing was
        /// tracked.
        /// </summary>
        public DataTable ToDataTable(DateTime endUtcDate)
        {
            if (_times.Count == 0)
            {
                return null;
            }

            // The web service serializes the table, which needs a name.
            var table = new DataTable("TimeTracking");
            table.Columns.Add("Application", typeof(string));
            table.Columns.Add("WindowTitle", typeof(string));
            table.Columns.Add("StartUtcDate", typeof(DateTime));
            table.Columns.Add("EndUtcDate", typeof(DateTime));
            table.Columns.Add("Seconds", typeof(int));
            foreach (var entry in _times)
            {
                table.Rows.Add(entry.Key.Item1, entry.Key.Item2, StartUtcDate, endUtcDate, (int)Math.Round(entry.Value.TotalSeconds));
            }
            return table;
        }
    }
}
