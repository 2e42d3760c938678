/*
 * Sends SOAP requests to the vccagent web service and turns the replies into typed values, as part
 * of a client proxy built on SoapHttpClientProtocol. Each operation comes as a blocking method
 * that calls Invoke and casts the first result, plus a pair of Async overloads that pass the same
 * arguments to InvokeAsync. Async completion flows through a lazily created SendOrPostCallback
 * field into a private handler. That handler wraps the InvokeCompletedEventArgs in an
 * operation-specific args object and raises the matching Completed event. The blocking and async
 * paths share the proxy instance's settings, such as its Url, and the cached delegate fields, so
 * neither has to be called before the other.
 */
namespace Elsavel.Client.Agent.AgentWebService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Data;
    
    
    public partial class VCCAgent : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event OpenChatSessionCompletedEventHandler OpenChatSessionCompleted;

        /// <remarks/>
        public event OpenChatConferenceCompletedEventHandler OpenChatConferenceCompleted;

        /// <remarks/>
        public event AppendUserToChatSessionCompletedEventHandler AppendUserToChatSessionCompleted;

        /// <remarks/>
        public event JoinChatSessionCompletedEventHandler JoinChatSessionCompleted;

        /// <remarks/>
        public event GetActiveChatSessionsCompletedEventHandler GetActiveChatSessionsCompleted;

        /// <remarks/>
        public event GetCannedChatMessagesCompletedEventHandler GetCannedChatMessagesCompleted;

        /// <remarks/>
        public event SendChatMessageCompletedEventHandler SendChatMessageCompleted;

        /// <remarks/>
        public event ExitChatSessionCompletedEventHandler ExitChatSessionCompleted;

        /// <remarks/>
        public event GetScreenPopInfoForChatCompletedEventHandler GetScreenPopInfoForChatCompleted;

        /// <remarks/>
        public event GetInboundChatSessionDispositionCompletedEventHandler GetInboundChatSessionDispositionCompleted;

        /// <remarks/>
        public event UpdateInboundChatSessionDispositionCompletedEventHandler UpdateInboundChatSessionDispositionCompleted;

        /// <remarks/>
        public event GetArchivedInboundChatSessionDispositionCompletedEventHandler GetArchivedInboundChatSessionDispositionCompleted;

        /// <remarks/>
        public event GetInboundChatSessionCollectedUserInfoCompletedEventHandler GetInboundChatSessionCollectedUserInfoCompleted;

        /// <remarks/>
        public event GetExternalChatSessionContextCompletedEventHandler GetExternalChatSessionContextCompleted;

        /// <remarks/>
        public event DeliverFeedbackCompletedEventHandler DeliverFeedbackCompleted;

        /// <remarks/>
        public event KeepAliveCompletedEventHandler KeepAliveCompleted;

        /// <remarks/>
        public event TogglePhoneCallMuteModeCompletedEventHandler TogglePhoneCallMuteModeCompleted;

        /// <remarks/>
        public event SetPhoneCallOnHoldCompletedEventHandler SetPhoneCallOnHoldCompleted;

        /// <remarks/>
        public event EndActivePhoneCallCompletedEventHandler EndActivePhoneCallCompleted;

        /// <remarks/>
        public event ReleaseMainLineCompletedEventHandler ReleaseMainLineCompleted;

        /// <remarks/>
        public event GetServerInitiatedDialoutInfoCompletedEventHandler GetServerInitiatedDialoutInfoCompleted;

        /// <remarks/>
        public event GetPersonalSettingsCompletedEventHandler GetPersonalSettingsCompleted;

        /// <remarks/>
        public event GetScreenPopInfoForOutboundPhoneCallExCompletedEventHandler GetScreenPopInfoForOutboundPhoneCallExCompleted;

        /// <remarks/>
        public event GetFormsConfigurationSettingsCompletedEventHandler GetFormsConfigurationSettingsCompleted;

        /// <remarks/>
        public event GetDailySessionStatisticsCompletedEventHandler GetDailySessionStatisticsCompleted;

        /// <remarks/>
        public event GetEnabledSurveyIVRsCompletedEventHandler GetEnabledSurveyIVRsCompleted;

        /// <remarks/>
        public event ForwardInboundCallToSurveyIVRCompletedEventHandler ForwardInboundCallToSurveyIVRCompleted;

        /// <remarks/>
        public event ForwardOutboundCallToSurveyIVRCompletedEventHandler ForwardOutboundCallToSurveyIVRCompleted;

        /// <remarks/>
        public event ForwardInboundCallToQueueCompletedEventHandler ForwardInboundCallToQueueCompleted;

        /// <remarks/>
        public event ForwardOutboundCallToQueueCompletedEventHandler ForwardOutboundCallToQueueCompleted;

        /// <remarks/>
        public event ForwardInboundCallToThirdPartyWithCLIDCompletedEventHandler ForwardInboundCallToThirdPartyWithCLIDCompleted;

        /// <remarks/>
        public event ForwardOutboundCallToThirdPartyWithCLIDCompletedEventHandler ForwardOutboundCallToThirdPartyWithCLIDCompleted;

        /// <remarks/>
        public event GetSpecialAnnouncementsCompletedEventHandler GetSpecialAnnouncementsCompleted;

        /// <remarks/>
        public event GetDailyGlobalStatisticsCompletedEventHandler GetDailyGlobalStatisticsCompleted;

        /// <remarks/>
        public event GetUDTChannelsCompletedEventHandler GetUDTChannelsCompleted;

        /// <remarks/>
        public event GetUDTSubjectsCompletedEventHandler GetUDTSubjectsCompleted;

        /// <remarks/>
        public event GetScreenRecordingSettingsCompletedEventHandler GetScreenRecordingSettingsCompleted;

        /// <remarks/>
        public event RegisterRecordingCompletedEventHandler RegisterRecordingCompleted;

        /// <remarks/>
        public event UpdateScreenRecordingStateCompletedEventHandler UpdateScreenRecordingStateCompleted;

        /// <remarks/>
        public event GetPasswordStatusCompletedEventHandler GetPasswordStatusCompleted;

        /// <remarks/>
        public event GetSecuritySettingsCompletedEventHandler GetSecuritySettingsCompleted;

        /// <remarks/>
        public event GetErrorCodeDescriptionInfoCompletedEventHandler GetErrorCodeDescriptionInfoCompleted;

        /// <remarks/>
        public event GetEmailCompositionSettingsCompletedEventHandler GetEmailCompositionSettingsCompleted;

        /// <remarks/>
        public event GetCRMConnectorSettingsCompletedEventHandler GetCRMConnectorSettingsCompleted;

        /// <remarks/>
        public event GetVoiceRecordingUrlCompletedEventHandler GetVoiceRecordingUrlCompleted;

        /// <remarks/>
        public event IsInboundVoiceCallInProgressCompletedEventHandler IsInboundVoiceCallInProgressCompleted;

        /// <remarks/>
        public event IsOutboundVoiceCallInProgressCompletedEventHandler IsOutboundVoiceCallInProgressCompleted;

        /// <remarks/>
        public event CompleteEmailAssignmentCompletedEventHandler CompleteEmailAssignmentCompleted;

        /// <remarks/>
        public event GetAssignedMailInfoCompletedEventHandler GetAssignedMailInfoCompleted;

        /// <remarks/>
        public event ReleaseAssignedMailCompletedEventHandler ReleaseAssignedMailCompleted;

        /// <remarks/>
        public event ReleaseAssignedMailToArchiveCompletedEventHandler ReleaseAssignedMailToArchiveCompleted;

        /// <remarks/>
        public event ReleaseAssignedMailToQueueCompletedEventHandler ReleaseAssignedMailToQueueCompleted;

        /// <remarks/>
        public event ReleaseAssignedMailToQueueWithDueDateCompletedEventHandler ReleaseAssignedMailToQueueWithDueDateCompleted;

        /// <remarks/>
        public event ReleaseAssignedMailToSuspendedEmailsCompletedEventHandler ReleaseAssignedMailToSuspendedEmailsCompleted;

        /// <remarks/>
        public event GetSuspendedEmailsCompletedEventHandler GetSuspendedEmailsCompleted;

        /// <remarks/>
        public event ResumeEmailCompletedEventHandler ResumeEmailCompleted;

        /// <remarks/>
        public event CreateUserDefinedTaskCompletedEventHandler CreateUserDefinedTaskCompleted;

        /// <remarks/>
        public event QueueOutgoingMailCompletedEventHandler QueueOutgoingMailCompleted;

        /// <remarks/>
        public event GetAssignedMailTrackingInformationCompletedEventHandler GetAssignedMailTrackingInformationCompleted;

        /// <remarks/>
        public event GetMailTemplateListCompletedEventHandler GetMailTemplateListCompleted;

        /// <remarks/>
        public event GetMailTemplateListByTeamCompletedEventHandler GetMailTemplateListByTeamCompleted;

        /// <remarks/>
        public event GetMailTemplateListByQueueCompletedEventHandler GetMailTemplateListByQueueCompleted;

        /// <remarks/>
        public event GetMailTemplateDataCompletedEventHandler GetMailTemplateDataCompleted;

        /// <remarks/>
        public event GetMailTrackingSettingsCompletedEventHandler GetMailTrackingSettingsCompleted;

        /// <remarks/>
        public event GetScreenPopInfoForEmailCompletedEventHandler GetScreenPopInfoForEmailCompleted;

        /// <remarks/>
        public event GetInCallStatusTransitionTableForLyncCompletedEventHandler GetInCallStatusTransitionTableForLyncCompleted;

        /// <remarks/>
        public event Prepare3WayCallingCompletedEventHandler Prepare3WayCallingCompleted;

        /// <remarks/>
        public event PrepareSecondLevelIvr3WayCallingCompletedEventHandler PrepareSecondLevelIvr3WayCallingCompleted;

        /// <remarks/>
        public event Prepare3WayCallingWithCLIDCompletedEventHandler Prepare3WayCallingWithCLIDCompleted;

        /// <remarks/>
        public event PrepareSecondLevelIvr3WayCallingWithCLIDCompletedEventHandler PrepareSecondLevelIvr3WayCallingWithCLIDCompleted;

        /// <remarks/>
        public event Complete3WayCallingCompletedEventHandler Complete3WayCallingCompleted;

        /// <remarks/>
        public event RemoveMemberFromConfCallCompletedEventHandler RemoveMemberFromConfCallCompleted;

        /// <remarks/>
        public event GetConfCallMembersCompletedEventHandler GetConfCallMembersCompleted;

        /// <remarks/>
        public event UpdateInboundControlledTransferAudioPathCompletedEventHandler UpdateInboundControlledTransferAudioPathCompleted;

        /// <remarks/>
        public event UpdateOutboundControlledTransferAudioPathCompletedEventHandler UpdateOutboundControlledTransferAudioPathCompleted;

        /// <remarks/>
        public event Update3WayCallingAudioPathCompletedEventHandler Update3WayCallingAudioPathCompleted;

        /// <remarks/>
        public event GetItemDispositionSettingsCompletedEventHandler GetItemDispositionSettingsCompleted;

        /// <remarks/>
        public event GetItemDispSettingsByQueueCompletedEventHandler GetItemDispSettingsByQueueCompleted;

        /// <remarks/>
        public event GetItemDispSettingsByQueueNameCompletedEventHandler GetItemDispSettingsByQueueNameCompleted;

        /// <remarks/>
        public event GetItemDispSettingsByTeamCompletedEventHandler GetItemDispSettingsByTeamCompleted;

        /// <remarks/>
        public event GetInboundCallDispositionExCompletedEventHandler GetInboundCallDispositionExCompleted;

        /// <remarks/>
        public event UpdateInboundCallDispositionExCompletedEventHandler UpdateInboundCallDispositionExCompleted;

        /// <remarks/>
        public event GetArchivedInboundCallDispositionCompletedEventHandler GetArchivedInboundCallDispositionCompleted;

        /// <remarks/>
        public event GetOutboundCallDispositionExCompletedEventHandler GetOutboundCallDispositionExCompleted;

        /// <remarks/>
        public event UpdateOutboundCallDispositionExCompletedEventHandler UpdateOutboundCallDispositionExCompleted;

        /// <remarks/>
        public event GetArchivedOutboundCallDispositionCompletedEventHandler GetArchivedOutboundCallDispositionCompleted;

        /// <remarks/>
        public event GetInboundMailDispositionExCompletedEventHandler GetInboundMailDispositionExCompleted;

        /// <remarks/>
        public event UpdateInboundMailDispositionExCompletedEventHandler UpdateInboundMailDispositionExCompleted;

        /// <remarks/>
        public event GetArchivedInboundMailDispositionCompletedEventHandler GetArchivedInboundMailDispositionCompleted;

        /// <remarks/>
        public event PauseInboundCallRecordingCompletedEventHandler PauseInboundCallRecordingCompleted;

        /// <remarks/>
        public event ContinueInboundCallRecordingCompletedEventHandler ContinueInboundCallRecordingCompleted;

        /// <remarks/>
        public event PauseOutboundCallRecordingCompletedEventHandler PauseOutboundCallRecordingCompleted;

        /// <remarks/>
        public event ContinueOutboundCallRecordingCompletedEventHandler ContinueOutboundCallRecordingCompleted;

        /// <remarks/>
        public event CheckForCCAUpdateCompletedEventHandler CheckForCCAUpdateCompleted;

        /// <remarks/>
        public event GetClientTransferInformationTemplateCompletedEventHandler GetClientTransferInformationTemplateCompleted;

        /// <remarks/>
        public event GetInboundCallTransferInformationCompletedEventHandler GetInboundCallTransferInformationCompleted;

        /// <remarks/>
        public event SetInboundCallTransferInformationCompletedEventHandler SetInboundCallTransferInformationCompleted;

        /// <remarks/>
        public event GetOutboundCallTransferInformationCompletedEventHandler GetOutboundCallTransferInformationCompleted;

        /// <remarks/>
        public event SetOutboundCallTransferInformationCompletedEventHandler SetOutboundCallTransferInformationCompleted;

        /// <remarks/>
        public event GetSecondLevelIVRListingCompletedEventHandler GetSecondLevelIVRListingCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ForwardInboundCallToSecondLevelIVR", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ForwardInboundCallToSecondLevelIVR(string sessionId, string callId, int ivrId) {
            // Invoke finds the SOAP metadata for the operation by this string, so the string must
            // equal the method's own name exactly. The array is matched to the parameters by
            // position. Under the Wrapped style, each value is written as a child element named
            // after its parameter, so renaming or reordering the parameters changes the message
            // the server receives. Example: ("s1", "c7", 3) is sent as sessionId s1, callId c7,
            // ivrId 3, with the int boxed into the array.
            object[] results = this.Invoke("ForwardInboundCallToSecondLevelIVR", new object[] {
                        sessionId,
                        callId,
                        ivrId});
            // Invoke returns the return value first, followed by any out parameters. With none
            // here, the array holds one element. A SOAP fault is thrown from Invoke as a
            // SoapException, so this cast only runs on a normal reply.
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void ForwardInboundCallToSecondLevelIVRAsync(string sessionId, string callId, int ivrId) {
            // This overload forwards null as userState. The Completed event for such a call then
            // reports null in UserState, so a caller that starts several of these at once cannot
            // match replies to requests by state.
            this.ForwardInboundCallToSecondLevelIVRAsync(sessionId, callId, ivrId, null);
        }
        
        /// <remarks/>
        public void ForwardInboundCallToSecondLevelIVRAsync(string sessionId, string callId, int ivrId, object userState) {
            // The callback delegate is built on first use and kept in the field, so later calls
            // reuse one instance. If two threads arrive together, each may build its own delegate,
            // but both point at the same handler, so completion is dispatched the same way either
            // way.
            if ((this.ForwardInboundCallToSecondLevelIVROperationCompleted == null)) {
                this.ForwardInboundCallToSecondLevelIVROperationCompleted = new System.Threading.SendOrPostCallback(this.OnForwardInboundCallToSecondLevelIVROperationCompleted);
            }
            // InvokeAsync returns immediately and sends the request in the background. The
            // callback is posted through the SynchronizationContext current at this call, so in a
            // UI application the handler runs on the thread that started the call. A non-null
            // userState must differ from those of operations still pending on this proxy.
            this.InvokeAsync("ForwardInboundCallToSecondLevelIVR", new object[] {
                        sessionId,
                        callId,
                        ivrId}, this.ForwardInboundCallToSecondLevelIVROperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per finished async call, whether it succeeded, failed or was cancelled.
        /// Results, Error and Cancelled are all passed on, so subscribers decide which outcome
        /// occurred.
        /// </summary>
        private void OnForwardInboundCallToSecondLevelIVROperationCompleted(object arg) {
            // With no subscriber attached, the outcome, including any Error, is discarded without
            // notice.
            if ((this.ForwardInboundCallToSecondLevelIVRCompleted != null)) {
                // The cast holds because InvokeAsync hands an InvokeCompletedEventArgs to the
                // callback it was given, and this handler is only reached through that field.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The proxy itself is passed as sender, and the caller's userState comes back
                // unchanged, which is how concurrent requests are told apart.
                this.ForwardInboundCallToSecondLevelIVRCompleted(this, new ForwardInboundCallToSecondLevelIVRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ForwardOutboundCallToSecondLevelIVR", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ForwardOutboundCallToSecondLevelIVR(string sessionId, string callId, int ivrId) {
            // This is the outbound counterpart of the inbound forward above: same three arguments
            // in the same order, with only the operation name changed. That name drives the
            // metadata lookup, so a mismatch with the method name breaks the call at run time
            // rather than at compile time.
            object[] results = this.Invoke("ForwardOutboundCallToSecondLevelIVR", new object[] {
                        sessionId,
                        callId,
                        ivrId});
            // The single element is the decoded return value. Deserialization has already happened
            // inside Invoke, so this line only converts the boxed object to its declared type.
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void ForwardOutboundCallToSecondLevelIVRAsync(string sessionId, string callId, int ivrId) {
            // Delegates to the four-argument overload with a null state, keeping one code path for
            // starting the request.
            this.ForwardOutboundCallToSecondLevelIVRAsync(sessionId, callId, ivrId, null);
        }
        
        /// <remarks/>
        public void ForwardOutboundCallToSecondLevelIVRAsync(string sessionId, string callId, int ivrId, object userState) {
            // The check-then-create pattern gives this operation one cached SendOrPostCallback,
            // separate from the fields used by the other operations. Their completions therefore
            // never cross into each other's handlers.
            if ((this.ForwardOutboundCallToSecondLevelIVROperationCompleted == null)) {
                this.ForwardOutboundCallToSecondLevelIVROperationCompleted = new System.Threading.SendOrPostCallback(this.OnForwardOutboundCallToSecondLevelIVROperationCompleted);
            }
            // The argument array must match the synchronous method's parameter order, because
            // InvokeAsync uses the same metadata, looked up by this name, to serialize it.
            this.InvokeAsync("ForwardOutboundCallToSecondLevelIVR", new object[] {
                        sessionId,
                        callId,
                        ivrId}, this.ForwardOutboundCallToSecondLevelIVROperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the framework's generic completion data into this operation's typed args before
        /// notifying listeners.
        /// </summary>
        private void OnForwardOutboundCallToSecondLevelIVROperationCompleted(object arg) {
            // The null test guards the raise against having no handlers. Without it, raising a
            // null event would throw a NullReferenceException on the completion thread.
            if ((this.ForwardOutboundCallToSecondLevelIVRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are forwarded as is. A subscriber should check them before
                // reading any result from the args.
                this.ForwardOutboundCallToSecondLevelIVRCompleted(this, new ForwardOutboundCallToSecondLevelIVRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ForwardInboundCallToSecondLevelIVRForDataCollection" +
            "", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ForwardInboundCallToSecondLevelIVRForDataCollection(string sessionId, string callId, int ivrId) {
            // The attribute's action URI is split across two string literals that the compiler
            // joins into one constant. Only this invoke name must equal the method name for the
            // lookup. The three arguments keep the sessionId, callId, ivrId order of the
            // signature.
            object[] results = this.Invoke("ForwardInboundCallToSecondLevelIVRForDataCollection", new object[] {
                        sessionId,
                        callId,
                        ivrId});
            // The returned element is cast to ErrorCode. A fault raised by the server never
            // reaches this line, because Invoke throws first.
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void ForwardInboundCallToSecondLevelIVRForDataCollectionAsync(string sessionId, string callId, int ivrId) {
            // A null userState is passed, so completions of this call carry no caller state.
            this.ForwardInboundCallToSecondLevelIVRForDataCollectionAsync(sessionId, callId, ivrId, null);
        }
        
        /// <remarks/>
        public void ForwardInboundCallToSecondLevelIVRForDataCollectionAsync(string sessionId, string callId, int ivrId, object userState) {
            // The delegate field is filled once per proxy instance. Creating a new proxy starts
            // with an empty field again, so the cached callback is never shared between proxy
            // objects.
            if ((this.ForwardInboundCallToSecondLevelIVRForDataCollectionOperationCompleted == null)) {
                this.ForwardInboundCallToSecondLevelIVRForDataCollectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForwardInboundCallToSecondLevelIVRForDataCollectionOperationCompleted);
            }
            // The operation name here must stay identical to the one in the blocking method. Both
            // resolve the same SOAP method description, built from this class's attributes.
            this.InvokeAsync("ForwardInboundCallToSecondLevelIVRForDataCollection", new object[] {
                        sessionId,
                        callId,
                        ivrId}, this.ForwardInboundCallToSecondLevelIVRForDataCollectionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the inbound data-collection forward. It only raises an event and
        /// does not inspect or transform the results.
        /// </summary>
        private void OnForwardInboundCallToSecondLevelIVRForDataCollectionOperationCompleted(object arg) {
            if ((this.ForwardInboundCallToSecondLevelIVRForDataCollectionCompleted != null)) {
                // Results holds the decoded return value at index 0 when no error occurred. The
                // args object keeps that array, so the typed wrapper can expose it.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ForwardInboundCallToSecondLevelIVRForDataCollectionCompleted(this, new ForwardInboundCallToSecondLevelIVRForDataCollectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ForwardOutboundCallToSecondLevelIVRForDataCollecti" +
            "on", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ForwardOutboundCallToSecondLevelIVRForDataCollection(string sessionId, string callId, int ivrId) {
            // The outbound data-collection forward takes the same three values as the inbound one.
            // Only the operation name tells the server which call leg the callId refers to, so
            // swapping the inbound and outbound methods would send a valid-looking but different
            // request.
            object[] results = this.Invoke("ForwardOutboundCallToSecondLevelIVRForDataCollection", new object[] {
                        sessionId,
                        callId,
                        ivrId});
            // One result is expected, because the operation declares no out parameters.
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void ForwardOutboundCallToSecondLevelIVRForDataCollectionAsync(string sessionId, string callId, int ivrId) {
            // Convenience overload that fills userState with null and forwards everything else
            // unchanged.
            this.ForwardOutboundCallToSecondLevelIVRForDataCollectionAsync(sessionId, callId, ivrId, null);
        }
        
        /// <remarks/>
        public void ForwardOutboundCallToSecondLevelIVRForDataCollectionAsync(string sessionId, string callId, int ivrId, object userState) {
            // Each operation keeps its own delegate field, so the handler bound here is always the
            // outbound data-collection one.
            if ((this.ForwardOutboundCallToSecondLevelIVRForDataCollectionOperationCompleted == null)) {
                this.ForwardOutboundCallToSecondLevelIVRForDataCollectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForwardOutboundCallToSecondLevelIVRForDataCollectionOperationCompleted);
            }
            // The request runs in the background. Calling this again before the first reply
            // arrives starts a second, independent request rather than replacing the first.
            this.InvokeAsync("ForwardOutboundCallToSecondLevelIVRForDataCollection", new object[] {
                        sessionId,
                        callId,
                        ivrId}, this.ForwardOutboundCallToSecondLevelIVRForDataCollectionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called through the SynchronizationContext captured when the request began, so UI code
        /// subscribed to the event can touch controls directly.
        /// </summary>
        private void OnForwardOutboundCallToSecondLevelIVRForDataCollectionOperationCompleted(object arg) {
            if ((this.ForwardOutboundCallToSecondLevelIVRForDataCollectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Every completion produces a new args object. Subscribers can keep a reference to
                // it without later completions overwriting it.
                this.ForwardOutboundCallToSecondLevelIVRForDataCollectionCompleted(this, new ForwardOutboundCallToSecondLevelIVRForDataCollectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetInboundCallDataCollectedBySecondLevelIVR", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NameValuePair[] GetInboundCallDataCollectedBySecondLevelIVR(string sessionId, string callId) {
            // Two arguments are sent, sessionId then callId. The reply is a repeated element that
            // XmlSerializer turns into a NameValuePair array. Example: ("s1", "c7") asks for the
            // values collected on call c7 within session s1.
            object[] results = this.Invoke("GetInboundCallDataCollectedBySecondLevelIVR", new object[] {
                        sessionId,
                        callId});
            // The deserialized array comes back as one object at index 0 and is cast back to its
            // array type here. Invoke returns the return value in a single slot, not one entry per
            // pair.
            return ((NameValuePair[])(results[0]));
        }
        
        /// <remarks/>
        public void GetInboundCallDataCollectedBySecondLevelIVRAsync(string sessionId, string callId) {
            // Forwards to the stateful overload with null state, so the two overloads share one
            // implementation.
            this.GetInboundCallDataCollectedBySecondLevelIVRAsync(sessionId, callId, null);
        }
        
        /// <remarks/>
        public void GetInboundCallDataCollectedBySecondLevelIVRAsync(string sessionId, string callId, object userState) {
            // The callback is created lazily. Proxies that never use this operation never allocate
            // its delegate.
            if ((this.GetInboundCallDataCollectedBySecondLevelIVROperationCompleted == null)) {
                this.GetInboundCallDataCollectedBySecondLevelIVROperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInboundCallDataCollectedBySecondLevelIVROperationCompleted);
            }
            // The same two arguments, in the same order as the blocking method, are packed for the
            // background request. The string must equal the operation name the metadata was built
            // under.
            this.InvokeAsync("GetInboundCallDataCollectedBySecondLevelIVR", new object[] {
                        sessionId,
                        callId}, this.GetInboundCallDataCollectedBySecondLevelIVROperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds the typed args from the raw completion data. The NameValuePair array is reached
        /// through that wrapper, not through this handler.
        /// </summary>
        private void OnGetInboundCallDataCollectedBySecondLevelIVROperationCompleted(object arg) {
            // No handler means no event, and the collected data is discarded.
            if ((this.GetInboundCallDataCollectedBySecondLevelIVRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInboundCallDataCollectedBySecondLevelIVRCompleted(this, new GetInboundCallDataCollectedBySecondLevelIVRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetOutboundCallDataCollectedBySecondLevelIVR", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NameValuePair[] GetOutboundCallDataCollectedBySecondLevelIVR(string sessionId, string callId) {
            // Outbound counterpart of the inbound data query. It has the same sessionId, callId
            // order and the same NameValuePair array reply, and only the operation name differs.
            object[] results = this.Invoke("GetOutboundCallDataCollectedBySecondLevelIVR", new object[] {
                        sessionId,
                        callId});
            // The cast restores the array type that XmlSerializer produced during Invoke.
            return ((NameValuePair[])(results[0]));
        }
        
        /// <remarks/>
        public void GetOutboundCallDataCollectedBySecondLevelIVRAsync(string sessionId, string callId) {
            // Starts the call without caller state, so the event's UserState will be null.
            this.GetOutboundCallDataCollectedBySecondLevelIVRAsync(sessionId, callId, null);
        }
        
        /// <remarks/>
        public void GetOutboundCallDataCollectedBySecondLevelIVRAsync(string sessionId, string callId, object userState) {
            // One delegate per operation per proxy, created the first time this method runs.
            if ((this.GetOutboundCallDataCollectedBySecondLevelIVROperationCompleted == null)) {
                this.GetOutboundCallDataCollectedBySecondLevelIVROperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOutboundCallDataCollectedBySecondLevelIVROperationCompleted);
            }
            // Runs in the background. Any fault is not thrown here but arrives later in the
            // completion's Error.
            this.InvokeAsync("GetOutboundCallDataCollectedBySecondLevelIVR", new object[] {
                        sessionId,
                        callId}, this.GetOutboundCallDataCollectedBySecondLevelIVROperationCompleted, userState);
        }
        
        /// <summary>
        /// Dispatches the outbound data query's completion to its own event, kept separate from the
        /// inbound one above.
        /// </summary>
        private void OnGetOutboundCallDataCollectedBySecondLevelIVROperationCompleted(object arg) {
            if ((this.GetOutboundCallDataCollectedBySecondLevelIVRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The sender is this proxy, so a subscriber serving several proxies can tell which
                // one finished.
                this.GetOutboundCallDataCollectedBySecondLevelIVRCompleted(this, new GetOutboundCallDataCollectedBySecondLevelIVRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetPreferredAgentRoutingSettings", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PreferredAgentRoutingSettings GetPreferredAgentRoutingSettings(string sessionId) {
            // The only argument is the session id. The reply is deserialized into a
            // PreferredAgentRoutingSettings object, with members filled from the response
            // element's children.
            object[] results = this.Invoke("GetPreferredAgentRoutingSettings", new object[] {
                        sessionId});
            // The settings object is a new instance created by deserialization on each call, so
            // changes a caller makes to it stay on the client and are not sent back.
            return ((PreferredAgentRoutingSettings)(results[0]));
        }
        
        /// <remarks/>
        public void GetPreferredAgentRoutingSettingsAsync(string sessionId) {
            // Null state is supplied, and the request is otherwise identical to the stateful form.
            this.GetPreferredAgentRoutingSettingsAsync(sessionId, null);
        }
        
        /// <remarks/>
        public void GetPreferredAgentRoutingSettingsAsync(string sessionId, object userState) {
            // The delegate is cached after the first call, so repeated settings requests do not
            // allocate a new callback each time.
            if ((this.GetPreferredAgentRoutingSettingsOperationCompleted == null)) {
                this.GetPreferredAgentRoutingSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPreferredAgentRoutingSettingsOperationCompleted);
            }
            // The one-element array carries only sessionId, matching the single parameter of the
            // blocking method.
            this.InvokeAsync("GetPreferredAgentRoutingSettings", new object[] {
                        sessionId}, this.GetPreferredAgentRoutingSettingsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the settings reply, or its error, and relays it to subscribers of the matching
        /// Completed event.
        /// </summary>
        private void OnGetPreferredAgentRoutingSettingsOperationCompleted(object arg) {
            if ((this.GetPreferredAgentRoutingSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPreferredAgentRoutingSettingsCompleted(this, new GetPreferredAgentRoutingSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetPreferredAgentRoutingInfoForIncomingCall", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PreferredAgentRoutingInfo GetPreferredAgentRoutingInfoForIncomingCall(string sessionId, string callId) {
            // sessionId and callId are sent in that order. The reply becomes a
            // PreferredAgentRoutingInfo object, which is the same type UpdatePreferredAgentInfo
            // accepts below, so a caller can read it, edit it and send it back.
            object[] results = this.Invoke("GetPreferredAgentRoutingInfoForIncomingCall", new object[] {
                        sessionId,
                        callId});
            // A new PreferredAgentRoutingInfo built from the reply. It is null-valued only if the
            // service returns no element for it.
            return ((PreferredAgentRoutingInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GetPreferredAgentRoutingInfoForIncomingCallAsync(string sessionId, string callId) {
            // Convenience form that passes null as the caller state.
            this.GetPreferredAgentRoutingInfoForIncomingCallAsync(sessionId, callId, null);
        }
        
        /// <remarks/>
        public void GetPreferredAgentRoutingInfoForIncomingCallAsync(string sessionId, string callId, object userState) {
            // The callback field for this operation is set once and reused for all later calls on
            // this proxy.
            if ((this.GetPreferredAgentRoutingInfoForIncomingCallOperationCompleted == null)) {
                this.GetPreferredAgentRoutingInfoForIncomingCallOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPreferredAgentRoutingInfoForIncomingCallOperationCompleted);
            }
            // Both identifiers travel with the request. The reply is handled later by the matching
            // handler on the captured context.
            this.InvokeAsync("GetPreferredAgentRoutingInfoForIncomingCall", new object[] {
                        sessionId,
                        callId}, this.GetPreferredAgentRoutingInfoForIncomingCallOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the routing-info reply to subscribers, forwarding any error or cancellation with
        /// it.
        /// </summary>
        private void OnGetPreferredAgentRoutingInfoForIncomingCallOperationCompleted(object arg) {
            if ((this.GetPreferredAgentRoutingInfoForIncomingCallCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPreferredAgentRoutingInfoForIncomingCallCompleted(this, new GetPreferredAgentRoutingInfoForIncomingCallCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/UpdatePreferredAgentInfo", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UpdatePreferredAgentInfo(string sessionId, PreferredAgentRoutingInfo info) {
            // The info object is serialized by XmlSerializer under the wrapper element. Its public
            // members become child elements, so changing the public shape of
            // PreferredAgentRoutingInfo changes what the server receives.
            object[] results = this.Invoke("UpdatePreferredAgentInfo", new object[] {
                        sessionId,
                        info});
            // The server reports the update outcome as an ErrorCode. Transport or SOAP faults
            // still arrive as exceptions from Invoke.
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        public void UpdatePreferredAgentInfoAsync(string sessionId, PreferredAgentRoutingInfo info) {
            // Passes null state and otherwise sends the same sessionId and info pair.
            this.UpdatePreferredAgentInfoAsync(sessionId, info, null);
        }
        
        /// <remarks/>
        public void UpdatePreferredAgentInfoAsync(string sessionId, PreferredAgentRoutingInfo info, object userState) {
            // Lazily binds this operation's completion handler the first time an async update is
            // started.
            if ((this.UpdatePreferredAgentInfoOperationCompleted == null)) {
                this.UpdatePreferredAgentInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePreferredAgentInfoOperationCompleted);
            }
            // The info object is sent as given at this call. It is serialized when the request is
            // built, so edits made to it afterwards are not included in the request.
            this.InvokeAsync("UpdatePreferredAgentInfo", new object[] {
                        sessionId,
                        info}, this.UpdatePreferredAgentInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the update result to listeners. When nobody has subscribed, the outcome is not
        /// reported anywhere.
        /// </summary>
        private void OnUpdatePreferredAgentInfoOperationCompleted(object arg) {
            if ((this.UpdatePreferredAgentInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePreferredAgentInfoCompleted(this, new UpdatePreferredAgentInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetPreferredAgentsListing", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetPreferredAgentsListing(string sessionId) {
            // A session id is the only input. The reply is read back as a DataTable, because
            // DataTable implements IXmlSerializable and can rebuild itself from the response XML.
            object[] results = this.Invoke("GetPreferredAgentsListing", new object[] {
                        sessionId});
            // The cast returns the table created during deserialization, so each call yields a
            // separate table for the caller to keep or modify.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetPreferredAgentsListingAsync(string sessionId) {
            // Hands off to the stateful overload with null as userState.
            this.GetPreferredAgentsListingAsync(sessionId, null);
        }
        
        /// <remarks/>
        public void GetPreferredAgentsListingAsync(string sessionId, object userState) {
            // Delegate creation is deferred until the first async listing request on this proxy.
            if ((this.GetPreferredAgentsListingOperationCompleted == null)) {
                this.GetPreferredAgentsListingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPreferredAgentsListingOperationCompleted);
            }
            // Sends sessionId alone, matching the blocking listing call's single parameter.
            this.InvokeAsync("GetPreferredAgentsListing", new object[] {
                        sessionId}, this.GetPreferredAgentsListingOperationCompleted, userState);
        }
        
        /// <summary>
        /// Routes the listing reply, which carries a DataTable inside the args' results, to the
        /// listing Completed event.
        /// </summary>
        private void OnGetPreferredAgentsListingOperationCompleted(object arg) {
            if ((this.GetPreferredAgentsListingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPreferredAgentsListingCompleted(this, new GetPreferredAgentsListingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetRecentSMSHistory", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetRecentSMSHistory(string sessionId, string phoneNo, int maxDays) {
            // Three values are sent in the order sessionId, phoneNo, maxDays, with maxDays boxed
            // as an int. Example: ("s1", "5550100", 7) asks for the history of that number over a
            // seven-day window. Any range check on maxDays, such as for zero or a negative value,
            // happens on the server, not here.
            object[] results = this.Invoke("GetRecentSMSHistory", new object[] {
                        sessionId,
                        phoneNo,
                        maxDays});
            // The history comes back as a DataTable created during Invoke. A SOAP fault would
            // already have been thrown before this cast, so reaching it means the server sent a
            // normal reply.
            return ((System.Data.DataTable)(results[0]));
        }
    }
}
