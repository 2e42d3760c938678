/*
 * Turns each CRM connector event into a JSON text file in a local drop folder under the configured
 * working directory. Each InternalRaise override packs its arguments into an anonymous object,
 * serializes it with JavaScriptSerializer and enqueues the string under _sync. An AutoResetEvent
 * wakes a single background thread, which dequeues events one at a time and writes each to its own
 * numbered, timestamped file. The thread is created in the constructor but started only from
 * StartConnector, after the drop folder exists, so events raised before then wait in the queue.
 * Stopping clears IsStarted and wakes the thread, which writes whatever is still queued to files
 * before it exits.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

using MimeKit;
using Elsavel.Common;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.Chatting;
using Elsavel.Client.Agent.DTOs;
using Elsavel.Client.Agent.Properties;
using Elsavel.Client.Agent.VoiceCall;
using CallTransferStatus = Elsavel.Common.CallTransferStatus;
using NameValuePair = Elsavel.Common.NameValuePair;

namespace Elsavel.Client.Agent.Services.CrmConnectors.File
{
    class FileBasedCrmConnector : CrmConnector
    {
        protected const int MinMessageId = 0;
        /// <summary>
        /// Upper bound for event ids. createOutgoingEventId wraps to zero after it, so every id
        /// fits the nine zero-padded digits at the start of the file name.
        /// </summary>
        protected const int MaxMessageId = 999999999;

        /// <summary>
        /// Guards _outgoingEventsQueue, which is written by whichever thread raises an event and
        /// read by the worker thread.
        /// </summary>
        private object _sync;

        /// <summary>
        /// Last id handed out. Only the worker thread touches it, through writeOutgoingEventToFile,
        /// so it is read and changed without the lock.
        /// </summary>
        private int _outgoingEventId;
        private Queue<string> _outgoingEventsQueue;
        /// <summary>
        /// Created signalled, so the worker's first wait returns at once. Several Set calls on an
        /// AutoResetEvent release only one wait, which is why the worker re-signals after each
        /// dequeue.
        /// </summary>
        private AutoResetEvent _outgoingEventQueued;
        private Thread _outgoingEventsQueueHandler;
        private string _dropFolder;

        public FileBasedCrmConnector() : base()
        {
            _sync = new object();

            _outgoingEventId = 0;
            _outgoingEventsQueue = new Queue<string>();
            _outgoingEventQueued = new AutoResetEvent(true);
            // A background thread, so it does not keep the process alive on exit.
            _outgoingEventsQueueHandler = new Thread(() => { handleOutgoingEventsQueued(); })
            {
                IsBackground = true
            };
        }

        /// <summary>
        /// The finalizer passes false, so only the base cleanup runs here. The thread and the wait
        /// handle are released only through Dispose(true).
        /// </summary>
        ~FileBasedCrmConnector()
        {
            Dispose(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The worker is stopped before the wait handle is disposed, because stopping it
                // signals that same handle to wake it.
                this.stopOutgoingEventsQueueHandler();

                if (_outgoingEventQueued != null)
                {
                    _outgoingEventQueued.Dispose();
                    _outgoingEventQueued = null;
                }
            }
            base.Dispose(disposing);
        }

        public override void Configure(CrmConnectorConfigOptions config)
        {
            // RunsLocally is forced on the incoming options before the base class sees them.
            if (config != null)
                config.RunsLocally = true;

            base.Configure(config);

            // The path is built from ConfigOptions after the base call. For example, a working
            // directory of C:\work gives C:\work\cccon\exchange\drop.
            _dropFolder = Path.Combine(ConfigOptions.WorkingDirectory, "cccon", "exchange", "drop");
        }

        protected override void StartConnector()
        {
            base.StartConnector();

            // The folder is created and the worker started only when the base start left the
            // connector both started and running. Otherwise events stay in the queue.
            if (IsStarted && IsRunning)
            {
                this.setupDropFolder();
                this.startOutgoingEventsQueueHandler();
            }
        }

        protected override void StopConnector()
        {
            // Only a running connector has a live worker. Stopping it before the base stop gives
            // it the chance to write the remaining queued events.
            if (IsRunning)
                this.stopOutgoingEventsQueueHandler();

            base.StopConnector();
        }

        protected override void InternalRaiseAppSetupEvent()
        {
            // The anonymous object's property names become the JSON keys exactly as written, so
            // renaming a property changes the file contents.
            this.enqueueOutgoingEvent(new
                {
                    eventTypeId = (int)CrmConnEventsIds.AppSettingsChanged,
                    settings = this.convertSettingsTableToList()
                });
        }

        private List<NameValuePair> convertSettingsTableToList()
        {
            // With no options or no settings table the event still goes out, carrying an empty
            // settings array.
            if ((ConfigOptions == null) || (ConfigOptions.ConnectorSettings == null))
                return new List<NameValuePair>();

            List<NameValuePair> nvList = new List<NameValuePair>(ConfigOptions.ConnectorSettings.Rows.Count);

            foreach (DataRow dr in ConfigOptions.ConnectorSettings.Rows)
            {
                // Each row's SettingName and SettingValue columns are read by name and converted
                // with ToString, so a DBNull value becomes an empty string.
                nvList.Add(new NameValuePair()
                {
                    Name = dr["SettingName"].ToString(),
                    Value = dr["SettingValue"].ToString()
                });
            }
            return nvList;
        }

        protected override void InternalRaiseCallRingingEvent(string sessionId, IncomingVoiceCallInformation vci, string ivrData)
        {
            this.enqueueOutgoingEvent(new
                {
                    eventTypeId = (int)CrmConnEventsIds.CallRinging,
                    loginSessionId = sessionId,
                    callInfo = vci,
                    ivrData = ivrData
                });
        }

        protected override void InternalRaiseDialingEvent(string sessionId, OutgoingVoiceCallInformation vci)
        {
            this.enqueueOutgoingEvent(new
                {
                    eventTypeId = (int)CrmConnEventsIds.SendCallResponse,
                    loginSessionId = sessionId,
                    callInfo = vci
                });
        }

        protected override void InternalRaiseCallConnectedEvent(string sessionId, string username, string userPhoneNo, VoiceCallInformation vci, string recUrl)
        {
            // Key spelling differs between events: sessionid here, sessionId in the disconnect
            // event, loginSessionId for ringing. Each is written exactly as it appears.
            this.enqueueOutgoingEvent(new
                {
                    eventTypeId = (int)CrmConnEventsIds.LogCallConnected,
                    sessionid = sessionId,
                    username = username,
                    userPhoneNo = userPhoneNo,
                    callInfo = vci,
                    recurl = recUrl
                });
        }

        protected override void InternalRaiseCallDisconnectedEvent(string sessionId, string username, string userPhoneNo, VoiceCallInformation vci)
        {
            this.enqueueOutgoingEvent(new
                {
                    eventTypeId = (int)CrmConnEventsIds.LogCallDisconnected,
                    sessionId = sessionId,
                    username = username,
                    userPhoneNo = userPhoneNo,
                    callInfo = vci
                });
        }

        protected override void InternalRaiseSignedInEvent(string sessionId, string username, string phoneNumber)
        {
            this.enqueueOutgoingEvent(new
                {
                    eventTypeId = (int)CrmConnEventsIds.SignIn,
                    sessionid = sessionId,
                    username = username,
                    phoneNumber = phoneNumber
                });
        }

        protected override void InternalRaiseSignedOutEvent(string sessionId)
        {
            this.enqueueOutgoingEvent(new
                {
                    eventTypeId = (int)CrmConnEventsIds.SignOut,
                    sessionid = sessionId
                });
        }

        protected override void InternalRaiseActivityChangedEvent(string sessionId, string username, CallTransferStatus activity, string changeReason, int availabilityCode)
        {
            this.enqueueOutgoingEvent(new
                {
                    eventTypeId = (int)CrmConnEventsIds.LogActivityChanged,
                    sessionid = sessionId,
                    username = username,
                    activityCode = (int)activity,
                    changereason = changeReason,
                    availabilityCode = availabilityCode
                });
        }

        protected override void InternalRaiseWorkItemClassifiedEvent(string sessionId, string username, string workItemId, WorkItemType workItemTypeId, ItemDispositionInformationEx idi)
        {
            // The work item id is written under the key w, and the disposition object is
            // serialized whole.
            this.enqueueOutgoingEvent(new
                {
                    eventTypeId = (int)CrmConnEventsIds.SendWiDisposition,
                    sessionid = sessionId,
                    username = username,
                    w = workItemId,
                    disposition = idi
                });
        }

        protected override void InternalRaiseChatSessionStartedEvent(string sessionId, string username, DateTime startDateUtc, UIChatInfo chatInfo)
        {
            this.enqueueOutgoingEvent(new
                {
                    eventTypeId = (int)CrmConnEventsIds.ChatSessionStarted,
                    sessionid = sessionId,
                    username = username,
                    chatInfo = chatInfo,
                    startDate = startDateUtc
                });
        }

        protected override void InternalRaiseChatSessionCompletedEvent(string sessionId, string username, DateTime endDateUtc, TimeSpan duration, UIChatInfo chatInfo, StringBuilder transcript)
        {
            this.enqueueOutgoingEvent(new
                {
                    eventTypeId = (int)CrmConnEventsIds.LogChatSession,
                    sessionid = sessionId,
                    username = username,
                    chatInfo = chatInfo,
                    transcript = transcript?.ToString(),
                    endDate = endDateUtc,
                    duration = ((int)duration.TotalSeconds).ToString()
                });
        }

        protected override void InternalRaiseEmailSessionStartedEvent(string sessionId, string username, MailInfo mailInfo, MimeMessage mimeInfo)
        {
            // MailInfo and the MimeMessage are handed to JavaScriptSerializer whole, so their
            // public members decide the JSON.
            this.enqueueOutgoingEvent(new
                {
                    eventTypeId = (int)CrmConnEventsIds.EmailSessionStarted,
                    sessionid = sessionId,
                    username = username,
                    mailInfo = mailInfo,
                    mimeInfo = mimeInfo
                });
        }

        protected override void InternalRaiseEmailSessionCompletedEvent(string sessionId, string username, MailInfo mailInfo, MimeMessage mimeInfo)
        {
            this.enqueueOutgoingEvent(new
                {
                    eventTypeId = (int)CrmConnEventsIds.EmailSessionCompleted,
                    sessionid = sessionId,
                    username = username,
                    mailInfo = mailInfo,
                    mimeInfo = mimeInfo
                });
        }

        private void enqueueOutgoingEvent(object e)
        {
            lock (_sync)
            {
                // Serialization runs inside the lock, so queue order matches the order in which
                // callers obtain the lock. The signal is sent after the lock is released.
                this._outgoingEventsQueue.Enqueue(eventDataToString(e));
            }
            this.signalEventWaitingInQueue();
        }

        private void handleOutgoingEventsQueued()
        {
            try
            {
                while (true)
                {
                    // Waits at most three seconds, so the queue and the running flags are
                    // rechecked even when no signal arrives.
                    if (_outgoingEventQueued != null)
                        _outgoingEventQueued.WaitOne(3000);

                    // Once the connector is no longer started or running, everything still queued
                    // is written to files and the thread ends.
                    if (!IsStarted || !IsRunning)
                    {
                        string pendingEvent;
                        while ((pendingEvent = this.readOutgoingEventsQueue()) != null)
                            this.writeOutgoingEventToFile(_dropFolder, pendingEvent);
                        break;
                    }

                    string queuedEvent = this.readOutgoingEventsQueue();

                    // A timed-out wait, or a wake-up with nothing queued, lands here and waits
                    // again.
                    if (String.IsNullOrEmpty(queuedEvent))
                        continue;

                    // Re-signals before writing. If more events remain, the next wait returns at
                    // once instead of writing only one event per three-second timeout.
                    this.signalEventWaitingInQueue();

                    this.writeOutgoingEventToFile(_dropFolder, queuedEvent);
                }
            }
            catch (Exception e)
            {
                // An exception that escapes the loop is logged and ends the worker thread.
                Logging.LogEvent("CrmCon-FB: Error handling queued messages", e);
            }
        }

        /// <summary>
        /// Returns null on an empty queue, which the drain loop in the stop branch uses as its end
        /// condition.
        /// </summary>
        private string readOutgoingEventsQueue()
        {
            lock (_sync)
            {
                if (this._outgoingEventsQueue.Count == 0)
                    return null;

                return this._outgoingEventsQueue.Dequeue();
            }
        }

        private string eventDataToString(object eventData)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Serialize(eventData);
        }

        private void writeOutgoingEventToFile(string dropFolder, string eventData)
        {
            try
            {
                // Both checks throw into the catch below, so an empty event or an unset folder is
                // logged rather than propagated.
                if (String.IsNullOrEmpty(eventData))
                    throw new ArgumentNullException("eventData");

                if (string.IsNullOrEmpty(dropFolder))
                    throw new ArgumentNullException("dropFolder");

                int msgId = this.createOutgoingEventId();
                string fileName = createOutgoingEventFileName(msgId);
                string dropFile = Path.Combine(dropFolder, fileName);

                // FileMode.Create replaces an existing file of the same name. FileShare.None keeps
                // other processes from opening the file until the writer is closed.
                using (StreamWriter sw = new StreamWriter(new FileStream(dropFile, FileMode.Create, FileAccess.Write, FileShare.None)))
                {
                    sw.Write(eventData);
                }
            }
            catch (Exception e)
            {
                Logging.LogEvent("CrmCon-FB: Error writing evemt", e);
            }
        }

        /// <summary>
        /// Ids run 1, 2, … up to 999999999, then 0, then 1 again. Starting from 0, the first file
        /// gets id 1.
        /// </summary>
        private int createOutgoingEventId()
        {
            if (this._outgoingEventId >= MaxMessageId)
            {
                _outgoingEventId = 0;
            }
            else
            {
                ++_outgoingEventId;
            }
            return _outgoingEventId;
        }

        private string createOutgoingEventFileName(int messageId)
        {
            // For example, id 42 yields "000000042-", then the UTC time to the second in
            // yyyyMMddHHmmss form, then ".txt". Names therefore sort by id within one wrap.
            return messageId.ToString("000000000") + "-" + DateTime.UtcNow.ToString("yyyyMMddHHmmss") + ".txt";
        }

        private void setupDropFolder()
        {
            // CreateDirectory also creates any missing parent folders in the path.
            if (!Directory.Exists(_dropFolder))
                Directory.CreateDirectory(_dropFolder);
        }

        private void startOutgoingEventsQueueHandler()
        {
            _outgoingEventsQueueHandler.Start();
        }

        private void stopOutgoingEventsQueueHandler()
        {
            // Clearing IsStarted is what sends the worker into its drain-and-exit branch.
            this.IsStarted = false;

            if (_outgoingEventsQueueHandler != null && _outgoingEventsQueueHandler.IsAlive)
            {
                // Wakes the worker so it sees the flag now rather than after its three-second
                // timeout. It then gets five seconds to finish writing before it is aborted.
                this.signalEventWaitingInQueue();
                if (!_outgoingEventsQueueHandler.Join(5000))
                    _outgoingEventsQueueHandler.Abort();

                _outgoingEventsQueueHandler = null;
            }
        }

        private void signalEventWaitingInQueue()
        {
            if (_outgoingEventQueued != null)
                _outgoingEventQueued.Set();
        }

    }
}
