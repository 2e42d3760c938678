/*
 * Client-side SOAP calls for a contact-centre agent service: forwarding inbound and outbound calls
 * to a survey IVR, a queue or a third party, and fetching announcements, statistics, UDT channels
 * and subjects, recording, password, security, error-description, email-composition and CRM
 * connector data. Operations here follow one pattern, in full or in part. A blocking method passes
 * its arguments to SoapHttpClientProtocol.Invoke under the operation name and casts results[0]. An
 * Async overload without userState forwards null to the full overload, which creates a
 * SendOrPostCallback in a per-operation field on first use and calls InvokeAsync. That callback
 * unwraps InvokeCompletedEventArgs and raises the matching Completed event. Both paths find the
 * operation by its name string, so the string must match a SOAP-attributed method on VCCAgent.
 */
namespace Elsavel.Client.Agent.AgentWebService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Data;
    
    
    public partial class VCCAgent : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts the inbound survey forward without blocking: sessionId, callId and surveyId go to
        /// InvokeAsync in that order, and the outcome comes back through
        /// ForwardInboundCallToSurveyIVRCompleted rather than as a return value. userState is
        /// handed back unchanged in the event args, so a caller running several forwards at once
        /// can tell which completion belongs to which request.
        /// </summary>
        public void ForwardInboundCallToSurveyIVRAsync(string sessionId, string callId, string surveyId, object userState) {
            // The SendOrPostCallback is built on the first asynchronous call and kept in this
            // field, so later calls reuse the same delegate instead of creating a new one each
            // time.
            if ((this.ForwardInboundCallToSurveyIVROperationCompleted == null)) {
                this.ForwardInboundCallToSurveyIVROperationCompleted = new System.Threading.SendOrPostCallback(this.OnForwardInboundCallToSurveyIVROperationCompleted);
            }
            // InvokeAsync finds the operation by this name among the class's SOAP-attributed
            // methods and serializes the array positionally against that method's parameters, so
            // the array order must match that parameter order.
            this.InvokeAsync("ForwardInboundCallToSurveyIVR", new object[] {
                        sessionId,
                        callId,
                        surveyId}, this.ForwardInboundCallToSurveyIVROperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when InvokeAsync finishes, through the delegate stored in
        /// ForwardInboundCallToSurveyIVROperationCompleted; InvokeAsync posts it through the
        /// synchronization context captured when the call started, so a call begun on a UI thread
        /// completes on that thread.
        /// </summary>
        private void OnForwardInboundCallToSurveyIVROperationCompleted(object arg) {
            // With no subscriber the completion is dropped: neither the returned ErrorCode nor any
            // exception is surfaced anywhere, so callers that need the outcome must subscribe
            // before calling the Async method.
            if ((this.ForwardInboundCallToSurveyIVRCompleted != null)) {
                // InvokeAsync passes an InvokeCompletedEventArgs to its callback, so this cast
                // holds as long as this method is used only as that callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into the typed event args;
                // when Error is set or Cancelled is true, Results carries no usable return value,
                // so handlers should check those two first.
                this.ForwardInboundCallToSurveyIVRCompleted(this, new ForwardInboundCallToSurveyIVRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Wrapped literal binding: the three arguments travel as child elements of a
        /// ForwardOutboundCallToSurveyIVR element in the request namespace, and the first string is
        /// sent as the SOAPAction header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ForwardOutboundCallToSurveyIVR", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ForwardOutboundCallToSurveyIVR(string sessionId, string dialoutId, string surveyId) {
            // Invoke blocks the calling thread until the response arrives; a SOAP fault or a
            // transport failure surfaces as an exception from this call, not as an ErrorCode.
            object[] results = this.Invoke("ForwardOutboundCallToSurveyIVR", new object[] {
                        sessionId,
                        dialoutId,
                        surveyId});
            // results holds the deserialized return value at index 0, followed by any out
            // parameters; this operation has none, so only results[0] is read and unboxed to
            // ErrorCode.
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// With a null userState, completions from overlapping calls of this operation cannot be
        /// told apart in the event args.
        /// </summary>
        public void ForwardOutboundCallToSurveyIVRAsync(string sessionId, string dialoutId, string surveyId) {
            this.ForwardOutboundCallToSurveyIVRAsync(sessionId, dialoutId, surveyId, null);
        }
        
        /// <summary>
        /// dialoutId takes the place of the inbound callId; otherwise this mirrors the inbound
        /// survey forward, and the result arrives through ForwardOutboundCallToSurveyIVRCompleted.
        /// </summary>
        public void ForwardOutboundCallToSurveyIVRAsync(string sessionId, string dialoutId, string surveyId, object userState) {
            if ((this.ForwardOutboundCallToSurveyIVROperationCompleted == null)) {
                this.ForwardOutboundCallToSurveyIVROperationCompleted = new System.Threading.SendOrPostCallback(this.OnForwardOutboundCallToSurveyIVROperationCompleted);
            }
            this.InvokeAsync("ForwardOutboundCallToSurveyIVR", new object[] {
                        sessionId,
                        dialoutId,
                        surveyId}, this.ForwardOutboundCallToSurveyIVROperationCompleted, userState);
        }
        
        /// <summary>
        /// Same unwrap-and-raise step as the inbound survey handler, producing
        /// ForwardOutboundCallToSurveyIVRCompletedEventArgs from the raw results.
        /// </summary>
        private void OnForwardOutboundCallToSurveyIVROperationCompleted(object arg) {
            if ((this.ForwardOutboundCallToSurveyIVRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ForwardOutboundCallToSurveyIVRCompleted(this, new ForwardOutboundCallToSurveyIVRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// queueId is an int here, unlike the string surveyId of the survey forwards, so the
        /// serializer writes it as an XML integer element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ForwardInboundCallToQueue", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ForwardInboundCallToQueue(string sessionId, string callId, int queueId) {
            // queueId is boxed into the object array, and the serializer writes it back out using
            // the int parameter type of this method.
            object[] results = this.Invoke("ForwardInboundCallToQueue", new object[] {
                        sessionId,
                        callId,
                        queueId});
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Example: ForwardInboundCallToQueueAsync("s", "c", 7) becomes
        /// ForwardInboundCallToQueueAsync("s", "c", 7, null), and the
        /// ForwardInboundCallToQueueCompleted handler later sees a null UserState.
        /// </summary>
        public void ForwardInboundCallToQueueAsync(string sessionId, string callId, int queueId) {
            this.ForwardInboundCallToQueueAsync(sessionId, callId, queueId, null);
        }
        
        /// <summary>
        /// Lazy delegate creation and dispatch work as in the survey forwards; only the operation
        /// name and the int queueId argument differ.
        /// </summary>
        public void ForwardInboundCallToQueueAsync(string sessionId, string callId, int queueId, object userState) {
            if ((this.ForwardInboundCallToQueueOperationCompleted == null)) {
                this.ForwardInboundCallToQueueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForwardInboundCallToQueueOperationCompleted);
            }
            this.InvokeAsync("ForwardInboundCallToQueue", new object[] {
                        sessionId,
                        callId,
                        queueId}, this.ForwardInboundCallToQueueOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ForwardInboundCallToQueueCompleted only when something is subscribed, on the
        /// context captured when ForwardInboundCallToQueueAsync was called.
        /// </summary>
        private void OnForwardInboundCallToQueueOperationCompleted(object arg) {
            if ((this.ForwardInboundCallToQueueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ForwardInboundCallToQueueCompleted(this, new ForwardInboundCallToQueueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Outbound counterpart of the queue forward, keyed by dialoutId instead of callId; the
        /// SOAPAction and the wrapper element both use the ForwardOutboundCallToQueue name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ForwardOutboundCallToQueue", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ForwardOutboundCallToQueue(string sessionId, string dialoutId, int queueId) {
            object[] results = this.Invoke("ForwardOutboundCallToQueue", new object[] {
                        sessionId,
                        dialoutId,
                        queueId});
            // A SOAP fault never reaches this cast, because Invoke throws first; the cast runs
            // only on a successful response.
            return ((ErrorCode)(results[0]));
        }
        
        public void ForwardOutboundCallToQueueAsync(string sessionId, string dialoutId, int queueId) {
            this.ForwardOutboundCallToQueueAsync(sessionId, dialoutId, queueId, null);
        }
        
        /// <summary>
        /// This operation's callback field is separate from the inbound queue's, so inbound and
        /// outbound completions raise distinct events even when both are in flight.
        /// </summary>
        public void ForwardOutboundCallToQueueAsync(string sessionId, string dialoutId, int queueId, object userState) {
            if ((this.ForwardOutboundCallToQueueOperationCompleted == null)) {
                this.ForwardOutboundCallToQueueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForwardOutboundCallToQueueOperationCompleted);
            }
            this.InvokeAsync("ForwardOutboundCallToQueue", new object[] {
                        sessionId,
                        dialoutId,
                        queueId}, this.ForwardOutboundCallToQueueOperationCompleted, userState);
        }
        
        private void OnForwardOutboundCallToQueueOperationCompleted(object arg) {
            if ((this.ForwardOutboundCallToQueueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ForwardOutboundCallToQueueCompleted(this, new ForwardOutboundCallToQueueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Seven arguments travel in declaration order; callTransferMode is an enum, which the
        /// XmlSerializer writes as its member name rather than its number.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ForwardInboundCallToThirdPartyWithCLID", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ForwardInboundCallToThirdPartyWithCLID(string sessionId, string callId, string dstNumber, CallTransferMode callTransferMode, string orgName, string orgNumber, int timeout) {
            // The order must match the parameter list exactly: swapping orgName and orgNumber
            // would still serialize, since both are strings, but each value would be sent under
            // the other's element name.
            object[] results = this.Invoke("ForwardInboundCallToThirdPartyWithCLID", new object[] {
                        sessionId,
                        callId,
                        dstNumber,
                        callTransferMode,
                        orgName,
                        orgNumber,
                        timeout});
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Forwards all seven arguments with a null userState; timeout is passed through as given,
        /// with no check on this side.
        /// </summary>
        public void ForwardInboundCallToThirdPartyWithCLIDAsync(string sessionId, string callId, string dstNumber, CallTransferMode callTransferMode, string orgName, string orgNumber, int timeout) {
            this.ForwardInboundCallToThirdPartyWithCLIDAsync(sessionId, callId, dstNumber, callTransferMode, orgName, orgNumber, timeout, null);
        }
        
        /// <summary>
        /// Nothing is validated locally: an empty dstNumber or a negative timeout is sent to the
        /// service unchanged, and any rejection shows up only in the completed event's result or
        /// Error.
        /// </summary>
        public void ForwardInboundCallToThirdPartyWithCLIDAsync(string sessionId, string callId, string dstNumber, CallTransferMode callTransferMode, string orgName, string orgNumber, int timeout, object userState) {
            if ((this.ForwardInboundCallToThirdPartyWithCLIDOperationCompleted == null)) {
                this.ForwardInboundCallToThirdPartyWithCLIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForwardInboundCallToThirdPartyWithCLIDOperationCompleted);
            }
            this.InvokeAsync("ForwardInboundCallToThirdPartyWithCLID", new object[] {
                        sessionId,
                        callId,
                        dstNumber,
                        callTransferMode,
                        orgName,
                        orgNumber,
                        timeout}, this.ForwardInboundCallToThirdPartyWithCLIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ForwardInboundCallToThirdPartyWithCLIDCompleted with the typed args when a
        /// handler is attached; otherwise the result is discarded.
        /// </summary>
        private void OnForwardInboundCallToThirdPartyWithCLIDOperationCompleted(object arg) {
            if ((this.ForwardInboundCallToThirdPartyWithCLIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ForwardInboundCallToThirdPartyWithCLIDCompleted(this, new ForwardInboundCallToThirdPartyWithCLIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Outbound form of the third-party forward; the parameters are the same except that
        /// dialoutId replaces callId, so the same ordering caution applies to the argument array
        /// below.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ForwardOutboundCallToThirdPartyWithCLID", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ForwardOutboundCallToThirdPartyWithCLID(string sessionId, string dialoutId, string dstNumber, CallTransferMode callTransferMode, string orgName, string orgNumber, int timeout) {
            object[] results = this.Invoke("ForwardOutboundCallToThirdPartyWithCLID", new object[] {
                        sessionId,
                        dialoutId,
                        dstNumber,
                        callTransferMode,
                        orgName,
                        orgNumber,
                        timeout});
            return ((ErrorCode)(results[0]));
        }
        
        public void ForwardOutboundCallToThirdPartyWithCLIDAsync(string sessionId, string dialoutId, string dstNumber, CallTransferMode callTransferMode, string orgName, string orgNumber, int timeout) {
            this.ForwardOutboundCallToThirdPartyWithCLIDAsync(sessionId, dialoutId, dstNumber, callTransferMode, orgName, orgNumber, timeout, null);
        }
        
        /// <summary>
        /// Completion raises ForwardOutboundCallToThirdPartyWithCLIDCompleted, not the inbound
        /// event, because this operation has its own callback field.
        /// </summary>
        public void ForwardOutboundCallToThirdPartyWithCLIDAsync(string sessionId, string dialoutId, string dstNumber, CallTransferMode callTransferMode, string orgName, string orgNumber, int timeout, object userState) {
            if ((this.ForwardOutboundCallToThirdPartyWithCLIDOperationCompleted == null)) {
                this.ForwardOutboundCallToThirdPartyWithCLIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForwardOutboundCallToThirdPartyWithCLIDOperationCompleted);
            }
            this.InvokeAsync("ForwardOutboundCallToThirdPartyWithCLID", new object[] {
                        sessionId,
                        dialoutId,
                        dstNumber,
                        callTransferMode,
                        orgName,
                        orgNumber,
                        timeout}, this.ForwardOutboundCallToThirdPartyWithCLIDOperationCompleted, userState);
        }
        
        private void OnForwardOutboundCallToThirdPartyWithCLIDOperationCompleted(object arg) {
            if ((this.ForwardOutboundCallToThirdPartyWithCLIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ForwardOutboundCallToThirdPartyWithCLIDCompleted(this, new ForwardOutboundCallToThirdPartyWithCLIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a DataTable, which the XmlSerializer rebuilds from the schema and data in the
        /// response, so the columns come from the service rather than from code here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetSpecialAnnouncements", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetSpecialAnnouncements(string sessionId) {
            object[] results = this.Invoke("GetSpecialAnnouncements", new object[] {
                        sessionId});
            // If the response carries no table, results[0] is null and this reference cast returns
            // null rather than throwing, so callers should check before reading rows.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Session-only form of the pattern: a one-element argument array and a null userState.
        /// </summary>
        public void GetSpecialAnnouncementsAsync(string sessionId) {
            this.GetSpecialAnnouncementsAsync(sessionId, null);
        }
        
        public void GetSpecialAnnouncementsAsync(string sessionId, object userState) {
            if ((this.GetSpecialAnnouncementsOperationCompleted == null)) {
                this.GetSpecialAnnouncementsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSpecialAnnouncementsOperationCompleted);
            }
            this.InvokeAsync("GetSpecialAnnouncements", new object[] {
                        sessionId}, this.GetSpecialAnnouncementsOperationCompleted, userState);
        }
        
        private void OnGetSpecialAnnouncementsOperationCompleted(object arg) {
            if ((this.GetSpecialAnnouncementsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSpecialAnnouncementsCompleted(this, new GetSpecialAnnouncementsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// slWaitTime is the only value sent along with the session; it is forwarded as an int
        /// without interpretation on this side.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetDailyGlobalStatistics", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetDailyGlobalStatistics(string sessionId, int slWaitTime) {
            object[] results = this.Invoke("GetDailyGlobalStatistics", new object[] {
                        sessionId,
                        slWaitTime});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Example: GetDailyGlobalStatisticsAsync("s", 20) calls the three-argument overload with a
        /// null userState, InvokeAsync sends {"s", 20}, and GetDailyGlobalStatisticsCompleted later
        /// receives the DataTable through its results.
        /// </summary>
        public void GetDailyGlobalStatisticsAsync(string sessionId, int slWaitTime) {
            this.GetDailyGlobalStatisticsAsync(sessionId, slWaitTime, null);
        }
        
        public void GetDailyGlobalStatisticsAsync(string sessionId, int slWaitTime, object userState) {
            if ((this.GetDailyGlobalStatisticsOperationCompleted == null)) {
                this.GetDailyGlobalStatisticsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDailyGlobalStatisticsOperationCompleted);
            }
            this.InvokeAsync("GetDailyGlobalStatistics", new object[] {
                        sessionId,
                        slWaitTime}, this.GetDailyGlobalStatisticsOperationCompleted, userState);
        }
        
        private void OnGetDailyGlobalStatisticsOperationCompleted(object arg) {
            if ((this.GetDailyGlobalStatisticsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDailyGlobalStatisticsCompleted(this, new GetDailyGlobalStatisticsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// GetUDTChannels and GetUDTSubjects share the same shape, session in and DataTable out,
        /// with separate callback fields and events.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetUDTChannels", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetUDTChannels(string sessionId) {
            object[] results = this.Invoke("GetUDTChannels", new object[] {
                        sessionId});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetUDTChannelsAsync(string sessionId) {
            this.GetUDTChannelsAsync(sessionId, null);
        }
        
        public void GetUDTChannelsAsync(string sessionId, object userState) {
            if ((this.GetUDTChannelsOperationCompleted == null)) {
                this.GetUDTChannelsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUDTChannelsOperationCompleted);
            }
            this.InvokeAsync("GetUDTChannels", new object[] {
                        sessionId}, this.GetUDTChannelsOperationCompleted, userState);
        }
        
        private void OnGetUDTChannelsOperationCompleted(object arg) {
            if ((this.GetUDTChannelsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUDTChannelsCompleted(this, new GetUDTChannelsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetUDTSubjects", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetUDTSubjects(string sessionId) {
            object[] results = this.Invoke("GetUDTSubjects", new object[] {
                        sessionId});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetUDTSubjectsAsync(string sessionId) {
            this.GetUDTSubjectsAsync(sessionId, null);
        }
        
        /// <summary>
        /// Uses its own GetUDTSubjectsOperationCompleted field, so it can run at the same time as
        /// GetUDTChannelsAsync without their completions crossing.
        /// </summary>
        public void GetUDTSubjectsAsync(string sessionId, object userState) {
            if ((this.GetUDTSubjectsOperationCompleted == null)) {
                this.GetUDTSubjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUDTSubjectsOperationCompleted);
            }
            this.InvokeAsync("GetUDTSubjects", new object[] {
                        sessionId}, this.GetUDTSubjectsOperationCompleted, userState);
        }
        
        private void OnGetUDTSubjectsOperationCompleted(object arg) {
            if ((this.GetUDTSubjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUDTSubjectsCompleted(this, new GetUDTSubjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the DataTable lookups, this returns ScreenRecordingSettings, which the serializer
        /// builds from the response elements using that type's public members.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetScreenRecordingSettings", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ScreenRecordingSettings GetScreenRecordingSettings(string sessionId) {
            object[] results = this.Invoke("GetScreenRecordingSettings", new object[] {
                        sessionId});
            return ((ScreenRecordingSettings)(results[0]));
        }
        
        public void GetScreenRecordingSettingsAsync(string sessionId) {
            this.GetScreenRecordingSettingsAsync(sessionId, null);
        }
        
        public void GetScreenRecordingSettingsAsync(string sessionId, object userState) {
            if ((this.GetScreenRecordingSettingsOperationCompleted == null)) {
                this.GetScreenRecordingSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScreenRecordingSettingsOperationCompleted);
            }
            this.InvokeAsync("GetScreenRecordingSettings", new object[] {
                        sessionId}, this.GetScreenRecordingSettingsOperationCompleted, userState);
        }
        
        private void OnGetScreenRecordingSettingsOperationCompleted(object arg) {
            if ((this.GetScreenRecordingSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetScreenRecordingSettingsCompleted(this, new GetScreenRecordingSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Registers a recording against a work item; recordingId is a Guid, and recordingTypeId
        /// and workitemTypeId are bytes, so values outside 0 to 255 cannot be passed without an
        /// explicit cast at the call site.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/RegisterRecording", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode RegisterRecording(string sessionId, System.Guid recordingId, byte recordingTypeId, string workitemId, byte workitemTypeId) {
            // recordingTypeId and workitemTypeId have the same byte type, so swapping them in this
            // array compiles and serializes but sends each value under the other's name.
            object[] results = this.Invoke("RegisterRecording", new object[] {
                        sessionId,
                        recordingId,
                        recordingTypeId,
                        workitemId,
                        workitemTypeId});
            return ((ErrorCode)(results[0]));
        }
        
        public void RegisterRecordingAsync(string sessionId, System.Guid recordingId, byte recordingTypeId, string workitemId, byte workitemTypeId) {
            this.RegisterRecordingAsync(sessionId, recordingId, recordingTypeId, workitemId, workitemTypeId, null);
        }
        
        /// <summary>
        /// userState lets a caller that registers several recordings at once match each
        /// RegisterRecordingCompleted event to its request, for example by passing the recording
        /// Guid as the state.
        /// </summary>
        public void RegisterRecordingAsync(string sessionId, System.Guid recordingId, byte recordingTypeId, string workitemId, byte workitemTypeId, object userState) {
            if ((this.RegisterRecordingOperationCompleted == null)) {
                this.RegisterRecordingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterRecordingOperationCompleted);
            }
            this.InvokeAsync("RegisterRecording", new object[] {
                        sessionId,
                        recordingId,
                        recordingTypeId,
                        workitemId,
                        workitemTypeId}, this.RegisterRecordingOperationCompleted, userState);
        }
        
        private void OnRegisterRecordingOperationCompleted(object arg) {
            if ((this.RegisterRecordingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterRecordingCompleted(this, new RegisterRecordingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Updates the screen recording identified by videoId; state is a raw byte whose values are
        /// defined by the service, not by any enum on this side.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/UpdateScreenRecordingState", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UpdateScreenRecordingState(string sessionId, System.Guid videoId, byte state) {
            object[] results = this.Invoke("UpdateScreenRecordingState", new object[] {
                        sessionId,
                        videoId,
                        state});
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Example: UpdateScreenRecordingStateAsync("s", id, 2) forwards to the four-argument
        /// overload with a null userState, and the byte 2 is sent unchanged.
        /// </summary>
        public void UpdateScreenRecordingStateAsync(string sessionId, System.Guid videoId, byte state) {
            this.UpdateScreenRecordingStateAsync(sessionId, videoId, state, null);
        }
        
        /// <summary>
        /// Dispatches under the UpdateScreenRecordingState name, so it depends on the synchronous
        /// method above keeping that exact name and parameter list.
        /// </summary>
        public void UpdateScreenRecordingStateAsync(string sessionId, System.Guid videoId, byte state, object userState) {
            if ((this.UpdateScreenRecordingStateOperationCompleted == null)) {
                this.UpdateScreenRecordingStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateScreenRecordingStateOperationCompleted);
            }
            this.InvokeAsync("UpdateScreenRecordingState", new object[] {
                        sessionId,
                        videoId,
                        state}, this.UpdateScreenRecordingStateOperationCompleted, userState);
        }
        
        private void OnUpdateScreenRecordingStateOperationCompleted(object arg) {
            if ((this.UpdateScreenRecordingStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateScreenRecordingStateCompleted(this, new UpdateScreenRecordingStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a plain byte rather than an ErrorCode or a table, so the status is a small
        /// integer whose values the service assigns.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetPasswordStatus", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte GetPasswordStatus(string sessionId) {
            object[] results = this.Invoke("GetPasswordStatus", new object[] {
                        sessionId});
            // Unboxing needs the exact boxed type; the serializer produces a byte because the
            // return type is byte, so this cast succeeds, whereas casting results[0] straight to
            // int would throw InvalidCastException.
            return ((byte)(results[0]));
        }
        
        public void GetPasswordStatusAsync(string sessionId) {
            this.GetPasswordStatusAsync(sessionId, null);
        }
        
        public void GetPasswordStatusAsync(string sessionId, object userState) {
            if ((this.GetPasswordStatusOperationCompleted == null)) {
                this.GetPasswordStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPasswordStatusOperationCompleted);
            }
            this.InvokeAsync("GetPasswordStatus", new object[] {
                        sessionId}, this.GetPasswordStatusOperationCompleted, userState);
        }
        
        private void OnGetPasswordStatusOperationCompleted(object arg) {
            if ((this.GetPasswordStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPasswordStatusCompleted(this, new GetPasswordStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Security settings arrive as a DataTable like the other lookups, so callers read their
        /// structure from its columns.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetSecuritySettings", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetSecuritySettings(string sessionId) {
            object[] results = this.Invoke("GetSecuritySettings", new object[] {
                        sessionId});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetSecuritySettingsAsync(string sessionId) {
            this.GetSecuritySettingsAsync(sessionId, null);
        }
        
        public void GetSecuritySettingsAsync(string sessionId, object userState) {
            if ((this.GetSecuritySettingsOperationCompleted == null)) {
                this.GetSecuritySettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSecuritySettingsOperationCompleted);
            }
            this.InvokeAsync("GetSecuritySettings", new object[] {
                        sessionId}, this.GetSecuritySettingsOperationCompleted, userState);
        }
        
        private void OnGetSecuritySettingsOperationCompleted(object arg) {
            if ((this.GetSecuritySettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSecuritySettingsCompleted(this, new GetSecuritySettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// errorCode is sent as an int, so a caller holding an ErrorCode value must cast it to int
        /// first; cultureName is passed through as given.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetErrorCodeDescriptionInfo", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCodeDescriptionInfo GetErrorCodeDescriptionInfo(string sessionId, int errorCode, string cultureName) {
            object[] results = this.Invoke("GetErrorCodeDescriptionInfo", new object[] {
                        sessionId,
                        errorCode,
                        cultureName});
            return ((ErrorCodeDescriptionInfo)(results[0]));
        }
        
        /// <summary>
        /// Example: GetErrorCodeDescriptionInfoAsync("s", 5, "en-US") reaches InvokeAsync with
        /// {"s", 5, "en-US"} and a null userState.
        /// </summary>
        public void GetErrorCodeDescriptionInfoAsync(string sessionId, int errorCode, string cultureName) {
            this.GetErrorCodeDescriptionInfoAsync(sessionId, errorCode, cultureName, null);
        }
        
        public void GetErrorCodeDescriptionInfoAsync(string sessionId, int errorCode, string cultureName, object userState) {
            if ((this.GetErrorCodeDescriptionInfoOperationCompleted == null)) {
                this.GetErrorCodeDescriptionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetErrorCodeDescriptionInfoOperationCompleted);
            }
            this.InvokeAsync("GetErrorCodeDescriptionInfo", new object[] {
                        sessionId,
                        errorCode,
                        cultureName}, this.GetErrorCodeDescriptionInfoOperationCompleted, userState);
        }
        
        private void OnGetErrorCodeDescriptionInfoOperationCompleted(object arg) {
            if ((this.GetErrorCodeDescriptionInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetErrorCodeDescriptionInfoCompleted(this, new GetErrorCodeDescriptionInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
            
        /// <summary>
        /// Fetches email composition settings for a single queue; because queueId scopes the
        /// request, covering several queues takes one call per queue.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetEmailCompositionSettings", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetEmailCompositionSettings(string sessionId, int queueId) {
            object[] results = this.Invoke("GetEmailCompositionSettings", new object[] {
                        sessionId,
                        queueId});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetEmailCompositionSettingsAsync(string sessionId, int queueId) {
            this.GetEmailCompositionSettingsAsync(sessionId, queueId, null);
        }
        
        /// <summary>
        /// The callback field is shared by all GetEmailCompositionSettings calls, so results for
        /// different queues can be told apart only through userState, for example by passing the
        /// queueId as the state.
        /// </summary>
        public void GetEmailCompositionSettingsAsync(string sessionId, int queueId, object userState) {
            if ((this.GetEmailCompositionSettingsOperationCompleted == null)) {
                this.GetEmailCompositionSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEmailCompositionSettingsOperationCompleted);
            }
            this.InvokeAsync("GetEmailCompositionSettings", new object[] {
                        sessionId,
                        queueId}, this.GetEmailCompositionSettingsOperationCompleted, userState);
        }
        
        private void OnGetEmailCompositionSettingsOperationCompleted(object arg) {
            if ((this.GetEmailCompositionSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEmailCompositionSettingsCompleted(this, new GetEmailCompositionSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Returns a whole DataSet rather than a single DataTable, so the response can hold several
        /// tables, which the serializer rebuilds from the schema it carries.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetCRMConnectorSettings", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetCRMConnectorSettings(string sessionId) {
            object[] results = this.Invoke("GetCRMConnectorSettings", new object[] {
                        sessionId});
            // Same reference cast as the DataTable lookups: a missing result gives null here
            // rather than an exception.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the two-argument GetCRMConnectorSettingsAsync with a null userState, so
        /// completions of overlapping calls all carry the same state.
        /// </summary>
        public void GetCRMConnectorSettingsAsync(string sessionId) {
            this.GetCRMConnectorSettingsAsync(sessionId, null);
        }
    }
}
