using System;
using System.Diagnostics;

namespace Elsavel.Common
{
    /// <summary>
    /// This holds the fields of a single log entry.
    /// </summary>
    internal class InternalEventLogEntry
    {
        /// <summary>
        /// Machine name and username are static, so one assignment applies to every entry in the
        /// process.
        /// </summary>
        private static string _machineName;
        private static string _username;
        private string _message;
        private string _source;
        private string _category;
        private string _eventId;

        public InternalEventLogEntry()
        {
            // The creation time is local time taken at construction, not when the entry is
            // written.
            CreationDate = DateTime.Now;
            EntryType = EventLogEntryType.Information;
        }

        // ######################### public static props #########################

        /// <summary>
        /// Gets or sets current machine name and caps the string if it is beyond maximum length.
        /// </summary>
        public static string MachineName
        {
            get { return _machineName ?? string.Empty; }
            // Capping keeps the first 64 characters; assigning null stores null, and the getter
            // then returns an empty string.
            set { _machineName = getCappedString(value, 64); }
        }

        /// <summary>
        /// Gets or sets username and caps the string if it is beyond maximum length.
        /// </summary>
        public static string Username
        {
            get { return _username ?? string.Empty; }
            set { _username = getCappedString(value, 64); }
        }

        // ########################## public props ###########################

        /// <summary>
        /// Gets the date of when the instance of this class was created.
        /// </summary>
        public DateTime CreationDate { get; private set; }

        /// <summary>
        /// Gets or sets EventLogEntryType of the instance of this class.
        /// </summary>
        public EventLogEntryType EntryType { get; set; }

        /// <summary>
        /// Gets or sets message of the instance of this class and caps the string if it is beyond maximum length.
        /// </summary>
        public string Message
        {
            get { return _message ?? string.Empty; }
            // Messages longer than 4096 characters are truncated with no marker added.
            set { _message = getCappedString(value, 4096); }
        }

        /// <summary>
        /// Gets or sets source of the instance of this class and caps the string if it is beyond maximum length.
        /// </summary>
        public string Source
        {
            get { return _source ?? string.Empty; }
            set { _source = getCappedString(value, 128); }
        }

        /// <summary>
        /// Gets or sets category of the instance of this class and caps the string if it is beyond maximum length.
        /// </summary>
        public string Category
        {
            get { return _category ?? string.Empty; }
            set { _category = getCappedString(value, 32); }
        }

        /// <summary>
        /// Gets or sets EventId of the instance of this class and caps the string if it is beyond maximum length.
        /// </summary>
        public string EventId
        {
            get { return _eventId ?? string.Empty; }
            // Event ids longer than 8 characters are cut to their first 8, so two long ids sharing
            // a prefix become equal.
            set { _eventId = getCappedString(value, 8); }
        }

        public TraceSwitch TraceSwitch { get; set; }

        // ######################## private methods #########################

        private static string getCappedString(string s, int maxLength)
        {
            // Null passes through unchanged; only strings longer than maxLength are cut, keeping
            // their first maxLength characters.
            if (s != null && s.Length > maxLength) return s.Substring(0, maxLength);
            return s;
        }
    }
}
