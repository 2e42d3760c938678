/*
 * Wraps the process-wide Serilog logger so callers can log with EventLogEntryType levels. The
 * constructor builds Log.Logger from the appSettings section and adds machine name, user name and
 * a changeable Source property to every event. SetData sets Source for all later writes, Write and
 * WriteError send events to the static logger, and Dispose flushes and closes that logger.
 */
using Serilog;
using Serilog.Core;
using Serilog.Core.Enrichers;
using Serilog.Events;
using System;
using System.Diagnostics;

#pragma warning disable CS0618

namespace Elsavel.Common
{
    /// <summary>
    /// This provides wrapper around Serilog, allowing to trace using EventLog entry types.
    /// </summary>
    internal class SerilogWriter
    {
        /// <summary>
        /// The logger pipeline keeps this single instance, so changing its Source affects every
        /// later event from every thread.
        /// </summary>
        private readonly SourceEnricher _sourceEnricher = new SourceEnricher();

        public SerilogWriter()
        {
            // Assigning Log.Logger replaces the static logger, so creating a second SerilogWriter
            // replaces the first one's configuration.
            Log.Logger = new LoggerConfiguration()
                .ReadFrom.AppSettings()
                .Enrich.FromLogContext()
#pragma warning restore CS0618 // Type or member is obsolete
                .Enrich.WithProperty("MachineName", GetMachineName())
                .Enrich.WithProperty("UserName", GetUserName())
                .Enrich.With(_sourceEnricher)
                .CreateLogger();
        }

        public void SetData(string source)
        {
            // The value stays until the next call, so a Source set on one thread also tags events
            // written from other threads.
            _sourceEnricher.Source = source;
        }

        public void Write(string message, EventLogEntryType type)
        {
            Log.Logger.Write(GetLogEventLevel(type), message);
        }

        public void WriteError(string message, Exception exception)
        {
            // The event is always written at Error level, whatever the exception is.
            Log.Logger.Error(exception, message);
        }

        public void Dispose()
        {
            Log.CloseAndFlush();
        }

        /// <summary>
        /// Convert System.Diagnostics.EventLogEntryType to Serilog LogEventLevel
        /// </summary>
        private static LogEventLevel GetLogEventLevel(EventLogEntryType entryType)
        {
            // Audit types fold into the normal levels: SuccessAudit becomes Information and
            // FailureAudit becomes Error. Any unlisted value also becomes Error, so nothing is
            // dropped for being unmapped.
            switch (entryType)
            {
                case EventLogEntryType.Error:
                    return LogEventLevel.Error;
                case EventLogEntryType.Warning:
                    return LogEventLevel.Warning;
                case EventLogEntryType.Information:
                    return LogEventLevel.Information;
                case EventLogEntryType.SuccessAudit:
                    return LogEventLevel.Information;
                case EventLogEntryType.FailureAudit:
                    return LogEventLevel.Error;
                default:
                    return LogEventLevel.Error;
            }
        }

        private static string GetMachineName()
        {
            return Environment.MachineName;
        }

        private static string GetUserName()
        {
            return Environment.UserDomainName + @"\" + Environment.UserName;
        }

        private static class CaptureForUsingWithReflection
        {
            private static void CaptureElastic()
            {
                Action<Type> capture = type => { };
                var elasticType = typeof(Serilog.LoggerConfigurationElasticsearchExtensions);
                capture(elasticType);
            }
        }

        private class SourceEnricher : ILogEventEnricher
        {
            public string Source { get; set; }

            public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
            {
                // AddOrUpdateProperty overwrites any Source already on the event, so the enricher
                // value wins over one from the log context.
                logEvent.AddOrUpdateProperty(new LogEventProperty("Source", new ScalarValue(Source)));
            }
        }
    }
}
