#pragma warning disable 1591

namespace Elsavel.Client.Agent.AgentWebService {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Data;
    
    
    public partial class VCCAgent : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Receives the outcome of the queued team template request once InvokeAsync finishes. When
        /// nothing is subscribed to GetMailTemplateListByTeamCompleted, the result, any error and
        /// the cancel flag are discarded. A caller that starts the async call has to attach its
        /// handler before the call finishes, or it never learns how the call ended.
        /// </summary>
        private void OnGetMailTemplateListByTeamOperationCompleted(object arg) {
            if ((this.GetMailTemplateListByTeamCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied across unchanged. A failed
                // call therefore reaches the handler as a non-null Error rather than as an
                // exception thrown on this path.
                this.GetMailTemplateListByTeamCompleted(this, new GetMailTemplateListByTeamCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetMailTemplateListByQueue", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MailTemplateInfo[] GetMailTemplateListByQueue(string sessionId, int queueId) {
            // Invoke serializes these values, in this order, as child elements of a wrapper
            // element named after the operation. It blocks the calling thread until the reply
            // arrives and throws on failure, for example a SoapException for a server fault,
            // rather than returning. The array order has to match this method's parameter order,
            // because that is how each value is paired with its declared parameter.
            object[] results = this.Invoke("GetMailTemplateListByQueue", new object[] {
                        sessionId,
                        queueId});
            // Index 0 holds the return value. Casting null to an array type yields null, so
            // callers can get null here as well as an empty array and should handle both.
            return ((MailTemplateInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GetMailTemplateListByQueueAsync(string sessionId, int queueId) {
            // Delegates with a null userState. Every completed event raised for a call started
            // through this overload therefore reports UserState as null, and callers cannot use it
            // to tell concurrent queue requests apart.
            this.GetMailTemplateListByQueueAsync(sessionId, queueId, null);
        }
        
        /// <remarks/>
        public void GetMailTemplateListByQueueAsync(string sessionId, int queueId, object userState) {
            // The callback delegate is created on the first async call and kept in the field.
            // Every later call for this operation, from either overload, reuses that same
            // delegate.
            if ((this.GetMailTemplateListByQueueOperationCompleted == null)) {
                this.GetMailTemplateListByQueueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMailTemplateListByQueueOperationCompleted);
            }
            // InvokeAsync returns at once and runs the request in the background. Completion is
            // posted through the synchronization context captured here, so on a UI thread the
            // completed event fires back on that thread. userState is handed back unchanged and is
            // also the value CancelAsync takes to cancel this particular call.
            this.InvokeAsync("GetMailTemplateListByQueue", new object[] {
                        sessionId,
                        queueId}, this.GetMailTemplateListByQueueOperationCompleted, userState);
        }
        
        private void OnGetMailTemplateListByQueueOperationCompleted(object arg) {
            if ((this.GetMailTemplateListByQueueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Same hand-off as the other handlers. Without a subscriber on
                // GetMailTemplateListByQueueCompleted, the array, error or cancellation from the
                // queue request is dropped.
                this.GetMailTemplateListByQueueCompleted(this, new GetMailTemplateListByQueueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetMailTemplateData", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MailTemplateInfo GetMailTemplateData(string sessionId, string templateId) {
            // The template is identified by a string here, unlike the integer queue id of the list
            // call. The proxy sends it as given, with no client-side check for null or empty text.
            object[] results = this.Invoke("GetMailTemplateData", new object[] {
                        sessionId,
                        templateId});
            // Returns whatever single object sits at index 0. No client-side check confirms that
            // the returned template matches the templateId that was sent.
            return ((MailTemplateInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GetMailTemplateDataAsync(string sessionId, string templateId) {
            // Short form that fixes userState at null. A caller that needs to cancel or correlate
            // several template fetches uses the three-argument overload instead.
            this.GetMailTemplateDataAsync(sessionId, templateId, null);
        }
        
        /// <remarks/>
        public void GetMailTemplateDataAsync(string sessionId, string templateId, object userState) {
            if ((this.GetMailTemplateDataOperationCompleted == null)) {
                this.GetMailTemplateDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMailTemplateDataOperationCompleted);
            }
            // Queues the same two-value request as the blocking version. Its outcome arrives only
            // through GetMailTemplateDataCompleted and is never returned from this method.
            this.InvokeAsync("GetMailTemplateData", new object[] {
                        sessionId,
                        templateId}, this.GetMailTemplateDataOperationCompleted, userState);
        }
        
        private void OnGetMailTemplateDataOperationCompleted(object arg) {
            if ((this.GetMailTemplateDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Invoked on the captured context once the template fetch ends. Cancelled and
                // Error are passed along so the subscriber can check them before reading the
                // template.
                this.GetMailTemplateDataCompleted(this, new GetMailTemplateDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetMailTrackingSettings", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CallTrackingSettings GetMailTrackingSettings(string sessionId) {
            // Only the session id is sent. The operation takes no mail or queue argument, so the
            // settings returned depend solely on the session the server associates with that id.
            object[] results = this.Invoke("GetMailTrackingSettings", new object[] {
                        sessionId});
            // The reply is deserialized into CallTrackingSettings even though the operation is
            // about mail. Changing that type changes what this call and the call-tracking users of
            // the same type can carry.
            return ((CallTrackingSettings)(results[0]));
        }
        
        /// <remarks/>
        public void GetMailTrackingSettingsAsync(string sessionId) {
            // Null userState again. This matters only when several settings requests run at once
            // and must be told apart in the completed event.
            this.GetMailTrackingSettingsAsync(sessionId, null);
        }
        
        /// <remarks/>
        public void GetMailTrackingSettingsAsync(string sessionId, object userState) {
            if ((this.GetMailTrackingSettingsOperationCompleted == null)) {
                this.GetMailTrackingSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMailTrackingSettingsOperationCompleted);
            }
            // Posts the request without blocking. The settings reach the caller only through
            // GetMailTrackingSettingsCompleted.
            this.InvokeAsync("GetMailTrackingSettings", new object[] {
                        sessionId}, this.GetMailTrackingSettingsOperationCompleted, userState);
        }
        
        private void OnGetMailTrackingSettingsOperationCompleted(object arg) {
            if ((this.GetMailTrackingSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMailTrackingSettingsCompleted(this, new GetMailTrackingSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetScreenPopInfoForEmail", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ScreenPopInfo GetScreenPopInfoForEmail(string sessionId, string mailId) {
            // mailId is sent as a plain string next to the session id. The screen-pop data is
            // chosen entirely by the server from these two values.
            object[] results = this.Invoke("GetScreenPopInfoForEmail", new object[] {
                        sessionId,
                        mailId});
            // A null at index 0 passes through the cast for a class type, so callers should not
            // assume screen-pop data is always present.
            return ((ScreenPopInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GetScreenPopInfoForEmailAsync(string sessionId, string mailId) {
            this.GetScreenPopInfoForEmailAsync(sessionId, mailId, null);
        }
        
        /// <remarks/>
        public void GetScreenPopInfoForEmailAsync(string sessionId, string mailId, object userState) {
            // Lazy, one-time creation of the callback. Later email screen-pop requests share the
            // same delegate.
            if ((this.GetScreenPopInfoForEmailOperationCompleted == null)) {
                this.GetScreenPopInfoForEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScreenPopInfoForEmailOperationCompleted);
            }
            this.InvokeAsync("GetScreenPopInfoForEmail", new object[] {
                        sessionId,
                        mailId}, this.GetScreenPopInfoForEmailOperationCompleted, userState);
        }
        
        private void OnGetScreenPopInfoForEmailOperationCompleted(object arg) {
            if ((this.GetScreenPopInfoForEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the four completion values unchanged. A cancelled call still raises the
                // event, with Cancelled set, as long as someone is subscribed.
                this.GetScreenPopInfoForEmailCompleted(this, new GetScreenPopInfoForEmailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetInCallStatusTransitionTableForLync", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataTable GetInCallStatusTransitionTableForLync(string sessionId) {
            // The DataTable is rebuilt from the XML reply. Its columns and rows come from the
            // server, not from anything declared in this code.
            object[] results = this.Invoke("GetInCallStatusTransitionTableForLync", new object[] {
                        sessionId});
            // Callers should look up columns by name and check for a null table. The proxy adds no
            // shape check of its own.
            return ((DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetInCallStatusTransitionTableForLyncAsync(string sessionId) {
            this.GetInCallStatusTransitionTableForLyncAsync(sessionId, null);
        }
        
        /// <remarks/>
        public void GetInCallStatusTransitionTableForLyncAsync(string sessionId, object userState) {
            if ((this.GetInCallStatusTransitionTableForLyncOperationCompleted == null)) {
                this.GetInCallStatusTransitionTableForLyncOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInCallStatusTransitionTableForLyncOperationCompleted);
            }
            // Only the session id goes out. The table arrives later through
            // GetInCallStatusTransitionTableForLyncCompleted on the captured context.
            this.InvokeAsync("GetInCallStatusTransitionTableForLync", new object[] {
                        sessionId}, this.GetInCallStatusTransitionTableForLyncOperationCompleted, userState);
        }
        
        private void OnGetInCallStatusTransitionTableForLyncOperationCompleted(object arg) {
            if ((this.GetInCallStatusTransitionTableForLyncCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInCallStatusTransitionTableForLyncCompleted(this, new GetInCallStatusTransitionTableForLyncCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/Prepare3WayCalling", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode Prepare3WayCalling(string sessionId, string destPhoneNumber, int millisecondsTimeout) {
            // destPhoneNumber is sent as a raw string with no formatting or validation here.
            // millisecondsTimeout is just another value in the request body and does not change
            // the proxy's own Timeout. With millisecondsTimeout at 120000 and the default Timeout
            // of 100000, Invoke would throw after 100 seconds without a reply.
            object[] results = this.Invoke("Prepare3WayCalling", new object[] {
                        sessionId,
                        destPhoneNumber,
                        millisecondsTimeout});
            // A reply that comes back without an exception only means the request completed.
            // Callers must inspect the returned ErrorCode to learn whether the server accepted the
            // step.
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void Prepare3WayCallingAsync(string sessionId, string destPhoneNumber, int millisecondsTimeout) {
            // Three-argument form with a null userState. Since the outcome of this call is an
            // ErrorCode the caller usually acts on, the userState overload helps when more than
            // one prepare can be in flight.
            this.Prepare3WayCallingAsync(sessionId, destPhoneNumber, millisecondsTimeout, null);
        }
        
        /// <remarks/>
        public void Prepare3WayCallingAsync(string sessionId, string destPhoneNumber, int millisecondsTimeout, object userState) {
            if ((this.Prepare3WayCallingOperationCompleted == null)) {
                this.Prepare3WayCallingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPrepare3WayCallingOperationCompleted);
            }
            // The values travel in the same order as in the blocking call, so any change to the
            // parameter list has to be mirrored in both arrays.
            this.InvokeAsync("Prepare3WayCalling", new object[] {
                        sessionId,
                        destPhoneNumber,
                        millisecondsTimeout}, this.Prepare3WayCallingOperationCompleted, userState);
        }
        
        private void OnPrepare3WayCallingOperationCompleted(object arg) {
            if ((this.Prepare3WayCallingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Delivers the ErrorCode result, or the error or cancel flag, to
                // Prepare3WayCallingCompleted subscribers. With none attached, the outcome of the
                // prepare step is lost.
                this.Prepare3WayCallingCompleted(this, new Prepare3WayCallingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/PrepareSecondLevelIvr3WayCalling", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode PrepareSecondLevelIvr3WayCalling(string sessionId, int ivrId, int msTimeout) {
            // ivrId replaces the phone number of Prepare3WayCalling, and the timeout parameter is
            // named msTimeout here. In this literal wrapped style the element names follow the
            // parameter names, so renaming a parameter changes the request on the wire.
            object[] results = this.Invoke("PrepareSecondLevelIvr3WayCalling", new object[] {
                        sessionId,
                        ivrId,
                        msTimeout});
            // Same contract as the other prepare calls: an ErrorCode comes back and must be
            // checked by the caller.
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void PrepareSecondLevelIvr3WayCallingAsync(string sessionId, int ivrId, int msTimeout) {
            this.PrepareSecondLevelIvr3WayCallingAsync(sessionId, ivrId, msTimeout, null);
        }
        
        /// <remarks/>
        public void PrepareSecondLevelIvr3WayCallingAsync(string sessionId, int ivrId, int msTimeout, object userState) {
            if ((this.PrepareSecondLevelIvr3WayCallingOperationCompleted == null)) {
                this.PrepareSecondLevelIvr3WayCallingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPrepareSecondLevelIvr3WayCallingOperationCompleted);
            }
            // Queues ivrId and msTimeout in signature order. The completion callback is the
            // delegate cached in the field just above.
            this.InvokeAsync("PrepareSecondLevelIvr3WayCalling", new object[] {
                        sessionId,
                        ivrId,
                        msTimeout}, this.PrepareSecondLevelIvr3WayCallingOperationCompleted, userState);
        }
        
        private void OnPrepareSecondLevelIvr3WayCallingOperationCompleted(object arg) {
            if ((this.PrepareSecondLevelIvr3WayCallingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PrepareSecondLevelIvr3WayCallingCompleted(this, new PrepareSecondLevelIvr3WayCallingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/Prepare3WayCallingWithCLID", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode Prepare3WayCallingWithCLID(string sessionId, string destPhoneNumber, string callingName, string callingNumber, int millisecondsTimeout) {
            // callingName and callingNumber sit between the destination and the timeout. This
            // array order is the wire order, so adding or moving a value means updating the
            // signature, this array and the async array together.
            object[] results = this.Invoke("Prepare3WayCallingWithCLID", new object[] {
                        sessionId,
                        destPhoneNumber,
                        callingName,
                        callingNumber,
                        millisecondsTimeout});
            // Like Prepare3WayCalling, this reports failure through the returned ErrorCode, not
            // only through exceptions.
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void Prepare3WayCallingWithCLIDAsync(string sessionId, string destPhoneNumber, string callingName, string callingNumber, int millisecondsTimeout) {
            this.Prepare3WayCallingWithCLIDAsync(sessionId, destPhoneNumber, callingName, callingNumber, millisecondsTimeout, null);
        }
        
        /// <remarks/>
        public void Prepare3WayCallingWithCLIDAsync(string sessionId, string destPhoneNumber, string callingName, string callingNumber, int millisecondsTimeout, object userState) {
            if ((this.Prepare3WayCallingWithCLIDOperationCompleted == null)) {
                this.Prepare3WayCallingWithCLIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPrepare3WayCallingWithCLIDOperationCompleted);
            }
            // Five values are queued in the same order as the blocking version. A mismatch between
            // the two arrays would send the caller-id fields to the wrong elements.
            this.InvokeAsync("Prepare3WayCallingWithCLID", new object[] {
                        sessionId,
                        destPhoneNumber,
                        callingName,
                        callingNumber,
                        millisecondsTimeout}, this.Prepare3WayCallingWithCLIDOperationCompleted, userState);
        }
        
        private void OnPrepare3WayCallingWithCLIDOperationCompleted(object arg) {
            if ((this.Prepare3WayCallingWithCLIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Prepare3WayCallingWithCLIDCompleted(this, new Prepare3WayCallingWithCLIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/PrepareSecondLevelIvr3WayCallingWithCLID", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode PrepareSecondLevelIvr3WayCallingWithCLID(string sessionId, int ivrId, string callingName, string callingNumber, int msTimeout) {
            // Combines the IVR target with caller-id strings. The timeout is an int passed without
            // client-side range checks, so zero or negative values go to the server unchanged.
            object[] results = this.Invoke("PrepareSecondLevelIvr3WayCallingWithCLID", new object[] {
                        sessionId,
                        ivrId,
                        callingName,
                        callingNumber,
                        msTimeout});
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void PrepareSecondLevelIvr3WayCallingWithCLIDAsync(string sessionId, int ivrId, string callingName, string callingNumber, int msTimeout) {
            this.PrepareSecondLevelIvr3WayCallingWithCLIDAsync(sessionId, ivrId, callingName, callingNumber, msTimeout, null);
        }
        
        /// <remarks/>
        public void PrepareSecondLevelIvr3WayCallingWithCLIDAsync(string sessionId, int ivrId, string callingName, string callingNumber, int msTimeout, object userState) {
            if ((this.PrepareSecondLevelIvr3WayCallingWithCLIDOperationCompleted == null)) {
                this.PrepareSecondLevelIvr3WayCallingWithCLIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPrepareSecondLevelIvr3WayCallingWithCLIDOperationCompleted);
            }
            // Asynchronous twin of the method above. userState is returned in
            // PrepareSecondLevelIvr3WayCallingWithCLIDCompletedEventArgs for correlation.
            this.InvokeAsync("PrepareSecondLevelIvr3WayCallingWithCLID", new object[] {
                        sessionId,
                        ivrId,
                        callingName,
                        callingNumber,
                        msTimeout}, this.PrepareSecondLevelIvr3WayCallingWithCLIDOperationCompleted, userState);
        }
        
        private void OnPrepareSecondLevelIvr3WayCallingWithCLIDOperationCompleted(object arg) {
            if ((this.PrepareSecondLevelIvr3WayCallingWithCLIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PrepareSecondLevelIvr3WayCallingWithCLIDCompleted(this, new PrepareSecondLevelIvr3WayCallingWithCLIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/Complete3WayCalling", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode Complete3WayCalling(string sessionId, bool accepted) {
            // accepted is sent as an XML boolean. The proxy keeps no record of an earlier prepare
            // call, so calling this without one still goes to the server, which alone decides the
            // resulting ErrorCode.
            object[] results = this.Invoke("Complete3WayCalling", new object[] {
                        sessionId,
                        accepted});
            // The ErrorCode is the only signal of whether the completion step took effect.
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void Complete3WayCallingAsync(string sessionId, bool accepted) {
            this.Complete3WayCallingAsync(sessionId, accepted, null);
        }
        
        /// <remarks/>
        public void Complete3WayCallingAsync(string sessionId, bool accepted, object userState) {
            if ((this.Complete3WayCallingOperationCompleted == null)) {
                this.Complete3WayCallingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnComplete3WayCallingOperationCompleted);
            }
            // Posts the completion request and returns. The outcome comes later through
            // Complete3WayCallingCompleted.
            this.InvokeAsync("Complete3WayCalling", new object[] {
                        sessionId,
                        accepted}, this.Complete3WayCallingOperationCompleted, userState);
        }
        
        private void OnComplete3WayCallingOperationCompleted(object arg) {
            if ((this.Complete3WayCallingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Complete3WayCallingCompleted(this, new Complete3WayCallingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/RemoveMemberFromConfCall", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode RemoveMemberFromConfCall(string sessionId, string removePartyId) {
            // removePartyId is a free-form string that the proxy does not interpret. Which party
            // it names is resolved by the server.
            object[] results = this.Invoke("RemoveMemberFromConfCall", new object[] {
                        sessionId,
                        removePartyId});
            // The returned ErrorCode is the only indication of whether the member was removed.
            return ((ErrorCode)(results[0]));
        }

        /// <remarks/>
        public void RemoveMemberFromConfCallAsync(string sessionId, string removePartyId) {
            this.RemoveMemberFromConfCallAsync(sessionId, removePartyId, null);
        }
        
        /// <remarks/>
        public void RemoveMemberFromConfCallAsync(string sessionId, string removePartyId, object userState) {
            if ((this.RemoveMemberFromConfCallOperationCompleted == null)) {
                this.RemoveMemberFromConfCallOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveMemberFromConfCallOperationCompleted);
            }
            // Non-blocking form. The handler bound in the line above raises
            // RemoveMemberFromConfCallCompleted with the result.
            this.InvokeAsync("RemoveMemberFromConfCall", new object[] {
                        sessionId,
                        removePartyId}, this.RemoveMemberFromConfCallOperationCompleted, userState);
        }
        
        private void OnRemoveMemberFromConfCallOperationCompleted(object arg) {
            if ((this.RemoveMemberFromConfCallCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveMemberFromConfCallCompleted(this, new RemoveMemberFromConfCallCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetConfCallMembers", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetConfCallMembers(string sessionId) {
            // Returns the member list as one string. No parsing happens here, so callers must
            // split or decode it themselves.
            object[] results = this.Invoke("GetConfCallMembers", new object[] {
                        sessionId});
            // A missing value at index 0 arrives as null, since the cast of null to string yields
            // null.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetConfCallMembersAsync(string sessionId) {
            this.GetConfCallMembersAsync(sessionId, null);
        }
        
        /// <remarks/>
        public void GetConfCallMembersAsync(string sessionId, object userState) {
            if ((this.GetConfCallMembersOperationCompleted == null)) {
                this.GetConfCallMembersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetConfCallMembersOperationCompleted);
            }
            // Queues the single-value request. The member string reaches subscribers of
            // GetConfCallMembersCompleted.
            this.InvokeAsync("GetConfCallMembers", new object[] {
                        sessionId}, this.GetConfCallMembersOperationCompleted, userState);
        }
        
        private void OnGetConfCallMembersOperationCompleted(object arg) {
            if ((this.GetConfCallMembersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetConfCallMembersCompleted(this, new GetConfCallMembersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/UpdateInboundControlledTransferAudioPath", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UpdateInboundControlledTransferAudioPath(string sessionId, string requestId, string callId, string targetCallId) {
            // Four strings are sent by position. callId and targetCallId share a type, so swapping
            // them compiles and serializes but names different calls to the server.
            object[] results = this.Invoke("UpdateInboundControlledTransferAudioPath", new object[] {
                        sessionId,
                        requestId,
                        callId,
                        targetCallId});
            // Audio path changes report their result only through this ErrorCode.
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateInboundControlledTransferAudioPathAsync(string sessionId, string requestId, string callId, string targetCallId) {
            this.UpdateInboundControlledTransferAudioPathAsync(sessionId, requestId, callId, targetCallId, null);
        }
        
        /// <remarks/>
        public void UpdateInboundControlledTransferAudioPathAsync(string sessionId, string requestId, string callId, string targetCallId, object userState) {
            if ((this.UpdateInboundControlledTransferAudioPathOperationCompleted == null)) {
                this.UpdateInboundControlledTransferAudioPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInboundControlledTransferAudioPathOperationCompleted);
            }
            // Same four values and order as the blocking call, handed to InvokeAsync with the
            // cached callback and the caller's userState.
            this.InvokeAsync("UpdateInboundControlledTransferAudioPath", new object[] {
                        sessionId,
                        requestId,
                        callId,
                        targetCallId}, this.UpdateInboundControlledTransferAudioPathOperationCompleted, userState);
        }
        
        private void OnUpdateInboundControlledTransferAudioPathOperationCompleted(object arg) {
            if ((this.UpdateInboundControlledTransferAudioPathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateInboundControlledTransferAudioPathCompleted(this, new UpdateInboundControlledTransferAudioPathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/UpdateOutboundControlledTransferAudioPath", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UpdateOutboundControlledTransferAudioPath(string sessionId, string requestId, string dialoutId, string targetCallId) {
            // dialoutId takes the place of callId from the inbound variant. Because element names
            // follow parameter names, the server receives a dialoutId element here rather than
            // callId.
            object[] results = this.Invoke("UpdateOutboundControlledTransferAudioPath", new object[] {
                        sessionId,
                        requestId,
                        dialoutId,
                        targetCallId});
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateOutboundControlledTransferAudioPathAsync(string sessionId, string requestId, string dialoutId, string targetCallId) {
            this.UpdateOutboundControlledTransferAudioPathAsync(sessionId, requestId, dialoutId, targetCallId, null);
        }
        
        /// <remarks/>
        public void UpdateOutboundControlledTransferAudioPathAsync(string sessionId, string requestId, string dialoutId, string targetCallId, object userState) {
            if ((this.UpdateOutboundControlledTransferAudioPathOperationCompleted == null)) {
                this.UpdateOutboundControlledTransferAudioPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateOutboundControlledTransferAudioPathOperationCompleted);
            }
            // Queues the outbound variant. Its completion is dispatched through
            // OnUpdateOutboundControlledTransferAudioPathOperationCompleted.
            this.InvokeAsync("UpdateOutboundControlledTransferAudioPath", new object[] {
                        sessionId,
                        requestId,
                        dialoutId,
                        targetCallId}, this.UpdateOutboundControlledTransferAudioPathOperationCompleted, userState);
        }
        
        private void OnUpdateOutboundControlledTransferAudioPathOperationCompleted(object arg) {
            if ((this.UpdateOutboundControlledTransferAudioPathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateOutboundControlledTransferAudioPathCompleted(this, new UpdateOutboundControlledTransferAudioPathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/Update3WayCallingAudioPath", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode Update3WayCallingAudioPath(string sessionId, string requestId, string targetCallId) {
            // Three strings: session, request id and target call id. There is no separate call id,
            // unlike the controlled-transfer variants.
            object[] results = this.Invoke("Update3WayCallingAudioPath", new object[] {
                        sessionId,
                        requestId,
                        targetCallId});
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void Update3WayCallingAudioPathAsync(string sessionId, string requestId, string targetCallId) {
            this.Update3WayCallingAudioPathAsync(sessionId, requestId, targetCallId, null);
        }
        
        /// <remarks/>
        public void Update3WayCallingAudioPathAsync(string sessionId, string requestId, string targetCallId, object userState) {
            if ((this.Update3WayCallingAudioPathOperationCompleted == null)) {
                this.Update3WayCallingAudioPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdate3WayCallingAudioPathOperationCompleted);
            }
            // Asynchronous form. The ErrorCode arrives through
            // Update3WayCallingAudioPathCompleted.
            this.InvokeAsync("Update3WayCallingAudioPath", new object[] {
                        sessionId,
                        requestId,
                        targetCallId}, this.Update3WayCallingAudioPathOperationCompleted, userState);
        }
        
        private void OnUpdate3WayCallingAudioPathOperationCompleted(object arg) {
            if ((this.Update3WayCallingAudioPathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Update3WayCallingAudioPathCompleted(this, new Update3WayCallingAudioPathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetItemDispositionSettings", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet GetItemDispositionSettings(string sessionId) {
            // Returns a whole DataSet, so several related tables can come back from one request.
            // The table names and relations are defined by the server's reply.
            object[] results = this.Invoke("GetItemDispositionSettings", new object[] {
                        sessionId});
            // A null at index 0 passes through the cast, so callers should check for null before
            // reading Tables.
            return ((DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetItemDispositionSettingsAsync(string sessionId) {
            this.GetItemDispositionSettingsAsync(sessionId, null);
        }
        
        /// <remarks/>
        public void GetItemDispositionSettingsAsync(string sessionId, object userState) {
            if ((this.GetItemDispositionSettingsOperationCompleted == null)) {
                this.GetItemDispositionSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetItemDispositionSettingsOperationCompleted);
            }
            // Posts the session-only request. The DataSet is delivered through
            // GetItemDispositionSettingsCompleted.
            this.InvokeAsync("GetItemDispositionSettings", new object[] {
                        sessionId}, this.GetItemDispositionSettingsOperationCompleted, userState);
        }
        
        private void OnGetItemDispositionSettingsOperationCompleted(object arg) {
            if ((this.GetItemDispositionSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetItemDispositionSettingsCompleted(this, new GetItemDispositionSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetItemDispSettingsByQueue", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet GetItemDispSettingsByQueue(string sessionId, int queueId) {
            // Same kind of DataSet as GetItemDispositionSettings, but narrowed by an integer
            // queueId. Any int, including zero or negative, is sent without a client-side check.
            object[] results = this.Invoke("GetItemDispSettingsByQueue", new object[] {
                        sessionId,
                        queueId});
            // The cast yields null when no DataSet comes back, as with the unfiltered settings
            // call.
            return ((DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetItemDispSettingsByQueueAsync(string sessionId, int queueId) {
            this.GetItemDispSettingsByQueueAsync(sessionId, queueId, null);
        }
        
        /// <remarks/>
        public void GetItemDispSettingsByQueueAsync(string sessionId, int queueId, object userState) {
            // Lazily creates and caches the callback delegate that InvokeAsync invokes when this
            // request finishes.
            if ((this.GetItemDispSettingsByQueueOperationCompleted == null)) {
                this.GetItemDispSettingsByQueueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetItemDispSettingsByQueueOperationCompleted);
            }
            // Queues the session and queue id. The result is delivered later through the cached
            // callback on the synchronization context captured at this call.
            this.InvokeAsync("GetItemDispSettingsByQueue", new object[] {
                        sessionId,
                        queueId}, this.GetItemDispSettingsByQueueOperationCompleted, userState);
        }
    }
}

#pragma warning restore 1591
