/*
 * Forwards contact-center agent operations to a SOAP web service. It offers them as blocking calls
 * and as event-based asynchronous calls, covering SMS history, activity logging, outbound
 * campaigns, chunked MIME and email-template transfers, email sending and single sign-on. Each
 * blocking method packs its arguments into an object array in parameter order, passes it to Invoke
 * under its own method name, and casts element 0 of the reply to its return type. Each
 * asynchronous call ends in the overload taking userState, which creates a SendOrPostCallback on
 * first use, keeps it in a field and hands it to InvokeAsync; the matching completion method later
 * wraps the InvokeCompletedEventArgs in a typed event argument and raises the public event if
 * someone subscribed. Every operation except GetIdentityProvidersForSSO and OpenSSOClientSession
 * sends a sessionId first, and the transfer operations come as a prepare call, numbered chunk
 * calls and a complete call that pass a docId string.
 */
namespace Elsavel.Client.Agent.AgentWebService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VCCAgent {
        
        /// <remarks/>
        public void GetRecentSMSHistoryAsync(string sessionId, string phoneNo, int maxDays) {
            // Delegates with a null userState, so the completed event carries no caller state for
            // matching a reply to its request when several history requests overlap.
            this.GetRecentSMSHistoryAsync(sessionId, phoneNo, maxDays, null);
        }
        
