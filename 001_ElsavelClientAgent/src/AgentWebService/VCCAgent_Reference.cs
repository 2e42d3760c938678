#pragma warning disable 1591

namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VCCAgentSoap", Namespace="http://elsavel.com/vccagent/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(object[]))]
    public partial class VCCAgent : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ForwardInboundCallToSecondLevelIVROperationCompleted;
        
        private System.Threading.SendOrPostCallback ForwardOutboundCallToSecondLevelIVROperationCompleted;
        
        private System.Threading.SendOrPostCallback ForwardInboundCallToSecondLevelIVRForDataCollectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForwardOutboundCallToSecondLevelIVRForDataCollectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInboundCallDataCollectedBySecondLevelIVROperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOutboundCallDataCollectedBySecondLevelIVROperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPreferredAgentRoutingSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPreferredAgentRoutingInfoForIncomingCallOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePreferredAgentInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPreferredAgentsListingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRecentSMSHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterAgentActivityOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOutboundCampaignsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddContactToOutboundCampaignOperationCompleted;
        
        private System.Threading.SendOrPostCallback PrepareMimeUploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadMimeChunkOperationCompleted;
        
        private System.Threading.SendOrPostCallback CompleteMimeUploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReplaceEmailContentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAssignedMailInfoWithoutContentOperationCompleted;
        
        private System.Threading.SendOrPostCallback PrepareMimeDownloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadMimeChunkOperationCompleted;
        
        private System.Threading.SendOrPostCallback CompleteMimeDownloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback PrepareEmailTemplateDownloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadEmailTemplateChunkOperationCompleted;
        
        private System.Threading.SendOrPostCallback CompleteEmailTemplateDownloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetIdentityProvidersForSSOOperationCompleted;
        
        private System.Threading.SendOrPostCallback OpenSSOClientSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindCustomersOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindCustomerInteractionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback MergeCustomersOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterCustomerInteractionOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForwardCallToQueueOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForwardCallToThirdPartyOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetPasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogOnOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogOffOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCallTrackingSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCallTrackingInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInboundCallTrackingSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOutboundCallTrackingSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInboundCallTrackingInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOutboundCallTrackingInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOutboundPhoneCallScreenPopInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScreenPopInfoForOutboundPhoneCallOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAssignedMailTrackingInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateTimeTrackingInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInboundCallDispositionOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOutboundCallDispositionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInboundMailDispositionOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInboundMailDispositionOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForwardInboundCallToThirdPartyOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForwardOutboundCallToThirdPartyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBrandingOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVoiceQueueSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback OpenSessionForIMUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback OpenSessionForNonIMUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDailySessionStatisticsExOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDailyGlobalStatisticsExOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetQueuesDirectoryExOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetChatSessionParticipantsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRecentChatHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCurrentInCallStatusAndAvailabilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogSessionMessageOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRecentCallsWithTranscriptSummaryFromInboundCallOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRecentCallsWithTranscriptSummaryFromOutboundCallOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTranscriptSummaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVersionInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback OpenSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback OpenSysAdminSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback CloseSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback RenewSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback StartLSMSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback StopLSMSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SavePersonalSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangePasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUsersDirectoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetQueuesDirectoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPhoneBookOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGlobalPhoneBookOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetInCallStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetInCallStatusAndAvailabilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetConcurrentChatSessionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetActivitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPhoneCallBindingResultOperationCompleted;
        
        private System.Threading.SendOrPostCallback BroadcastTextMessageOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAdditionalCallerIdInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback DialoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback DialoutWithCLIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback OpenChatSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback OpenChatConferenceOperationCompleted;
        
        private System.Threading.SendOrPostCallback AppendUserToChatSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback JoinChatSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetActiveChatSessionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCannedChatMessagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendChatMessageOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExitChatSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScreenPopInfoForChatOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInboundChatSessionDispositionOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInboundChatSessionDispositionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetArchivedInboundChatSessionDispositionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInboundChatSessionCollectedUserInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExternalChatSessionContextOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeliverFeedbackOperationCompleted;
        
        private System.Threading.SendOrPostCallback KeepAliveOperationCompleted;
        
        private System.Threading.SendOrPostCallback TogglePhoneCallMuteModeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetPhoneCallOnHoldOperationCompleted;
        
        private System.Threading.SendOrPostCallback EndActivePhoneCallOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReleaseMainLineOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServerInitiatedDialoutInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPersonalSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScreenPopInfoForOutboundPhoneCallExOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFormsConfigurationSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDailySessionStatisticsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEnabledSurveyIVRsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForwardInboundCallToSurveyIVROperationCompleted;
        
        private System.Threading.SendOrPostCallback ForwardOutboundCallToSurveyIVROperationCompleted;
        
        private System.Threading.SendOrPostCallback ForwardInboundCallToQueueOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForwardOutboundCallToQueueOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForwardInboundCallToThirdPartyWithCLIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForwardOutboundCallToThirdPartyWithCLIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSpecialAnnouncementsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDailyGlobalStatisticsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUDTChannelsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUDTSubjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScreenRecordingSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterRecordingOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateScreenRecordingStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPasswordStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSecuritySettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetErrorCodeDescriptionInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEmailCompositionSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCRMConnectorSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVoiceRecordingUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsInboundVoiceCallInProgressOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsOutboundVoiceCallInProgressOperationCompleted;
        
        private System.Threading.SendOrPostCallback CompleteEmailAssignmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAssignedMailInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReleaseAssignedMailOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReleaseAssignedMailToArchiveOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReleaseAssignedMailToQueueOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReleaseAssignedMailToQueueWithDueDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReleaseAssignedMailToSuspendedEmailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSuspendedEmailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResumeEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateUserDefinedTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueueOutgoingMailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAssignedMailTrackingInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMailTemplateListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMailTemplateListByTeamOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMailTemplateListByQueueOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMailTemplateDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMailTrackingSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScreenPopInfoForEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInCallStatusTransitionTableForLyncOperationCompleted;
        
        private System.Threading.SendOrPostCallback Prepare3WayCallingOperationCompleted;
        
        private System.Threading.SendOrPostCallback PrepareSecondLevelIvr3WayCallingOperationCompleted;
        
        private System.Threading.SendOrPostCallback Prepare3WayCallingWithCLIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback PrepareSecondLevelIvr3WayCallingWithCLIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback Complete3WayCallingOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveMemberFromConfCallOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetConfCallMembersOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInboundControlledTransferAudioPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOutboundControlledTransferAudioPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback Update3WayCallingAudioPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetItemDispositionSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetItemDispSettingsByQueueOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetItemDispSettingsByQueueNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetItemDispSettingsByTeamOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInboundCallDispositionExOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInboundCallDispositionExOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetArchivedInboundCallDispositionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOutboundCallDispositionExOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOutboundCallDispositionExOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetArchivedOutboundCallDispositionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInboundMailDispositionExOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInboundMailDispositionExOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetArchivedInboundMailDispositionOperationCompleted;
        
        private System.Threading.SendOrPostCallback PauseInboundCallRecordingOperationCompleted;
        
        private System.Threading.SendOrPostCallback ContinueInboundCallRecordingOperationCompleted;
        
        private System.Threading.SendOrPostCallback PauseOutboundCallRecordingOperationCompleted;
        
        private System.Threading.SendOrPostCallback ContinueOutboundCallRecordingOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckForCCAUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetClientTransferInformationTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInboundCallTransferInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetInboundCallTransferInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOutboundCallTransferInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetOutboundCallTransferInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSecondLevelIVRListingOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        // capture http keep alive ://ion.stackexchange.com/questions/23826/asp-net-soaphttpclientprotocolkeepalive-setting
        protected override System.Net.WebRequest GetWebRequest(System.Uri uri)
        {
            System.Net.HttpWebRequest httpRequest = (System.Net.HttpWebRequest)base.GetWebRequest(uri);
            httpRequest.KeepAlive = HttpKeepAliveEnabled;
            string correlationId = System.Guid.NewGuid().ToString();
            global::Elsavel.Common.Logging.LogEvent("Web Request: X-Correlation-ID: " + correlationId);
            httpRequest.Headers.Add("X-Correlation-ID", correlationId);
            return httpRequest;
        }

        protected override System.Net.WebResponse GetWebResponse(System.Net.WebRequest request)
        {
            System.Net.HttpWebResponse httpResponse = (System.Net.HttpWebResponse)base.GetWebResponse(request);
            string correlationId = request.Headers.Get("X-Correlation-ID");
            global::Elsavel.Common.Logging.LogEvent("Web Response for method: " + request.Headers.Get("SOAPAction") + " with X-Correlation-ID: " + correlationId);
            return httpResponse;
        }

        public static bool HttpKeepAliveEnabled { get; set; }
        
        public event ForwardInboundCallToSecondLevelIVRCompletedEventHandler ForwardInboundCallToSecondLevelIVRCompleted;
        
        public event ForwardOutboundCallToSecondLevelIVRCompletedEventHandler ForwardOutboundCallToSecondLevelIVRCompleted;
        
        public event ForwardInboundCallToSecondLevelIVRForDataCollectionCompletedEventHandler ForwardInboundCallToSecondLevelIVRForDataCollectionCompleted;
        
        public event ForwardOutboundCallToSecondLevelIVRForDataCollectionCompletedEventHandler ForwardOutboundCallToSecondLevelIVRForDataCollectionCompleted;
        
        public event GetInboundCallDataCollectedBySecondLevelIVRCompletedEventHandler GetInboundCallDataCollectedBySecondLevelIVRCompleted;
        
        public event GetOutboundCallDataCollectedBySecondLevelIVRCompletedEventHandler GetOutboundCallDataCollectedBySecondLevelIVRCompleted;
        
        public event GetPreferredAgentRoutingSettingsCompletedEventHandler GetPreferredAgentRoutingSettingsCompleted;
        
        public event GetPreferredAgentRoutingInfoForIncomingCallCompletedEventHandler GetPreferredAgentRoutingInfoForIncomingCallCompleted;
        
        public event UpdatePreferredAgentInfoCompletedEventHandler UpdatePreferredAgentInfoCompleted;
        
        public event GetPreferredAgentsListingCompletedEventHandler GetPreferredAgentsListingCompleted;
        
        public event GetRecentSMSHistoryCompletedEventHandler GetRecentSMSHistoryCompleted;
        
        public event RegisterAgentActivityCompletedEventHandler RegisterAgentActivityCompleted;
        
        public event GetOutboundCampaignsCompletedEventHandler GetOutboundCampaignsCompleted;
        
        public event AddContactToOutboundCampaignCompletedEventHandler AddContactToOutboundCampaignCompleted;
        
        public event PrepareMimeUploadCompletedEventHandler PrepareMimeUploadCompleted;
        
        public event UploadMimeChunkCompletedEventHandler UploadMimeChunkCompleted;
        
        public event CompleteMimeUploadCompletedEventHandler CompleteMimeUploadCompleted;
        
        public event SendEmailCompletedEventHandler SendEmailCompleted;
        
        public event ReplaceEmailContentCompletedEventHandler ReplaceEmailContentCompleted;
        
        public event GetAssignedMailInfoWithoutContentCompletedEventHandler GetAssignedMailInfoWithoutContentCompleted;
        
        public event PrepareMimeDownloadCompletedEventHandler PrepareMimeDownloadCompleted;
        
        public event DownloadMimeChunkCompletedEventHandler DownloadMimeChunkCompleted;
        
        public event CompleteMimeDownloadCompletedEventHandler CompleteMimeDownloadCompleted;
        
        public event PrepareEmailTemplateDownloadCompletedEventHandler PrepareEmailTemplateDownloadCompleted;
        
        public event DownloadEmailTemplateChunkCompletedEventHandler DownloadEmailTemplateChunkCompleted;
        
        public event CompleteEmailTemplateDownloadCompletedEventHandler CompleteEmailTemplateDownloadCompleted;
        
        public event GetIdentityProvidersForSSOCompletedEventHandler GetIdentityProvidersForSSOCompleted;
        
        public event OpenSSOClientSessionCompletedEventHandler OpenSSOClientSessionCompleted;
        
        public event FindCustomersCompletedEventHandler FindCustomersCompleted;
        
        public event FindCustomerInteractionsCompletedEventHandler FindCustomerInteractionsCompleted;
        
        public event RegisterCustomerCompletedEventHandler RegisterCustomerCompleted;
        
        public event UpdateCustomerCompletedEventHandler UpdateCustomerCompleted;
        
        public event MergeCustomersCompletedEventHandler MergeCustomersCompleted;
        
        public event RegisterCustomerInteractionCompletedEventHandler RegisterCustomerInteractionCompleted;
        
        public event ForwardCallToQueueCompletedEventHandler ForwardCallToQueueCompleted;
        
        public event ForwardCallToThirdPartyCompletedEventHandler ForwardCallToThirdPartyCompleted;
        
        public event SetPasswordCompletedEventHandler SetPasswordCompleted;
        
        public event LogOnCompletedEventHandler LogOnCompleted;
        
        public event LogOffCompletedEventHandler LogOffCompleted;
        
        public event GetCallTrackingSettingsCompletedEventHandler GetCallTrackingSettingsCompleted;
        
        public event UpdateCallTrackingInformationCompletedEventHandler UpdateCallTrackingInformationCompleted;
        
        public event GetInboundCallTrackingSettingsCompletedEventHandler GetInboundCallTrackingSettingsCompleted;
        
        public event GetOutboundCallTrackingSettingsCompletedEventHandler GetOutboundCallTrackingSettingsCompleted;
        
        public event UpdateInboundCallTrackingInformationCompletedEventHandler UpdateInboundCallTrackingInformationCompleted;
        
        public event UpdateOutboundCallTrackingInformationCompletedEventHandler UpdateOutboundCallTrackingInformationCompleted;
        
        public event GetOutboundPhoneCallScreenPopInfoCompletedEventHandler GetOutboundPhoneCallScreenPopInfoCompleted;
        
        public event GetScreenPopInfoForOutboundPhoneCallCompletedEventHandler GetScreenPopInfoForOutboundPhoneCallCompleted;
        
        public event UpdateAssignedMailTrackingInformationCompletedEventHandler UpdateAssignedMailTrackingInformationCompleted;
        
        public event UpdateTimeTrackingInformationCompletedEventHandler UpdateTimeTrackingInformationCompleted;
        
        public event UpdateInboundCallDispositionCompletedEventHandler UpdateInboundCallDispositionCompleted;
        
        public event UpdateOutboundCallDispositionCompletedEventHandler UpdateOutboundCallDispositionCompleted;
        
        public event GetInboundMailDispositionCompletedEventHandler GetInboundMailDispositionCompleted;
        
        public event UpdateInboundMailDispositionCompletedEventHandler UpdateInboundMailDispositionCompleted;
        
        public event ForwardInboundCallToThirdPartyCompletedEventHandler ForwardInboundCallToThirdPartyCompleted;
        
        public event ForwardOutboundCallToThirdPartyCompletedEventHandler ForwardOutboundCallToThirdPartyCompleted;
        
        public event GetBrandingOptionsCompletedEventHandler GetBrandingOptionsCompleted;
        
        public event GetVoiceQueueSettingsCompletedEventHandler GetVoiceQueueSettingsCompleted;
        
        public event OpenSessionForIMUserCompletedEventHandler OpenSessionForIMUserCompleted;
        
        public event OpenSessionForNonIMUserCompletedEventHandler OpenSessionForNonIMUserCompleted;
        
        public event GetDailySessionStatisticsExCompletedEventHandler GetDailySessionStatisticsExCompleted;
        
        public event GetDailyGlobalStatisticsExCompletedEventHandler GetDailyGlobalStatisticsExCompleted;
        
        public event GetQueuesDirectoryExCompletedEventHandler GetQueuesDirectoryExCompleted;
        
        public event GetChatSessionParticipantsCompletedEventHandler GetChatSessionParticipantsCompleted;
        
        public event GetRecentChatHistoryCompletedEventHandler GetRecentChatHistoryCompleted;
        
        public event GetCurrentInCallStatusAndAvailabilityCompletedEventHandler GetCurrentInCallStatusAndAvailabilityCompleted;
        
        public event LogSessionMessageCompletedEventHandler LogSessionMessageCompleted;
        
        public event GetRecentCallsWithTranscriptSummaryFromInboundCallCompletedEventHandler GetRecentCallsWithTranscriptSummaryFromInboundCallCompleted;
        
        public event GetRecentCallsWithTranscriptSummaryFromOutboundCallCompletedEventHandler GetRecentCallsWithTranscriptSummaryFromOutboundCallCompleted;
        
        public event GetTranscriptSummaryCompletedEventHandler GetTranscriptSummaryCompleted;
        
        public event GetVersionInfoCompletedEventHandler GetVersionInfoCompleted;
        
        public event OpenSessionCompletedEventHandler OpenSessionCompleted;
        
        public event OpenSysAdminSessionCompletedEventHandler OpenSysAdminSessionCompleted;
        
        public event CloseSessionCompletedEventHandler CloseSessionCompleted;
        
        public event RenewSessionCompletedEventHandler RenewSessionCompleted;
        
        public event StartLSMSessionCompletedEventHandler StartLSMSessionCompleted;
        
        public event StopLSMSessionCompletedEventHandler StopLSMSessionCompleted;
        
        public event SavePersonalSettingsCompletedEventHandler SavePersonalSettingsCompleted;
        
        public event ChangePasswordCompletedEventHandler ChangePasswordCompleted;
        
        public event GetUsersDirectoryCompletedEventHandler GetUsersDirectoryCompleted;
        
        public event GetQueuesDirectoryCompletedEventHandler GetQueuesDirectoryCompleted;
        
        public event GetPhoneBookCompletedEventHandler GetPhoneBookCompleted;
        
        public event GetGlobalPhoneBookCompletedEventHandler GetGlobalPhoneBookCompleted;
        
        public event SetInCallStatusCompletedEventHandler SetInCallStatusCompleted;
        
        public event SetInCallStatusAndAvailabilityCompletedEventHandler SetInCallStatusAndAvailabilityCompleted;
        
        public event SetConcurrentChatSessionsCompletedEventHandler SetConcurrentChatSessionsCompleted;
        
        public event GetActivitiesCompletedEventHandler GetActivitiesCompleted;
        
        public event GetPhoneCallBindingResultCompletedEventHandler GetPhoneCallBindingResultCompleted;
        
        public event BroadcastTextMessageCompletedEventHandler BroadcastTextMessageCompleted;
        
        public event GetAdditionalCallerIdInformationCompletedEventHandler GetAdditionalCallerIdInformationCompleted;
        
        public event DialoutCompletedEventHandler DialoutCompleted;
        
        public event DialoutWithCLIDCompletedEventHandler DialoutWithCLIDCompleted;
        
        #region track exec stats
        
        public bool WSMethodsExecStatsCapturingEnabled { get; set; }

        protected new object[] Invoke(string methodName, object[] parameters)
        { 
            if (!WSMethodsExecStatsCapturingEnabled)
                return base.Invoke(methodName, parameters);

            var startTime = System.DateTime.UtcNow;
            bool isSuccessful = true;

            try
            { 
                return base.Invoke(methodName, parameters);
            } 
            catch
            {
                isSuccessful = false;
                throw;
            }
            finally 
            {
                System.TimeSpan execDuration = System.DateTime.UtcNow.Subtract(startTime); 
                System.Threading.Tasks.Task.Factory.StartNew(() => updateMethodExecStats(methodName, execDuration, isSuccessful));
            }
        }
        #endregion track exec stats


        #region method exec stats

        private void updateMethodExecStats(string methodName, System.TimeSpan execDuration, bool isSuccessful)
        {
            try
            {
                _methodExecStats.AddOrUpdate(methodName, 

                    key => 
                    {
                        var info = new WebMethodExecStatsInfo(methodName);
                        info.AddRequest(isSuccessful, (long)execDuration.TotalMilliseconds);

                        return info;
                    },

                    (key, stats) => 
                    {
                        stats.AddRequest(isSuccessful, (long)execDuration.TotalMilliseconds);
                        return stats;
                    });
            }
            catch {}
        }


        public void ResetExecutionStats()
        {
            _methodExecStats.Clear();
        }

        public class WebMethodExecStatsInfo
        {
            public WebMethodExecStatsInfo(string methodName)
            {
                MethodName = methodName;
            }

            public void AddRequest(bool isSuccessful, long execDurationInMilliseconds)
            {
                _reqCount++;
                if (isSuccessful)
                    _successCount++;
                else
                    _failCount++;

                _totalExecDuration += execDurationInMilliseconds;

                if (execDurationInMilliseconds > _maxDuration)
                    _maxDuration = execDurationInMilliseconds;

                if (execDurationInMilliseconds < _minDuration)
                    _minDuration = execDurationInMilliseconds;

            }

            public string MethodName {get;set;}
            public long _reqCount;
            public long _successCount;
            public long _failCount;
            public long _totalExecDuration;
            public long _maxDuration;
            public long _minDuration = long.MaxValue;
        }

        public System.Collections.Generic.List<WebMethodExecStatsInfo> GetExecutionStats()
        {
            var list = new System.Collections.Generic.List<WebMethodExecStatsInfo>(_methodExecStats.Count+1);
            var keys = _methodExecStats.Keys;

            // copy stats to the list
            foreach(string key in keys)
            {
                list.Add(_methodExecStats[key]);
            }

            return list;
        }

        #endregion method exec stats



        /// <remarks/>
        public VCCAgent() {
            this.Url = global::Elsavel.Client.Agent.Properties.Settings.Default.Elsavel_Client_Agent_AgentWebService_VCCAgent;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
    }
}

#pragma warning restore 1591
