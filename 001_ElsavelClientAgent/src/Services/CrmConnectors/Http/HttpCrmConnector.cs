using System;
using System.Collections.Concurrent;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

using Elsavel.Common;

namespace Elsavel.Client.Agent.Services.CrmConnectors.Http
{
    /// <summary>
    /// Posts queued events to the CRM one at a time, in the order raised, from a background thread.
    /// An event is tried up to its MaxAttempts, RetryInterval apart, and then dropped with a
    /// warning. Any 2xx answer counts as delivered.
    /// </summary>
    abstract class HttpCrmConnector : CrmConnector
    {
        private readonly BlockingCollection<PendingCrmConnEvent> _pendingEvents = new BlockingCollection<PendingCrmConnEvent>();
        private Thread _sender;

        /// <summary>
        /// The base URL every event URL starts with.
        /// </summary>
        protected string EventsPostUrl { get; set; }

        protected override void StartConnector()
        {
            base.StartConnector();
            _sender = new Thread(sendPendingEvents) { IsBackground = true };
            _sender.Start();
        }

        protected override void StopConnector()
        {
            // Events already queued, such as sign-out, still go out; the sender gets 5 s for them.
            _pendingEvents.CompleteAdding();
            if (_sender != null && !_sender.Join(5000))
                _sender.Abort();
            _sender = null;
            base.StopConnector();
        }

        protected void EnqueueCrmEvent(PendingCrmConnEvent pendingEvent)
        {
            try
            {
                _pendingEvents.Add(pendingEvent);
            }
            catch (InvalidOperationException)
            {
                Logging.LogWarning("CrmConn: Connector stopped, event dropped: " + pendingEvent.Url);
            }
        }

        protected static string GetUrlFriendlyString(string value)
        {
            return HttpUtility.UrlEncode(value ?? string.Empty);
        }

        /// <summary>
        /// The connector settings as a query fragment, for example "a=1&amp;b=2"; empty when there
        /// are none.
        /// </summary>
        protected string GetSerializedSettings()
        {
            if (ConfigOptions == null || ConfigOptions.ConnectorSettings == null)
                return string.Empty;

            return string.Join("&", ConfigOptions.ConnectorSettings.Rows.Cast<DataRow>()
                .Select(dr => GetUrlFriendlyString(dr["SettingName"].ToString()) + "=" + GetUrlFriendlyString(dr["SettingValue"].ToString())));
        }

        /// <summary>
        /// A fresh id per event, so the CRM can tell a retried request from a new one.
        /// </summary>
        protected Guid CreateRequestId()
        {
            return Guid.NewGuid();
        }

        private void sendPendingEvents()
        {
            foreach (PendingCrmConnEvent pendingEvent in _pendingEvents.GetConsumingEnumerable())
            {
                for (int attempt = 1; !post(pendingEvent); attempt++)
                {
                    if (attempt >= pendingEvent.MaxAttempts)
                    {
                        Logging.LogWarning(string.Format("CrmConn: Event dropped after {0} attempts: {1}", attempt, pendingEvent.Url));
                        break;
                    }
                    Thread.Sleep(pendingEvent.RetryInterval);
                }
            }
        }

        private bool post(PendingCrmConnEvent pendingEvent)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(pendingEvent.Url);
                request.Method = "POST";
                request.Timeout = pendingEvent.MsTimeout;
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] body = Encoding.UTF8.GetBytes(pendingEvent.PostData ?? string.Empty);
                request.ContentLength = body.Length;
                using (Stream requestStream = request.GetRequestStream())
                    requestStream.Write(body, 0, body.Length);

                // A status outside 2xx throws a WebException.
                using (request.GetResponse())
                    return true;
            }
            catch (Exception e)
            {
                Logging.LogWarning(string.Format("CrmConn: Error posting {0}. {1}", pendingEvent.Url, e.Message));
                return false;
            }
        }
    }
}
