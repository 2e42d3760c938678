/*
 * Runs a small local HTTP control endpoint that lets other programs on the same machine drive the
 * agent's voice call, recording and activity state through the main window. Start registers the
 * URL if needed, then starts an HttpListener whose callback re-arms itself for each incoming
 * request. Each request is checked, routed by its raw URL to one handler, and answered with a JSON
 * body and a status of 200 or 403. Dial requests work even when Enabled is false. Every other
 * command needs Enabled set to true.
 */
using System;
using System.Net;
using System.Runtime.Serialization;
using System.Threading;

using Elsavel.Common;
using Elsavel.Common.Serialization;
using Elsavel.Client.Agent.VoiceCall;

namespace Elsavel.Client.Agent.Services.CallControlApi
{
    class CallControlApiService : IDisposable
    {
        protected const string ListenUrlTemplate = "http://*:{0}/cca/";

        protected const Int32 DefaultHttpPort   = 6500;
        
        /// <summary>
        /// Created anew on each successful start and left null if URL registration or startup
        /// fails, so every use checks for null first.
        /// </summary>
        private HttpListener _httpListener;

        public CallControlApiService()
        {
            Port = DefaultHttpPort;
        }

        /// <summary>
        /// The finalizer calls Dispose(false), which does nothing, so only an explicit Dispose
        /// actually stops the listener.
        /// </summary>
        ~CallControlApiService()
        {
            Dispose(false);
        }

