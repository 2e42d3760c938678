/*
 * Client-side proxy calls to a SOAP service that checks voice-call state and fetches recording
 * links. It also handles assigned and suspended e-mails, user-defined tasks, outgoing mail and
 * mail templates. An operation has up to three forms: a blocking method, an Async pair, and a
 * private completion handler. The blocking method passes its arguments to the base class's Invoke
 * and casts the first result, and the short Async overload passes a null user state to the long
 * one. The long overload creates one SendOrPostCallback per operation on first use, keeps it in a
 * field and hands it to InvokeAsync, which runs it with InvokeCompletedEventArgs once the reply is
 * known. The handler then raises the operation's public Completed event with typed arguments, or
 * does nothing when no handler is attached.
 */
namespace Elsavel.Client.Agent.AgentWebService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Data;

    public partial class VCCAgent : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Starts the call without blocking the caller. sessionId is the only value sent. userState
        /// comes back unchanged in the event arguments, so a caller with several calls in flight
        /// can match replies to requests, and can pass the same object to the base class's
        /// CancelAsync to cancel this call.
        /// </summary>
        public void GetCRMConnectorSettingsAsync(string sessionId, object userState) {
            // The callback is built only on the first asynchronous call and then reused, so every
            // later call reports through the same handler; this null check is what triggers its
            // creation.
            if ((this.GetCRMConnectorSettingsOperationCompleted == null)) {
                this.GetCRMConnectorSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCRMConnectorSettingsOperationCompleted);
            }
            // The string must equal the name of the proxy method that carries this operation's
            // SOAP attribute, because InvokeAsync finds that method's serialization metadata by
            // name. The array must follow that method's parameter order, since values are matched
            // to parameters by position.
            this.InvokeAsync("GetCRMConnectorSettings", new object[] {
                        sessionId}, this.GetCRMConnectorSettingsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the InvokeCompletedEventArgs that InvokeAsync built once the reply, a failure
        /// or a cancellation was known.
        /// </summary>
        private void OnGetCRMConnectorSettingsOperationCompleted(object arg) {
            // With no subscriber the reply is dropped, including any error, so a caller who needs
            // the result or the failure must attach a handler before starting the call.
            if ((this.GetCRMConnectorSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed on exactly as received; the
                // raw results array is handed to the typed arguments as a whole, not unpacked
                // here.
                this.GetCRMConnectorSettingsCompleted(this, new GetCRMConnectorSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Document/literal wrapped binding: the request element is named after the operation in
        /// the given namespace, with one child element per parameter, and the first string is sent
        /// as the SOAPAction value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetVoiceRecordingUrl", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetVoiceRecordingUrl(string sessionId, string callId, string ioCallType) {
            // Invoke serializes the three arguments in this order, sends the request and blocks
            // the calling thread until the reply is read; a SOAP fault from the server surfaces as
            // a SoapException instead of a return value.
            object[] results = this.Invoke("GetVoiceRecordingUrl", new object[] {
                        sessionId,
                        callId,
                        ioCallType});
            // Invoke puts the return value first in the results array, followed by any out or ref
            // values; this operation has none, so index 0 holds the URL string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Passes a null user state, so replies from overlapping calls started this way cannot be
        /// told apart by UserState.
        /// </summary>
        public void GetVoiceRecordingUrlAsync(string sessionId, string callId, string ioCallType) {
            this.GetVoiceRecordingUrlAsync(sessionId, callId, ioCallType, null);
        }
        
        /// <summary>
        /// ioCallType is forwarded as plain text, and no check on its value is made here.
        /// </summary>
        public void GetVoiceRecordingUrlAsync(string sessionId, string callId, string ioCallType, object userState) {
            if ((this.GetVoiceRecordingUrlOperationCompleted == null)) {
                this.GetVoiceRecordingUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVoiceRecordingUrlOperationCompleted);
            }
            // The argument order matches the blocking GetVoiceRecordingUrl, whose attribute
            // supplies the wire format that InvokeAsync reuses for this call.
            this.InvokeAsync("GetVoiceRecordingUrl", new object[] {
                        sessionId,
                        callId,
                        ioCallType}, this.GetVoiceRecordingUrlOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the synchronization context that was current when GetVoiceRecordingUrlAsync was
        /// called. In a Windows Forms or WPF application, the Completed handler may therefore
        /// update controls directly. Without such a context it runs on a thread-pool thread.
        /// </summary>
        private void OnGetVoiceRecordingUrlOperationCompleted(object arg) {
            if ((this.GetVoiceRecordingUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The URL is not extracted here; subscribers get it through the typed
                // GetVoiceRecordingUrlCompletedEventArgs built from the raw results.
                this.GetVoiceRecordingUrlCompleted(this, new GetVoiceRecordingUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same document/literal wrapped layout as the other operations; only the action URI and
        /// element name differ, which is why each method carries its own attribute.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/IsInboundVoiceCallInProgress", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsInboundVoiceCallInProgress(string sessionId, string callId) {
            // Blocking query for one call: sessionId and callId are sent as two string elements in
            // this order.
            object[] results = this.Invoke("IsInboundVoiceCallInProgress", new object[] {
                        sessionId,
                        callId});
            // The boolean arrives boxed in results[0] and is unboxed by the cast; a false reply
            // and a failed request differ because failures throw from Invoke rather than
            // returning.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Shorthand that starts the inbound check with a null user state.
        /// </summary>
        public void IsInboundVoiceCallInProgressAsync(string sessionId, string callId) {
            this.IsInboundVoiceCallInProgressAsync(sessionId, callId, null);
        }
        
        /// <summary>
        /// Uses its own callback field, separate from the outbound check, so replies to the two
        /// queries never reach each other's event.
        /// </summary>
        public void IsInboundVoiceCallInProgressAsync(string sessionId, string callId, object userState) {
            if ((this.IsInboundVoiceCallInProgressOperationCompleted == null)) {
                this.IsInboundVoiceCallInProgressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsInboundVoiceCallInProgressOperationCompleted);
            }
            // callId is sent after sessionId, matching the blocking method's parameter order that
            // the serializer follows.
            this.InvokeAsync("IsInboundVoiceCallInProgress", new object[] {
                        sessionId,
                        callId}, this.IsInboundVoiceCallInProgressOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises IsInboundVoiceCallInProgressCompleted only when a handler is attached; the
        /// boolean stays inside the raw results passed on.
        /// </summary>
        private void OnIsInboundVoiceCallInProgressOperationCompleted(object arg) {
            if ((this.IsInboundVoiceCallInProgressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsInboundVoiceCallInProgressCompleted(this, new IsInboundVoiceCallInProgressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Outbound counterpart of IsInboundVoiceCallInProgress with the same parameters and result
        /// type; only the operation name in the attribute and in Invoke differs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/IsOutboundVoiceCallInProgress", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsOutboundVoiceCallInProgress(string sessionId, string callId) {
            object[] results = this.Invoke("IsOutboundVoiceCallInProgress", new object[] {
                        sessionId,
                        callId});
            // Unboxed the same way as the inbound check; finding out the state in both directions
            // takes two separate calls.
            return ((bool)(results[0]));
        }
        
        public void IsOutboundVoiceCallInProgressAsync(string sessionId, string callId) {
            this.IsOutboundVoiceCallInProgressAsync(sessionId, callId, null);
        }
        
        /// <summary>
        /// Subscribing to IsInboundVoiceCallInProgressCompleted does not report these replies,
        /// because this operation has its own callback field and event.
        /// </summary>
        public void IsOutboundVoiceCallInProgressAsync(string sessionId, string callId, object userState) {
            if ((this.IsOutboundVoiceCallInProgressOperationCompleted == null)) {
                this.IsOutboundVoiceCallInProgressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsOutboundVoiceCallInProgressOperationCompleted);
            }
            this.InvokeAsync("IsOutboundVoiceCallInProgress", new object[] {
                        sessionId,
                        callId}, this.IsOutboundVoiceCallInProgressOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the outbound result, error, cancellation flag and user state to
        /// IsOutboundVoiceCallInProgressCompleted.
        /// </summary>
        private void OnIsOutboundVoiceCallInProgressOperationCompleted(object arg) {
            if ((this.IsOutboundVoiceCallInProgressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsOutboundVoiceCallInProgressCompleted(this, new IsOutboundVoiceCallInProgressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The outcome comes back as an ErrorCode value that the caller has to inspect; Invoke
        /// throws only for transport errors and SOAP faults.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/CompleteEmailAssignment", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode CompleteEmailAssignment(string sessionId, string bindingId, int exitCode) {
            // exitCode serializes as xs:int, so any 32-bit value, negatives included, is sent
            // unchanged; the three values keep the parameter order.
            object[] results = this.Invoke("CompleteEmailAssignment", new object[] {
                        sessionId,
                        bindingId,
                        exitCode});
            // XmlSerializer maps the returned element text to an ErrorCode member by name; text
            // that matches no member makes deserialization throw, so this cast only ever sees
            // known members.
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Starts CompleteEmailAssignment with a null user state.
        /// </summary>
        public void CompleteEmailAssignmentAsync(string sessionId, string bindingId, int exitCode) {
            this.CompleteEmailAssignmentAsync(sessionId, bindingId, exitCode, null);
        }
        
        /// <summary>
        /// exitCode is boxed into the argument array as an int, matching the xs:int element the
        /// blocking method defines.
        /// </summary>
        public void CompleteEmailAssignmentAsync(string sessionId, string bindingId, int exitCode, object userState) {
            if ((this.CompleteEmailAssignmentOperationCompleted == null)) {
                this.CompleteEmailAssignmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCompleteEmailAssignmentOperationCompleted);
            }
            // Arguments are packed in the same order as the blocking CompleteEmailAssignment,
            // whose metadata InvokeAsync looks up by this name.
            this.InvokeAsync("CompleteEmailAssignment", new object[] {
                        sessionId,
                        bindingId,
                        exitCode}, this.CompleteEmailAssignmentOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the raw reply to CompleteEmailAssignmentCompleted; subscribers read the ErrorCode
        /// from the typed arguments.
        /// </summary>
        private void OnCompleteEmailAssignmentOperationCompleted(object arg) {
            if ((this.CompleteEmailAssignmentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CompleteEmailAssignmentCompleted(this, new CompleteEmailAssignmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches details of one mail by mailId; XmlSerializer builds a new MailInfo from each
        /// reply, so two calls never return the same instance.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetAssignedMailInfo", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MailInfo GetAssignedMailInfo(string sessionId, string mailId) {
            object[] results = this.Invoke("GetAssignedMailInfo", new object[] {
                        sessionId,
                        mailId});
            // A reply element that is empty or marked nil can give null here, so callers should
            // check before reading members.
            return ((MailInfo)(results[0]));
        }
        
        /// <summary>
        /// Starts the mail-info request with a null user state.
        /// </summary>
        public void GetAssignedMailInfoAsync(string sessionId, string mailId) {
            this.GetAssignedMailInfoAsync(sessionId, mailId, null);
        }
        
        /// <summary>
        /// The single callback created here serves all later GetAssignedMailInfoAsync calls on this
        /// proxy instance.
        /// </summary>
        public void GetAssignedMailInfoAsync(string sessionId, string mailId, object userState) {
            if ((this.GetAssignedMailInfoOperationCompleted == null)) {
                this.GetAssignedMailInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAssignedMailInfoOperationCompleted);
            }
            // sessionId then mailId, the same order as the blocking method.
            this.InvokeAsync("GetAssignedMailInfo", new object[] {
                        sessionId,
                        mailId}, this.GetAssignedMailInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetAssignedMailInfoCompleted with the MailInfo still inside the raw results
        /// array.
        /// </summary>
        private void OnGetAssignedMailInfoOperationCompleted(object arg) {
            if ((this.GetAssignedMailInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAssignedMailInfoCompleted(this, new GetAssignedMailInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Hands back an assigned mail with a routing queue id; the other release operations below
        /// send either nothing extra, a queue and priority, or a date.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ReleaseAssignedMail", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ReleaseAssignedMail(string sessionId, string mailId, int routingQueueId) {
            // mailId then routingQueueId must mirror the parameter list, because the serializer
            // pairs values with parameter elements by position.
            object[] results = this.Invoke("ReleaseAssignedMail", new object[] {
                        sessionId,
                        mailId,
                        routingQueueId});
            // The ErrorCode result is the only report of whether the release was accepted.
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Starts the release with a null user state.
        /// </summary>
        public void ReleaseAssignedMailAsync(string sessionId, string mailId, int routingQueueId) {
            this.ReleaseAssignedMailAsync(sessionId, mailId, routingQueueId, null);
        }
        
        /// <summary>
        /// routingQueueId is boxed as an int, matching the xs:int element of the blocking method.
        /// </summary>
        public void ReleaseAssignedMailAsync(string sessionId, string mailId, int routingQueueId, object userState) {
            if ((this.ReleaseAssignedMailOperationCompleted == null)) {
                this.ReleaseAssignedMailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReleaseAssignedMailOperationCompleted);
            }
            // Same three values in the same order as ReleaseAssignedMail.
            this.InvokeAsync("ReleaseAssignedMail", new object[] {
                        sessionId,
                        mailId,
                        routingQueueId}, this.ReleaseAssignedMailOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the release outcome to ReleaseAssignedMailCompleted when a handler is attached.
        /// </summary>
        private void OnReleaseAssignedMailOperationCompleted(object arg) {
            if ((this.ReleaseAssignedMailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReleaseAssignedMailCompleted(this, new ReleaseAssignedMailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends only the session and mail ids; unlike the other release operations, no queue,
        /// priority or date goes with it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ReleaseAssignedMailToArchive", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ReleaseAssignedMailToArchive(string sessionId, string mailId) {
            // Two string elements, sessionId first.
            object[] results = this.Invoke("ReleaseAssignedMailToArchive", new object[] {
                        sessionId,
                        mailId});
            // The ErrorCode result is unboxed from results[0].
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Starts the archive release with a null user state.
        /// </summary>
        public void ReleaseAssignedMailToArchiveAsync(string sessionId, string mailId) {
            this.ReleaseAssignedMailToArchiveAsync(sessionId, mailId, null);
        }
        
        /// <summary>
        /// Keeps its own callback field, independent of the other release operations.
        /// </summary>
        public void ReleaseAssignedMailToArchiveAsync(string sessionId, string mailId, object userState) {
            if ((this.ReleaseAssignedMailToArchiveOperationCompleted == null)) {
                this.ReleaseAssignedMailToArchiveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReleaseAssignedMailToArchiveOperationCompleted);
            }
            // Same two values in the same order as the blocking ReleaseAssignedMailToArchive.
            this.InvokeAsync("ReleaseAssignedMailToArchive", new object[] {
                        sessionId,
                        mailId}, this.ReleaseAssignedMailToArchiveOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ReleaseAssignedMailToArchiveCompleted only when a handler is attached.
        /// </summary>
        private void OnReleaseAssignedMailToArchiveOperationCompleted(object arg) {
            if ((this.ReleaseAssignedMailToArchiveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReleaseAssignedMailToArchiveCompleted(this, new ReleaseAssignedMailToArchiveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// priority is a byte, limited to 0 through 255; 300 does not compile without an explicit
        /// cast, and an unchecked cast of 300 wraps to 44 because 300 minus 256 is 44.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ReleaseAssignedMailToQueue", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ReleaseAssignedMailToQueue(string sessionId, string mailId, int queueId, byte priority) {
            // queueId goes as xs:int and priority as xs:unsignedByte, in that order after the mail
            // id.
            object[] results = this.Invoke("ReleaseAssignedMailToQueue", new object[] {
                        sessionId,
                        mailId,
                        queueId,
                        priority});
            // The release outcome is returned as an ErrorCode.
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Starts the queue release with a null user state.
        /// </summary>
        public void ReleaseAssignedMailToQueueAsync(string sessionId, string mailId, int queueId, byte priority) {
            this.ReleaseAssignedMailToQueueAsync(sessionId, mailId, queueId, priority, null);
        }
        
        /// <summary>
        /// priority keeps its byte type in the boxed argument, so the asynchronous request carries
        /// the same unsignedByte element as the blocking one.
        /// </summary>
        public void ReleaseAssignedMailToQueueAsync(string sessionId, string mailId, int queueId, byte priority, object userState) {
            if ((this.ReleaseAssignedMailToQueueOperationCompleted == null)) {
                this.ReleaseAssignedMailToQueueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReleaseAssignedMailToQueueOperationCompleted);
            }
            // Four values in parameter order, as the serializer expects.
            this.InvokeAsync("ReleaseAssignedMailToQueue", new object[] {
                        sessionId,
                        mailId,
                        queueId,
                        priority}, this.ReleaseAssignedMailToQueueOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the queue-release reply to ReleaseAssignedMailToQueueCompleted.
        /// </summary>
        private void OnReleaseAssignedMailToQueueOperationCompleted(object arg) {
            if ((this.ReleaseAssignedMailToQueueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReleaseAssignedMailToQueueCompleted(this, new ReleaseAssignedMailToQueueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds a due date to ReleaseAssignedMailToQueue. XmlSerializer writes a DateTime of kind
        /// Utc with a trailing Z, a Local one with the machine's offset, and an Unspecified one
        /// with no zone, so the value's Kind decides how the server reads it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ReleaseAssignedMailToQueueWithDueDate", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ReleaseAssignedMailToQueueWithDueDate(string sessionId, string mailId, int queueId, byte priority, System.DateTime dueDateUtc) {
            // dueDateUtc is sent last; DateTime is a value type and cannot be null, so a release
            // without a due date goes through ReleaseAssignedMailToQueue.
            object[] results = this.Invoke("ReleaseAssignedMailToQueueWithDueDate", new object[] {
                        sessionId,
                        mailId,
                        queueId,
                        priority,
                        dueDateUtc});
            // The ErrorCode result is unboxed from results[0].
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Starts the dated queue release with a null user state.
        /// </summary>
        public void ReleaseAssignedMailToQueueWithDueDateAsync(string sessionId, string mailId, int queueId, byte priority, System.DateTime dueDateUtc) {
            this.ReleaseAssignedMailToQueueWithDueDateAsync(sessionId, mailId, queueId, priority, dueDateUtc, null);
        }
        
        /// <summary>
        /// The boxed DateTime keeps its Kind, so the asynchronous request serializes the date the
        /// same way as the blocking call.
        /// </summary>
        public void ReleaseAssignedMailToQueueWithDueDateAsync(string sessionId, string mailId, int queueId, byte priority, System.DateTime dueDateUtc, object userState) {
            if ((this.ReleaseAssignedMailToQueueWithDueDateOperationCompleted == null)) {
                this.ReleaseAssignedMailToQueueWithDueDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReleaseAssignedMailToQueueWithDueDateOperationCompleted);
            }
            // Five values in the blocking method's parameter order.
            this.InvokeAsync("ReleaseAssignedMailToQueueWithDueDate", new object[] {
                        sessionId,
                        mailId,
                        queueId,
                        priority,
                        dueDateUtc}, this.ReleaseAssignedMailToQueueWithDueDateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the dated release outcome to ReleaseAssignedMailToQueueWithDueDateCompleted.
        /// </summary>
        private void OnReleaseAssignedMailToQueueWithDueDateOperationCompleted(object arg) {
            if ((this.ReleaseAssignedMailToQueueWithDueDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReleaseAssignedMailToQueueWithDueDateCompleted(this, new ReleaseAssignedMailToQueueWithDueDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This date parameter is named dueDate with no UTC marker, yet it is serialized by the
        /// same Kind rule as dueDateUtc.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ReleaseAssignedMailToSuspendedEmails", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ReleaseAssignedMailToSuspendedEmails(string sessionId, string mailId, System.DateTime dueDate) {
            // mailId then dueDate follow the session id.
            object[] results = this.Invoke("ReleaseAssignedMailToSuspendedEmails", new object[] {
                        sessionId,
                        mailId,
                        dueDate});
            // The suspension outcome is returned as an ErrorCode.
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Starts the suspension with a null user state.
        /// </summary>
        public void ReleaseAssignedMailToSuspendedEmailsAsync(string sessionId, string mailId, System.DateTime dueDate) {
            this.ReleaseAssignedMailToSuspendedEmailsAsync(sessionId, mailId, dueDate, null);
        }
        
        /// <summary>
        /// Creates the suspension callback once and reuses it for every later call on this
        /// instance.
        /// </summary>
        public void ReleaseAssignedMailToSuspendedEmailsAsync(string sessionId, string mailId, System.DateTime dueDate, object userState) {
            if ((this.ReleaseAssignedMailToSuspendedEmailsOperationCompleted == null)) {
                this.ReleaseAssignedMailToSuspendedEmailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReleaseAssignedMailToSuspendedEmailsOperationCompleted);
            }
            // Same three values in the same order as the blocking method.
            this.InvokeAsync("ReleaseAssignedMailToSuspendedEmails", new object[] {
                        sessionId,
                        mailId,
                        dueDate}, this.ReleaseAssignedMailToSuspendedEmailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ReleaseAssignedMailToSuspendedEmailsCompleted with the raw reply when a handler
        /// is attached.
        /// </summary>
        private void OnReleaseAssignedMailToSuspendedEmailsOperationCompleted(object arg) {
            if ((this.ReleaseAssignedMailToSuspendedEmailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReleaseAssignedMailToSuspendedEmailsCompleted(this, new ReleaseAssignedMailToSuspendedEmailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// maxRecords is a byte, so at most 255 rows can be requested; 0 is sent unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetSuspendedEmails", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetSuspendedEmails(string sessionId, byte maxRecords) {
            // maxRecords goes as xs:unsignedByte after the session id.
            object[] results = this.Invoke("GetSuspendedEmails", new object[] {
                        sessionId,
                        maxRecords});
            // DataTable reads its own schema and rows from the reply, so the columns come from the
            // server rather than being fixed by this proxy.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Starts the suspended-mail query with a null user state.
        /// </summary>
        public void GetSuspendedEmailsAsync(string sessionId, byte maxRecords) {
            this.GetSuspendedEmailsAsync(sessionId, maxRecords, null);
        }
        
        /// <summary>
        /// The DataTable result arrives only through GetSuspendedEmailsCompleted, not as a return
        /// value.
        /// </summary>
        public void GetSuspendedEmailsAsync(string sessionId, byte maxRecords, object userState) {
            if ((this.GetSuspendedEmailsOperationCompleted == null)) {
                this.GetSuspendedEmailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSuspendedEmailsOperationCompleted);
            }
            // Same two values and order as the blocking GetSuspendedEmails.
            this.InvokeAsync("GetSuspendedEmails", new object[] {
                        sessionId,
                        maxRecords}, this.GetSuspendedEmailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the query result to GetSuspendedEmailsCompleted when a handler is attached.
        /// </summary>
        private void OnGetSuspendedEmailsOperationCompleted(object arg) {
            if ((this.GetSuspendedEmailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSuspendedEmailsCompleted(this, new GetSuspendedEmailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Identified by mailId alone; the outcome comes back as an ErrorCode.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ResumeEmail", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ResumeEmail(string sessionId, string mailId) {
            object[] results = this.Invoke("ResumeEmail", new object[] {
                        sessionId,
                        mailId});
            // The ErrorCode result is unboxed from results[0].
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Starts the resume request with a null user state.
        /// </summary>
        public void ResumeEmailAsync(string sessionId, string mailId) {
            this.ResumeEmailAsync(sessionId, mailId, null);
        }
        
        /// <summary>
        /// The callback field is set on first use and kept for later calls.
        /// </summary>
        public void ResumeEmailAsync(string sessionId, string mailId, object userState) {
            if ((this.ResumeEmailOperationCompleted == null)) {
                this.ResumeEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResumeEmailOperationCompleted);
            }
            this.InvokeAsync("ResumeEmail", new object[] {
                        sessionId,
                        mailId}, this.ResumeEmailOperationCompleted, userState);
        }

        /// <summary>
        /// Raises ResumeEmailCompleted with the raw reply, error and user state.
        /// </summary>
        private void OnResumeEmailOperationCompleted(object arg) {
            if ((this.ResumeEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResumeEmailCompleted(this, new ResumeEmailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The largest request, with nine values. mimeData is written as base64 text inside its
        /// element, which makes it about a third larger: 3,000 bytes become 4,000 characters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/CreateUserDefinedTask", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode CreateUserDefinedTask(string sessionId, byte sourceId, string channel, string title, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] mimeData, int queueId, byte priority, System.DateTime dueDate, ItemDispositionInformationEx dispInfo) {
            // The order here must match the nine parameters exactly; dispInfo, a complex object,
            // is written as a nested element.
            object[] results = this.Invoke("CreateUserDefinedTask", new object[] {
                        sessionId,
                        sourceId,
                        channel,
                        title,
                        mimeData,
                        queueId,
                        priority,
                        dueDate,
                        dispInfo});
            // The creation outcome is returned as an ErrorCode.
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Starts task creation with a null user state.
        /// </summary>
        public void CreateUserDefinedTaskAsync(string sessionId, byte sourceId, string channel, string title, byte[] mimeData, int queueId, byte priority, System.DateTime dueDate, ItemDispositionInformationEx dispInfo) {
            this.CreateUserDefinedTaskAsync(sessionId, sourceId, channel, title, mimeData, queueId, priority, dueDate, dispInfo, null);
        }
        
        /// <summary>
        /// This signature has no base64Binary attribute on mimeData; the wire format still comes
        /// from the blocking method, which InvokeAsync finds by the name CreateUserDefinedTask.
        /// </summary>
        public void CreateUserDefinedTaskAsync(string sessionId, byte sourceId, string channel, string title, byte[] mimeData, int queueId, byte priority, System.DateTime dueDate, ItemDispositionInformationEx dispInfo, object userState) {
            if ((this.CreateUserDefinedTaskOperationCompleted == null)) {
                this.CreateUserDefinedTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateUserDefinedTaskOperationCompleted);
            }
            // All nine values in the blocking method's parameter order.
            this.InvokeAsync("CreateUserDefinedTask", new object[] {
                        sessionId,
                        sourceId,
                        channel,
                        title,
                        mimeData,
                        queueId,
                        priority,
                        dueDate,
                        dispInfo}, this.CreateUserDefinedTaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the task-creation outcome to CreateUserDefinedTaskCompleted.
        /// </summary>
        private void OnCreateUserDefinedTaskOperationCompleted(object arg) {
            if ((this.CreateUserDefinedTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateUserDefinedTaskCompleted(this, new CreateUserDefinedTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends one QueueOutgoingMailRequest element after the session id and gets back a
        /// QueueOutgoingMailResponse; all mail details travel inside those two types.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/QueueOutgoingMail", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public QueueOutgoingMailResponse QueueOutgoingMail(string sessionId, QueueOutgoingMailRequest request) {
            object[] results = this.Invoke("QueueOutgoingMail", new object[] {
                        sessionId,
                        request});
            // XmlSerializer builds a new QueueOutgoingMailResponse from the reply element.
            return ((QueueOutgoingMailResponse)(results[0]));
        }
        
        /// <summary>
        /// Starts queuing with a null user state.
        /// </summary>
        public void QueueOutgoingMailAsync(string sessionId, QueueOutgoingMailRequest request) {
            this.QueueOutgoingMailAsync(sessionId, request, null);
        }
        
        /// <summary>
        /// The callback created here is reused for every later QueueOutgoingMailAsync call on this
        /// proxy.
        /// </summary>
        public void QueueOutgoingMailAsync(string sessionId, QueueOutgoingMailRequest request, object userState) {
            if ((this.QueueOutgoingMailOperationCompleted == null)) {
                this.QueueOutgoingMailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueueOutgoingMailOperationCompleted);
            }
            this.InvokeAsync("QueueOutgoingMail", new object[] {
                        sessionId,
                        request}, this.QueueOutgoingMailOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises QueueOutgoingMailCompleted with the raw response when a handler is attached.
        /// </summary>
        private void OnQueueOutgoingMailOperationCompleted(object arg) {
            if ((this.QueueOutgoingMailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueueOutgoingMailCompleted(this, new QueueOutgoingMailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The reply type is CallTrackingInformation although the key sent is a mailId.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetAssignedMailTrackingInformation", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CallTrackingInformation GetAssignedMailTrackingInformation(string sessionId, string mailId) {
            object[] results = this.Invoke("GetAssignedMailTrackingInformation", new object[] {
                        sessionId,
                        mailId});
            // XmlSerializer builds a new CallTrackingInformation object from each reply.
            return ((CallTrackingInformation)(results[0]));
        }
        
        public void GetAssignedMailTrackingInformationAsync(string sessionId, string mailId) {
            this.GetAssignedMailTrackingInformationAsync(sessionId, mailId, null);
        }
        
        /// <summary>
        /// Uses its own callback field, separate from GetAssignedMailInfo, although both take the
        /// same two arguments.
        /// </summary>
        public void GetAssignedMailTrackingInformationAsync(string sessionId, string mailId, object userState) {
            if ((this.GetAssignedMailTrackingInformationOperationCompleted == null)) {
                this.GetAssignedMailTrackingInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAssignedMailTrackingInformationOperationCompleted);
            }
            this.InvokeAsync("GetAssignedMailTrackingInformation", new object[] {
                        sessionId,
                        mailId}, this.GetAssignedMailTrackingInformationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the tracking reply to GetAssignedMailTrackingInformationCompleted.
        /// </summary>
        private void OnGetAssignedMailTrackingInformationOperationCompleted(object arg) {
            if ((this.GetAssignedMailTrackingInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAssignedMailTrackingInformationCompleted(this, new GetAssignedMailTrackingInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// templateType is written as its enum member name, not its number; an int cast to
        /// MailTemplateType that matches no member makes serialization throw.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetMailTemplateList", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NameValuePair[] GetMailTemplateList(string sessionId, MailTemplateType templateType) {
            object[] results = this.Invoke("GetMailTemplateList", new object[] {
                        sessionId,
                        templateType});
            // Each NameValuePair is a separate element in the reply, and the array keeps their
            // order.
            return ((NameValuePair[])(results[0]));
        }
        
        /// <summary>
        /// Starts the template-list request with a null user state.
        /// </summary>
        public void GetMailTemplateListAsync(string sessionId, MailTemplateType templateType) {
            this.GetMailTemplateListAsync(sessionId, templateType, null);
        }
        
        /// <summary>
        /// The enum argument is boxed as MailTemplateType, so it serializes by member name just as
        /// in the blocking call.
        /// </summary>
        public void GetMailTemplateListAsync(string sessionId, MailTemplateType templateType, object userState) {
            if ((this.GetMailTemplateListOperationCompleted == null)) {
                this.GetMailTemplateListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMailTemplateListOperationCompleted);
            }
            this.InvokeAsync("GetMailTemplateList", new object[] {
                        sessionId,
                        templateType}, this.GetMailTemplateListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetMailTemplateListCompleted with the raw list when a handler is attached.
        /// </summary>
        private void OnGetMailTemplateListOperationCompleted(object arg) {
            if ((this.GetMailTemplateListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMailTemplateListCompleted(this, new GetMailTemplateListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends only the session id and returns MailTemplateInfo items instead of the
        /// NameValuePair list from GetMailTemplateList.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetMailTemplateListByTeam", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MailTemplateInfo[] GetMailTemplateListByTeam(string sessionId) {
            object[] results = this.Invoke("GetMailTemplateListByTeam", new object[] {
                        sessionId});
            // XmlSerializer rebuilds the MailTemplateInfo array from the reply's repeated
            // elements.
            return ((MailTemplateInfo[])(results[0]));
        }
        
        /// <summary>
        /// Starts the team template request with a null user state.
        /// </summary>
        public void GetMailTemplateListByTeamAsync(string sessionId) {
            this.GetMailTemplateListByTeamAsync(sessionId, null);
        }
        
        /// <summary>
        /// The callback is created from OnGetMailTemplateListByTeamOperationCompleted on first use
        /// and reused afterward.
        /// </summary>
        public void GetMailTemplateListByTeamAsync(string sessionId, object userState) {
            if ((this.GetMailTemplateListByTeamOperationCompleted == null)) {
                this.GetMailTemplateListByTeamOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMailTemplateListByTeamOperationCompleted);
            }
            // Returns without waiting for the reply; the result reaches the caller only through
            // the completion callback.
            this.InvokeAsync("GetMailTemplateListByTeam", new object[] {
                        sessionId}, this.GetMailTemplateListByTeamOperationCompleted, userState);
        }
    }
}