        /// <remarks/>
        public void GetRecentSMSHistoryAsync(string sessionId, string phoneNo, int maxDays, object userState) {
            // The delegate is created only on the first asynchronous history request and stored in
            // a field, so later requests reuse the same callback instead of allocating a new one.
            if ((this.GetRecentSMSHistoryOperationCompleted == null)) {
                this.GetRecentSMSHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRecentSMSHistoryOperationCompleted);
            }
            // The operation name must equal the name of the C# method that carries the
            // SoapDocumentMethod attribute, because InvokeAsync looks up the SOAP metadata by that
            // name. The array must list arguments in that method's parameter order; maxDays
            // travels as an xs:int.
            this.InvokeAsync("GetRecentSMSHistory", new object[] {
                        sessionId,
                        phoneNo,
                        maxDays}, this.GetRecentSMSHistoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once the asynchronous history call has finished, delivered through the
        /// SendOrPostCallback that InvokeAsync was given. If no handler is attached, the outcome,
        /// including any error, is dropped without notice.
        /// </summary>
        private void OnGetRecentSMSHistoryOperationCompleted(object arg) {
            if ((this.GetRecentSMSHistoryCompleted != null)) {
                // The cast is needed because SendOrPostCallback carries only an object; the
                // argument InvokeAsync posts here is an InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState pass through unchanged, so a handler
                // should check Error and Cancelled before using the result.
                this.GetRecentSMSHistoryCompleted(this, new GetRecentSMSHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://contactcenter.example/vccagent/RegisterAgentActivity", RequestNamespace="http://contactcenter.example/vccagent/", ResponseNamespace="http://contactcenter.example/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode RegisterAgentActivity(string sessionId, System.Guid activityId, AgentActivityType activityTypeId, string objectId, byte objectTypeId, System.DateTime startDateCtc, System.DateTime endDateCtc) {
            // Sends the seven values wrapped in one request element named after the operation.
            // With Wrapped literal style each C# parameter name becomes a child element name, so
            // renaming activityId or startDateCtc changes the XML the service receives.
            // objectTypeId is a byte, so only 0 through 255 can be sent. A SOAP fault or a
            // transport failure surfaces as an exception from Invoke, not as an ErrorCode.
            object[] results = this.Invoke("RegisterAgentActivity", new object[] {
                        sessionId,
                        activityId,
                        activityTypeId,
                        objectId,
                        objectTypeId,
                        startDateCtc,
                        endDateCtc});
            // Index 0 holds the reply's single return part; if the service returned some other
            // type, this cast throws InvalidCastException.
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterAgentActivityAsync(string sessionId, System.Guid activityId, AgentActivityType activityTypeId, string objectId, byte objectTypeId, System.DateTime startDateCtc, System.DateTime endDateCtc) {
            // Same request with a null userState; the event handler then sees UserState as null.
            this.RegisterAgentActivityAsync(sessionId, activityId, activityTypeId, objectId, objectTypeId, startDateCtc, endDateCtc, null);
        }
        
        /// <remarks/>
        public void RegisterAgentActivityAsync(string sessionId, System.Guid activityId, AgentActivityType activityTypeId, string objectId, byte objectTypeId, System.DateTime startDateCtc, System.DateTime endDateCtc, object userState) {
            // Lazily builds the completion delegate once per proxy instance, as the other
            // asynchronous overloads do, so the event handler list stays the single place that
            // receives results.
            if ((this.RegisterAgentActivityOperationCompleted == null)) {
                this.RegisterAgentActivityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterAgentActivityOperationCompleted);
            }
            // The order here must match RegisterAgentActivity's parameters, because InvokeAsync
            // serializes the array position by position against that signature. Swapping
            // startDateCtc and endDateCtc would still compile and would send the two times
            // reversed.
            this.InvokeAsync("RegisterAgentActivity", new object[] {
                        sessionId,
                        activityId,
                        activityTypeId,
                        objectId,
                        objectTypeId,
                        startDateCtc,
                        endDateCtc}, this.RegisterAgentActivityOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the generic completion data into the typed event for activity registration;
        /// nothing is raised when RegisterAgentActivityCompleted has no subscribers.
        /// </summary>
        private void OnRegisterAgentActivityOperationCompleted(object arg) {
            if ((this.RegisterAgentActivityCompleted != null)) {
                // The posted argument is an InvokeCompletedEventArgs whose Results array holds the
                // ErrorCode when the call succeeded.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The same userState given to RegisterAgentActivityAsync comes back here, letting
                // handlers pair each reply with the activity they registered.
                this.RegisterAgentActivityCompleted(this, new RegisterAgentActivityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://contactcenter.example/vccagent/GetOutboundCampaigns", RequestNamespace="http://contactcenter.example/vccagent/", ResponseNamespace="http://contactcenter.example/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OutboundCampaignInfo[] GetOutboundCampaigns(string sessionId) {
            // The session id is the only argument, so the campaigns returned depend on the session
            // alone.
            object[] results = this.Invoke("GetOutboundCampaigns", new object[] {
                        sessionId});
            // The first reply part is cast to an array of OutboundCampaignInfo; the caller should
            // be ready for an empty array.
            return ((OutboundCampaignInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GetOutboundCampaignsAsync(string sessionId) {
            // Null userState: the handler cannot tell concurrent campaign queries apart.
            this.GetOutboundCampaignsAsync(sessionId, null);
        }
        
        /// <remarks/>
        public void GetOutboundCampaignsAsync(string sessionId, object userState) {
            // Creates the campaign-list callback on first use and keeps it for every later call on
            // this instance.
            if ((this.GetOutboundCampaignsOperationCompleted == null)) {
                this.GetOutboundCampaignsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOutboundCampaignsOperationCompleted);
            }
            // A one-element argument array; the name string must stay in step with the
            // GetOutboundCampaigns method above.
            this.InvokeAsync("GetOutboundCampaigns", new object[] {
                        sessionId}, this.GetOutboundCampaignsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetOutboundCampaignsCompleted on completion, success or failure, if a handler is
        /// attached; otherwise the result is discarded.
        /// </summary>
        private void OnGetOutboundCampaignsOperationCompleted(object arg) {
            if ((this.GetOutboundCampaignsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event argument is built from the same four values every time, so Error
                // must be checked before the campaign array is used.
                this.GetOutboundCampaignsCompleted(this, new GetOutboundCampaignsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://contactcenter.example/vccagent/AddContactToOutboundCampaign", RequestNamespace="http://contactcenter.example/vccagent/", ResponseNamespace="http://contactcenter.example/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode AddContactToOutboundCampaign(string sessionId, System.Guid campaignId, OutboundCampaignContact contactInfo) {
            // campaignId is a Guid written in its hyphenated text form, and contactInfo is
            // serialized by XmlSerializer as a nested element built from the public members of
            // OutboundCampaignContact.
            object[] results = this.Invoke("AddContactToOutboundCampaign", new object[] {
                        sessionId,
                        campaignId,
                        contactInfo});
            // Service-level failures come back as an ErrorCode value, while SOAP and network
            // failures throw from Invoke.
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void AddContactToOutboundCampaignAsync(string sessionId, System.Guid campaignId, OutboundCampaignContact contactInfo) {
            // Adds a contact asynchronously with no caller state attached to the reply.
            this.AddContactToOutboundCampaignAsync(sessionId, campaignId, contactInfo, null);
        }
        
        /// <remarks/>
        public void AddContactToOutboundCampaignAsync(string sessionId, System.Guid campaignId, OutboundCampaignContact contactInfo, object userState) {
            // Delegate caching follows the same first-call rule, so the field is non-null after
            // the first asynchronous add.
            if ((this.AddContactToOutboundCampaignOperationCompleted == null)) {
                this.AddContactToOutboundCampaignOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddContactToOutboundCampaignOperationCompleted);
            }
            // campaignId and contactInfo must keep this order to match
            // AddContactToOutboundCampaign's signature.
            this.InvokeAsync("AddContactToOutboundCampaign", new object[] {
                        sessionId,
                        campaignId,
                        contactInfo}, this.AddContactToOutboundCampaignOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports the outcome of an asynchronous add; if nobody listens, a failed add goes
        /// unnoticed.
        /// </summary>
        private void OnAddContactToOutboundCampaignOperationCompleted(object arg) {
            if ((this.AddContactToOutboundCampaignCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The UserState passed in by the caller is returned here unchanged, which helps
                // when several contacts are added at once.
                this.AddContactToOutboundCampaignCompleted(this, new AddContactToOutboundCampaignCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://contactcenter.example/vccagent/PrepareMimeUpload", RequestNamespace="http://contactcenter.example/vccagent/", ResponseNamespace="http://contactcenter.example/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DocTransferInfo PrepareMimeUpload(string sessionId, int size) {
            // size is an int, so one prepared upload can announce at most 2,147,483,647 bytes;
            // larger documents cannot be described through this call.
            object[] results = this.Invoke("PrepareMimeUpload", new object[] {
                        sessionId,
                        size});
            // Returns the DocTransferInfo from the prepare step. The chunk and complete calls take
            // a docId string, and this class passes that string through without relating it to any
            // prepare result.
            return ((DocTransferInfo)(results[0]));
        }
        
        /// <remarks/>
        public void PrepareMimeUploadAsync(string sessionId, int size) {
            // Prepares an upload asynchronously with a null userState.
            this.PrepareMimeUploadAsync(sessionId, size, null);
        }
        
        /// <remarks/>
        public void PrepareMimeUploadAsync(string sessionId, int size, object userState) {
            // The prepare callback is built once and reused for every later asynchronous prepare
            // on this proxy.
            if ((this.PrepareMimeUploadOperationCompleted == null)) {
                this.PrepareMimeUploadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPrepareMimeUploadOperationCompleted);
            }
            // sessionId and size are sent in this order; the name string must match
            // PrepareMimeUpload exactly.
            this.InvokeAsync("PrepareMimeUpload", new object[] {
                        sessionId,
                        size}, this.PrepareMimeUploadOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the finished prepare call into PrepareMimeUploadCompleted, dropping it when no
        /// handler is attached.
        /// </summary>
        private void OnPrepareMimeUploadOperationCompleted(object arg) {
            if ((this.PrepareMimeUploadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled travel with the DocTransferInfo, so a handler must check
                // them before starting chunk uploads.
                this.PrepareMimeUploadCompleted(this, new PrepareMimeUploadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://contactcenter.example/vccagent/UploadMimeChunk", RequestNamespace="http://contactcenter.example/vccagent/", ResponseNamespace="http://contactcenter.example/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UploadMimeChunk(string sessionId, string docId, int chunkNo, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] content) {
            // content is written as base64 text inside the request, so every 3 bytes become 4
            // characters: a 48,000-byte chunk grows to 64,000 characters before the SOAP envelope
            // is added.
            object[] results = this.Invoke("UploadMimeChunk", new object[] {
                        sessionId,
                        docId,
                        chunkNo,
                        content});
            // The ErrorCode reports this one chunk only; a failure in one chunk leaves the others
            // as already sent.
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void UploadMimeChunkAsync(string sessionId, string docId, int chunkNo, byte[] content) {
            // Sends one chunk asynchronously without caller state, so overlapping chunk uploads
            // cannot be matched to their replies by state.
            this.UploadMimeChunkAsync(sessionId, docId, chunkNo, content, null);
        }
        
        /// <remarks/>
        public void UploadMimeChunkAsync(string sessionId, string docId, int chunkNo, byte[] content, object userState) {
            // Shares the cached delegate across all chunk uploads on this instance.
            if ((this.UploadMimeChunkOperationCompleted == null)) {
                this.UploadMimeChunkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadMimeChunkOperationCompleted);
            }
            // chunkNo and content are sent exactly as given; this class keeps no record of sent
            // chunks, so ordering, gaps and repeats are left to the caller and the service.
            this.InvokeAsync("UploadMimeChunk", new object[] {
                        sessionId,
                        docId,
                        chunkNo,
                        content}, this.UploadMimeChunkOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers each chunk's ErrorCode through UploadMimeChunkCompleted; with no subscriber,
        /// failed chunks are silently lost.
        /// </summary>
        private void OnUploadMimeChunkOperationCompleted(object arg) {
            if ((this.UploadMimeChunkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passing a distinct userState per chunk, such as the chunk number, lets this
                // event tell the replies apart.
                this.UploadMimeChunkCompleted(this, new UploadMimeChunkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://contactcenter.example/vccagent/CompleteMimeUpload", RequestNamespace="http://contactcenter.example/vccagent/", ResponseNamespace="http://contactcenter.example/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode CompleteMimeUpload(string sessionId, string docId, bool cancel) {
            // The same operation is used whether cancel is true or false; the flag is sent as an
            // xs:boolean after docId, and what it does is decided by the service.
            object[] results = this.Invoke("CompleteMimeUpload", new object[] {
                        sessionId,
                        docId,
                        cancel});
            // A SOAP-level failure throws instead of returning an ErrorCode.
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void CompleteMimeUploadAsync(string sessionId, string docId, bool cancel) {
            // Finishes or cancels an upload asynchronously with a null userState.
            this.CompleteMimeUploadAsync(sessionId, docId, cancel, null);
        }
        
        /// <remarks/>
        public void CompleteMimeUploadAsync(string sessionId, string docId, bool cancel, object userState) {
            // Creates the completion delegate on first use only.
            if ((this.CompleteMimeUploadOperationCompleted == null)) {
                this.CompleteMimeUploadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCompleteMimeUploadOperationCompleted);
            }
            // The three arguments must stay in signature order, with cancel last.
            this.InvokeAsync("CompleteMimeUpload", new object[] {
                        sessionId,
                        docId,
                        cancel}, this.CompleteMimeUploadOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CompleteMimeUploadCompleted when the finishing call returns; nothing happens if
        /// no one has subscribed.
        /// </summary>
        private void OnCompleteMimeUploadOperationCompleted(object arg) {
            if ((this.CompleteMimeUploadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers receive the reply together with any transport error and the
                // cancellation flag.
                this.CompleteMimeUploadCompleted(this, new CompleteMimeUploadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://contactcenter.example/vccagent/SendEmail", RequestNamespace="http://contactcenter.example/vccagent/", ResponseNamespace="http://contactcenter.example/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public QueueOutgoingMailResponse SendEmail(string sessionId, string docId, MailAction action, short priority, string sourceMailId) {
            // action is a MailAction and priority a short, so priority is limited to −32,768
            // through 32,767. The five values are sent in this order inside the SendEmail wrapper
            // element.
            object[] results = this.Invoke("SendEmail", new object[] {
                        sessionId,
                        docId,
                        action,
                        priority,
                        sourceMailId});
            // Unlike most operations here, the reply is a QueueOutgoingMailResponse object rather
            // than an ErrorCode, so success has to be read from its members.
            return ((QueueOutgoingMailResponse)(results[0]));
        }
        
        /// <remarks/>
        public void SendEmailAsync(string sessionId, string docId, MailAction action, short priority, string sourceMailId) {
            // Queues a mail asynchronously with no caller state.
            this.SendEmailAsync(sessionId, docId, action, priority, sourceMailId, null);
        }
        
        /// <remarks/>
        public void SendEmailAsync(string sessionId, string docId, MailAction action, short priority, string sourceMailId, object userState) {
            // The send callback is built on the first asynchronous send and then reused.
            if ((this.SendEmailOperationCompleted == null)) {
                this.SendEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendEmailOperationCompleted);
            }
            // The argument order has to match SendEmail's signature, with docId second and
            // sourceMailId last.
            this.InvokeAsync("SendEmail", new object[] {
                        sessionId,
                        docId,
                        action,
                        priority,
                        sourceMailId}, this.SendEmailOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SendEmailCompleted with the queued-mail response; without a subscriber the
        /// response and any error are dropped.
        /// </summary>
        private void OnSendEmailOperationCompleted(object arg) {
            if ((this.SendEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // UserState comes back as passed, so a caller sending several mails at once can
                // tell which reply belongs to which.
                this.SendEmailCompleted(this, new SendEmailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://contactcenter.example/vccagent/ReplaceEmailContent", RequestNamespace="http://contactcenter.example/vccagent/", ResponseNamespace="http://contactcenter.example/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ReplaceEmailContent(string sessionId, string mailId, string docId, bool isIncomingEmail) {
            // mailId and docId are two separate strings and isIncomingEmail is a flag; all three
            // follow sessionId in exactly this order.
            object[] results = this.Invoke("ReplaceEmailContent", new object[] {
                        sessionId,
                        mailId,
                        docId,
                        isIncomingEmail});
            // Returns the service's ErrorCode for the replacement; faults throw from Invoke.
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void ReplaceEmailContentAsync(string sessionId, string mailId, string docId, bool isIncomingEmail) {
            // Replaces content asynchronously with a null userState.
            this.ReplaceEmailContentAsync(sessionId, mailId, docId, isIncomingEmail, null);
        }
        
        /// <remarks/>
        public void ReplaceEmailContentAsync(string sessionId, string mailId, string docId, bool isIncomingEmail, object userState) {
            // Creates the delegate once per instance, on first use.
            if ((this.ReplaceEmailContentOperationCompleted == null)) {
                this.ReplaceEmailContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReplaceEmailContentOperationCompleted);
            }
            // Keeps the four arguments in the same order as ReplaceEmailContent's parameters.
            this.InvokeAsync("ReplaceEmailContent", new object[] {
                        sessionId,
                        mailId,
                        docId,
                        isIncomingEmail}, this.ReplaceEmailContentOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports the replacement outcome through ReplaceEmailContentCompleted; no handler means
        /// no notice.
        /// </summary>
        private void OnReplaceEmailContentOperationCompleted(object arg) {
            if ((this.ReplaceEmailContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event carries the ErrorCode inside Results together with Error and
                // Cancelled.
                this.ReplaceEmailContentCompleted(this, new ReplaceEmailContentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://contactcenter.example/vccagent/GetAssignedMailInfoWithoutContent", RequestNamespace="http://contactcenter.example/vccagent/", ResponseNamespace="http://contactcenter.example/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MailInfo GetAssignedMailInfoWithoutContent(string sessionId, string mailId) {
            // Asks only for the mail's info by mailId; the reply is cast to MailInfo.
            object[] results = this.Invoke("GetAssignedMailInfoWithoutContent", new object[] {
                        sessionId,
                        mailId});
            return ((MailInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GetAssignedMailInfoWithoutContentAsync(string sessionId, string mailId) {
            // Fetches mail info asynchronously without caller state.
            this.GetAssignedMailInfoWithoutContentAsync(sessionId, mailId, null);
        }
        
        /// <remarks/>
        public void GetAssignedMailInfoWithoutContentAsync(string sessionId, string mailId, object userState) {
            // Builds the callback on the first asynchronous fetch and keeps it.
            if ((this.GetAssignedMailInfoWithoutContentOperationCompleted == null)) {
                this.GetAssignedMailInfoWithoutContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAssignedMailInfoWithoutContentOperationCompleted);
            }
            // sessionId then mailId, matching the method's parameter order.
            this.InvokeAsync("GetAssignedMailInfoWithoutContent", new object[] {
                        sessionId,
                        mailId}, this.GetAssignedMailInfoWithoutContentOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetAssignedMailInfoWithoutContentCompleted when a subscriber exists.
        /// </summary>
        private void OnGetAssignedMailInfoWithoutContentOperationCompleted(object arg) {
            if ((this.GetAssignedMailInfoWithoutContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAssignedMailInfoWithoutContentCompleted(this, new GetAssignedMailInfoWithoutContentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://contactcenter.example/vccagent/PrepareMimeDownload", RequestNamespace="http://contactcenter.example/vccagent/", ResponseNamespace="http://contactcenter.example/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DocTransferInfo PrepareMimeDownload(string sessionId, string mailId) {
            // Unlike PrepareMimeUpload, this prepare step is keyed by mailId instead of a size,
            // yet returns the same DocTransferInfo type.
            object[] results = this.Invoke("PrepareMimeDownload", new object[] {
                        sessionId,
                        mailId});
            // The DocTransferInfo is returned as deserialized; this class does not read it.
            return ((DocTransferInfo)(results[0]));
        }
        
        /// <remarks/>
        public void PrepareMimeDownloadAsync(string sessionId, string mailId) {
            this.PrepareMimeDownloadAsync(sessionId, mailId, null);
        }
        
        /// <remarks/>
        public void PrepareMimeDownloadAsync(string sessionId, string mailId, object userState) {
            // Shares one cached delegate among all asynchronous download preparations.
            if ((this.PrepareMimeDownloadOperationCompleted == null)) {
                this.PrepareMimeDownloadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPrepareMimeDownloadOperationCompleted);
            }
            // Arguments are sent as sessionId then mailId.
            this.InvokeAsync("PrepareMimeDownload", new object[] {
                        sessionId,
                        mailId}, this.PrepareMimeDownloadOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises PrepareMimeDownloadCompleted; without handlers the prepared transfer info is
        /// lost.
        /// </summary>
        private void OnPrepareMimeDownloadOperationCompleted(object arg) {
            if ((this.PrepareMimeDownloadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PrepareMimeDownloadCompleted(this, new PrepareMimeDownloadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://contactcenter.example/vccagent/DownloadMimeChunk", RequestNamespace="http://contactcenter.example/vccagent/", ResponseNamespace="http://contactcenter.example/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DownloadMimeChunk(string sessionId, string docId, int chunkNo) {
            // Each chunk comes back as base64 text decoded into bytes, so 64,000 characters in the
            // reply yield 48,000 bytes.
            object[] results = this.Invoke("DownloadMimeChunk", new object[] {
                        sessionId,
                        docId,
                        chunkNo});
            // The decoded bytes are returned as they are; nothing here joins chunks, so the caller
            // must join them in chunkNo order.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void DownloadMimeChunkAsync(string sessionId, string docId, int chunkNo) {
            this.DownloadMimeChunkAsync(sessionId, docId, chunkNo, null);
        }
        
        /// <remarks/>
        public void DownloadMimeChunkAsync(string sessionId, string docId, int chunkNo, object userState) {
            // The chunk-download delegate is created on the first call and reused.
            if ((this.DownloadMimeChunkOperationCompleted == null)) {
                this.DownloadMimeChunkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadMimeChunkOperationCompleted);
            }
            // sessionId, docId and chunkNo are sent in signature order.
            this.InvokeAsync("DownloadMimeChunk", new object[] {
                        sessionId,
                        docId,
                        chunkNo}, this.DownloadMimeChunkOperationCompleted, userState);
        }
        
        /// <summary>
        /// Each asynchronous chunk download ends here; a distinct userState per chunk keeps the
        /// replies apart.
        /// </summary>
        private void OnDownloadMimeChunkOperationCompleted(object arg) {
            if ((this.DownloadMimeChunkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error must be checked before the bytes are used, since a failed chunk arrives
                // through the same event.
                this.DownloadMimeChunkCompleted(this, new DownloadMimeChunkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://contactcenter.example/vccagent/CompleteMimeDownload", RequestNamespace="http://contactcenter.example/vccagent/", ResponseNamespace="http://contactcenter.example/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode CompleteMimeDownload(string sessionId, string docId) {
            // Ends a download by docId alone; no chunk count or size is sent.
            object[] results = this.Invoke("CompleteMimeDownload", new object[] {
                        sessionId,
                        docId});
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void CompleteMimeDownloadAsync(string sessionId, string docId) {
            this.CompleteMimeDownloadAsync(sessionId, docId, null);
        }
        
        /// <remarks/>
        public void CompleteMimeDownloadAsync(string sessionId, string docId, object userState) {
            // Created on first use and stored for later calls.
            if ((this.CompleteMimeDownloadOperationCompleted == null)) {
                this.CompleteMimeDownloadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCompleteMimeDownloadOperationCompleted);
            }
            this.InvokeAsync("CompleteMimeDownload", new object[] {
                        sessionId,
                        docId}, this.CompleteMimeDownloadOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CompleteMimeDownloadCompleted if anyone is listening.
        /// </summary>
        private void OnCompleteMimeDownloadOperationCompleted(object arg) {
            if ((this.CompleteMimeDownloadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CompleteMimeDownloadCompleted(this, new CompleteMimeDownloadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://contactcenter.example/vccagent/PrepareEmailTemplateDownload", RequestNamespace="http://contactcenter.example/vccagent/", ResponseNamespace="http://contactcenter.example/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DocTransferInfo PrepareEmailTemplateDownload(string sessionId, string templateId) {
            // Keyed by templateId; the reply uses the same DocTransferInfo type as the mail
            // transfers.
            object[] results = this.Invoke("PrepareEmailTemplateDownload", new object[] {
                        sessionId,
                        templateId});
            return ((DocTransferInfo)(results[0]));
        }
        
        /// <remarks/>
        public void PrepareEmailTemplateDownloadAsync(string sessionId, string templateId) {
            this.PrepareEmailTemplateDownloadAsync(sessionId, templateId, null);
        }
        
        /// <remarks/>
        public void PrepareEmailTemplateDownloadAsync(string sessionId, string templateId, object userState) {
            // The template prepare callback is cached after the first call.
            if ((this.PrepareEmailTemplateDownloadOperationCompleted == null)) {
                this.PrepareEmailTemplateDownloadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPrepareEmailTemplateDownloadOperationCompleted);
            }
            this.InvokeAsync("PrepareEmailTemplateDownload", new object[] {
                        sessionId,
                        templateId}, this.PrepareEmailTemplateDownloadOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises PrepareEmailTemplateDownloadCompleted when a handler is attached.
        /// </summary>
        private void OnPrepareEmailTemplateDownloadOperationCompleted(object arg) {
            if ((this.PrepareEmailTemplateDownloadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PrepareEmailTemplateDownloadCompleted(this, new PrepareEmailTemplateDownloadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://contactcenter.example/vccagent/DownloadEmailTemplateChunk", RequestNamespace="http://contactcenter.example/vccagent/", ResponseNamespace="http://contactcenter.example/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DownloadEmailTemplateChunk(string sessionId, string docId, int chunkNo) {
            // Template chunks are fetched by docId and chunkNo, with the same base64 decoding as
            // mail chunks.
            object[] results = this.Invoke("DownloadEmailTemplateChunk", new object[] {
                        sessionId,
                        docId,
                        chunkNo});
            // Chunks come back one at a time; the caller joins them.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void DownloadEmailTemplateChunkAsync(string sessionId, string docId, int chunkNo) {
            this.DownloadEmailTemplateChunkAsync(sessionId, docId, chunkNo, null);
        }
        
        /// <remarks/>
        public void DownloadEmailTemplateChunkAsync(string sessionId, string docId, int chunkNo, object userState) {
            // The delegate is built once, on the first template chunk request.
            if ((this.DownloadEmailTemplateChunkOperationCompleted == null)) {
                this.DownloadEmailTemplateChunkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadEmailTemplateChunkOperationCompleted);
            }
            this.InvokeAsync("DownloadEmailTemplateChunk", new object[] {
                        sessionId,
                        docId,
                        chunkNo}, this.DownloadEmailTemplateChunkOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DownloadEmailTemplateChunkCompleted for each finished chunk, if there is a
        /// subscriber.
        /// </summary>
        private void OnDownloadEmailTemplateChunkOperationCompleted(object arg) {
            if ((this.DownloadEmailTemplateChunkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadEmailTemplateChunkCompleted(this, new DownloadEmailTemplateChunkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://contactcenter.example/vccagent/CompleteEmailTemplateDownload", RequestNamespace="http://contactcenter.example/vccagent/", ResponseNamespace="http://contactcenter.example/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode CompleteEmailTemplateDownload(string sessionId, string docId) {
            // Ends a template download by docId and returns the service's ErrorCode.
            object[] results = this.Invoke("CompleteEmailTemplateDownload", new object[] {
                        sessionId,
                        docId});
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void CompleteEmailTemplateDownloadAsync(string sessionId, string docId) {
            this.CompleteEmailTemplateDownloadAsync(sessionId, docId, null);
        }
        
        /// <remarks/>
        public void CompleteEmailTemplateDownloadAsync(string sessionId, string docId, object userState) {
            // Created on first use, like the other completion delegates.
            if ((this.CompleteEmailTemplateDownloadOperationCompleted == null)) {
                this.CompleteEmailTemplateDownloadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCompleteEmailTemplateDownloadOperationCompleted);
            }
            this.InvokeAsync("CompleteEmailTemplateDownload", new object[] {
                        sessionId,
                        docId}, this.CompleteEmailTemplateDownloadOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports the end of a template download; without a handler the ErrorCode is dropped.
        /// </summary>
        private void OnCompleteEmailTemplateDownloadOperationCompleted(object arg) {
            if ((this.CompleteEmailTemplateDownloadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CompleteEmailTemplateDownloadCompleted(this, new CompleteEmailTemplateDownloadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://contactcenter.example/vccagent/GetIdentityProvidersForSSO", RequestNamespace="http://contactcenter.example/vccagent/", ResponseNamespace="http://contactcenter.example/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] GetIdentityProvidersForSSO(string clientId) {
            // Takes a clientId rather than a sessionId, so it needs no open session; the reply is
            // a plain int array.
            object[] results = this.Invoke("GetIdentityProvidersForSSO", new object[] {
                        clientId});
            // The int array is returned as it is, with no lookup or mapping in this class.
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public void GetIdentityProvidersForSSOAsync(string clientId) {
            this.GetIdentityProvidersForSSOAsync(clientId, null);
        }
        
        /// <remarks/>
        public void GetIdentityProvidersForSSOAsync(string clientId, object userState) {
            // Caches the identity-provider callback on first use.
            if ((this.GetIdentityProvidersForSSOOperationCompleted == null)) {
                this.GetIdentityProvidersForSSOOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIdentityProvidersForSSOOperationCompleted);
            }
            this.InvokeAsync("GetIdentityProvidersForSSO", new object[] {
                        clientId}, this.GetIdentityProvidersForSSOOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetIdentityProvidersForSSOCompleted with the int array, if a subscriber exists.
        /// </summary>
        private void OnGetIdentityProvidersForSSOOperationCompleted(object arg) {
            if ((this.GetIdentityProvidersForSSOCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIdentityProvidersForSSOCompleted(this, new GetIdentityProvidersForSSOCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://contactcenter.example/vccagent/OpenSSOClientSession", RequestNamespace="http://contactcenter.example/vccagent/", ResponseNamespace="http://contactcenter.example/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OpenSessionResponse OpenSSOClientSession(string deviceId, string media, string clientId, string ssoToken, string phoneExt, bool takeOverPhoneExt) {
            // Opens a session from an SSO token without any sessionId: the six values are sent in
            // this order, and takeOverPhoneExt travels as an xs:boolean.
            object[] results = this.Invoke("OpenSSOClientSession", new object[] {
                        deviceId,
                        media,
                        clientId,
                        ssoToken,
                        phoneExt,
                        takeOverPhoneExt});
            // The reply is cast to OpenSessionResponse; faults and network errors throw instead.
            return ((OpenSessionResponse)(results[0]));
        }
        
        /// <remarks/>
        public void OpenSSOClientSessionAsync(string deviceId, string media, string clientId, string ssoToken, string phoneExt, bool takeOverPhoneExt) {
            // Opens the SSO session asynchronously with a null userState.
            this.OpenSSOClientSessionAsync(deviceId, media, clientId, ssoToken, phoneExt, takeOverPhoneExt, null);
        }
        
        /// <remarks/>
        public void OpenSSOClientSessionAsync(string deviceId, string media, string clientId, string ssoToken, string phoneExt, bool takeOverPhoneExt, object userState) {
            // The delegate is stored on first use and reused for later asynchronous session
            // openings.
            if ((this.OpenSSOClientSessionOperationCompleted == null)) {
                this.OpenSSOClientSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOpenSSOClientSessionOperationCompleted);
            }
            // Argument order must match OpenSSOClientSession's signature, because InvokeAsync
            // pairs values with parameters by position.
            this.InvokeAsync("OpenSSOClientSession", new object[] {
                        deviceId,
                        media,
                        clientId,
                        ssoToken,
                        phoneExt,
                        takeOverPhoneExt}, this.OpenSSOClientSessionOperationCompleted, userState);
        }
    }
}
