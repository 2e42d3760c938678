namespace Elsavel.Client.Agent.AgentWebService {
    
    
    public partial class VCCAgent {
        
        private readonly System.Collections.Concurrent.ConcurrentDictionary<string, WebMethodExecStatsInfo> _methodExecStats = new System.Collections.Concurrent.ConcurrentDictionary<string, WebMethodExecStatsInfo>();
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
        
        public void GetScreenPopInfoForChatAsync(string sessionId, string chatId, object userState) {
            if ((this.GetScreenPopInfoForChatOperationCompleted == null)) {
                this.GetScreenPopInfoForChatOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScreenPopInfoForChatOperationCompleted);
            }
            this.InvokeAsync("GetScreenPopInfoForChat", new object[] { sessionId, chatId }, this.GetScreenPopInfoForChatOperationCompleted, userState);
        }
        
        private void OnGetScreenPopInfoForChatOperationCompleted(object arg) {
            if ((this.GetScreenPopInfoForChatCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetScreenPopInfoForChatCompleted(this, new GetScreenPopInfoForChatCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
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
            object[] results = this.Invoke("FindCustomers", new object[] { sessionId, phoneNumber, postalCode, emailAddress });
            return ((CustomerInfo[])(results[0]));
        }
        
        public void FindCustomersAsync(string sessionId, string phoneNumber, string postalCode, string emailAddress) {
            this.FindCustomersAsync(sessionId, phoneNumber, postalCode, emailAddress, null);
        }
        
        public void FindCustomersAsync(string sessionId, string phoneNumber, string postalCode, string emailAddress, object userState) {
            if ((this.FindCustomersOperationCompleted == null)) {
                this.FindCustomersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindCustomersOperationCompleted);
            }
            this.InvokeAsync("FindCustomers", new object[] { sessionId, phoneNumber, postalCode, emailAddress }, this.FindCustomersOperationCompleted, userState);
        }
        
        private void OnFindCustomersOperationCompleted(object arg) {
            if ((this.FindCustomersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindCustomersCompleted(this, new FindCustomersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/FindCustomerInteractions", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InteractionInfo[] FindCustomerInteractions(string sessionId, System.Guid customerId, int numberOfDays) {
            object[] results = this.Invoke("FindCustomerInteractions", new object[] { sessionId, customerId, numberOfDays });
            return ((InteractionInfo[])(results[0]));
        }
        
        public void FindCustomerInteractionsAsync(string sessionId, System.Guid customerId, int numberOfDays) {
            this.FindCustomerInteractionsAsync(sessionId, customerId, numberOfDays, null);
        }
        
        public void FindCustomerInteractionsAsync(string sessionId, System.Guid customerId, int numberOfDays, object userState) {
            if ((this.FindCustomerInteractionsOperationCompleted == null)) {
                this.FindCustomerInteractionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindCustomerInteractionsOperationCompleted);
            }
            this.InvokeAsync("FindCustomerInteractions", new object[] { sessionId, customerId, numberOfDays }, this.FindCustomerInteractionsOperationCompleted, userState);
        }
        
        private void OnFindCustomerInteractionsOperationCompleted(object arg) {
            if ((this.FindCustomerInteractionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindCustomerInteractionsCompleted(this, new FindCustomerInteractionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/RegisterCustomer", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode RegisterCustomer(string sessionId, CustomerInfo customer) {
            object[] results = this.Invoke("RegisterCustomer", new object[] { sessionId, customer });
            return ((ErrorCode)(results[0]));
        }
        
        public void RegisterCustomerAsync(string sessionId, CustomerInfo customer) {
            this.RegisterCustomerAsync(sessionId, customer, null);
        }
        
        public void RegisterCustomerAsync(string sessionId, CustomerInfo customer, object userState) {
            if ((this.RegisterCustomerOperationCompleted == null)) {
                this.RegisterCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterCustomerOperationCompleted);
            }
            this.InvokeAsync("RegisterCustomer", new object[] { sessionId, customer }, this.RegisterCustomerOperationCompleted, userState);
        }
        
        private void OnRegisterCustomerOperationCompleted(object arg) {
            if ((this.RegisterCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterCustomerCompleted(this, new RegisterCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/UpdateCustomer", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UpdateCustomer(string sessionId, CustomerInfo customer) {
            object[] results = this.Invoke("UpdateCustomer", new object[] { sessionId, customer });
            return ((ErrorCode)(results[0]));
        }
        
        public void UpdateCustomerAsync(string sessionId, CustomerInfo customer) {
            this.UpdateCustomerAsync(sessionId, customer, null);
        }
        
        public void UpdateCustomerAsync(string sessionId, CustomerInfo customer, object userState) {
            if ((this.UpdateCustomerOperationCompleted == null)) {
                this.UpdateCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateCustomerOperationCompleted);
            }
            this.InvokeAsync("UpdateCustomer", new object[] { sessionId, customer }, this.UpdateCustomerOperationCompleted, userState);
        }
        
        private void OnUpdateCustomerOperationCompleted(object arg) {
            if ((this.UpdateCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateCustomerCompleted(this, new UpdateCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/MergeCustomers", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode MergeCustomers(string sessionId, System.Guid sourceCustomerId, System.Guid targetCustomerId) {
            object[] results = this.Invoke("MergeCustomers", new object[] { sessionId, sourceCustomerId, targetCustomerId });
            return ((ErrorCode)(results[0]));
        }
        
        public void MergeCustomersAsync(string sessionId, System.Guid sourceCustomerId, System.Guid targetCustomerId) {
            this.MergeCustomersAsync(sessionId, sourceCustomerId, targetCustomerId, null);
        }
        
        public void MergeCustomersAsync(string sessionId, System.Guid sourceCustomerId, System.Guid targetCustomerId, object userState) {
            if ((this.MergeCustomersOperationCompleted == null)) {
                this.MergeCustomersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMergeCustomersOperationCompleted);
            }
            this.InvokeAsync("MergeCustomers", new object[] { sessionId, sourceCustomerId, targetCustomerId }, this.MergeCustomersOperationCompleted, userState);
        }
        
        private void OnMergeCustomersOperationCompleted(object arg) {
            if ((this.MergeCustomersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MergeCustomersCompleted(this, new MergeCustomersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/RegisterCustomerInteraction", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode RegisterCustomerInteraction(string sessionId, InteractionInfo interaction) {
            object[] results = this.Invoke("RegisterCustomerInteraction", new object[] { sessionId, interaction });
            return ((ErrorCode)(results[0]));
        }
        
        public void RegisterCustomerInteractionAsync(string sessionId, InteractionInfo interaction) {
            this.RegisterCustomerInteractionAsync(sessionId, interaction, null);
        }
        
        public void RegisterCustomerInteractionAsync(string sessionId, InteractionInfo interaction, object userState) {
            if ((this.RegisterCustomerInteractionOperationCompleted == null)) {
                this.RegisterCustomerInteractionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterCustomerInteractionOperationCompleted);
            }
            this.InvokeAsync("RegisterCustomerInteraction", new object[] { sessionId, interaction }, this.RegisterCustomerInteractionOperationCompleted, userState);
        }
        
        private void OnRegisterCustomerInteractionOperationCompleted(object arg) {
            if ((this.RegisterCustomerInteractionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterCustomerInteractionCompleted(this, new RegisterCustomerInteractionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetRecentCallsWithTranscriptSummaryFromInboundCall", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetRecentCallsWithTranscriptSummaryResponse GetRecentCallsWithTranscriptSummaryFromInboundCall(string sessionId, string callId) {
            object[] results = this.Invoke("GetRecentCallsWithTranscriptSummaryFromInboundCall", new object[] { sessionId, callId });
            return ((GetRecentCallsWithTranscriptSummaryResponse)(results[0]));
        }
        
        public void GetRecentCallsWithTranscriptSummaryFromInboundCallAsync(string sessionId, string callId) {
            this.GetRecentCallsWithTranscriptSummaryFromInboundCallAsync(sessionId, callId, null);
        }
        
        public void GetRecentCallsWithTranscriptSummaryFromInboundCallAsync(string sessionId, string callId, object userState) {
            if ((this.GetRecentCallsWithTranscriptSummaryFromInboundCallOperationCompleted == null)) {
                this.GetRecentCallsWithTranscriptSummaryFromInboundCallOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRecentCallsWithTranscriptSummaryFromInboundCallOperationCompleted);
            }
            this.InvokeAsync("GetRecentCallsWithTranscriptSummaryFromInboundCall", new object[] { sessionId, callId }, this.GetRecentCallsWithTranscriptSummaryFromInboundCallOperationCompleted, userState);
        }
        
        private void OnGetRecentCallsWithTranscriptSummaryFromInboundCallOperationCompleted(object arg) {
            if ((this.GetRecentCallsWithTranscriptSummaryFromInboundCallCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRecentCallsWithTranscriptSummaryFromInboundCallCompleted(this, new GetRecentCallsWithTranscriptSummaryFromInboundCallCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetTranscriptSummary", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetTranscriptionSummaryResponse GetTranscriptSummary(string sessionId, System.Guid transcriptionId) {
            object[] results = this.Invoke("GetTranscriptSummary", new object[] { sessionId, transcriptionId });
            return ((GetTranscriptionSummaryResponse)(results[0]));
        }
        
        public void GetTranscriptSummaryAsync(string sessionId, System.Guid transcriptionId) {
            this.GetTranscriptSummaryAsync(sessionId, transcriptionId, null);
        }
        
        public void GetTranscriptSummaryAsync(string sessionId, System.Guid transcriptionId, object userState) {
            if ((this.GetTranscriptSummaryOperationCompleted == null)) {
                this.GetTranscriptSummaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTranscriptSummaryOperationCompleted);
            }
            this.InvokeAsync("GetTranscriptSummary", new object[] { sessionId, transcriptionId }, this.GetTranscriptSummaryOperationCompleted, userState);
        }
        
        private void OnGetTranscriptSummaryOperationCompleted(object arg) {
            if ((this.GetTranscriptSummaryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTranscriptSummaryCompleted(this, new GetTranscriptSummaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/OpenSession", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OpenSessionResponse OpenSession(string deviceId, string media, string clientId, string username, string password, string phoneExt, bool takeOverPhoneExt, bool passwordIsEncrypted, string productVersion) {
            object[] results = this.Invoke("OpenSession", new object[] { deviceId, media, clientId, username, password, phoneExt, takeOverPhoneExt, passwordIsEncrypted, productVersion });
            return ((OpenSessionResponse)(results[0]));
        }
        
        public void OpenSessionAsync(string deviceId, string media, string clientId, string username, string password, string phoneExt, bool takeOverPhoneExt, bool passwordIsEncrypted, string productVersion) {
            this.OpenSessionAsync(deviceId, media, clientId, username, password, phoneExt, takeOverPhoneExt, passwordIsEncrypted, productVersion, null);
        }
        
        public void OpenSessionAsync(string deviceId, string media, string clientId, string username, string password, string phoneExt, bool takeOverPhoneExt, bool passwordIsEncrypted, string productVersion, object userState) {
            if ((this.OpenSessionOperationCompleted == null)) {
                this.OpenSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOpenSessionOperationCompleted);
            }
            this.InvokeAsync("OpenSession", new object[] { deviceId, media, clientId, username, password, phoneExt, takeOverPhoneExt, passwordIsEncrypted, productVersion }, this.OpenSessionOperationCompleted, userState);
        }
        
        private void OnOpenSessionOperationCompleted(object arg) {
            if ((this.OpenSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OpenSessionCompleted(this, new OpenSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/OpenSysAdminSession", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OpenSessionResponse OpenSysAdminSession(string deviceId, string media, string clientId, string username, string password, string phoneExt, bool takeOverPhoneExt, bool passwordIsEncrypted, string productVersion) {
            object[] results = this.Invoke("OpenSysAdminSession", new object[] { deviceId, media, clientId, username, password, phoneExt, takeOverPhoneExt, passwordIsEncrypted, productVersion });
            return ((OpenSessionResponse)(results[0]));
        }
        
        public void OpenSysAdminSessionAsync(string deviceId, string media, string clientId, string username, string password, string phoneExt, bool takeOverPhoneExt, bool passwordIsEncrypted, string productVersion) {
            this.OpenSysAdminSessionAsync(deviceId, media, clientId, username, password, phoneExt, takeOverPhoneExt, passwordIsEncrypted, productVersion, null);
        }
        
        public void OpenSysAdminSessionAsync(string deviceId, string media, string clientId, string username, string password, string phoneExt, bool takeOverPhoneExt, bool passwordIsEncrypted, string productVersion, object userState) {
            if ((this.OpenSysAdminSessionOperationCompleted == null)) {
                this.OpenSysAdminSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOpenSysAdminSessionOperationCompleted);
            }
            this.InvokeAsync("OpenSysAdminSession", new object[] { deviceId, media, clientId, username, password, phoneExt, takeOverPhoneExt, passwordIsEncrypted, productVersion }, this.OpenSysAdminSessionOperationCompleted, userState);
        }
        
        private void OnOpenSysAdminSessionOperationCompleted(object arg) {
            if ((this.OpenSysAdminSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OpenSysAdminSessionCompleted(this, new OpenSysAdminSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/CloseSession", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode CloseSession(string sessionId) {
            object[] results = this.Invoke("CloseSession", new object[] { sessionId });
            return ((ErrorCode)(results[0]));
        }
        
        public void CloseSessionAsync(string sessionId) {
            this.CloseSessionAsync(sessionId, null);
        }
        
        public void CloseSessionAsync(string sessionId, object userState) {
            if ((this.CloseSessionOperationCompleted == null)) {
                this.CloseSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloseSessionOperationCompleted);
            }
            this.InvokeAsync("CloseSession", new object[] { sessionId }, this.CloseSessionOperationCompleted, userState);
        }
        
        private void OnCloseSessionOperationCompleted(object arg) {
            if ((this.CloseSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CloseSessionCompleted(this, new CloseSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/RenewSession", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode RenewSession(string sessionId) {
            object[] results = this.Invoke("RenewSession", new object[] { sessionId });
            return ((ErrorCode)(results[0]));
        }
        
        public void RenewSessionAsync(string sessionId) {
            this.RenewSessionAsync(sessionId, null);
        }
        
        public void RenewSessionAsync(string sessionId, object userState) {
            if ((this.RenewSessionOperationCompleted == null)) {
                this.RenewSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenewSessionOperationCompleted);
            }
            this.InvokeAsync("RenewSession", new object[] { sessionId }, this.RenewSessionOperationCompleted, userState);
        }
        
        private void OnRenewSessionOperationCompleted(object arg) {
            if ((this.RenewSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RenewSessionCompleted(this, new RenewSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/StartLSMSession", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode StartLSMSession(string sessionId) {
            object[] results = this.Invoke("StartLSMSession", new object[] { sessionId });
            return ((ErrorCode)(results[0]));
        }
        
        public void StartLSMSessionAsync(string sessionId) {
            this.StartLSMSessionAsync(sessionId, null);
        }
        
        public void StartLSMSessionAsync(string sessionId, object userState) {
            if ((this.StartLSMSessionOperationCompleted == null)) {
                this.StartLSMSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartLSMSessionOperationCompleted);
            }
            this.InvokeAsync("StartLSMSession", new object[] { sessionId }, this.StartLSMSessionOperationCompleted, userState);
        }
        
        private void OnStartLSMSessionOperationCompleted(object arg) {
            if ((this.StartLSMSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StartLSMSessionCompleted(this, new StartLSMSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/SavePersonalSettings", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode SavePersonalSettings(string sessionId, string settings) {
            object[] results = this.Invoke("SavePersonalSettings", new object[] { sessionId, settings });
            return ((ErrorCode)(results[0]));
        }
        
        public void SavePersonalSettingsAsync(string sessionId, string settings) {
            this.SavePersonalSettingsAsync(sessionId, settings, null);
        }
        
        public void SavePersonalSettingsAsync(string sessionId, string settings, object userState) {
            if ((this.SavePersonalSettingsOperationCompleted == null)) {
                this.SavePersonalSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSavePersonalSettingsOperationCompleted);
            }
            this.InvokeAsync("SavePersonalSettings", new object[] { sessionId, settings }, this.SavePersonalSettingsOperationCompleted, userState);
        }
        
        private void OnSavePersonalSettingsOperationCompleted(object arg) {
            if ((this.SavePersonalSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SavePersonalSettingsCompleted(this, new SavePersonalSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ChangePassword", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ChangePassword(string sessionId, string passwords) {
            object[] results = this.Invoke("ChangePassword", new object[] { sessionId, passwords });
            return ((ErrorCode)(results[0]));
        }
        
        public void ChangePasswordAsync(string sessionId, string passwords) {
            this.ChangePasswordAsync(sessionId, passwords, null);
        }
        
        public void ChangePasswordAsync(string sessionId, string passwords, object userState) {
            if ((this.ChangePasswordOperationCompleted == null)) {
                this.ChangePasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangePasswordOperationCompleted);
            }
            this.InvokeAsync("ChangePassword", new object[] { sessionId, passwords }, this.ChangePasswordOperationCompleted, userState);
        }
        
        private void OnChangePasswordOperationCompleted(object arg) {
            if ((this.ChangePasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ChangePasswordCompleted(this, new ChangePasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetUsersDirectory", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetUsersDirectory(string sessionId) {
            object[] results = this.Invoke("GetUsersDirectory", new object[] { sessionId });
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetUsersDirectoryAsync(string sessionId) {
            this.GetUsersDirectoryAsync(sessionId, null);
        }
        
        public void GetUsersDirectoryAsync(string sessionId, object userState) {
            if ((this.GetUsersDirectoryOperationCompleted == null)) {
                this.GetUsersDirectoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUsersDirectoryOperationCompleted);
            }
            this.InvokeAsync("GetUsersDirectory", new object[] { sessionId }, this.GetUsersDirectoryOperationCompleted, userState);
        }
        
        private void OnGetUsersDirectoryOperationCompleted(object arg) {
            if ((this.GetUsersDirectoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUsersDirectoryCompleted(this, new GetUsersDirectoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetQueuesDirectory", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetQueuesDirectory(string sessionId) {
            object[] results = this.Invoke("GetQueuesDirectory", new object[] { sessionId });
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetQueuesDirectoryAsync(string sessionId) {
            this.GetQueuesDirectoryAsync(sessionId, null);
        }
        
        public void GetQueuesDirectoryAsync(string sessionId, object userState) {
            if ((this.GetQueuesDirectoryOperationCompleted == null)) {
                this.GetQueuesDirectoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQueuesDirectoryOperationCompleted);
            }
            this.InvokeAsync("GetQueuesDirectory", new object[] { sessionId }, this.GetQueuesDirectoryOperationCompleted, userState);
        }
        
        private void OnGetQueuesDirectoryOperationCompleted(object arg) {
            if ((this.GetQueuesDirectoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetQueuesDirectoryCompleted(this, new GetQueuesDirectoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetArchivedInboundChatSessionDisposition", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ItemDispositionInformationEx GetArchivedInboundChatSessionDisposition(string sessionId, string chatId) {
            object[] results = this.Invoke("GetArchivedInboundChatSessionDisposition", new object[] { sessionId, chatId });
            return ((ItemDispositionInformationEx)(results[0]));
        }
        
        public void GetArchivedInboundChatSessionDispositionAsync(string sessionId, string chatId) {
            this.GetArchivedInboundChatSessionDispositionAsync(sessionId, chatId, null);
        }
        
        public void GetArchivedInboundChatSessionDispositionAsync(string sessionId, string chatId, object userState) {
            if ((this.GetArchivedInboundChatSessionDispositionOperationCompleted == null)) {
                this.GetArchivedInboundChatSessionDispositionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetArchivedInboundChatSessionDispositionOperationCompleted);
            }
            this.InvokeAsync("GetArchivedInboundChatSessionDisposition", new object[] { sessionId, chatId }, this.GetArchivedInboundChatSessionDispositionOperationCompleted, userState);
        }
        
        private void OnGetArchivedInboundChatSessionDispositionOperationCompleted(object arg) {
            if ((this.GetArchivedInboundChatSessionDispositionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetArchivedInboundChatSessionDispositionCompleted(this, new GetArchivedInboundChatSessionDispositionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/DeliverFeedback", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode DeliverFeedback(string sessionId, System.Data.DataSet feedback) {
            object[] results = this.Invoke("DeliverFeedback", new object[] { sessionId, feedback });
            return ((ErrorCode)(results[0]));
        }
        
        public void DeliverFeedbackAsync(string sessionId, System.Data.DataSet feedback) {
            this.DeliverFeedbackAsync(sessionId, feedback, null);
        }
        
        public void DeliverFeedbackAsync(string sessionId, System.Data.DataSet feedback, object userState) {
            if ((this.DeliverFeedbackOperationCompleted == null)) {
                this.DeliverFeedbackOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeliverFeedbackOperationCompleted);
            }
            this.InvokeAsync("DeliverFeedback", new object[] { sessionId, feedback }, this.DeliverFeedbackOperationCompleted, userState);
        }
        
        private void OnDeliverFeedbackOperationCompleted(object arg) {
            if ((this.DeliverFeedbackCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeliverFeedbackCompleted(this, new DeliverFeedbackCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/SetPhoneCallOnHold", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode SetPhoneCallOnHold(string sessionId, string callId, bool onHold) {
            object[] results = this.Invoke("SetPhoneCallOnHold", new object[] { sessionId, callId, onHold });
            return ((ErrorCode)(results[0]));
        }
        
        public void SetPhoneCallOnHoldAsync(string sessionId, string callId, bool onHold) {
            this.SetPhoneCallOnHoldAsync(sessionId, callId, onHold, null);
        }
        
        public void SetPhoneCallOnHoldAsync(string sessionId, string callId, bool onHold, object userState) {
            if ((this.SetPhoneCallOnHoldOperationCompleted == null)) {
                this.SetPhoneCallOnHoldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetPhoneCallOnHoldOperationCompleted);
            }
            this.InvokeAsync("SetPhoneCallOnHold", new object[] { sessionId, callId, onHold }, this.SetPhoneCallOnHoldOperationCompleted, userState);
        }
        
        private void OnSetPhoneCallOnHoldOperationCompleted(object arg) {
            if ((this.SetPhoneCallOnHoldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetPhoneCallOnHoldCompleted(this, new SetPhoneCallOnHoldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetServerInitiatedDialoutInfo", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServerInitiatedDialoutInfo GetServerInitiatedDialoutInfo(string sessionId, string callId) {
            object[] results = this.Invoke("GetServerInitiatedDialoutInfo", new object[] { sessionId, callId });
            return ((ServerInitiatedDialoutInfo)(results[0]));
        }
        
        public void GetServerInitiatedDialoutInfoAsync(string sessionId, string callId) {
            this.GetServerInitiatedDialoutInfoAsync(sessionId, callId, null);
        }
        
        public void GetServerInitiatedDialoutInfoAsync(string sessionId, string callId, object userState) {
            if ((this.GetServerInitiatedDialoutInfoOperationCompleted == null)) {
                this.GetServerInitiatedDialoutInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServerInitiatedDialoutInfoOperationCompleted);
            }
            this.InvokeAsync("GetServerInitiatedDialoutInfo", new object[] { sessionId, callId }, this.GetServerInitiatedDialoutInfoOperationCompleted, userState);
        }
        
        private void OnGetServerInitiatedDialoutInfoOperationCompleted(object arg) {
            if ((this.GetServerInitiatedDialoutInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServerInitiatedDialoutInfoCompleted(this, new GetServerInitiatedDialoutInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetPersonalSettings", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPersonalSettings(string sessionId) {
            object[] results = this.Invoke("GetPersonalSettings", new object[] { sessionId });
            return ((string)(results[0]));
        }
        
        public void GetPersonalSettingsAsync(string sessionId) {
            this.GetPersonalSettingsAsync(sessionId, null);
        }
        
        public void GetPersonalSettingsAsync(string sessionId, object userState) {
            if ((this.GetPersonalSettingsOperationCompleted == null)) {
                this.GetPersonalSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPersonalSettingsOperationCompleted);
            }
            this.InvokeAsync("GetPersonalSettings", new object[] { sessionId }, this.GetPersonalSettingsOperationCompleted, userState);
        }
        
        private void OnGetPersonalSettingsOperationCompleted(object arg) {
            if ((this.GetPersonalSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPersonalSettingsCompleted(this, new GetPersonalSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetFormsConfigurationSettings", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetFormsConfigurationSettings(string sessionId) {
            object[] results = this.Invoke("GetFormsConfigurationSettings", new object[] { sessionId });
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetFormsConfigurationSettingsAsync(string sessionId) {
            this.GetFormsConfigurationSettingsAsync(sessionId, null);
        }
        
        public void GetFormsConfigurationSettingsAsync(string sessionId, object userState) {
            if ((this.GetFormsConfigurationSettingsOperationCompleted == null)) {
                this.GetFormsConfigurationSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFormsConfigurationSettingsOperationCompleted);
            }
            this.InvokeAsync("GetFormsConfigurationSettings", new object[] { sessionId }, this.GetFormsConfigurationSettingsOperationCompleted, userState);
        }
        
        private void OnGetFormsConfigurationSettingsOperationCompleted(object arg) {
            if ((this.GetFormsConfigurationSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFormsConfigurationSettingsCompleted(this, new GetFormsConfigurationSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetDailySessionStatistics", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetDailySessionStatistics(string sessionId) {
            object[] results = this.Invoke("GetDailySessionStatistics", new object[] { sessionId });
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetDailySessionStatisticsAsync(string sessionId) {
            this.GetDailySessionStatisticsAsync(sessionId, null);
        }
        
        public void GetDailySessionStatisticsAsync(string sessionId, object userState) {
            if ((this.GetDailySessionStatisticsOperationCompleted == null)) {
                this.GetDailySessionStatisticsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDailySessionStatisticsOperationCompleted);
            }
            this.InvokeAsync("GetDailySessionStatistics", new object[] { sessionId }, this.GetDailySessionStatisticsOperationCompleted, userState);
        }
        
        private void OnGetDailySessionStatisticsOperationCompleted(object arg) {
            if ((this.GetDailySessionStatisticsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDailySessionStatisticsCompleted(this, new GetDailySessionStatisticsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetEnabledSurveyIVRs", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NameValuePair[] GetEnabledSurveyIVRs(string sessionId) {
            object[] results = this.Invoke("GetEnabledSurveyIVRs", new object[] { sessionId });
            return ((NameValuePair[])(results[0]));
        }
        
        public void GetEnabledSurveyIVRsAsync(string sessionId) {
            this.GetEnabledSurveyIVRsAsync(sessionId, null);
        }
        
        public void GetEnabledSurveyIVRsAsync(string sessionId, object userState) {
            if ((this.GetEnabledSurveyIVRsOperationCompleted == null)) {
                this.GetEnabledSurveyIVRsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEnabledSurveyIVRsOperationCompleted);
            }
            this.InvokeAsync("GetEnabledSurveyIVRs", new object[] { sessionId }, this.GetEnabledSurveyIVRsOperationCompleted, userState);
        }
        
        private void OnGetEnabledSurveyIVRsOperationCompleted(object arg) {
            if ((this.GetEnabledSurveyIVRsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEnabledSurveyIVRsCompleted(this, new GetEnabledSurveyIVRsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ForwardInboundCallToSurveyIVR", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ForwardInboundCallToSurveyIVR(string sessionId, string callId, string surveyId) {
            object[] results = this.Invoke("ForwardInboundCallToSurveyIVR", new object[] { sessionId, callId, surveyId });
            return ((ErrorCode)(results[0]));
        }
        
        public void ForwardInboundCallToSurveyIVRAsync(string sessionId, string callId, string surveyId) {
            this.ForwardInboundCallToSurveyIVRAsync(sessionId, callId, surveyId, null);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetItemDispSettingsByQueueName", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetItemDispSettingsByQueueName(string sessionId, string queueName) {
            object[] results = this.Invoke("GetItemDispSettingsByQueueName", new object[] { sessionId, queueName });
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetItemDispSettingsByQueueNameAsync(string sessionId, string queueName) {
            this.GetItemDispSettingsByQueueNameAsync(sessionId, queueName, null);
        }
        
        public void GetItemDispSettingsByQueueNameAsync(string sessionId, string queueName, object userState) {
            if ((this.GetItemDispSettingsByQueueNameOperationCompleted == null)) {
                this.GetItemDispSettingsByQueueNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetItemDispSettingsByQueueNameOperationCompleted);
            }
            this.InvokeAsync("GetItemDispSettingsByQueueName", new object[] { sessionId, queueName }, this.GetItemDispSettingsByQueueNameOperationCompleted, userState);
        }
        
        private void OnGetItemDispSettingsByQueueNameOperationCompleted(object arg) {
            if ((this.GetItemDispSettingsByQueueNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetItemDispSettingsByQueueNameCompleted(this, new GetItemDispSettingsByQueueNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetItemDispSettingsByTeam", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetItemDispSettingsByTeam(string sessionId, int teamId) {
            object[] results = this.Invoke("GetItemDispSettingsByTeam", new object[] { sessionId, teamId });
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetItemDispSettingsByTeamAsync(string sessionId, int teamId) {
            this.GetItemDispSettingsByTeamAsync(sessionId, teamId, null);
        }
        
        public void GetItemDispSettingsByTeamAsync(string sessionId, int teamId, object userState) {
            if ((this.GetItemDispSettingsByTeamOperationCompleted == null)) {
                this.GetItemDispSettingsByTeamOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetItemDispSettingsByTeamOperationCompleted);
            }
            this.InvokeAsync("GetItemDispSettingsByTeam", new object[] { sessionId, teamId }, this.GetItemDispSettingsByTeamOperationCompleted, userState);
        }
        
        private void OnGetItemDispSettingsByTeamOperationCompleted(object arg) {
            if ((this.GetItemDispSettingsByTeamCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetItemDispSettingsByTeamCompleted(this, new GetItemDispSettingsByTeamCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetInboundCallDispositionEx", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ItemDispositionInformationEx GetInboundCallDispositionEx(string sessionId, string callId) {
            object[] results = this.Invoke("GetInboundCallDispositionEx", new object[] { sessionId, callId });
            return ((ItemDispositionInformationEx)(results[0]));
        }
        
        public void GetInboundCallDispositionExAsync(string sessionId, string callId) {
            this.GetInboundCallDispositionExAsync(sessionId, callId, null);
        }
        
        public void GetInboundCallDispositionExAsync(string sessionId, string callId, object userState) {
            if ((this.GetInboundCallDispositionExOperationCompleted == null)) {
                this.GetInboundCallDispositionExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInboundCallDispositionExOperationCompleted);
            }
            this.InvokeAsync("GetInboundCallDispositionEx", new object[] { sessionId, callId }, this.GetInboundCallDispositionExOperationCompleted, userState);
        }
        
        private void OnGetInboundCallDispositionExOperationCompleted(object arg) {
            if ((this.GetInboundCallDispositionExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInboundCallDispositionExCompleted(this, new GetInboundCallDispositionExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/UpdateInboundCallDispositionEx", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UpdateInboundCallDispositionEx(string sessionId, string callId, ItemDispositionInformationEx idi) {
            object[] results = this.Invoke("UpdateInboundCallDispositionEx", new object[] { sessionId, callId, idi });
            return ((ErrorCode)(results[0]));
        }
        
        public void UpdateInboundCallDispositionExAsync(string sessionId, string callId, ItemDispositionInformationEx idi) {
            this.UpdateInboundCallDispositionExAsync(sessionId, callId, idi, null);
        }
        
        public void UpdateInboundCallDispositionExAsync(string sessionId, string callId, ItemDispositionInformationEx idi, object userState) {
            if ((this.UpdateInboundCallDispositionExOperationCompleted == null)) {
                this.UpdateInboundCallDispositionExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInboundCallDispositionExOperationCompleted);
            }
            this.InvokeAsync("UpdateInboundCallDispositionEx", new object[] { sessionId, callId, idi }, this.UpdateInboundCallDispositionExOperationCompleted, userState);
        }
        
        private void OnUpdateInboundCallDispositionExOperationCompleted(object arg) {
            if ((this.UpdateInboundCallDispositionExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateInboundCallDispositionExCompleted(this, new UpdateInboundCallDispositionExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetArchivedInboundCallDisposition", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ItemDispositionInformationEx GetArchivedInboundCallDisposition(string sessionId, string callId) {
            object[] results = this.Invoke("GetArchivedInboundCallDisposition", new object[] { sessionId, callId });
            return ((ItemDispositionInformationEx)(results[0]));
        }
        
        public void GetArchivedInboundCallDispositionAsync(string sessionId, string callId) {
            this.GetArchivedInboundCallDispositionAsync(sessionId, callId, null);
        }
        
        public void GetArchivedInboundCallDispositionAsync(string sessionId, string callId, object userState) {
            if ((this.GetArchivedInboundCallDispositionOperationCompleted == null)) {
                this.GetArchivedInboundCallDispositionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetArchivedInboundCallDispositionOperationCompleted);
            }
            this.InvokeAsync("GetArchivedInboundCallDisposition", new object[] { sessionId, callId }, this.GetArchivedInboundCallDispositionOperationCompleted, userState);
        }
        
        private void OnGetArchivedInboundCallDispositionOperationCompleted(object arg) {
            if ((this.GetArchivedInboundCallDispositionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetArchivedInboundCallDispositionCompleted(this, new GetArchivedInboundCallDispositionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetOutboundCallDispositionEx", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ItemDispositionInformationEx GetOutboundCallDispositionEx(string sessionId, string callId) {
            object[] results = this.Invoke("GetOutboundCallDispositionEx", new object[] { sessionId, callId });
            return ((ItemDispositionInformationEx)(results[0]));
        }
        
        public void GetOutboundCallDispositionExAsync(string sessionId, string callId) {
            this.GetOutboundCallDispositionExAsync(sessionId, callId, null);
        }
        
        public void GetOutboundCallDispositionExAsync(string sessionId, string callId, object userState) {
            if ((this.GetOutboundCallDispositionExOperationCompleted == null)) {
                this.GetOutboundCallDispositionExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOutboundCallDispositionExOperationCompleted);
            }
            this.InvokeAsync("GetOutboundCallDispositionEx", new object[] { sessionId, callId }, this.GetOutboundCallDispositionExOperationCompleted, userState);
        }
        
        private void OnGetOutboundCallDispositionExOperationCompleted(object arg) {
            if ((this.GetOutboundCallDispositionExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOutboundCallDispositionExCompleted(this, new GetOutboundCallDispositionExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/UpdateOutboundCallDispositionEx", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UpdateOutboundCallDispositionEx(string sessionId, string callId, ItemDispositionInformationEx idi) {
            object[] results = this.Invoke("UpdateOutboundCallDispositionEx", new object[] { sessionId, callId, idi });
            return ((ErrorCode)(results[0]));
        }
        
        public void UpdateOutboundCallDispositionExAsync(string sessionId, string callId, ItemDispositionInformationEx idi) {
            this.UpdateOutboundCallDispositionExAsync(sessionId, callId, idi, null);
        }
        
        public void UpdateOutboundCallDispositionExAsync(string sessionId, string callId, ItemDispositionInformationEx idi, object userState) {
            if ((this.UpdateOutboundCallDispositionExOperationCompleted == null)) {
                this.UpdateOutboundCallDispositionExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateOutboundCallDispositionExOperationCompleted);
            }
            this.InvokeAsync("UpdateOutboundCallDispositionEx", new object[] { sessionId, callId, idi }, this.UpdateOutboundCallDispositionExOperationCompleted, userState);
        }
        
        private void OnUpdateOutboundCallDispositionExOperationCompleted(object arg) {
            if ((this.UpdateOutboundCallDispositionExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateOutboundCallDispositionExCompleted(this, new UpdateOutboundCallDispositionExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetArchivedOutboundCallDisposition", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ItemDispositionInformationEx GetArchivedOutboundCallDisposition(string sessionId, string callId) {
            object[] results = this.Invoke("GetArchivedOutboundCallDisposition", new object[] { sessionId, callId });
            return ((ItemDispositionInformationEx)(results[0]));
        }
        
        public void GetArchivedOutboundCallDispositionAsync(string sessionId, string callId) {
            this.GetArchivedOutboundCallDispositionAsync(sessionId, callId, null);
        }
        
        public void GetArchivedOutboundCallDispositionAsync(string sessionId, string callId, object userState) {
            if ((this.GetArchivedOutboundCallDispositionOperationCompleted == null)) {
                this.GetArchivedOutboundCallDispositionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetArchivedOutboundCallDispositionOperationCompleted);
            }
            this.InvokeAsync("GetArchivedOutboundCallDisposition", new object[] { sessionId, callId }, this.GetArchivedOutboundCallDispositionOperationCompleted, userState);
        }
        
        private void OnGetArchivedOutboundCallDispositionOperationCompleted(object arg) {
            if ((this.GetArchivedOutboundCallDispositionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetArchivedOutboundCallDispositionCompleted(this, new GetArchivedOutboundCallDispositionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetArchivedInboundMailDisposition", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ItemDispositionInformationEx GetArchivedInboundMailDisposition(string sessionId, string mailId) {
            object[] results = this.Invoke("GetArchivedInboundMailDisposition", new object[] { sessionId, mailId });
            return ((ItemDispositionInformationEx)(results[0]));
        }
        
        public void GetArchivedInboundMailDispositionAsync(string sessionId, string mailId) {
            this.GetArchivedInboundMailDispositionAsync(sessionId, mailId, null);
        }
        
        public void GetArchivedInboundMailDispositionAsync(string sessionId, string mailId, object userState) {
            if ((this.GetArchivedInboundMailDispositionOperationCompleted == null)) {
                this.GetArchivedInboundMailDispositionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetArchivedInboundMailDispositionOperationCompleted);
            }
            this.InvokeAsync("GetArchivedInboundMailDisposition", new object[] { sessionId, mailId }, this.GetArchivedInboundMailDispositionOperationCompleted, userState);
        }
        
        private void OnGetArchivedInboundMailDispositionOperationCompleted(object arg) {
            if ((this.GetArchivedInboundMailDispositionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetArchivedInboundMailDispositionCompleted(this, new GetArchivedInboundMailDispositionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/CheckForCCAUpdate", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CCAUpdateCheckResponse CheckForCCAUpdate(CCAUpdateCheckRequest request) {
            object[] results = this.Invoke("CheckForCCAUpdate", new object[] { request });
            return ((CCAUpdateCheckResponse)(results[0]));
        }
        
        public void CheckForCCAUpdateAsync(CCAUpdateCheckRequest request) {
            this.CheckForCCAUpdateAsync(request, null);
        }
        
        public void CheckForCCAUpdateAsync(CCAUpdateCheckRequest request, object userState) {
            if ((this.CheckForCCAUpdateOperationCompleted == null)) {
                this.CheckForCCAUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckForCCAUpdateOperationCompleted);
            }
            this.InvokeAsync("CheckForCCAUpdate", new object[] { request }, this.CheckForCCAUpdateOperationCompleted, userState);
        }
        
        private void OnCheckForCCAUpdateOperationCompleted(object arg) {
            if ((this.CheckForCCAUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckForCCAUpdateCompleted(this, new CheckForCCAUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetClientTransferInformationTemplate", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TransferInformationTemplate GetClientTransferInformationTemplate(string sessionId) {
            object[] results = this.Invoke("GetClientTransferInformationTemplate", new object[] { sessionId });
            return ((TransferInformationTemplate)(results[0]));
        }
        
        public void GetClientTransferInformationTemplateAsync(string sessionId) {
            this.GetClientTransferInformationTemplateAsync(sessionId, null);
        }
        
        public void GetClientTransferInformationTemplateAsync(string sessionId, object userState) {
            if ((this.GetClientTransferInformationTemplateOperationCompleted == null)) {
                this.GetClientTransferInformationTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClientTransferInformationTemplateOperationCompleted);
            }
            this.InvokeAsync("GetClientTransferInformationTemplate", new object[] { sessionId }, this.GetClientTransferInformationTemplateOperationCompleted, userState);
        }
        
        private void OnGetClientTransferInformationTemplateOperationCompleted(object arg) {
            if ((this.GetClientTransferInformationTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClientTransferInformationTemplateCompleted(this, new GetClientTransferInformationTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetSecondLevelIVRListing", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetSecondLevelIVRListing(string sessionId) {
            object[] results = this.Invoke("GetSecondLevelIVRListing", new object[] { sessionId });
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetSecondLevelIVRListingAsync(string sessionId) {
            this.GetSecondLevelIVRListingAsync(sessionId, null);
        }
        
        public void GetSecondLevelIVRListingAsync(string sessionId, object userState) {
            if ((this.GetSecondLevelIVRListingOperationCompleted == null)) {
                this.GetSecondLevelIVRListingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSecondLevelIVRListingOperationCompleted);
            }
            this.InvokeAsync("GetSecondLevelIVRListing", new object[] { sessionId }, this.GetSecondLevelIVRListingOperationCompleted, userState);
        }
        
        private void OnGetSecondLevelIVRListingOperationCompleted(object arg) {
            if ((this.GetSecondLevelIVRListingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSecondLevelIVRListingCompleted(this, new GetSecondLevelIVRListingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