        /// <summary>
        /// Read only when Start builds the listen URL, so a change takes effect only on the next
        /// Start.
        /// </summary>
        public Int32 Port { get; set; }
        /// <summary>
        /// When false, only the dial command is served; every other command path gets
        /// CcaInvaliRequest.
        /// </summary>
        public Boolean Enabled { get; set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Start()
        {
            startHttpListener();
        }

        public void Stop()
        {
            stopHttpListener();
        }

        protected virtual void Dispose(Boolean disposing)
        {
            // Only the explicit dispose path touches the managed listener; the finalizer path
            // leaves it alone.
            if (disposing)
            {
                stopHttpListener();
                _httpListener = null;
            }
        }

        private void startHttpListener()
        {
            String listenUrl = String.Format(ListenUrlTemplate, Port.ToString());
            Logging.LogEvent(String.Format("CCAPI: Starting http listener on {0}", listenUrl));

            // All failures are logged and swallowed, so Start never throws and the caller cannot
            // tell from the call itself whether listening began.
            try
            {
                // Registration is attempted only when the URL is not already reported as
                // registered; if that attempt returns false the listener is never created.
                if (NetshWrapper.GetUrlRegistrationStatus(listenUrl) != NetshWrapper.UrlRegistrationStatus.value_registerd 
                    && !NetshWrapper.RegisterListenerUrl(listenUrl))
                {
                    Logging.LogError("CCAPI: Url registration error");
                    return;
                }

                _httpListener = new HttpListener();
                _httpListener.Prefixes.Add(listenUrl);
                _httpListener.AuthenticationSchemes = AuthenticationSchemes.Anonymous;
                _httpListener.Start();
                // The first asynchronous accept is queued here; each later one is queued from
                // listenerCallback, which keeps requests flowing.
                _httpListener.BeginGetContext(new AsyncCallback(this.listenerCallback), _httpListener);

                Logging.LogEvent("CCAPI: Http listener started successfully");
            }
            catch(Exception ex)
            {
                Logging.LogError(String.Format("CCAPI: Error starting http listener on {0}. {1}. Incoming requests such as <dial> will not be processed.", listenUrl, ex.Message));
                return;
            }
        }

        private void stopHttpListener()
        {
            try
            {
                // Skipped when startup failed or the listener already stopped; any exception from
                // Stop is deliberately ignored.
                if (_httpListener != null && _httpListener.IsListening == true)
                {
                    _httpListener.Stop();
                }
            }
            catch { }
        }

        /// <summary>
        /// Invoked on a thread pool thread for each accepted connection and also when the listener
        /// is stopped.
        /// </summary>
        private void listenerCallback(IAsyncResult result)
        {
            try
            {
                HttpListener listener = result.AsyncState as HttpListener;
                // After Stop, IsListening is false, so no new accept is queued and the callback
                // chain ends here.
                if (listener != null && listener.IsListening == true)
                {
                    // The next accept is queued before this request is handled, so a slow request
                    // such as a synchronous dial does not block other clients; requests can
                    // therefore run concurrently.
                    listener.BeginGetContext(new AsyncCallback(this.listenerCallback), listener);

                    HttpListenerContext context = listener.EndGetContext(result);
                    processRequest(context);
                }
            }
            catch(Exception ex)
            {
                Logging.LogEvent("CCAPI: Error processing request", ex);
            }
        }
        
        /// <summary>
        /// Every branch below assigns basicResponse, so it is never null at the status check; the
        /// finally block closes the response on success and on error.
        /// </summary>
        private void processRequest(HttpListenerContext context)
        {
            BasicResponse basicResponse = null;
            String request = String.Empty;

            try
            {
                if (context == null)
                {
                    throw new ArgumentNullException("context");
                }

                // The CORS headers are added before any checks, so rejected and failing requests
                // also carry them.
                context.Response.Headers.Add("Access-Control-Allow-Origin", "*");
                context.Response.Headers.Add("Access-Control-Allow-Methods", "POST, GET");

                if (context.Request == null)
                {
                    throw new InvalidOperationException("Request cannot be null");
                }

                request = context.Request.RawUrl;
                // The locality check comes first, so a remote caller is rejected whatever path or
                // method it uses.
                if (!context.Request.IsLocal)
                {
                    Logging.LogWarning(String.Format("CCAPI: Request \"{0}\" from {1} rejected, only local requests are accepted", request, context.Request.RemoteEndPoint));
                    basicResponse = BasicResponse.FromErrorCode(ErrorCode.CcaInvaliRequest);
                }
                else if (String.Compare(context.Request.HttpMethod, "POST", true) != 0 || String.IsNullOrEmpty(request))
                {
                    basicResponse = BasicResponse.FromErrorCode(ErrorCode.CcaInvaliRequest);
                }
                else if (request.StartsWith("/cca/dial?", StringComparison.OrdinalIgnoreCase))
                {
                    basicResponse = processDialRequest(context);
                }
                else if (Enabled == false)
                {
                    basicResponse = BasicResponse.FromErrorCode(ErrorCode.CcaInvaliRequest);
                }
                else if (request.Equals("/cca/voicecall/mute", StringComparison.OrdinalIgnoreCase))
                {
                    basicResponse = processMuteVoiceCallRequest(context);
                }
                else if (request.Equals("/cca/voicecall/unmute", StringComparison.OrdinalIgnoreCase))
                {
                    basicResponse = processUnmuteVoiceCallRequest(context);
                }
                else if (request.Equals("/cca/voicecall/hold", StringComparison.OrdinalIgnoreCase))
                {
                    basicResponse = processHoldVoiceCallRequest(context);
                }
                else if (request.Equals("/cca/voicecall/retrieve", StringComparison.OrdinalIgnoreCase))
                {
                    basicResponse = processRetrieveVoiceCallRequest(context);
                }
                else if (request.Equals("/cca/voicecall/terminate", StringComparison.OrdinalIgnoreCase))
                {
                    basicResponse = processTerminateVoiceCallRequest(context);
                }
                else if (request.Equals("/cca/voicecall/pauserec", StringComparison.OrdinalIgnoreCase))
                {
                    basicResponse = processPauseVoiceCallRecordingRequest(context);
                }
                else if (request.Equals("/cca/voicecall/resumerec", StringComparison.OrdinalIgnoreCase))
                {
                    basicResponse = processResumeVoiceCallRecordingRequest(context);
                }
                else if (request.Equals("/cca/screenactivity/pauserec", StringComparison.OrdinalIgnoreCase))
                {
                    basicResponse = processPauseScreenActivityRecordingRequest(context);
                }
                else if (request.EndsWith("/cca/screenactivity/resumerec", StringComparison.OrdinalIgnoreCase))
                {
                    basicResponse = processResumeScreenActivityRecordingRequest(context);
                }
                else if (request.StartsWith("/cca/agentactivity/set", StringComparison.OrdinalIgnoreCase))
                {
                    basicResponse = processChangeAgentActivityRequest(context);
                }
                else
                {
                    Logging.LogWarning(String.Format("CCAPI: Request \"{0}\" is not valid", request));
                    basicResponse = BasicResponse.FromErrorCode(ErrorCode.CcaInvaliRequest);
                }

                // Any code other than NoError becomes 403 Forbidden, yet the JSON body with the
                // code and its description is still written.
                if (basicResponse.ErrorCode == (Int32)ErrorCode.NoError)
                {
                    context.Response.StatusCode         = (Int32)HttpStatusCode.OK;
                    context.Response.StatusDescription  = "OK";
                }
                else
                {
                    context.Response.StatusCode         = (Int32)HttpStatusCode.Forbidden;
                    context.Response.StatusDescription  = "Forbidden";
                }
                writeRequestResult(basicResponse, context);
                return;
            }
            catch(Exception ex)
            {
                Logging.LogEvent(String.Format("CCAPI: Error processing request \"{0}\"", request), ex);
                return;
            }
            finally
            {
                context.Response.Close();
            }
        }

        /// <summary>
        /// Reads dest, orgName, orgNumber and mode from the query string; mode defaults to "async",
        /// and "sync" (in any case) makes the call wait for the dial outcome.
        /// </summary>
        private DialResponse processDialRequest(HttpListenerContext context)
        {
            // Stays CcaInternalError when dest is missing or blank, because no dial is attempted
            // then.
            ErrorCode errorCode = ErrorCode.CcaInternalError;
            String callID = String.Empty;
            String toDial   = context.Request.QueryString["dest"]?.Trim();
            String orgName  = Globals.GetValidCallingName(context.Request.QueryString["orgName"]?.Trim() ?? String.Empty);
            String orgNum = Globals.GetDigits(context.Request.QueryString["orgNumber"]?.Trim() ?? String.Empty);
            // Only the exact value "sync" (ignoring case) selects waiting; any other value,
            // including a typo, behaves as async.
            String mode = context.Request.QueryString["mode"] ?? "async";

            if (!String.IsNullOrEmpty(toDial))
            {
                errorCode = Globals.MainWindow.PerformDialoutRequest(toDial, orgName, orgNum);
                Logging.LogEvent(String.Format("CCAPI: Processed dial request to destination \"{0}\" from <\"{1}\"-\"{2}\"> with error {3}", toDial, orgName, orgNum, (Int32)errorCode));

                // The wait happens only when the dial request itself was accepted; a failing dial
                // returns its error at once.
                if (errorCode == ErrorCode.NoError && String.Compare(mode, "sync", true) == 0)
                {
                    Logging.LogEvent(String.Format("CCAPI: Waiting on dial request to destination \"{0}\"", toDial, orgName));

                    // The loop makes at most 180 checks, 250 ms apart, so it waits for about 45
                    // seconds.
                    int timeout = 180;
                    // If all 180 checks pass without a decision, errorCode stays NoError from the
                    // dial request and callID stays empty.
                    while (timeout-- > 0)
                    {
                        System.Threading.Thread.Sleep(250);
                        switch (Globals.MainWindow.GetCurrentInCallStatus())
                        {
                            // While the call information is still null, the status is treated as
                            // undecided and polling continues.
                            case CallTransferStatus.InCall:
                                VoiceCallInformation vcinfo = Globals.MainWindow.GetCurrentVoiceCallInformation();

                                if (vcinfo != null)
                                {
                                    // Success needs an outgoing call whose destination matches
                                    // dest, ignoring case; for example dest "100" matches
                                    // DstNumber "100" but not "0100".
                                    if (vcinfo.Direction == VoiceCallDirection.Outgoing && String.Compare(vcinfo.DstNumber, toDial, true) == 0)
                                    {
                                        callID = vcinfo.CallId;
                                        errorCode = ErrorCode.NoError;
                                    }
                                    else
                                    {
                                        errorCode = ErrorCode.VoiceCallNoCallError;
                                    }
                                    // Setting timeout to 0 ends the loop on the next condition
                                    // check, because 0 > 0 is false.
                                    timeout = 0;
                                }
                                break;
                            // This status is treated as still pending, so the loop keeps polling.
                            case CallTransferStatus.PredictiveIncomingCall:
                                break;
                            // Any other status, for example an idle agent, ends the wait with
                            // VoiceCallNoCallError.
                            default:
                                timeout = 0;
                                errorCode = ErrorCode.VoiceCallNoCallError;
                                break;
                        }
                    }
                    Logging.LogEvent(String.Format("CCAPI: Completed waiting on dial request to destination \"{0}\". Error code {1}", toDial, ((Int32)errorCode).ToString()));
                }
            }
            return new DialResponse() { ErrorCode = (Int32)errorCode, ErrorDesc = errorCode.GetDescription(), CallID = callID};
        }

        /// <summary>
        /// This and the similar handlers below ignore the request content, pass the main window's
        /// error code straight through, and log the numeric result.
        /// </summary>
        private BasicResponse processMuteVoiceCallRequest(HttpListenerContext context)
        {
            BasicResponse basicResponse = BasicResponse.FromErrorCode(Globals.MainWindow.PerformMuteVoiceCallRequest());
            Logging.LogEvent(String.Format("CCAPI: Processed mute voice call request with error {0}", basicResponse.ErrorCode.ToString()));
            return basicResponse;
        }
        
        private BasicResponse processUnmuteVoiceCallRequest(HttpListenerContext context)
        {
            BasicResponse basicResponse = BasicResponse.FromErrorCode(Globals.MainWindow.PerformUnmuteVoiceCallRequest());
            Logging.LogEvent(String.Format("CCAPI: Processed unmute voice call request with error {0}", basicResponse.ErrorCode.ToString()));
            return basicResponse;
        }
        
        private BasicResponse processHoldVoiceCallRequest(HttpListenerContext context)
        {
            BasicResponse basicResponse = BasicResponse.FromErrorCode(Globals.MainWindow.PerformHoldVoiceCallRequest());
            Logging.LogEvent(String.Format("CCAPI: Processed hold voice call request with error {0}", basicResponse.ErrorCode.ToString()));
            return basicResponse;
        }
        
        private BasicResponse processRetrieveVoiceCallRequest(HttpListenerContext context)
        {
            BasicResponse basicResponse = BasicResponse.FromErrorCode(Globals.MainWindow.PerformRetrieveVoiceCallRequest());
            Logging.LogEvent(String.Format("CCAPI: Processed retrieve voice call request with error {0}", basicResponse.ErrorCode.ToString()));
            return basicResponse;
        }
        
        private BasicResponse processTerminateVoiceCallRequest(HttpListenerContext context)
        {
            BasicResponse basicResponse = BasicResponse.FromErrorCode(Globals.MainWindow.PerformTerminateVoiceCallRequest());
            Logging.LogEvent(String.Format("CCAPI: Processed terminate voice call request with error {0}", basicResponse.ErrorCode.ToString()));
            return basicResponse;
        }
        
        private BasicResponse processPauseVoiceCallRecordingRequest(HttpListenerContext context)
        {
            BasicResponse basicResponse = BasicResponse.FromErrorCode(Globals.MainWindow.PerformPauseVoiceRecordingRequest());
            Logging.LogEvent(String.Format("CCAPI: Processed pause voice call recording with error {0}", basicResponse.ErrorCode.ToString()));
            return basicResponse;
        }

        private BasicResponse processResumeVoiceCallRecordingRequest(HttpListenerContext context)
        {
            BasicResponse basicResponse = BasicResponse.FromErrorCode(Globals.MainWindow.PerformResumeVoiceRecordingRequest());
            Logging.LogEvent(String.Format("CCAPI: Processed resume voice call recording request with error {0}", basicResponse.ErrorCode.ToString()));
            return basicResponse;
        }

        private BasicResponse processPauseScreenActivityRecordingRequest(HttpListenerContext context)
        {
            BasicResponse basicResponse = BasicResponse.FromErrorCode(Globals.MainWindow.PerformPauseScreenActivityRecordingRequest());
            Logging.LogEvent(String.Format("CCAPI: Processed pause screen activity recording request with error {0}", basicResponse.ErrorCode.ToString()));
            return basicResponse;
        }

        private BasicResponse processResumeScreenActivityRecordingRequest(HttpListenerContext context)
        {
            BasicResponse basicResponse = BasicResponse.FromErrorCode(Globals.MainWindow.PerformResumeScreenActivityRecordingRequest());
            Logging.LogEvent(String.Format("CCAPI: Processed resume screen activity recording request with error {0}", basicResponse.ErrorCode.ToString()));
            return basicResponse;
        }

        /// <summary>
        /// Expects activityCode as an integer and an optional reason. A missing, non-numeric or -1
        /// code leaves CcaInternalError and no change is requested.
        /// </summary>
        private BasicResponse processChangeAgentActivityRequest(HttpListenerContext context)
        {
            ErrorCode errorCode = ErrorCode.CcaInternalError;
            String strActivityCode = context.Request.QueryString["activityCode"];
            String activityReason  = context.Request.QueryString["reason"];
            // Int32.TryParse sets activityCode to 0 when parsing fails, but the failed parse
            // already short-circuits the condition.
            Int32 activityCode = -1;
            if (!String.IsNullOrEmpty(strActivityCode) && 
                Int32.TryParse(strActivityCode, out activityCode) && 
                activityCode != -1)
            {
                // The integer is cast straight to CallTransferStatus, so its value must match that
                // enumeration's numbering; for example activityCode=3 becomes
                // (CallTransferStatus)3.
                errorCode = Globals.MainWindow.PerformAgentActivityChangeByCodeRequest((CallTransferStatus)activityCode, activityReason ?? String.Empty);
            }
            BasicResponse basicResponse = BasicResponse.FromErrorCode(errorCode);
            // The raw query values are logged, so a missing reason shows as empty here even though
            // an empty string was passed on.
            Logging.LogEvent(String.Format("CCAPI: Processed agent activity change request to \"{0}\" (\"{1}\") with error {2}", strActivityCode, activityReason, basicResponse.ErrorCode.ToString()));
            return basicResponse;
        }

        private void writeRequestResult(BasicResponse resp, HttpListenerContext context)
        {
            // The serializer gets the derived type so that the callID member is written for dial
            // responses; the other responses carry only errorCode and errorDesc.
            if (resp is DialResponse)
            {
                JsonSerialization.Serialize<DialResponse>(resp, context.Response.OutputStream);
            }
            else
            {
                JsonSerialization.Serialize<BasicResponse>(resp, context.Response.OutputStream);
            }
        }

        /// <summary>
        /// Serialized as a data contract, so the JSON keys are the DataMember names "errorCode" and
        /// "errorDesc", not the property names.
        /// </summary>
        [DataContract]
        protected class BasicResponse
        {
            [DataMember(Name = "errorCode")]
            public Int32 ErrorCode { get; set; }
            [DataMember(Name = "errorDesc")]
            public String ErrorDesc { get; set; }
            
            /// <summary>
            /// Stores the enumeration as its integer value together with its description, which is
            /// the form processRequest compares against NoError.
            /// </summary>
            public static BasicResponse FromErrorCode(ErrorCode e)
            {
                return new BasicResponse() { ErrorCode = (Int32)e, ErrorDesc = e.GetDescription() };
            }
        }

        [DataContract]
        protected class DialResponse : BasicResponse
        {
            /// <summary>
            /// Empty unless a synchronous dial saw the matching outgoing call.
            /// </summary>
            [DataMember(Name = "callID")]
            public String CallID { get; set; }
        }

    }
}
