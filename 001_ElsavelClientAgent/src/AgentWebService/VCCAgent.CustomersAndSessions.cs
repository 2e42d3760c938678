namespace Elsavel.Client.Agent.AgentWebService {
    
    
    public partial class VCCAgent {
        
        /// <summary>
        /// Per-method statistics keyed by string. ConcurrentDictionary allows entries to be added
        /// and read from several threads without a separate lock.
        /// </summary>
        private readonly System.Collections.Concurrent.ConcurrentDictionary<string, WebMethodExecStatsInfo> _methodExecStats = new System.Collections.Concurrent.ConcurrentDictionary<string, WebMethodExecStatsInfo>();
        
        private bool IsLocalFileSystemWebService(string url) {
            // Null and empty both return false before the Uri constructor is reached, since the
            // constructor throws on either.
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // A relative or malformed URL throws UriFormatException here. Nothing catches it, so
            // it reaches the caller.
            System.Uri wsUri = new System.Uri(url);
            // When the URL names no port, Port holds the scheme default, such as 80 for http or
            // 443 for https. An http or https URL without a port therefore never qualifies.
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// This is the event-based async form: it returns at once and raises
        /// GetScreenPopInfoForChatCompleted later. The completion is posted to the synchronization
        /// context captured when the call starts, so a caller on a UI thread gets the event on that
        /// thread.
        /// </summary>
        public void GetScreenPopInfoForChatAsync(string sessionId, string chatId, object userState) {
            // The callback delegate is built on first use and reused by later calls.
            if ((this.GetScreenPopInfoForChatOperationCompleted == null)) {
                this.GetScreenPopInfoForChatOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScreenPopInfoForChatOperationCompleted);
            }
            // userState comes back unchanged in the completed event args, which lets a caller
            // match overlapping requests to their replies.
            this.InvokeAsync("GetScreenPopInfoForChat", new object[] { sessionId, chatId }, this.GetScreenPopInfoForChatOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no handler attached, the reply is dropped. Service errors and cancellation are not
        /// thrown here; they are passed on in the event args.
        /// </summary>
        private void OnGetScreenPopInfoForChatOperationCompleted(object arg) {
            if ((this.GetScreenPopInfoForChatCompleted != null)) {
                // InvokeAsync delivers an InvokeCompletedEventArgs, so this cast holds for any
                // argument it posts.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetScreenPopInfoForChatCompleted(this, new GetScreenPopInfoForChatCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same dispatch for OpenSSOClientSessionCompleted: the results, error, cancelled flag and
        /// caller state are copied into the typed event args.
        /// </summary>
        private void OnOpenSSOClientSessionOperationCompleted(object arg) {
            if ((this.OpenSSOClientSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OpenSSOClientSessionCompleted(this, new OpenSSOClientSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        private void OnGetChatSessionParticipantsOperationCompleted(object arg) {
            if ((this.GetChatSessionParticipantsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetChatSessionParticipantsCompleted(this, new GetChatSessionParticipantsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        private void OnGetItemDispSettingsByQueueOperationCompleted(object arg) {
            if ((this.GetItemDispSettingsByQueueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetItemDispSettingsByQueueCompleted(this, new GetItemDispSettingsByQueueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/FindCustomers", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CustomerInfo[] FindCustomers(string sessionId, string phoneNumber, string postalCode, string emailAddress) {
            // No search value is checked or normalised here; each is passed through to the service
            // as given.
            object[] results = this.Invoke("FindCustomers", new object[] { sessionId, phoneNumber, postalCode, emailAddress });
            return ((CustomerInfo[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/FindCustomerInteractions", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InteractionInfo[] FindCustomerInteractions(string sessionId, System.Guid customerId, int numberOfDays) {
            // numberOfDays is not range-checked here, so zero or negative values go to the service
            // unchanged.
            object[] results = this.Invoke("FindCustomerInteractions", new object[] { sessionId, customerId, numberOfDays });
            return ((InteractionInfo[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/RegisterCustomer", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode RegisterCustomer(string sessionId, CustomerInfo customer) {
            object[] results = this.Invoke("RegisterCustomer", new object[] { sessionId, customer });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/UpdateCustomer", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UpdateCustomer(string sessionId, CustomerInfo customer) {
            object[] results = this.Invoke("UpdateCustomer", new object[] { sessionId, customer });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/MergeCustomers", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode MergeCustomers(string sessionId, System.Guid sourceCustomerId, System.Guid targetCustomerId) {
            // Source and target are both Guids, so swapping them at a call site still compiles but
            // exchanges their roles. Keep the source first.
            object[] results = this.Invoke("MergeCustomers", new object[] { sessionId, sourceCustomerId, targetCustomerId });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/RegisterCustomerInteraction", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode RegisterCustomerInteraction(string sessionId, InteractionInfo interaction) {
            object[] results = this.Invoke("RegisterCustomerInteraction", new object[] { sessionId, interaction });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetRecentCallsWithTranscriptSummaryFromInboundCall", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetRecentCallsWithTranscriptSummaryResponse GetRecentCallsWithTranscriptSummaryFromInboundCall(string sessionId, string callId) {
            object[] results = this.Invoke("GetRecentCallsWithTranscriptSummaryFromInboundCall", new object[] { sessionId, callId });
            return ((GetRecentCallsWithTranscriptSummaryResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetTranscriptSummary", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetTranscriptionSummaryResponse GetTranscriptSummary(string sessionId, System.Guid transcriptionId) {
            object[] results = this.Invoke("GetTranscriptSummary", new object[] { sessionId, transcriptionId });
            return ((GetTranscriptionSummaryResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/OpenSession", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OpenSessionResponse OpenSession(string deviceId, string media, string clientId, string username, string password, string phoneExt, bool takeOverPhoneExt, bool passwordIsEncrypted, string productVersion) {
            // The nine values are sent in this order. The password is placed in the SOAP body
            // exactly as passed, so passwordIsEncrypted must match the form the caller supplies.
            object[] results = this.Invoke("OpenSession", new object[] { deviceId, media, clientId, username, password, phoneExt, takeOverPhoneExt, passwordIsEncrypted, productVersion });
            return ((OpenSessionResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/OpenSysAdminSession", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OpenSessionResponse OpenSysAdminSession(string deviceId, string media, string clientId, string username, string password, string phoneExt, bool takeOverPhoneExt, bool passwordIsEncrypted, string productVersion) {
            // Same parameter list and reply type as OpenSession; only the SOAP action and the
            // request element differ.
            object[] results = this.Invoke("OpenSysAdminSession", new object[] { deviceId, media, clientId, username, password, phoneExt, takeOverPhoneExt, passwordIsEncrypted, productVersion });
            return ((OpenSessionResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/CloseSession", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode CloseSession(string sessionId) {
            object[] results = this.Invoke("CloseSession", new object[] { sessionId });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/RenewSession", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode RenewSession(string sessionId) {
            object[] results = this.Invoke("RenewSession", new object[] { sessionId });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/StartLSMSession", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode StartLSMSession(string sessionId) {
            object[] results = this.Invoke("StartLSMSession", new object[] { sessionId });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/SavePersonalSettings", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode SavePersonalSettings(string sessionId, string settings) {
            object[] results = this.Invoke("SavePersonalSettings", new object[] { sessionId, settings });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ChangePassword", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ChangePassword(string sessionId, string passwords) {
            object[] results = this.Invoke("ChangePassword", new object[] { sessionId, passwords });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetUsersDirectory", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetUsersDirectory(string sessionId) {
            // The DataSet travels with its schema inline, so the returned tables and columns
            // follow whatever the service sent. Nothing here checks their shape.
            object[] results = this.Invoke("GetUsersDirectory", new object[] { sessionId });
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetQueuesDirectory", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetQueuesDirectory(string sessionId) {
            object[] results = this.Invoke("GetQueuesDirectory", new object[] { sessionId });
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetArchivedInboundChatSessionDisposition", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ItemDispositionInformationEx GetArchivedInboundChatSessionDisposition(string sessionId, string chatId) {
            object[] results = this.Invoke("GetArchivedInboundChatSessionDisposition", new object[] { sessionId, chatId });
            return ((ItemDispositionInformationEx)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/DeliverFeedback", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode DeliverFeedback(string sessionId, System.Data.DataSet feedback) {
            // The feedback DataSet is serialized together with its schema, so the service receives
            // the table layout exactly as the caller built it.
            object[] results = this.Invoke("DeliverFeedback", new object[] { sessionId, feedback });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/SetPhoneCallOnHold", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode SetPhoneCallOnHold(string sessionId, string callId, bool onHold) {
            object[] results = this.Invoke("SetPhoneCallOnHold", new object[] { sessionId, callId, onHold });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetServerInitiatedDialoutInfo", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServerInitiatedDialoutInfo GetServerInitiatedDialoutInfo(string sessionId, string callId) {
            object[] results = this.Invoke("GetServerInitiatedDialoutInfo", new object[] { sessionId, callId });
            return ((ServerInitiatedDialoutInfo)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetPersonalSettings", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPersonalSettings(string sessionId) {
            // The settings come back as one string, and nothing in this method parses it.
            object[] results = this.Invoke("GetPersonalSettings", new object[] { sessionId });
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetFormsConfigurationSettings", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetFormsConfigurationSettings(string sessionId) {
            object[] results = this.Invoke("GetFormsConfigurationSettings", new object[] { sessionId });
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetDailySessionStatistics", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetDailySessionStatistics(string sessionId) {
            object[] results = this.Invoke("GetDailySessionStatistics", new object[] { sessionId });
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetEnabledSurveyIVRs", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NameValuePair[] GetEnabledSurveyIVRs(string sessionId) {
            object[] results = this.Invoke("GetEnabledSurveyIVRs", new object[] { sessionId });
            return ((NameValuePair[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ForwardInboundCallToSurveyIVR", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ForwardInboundCallToSurveyIVR(string sessionId, string callId, string surveyId) {
            object[] results = this.Invoke("ForwardInboundCallToSurveyIVR", new object[] { sessionId, callId, surveyId });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetItemDispSettingsByQueueName", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetItemDispSettingsByQueueName(string sessionId, string queueName) {
            object[] results = this.Invoke("GetItemDispSettingsByQueueName", new object[] { sessionId, queueName });
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetItemDispSettingsByTeam", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetItemDispSettingsByTeam(string sessionId, int teamId) {
            object[] results = this.Invoke("GetItemDispSettingsByTeam", new object[] { sessionId, teamId });
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetInboundCallDispositionEx", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ItemDispositionInformationEx GetInboundCallDispositionEx(string sessionId, string callId) {
            object[] results = this.Invoke("GetInboundCallDispositionEx", new object[] { sessionId, callId });
            return ((ItemDispositionInformationEx)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/UpdateInboundCallDispositionEx", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UpdateInboundCallDispositionEx(string sessionId, string callId, ItemDispositionInformationEx idi) {
            object[] results = this.Invoke("UpdateInboundCallDispositionEx", new object[] { sessionId, callId, idi });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetArchivedInboundCallDisposition", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ItemDispositionInformationEx GetArchivedInboundCallDisposition(string sessionId, string callId) {
            object[] results = this.Invoke("GetArchivedInboundCallDisposition", new object[] { sessionId, callId });
            return ((ItemDispositionInformationEx)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetOutboundCallDispositionEx", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ItemDispositionInformationEx GetOutboundCallDispositionEx(string sessionId, string callId) {
            object[] results = this.Invoke("GetOutboundCallDispositionEx", new object[] { sessionId, callId });
            return ((ItemDispositionInformationEx)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/UpdateOutboundCallDispositionEx", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UpdateOutboundCallDispositionEx(string sessionId, string callId, ItemDispositionInformationEx idi) {
            object[] results = this.Invoke("UpdateOutboundCallDispositionEx", new object[] { sessionId, callId, idi });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetArchivedOutboundCallDisposition", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ItemDispositionInformationEx GetArchivedOutboundCallDisposition(string sessionId, string callId) {
            object[] results = this.Invoke("GetArchivedOutboundCallDisposition", new object[] { sessionId, callId });
            return ((ItemDispositionInformationEx)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetArchivedInboundMailDisposition", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ItemDispositionInformationEx GetArchivedInboundMailDisposition(string sessionId, string mailId) {
            object[] results = this.Invoke("GetArchivedInboundMailDisposition", new object[] { sessionId, mailId });
            return ((ItemDispositionInformationEx)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/CheckForCCAUpdate", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CCAUpdateCheckResponse CheckForCCAUpdate(CCAUpdateCheckRequest request) {
            // Takes no session id; everything sent travels inside request.
            object[] results = this.Invoke("CheckForCCAUpdate", new object[] { request });
            return ((CCAUpdateCheckResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetClientTransferInformationTemplate", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TransferInformationTemplate GetClientTransferInformationTemplate(string sessionId) {
            object[] results = this.Invoke("GetClientTransferInformationTemplate", new object[] { sessionId });
            return ((TransferInformationTemplate)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetSecondLevelIVRListing", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetSecondLevelIVRListing(string sessionId) {
            object[] results = this.Invoke("GetSecondLevelIVRListing", new object[] { sessionId });
            return ((System.Data.DataTable)(results[0]));
        }
        
    }
}
