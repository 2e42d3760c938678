/*
 * Exposes operations of a SOAP web service as typed methods on a client proxy: a global phone
 * book, in-call status and availability, activities, caller data, dialing out, broadcast text and
 * chat sessions. Each operation has a blocking method that passes its arguments to Invoke and
 * casts the first element of the returned array. Each also has Async overloads that start the same
 * request through InvokeAsync and return at once. When an asynchronous call finishes, a private
 * handler wraps the framework's InvokeCompletedEventArgs in an operation-specific args type and
 * raises the matching Completed event, using a callback delegate cached per operation on first
 * use.
 */
namespace Elsavel.Client.Agent.AgentWebService {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Data;
    
    
    public partial class VCCAgent : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The attribute drives serialization. The first string is sent as the SOAPAction header.
        /// Literal with Wrapped means the arguments travel as child elements of one request element
        /// named after the operation in the given namespace, and the reply is read the same way.
        /// These strings must match the service's contract exactly, or request and reply will not
        /// line up.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetGlobalPhoneBook", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GlobalPhoneBookEntry[] GetGlobalPhoneBook(string sessionId) {
            // Invoke finds this method by the name passed here, reads its attribute and serializes
            // the array entries against the method's parameters in order, then blocks until the
            // reply arrives. The string must therefore stay equal to the C# method name. A SOAP
            // fault from the service surfaces as a SoapException thrown from this call.
            object[] results = this.Invoke("GetGlobalPhoneBook", new object[] {
                        sessionId});
            // results[0] holds the deserialized return value. XmlSerializer yields null when the
            // reply has no array element and an empty array when the element is present but empty,
            // so callers should handle both before iterating.
            return ((GlobalPhoneBookEntry[])(results[0]));
        }

        /// <summary>
        /// Passes a null userState, so the Completed event cannot tell this call apart from other
        /// pending calls of the same operation.
        /// </summary>
        public void GetGlobalPhoneBookAsync(string sessionId) {
            this.GetGlobalPhoneBookAsync(sessionId, null);
        }
        
        public void GetGlobalPhoneBookAsync(string sessionId, object userState) {
            // The delegate is built once per proxy instance and then reused by every later
            // asynchronous call of this operation, always pointing at the private handler below.
            if ((this.GetGlobalPhoneBookOperationCompleted == null)) {
                this.GetGlobalPhoneBookOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGlobalPhoneBookOperationCompleted);
            }
            // InvokeAsync returns immediately. When the reply arrives, fails or is cancelled, the
            // callback is posted through the synchronization context captured here, so a call
            // started on a UI thread gets its Completed event back on that thread. userState is
            // handed back unchanged in the event args and can be given to CancelAsync to cancel
            // this call.
            this.InvokeAsync("GetGlobalPhoneBook", new object[] {
                        sessionId}, this.GetGlobalPhoneBookOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when an asynchronous GetGlobalPhoneBook call ends. If nothing has subscribed to
        /// GetGlobalPhoneBookCompleted, the outcome, including any error, is dropped without
        /// notice.
        /// </summary>
        private void OnGetGlobalPhoneBookOperationCompleted(object arg) {
            if ((this.GetGlobalPhoneBookCompleted != null)) {
                // arg is the InvokeCompletedEventArgs that InvokeAsync produced; its Results,
                // Error, Cancelled flag and UserState are handed to the typed args so subscribers
                // get a typed result.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetGlobalPhoneBookCompleted(this, new GetGlobalPhoneBookCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Only SOAP faults and transport failures throw here; a normal reply reports the service's
        /// outcome in the returned ErrorCode, which callers must check themselves.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/SetInCallStatus", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode SetInCallStatus(string sessionId, CallTransferStatus newInCallStatus, string extraInfo) {
            // The array order (session, new status, extraInfo) must follow the method's parameter
            // order, because Invoke pairs entries with parameters by position.
            object[] results = this.Invoke("SetInCallStatus", new object[] {
                        sessionId,
                        newInCallStatus,
                        extraInfo});
            // The cast trusts that the reply deserialized to ErrorCode, the type declared as this
            // method's return.
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState; results of overlapping calls then arrive without a way
        /// to match them to their requests.
        /// </summary>
        public void SetInCallStatusAsync(string sessionId, CallTransferStatus newInCallStatus, string extraInfo) {
            this.SetInCallStatusAsync(sessionId, newInCallStatus, extraInfo, null);
        }
        
        public void SetInCallStatusAsync(string sessionId, CallTransferStatus newInCallStatus, string extraInfo, object userState) {
            // Same lazy creation as for the other operations: the first asynchronous call stores
            // the delegate, later calls reuse it.
            if ((this.SetInCallStatusOperationCompleted == null)) {
                this.SetInCallStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetInCallStatusOperationCompleted);
            }
            // The same three values as the blocking call, in the same order, followed by the
            // cached callback and the caller's token.
            this.InvokeAsync("SetInCallStatus", new object[] {
                        sessionId,
                        newInCallStatus,
                        extraInfo}, this.SetInCallStatusOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SetInCallStatusCompleted only when it has a subscriber; otherwise the returned
        /// ErrorCode and any exception are discarded.
        /// </summary>
        private void OnSetInCallStatusOperationCompleted(object arg) {
            if ((this.SetInCallStatusCompleted != null)) {
                // The cast holds because InvokeAsync always supplies InvokeCompletedEventArgs to
                // this callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetInCallStatusCompleted(this, new SetInCallStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// availability is a byte, serialized as an unsigned byte, so only 0 to 255 can be sent. An
        /// int such as 300 cast unchecked to byte arrives as 44, since 300 minus 256 is 44.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/SetInCallStatusAndAvailability", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode SetInCallStatusAndAvailability(string sessionId, CallTransferStatus status, byte availability, string activity) {
            // Status, availability and activity are sent together in one request, so the service
            // receives all three in a single call rather than through two separate updates.
            object[] results = this.Invoke("SetInCallStatusAndAvailability", new object[] {
                        sessionId,
                        status,
                        availability,
                        activity});
            // The ErrorCode covers the combined update; no separate result is reported for the
            // status and the availability parts.
            return ((ErrorCode)(results[0]));
        }
        
        public void SetInCallStatusAndAvailabilityAsync(string sessionId, CallTransferStatus status, byte availability, string activity) {
            this.SetInCallStatusAndAvailabilityAsync(sessionId, status, availability, activity, null);
        }
        
        /// <summary>
        /// Takes the same four values as the blocking version plus a caller token returned in the
        /// event args.
        /// </summary>
        public void SetInCallStatusAndAvailabilityAsync(string sessionId, CallTransferStatus status, byte availability, string activity, object userState) {
            if ((this.SetInCallStatusAndAvailabilityOperationCompleted == null)) {
                this.SetInCallStatusAndAvailabilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetInCallStatusAndAvailabilityOperationCompleted);
            }
            this.InvokeAsync("SetInCallStatusAndAvailability", new object[] {
                        sessionId,
                        status,
                        availability,
                        activity}, this.SetInCallStatusAndAvailabilityOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs after an asynchronous SetInCallStatusAndAvailability call finishes and forwards the
        /// outcome only if a handler is attached.
        /// </summary>
        private void OnSetInCallStatusAndAvailabilityOperationCompleted(object arg) {
            if ((this.SetInCallStatusAndAvailabilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetInCallStatusAndAvailabilityCompleted(this, new SetInCallStatusAndAvailabilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// No range check happens on the client: a zero or negative concurrentChatSessions value is
        /// serialized and sent as is.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/SetConcurrentChatSessions", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode SetConcurrentChatSessions(string sessionId, int concurrentChatSessions) {
            // The int travels as an XML integer element inside the wrapped request, after the
            // session identifier.
            object[] results = this.Invoke("SetConcurrentChatSessions", new object[] {
                        sessionId,
                        concurrentChatSessions});
            return ((ErrorCode)(results[0]));
        }
        
        public void SetConcurrentChatSessionsAsync(string sessionId, int concurrentChatSessions) {
            this.SetConcurrentChatSessionsAsync(sessionId, concurrentChatSessions, null);
        }
        
        /// <summary>
        /// Starts the request without blocking; the outcome arrives through
        /// SetConcurrentChatSessionsCompleted.
        /// </summary>
        public void SetConcurrentChatSessionsAsync(string sessionId, int concurrentChatSessions, object userState) {
            if ((this.SetConcurrentChatSessionsOperationCompleted == null)) {
                this.SetConcurrentChatSessionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetConcurrentChatSessionsOperationCompleted);
            }
            this.InvokeAsync("SetConcurrentChatSessions", new object[] {
                        sessionId,
                        concurrentChatSessions}, this.SetConcurrentChatSessionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Ends the asynchronous SetConcurrentChatSessions call by raising its Completed event when
        /// one is subscribed.
        /// </summary>
        private void OnSetConcurrentChatSessionsOperationCompleted(object arg) {
            if ((this.SetConcurrentChatSessionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetConcurrentChatSessionsCompleted(this, new SetConcurrentChatSessionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The reply carries the table's XML schema along with its rows, so the returned
        /// DataTable's columns are rebuilt from whatever schema the service sends; read column
        /// names from the table rather than fixing them in code.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetActivities", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetActivities(string sessionId) {
            object[] results = this.Invoke("GetActivities", new object[] {
                        sessionId});
            // The cast to DataTable relies on this method's declared return type, which is what
            // Invoke deserializes into.
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetActivitiesAsync(string sessionId) {
            this.GetActivitiesAsync(sessionId, null);
        }
        
        /// <summary>
        /// Same asynchronous pattern; the Result of GetActivitiesCompletedEventArgs carries the
        /// table once the call ends.
        /// </summary>
        public void GetActivitiesAsync(string sessionId, object userState) {
            if ((this.GetActivitiesOperationCompleted == null)) {
                this.GetActivitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetActivitiesOperationCompleted);
            }
            this.InvokeAsync("GetActivities", new object[] {
                        sessionId}, this.GetActivitiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a GetActivitiesCompleted subscriber the table and any error are dropped.
        /// </summary>
        private void OnGetActivitiesOperationCompleted(object arg) {
            if ((this.GetActivitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetActivitiesCompleted(this, new GetActivitiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the session and a bindingId and gets back only an ErrorCode; no other data about
        /// the binding comes through this call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetPhoneCallBindingResult", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode GetPhoneCallBindingResult(string sessionId, string bindingId) {
            object[] results = this.Invoke("GetPhoneCallBindingResult", new object[] {
                        sessionId,
                        bindingId});
            return ((ErrorCode)(results[0]));
        }
        
        public void GetPhoneCallBindingResultAsync(string sessionId, string bindingId) {
            this.GetPhoneCallBindingResultAsync(sessionId, bindingId, null);
        }
        
        /// <summary>
        /// bindingId is sent unchanged; an empty or null identifier is not rejected here.
        /// </summary>
        public void GetPhoneCallBindingResultAsync(string sessionId, string bindingId, object userState) {
            if ((this.GetPhoneCallBindingResultOperationCompleted == null)) {
                this.GetPhoneCallBindingResultOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPhoneCallBindingResultOperationCompleted);
            }
            this.InvokeAsync("GetPhoneCallBindingResult", new object[] {
                        sessionId,
                        bindingId}, this.GetPhoneCallBindingResultOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the outcome of the asynchronous GetPhoneCallBindingResult call to its Completed
        /// event when subscribed.
        /// </summary>
        private void OnGetPhoneCallBindingResultOperationCompleted(object arg) {
            if ((this.GetPhoneCallBindingResultCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPhoneCallBindingResultCompleted(this, new GetPhoneCallBindingResultCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// recipients is one string, not a list; whatever format the service expects for several
        /// recipients must be built by the caller, because this method sends the value unaltered.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/BroadcastTextMessage", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode BroadcastTextMessage(string sessionId, string userName, string recipients, string message) {
            // All four parameters are strings, so swapping two arguments compiles but sends the
            // wrong values; the order here must follow the signature.
            object[] results = this.Invoke("BroadcastTextMessage", new object[] {
                        sessionId,
                        userName,
                        recipients,
                        message});
            return ((ErrorCode)(results[0]));
        }
        
        public void BroadcastTextMessageAsync(string sessionId, string userName, string recipients, string message) {
            this.BroadcastTextMessageAsync(sessionId, userName, recipients, message, null);
        }
        
        /// <summary>
        /// Non-blocking variant; the ErrorCode is delivered later in
        /// BroadcastTextMessageCompletedEventArgs.
        /// </summary>
        public void BroadcastTextMessageAsync(string sessionId, string userName, string recipients, string message, object userState) {
            if ((this.BroadcastTextMessageOperationCompleted == null)) {
                this.BroadcastTextMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBroadcastTextMessageOperationCompleted);
            }
            this.InvokeAsync("BroadcastTextMessage", new object[] {
                        sessionId,
                        userName,
                        recipients,
                        message}, this.BroadcastTextMessageOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises BroadcastTextMessageCompleted only if someone has subscribed.
        /// </summary>
        private void OnBroadcastTextMessageOperationCompleted(object arg) {
            if ((this.BroadcastTextMessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BroadcastTextMessageCompleted(this, new BroadcastTextMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends only the session identifier; the request names no particular call, and the reply
        /// is a DataTable whose columns come from the schema in the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetAdditionalCallerIdInformation", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetAdditionalCallerIdInformation(string sessionId) {
            object[] results = this.Invoke("GetAdditionalCallerIdInformation", new object[] {
                        sessionId});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetAdditionalCallerIdInformationAsync(string sessionId) {
            this.GetAdditionalCallerIdInformationAsync(sessionId, null);
        }
        
        /// <summary>
        /// Starts GetAdditionalCallerIdInformation in the background; the table arrives through the
        /// Completed event.
        /// </summary>
        public void GetAdditionalCallerIdInformationAsync(string sessionId, object userState) {
            if ((this.GetAdditionalCallerIdInformationOperationCompleted == null)) {
                this.GetAdditionalCallerIdInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAdditionalCallerIdInformationOperationCompleted);
            }
            this.InvokeAsync("GetAdditionalCallerIdInformation", new object[] {
                        sessionId}, this.GetAdditionalCallerIdInformationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the result of GetAdditionalCallerIdInformation to its subscribers, or drops it
        /// when there are none.
        /// </summary>
        private void OnGetAdditionalCallerIdInformationOperationCompleted(object arg) {
            if ((this.GetAdditionalCallerIdInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAdditionalCallerIdInformationCompleted(this, new GetAdditionalCallerIdInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// sessionId, requestId, plan and phoneNumber are all strings and are passed straight
        /// through; none of them is checked or formatted on the client.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/Dialout", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode Dialout(string sessionId, string requestId, string plan, string phoneNumber) {
            // Order matters: the service receives the four values by position as declared in the
            // signature.
            object[] results = this.Invoke("Dialout", new object[] {
                        sessionId,
                        requestId,
                        plan,
                        phoneNumber});
            return ((ErrorCode)(results[0]));
        }
        
        public void DialoutAsync(string sessionId, string requestId, string plan, string phoneNumber) {
            this.DialoutAsync(sessionId, requestId, plan, phoneNumber, null);
        }
        
        /// <summary>
        /// Starts a dial-out request without waiting; its ErrorCode comes back in
        /// DialoutCompletedEventArgs.
        /// </summary>
        public void DialoutAsync(string sessionId, string requestId, string plan, string phoneNumber, object userState) {
            if ((this.DialoutOperationCompleted == null)) {
                this.DialoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDialoutOperationCompleted);
            }
            this.InvokeAsync("Dialout", new object[] {
                        sessionId,
                        requestId,
                        plan,
                        phoneNumber}, this.DialoutOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands the outcome of the asynchronous Dialout call to DialoutCompleted if it has
        /// subscribers.
        /// </summary>
        private void OnDialoutOperationCompleted(object arg) {
            if ((this.DialoutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DialoutCompleted(this, new DialoutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same first four values as Dialout and adds callingName and callingNumber at
        /// the end, sent as two extra elements of the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/DialoutWithCLID", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode DialoutWithCLID(string sessionId, string requestId, string plan, string phoneNumber, string callingName, string callingNumber) {
            // Six string entries in signature order; an argument placed in the wrong position is
            // not caught by the compiler.
            object[] results = this.Invoke("DialoutWithCLID", new object[] {
                        sessionId,
                        requestId,
                        plan,
                        phoneNumber,
                        callingName,
                        callingNumber});
            return ((ErrorCode)(results[0]));
        }
        
        public void DialoutWithCLIDAsync(string sessionId, string requestId, string plan, string phoneNumber, string callingName, string callingNumber) {
            this.DialoutWithCLIDAsync(sessionId, requestId, plan, phoneNumber, callingName, callingNumber, null);
        }
        
        /// <summary>
        /// Asynchronous form of DialoutWithCLID with the same six values plus a caller token.
        /// </summary>
        public void DialoutWithCLIDAsync(string sessionId, string requestId, string plan, string phoneNumber, string callingName, string callingNumber, object userState) {
            if ((this.DialoutWithCLIDOperationCompleted == null)) {
                this.DialoutWithCLIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDialoutWithCLIDOperationCompleted);
            }
            this.InvokeAsync("DialoutWithCLID", new object[] {
                        sessionId,
                        requestId,
                        plan,
                        phoneNumber,
                        callingName,
                        callingNumber}, this.DialoutWithCLIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DialoutWithCLIDCompleted for the finished call when a handler is attached.
        /// </summary>
        private void OnDialoutWithCLIDOperationCompleted(object arg) {
            if ((this.DialoutWithCLIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DialoutWithCLIDCompleted(this, new DialoutWithCLIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike most operations here it takes two session identifiers, the caller's and the
        /// target's, and returns an OpenChatSessionResponse object instead of a bare ErrorCode.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/OpenChatSession", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OpenChatSessionResponse OpenChatSession(string fromSessionId, string toSessionId) {
            object[] results = this.Invoke("OpenChatSession", new object[] {
                        fromSessionId,
                        toSessionId});
            return ((OpenChatSessionResponse)(results[0]));
        }
        
        public void OpenChatSessionAsync(string fromSessionId, string toSessionId) {
            this.OpenChatSessionAsync(fromSessionId, toSessionId, null);
        }
        
        /// <summary>
        /// Starts opening the chat without blocking; the response object arrives in
        /// OpenChatSessionCompletedEventArgs.
        /// </summary>
        public void OpenChatSessionAsync(string fromSessionId, string toSessionId, object userState) {
            if ((this.OpenChatSessionOperationCompleted == null)) {
                this.OpenChatSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOpenChatSessionOperationCompleted);
            }
            this.InvokeAsync("OpenChatSession", new object[] {
                        fromSessionId,
                        toSessionId}, this.OpenChatSessionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the OpenChatSessionResponse to subscribers, or discards it if none are
        /// attached.
        /// </summary>
        private void OnOpenChatSessionOperationCompleted(object arg) {
            if ((this.OpenChatSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OpenChatSessionCompleted(this, new OpenChatSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// destSessionIds is serialized as one child element per entry, in array order; duplicates
        /// are sent as they are. It returns the same response type as OpenChatSession.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/OpenChatConference", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OpenChatSessionResponse OpenChatConference(string sessionId, string[] destSessionIds) {
            object[] results = this.Invoke("OpenChatConference", new object[] {
                        sessionId,
                        destSessionIds});
            return ((OpenChatSessionResponse)(results[0]));
        }
        
        public void OpenChatConferenceAsync(string sessionId, string[] destSessionIds) {
            this.OpenChatConferenceAsync(sessionId, destSessionIds, null);
        }
        
        /// <summary>
        /// The array passed here is serialized when the request is built, so changing it after this
        /// call returns may not be reflected reliably.
        /// </summary>
        public void OpenChatConferenceAsync(string sessionId, string[] destSessionIds, object userState) {
            if ((this.OpenChatConferenceOperationCompleted == null)) {
                this.OpenChatConferenceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOpenChatConferenceOperationCompleted);
            }
            this.InvokeAsync("OpenChatConference", new object[] {
                        sessionId,
                        destSessionIds}, this.OpenChatConferenceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the finished OpenChatConference call to OpenChatConferenceCompleted when
        /// subscribed.
        /// </summary>
        private void OnOpenChatConferenceOperationCompleted(object arg) {
            if ((this.OpenChatConferenceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OpenChatConferenceCompleted(this, new OpenChatConferenceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Three identifiers go out in order: the acting session, the session to add, and the chat
        /// session to add it to. Mixing up the first two compiles but targets the wrong user.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/AppendUserToChatSession", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode AppendUserToChatSession(string sessionId, string appendedSessionId, string chatSessionId) {
            object[] results = this.Invoke("AppendUserToChatSession", new object[] {
                        sessionId,
                        appendedSessionId,
                        chatSessionId});
            return ((ErrorCode)(results[0]));
        }
        
        public void AppendUserToChatSessionAsync(string sessionId, string appendedSessionId, string chatSessionId) {
            this.AppendUserToChatSessionAsync(sessionId, appendedSessionId, chatSessionId, null);
        }
        
        /// <summary>
        /// Asynchronous form; the ErrorCode arrives through AppendUserToChatSessionCompleted.
        /// </summary>
        public void AppendUserToChatSessionAsync(string sessionId, string appendedSessionId, string chatSessionId, object userState) {
            if ((this.AppendUserToChatSessionOperationCompleted == null)) {
                this.AppendUserToChatSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAppendUserToChatSessionOperationCompleted);
            }
            this.InvokeAsync("AppendUserToChatSession", new object[] {
                        sessionId,
                        appendedSessionId,
                        chatSessionId}, this.AppendUserToChatSessionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AppendUserToChatSessionCompleted only when subscribed.
        /// </summary>
        private void OnAppendUserToChatSessionOperationCompleted(object arg) {
            if ((this.AppendUserToChatSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AppendUserToChatSessionCompleted(this, new AppendUserToChatSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// announceUser is serialized as an XML boolean, true or false, next to the session and
        /// chat identifiers.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/JoinChatSession", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public JoinChatSessionResponse JoinChatSession(string sessionId, string chatId, bool announceUser) {
            object[] results = this.Invoke("JoinChatSession", new object[] {
                        sessionId,
                        chatId,
                        announceUser});
            return ((JoinChatSessionResponse)(results[0]));
        }
        
        public void JoinChatSessionAsync(string sessionId, string chatId, bool announceUser) {
            this.JoinChatSessionAsync(sessionId, chatId, announceUser, null);
        }
        
        /// <summary>
        /// Starts joining without blocking; the JoinChatSessionResponse comes back in the Completed
        /// event args.
        /// </summary>
        public void JoinChatSessionAsync(string sessionId, string chatId, bool announceUser, object userState) {
            if ((this.JoinChatSessionOperationCompleted == null)) {
                this.JoinChatSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnJoinChatSessionOperationCompleted);
            }
            this.InvokeAsync("JoinChatSession", new object[] {
                        sessionId,
                        chatId,
                        announceUser}, this.JoinChatSessionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the join result on to JoinChatSessionCompleted, or drops it without subscribers.
        /// </summary>
        private void OnJoinChatSessionOperationCompleted(object arg) {
            if ((this.JoinChatSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.JoinChatSessionCompleted(this, new JoinChatSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Needs only the session identifier and returns a GetActiveChatSessionsResponse wrapper
        /// rather than a plain list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetActiveChatSessions", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetActiveChatSessionsResponse GetActiveChatSessions(string sessionId) {
            object[] results = this.Invoke("GetActiveChatSessions", new object[] {
                        sessionId});
            return ((GetActiveChatSessionsResponse)(results[0]));
        }
        
        public void GetActiveChatSessionsAsync(string sessionId) {
            this.GetActiveChatSessionsAsync(sessionId, null);
        }
        
        /// <summary>
        /// Background form; the wrapper arrives as the Result of
        /// GetActiveChatSessionsCompletedEventArgs.
        /// </summary>
        public void GetActiveChatSessionsAsync(string sessionId, object userState) {
            if ((this.GetActiveChatSessionsOperationCompleted == null)) {
                this.GetActiveChatSessionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetActiveChatSessionsOperationCompleted);
            }
            this.InvokeAsync("GetActiveChatSessions", new object[] {
                        sessionId}, this.GetActiveChatSessionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the finished GetActiveChatSessions call to its subscribers.
        /// </summary>
        private void OnGetActiveChatSessionsOperationCompleted(object arg) {
            if ((this.GetActiveChatSessionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetActiveChatSessionsCompleted(this, new GetActiveChatSessionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a whole DataSet, which can hold several tables; tables and columns are rebuilt
        /// from the schema in the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetCannedChatMessages", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetCannedChatMessages(string sessionId, string chatId) {
            object[] results = this.Invoke("GetCannedChatMessages", new object[] {
                        sessionId,
                        chatId});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetCannedChatMessagesAsync(string sessionId, string chatId) {
            this.GetCannedChatMessagesAsync(sessionId, chatId, null);
        }
        
        /// <summary>
        /// Starts the canned-message request for the given chat and delivers the DataSet through
        /// the Completed event.
        /// </summary>
        public void GetCannedChatMessagesAsync(string sessionId, string chatId, object userState) {
            if ((this.GetCannedChatMessagesOperationCompleted == null)) {
                this.GetCannedChatMessagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCannedChatMessagesOperationCompleted);
            }
            this.InvokeAsync("GetCannedChatMessages", new object[] {
                        sessionId,
                        chatId}, this.GetCannedChatMessagesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetCannedChatMessagesCompleted when a handler exists; otherwise the DataSet is
        /// discarded.
        /// </summary>
        private void OnGetCannedChatMessagesOperationCompleted(object arg) {
            if ((this.GetCannedChatMessagesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCannedChatMessagesCompleted(this, new GetCannedChatMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The ChatMessage argument is serialized by XmlSerializer from its public members into one
        /// element of the wrapped request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/SendChatMessage", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode SendChatMessage(string sessionId, string chatId, ChatMessage message) {
            object[] results = this.Invoke("SendChatMessage", new object[] {
                        sessionId,
                        chatId,
                        message});
            return ((ErrorCode)(results[0]));
        }
        
        public void SendChatMessageAsync(string sessionId, string chatId, ChatMessage message) {
            this.SendChatMessageAsync(sessionId, chatId, message, null);
        }
        
        /// <summary>
        /// Sends the message in the background; the ErrorCode comes back via
        /// SendChatMessageCompleted.
        /// </summary>
        public void SendChatMessageAsync(string sessionId, string chatId, ChatMessage message, object userState) {
            if ((this.SendChatMessageOperationCompleted == null)) {
                this.SendChatMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendChatMessageOperationCompleted);
            }
            this.InvokeAsync("SendChatMessage", new object[] {
                        sessionId,
                        chatId,
                        message}, this.SendChatMessageOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the SendChatMessage outcome to subscribers when present.
        /// </summary>
        private void OnSendChatMessageOperationCompleted(object arg) {
            if ((this.SendChatMessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendChatMessageCompleted(this, new SendChatMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a userName together with the session and chat identifiers; the three strings must
        /// keep this order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ExitChatSession", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ExitChatSession(string sessionId, string userName, string chatId) {
            object[] results = this.Invoke("ExitChatSession", new object[] {
                        sessionId,
                        userName,
                        chatId});
            return ((ErrorCode)(results[0]));
        }
        
        public void ExitChatSessionAsync(string sessionId, string userName, string chatId) {
            this.ExitChatSessionAsync(sessionId, userName, chatId, null);
        }
        
        /// <summary>
        /// Asynchronous exit; the ErrorCode is reported through ExitChatSessionCompleted.
        /// </summary>
        public void ExitChatSessionAsync(string sessionId, string userName, string chatId, object userState) {
            if ((this.ExitChatSessionOperationCompleted == null)) {
                this.ExitChatSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExitChatSessionOperationCompleted);
            }
            this.InvokeAsync("ExitChatSession", new object[] {
                        sessionId,
                        userName,
                        chatId}, this.ExitChatSessionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ExitChatSessionCompleted for the finished call if anyone subscribed.
        /// </summary>
        private void OnExitChatSessionOperationCompleted(object arg) {
            if ((this.ExitChatSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExitChatSessionCompleted(this, new ExitChatSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a ScreenPopInfo object for one chat, identified by the session and chat
        /// identifiers in that order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetScreenPopInfoForChat", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ScreenPopInfo GetScreenPopInfoForChat(string sessionId, string chatId) {
            object[] results = this.Invoke("GetScreenPopInfoForChat", new object[] {
                        sessionId,
                        chatId});
            return ((ScreenPopInfo)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the overload that also takes a userState, passing null.
        /// </summary>
        public void GetScreenPopInfoForChatAsync(string sessionId, string chatId) {
            this.GetScreenPopInfoForChatAsync(sessionId, chatId, null);
        }
    }
}
