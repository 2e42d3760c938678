using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Elsavel.Common
{
    /// <summary>
    /// This class is used to write events both to the Windows event log and to a possible database table at the same time. It also provides
    /// the ability to write debug messages, not only to the Windows application log, but also to a TraceSwitch.
    /// Great care is taken so that events can be written into the underlying logs in a asynchronous fashion,
    /// freeing up the caller for the duration of an event write. Also, multiple updates are 'batched' together, assuming that they are
    /// performed within a relatively short time-span for the purpose of improved performance.
    /// In order for this class to be configured, all the relevant keys in the Web.config should be present. However, the code's 
    /// insenstive to the presence or absence of a key, since sensible defaults are assumed when a value cannot be set / retrieved.
    /// </summary>
    public static class Logging
    {
        /// <summary>
        /// This is the default cap on queued entries when "loggingMaxQueueSize" is absent. It also
        /// sets the initial capacity of the pending queue.
        /// </summary>
        internal const int DefaultQueueSize = 512;

        #region Fields

        private static readonly object _queueSync = new object();

        /// <summary>
        /// Only _queueSync guards this queue. Its capacity is one above the default cap, so the
        /// queue does not need to grow at the default limit.
        /// </summary>
        private static readonly Queue<InternalEventLogEntry> _pendingEntries = new Queue<InternalEventLogEntry>(DefaultQueueSize + 1);
        /// <summary>
        /// An AutoResetEvent releases one wait per Set, and several Sets made before a wait count
        /// as one. For that reason the writer thread empties the whole queue on each wake-up
        /// instead of taking one entry per signal.
        /// </summary>
        private static readonly AutoResetEvent _entryQueued = new AutoResetEvent(false);

        // Sync object for settings.
        private static readonly object _configSync = new object();
        private static readonly SqlEventWriter _sqlEventWriter = new SqlEventWriter();
        /// <summary>
        /// The SerilogWriter is built on first use. SetLoggingSink forces that, even when Serilog
        /// output is disabled.
        /// </summary>
        private static readonly Lazy<SerilogWriter> _serilogWriter = new Lazy<SerilogWriter>(() => new SerilogWriter());

        // The logging settings.
        private static EventLog _customEventLog;
        private static TraceSwitch _activeTraceSwitch;

        /// <summary>
        /// There is a single background writer thread. SetLoggingSink creates it once, under
        /// _configSync. Because it is a background thread, it does not keep the process alive, so
        /// entries still queued at exit are lost unless WaitForPendingWrites is called first.
        /// </summary>
        private static Thread _entryWriter;

        private static bool _consoleLoggingEnabled = false;
        private static bool _traceLoggingEnabled = false;
        /// <summary>
        /// The Windows event log is the only output on by default. Every other output stays off
        /// until Configure or a property setter turns it on.
        /// </summary>
        private static bool _windowsLoggingEnabled = true;
        private static bool _sqlLoggingEnabled = false;
        private static bool _loggingSuspended = false;
        private static bool _logExceptionDetails = false;
        private static bool _throwExceptions = false;
        private static int _maxQueueSize = DefaultQueueSize;
        private static bool _serilogLoggingEnabled = false;
        /// <summary>
        /// This is true while the writer thread is draining the queue. WaitForPendingWrites reads
        /// it without a lock, together with the queue count.
        /// </summary>
        private static bool _writePending = false;

        private static string _source;
        #endregion

        #region Methods

        /// <summary>
        /// // Ensure to call this method to re-read the .config file, to pick-up any changes.
        /// Configure all the settings provided via Web.Config
        /// </summary>
        public static bool Configure()
        {
            // Re-reads every setting from app settings, and a missing key falls back to its
            // default. The log name and source are read only while no source is set, so an earlier
            // SetLoggingSink call is never overridden. Returns false on failure unless
            // ThrowExceptions is set.
            try
            {
                lock (_configSync)
                {
                    // Only read the log file/source from file if it was not set manually before
                    if (String.IsNullOrEmpty(_source))
                    {
                        string cfgLogSource = AppSettingsHelper.GetAppSetting("loggingSource", String.Empty);
                        string cfgLogName = AppSettingsHelper.GetAppSetting("loggingLogName", String.Empty);
                        // If both empty don't bother to re-configure logging sink.
                        if (!String.IsNullOrEmpty(cfgLogSource) || !String.IsNullOrEmpty(cfgLogName))
                        {
                            // Besides registering the sink, this also starts the writer thread.
                            SetLoggingSink(cfgLogName, cfgLogSource);
                        }
                    }

                    // Db logging connection string (if missing, db load will be disabled).
                    _sqlEventWriter.ConnectionString = AppSettingsHelper.GetAppSetting("loggingDatabase", String.Empty);
                    // SQL logging needs both a connection string and the flag. The flag defaults
                    // to true, so a connection string alone enables it.
                    _sqlLoggingEnabled = !String.IsNullOrEmpty(_sqlEventWriter.ConnectionString) && AppSettingsHelper.GetAppSetting("loggingSQLEnabled", true);
                    // Event logging output (log file is always there).
                    _consoleLoggingEnabled = AppSettingsHelper.GetAppSetting("loggingConsoleEnabled", false);
                    _traceLoggingEnabled = AppSettingsHelper.GetAppSetting("loggingTraceEnabled", false);
                    _windowsLoggingEnabled = AppSettingsHelper.GetAppSetting("loggingAppLogEnabled", true);
                    // Logging suspension state.
                    _loggingSuspended = AppSettingsHelper.GetAppSetting("loggingSuspended", false);
                    // Logging exception verbosity.
                    _logExceptionDetails = AppSettingsHelper.GetAppSetting("loggingLogExceptionDetails", false);
                    _throwExceptions = AppSettingsHelper.GetAppSetting("loggingThrowExceptions", false);
                    // Maximum number of entries that can be queued up before new entries will be dropped (0 = no limit)
                    _maxQueueSize = AppSettingsHelper.GetAppSetting("loggingMaxQueueSize", DefaultQueueSize);
                    _serilogLoggingEnabled = AppSettingsHelper.GetAppSetting("loggingSerilogEnabled", false);

                }

                return true;
            }
            catch
            {
                // ThrowExceptions takes _configSync itself. The lock has already been released
                // when this line runs.
                if (ThrowExceptions) throw;

                return false;
            }
        }

        /// <summary>
        /// Returns the log name the EventLogEntries are being written to
        /// </summary>
        public static string EventLogName
        {
            get
            {
                lock (_configSync)
                {
                    return (_customEventLog != null) ? _customEventLog.Log : String.Empty;
                }
            }
        }

        /// <summary>
        /// Returns the source name the EventLogEntries are being written with
        /// </summary>
        public static string Source
        {
            get
            {
                lock (_configSync)
                {
                    return _source;
                }
            }
        }

        /// <summary>
        /// Specify a log sink (not two, or more, sinks) to use. Explicit setting overrides default (if a default is used), 
        /// and cannot be imported from Web.Config. If a two sinks are desired, this method must specify one, and then the client 
        /// code will need to write the events it wants to log both to the event log and to the underlying database, to make two calls.
        /// </summary>
        /// <param name="logName">
        /// The id of the log file. This could be something like "MQ", "Payment Gateway" etc. If the name of the log file 
        /// is an empty string then logging to the Windows Application Log is assumed.
        /// </param>
        /// <param name="source">
        /// Identifies the service the events are coming from. This could be something like TestApplication, Microsoft SQL Server etc
        /// </param>
        public static void SetLoggingSink(string logName, string source)
        {
            // The whole sink switch happens under _configSync, so createLogEntry never sees a
            // half-configured source.
            lock (_configSync)
            {
                // Start the logging helper thread if needed.
                if (_entryWriter == null)
                {
                    // Creating the thread here means that any path that sets a sink also starts
                    // the writer, including the lazy default set on the first log call.
                    _entryWriter = new Thread(writePendingEntries) { IsBackground = true };
                    _entryWriter.Start();
                }

                // Get a default source value unless the source specified.
                if (String.IsNullOrEmpty(source))
                {
                    // GetEntryAssembly can return null, for example when the entry point is
                    // unmanaged code, so the app domain's friendly name is used as the fallback
                    // source.
                    Assembly entryAssembly = Assembly.GetEntryAssembly();
                    if (entryAssembly != null)
                    {
                        source = entryAssembly.GetName().Name;
                    }
                    else
                    {
                        source = AppDomain.CurrentDomain.FriendlyName;
                    }
                }

                // Dispose any active custom log.
                releaseCustomLog();

                _source = source;

                // Event log specified?
                if (String.IsNullOrEmpty(logName))
                {
                    // No, will log using a source under the Application log.
                    if (!EventLog.SourceExists(source))
                    {
                        // An empty log name registers the source under the Application log.
                        // Creating an event source needs administrative rights, and a failure here
                        // propagates to the caller.
                        EventLog.CreateEventSource(source, String.Empty);
                    }
                }
                else
                {
                    // Yes. A source will be registered with the client-specified log, if not existing.
                    _customEventLog = createCustomLog(logName, source);
                }
                // The source is passed to Serilog whether or not Serilog output is enabled.
                _serilogWriter.Value.SetData(source);
            }
        }

        /// <summary>
        /// Use default event loggin sink, with an (assembly-based) source.
        /// </summary>
        public static void SetDefaultLoggingSink()
        {
            SetLoggingSink(String.Empty, String.Empty);
        }

        /// <summary>
        /// Controls whether the logger will include exception details in log entries or just the exception message
        /// </summary>
        public static bool LogExceptionDetails
        {
            get
            {
                lock (_configSync)
                {
                    return _logExceptionDetails;
                }
            }
            set
            {
                lock (_configSync)
                {
                    _logExceptionDetails = value;
                }
            }
        }

        /// <summary>
        /// Controls whether an internal logging error will cause an exception to be thrown from the logger code instance or not.
        /// </summary>
        public static bool ThrowExceptions
        {
            get
            {
                lock (_configSync)
                {
                    return _throwExceptions;
                }
            }
            set
            {
                lock (_configSync)
                {
                    _throwExceptions = value;
                }
            }
        }

        /// <summary>
        /// Controls if the "Windows Log" is used by this instance. 
        /// </summary>
        public static bool WindowsLoggingEnabled
        {
            get
            {
                lock (_configSync)
                {
                    return _windowsLoggingEnabled;
                }
            }
            set
            {
                lock (_configSync)
                {
                    _windowsLoggingEnabled = value;
                }
            }
        }

        /// <summary>
        /// Controls if the "Console Log" is used by this instance. We recommend _not_ enabling this in a Web environment
        /// as that can have a negative impact on performance, or even cause the worker process to crash. In a smart
        /// client application deployed via click'n'run, we do not recommend enabling this either.
        /// </summary>
        public static bool ConsoleLoggingEnabled
        {
            get
            {
                lock (_configSync)
                {
                    return _consoleLoggingEnabled;
                }
            }
            set
            {
                lock (_configSync)
                {
                    _consoleLoggingEnabled = value;
                }
            }
        }

        /// <summary>
        /// Controls if the "Trace Log" is used by this instance. 
        /// </summary>
        public static bool TraceLoggingEnabled
        {
            get
            {
                lock (_configSync)
                {
                    return _traceLoggingEnabled;
                }
            }
            set
            {
                lock (_configSync)
                {
                    _traceLoggingEnabled = value;
                }
            }
        }

        /// <summary>
        /// Controls if the "SQL Log" is used by this instance. 
        /// </summary>
        public static bool SQLLoggingEnabled
        {
            get
            {
                lock (_configSync)
                {
                    return _sqlLoggingEnabled;
                }
            }
            set
            {
                lock (_configSync)
                {
                    if (value)
                    {
                        if (!String.IsNullOrEmpty(_sqlEventWriter.ConnectionString))
                        {
                            // Enabling SQL logging is ignored while no connection string is set,
                            // so a true assignment can silently leave the flag false.
                            _sqlLoggingEnabled = value;
                        }
                    }
                    else
                    {
                        _sqlLoggingEnabled = value;
                    }
                }
            }
        }

        /// <summary>
        /// Controls if Serilog is used by this instance. 
        /// </summary>
        public static bool SerilogEnabled
        {
            get
            {
                lock (_configSync)
                {
                    return _serilogLoggingEnabled;
                }
            }
            set
            {
                lock (_configSync)
                {
                    _serilogLoggingEnabled = value;
                }
            }
        }

        public static string SqlConnectionString
        {
            get { return _sqlEventWriter.ConnectionString; }
            // SQL logging is turned off before the string is cleared. This way the writer thread
            // never sees SQL logging enabled with an empty connection string.
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    // Current connection string is going to be cleared - disable database logging.
                    SQLLoggingEnabled = false;
                }

                _sqlEventWriter.ConnectionString = value;
            }
        }
       
        /// <summary>
        /// Suspends event logging of this instance. All events logged when in the suspended state will be ignored.
        /// </summary>
        [Obsolete("Use LoggingSuspended = true")]
        public static void SuspendLogging()
        {
            lock (_configSync)
            {
                _loggingSuspended = true;
            }
        }

        /// <summary>
        /// Resumes event logging of this instance. 
        /// NOTE: Any events previously logged when in the suspended state are NOT and will not be processed after resuming the logging.
        /// </summary>
        [Obsolete("Use LoggingSuspended = false")]
        public static void ResumeLogging()
        {
            lock (_configSync)
            {
                _loggingSuspended = false;
            }
        }

        /// <summary>
        /// Controls if this instance is suspended or not.
        /// </summary>
        public static bool LoggingSuspended
        {
            get
            {
                lock (_configSync)
                {
                    return _loggingSuspended;
                }
            }
            set
            {
                lock (_configSync)
                {
                    _loggingSuspended = value;
                }
            }
        }

        /// <summary>
        /// Blocks until all pending trace messages have written to the enabled log outputs, or an error occured.
        /// NOTE: Calling this method when this instance is 'suspended' may block the call indefinitely.
        /// </summary>
        public static bool WaitForPendingWrites()
        {
            // -1 means no timeout. The other overload treats any value of 0 or below as "wait
            // forever".
            return WaitForPendingWrites(-1);
        }

        /// <summary>
        /// Blocks for at max the given timeout until all pending trace messages have written to the enabled log outputs, or an error occurred.
        /// </summary>
        public static bool WaitForPendingWrites(int millisecsTimeout)
        {
            // The timeout is measured from this moment.
            DateTime maxTime = DateTime.UtcNow;
            while (true)
            {
                // Both checks are needed. The queue can be empty while the writer is still writing
                // the last entry it dequeued.
                if (_writePending == false && getQueueCountSafe() == 0)
                    return true;
                if (millisecsTimeout > 0 && DateTime.UtcNow.Subtract(maxTime).TotalMilliseconds >= millisecsTimeout)
                    return false;
                // The state is polled every 250 ms, so the method can return up to that long after
                // the writes finish, or after the timeout expires.
                Thread.Sleep(250); // Issue some other yields as well.
            }
        }

        /// <summary>
        /// Controls the active trace switch of this instance.
        /// </summary>
        public static TraceSwitch ActiveTraceSwitch
        {
            get
            {
                lock (_configSync)
                {
                    // First call will activate the 'Verbose' level 
                    if (_activeTraceSwitch == null) _activeTraceSwitch = new TraceSwitch("Elsavel.LogWriter", "Default Trace Switch", "Verbose");

                    // Return the cached TraceSwitch for all rest calls
                    return _activeTraceSwitch;
                }
            }
            set
            {
                lock (_configSync)
                {
                    _activeTraceSwitch = value;
                }
            }
        }

        /// <summary>
        /// Returns the current stack-trace as a string without writing it as a log-event
        /// </summary>
        public static string GetStackTrace()
        {
            // A frame offset of 1 skips this method, so the trace starts at the caller.
            return getStackTrace(1, String.Empty);
        }

        /// <summary>
        /// Writes a message to the event log that shows the current stack trace. The stack trace is of 'medium' verbosity, and includes the name of 
        /// all methods in the current stackframe (except those that contain the name 'getStackTrace') plus all the names of their parameters. Specific attributes
        /// are not included, nor are exception stacks in case an exception was thrown and the calling method was entered from a catch-block.
        /// Supports initial header to be prepended to the actual stack trace.
        /// </summary>
        public static void LogStackTrace(string header)
        {
            try
            {
                // Stack traces are logged as Information entries, so a trace switch below Info
                // filters them out of the Windows log.
                LogEvent(getStackTrace(1, header));
            }
            catch (Exception exc)
            {
                LogEvent("Error writing stack trace", exc);

                if (ThrowExceptions) throw;
            }
        }

        /// <summary>
        /// Logs a message as an information event using the current trace switch (default is "verbose).
        /// </summary>
        public static void LogEvent(string message)
        {
            logInternal(ActiveTraceSwitch, message, EventLogEntryType.Information);
        }

        /// <summary>
        /// Logs a message as a warning event using the current trace switch (default is "verbose).
        /// </summary>
        public static void LogWarning(string message)
        {
            logInternal(ActiveTraceSwitch, message, EventLogEntryType.Warning);
        }

        /// <summary>
        /// Logs a message as an error event using the current trace switch (default is "verbose).
        /// </summary>
        public static void LogError(string message)
        {
            logInternal(ActiveTraceSwitch, message, EventLogEntryType.Error);
        }

        /// <summary>
        /// Logs a message and an entry type using the current trace switch (default is "verbose).
        /// </summary>
        public static void LogEvent(string message, EventLogEntryType type)
        {
            logInternal(ActiveTraceSwitch, message, type);
        }

        /// <summary>
        /// Logs an event and an exception using the current trace switch (default is "verbose).
        /// </summary>
        public static void LogEvent(string message, Exception exc)
        {
            logInternal(ActiveTraceSwitch, message, exc);
        }

        /// <summary>
        /// Logs an exception using the current trace switch (default is "verbose).
        /// </summary>
        public static void LogEvent(Exception exc)
        {
            logInternal(ActiveTraceSwitch, String.Empty, exc);
        }

        /// <summary>
        /// Logs an event and an exception using the current trace switch (default is "verbose).
        /// </summary>
        public static void LogEvent(Exception exc, string message)
        {
            logInternal(ActiveTraceSwitch, message, exc);
        }

        /// <summary>
        /// Logs a message as an information event
        /// </summary>
        public static void LogEvent(TraceSwitch traceSwitch, string message)
        {
            logInternal(traceSwitch, message, EventLogEntryType.Information);
        }

        /// <summary>
        /// Logs a message as an warning event
        /// </summary>
        public static void LogWarning(TraceSwitch traceSwitch, string message)
        {
            logInternal(traceSwitch, message, EventLogEntryType.Warning);
        }

        /// <summary>
        /// Logs a message as an error event
        /// </summary>
        public static void LogError(TraceSwitch traceSwitch, string message)
        {
            logInternal(traceSwitch, message, EventLogEntryType.Error);
        }

        /// <summary>
        /// Logs a message and an entry type
        /// </summary>
        public static void LogEvent(TraceSwitch traceSwitch, string message, EventLogEntryType type)
        {
            logInternal(traceSwitch, message, type);
        }

        /// <summary>
        /// Logs an event and an exception
        /// </summary>
        public static void LogEvent(TraceSwitch traceSwitch, string message, Exception exc)
        {
            logInternal(traceSwitch, message, exc);
        }

        /// <summary>
        /// Logs an exception
        /// </summary>
        public static void LogEvent(TraceSwitch traceSwitch, Exception exc)
        {
            logInternal(traceSwitch, String.Empty, exc);
        }

        /// <summary>
        /// Logs an event and an exception
        /// </summary>
        public static void LogEvent(TraceSwitch traceSwitch, Exception exc, string message)
        {
            logInternal(traceSwitch, message, exc);
        }

        /// <summary>
        /// With a null exception and an empty message, nothing is logged. The exception text is
        /// ToString() when LogExceptionDetails is set and Message otherwise.
        /// </summary>
        private static void queueErrorInternal(TraceSwitch traceSwitch, string message, Exception exc)
        {
            if (exc == null)
            {
                if (!String.IsNullOrEmpty(message))
                {
                    queueLogEntry(traceSwitch, message, EventLogEntryType.Error);
                }
                return;
            }

            // This path queues only; logInternal sends the same message and exception to Serilog
            // separately.
            if (String.IsNullOrEmpty(message))
            {
                queueLogEntry(traceSwitch, LogExceptionDetails ? exc.ToString() : exc.Message, EventLogEntryType.Error);
            }
            else
            {
                // Example: the message "Save failed" with the exception text "Timeout" gives "Save
                // failed. Timeout". The message "Save failed." gives "Save failed.Timeout", with
                // no separator added after a trailing space, period or newline.
                switch (message.Last<char>())
                {
                    case ' ':
                    case '.':
                    case '\n':
                        queueLogEntry(traceSwitch, message + (LogExceptionDetails ? exc.ToString() : exc.Message), EventLogEntryType.Error);
                        break;

                    default:
                        queueLogEntry(traceSwitch, message + ". " + (LogExceptionDetails ? exc.ToString() : exc.Message), EventLogEntryType.Error);
                        break;
                }
            }
        }

        #region Private methods


        /// <summary>
        /// Makes sure that the source is registered with logName and returns an EventLog bound to
        /// it. If the source belongs to a different non-system log, that whole log is deleted,
        /// together with its entries and any other sources in it. Returns null on failure, and
        /// writes then fall back to EventLog.WriteEntry by source name.
        /// </summary>
        private static EventLog createCustomLog(string logName, string source)
        {
            try
            {
                bool sourceChanged = false;
                if (EventLog.SourceExists(source))
                {
                    string currentLogName = EventLog.LogNameFromSourceName(source, ".");
                    if (String.Compare(currentLogName, logName, true) != 0)
                    {
                        // Existing source is registered with a different log (or with non-existing log).
                        // If the existing log is one of the canonical ones, just delete a source, but leave the actual log. Otherwise,
                        // delete log too.
                        if (String.Compare(currentLogName, "Application", true) == 0 ||
                            String.Compare(currentLogName, "Security", true) == 0 ||
                            String.Compare(currentLogName, "System", true) == 0)
                        {
                            EventLog.DeleteEventSource(source);
                        }
                        else
                        {
                            EventLog.Delete(currentLogName);
                        }
                        // The new registration may take effect only after the event log service
                        // reloads, which is why sourceChanged triggers the first-write setup
                        // below.
                        EventLog.CreateEventSource(source, logName);
                        sourceChanged = true;
                    }
                }
                else
                {
                    EventLog.CreateEventSource(source, logName);
                    sourceChanged = true;
                }

                EventLog customLog = new EventLog(logName);
                customLog.Source = source;
                if (sourceChanged)
                {
                    // The size is given in kilobytes: 1024 * 4 = 4096 KB.
                    customLog.MaximumKilobytes = 1024L * 4; // 4 Mb
                    // The retention-days argument is ignored for OverwriteAsNeeded, so 0 is
                    // passed.
                    customLog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 0);
                    customLog.WriteEntry("Log initialized successfully");
                }
                return customLog;
            }
            catch (Exception exc)
            {
                // This re-enters the logger while the caller holds _configSync. C# locks are
                // reentrant on the same thread, so it does not deadlock.
                LogEvent(String.Format("Log initialization error. Log: \"{0}\". Source: \"{1}\"", logName, source), exc);

                if (ThrowExceptions) throw;

                return null;
            }
        }


        /// <summary>
        /// The entry is queued for the writer thread, while Serilog is written synchronously on the
        /// caller's thread. Serilog output ignores LoggingSuspended and the trace switch.
        /// </summary>
        private static void logInternal(TraceSwitch traceSwitch, string message, EventLogEntryType eventType)
        {
            queueLogEntry(traceSwitch, message, eventType);
            writeSerilog(eventType, message);
        }

        private static void logInternal(TraceSwitch traceSwitch, string message, Exception exception)
        {
            queueErrorInternal(traceSwitch, message, exception);
            writeSerilog(message, exception);
        }

        /// <summary>
        /// Catches any failure so that logging cannot throw into the caller unless ThrowExceptions
        /// is set.
        /// </summary>
        private static void queueLogEntry(TraceSwitch traceSwitch, string message, EventLogEntryType type)
        {
            try
            {
                InternalEventLogEntry entry = createLogEntry(traceSwitch, message, type);
                if (entry != null)
                {
                    if (enqueueSafe(entry))
                    {
                        // Signal to thread that a new write can be made
                        _entryQueued.Set();
                    }
                }
            }
            catch (Exception exc2)
            {
                Trace.WriteLine("Error writing event to log. " + exc2.ToString());

                if (ThrowExceptions) throw;
            }
        }

        private static void writeSerilog(EventLogEntryType entryType, string message)
        {
            // The flag is read without _configSync, so a change made on another thread may take
            // effect a call later.
            if (!_serilogLoggingEnabled) return;
            _serilogWriter.Value.Write(message, entryType);
        }

        private static void writeSerilog(string message, Exception exception)
        {
            if (!_serilogLoggingEnabled) return;
            _serilogWriter.Value.WriteError(message, exception);
        }

        /// <summary>
        /// Returns null when logging is suspended. That entry is dropped, not deferred. On the
        /// first log call with no source, this sets the default sink, which also starts the writer
        /// thread.
        /// </summary>
        private static InternalEventLogEntry createLogEntry(TraceSwitch traceSwitch, string message, EventLogEntryType type)
        {
            lock (_configSync)
            {
                if (_loggingSuspended) return null;

                if (String.IsNullOrEmpty(_source))
                {
                    // Build-in default is not being used. Perform re-configuration.
                    SetDefaultLoggingSink();
                    if (String.IsNullOrEmpty(_source))
                    {
                        Trace.WriteLine("Error writing event to log. Source cannot be empty");
                        return null;
                    }
                }
            }

            // The entry is built after the lock is released, so _source is read here without it.
            return new InternalEventLogEntry
            {
                TraceSwitch = traceSwitch,
                Message = message,
                EntryType = type,
                Source = _source
            };
        }

        private static string getStackTrace(int initialFrame, string header)
        {
            try
            {
                if (initialFrame < 0) initialFrame = 0;
                // Example: GetStackTrace passes 1, which becomes 2 here. That skips getStackTrace
                // and GetStackTrace, and the listing starts at the caller.
                initialFrame += 1; // Start to scan at least one frame up (calling method, not this method)

                StringBuilder builder = new StringBuilder();

                // Add header (if any)
                if (!String.IsNullOrEmpty(header))
                {
                    builder.Append(header);
                    builder.Append("\r\n");
                }

                builder.Append("Stack Trace:\r\n");
                StackTrace stack = new StackTrace();

                for (int i = initialFrame; i < stack.FrameCount; ++i)
                {
                    StackFrame frame = stack.GetFrame(i);
                    MethodBase method = frame.GetMethod();
                    ParameterInfo[] p = method.GetParameters();
                    string name = method.Name;
                    // The comparison is case-insensitive, so both getStackTrace and the public
                    // GetStackTrace are left out of the listing.
                    if (String.Compare(name, "getStackTrace", true) != 0)
                    {  // Ignore helper method when quered
                        builder.Append(name);
                        if (p != null)
                        {
                            builder.Append('(');
                            int l = p.Length;
                            if (l > 0)
                            {
                                ParameterInfo param = p[0];
                                builder.Append(param.Name);
                                for (int j = 1; j < l; ++j)
                                {
                                    param = p[j];
                                    builder.Append(',');
                                    builder.Append(param.Name);
                                }
                            }
                            builder.Append(")\r\n");
                        }
                    }
                }

                return builder.ToString();
            }
            catch (Exception exc)
            {
                LogEvent("Error getting stack trace", exc);

                return "Stack trace not available";
            }
        }


        /// <summary>
        /// Runs for the life of the process. Each entry goes to every enabled output in turn, and
        /// each setting is checked per entry, so changes apply to entries still waiting in the
        /// queue.
        /// </summary>
        private static void writePendingEntries()
        {
            try
            {
                // Just to avoid additional querying & overheads - current app environment will unlikely to change frequently during a log entry write.
                InternalEventLogEntry.MachineName = Environment.MachineName;
                // These values are stored in static fields once for the whole thread, so later
                // changes to the machine or user name are not seen.
                InternalEventLogEntry.Username = Environment.UserName;

                while (true)
                {
                    try
                    {
                        // Wait until current entry has been written & a log is waiting in the queue. Use extenral timeout value so we can wait here during period when 
                        // log is in 'suspended' state without adding workload to the task scheduler.
                        _writePending = false;
                        // The 5-second timeout makes the loop wake periodically even with no
                        // signal, so an entry whose signal was missed waits at most that long.
                        bool entryQueued = _entryQueued.WaitOne(5000 /* five sec's should be enough*/, false);
                        _writePending = true;

                        // Pull off all pending events, if any and start writing them (regardless if they signalled the AutoResetEvent;
                        // 'missing' events can 'accumulate' in the queue if there was overlap between initial call to WaitOne() and queuing
                        // a new entry.
                        while (true)
                        {
                            InternalEventLogEntry entry = dequeueSafe();
                            if (entry == null) break; // No more entries

                            // Write synchronously on this helper thread to avoid spinning
                            if (WindowsLoggingEnabled)
                            {
                                writeToWindowsLog(entry);
                            }
                            if (ConsoleLoggingEnabled)
                            {
                                writeToConsoleLog(entry);
                            }
                            if (TraceLoggingEnabled)
                            {
                                writeToTraceLog(entry);
                            }
                            if (SQLLoggingEnabled)
                            {
                                _sqlEventWriter.WriteEvent(entry);
                            }

                            // Yielding between entries gives other threads a turn during long
                            // drains.
                            Thread.Yield();
                        } // Entry queue
                    }
                    catch (ThreadAbortException)
                    {
                        // ResetAbort stops the abort from being re-raised at the end of the catch.
                        // The loop then exits, which ends the thread.
                        Thread.ResetAbort();
                        break;
                    }
                    catch
                    {
                        // A rethrow here reaches the outer catch and ends the thread. After that,
                        // no queued entries are written.
                        if (ThrowExceptions) throw;
                    }
                } // Thead - endless loop 'wait for signal'
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
            }
            catch
            {
                if (ThrowExceptions) throw;
            }
        }


        // Helper which writes events to the event log
        private static void writeToWindowsLog(InternalEventLogEntry entry)
        {
            try
            {
                // A null switch writes every entry type. Otherwise, the entry type is checked
                // against the switch level.
                TraceSwitch traceSwitch = entry.TraceSwitch;
                EventLog customLog = getCustomLogSafe();
                if (traceSwitch == null)
                {
                    if (customLog != null)
                    {
                        customLog.WriteEntry(entry.Message, entry.EntryType);
                    }
                    else
                    {
                        EventLog.WriteEntry(entry.Source, entry.Message, entry.EntryType);
                    }
                }
                else
                {
                    switch (entry.EntryType)
                    {
                        case EventLogEntryType.Error:
                        case EventLogEntryType.FailureAudit:
                            if (traceSwitch.TraceError)
                            {
                                if (customLog != null)
                                {
                                    customLog.WriteEntry(entry.Message, entry.EntryType);
                                }
                                else
                                {
                                    EventLog.WriteEntry(entry.Source, entry.Message, entry.EntryType);
                                }
                            }
                            break;

                        case EventLogEntryType.Warning:
                            if (traceSwitch.TraceWarning)
                            {
                                if (customLog != null)
                                {
                                    customLog.WriteEntry(entry.Message, entry.EntryType);
                                }
                                else
                                {
                                    EventLog.WriteEntry(entry.Source, entry.Message, entry.EntryType);
                                }
                            }
                            break;

                        case EventLogEntryType.Information:
                        case EventLogEntryType.SuccessAudit:
                            if (traceSwitch.TraceInfo)
                            {
                                if (customLog != null)
                                {
                                    customLog.WriteEntry(entry.Message, entry.EntryType);
                                }
                                else
                                {
                                    EventLog.WriteEntry(entry.Source, entry.Message, entry.EntryType);
                                }
                            }
                            break;
                    }
                }
            }
            catch (System.Security.SecurityException exc)
            {
                // Disable windows logging. It will not be possible to write entries to it.
                // Event causing exception will be lost in any case - it is not written to any log.
                WindowsLoggingEnabled = false;
                Trace.WriteLine("Error writing event to windows log. " + exc.ToString());


                if (ThrowExceptions) throw;

            }
            catch (Exception exc)
            {
                Trace.WriteLine("Error writing event to windows log. " + exc.ToString());

                if (ThrowExceptions) throw;
            }
        }


        // Helper which writes events to the console
        private static void writeToConsoleLog(InternalEventLogEntry entry)
        {
            try
            {
                switch (entry.EntryType)
                {
                    case EventLogEntryType.Error:
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine(entry.CreationDate.ToString("yyyyMMdd-HHmmss") + " ERR " + entry.Source + " " + entry.Message);
                        Console.ResetColor();
                        break;
                    case EventLogEntryType.FailureAudit:
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine(entry.CreationDate.ToString("yyyyMMdd-HHmmss") + " AUF " + entry.Source + " " + entry.Message);
                        Console.ResetColor();
                        break;
                    case EventLogEntryType.Warning:
                        Console.ForegroundColor = ConsoleColor.DarkYellow;
                        Console.WriteLine(entry.CreationDate.ToString("yyyyMMdd-HHmmss") + " WRN " + entry.Source + " " + entry.Message);
                        Console.ResetColor();
                        break;
                    case EventLogEntryType.Information:
                        Console.WriteLine(entry.CreationDate.ToString("yyyyMMdd-HHmmss") + " INF " + entry.Source + " " + entry.Message);
                        break;
                    case EventLogEntryType.SuccessAudit:
                        Console.WriteLine(entry.CreationDate.ToString("yyyyMMdd-HHmmss") + " AUS " + entry.Source + " " + entry.Message);
                        break;
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine("Error writing event to console. " + exc.ToString());
                if (ThrowExceptions) throw;
            }
        }

        // Helper which writes events to the trace
        private static void writeToTraceLog(InternalEventLogEntry entry)
        {
            try
            {

                switch (entry.EntryType)
                {
                    case EventLogEntryType.Error:
                        Trace.WriteLine(entry.CreationDate.ToString("yyyyMMdd-HHmmss") + " ERR " + entry.Source + " " + entry.Message);
                        break;
                    case EventLogEntryType.FailureAudit:
                        Trace.WriteLine(entry.CreationDate.ToString("yyyyMMdd-HHmmss") + " AUF " + entry.Source + " " + entry.Message);
                        break;
                    case EventLogEntryType.Warning:
                        Trace.WriteLine(entry.CreationDate.ToString("yyyyMMdd-HHmmss") + " WRN " + entry.Source + " " + entry.Message);
                        break;
                    case EventLogEntryType.Information:
                        Trace.WriteLine(entry.CreationDate.ToString("yyyyMMdd-HHmmss") + " INF " + entry.Source + " " + entry.Message);
                        break;
                    case EventLogEntryType.SuccessAudit:
                        Trace.WriteLine(entry.CreationDate.ToString("yyyyMMdd-HHmmss") + " AUS " + entry.Source + " " + entry.Message);
                        break;
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine("Error writing event to trace. " + exc.ToString());
                if (ThrowExceptions) throw;
            }
        }

        // Disposes of any currently configured event log.
        private static void releaseCustomLog()
        {
            lock (_configSync)
            {
                try
                {
                    // Disposing the log does not unregister its source.
                    _customEventLog?.Dispose();
                }
                catch
                {
                    if (ThrowExceptions) throw;
                }
                finally
                {
                    _customEventLog = null;
                }
            }
        }

        private static int getQueueCountSafe()
        {
            lock (_queueSync)
            {
                return _pendingEntries.Count;
            }
        }

        private static bool enqueueSafe(InternalEventLogEntry entry)
        {
            lock (_queueSync)
            {
                // Below 1 means unbounded. At the cap, the new entry is discarded and the queue is
                // left unchanged.
                if (_maxQueueSize < 1 || _pendingEntries.Count < _maxQueueSize)
                {
                    _pendingEntries.Enqueue(entry);
                    return true;
                }
            }
            return true;
        }

        private static InternalEventLogEntry dequeueSafe()
        {
            lock (_queueSync)
            {
                if (_pendingEntries.Count > 0)
                {
                    // Dequeue happens under the lock, so it cannot race with enqueueSafe.
                    return _pendingEntries.Dequeue();
                }
            }
            return null;
        }

        private static EventLog getCustomLogSafe()
        {
            lock (_configSync)
            {
                return _customEventLog;
            }
        }

        #endregion
        #endregion
    }
}
