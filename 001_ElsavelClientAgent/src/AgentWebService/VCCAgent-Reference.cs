/*
 * Exposes a remote SOAP web service to the rest of the client as ordinary methods, with each
 * operation in two forms: a blocking call and an event-based asynchronous call. A blocking method
 * packs its arguments into an object array in parameter order and passes that array, with the
 * operation name, to the inherited Invoke. Invoke builds a document/literal request, sends it over
 * HTTP and returns the decoded reply; only element zero of that reply is cast and returned. An
 * asynchronous method first makes sure a SendOrPostCallback for its operation is cached in a
 * field, then starts InvokeAsync. When the reply arrives, the matching private
 * On...OperationCompleted handler turns the base class's InvokeCompletedEventArgs into a typed
 * event-args object and raises that operation's Completed event. Apart from those cached delegates
 * no state is held between calls, and the class does not enforce any order among the operations.
 */
namespace Elsavel.Client.Agent.AgentWebService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VCCAgent : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The attribute gives the SOAPAction value and the request and response namespaces.
        /// Literal use with wrapped parameters puts one element named after the operation into the
        /// SOAP body, with one child per parameter named after that parameter. Renaming sessionId
        /// or cti therefore changes the XML the server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetScreenPopInfoForOutboundPhoneCall", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ScreenPopInfo GetScreenPopInfoForOutboundPhoneCall(string sessionId, CallTrackingInformation cti) {
            // Invoke finds this method's SOAP metadata by this string, so the string must equal
            // the C# method name exactly. The array must follow the parameter order, because
            // values are matched to parameters by position. A SOAP fault from the server is thrown
            // here as SoapException, and an HTTP or network failure as WebException; both reach
            // the caller unchanged.
            object[] results = this.Invoke("GetScreenPopInfoForOutboundPhoneCall", new object[] {
                        sessionId,
                        cti});
            // The decoded reply is an object array holding the single return value at index zero;
            // the cast throws InvalidCastException if that element is of some other type.
            return ((ScreenPopInfo)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState, so a completion handler cannot tell calls started through this
        /// overload apart by their state object.
        /// </summary>
        public void GetScreenPopInfoForOutboundPhoneCallAsync(string sessionId, CallTrackingInformation cti) {
            this.GetScreenPopInfoForOutboundPhoneCallAsync(sessionId, cti, null);
        }
        
        public void GetScreenPopInfoForOutboundPhoneCallAsync(string sessionId, CallTrackingInformation cti, object userState) {
            // The delegate is built on the first asynchronous call of this operation and kept in
            // the field, so every later call reuses the same callback instead of allocating a new
            // one.
            if ((this.GetScreenPopInfoForOutboundPhoneCallOperationCompleted == null)) {
                this.GetScreenPopInfoForOutboundPhoneCallOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScreenPopInfoForOutboundPhoneCallOperationCompleted);
            }
            // InvokeAsync returns as soon as the request is started. The reply is posted to the
            // cached callback through the synchronization context current at this point, so a call
            // begun on a UI thread completes back on that thread. userState travels unchanged to
            // the completed event.
            this.InvokeAsync("GetScreenPopInfoForOutboundPhoneCall", new object[] {
                        sessionId,
                        cti}, this.GetScreenPopInfoForOutboundPhoneCallOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the outcome of each asynchronous GetScreenPopInfoForOutboundPhoneCall call,
        /// whether it succeeded, failed or was cancelled, as an InvokeCompletedEventArgs typed as
        /// object.
        /// </summary>
        private void OnGetScreenPopInfoForOutboundPhoneCallOperationCompleted(object arg) {
            // With no subscriber, the reply and any error are discarded without trace. A caller
            // must therefore attach to GetScreenPopInfoForOutboundPhoneCallCompleted before the
            // reply can arrive, which in practice means before calling the Async method.
            if ((this.GetScreenPopInfoForOutboundPhoneCallCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is passed on unchanged, together with Error, Cancelled
                // and UserState; picking the ScreenPopInfo out of the array is left to the typed
                // event-args class.
                this.GetScreenPopInfoForOutboundPhoneCallCompleted(this, new GetScreenPopInfoForOutboundPhoneCallCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses the same binding as the other operations; here the request carries three children,
        /// sessionId, mailId and cti, and the server's reply is read back as an ErrorCode.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/UpdateAssignedMailTrackingInformation", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UpdateAssignedMailTrackingInformation(string sessionId, string mailId, CallTrackingInformation cti) {
            // sessionId and mailId are both strings, so swapping them in this array still compiles
            // but sends each value under the other's element name.
            object[] results = this.Invoke("UpdateAssignedMailTrackingInformation", new object[] {
                        sessionId,
                        mailId,
                        cti});
            // The ErrorCode is returned exactly as received. Nothing here inspects it, so deciding
            // which codes mean failure is up to the caller.
            return ((ErrorCode)(results[0]));
        }
        
        public void UpdateAssignedMailTrackingInformationAsync(string sessionId, string mailId, CallTrackingInformation cti) {
            // Delegates to the four-argument overload with a null userState, which is also the
            // state the completed event will report.
            this.UpdateAssignedMailTrackingInformationAsync(sessionId, mailId, cti, null);
        }
        
        public void UpdateAssignedMailTrackingInformationAsync(string sessionId, string mailId, CallTrackingInformation cti, object userState) {
            // Each operation has its own callback field, so completions of different operations
            // never share a handler even when several run at once.
            if ((this.UpdateAssignedMailTrackingInformationOperationCompleted == null)) {
                this.UpdateAssignedMailTrackingInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAssignedMailTrackingInformationOperationCompleted);
            }
            // The argument order here must match the blocking
            // UpdateAssignedMailTrackingInformation call, since both reach the same operation
            // metadata through the same name string.
            this.InvokeAsync("UpdateAssignedMailTrackingInformation", new object[] {
                        sessionId,
                        mailId,
                        cti}, this.UpdateAssignedMailTrackingInformationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the base completion args in
        /// UpdateAssignedMailTrackingInformationCompletedEventArgs, so subscribers read the
        /// ErrorCode through a typed object instead of indexing Results themselves.
        /// </summary>
        private void OnUpdateAssignedMailTrackingInformationOperationCompleted(object arg) {
            // Skipped entirely when no handler is attached; in that case an error raised by the
            // server during this call is never surfaced.
            if ((this.UpdateAssignedMailTrackingInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAssignedMailTrackingInformationCompleted(this, new UpdateAssignedMailTrackingInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The DataTable parameter is serialized through its own XML support. That support writes
        /// the table's schema along with its rows, so the server receives both structure and data
        /// inside one element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/UpdateTimeTrackingInformation", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UpdateTimeTrackingInformation(string sessionId, System.Data.DataTable data) {
            // A DataTable without a TableName cannot be written as XML, so passing such a table
            // makes this call throw during serialization instead of reaching the server.
            object[] results = this.Invoke("UpdateTimeTrackingInformation", new object[] {
                        sessionId,
                        data});
            // A single ErrorCode comes back for the whole table; this method offers no per-row
            // result.
            return ((ErrorCode)(results[0]));
        }
        
        public void UpdateTimeTrackingInformationAsync(string sessionId, System.Data.DataTable data) {
            // Forwards with a null userState.
            this.UpdateTimeTrackingInformationAsync(sessionId, data, null);
        }
        
        public void UpdateTimeTrackingInformationAsync(string sessionId, System.Data.DataTable data, object userState) {
            // Cached on first use. If two threads start this operation at the same moment, each
            // may build a delegate; either works, because both point to the same handler method.
            if ((this.UpdateTimeTrackingInformationOperationCompleted == null)) {
                this.UpdateTimeTrackingInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateTimeTrackingInformationOperationCompleted);
            }
            // The array holds a reference to the caller's DataTable, not a copy of it.
            this.InvokeAsync("UpdateTimeTrackingInformation", new object[] {
                        sessionId,
                        data}, this.UpdateTimeTrackingInformationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateTimeTrackingInformationCompleted with the outcome of an asynchronous
        /// time-tracking upload.
        /// </summary>
        private void OnUpdateTimeTrackingInformationOperationCompleted(object arg) {
            if ((this.UpdateTimeTrackingInformationCompleted != null)) {
                // The base class hands over an InvokeCompletedEventArgs typed as object; this cast
                // recovers its Results, Error, Cancelled and UserState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateTimeTrackingInformationCompleted(this, new UpdateTimeTrackingInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The inbound and outbound disposition updates have the same parameter list and differ
        /// only in operation name. The name strings in the attribute, Invoke and InvokeAsync alone
        /// therefore decide which server operation receives the update.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/UpdateInboundCallDisposition", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UpdateInboundCallDisposition(string sessionId, string callId, ItemDispositionInformation idi) {
            // Sent in the order sessionId, callId, idi, matching the parameter list the wrapped
            // request is built from.
            object[] results = this.Invoke("UpdateInboundCallDisposition", new object[] {
                        sessionId,
                        callId,
                        idi});
            // Returns the server's ErrorCode without interpreting it.
            return ((ErrorCode)(results[0]));
        }
        
        public void UpdateInboundCallDispositionAsync(string sessionId, string callId, ItemDispositionInformation idi) {
            // Null userState overload of the inbound disposition update.
            this.UpdateInboundCallDispositionAsync(sessionId, callId, idi, null);
        }
        
        public void UpdateInboundCallDispositionAsync(string sessionId, string callId, ItemDispositionInformation idi, object userState) {
            // Lazily creates the one callback shared by every asynchronous inbound disposition
            // update on this proxy instance.
            if ((this.UpdateInboundCallDispositionOperationCompleted == null)) {
                this.UpdateInboundCallDispositionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInboundCallDispositionOperationCompleted);
            }
            // The operation name here must stay identical to the one used by the blocking
            // UpdateInboundCallDisposition, or the asynchronous call would be routed to different
            // metadata.
            this.InvokeAsync("UpdateInboundCallDisposition", new object[] {
                        sessionId,
                        callId,
                        idi}, this.UpdateInboundCallDispositionOperationCompleted, userState);
        }
        
        private void OnUpdateInboundCallDispositionOperationCompleted(object arg) {
            // Nothing happens for a completed call if UpdateInboundCallDispositionCompleted has no
            // subscriber.
            if ((this.UpdateInboundCallDispositionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args carry the raw Results array plus error, cancellation flag and the
                // userState given when the call started.
                this.UpdateInboundCallDispositionCompleted(this, new UpdateInboundCallDispositionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Shares its shape with UpdateInboundCallDisposition. Copying code between the two means
        /// changing the operation name at every place it appears: the attribute, Invoke,
        /// InvokeAsync and the event wiring.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/UpdateOutboundCallDisposition", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UpdateOutboundCallDisposition(string sessionId, string callId, ItemDispositionInformation idi) {
            // The same three values in the same order as the inbound variant; only the operation
            // name differs.
            object[] results = this.Invoke("UpdateOutboundCallDisposition", new object[] {
                        sessionId,
                        callId,
                        idi});
            // ErrorCode passed straight back to the caller.
            return ((ErrorCode)(results[0]));
        }
        
        public void UpdateOutboundCallDispositionAsync(string sessionId, string callId, ItemDispositionInformation idi) {
            // Forwards with a null userState.
            this.UpdateOutboundCallDispositionAsync(sessionId, callId, idi, null);
        }
        
        public void UpdateOutboundCallDispositionAsync(string sessionId, string callId, ItemDispositionInformation idi, object userState) {
            // Builds the outbound disposition callback once per proxy instance.
            if ((this.UpdateOutboundCallDispositionOperationCompleted == null)) {
                this.UpdateOutboundCallDispositionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateOutboundCallDispositionOperationCompleted);
            }
            // Starts the request and returns at once; the result arrives later through
            // UpdateOutboundCallDispositionCompleted.
            this.InvokeAsync("UpdateOutboundCallDisposition", new object[] {
                        sessionId,
                        callId,
                        idi}, this.UpdateOutboundCallDispositionOperationCompleted, userState);
        }
        
        private void OnUpdateOutboundCallDispositionOperationCompleted(object arg) {
            // No subscriber means the result of this asynchronous call is lost.
            if ((this.UpdateOutboundCallDispositionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the event on the context captured when the call began, with the reply,
                // error, cancellation flag and userState.
                this.UpdateOutboundCallDispositionCompleted(this, new UpdateOutboundCallDispositionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns an ItemDispositionInformation, the same type UpdateInboundMailDisposition sends.
        /// A caller can therefore read a disposition, change it and send it back with that method.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetInboundMailDisposition", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ItemDispositionInformation GetInboundMailDisposition(string sessionId, string mailId) {
            // Only the two identifiers are sent; nothing on this side checks that either is
            // non-empty before the request goes out.
            object[] results = this.Invoke("GetInboundMailDisposition", new object[] {
                        sessionId,
                        mailId});
            // The decoded disposition object is taken from element zero of the reply.
            return ((ItemDispositionInformation)(results[0]));
        }
        
        public void GetInboundMailDispositionAsync(string sessionId, string mailId) {
            // Forwards with a null userState.
            this.GetInboundMailDispositionAsync(sessionId, mailId, null);
        }
        
        public void GetInboundMailDispositionAsync(string sessionId, string mailId, object userState) {
            // The read operation keeps its own callback field, separate from the update
            // operation's.
            if ((this.GetInboundMailDispositionOperationCompleted == null)) {
                this.GetInboundMailDispositionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInboundMailDispositionOperationCompleted);
            }
            // The same two identifiers as the blocking form, in the same order.
            this.InvokeAsync("GetInboundMailDisposition", new object[] {
                        sessionId,
                        mailId}, this.GetInboundMailDispositionOperationCompleted, userState);
        }
        
        private void OnGetInboundMailDispositionOperationCompleted(object arg) {
            // Ignored when GetInboundMailDispositionCompleted has no handlers.
            if ((this.GetInboundMailDispositionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the reply array, from which the typed args expose the disposition,
                // together with error and cancellation details.
                this.GetInboundMailDispositionCompleted(this, new GetInboundMailDispositionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The write counterpart of GetInboundMailDisposition: it sends a disposition for a mail
        /// item and receives an ErrorCode.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/UpdateInboundMailDisposition", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UpdateInboundMailDisposition(string sessionId, string mailId, ItemDispositionInformation idi) {
            // The order sessionId, mailId, idi matches the parameter list and so the element order
            // in the wrapped request.
            object[] results = this.Invoke("UpdateInboundMailDisposition", new object[] {
                        sessionId,
                        mailId,
                        idi});
            // The caller gets the raw ErrorCode and must interpret it.
            return ((ErrorCode)(results[0]));
        }
        
        public void UpdateInboundMailDispositionAsync(string sessionId, string mailId, ItemDispositionInformation idi) {
            // Null userState overload.
            this.UpdateInboundMailDispositionAsync(sessionId, mailId, idi, null);
        }
        
        public void UpdateInboundMailDispositionAsync(string sessionId, string mailId, ItemDispositionInformation idi, object userState) {
            // The callback is created only the first time this operation runs asynchronously.
            if ((this.UpdateInboundMailDispositionOperationCompleted == null)) {
                this.UpdateInboundMailDispositionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInboundMailDispositionOperationCompleted);
            }
            // Starts the asynchronous request with the same argument order as the blocking call.
            this.InvokeAsync("UpdateInboundMailDisposition", new object[] {
                        sessionId,
                        mailId,
                        idi}, this.UpdateInboundMailDispositionOperationCompleted, userState);
        }
        
        private void OnUpdateInboundMailDispositionOperationCompleted(object arg) {
            // Without a subscriber, the result is dropped.
            if ((this.UpdateInboundMailDispositionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Converts the completion into UpdateInboundMailDispositionCompletedEventArgs.
                this.UpdateInboundMailDispositionCompleted(this, new UpdateInboundMailDispositionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes five parameters, including the CallTransferMode enum and an int timeOut. The enum
        /// is written into the XML as the member's name, not its numeric value, so the server must
        /// recognise every member name the client can send.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ForwardInboundCallToThirdParty", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ForwardInboundCallToThirdParty(string sessionId, string callId, string destPhoneNumber, CallTransferMode callTransferMode, int timeOut) {
            // The timeOut value is only data for the server. How long this HTTP request itself may
            // wait is governed separately by the proxy's inherited Timeout property.
            object[] results = this.Invoke("ForwardInboundCallToThirdParty", new object[] {
                        sessionId,
                        callId,
                        destPhoneNumber,
                        callTransferMode,
                        timeOut});
            // Returns the ErrorCode reported for the forwarding request.
            return ((ErrorCode)(results[0]));
        }
        
        public void ForwardInboundCallToThirdPartyAsync(string sessionId, string callId, string destPhoneNumber, CallTransferMode callTransferMode, int timeOut) {
            // Forwards all five arguments plus a null userState.
            this.ForwardInboundCallToThirdPartyAsync(sessionId, callId, destPhoneNumber, callTransferMode, timeOut, null);
        }
        
        public void ForwardInboundCallToThirdPartyAsync(string sessionId, string callId, string destPhoneNumber, CallTransferMode callTransferMode, int timeOut, object userState) {
            // Lazily creates the callback for inbound call forwarding.
            if ((this.ForwardInboundCallToThirdPartyOperationCompleted == null)) {
                this.ForwardInboundCallToThirdPartyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForwardInboundCallToThirdPartyOperationCompleted);
            }
            // The five values must stay in the same order as in the blocking call: session, call,
            // destination number, transfer mode, timeout.
            this.InvokeAsync("ForwardInboundCallToThirdParty", new object[] {
                        sessionId,
                        callId,
                        destPhoneNumber,
                        callTransferMode,
                        timeOut}, this.ForwardInboundCallToThirdPartyOperationCompleted, userState);
        }
        
        private void OnForwardInboundCallToThirdPartyOperationCompleted(object arg) {
            // Completion is silently ignored when nobody subscribes to
            // ForwardInboundCallToThirdPartyCompleted.
            if ((this.ForwardInboundCallToThirdPartyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the typed event carrying the result array, any error, the cancellation
                // flag and the userState.
                this.ForwardInboundCallToThirdPartyCompleted(this, new ForwardInboundCallToThirdPartyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Mirrors ForwardInboundCallToThirdParty but names the call by dialoutId, so the second
        /// request element is dialoutId rather than callId.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ForwardOutboundCallToThirdParty", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ForwardOutboundCallToThirdParty(string sessionId, string dialoutId, string destPhoneNumber, CallTransferMode callTransferMode, int timeOut) {
            // dialoutId takes the second position in the array, matching its position in the
            // signature.
            object[] results = this.Invoke("ForwardOutboundCallToThirdParty", new object[] {
                        sessionId,
                        dialoutId,
                        destPhoneNumber,
                        callTransferMode,
                        timeOut});
            // ErrorCode for the outbound forwarding attempt, returned uninterpreted.
            return ((ErrorCode)(results[0]));
        }
        
        public void ForwardOutboundCallToThirdPartyAsync(string sessionId, string dialoutId, string destPhoneNumber, CallTransferMode callTransferMode, int timeOut) {
            // Null userState overload for outbound forwarding.
            this.ForwardOutboundCallToThirdPartyAsync(sessionId, dialoutId, destPhoneNumber, callTransferMode, timeOut, null);
        }
        
        public void ForwardOutboundCallToThirdPartyAsync(string sessionId, string dialoutId, string destPhoneNumber, CallTransferMode callTransferMode, int timeOut, object userState) {
            // Separate cached callback, so outbound and inbound forward completions raise
            // different events.
            if ((this.ForwardOutboundCallToThirdPartyOperationCompleted == null)) {
                this.ForwardOutboundCallToThirdPartyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForwardOutboundCallToThirdPartyOperationCompleted);
            }
            // Starts the outbound forward request; the result comes through
            // ForwardOutboundCallToThirdPartyCompleted.
            this.InvokeAsync("ForwardOutboundCallToThirdParty", new object[] {
                        sessionId,
                        dialoutId,
                        destPhoneNumber,
                        callTransferMode,
                        timeOut}, this.ForwardOutboundCallToThirdPartyOperationCompleted, userState);
        }
        
        private void OnForwardOutboundCallToThirdPartyOperationCompleted(object arg) {
            // Skipped when no handler is attached.
            if ((this.ForwardOutboundCallToThirdPartyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the raw completion data to
                // ForwardOutboundCallToThirdPartyCompletedEventArgs.
                this.ForwardOutboundCallToThirdPartyCompleted(this, new ForwardOutboundCallToThirdPartyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The only operation here keyed by clientId rather than a session or device id; the reply
        /// is an array of NameValuePair.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetBrandingOptions", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NameValuePair[] GetBrandingOptions(string clientId) {
            // A single-element argument array, since the operation has one parameter.
            object[] results = this.Invoke("GetBrandingOptions", new object[] {
                        clientId});
            // The cast covers the whole array at once; no per-element conversion happens here.
            return ((NameValuePair[])(results[0]));
        }
        
        public void GetBrandingOptionsAsync(string clientId) {
            // Forwards with a null userState.
            this.GetBrandingOptionsAsync(clientId, null);
        }
        
        public void GetBrandingOptionsAsync(string clientId, object userState) {
            // Caches the branding-options callback on first use.
            if ((this.GetBrandingOptionsOperationCompleted == null)) {
                this.GetBrandingOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBrandingOptionsOperationCompleted);
            }
            // Sends only clientId, as in the blocking call.
            this.InvokeAsync("GetBrandingOptions", new object[] {
                        clientId}, this.GetBrandingOptionsOperationCompleted, userState);
        }
        
        private void OnGetBrandingOptionsOperationCompleted(object arg) {
            // No subscriber means the branding options fetched asynchronously are discarded.
            if ((this.GetBrandingOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args expose the NameValuePair array from Results.
                this.GetBrandingOptionsCompleted(this, new GetBrandingOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// queueId is an int and is sent as an integer element next to sessionId.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetVoiceQueueSettings", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public VoiceQueueSettings GetVoiceQueueSettings(string sessionId, int queueId) {
            // The order is sessionId, then queueId.
            object[] results = this.Invoke("GetVoiceQueueSettings", new object[] {
                        sessionId,
                        queueId});
            // Element zero of the reply is cast to VoiceQueueSettings.
            return ((VoiceQueueSettings)(results[0]));
        }
        
        public void GetVoiceQueueSettingsAsync(string sessionId, int queueId) {
            // Null userState overload.
            this.GetVoiceQueueSettingsAsync(sessionId, queueId, null);
        }
        
        public void GetVoiceQueueSettingsAsync(string sessionId, int queueId, object userState) {
            // Callback for queue-settings requests, created once.
            if ((this.GetVoiceQueueSettingsOperationCompleted == null)) {
                this.GetVoiceQueueSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVoiceQueueSettingsOperationCompleted);
            }
            // Starts the queue-settings request asynchronously.
            this.InvokeAsync("GetVoiceQueueSettings", new object[] {
                        sessionId,
                        queueId}, this.GetVoiceQueueSettingsOperationCompleted, userState);
        }
        
        private void OnGetVoiceQueueSettingsOperationCompleted(object arg) {
            // Ignored without subscribers.
            if ((this.GetVoiceQueueSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises GetVoiceQueueSettingsCompleted with the result array and completion
                // details.
                this.GetVoiceQueueSettingsCompleted(this, new GetVoiceQueueSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Like OpenSessionForNonIMUser, this operation takes no session id and returns an
        /// OpenSessionResponse. Every other operation in this class except GetBrandingOptions takes
        /// sessionId as its first argument.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/OpenSessionForIMUser", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OpenSessionResponse OpenSessionForIMUser(string deviceId, string media, string stsToken, string phoneExt, bool takeOverPhoneExt, string productVersion) {
            // Six arguments in signature order; takeOverPhoneExt is written as an XML boolean.
            object[] results = this.Invoke("OpenSessionForIMUser", new object[] {
                        deviceId,
                        media,
                        stsToken,
                        phoneExt,
                        takeOverPhoneExt,
                        productVersion});
            // The decoded OpenSessionResponse is returned as is; nothing from it is stored in the
            // proxy.
            return ((OpenSessionResponse)(results[0]));
        }
        
        public void OpenSessionForIMUserAsync(string deviceId, string media, string stsToken, string phoneExt, bool takeOverPhoneExt, string productVersion) {
            // Forwards all six arguments with a null userState.
            this.OpenSessionForIMUserAsync(deviceId, media, stsToken, phoneExt, takeOverPhoneExt, productVersion, null);
        }
        
        public void OpenSessionForIMUserAsync(string deviceId, string media, string stsToken, string phoneExt, bool takeOverPhoneExt, string productVersion, object userState) {
            // Caches the callback for this session-opening variant.
            if ((this.OpenSessionForIMUserOperationCompleted == null)) {
                this.OpenSessionForIMUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOpenSessionForIMUserOperationCompleted);
            }
            // Same six values in the same order as the blocking form.
            this.InvokeAsync("OpenSessionForIMUser", new object[] {
                        deviceId,
                        media,
                        stsToken,
                        phoneExt,
                        takeOverPhoneExt,
                        productVersion}, this.OpenSessionForIMUserOperationCompleted, userState);
        }
        
        private void OnOpenSessionForIMUserOperationCompleted(object arg) {
            // A failed asynchronous session open is only visible to a subscriber of
            // OpenSessionForIMUserCompleted.
            if ((this.OpenSessionForIMUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in OpenSessionForIMUserCompletedEventArgs.
                this.OpenSessionForIMUserCompleted(this, new OpenSessionForIMUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Has the same argument list as OpenSessionForIMUser, except the credential parameter is
        /// named token. Its request element is therefore token rather than stsToken.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/OpenSessionForNonIMUser", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OpenSessionResponse OpenSessionForNonIMUser(string deviceId, string media, string token, string phoneExt, bool takeOverPhoneExt, string productVersion) {
            // token takes the third position, where stsToken sits in the other session-opening
            // call.
            object[] results = this.Invoke("OpenSessionForNonIMUser", new object[] {
                        deviceId,
                        media,
                        token,
                        phoneExt,
                        takeOverPhoneExt,
                        productVersion});
            // Returns the OpenSessionResponse unchanged.
            return ((OpenSessionResponse)(results[0]));
        }
        
        public void OpenSessionForNonIMUserAsync(string deviceId, string media, string token, string phoneExt, bool takeOverPhoneExt, string productVersion) {
            // Null userState overload.
            this.OpenSessionForNonIMUserAsync(deviceId, media, token, phoneExt, takeOverPhoneExt, productVersion, null);
        }
        
        public void OpenSessionForNonIMUserAsync(string deviceId, string media, string token, string phoneExt, bool takeOverPhoneExt, string productVersion, object userState) {
            // Separate callback field from the IM variant, so their completions raise different
            // events.
            if ((this.OpenSessionForNonIMUserOperationCompleted == null)) {
                this.OpenSessionForNonIMUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOpenSessionForNonIMUserOperationCompleted);
            }
            // Starts the asynchronous request with the same ordered arguments as the blocking
            // call.
            this.InvokeAsync("OpenSessionForNonIMUser", new object[] {
                        deviceId,
                        media,
                        token,
                        phoneExt,
                        takeOverPhoneExt,
                        productVersion}, this.OpenSessionForNonIMUserOperationCompleted, userState);
        }
        
        private void OnOpenSessionForNonIMUserOperationCompleted(object arg) {
            // Dropped if no handler is attached.
            if ((this.OpenSessionForNonIMUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises OpenSessionForNonIMUserCompleted with the result and completion details.
                this.OpenSessionForNonIMUserCompleted(this, new OpenSessionForNonIMUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Needs only the session id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetDailySessionStatisticsEx", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DailySessionStatsInfo GetDailySessionStatisticsEx(string sessionId) {
            // A one-element argument array.
            object[] results = this.Invoke("GetDailySessionStatisticsEx", new object[] {
                        sessionId});
            // Casts element zero to DailySessionStatsInfo.
            return ((DailySessionStatsInfo)(results[0]));
        }
        
        public void GetDailySessionStatisticsExAsync(string sessionId) {
            // Forwards with a null userState.
            this.GetDailySessionStatisticsExAsync(sessionId, null);
        }
        
        public void GetDailySessionStatisticsExAsync(string sessionId, object userState) {
            // Created on first asynchronous use and reused afterwards.
            if ((this.GetDailySessionStatisticsExOperationCompleted == null)) {
                this.GetDailySessionStatisticsExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDailySessionStatisticsExOperationCompleted);
            }
            // Starts the statistics request.
            this.InvokeAsync("GetDailySessionStatisticsEx", new object[] {
                        sessionId}, this.GetDailySessionStatisticsExOperationCompleted, userState);
        }
        
        private void OnGetDailySessionStatisticsExOperationCompleted(object arg) {
            // Ignored without subscribers.
            if ((this.GetDailySessionStatisticsExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the typed completion event.
                this.GetDailySessionStatisticsExCompleted(this, new GetDailySessionStatisticsExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// slWaitTime is an int passed to the server along with the session id; no range check is
        /// made on this side.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetDailyGlobalStatisticsEx", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DailyGlobalStatsInfo GetDailyGlobalStatisticsEx(string sessionId, int slWaitTime) {
            // The order is sessionId, then slWaitTime.
            object[] results = this.Invoke("GetDailyGlobalStatisticsEx", new object[] {
                        sessionId,
                        slWaitTime});
            // Casts element zero to DailyGlobalStatsInfo.
            return ((DailyGlobalStatsInfo)(results[0]));
        }
        
        public void GetDailyGlobalStatisticsExAsync(string sessionId, int slWaitTime) {
            // Null userState overload.
            this.GetDailyGlobalStatisticsExAsync(sessionId, slWaitTime, null);
        }
        
        public void GetDailyGlobalStatisticsExAsync(string sessionId, int slWaitTime, object userState) {
            // Caches the global-statistics callback.
            if ((this.GetDailyGlobalStatisticsExOperationCompleted == null)) {
                this.GetDailyGlobalStatisticsExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDailyGlobalStatisticsExOperationCompleted);
            }
            // Same two arguments in the same order as the blocking call.
            this.InvokeAsync("GetDailyGlobalStatisticsEx", new object[] {
                        sessionId,
                        slWaitTime}, this.GetDailyGlobalStatisticsExOperationCompleted, userState);
        }
        
        private void OnGetDailyGlobalStatisticsExOperationCompleted(object arg) {
            // Completion is ignored when GetDailyGlobalStatisticsExCompleted has no handlers.
            if ((this.GetDailyGlobalStatisticsExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the reply array and completion details on.
                this.GetDailyGlobalStatisticsExCompleted(this, new GetDailyGlobalStatisticsExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The reply is a DataTable, rebuilt on this side from the schema and rows contained in the
        /// response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetQueuesDirectoryEx", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetQueuesDirectoryEx(string sessionId) {
            // Only the session id is sent.
            object[] results = this.Invoke("GetQueuesDirectoryEx", new object[] {
                        sessionId});
            // Element zero is cast to DataTable; its columns are whatever the reply's schema
            // defines.
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetQueuesDirectoryExAsync(string sessionId) {
            // Forwards with a null userState.
            this.GetQueuesDirectoryExAsync(sessionId, null);
        }
        
        public void GetQueuesDirectoryExAsync(string sessionId, object userState) {
            // Lazily creates the queue-directory callback.
            if ((this.GetQueuesDirectoryExOperationCompleted == null)) {
                this.GetQueuesDirectoryExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQueuesDirectoryExOperationCompleted);
            }
            // Starts the directory request asynchronously.
            this.InvokeAsync("GetQueuesDirectoryEx", new object[] {
                        sessionId}, this.GetQueuesDirectoryExOperationCompleted, userState);
        }
        
        private void OnGetQueuesDirectoryExOperationCompleted(object arg) {
            // Dropped without subscribers.
            if ((this.GetQueuesDirectoryExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises GetQueuesDirectoryExCompleted.
                this.GetQueuesDirectoryExCompleted(this, new GetQueuesDirectoryExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns the participants as an array of ChatParticipantInfo for the chat identified by
        /// chatSessionId.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetChatSessionParticipants", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ChatParticipantInfo[] GetChatSessionParticipants(string sessionId, string chatSessionId) {
            // sessionId first, chatSessionId second; both are strings, so their order matters.
            object[] results = this.Invoke("GetChatSessionParticipants", new object[] {
                        sessionId,
                        chatSessionId});
            // The whole decoded array is cast at once.
            return ((ChatParticipantInfo[])(results[0]));
        }
        
        public void GetChatSessionParticipantsAsync(string sessionId, string chatSessionId) {
            // Forwards with a null userState.
            this.GetChatSessionParticipantsAsync(sessionId, chatSessionId, null);
        }
        
        public void GetChatSessionParticipantsAsync(string sessionId, string chatSessionId, object userState) {
            // Caches the callback that will receive completions for this operation.
            if ((this.GetChatSessionParticipantsOperationCompleted == null)) {
                this.GetChatSessionParticipantsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetChatSessionParticipantsOperationCompleted);
            }
            // Starts the request and returns at once; the reply is delivered to the cached
            // callback.
            this.InvokeAsync("GetChatSessionParticipants", new object[] {
                        sessionId,
                        chatSessionId}, this.GetChatSessionParticipantsOperationCompleted, userState);
        }
    }
}
