namespace Elsavel.Client.Agent.AgentWebService {
    using System;
    using System.ComponentModel;
    
    
    // One completion delegate and its event arguments for each operation VCCAgent declares.
    
    public delegate void ForwardInboundCallToSecondLevelIVRCompletedEventHandler(object sender, ForwardInboundCallToSecondLevelIVRCompletedEventArgs e);
    public partial class ForwardInboundCallToSecondLevelIVRCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ForwardInboundCallToSecondLevelIVRCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ForwardOutboundCallToSecondLevelIVRCompletedEventHandler(object sender, ForwardOutboundCallToSecondLevelIVRCompletedEventArgs e);
    public partial class ForwardOutboundCallToSecondLevelIVRCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ForwardOutboundCallToSecondLevelIVRCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ForwardInboundCallToSecondLevelIVRForDataCollectionCompletedEventHandler(object sender, ForwardInboundCallToSecondLevelIVRForDataCollectionCompletedEventArgs e);
    public partial class ForwardInboundCallToSecondLevelIVRForDataCollectionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ForwardInboundCallToSecondLevelIVRForDataCollectionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ForwardOutboundCallToSecondLevelIVRForDataCollectionCompletedEventHandler(object sender, ForwardOutboundCallToSecondLevelIVRForDataCollectionCompletedEventArgs e);
    public partial class ForwardOutboundCallToSecondLevelIVRForDataCollectionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ForwardOutboundCallToSecondLevelIVRForDataCollectionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetInboundCallDataCollectedBySecondLevelIVRCompletedEventHandler(object sender, GetInboundCallDataCollectedBySecondLevelIVRCompletedEventArgs e);
    public partial class GetInboundCallDataCollectedBySecondLevelIVRCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetInboundCallDataCollectedBySecondLevelIVRCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public NameValuePair[] Result { get { this.RaiseExceptionIfNecessary(); return ((NameValuePair[])(this.results[0])); } }
    }
    
    public delegate void GetOutboundCallDataCollectedBySecondLevelIVRCompletedEventHandler(object sender, GetOutboundCallDataCollectedBySecondLevelIVRCompletedEventArgs e);
    public partial class GetOutboundCallDataCollectedBySecondLevelIVRCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetOutboundCallDataCollectedBySecondLevelIVRCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public NameValuePair[] Result { get { this.RaiseExceptionIfNecessary(); return ((NameValuePair[])(this.results[0])); } }
    }
    
    public delegate void GetPreferredAgentRoutingSettingsCompletedEventHandler(object sender, GetPreferredAgentRoutingSettingsCompletedEventArgs e);
    public partial class GetPreferredAgentRoutingSettingsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetPreferredAgentRoutingSettingsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public PreferredAgentRoutingSettings Result { get { this.RaiseExceptionIfNecessary(); return ((PreferredAgentRoutingSettings)(this.results[0])); } }
    }
    
    public delegate void GetPreferredAgentRoutingInfoForIncomingCallCompletedEventHandler(object sender, GetPreferredAgentRoutingInfoForIncomingCallCompletedEventArgs e);
    public partial class GetPreferredAgentRoutingInfoForIncomingCallCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetPreferredAgentRoutingInfoForIncomingCallCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public PreferredAgentRoutingInfo Result { get { this.RaiseExceptionIfNecessary(); return ((PreferredAgentRoutingInfo)(this.results[0])); } }
    }
    
    public delegate void UpdatePreferredAgentInfoCompletedEventHandler(object sender, UpdatePreferredAgentInfoCompletedEventArgs e);
    public partial class UpdatePreferredAgentInfoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdatePreferredAgentInfoCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetPreferredAgentsListingCompletedEventHandler(object sender, GetPreferredAgentsListingCompletedEventArgs e);
    public partial class GetPreferredAgentsListingCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetPreferredAgentsListingCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
    
    public delegate void GetRecentSMSHistoryCompletedEventHandler(object sender, GetRecentSMSHistoryCompletedEventArgs e);
    public partial class GetRecentSMSHistoryCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetRecentSMSHistoryCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
    
    public delegate void RegisterAgentActivityCompletedEventHandler(object sender, RegisterAgentActivityCompletedEventArgs e);
    public partial class RegisterAgentActivityCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal RegisterAgentActivityCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetOutboundCampaignsCompletedEventHandler(object sender, GetOutboundCampaignsCompletedEventArgs e);
    public partial class GetOutboundCampaignsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetOutboundCampaignsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public OutboundCampaignInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((OutboundCampaignInfo[])(this.results[0])); } }
    }
    
    public delegate void AddContactToOutboundCampaignCompletedEventHandler(object sender, AddContactToOutboundCampaignCompletedEventArgs e);
    public partial class AddContactToOutboundCampaignCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal AddContactToOutboundCampaignCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void PrepareMimeUploadCompletedEventHandler(object sender, PrepareMimeUploadCompletedEventArgs e);
    public partial class PrepareMimeUploadCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal PrepareMimeUploadCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public DocTransferInfo Result { get { this.RaiseExceptionIfNecessary(); return ((DocTransferInfo)(this.results[0])); } }
    }
    
    public delegate void UploadMimeChunkCompletedEventHandler(object sender, UploadMimeChunkCompletedEventArgs e);
    public partial class UploadMimeChunkCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UploadMimeChunkCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void CompleteMimeUploadCompletedEventHandler(object sender, CompleteMimeUploadCompletedEventArgs e);
    public partial class CompleteMimeUploadCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal CompleteMimeUploadCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void SendEmailCompletedEventHandler(object sender, SendEmailCompletedEventArgs e);
    public partial class SendEmailCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SendEmailCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public QueueOutgoingMailResponse Result { get { this.RaiseExceptionIfNecessary(); return ((QueueOutgoingMailResponse)(this.results[0])); } }
    }
    
    public delegate void ReplaceEmailContentCompletedEventHandler(object sender, ReplaceEmailContentCompletedEventArgs e);
    public partial class ReplaceEmailContentCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ReplaceEmailContentCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetAssignedMailInfoWithoutContentCompletedEventHandler(object sender, GetAssignedMailInfoWithoutContentCompletedEventArgs e);
    public partial class GetAssignedMailInfoWithoutContentCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetAssignedMailInfoWithoutContentCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public MailInfo Result { get { this.RaiseExceptionIfNecessary(); return ((MailInfo)(this.results[0])); } }
    }
    
    public delegate void PrepareMimeDownloadCompletedEventHandler(object sender, PrepareMimeDownloadCompletedEventArgs e);
    public partial class PrepareMimeDownloadCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal PrepareMimeDownloadCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public DocTransferInfo Result { get { this.RaiseExceptionIfNecessary(); return ((DocTransferInfo)(this.results[0])); } }
    }
    
    public delegate void DownloadMimeChunkCompletedEventHandler(object sender, DownloadMimeChunkCompletedEventArgs e);
    public partial class DownloadMimeChunkCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DownloadMimeChunkCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public byte[] Result { get { this.RaiseExceptionIfNecessary(); return ((byte[])(this.results[0])); } }
    }
    
    public delegate void CompleteMimeDownloadCompletedEventHandler(object sender, CompleteMimeDownloadCompletedEventArgs e);
    public partial class CompleteMimeDownloadCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal CompleteMimeDownloadCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void PrepareEmailTemplateDownloadCompletedEventHandler(object sender, PrepareEmailTemplateDownloadCompletedEventArgs e);
    public partial class PrepareEmailTemplateDownloadCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal PrepareEmailTemplateDownloadCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public DocTransferInfo Result { get { this.RaiseExceptionIfNecessary(); return ((DocTransferInfo)(this.results[0])); } }
    }
    
    public delegate void DownloadEmailTemplateChunkCompletedEventHandler(object sender, DownloadEmailTemplateChunkCompletedEventArgs e);
    public partial class DownloadEmailTemplateChunkCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DownloadEmailTemplateChunkCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public byte[] Result { get { this.RaiseExceptionIfNecessary(); return ((byte[])(this.results[0])); } }
    }
    
    public delegate void CompleteEmailTemplateDownloadCompletedEventHandler(object sender, CompleteEmailTemplateDownloadCompletedEventArgs e);
    public partial class CompleteEmailTemplateDownloadCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal CompleteEmailTemplateDownloadCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetIdentityProvidersForSSOCompletedEventHandler(object sender, GetIdentityProvidersForSSOCompletedEventArgs e);
    public partial class GetIdentityProvidersForSSOCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetIdentityProvidersForSSOCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public int[] Result { get { this.RaiseExceptionIfNecessary(); return ((int[])(this.results[0])); } }
    }
    
    public delegate void OpenSSOClientSessionCompletedEventHandler(object sender, OpenSSOClientSessionCompletedEventArgs e);
    public partial class OpenSSOClientSessionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal OpenSSOClientSessionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public OpenSessionResponse Result { get { this.RaiseExceptionIfNecessary(); return ((OpenSessionResponse)(this.results[0])); } }
    }
    
    public delegate void FindCustomersCompletedEventHandler(object sender, FindCustomersCompletedEventArgs e);
    public partial class FindCustomersCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal FindCustomersCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public CustomerInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((CustomerInfo[])(this.results[0])); } }
    }
    
    public delegate void FindCustomerInteractionsCompletedEventHandler(object sender, FindCustomerInteractionsCompletedEventArgs e);
    public partial class FindCustomerInteractionsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal FindCustomerInteractionsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public InteractionInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((InteractionInfo[])(this.results[0])); } }
    }
    
    public delegate void RegisterCustomerCompletedEventHandler(object sender, RegisterCustomerCompletedEventArgs e);
    public partial class RegisterCustomerCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal RegisterCustomerCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void UpdateCustomerCompletedEventHandler(object sender, UpdateCustomerCompletedEventArgs e);
    public partial class UpdateCustomerCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateCustomerCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void MergeCustomersCompletedEventHandler(object sender, MergeCustomersCompletedEventArgs e);
    public partial class MergeCustomersCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal MergeCustomersCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void RegisterCustomerInteractionCompletedEventHandler(object sender, RegisterCustomerInteractionCompletedEventArgs e);
    public partial class RegisterCustomerInteractionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal RegisterCustomerInteractionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ForwardCallToQueueCompletedEventHandler(object sender, ForwardCallToQueueCompletedEventArgs e);
    public partial class ForwardCallToQueueCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ForwardCallToQueueCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ForwardCallToThirdPartyCompletedEventHandler(object sender, ForwardCallToThirdPartyCompletedEventArgs e);
    public partial class ForwardCallToThirdPartyCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ForwardCallToThirdPartyCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void SetPasswordCompletedEventHandler(object sender, SetPasswordCompletedEventArgs e);
    public partial class SetPasswordCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SetPasswordCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void LogOnCompletedEventHandler(object sender, LogOnCompletedEventArgs e);
    public partial class LogOnCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal LogOnCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void LogOffCompletedEventHandler(object sender, LogOffCompletedEventArgs e);
    public partial class LogOffCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal LogOffCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetCallTrackingSettingsCompletedEventHandler(object sender, GetCallTrackingSettingsCompletedEventArgs e);
    public partial class GetCallTrackingSettingsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetCallTrackingSettingsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public CallTrackingSettings Result { get { this.RaiseExceptionIfNecessary(); return ((CallTrackingSettings)(this.results[0])); } }
    }
    
    public delegate void UpdateCallTrackingInformationCompletedEventHandler(object sender, UpdateCallTrackingInformationCompletedEventArgs e);
    public partial class UpdateCallTrackingInformationCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateCallTrackingInformationCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetInboundCallTrackingSettingsCompletedEventHandler(object sender, GetInboundCallTrackingSettingsCompletedEventArgs e);
    public partial class GetInboundCallTrackingSettingsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetInboundCallTrackingSettingsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public CallTrackingSettings Result { get { this.RaiseExceptionIfNecessary(); return ((CallTrackingSettings)(this.results[0])); } }
    }
    
    public delegate void GetOutboundCallTrackingSettingsCompletedEventHandler(object sender, GetOutboundCallTrackingSettingsCompletedEventArgs e);
    public partial class GetOutboundCallTrackingSettingsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetOutboundCallTrackingSettingsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public CallTrackingSettings Result { get { this.RaiseExceptionIfNecessary(); return ((CallTrackingSettings)(this.results[0])); } }
    }
    
    public delegate void UpdateInboundCallTrackingInformationCompletedEventHandler(object sender, UpdateInboundCallTrackingInformationCompletedEventArgs e);
    public partial class UpdateInboundCallTrackingInformationCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateInboundCallTrackingInformationCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void UpdateOutboundCallTrackingInformationCompletedEventHandler(object sender, UpdateOutboundCallTrackingInformationCompletedEventArgs e);
    public partial class UpdateOutboundCallTrackingInformationCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateOutboundCallTrackingInformationCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetOutboundPhoneCallScreenPopInfoCompletedEventHandler(object sender, GetOutboundPhoneCallScreenPopInfoCompletedEventArgs e);
    public partial class GetOutboundPhoneCallScreenPopInfoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetOutboundPhoneCallScreenPopInfoCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public OutboundPhoneCallScreenPopInfo Result { get { this.RaiseExceptionIfNecessary(); return ((OutboundPhoneCallScreenPopInfo)(this.results[0])); } }
    }
    
    public delegate void GetScreenPopInfoForOutboundPhoneCallCompletedEventHandler(object sender, GetScreenPopInfoForOutboundPhoneCallCompletedEventArgs e);
    public partial class GetScreenPopInfoForOutboundPhoneCallCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetScreenPopInfoForOutboundPhoneCallCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ScreenPopInfo Result { get { this.RaiseExceptionIfNecessary(); return ((ScreenPopInfo)(this.results[0])); } }
    }
    
    public delegate void UpdateAssignedMailTrackingInformationCompletedEventHandler(object sender, UpdateAssignedMailTrackingInformationCompletedEventArgs e);
    public partial class UpdateAssignedMailTrackingInformationCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateAssignedMailTrackingInformationCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void UpdateTimeTrackingInformationCompletedEventHandler(object sender, UpdateTimeTrackingInformationCompletedEventArgs e);
    public partial class UpdateTimeTrackingInformationCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateTimeTrackingInformationCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void UpdateInboundCallDispositionCompletedEventHandler(object sender, UpdateInboundCallDispositionCompletedEventArgs e);
    public partial class UpdateInboundCallDispositionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateInboundCallDispositionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void UpdateOutboundCallDispositionCompletedEventHandler(object sender, UpdateOutboundCallDispositionCompletedEventArgs e);
    public partial class UpdateOutboundCallDispositionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateOutboundCallDispositionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetInboundMailDispositionCompletedEventHandler(object sender, GetInboundMailDispositionCompletedEventArgs e);
    public partial class GetInboundMailDispositionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetInboundMailDispositionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ItemDispositionInformation Result { get { this.RaiseExceptionIfNecessary(); return ((ItemDispositionInformation)(this.results[0])); } }
    }
    
    public delegate void UpdateInboundMailDispositionCompletedEventHandler(object sender, UpdateInboundMailDispositionCompletedEventArgs e);
    public partial class UpdateInboundMailDispositionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateInboundMailDispositionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ForwardInboundCallToThirdPartyCompletedEventHandler(object sender, ForwardInboundCallToThirdPartyCompletedEventArgs e);
    public partial class ForwardInboundCallToThirdPartyCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ForwardInboundCallToThirdPartyCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ForwardOutboundCallToThirdPartyCompletedEventHandler(object sender, ForwardOutboundCallToThirdPartyCompletedEventArgs e);
    public partial class ForwardOutboundCallToThirdPartyCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ForwardOutboundCallToThirdPartyCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetBrandingOptionsCompletedEventHandler(object sender, GetBrandingOptionsCompletedEventArgs e);
    public partial class GetBrandingOptionsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetBrandingOptionsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public NameValuePair[] Result { get { this.RaiseExceptionIfNecessary(); return ((NameValuePair[])(this.results[0])); } }
    }
    
    public delegate void GetVoiceQueueSettingsCompletedEventHandler(object sender, GetVoiceQueueSettingsCompletedEventArgs e);
    public partial class GetVoiceQueueSettingsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetVoiceQueueSettingsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public VoiceQueueSettings Result { get { this.RaiseExceptionIfNecessary(); return ((VoiceQueueSettings)(this.results[0])); } }
    }
    
    public delegate void OpenSessionForIMUserCompletedEventHandler(object sender, OpenSessionForIMUserCompletedEventArgs e);
    public partial class OpenSessionForIMUserCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal OpenSessionForIMUserCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public OpenSessionResponse Result { get { this.RaiseExceptionIfNecessary(); return ((OpenSessionResponse)(this.results[0])); } }
    }
    
    public delegate void OpenSessionForNonIMUserCompletedEventHandler(object sender, OpenSessionForNonIMUserCompletedEventArgs e);
    public partial class OpenSessionForNonIMUserCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal OpenSessionForNonIMUserCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public OpenSessionResponse Result { get { this.RaiseExceptionIfNecessary(); return ((OpenSessionResponse)(this.results[0])); } }
    }
    
    public delegate void GetDailySessionStatisticsExCompletedEventHandler(object sender, GetDailySessionStatisticsExCompletedEventArgs e);
    public partial class GetDailySessionStatisticsExCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetDailySessionStatisticsExCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public DailySessionStatsInfo Result { get { this.RaiseExceptionIfNecessary(); return ((DailySessionStatsInfo)(this.results[0])); } }
    }
    
    public delegate void GetDailyGlobalStatisticsExCompletedEventHandler(object sender, GetDailyGlobalStatisticsExCompletedEventArgs e);
    public partial class GetDailyGlobalStatisticsExCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetDailyGlobalStatisticsExCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public DailyGlobalStatsInfo Result { get { this.RaiseExceptionIfNecessary(); return ((DailyGlobalStatsInfo)(this.results[0])); } }
    }
    
    public delegate void GetQueuesDirectoryExCompletedEventHandler(object sender, GetQueuesDirectoryExCompletedEventArgs e);
    public partial class GetQueuesDirectoryExCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetQueuesDirectoryExCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
    
    public delegate void GetChatSessionParticipantsCompletedEventHandler(object sender, GetChatSessionParticipantsCompletedEventArgs e);
    public partial class GetChatSessionParticipantsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetChatSessionParticipantsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ChatParticipantInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((ChatParticipantInfo[])(this.results[0])); } }
    }
    
    public delegate void GetRecentChatHistoryCompletedEventHandler(object sender, GetRecentChatHistoryCompletedEventArgs e);
    public partial class GetRecentChatHistoryCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetRecentChatHistoryCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
    
    public delegate void GetCurrentInCallStatusAndAvailabilityCompletedEventHandler(object sender, GetCurrentInCallStatusAndAvailabilityCompletedEventArgs e);
    public partial class GetCurrentInCallStatusAndAvailabilityCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetCurrentInCallStatusAndAvailabilityCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public CallTransferStatus Result { get { this.RaiseExceptionIfNecessary(); return ((CallTransferStatus)(this.results[0])); } }
    }
    
    public delegate void LogSessionMessageCompletedEventHandler(object sender, LogSessionMessageCompletedEventArgs e);
    public partial class LogSessionMessageCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal LogSessionMessageCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetRecentCallsWithTranscriptSummaryFromInboundCallCompletedEventHandler(object sender, GetRecentCallsWithTranscriptSummaryFromInboundCallCompletedEventArgs e);
    public partial class GetRecentCallsWithTranscriptSummaryFromInboundCallCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetRecentCallsWithTranscriptSummaryFromInboundCallCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public GetRecentCallsWithTranscriptSummaryResponse Result { get { this.RaiseExceptionIfNecessary(); return ((GetRecentCallsWithTranscriptSummaryResponse)(this.results[0])); } }
    }
    
    public delegate void GetRecentCallsWithTranscriptSummaryFromOutboundCallCompletedEventHandler(object sender, GetRecentCallsWithTranscriptSummaryFromOutboundCallCompletedEventArgs e);
    public partial class GetRecentCallsWithTranscriptSummaryFromOutboundCallCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetRecentCallsWithTranscriptSummaryFromOutboundCallCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public GetRecentCallsWithTranscriptSummaryResponse Result { get { this.RaiseExceptionIfNecessary(); return ((GetRecentCallsWithTranscriptSummaryResponse)(this.results[0])); } }
    }
    
    public delegate void GetTranscriptSummaryCompletedEventHandler(object sender, GetTranscriptSummaryCompletedEventArgs e);
    public partial class GetTranscriptSummaryCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetTranscriptSummaryCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public GetTranscriptionSummaryResponse Result { get { this.RaiseExceptionIfNecessary(); return ((GetTranscriptionSummaryResponse)(this.results[0])); } }
    }
    
    public delegate void GetVersionInfoCompletedEventHandler(object sender, GetVersionInfoCompletedEventArgs e);
    public partial class GetVersionInfoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetVersionInfoCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void OpenSessionCompletedEventHandler(object sender, OpenSessionCompletedEventArgs e);
    public partial class OpenSessionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal OpenSessionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public OpenSessionResponse Result { get { this.RaiseExceptionIfNecessary(); return ((OpenSessionResponse)(this.results[0])); } }
    }
    
    public delegate void OpenSysAdminSessionCompletedEventHandler(object sender, OpenSysAdminSessionCompletedEventArgs e);
    public partial class OpenSysAdminSessionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal OpenSysAdminSessionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public OpenSessionResponse Result { get { this.RaiseExceptionIfNecessary(); return ((OpenSessionResponse)(this.results[0])); } }
    }
    
    public delegate void CloseSessionCompletedEventHandler(object sender, CloseSessionCompletedEventArgs e);
    public partial class CloseSessionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal CloseSessionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void RenewSessionCompletedEventHandler(object sender, RenewSessionCompletedEventArgs e);
    public partial class RenewSessionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal RenewSessionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void StartLSMSessionCompletedEventHandler(object sender, StartLSMSessionCompletedEventArgs e);
    public partial class StartLSMSessionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal StartLSMSessionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void StopLSMSessionCompletedEventHandler(object sender, StopLSMSessionCompletedEventArgs e);
    public partial class StopLSMSessionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal StopLSMSessionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void SavePersonalSettingsCompletedEventHandler(object sender, SavePersonalSettingsCompletedEventArgs e);
    public partial class SavePersonalSettingsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SavePersonalSettingsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ChangePasswordCompletedEventHandler(object sender, ChangePasswordCompletedEventArgs e);
    public partial class ChangePasswordCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ChangePasswordCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetUsersDirectoryCompletedEventHandler(object sender, GetUsersDirectoryCompletedEventArgs e);
    public partial class GetUsersDirectoryCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetUsersDirectoryCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataSet)(this.results[0])); } }
    }
    
    public delegate void GetQueuesDirectoryCompletedEventHandler(object sender, GetQueuesDirectoryCompletedEventArgs e);
    public partial class GetQueuesDirectoryCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetQueuesDirectoryCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
    
    public delegate void GetPhoneBookCompletedEventHandler(object sender, GetPhoneBookCompletedEventArgs e);
    public partial class GetPhoneBookCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetPhoneBookCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
    
    public delegate void GetGlobalPhoneBookCompletedEventHandler(object sender, GetGlobalPhoneBookCompletedEventArgs e);
    public partial class GetGlobalPhoneBookCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetGlobalPhoneBookCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public GlobalPhoneBookEntry[] Result { get { this.RaiseExceptionIfNecessary(); return ((GlobalPhoneBookEntry[])(this.results[0])); } }
    }
    
    public delegate void SetInCallStatusCompletedEventHandler(object sender, SetInCallStatusCompletedEventArgs e);
    public partial class SetInCallStatusCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SetInCallStatusCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void SetInCallStatusAndAvailabilityCompletedEventHandler(object sender, SetInCallStatusAndAvailabilityCompletedEventArgs e);
    public partial class SetInCallStatusAndAvailabilityCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SetInCallStatusAndAvailabilityCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void SetConcurrentChatSessionsCompletedEventHandler(object sender, SetConcurrentChatSessionsCompletedEventArgs e);
    public partial class SetConcurrentChatSessionsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SetConcurrentChatSessionsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetActivitiesCompletedEventHandler(object sender, GetActivitiesCompletedEventArgs e);
    public partial class GetActivitiesCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetActivitiesCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
    
    public delegate void GetPhoneCallBindingResultCompletedEventHandler(object sender, GetPhoneCallBindingResultCompletedEventArgs e);
    public partial class GetPhoneCallBindingResultCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetPhoneCallBindingResultCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void BroadcastTextMessageCompletedEventHandler(object sender, BroadcastTextMessageCompletedEventArgs e);
    public partial class BroadcastTextMessageCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal BroadcastTextMessageCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetAdditionalCallerIdInformationCompletedEventHandler(object sender, GetAdditionalCallerIdInformationCompletedEventArgs e);
    public partial class GetAdditionalCallerIdInformationCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetAdditionalCallerIdInformationCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
    
    public delegate void DialoutCompletedEventHandler(object sender, DialoutCompletedEventArgs e);
    public partial class DialoutCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DialoutCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void DialoutWithCLIDCompletedEventHandler(object sender, DialoutWithCLIDCompletedEventArgs e);
    public partial class DialoutWithCLIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DialoutWithCLIDCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void OpenChatSessionCompletedEventHandler(object sender, OpenChatSessionCompletedEventArgs e);
    public partial class OpenChatSessionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal OpenChatSessionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public OpenChatSessionResponse Result { get { this.RaiseExceptionIfNecessary(); return ((OpenChatSessionResponse)(this.results[0])); } }
    }
    
    public delegate void OpenChatConferenceCompletedEventHandler(object sender, OpenChatConferenceCompletedEventArgs e);
    public partial class OpenChatConferenceCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal OpenChatConferenceCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public OpenChatSessionResponse Result { get { this.RaiseExceptionIfNecessary(); return ((OpenChatSessionResponse)(this.results[0])); } }
    }
    
    public delegate void AppendUserToChatSessionCompletedEventHandler(object sender, AppendUserToChatSessionCompletedEventArgs e);
    public partial class AppendUserToChatSessionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal AppendUserToChatSessionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void JoinChatSessionCompletedEventHandler(object sender, JoinChatSessionCompletedEventArgs e);
    public partial class JoinChatSessionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal JoinChatSessionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public JoinChatSessionResponse Result { get { this.RaiseExceptionIfNecessary(); return ((JoinChatSessionResponse)(this.results[0])); } }
    }
    
    public delegate void GetActiveChatSessionsCompletedEventHandler(object sender, GetActiveChatSessionsCompletedEventArgs e);
    public partial class GetActiveChatSessionsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetActiveChatSessionsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public GetActiveChatSessionsResponse Result { get { this.RaiseExceptionIfNecessary(); return ((GetActiveChatSessionsResponse)(this.results[0])); } }
    }
    
    public delegate void GetCannedChatMessagesCompletedEventHandler(object sender, GetCannedChatMessagesCompletedEventArgs e);
    public partial class GetCannedChatMessagesCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetCannedChatMessagesCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataSet)(this.results[0])); } }
    }
    
    public delegate void SendChatMessageCompletedEventHandler(object sender, SendChatMessageCompletedEventArgs e);
    public partial class SendChatMessageCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SendChatMessageCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ExitChatSessionCompletedEventHandler(object sender, ExitChatSessionCompletedEventArgs e);
    public partial class ExitChatSessionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ExitChatSessionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetScreenPopInfoForChatCompletedEventHandler(object sender, GetScreenPopInfoForChatCompletedEventArgs e);
    public partial class GetScreenPopInfoForChatCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetScreenPopInfoForChatCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ScreenPopInfo Result { get { this.RaiseExceptionIfNecessary(); return ((ScreenPopInfo)(this.results[0])); } }
    }
    
    public delegate void GetInboundChatSessionDispositionCompletedEventHandler(object sender, GetInboundChatSessionDispositionCompletedEventArgs e);
    public partial class GetInboundChatSessionDispositionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetInboundChatSessionDispositionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ItemDispositionInformation Result { get { this.RaiseExceptionIfNecessary(); return ((ItemDispositionInformation)(this.results[0])); } }
    }
    
    public delegate void UpdateInboundChatSessionDispositionCompletedEventHandler(object sender, UpdateInboundChatSessionDispositionCompletedEventArgs e);
    public partial class UpdateInboundChatSessionDispositionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateInboundChatSessionDispositionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetArchivedInboundChatSessionDispositionCompletedEventHandler(object sender, GetArchivedInboundChatSessionDispositionCompletedEventArgs e);
    public partial class GetArchivedInboundChatSessionDispositionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetArchivedInboundChatSessionDispositionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ItemDispositionInformationEx Result { get { this.RaiseExceptionIfNecessary(); return ((ItemDispositionInformationEx)(this.results[0])); } }
    }
    
    public delegate void GetInboundChatSessionCollectedUserInfoCompletedEventHandler(object sender, GetInboundChatSessionCollectedUserInfoCompletedEventArgs e);
    public partial class GetInboundChatSessionCollectedUserInfoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetInboundChatSessionCollectedUserInfoCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public NameValuePair[] Result { get { this.RaiseExceptionIfNecessary(); return ((NameValuePair[])(this.results[0])); } }
    }
    
    public delegate void GetExternalChatSessionContextCompletedEventHandler(object sender, GetExternalChatSessionContextCompletedEventArgs e);
    public partial class GetExternalChatSessionContextCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetExternalChatSessionContextCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void DeliverFeedbackCompletedEventHandler(object sender, DeliverFeedbackCompletedEventArgs e);
    public partial class DeliverFeedbackCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DeliverFeedbackCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void KeepAliveCompletedEventHandler(object sender, KeepAliveCompletedEventArgs e);
    public partial class KeepAliveCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal KeepAliveCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void TogglePhoneCallMuteModeCompletedEventHandler(object sender, TogglePhoneCallMuteModeCompletedEventArgs e);
    public partial class TogglePhoneCallMuteModeCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal TogglePhoneCallMuteModeCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void SetPhoneCallOnHoldCompletedEventHandler(object sender, SetPhoneCallOnHoldCompletedEventArgs e);
    public partial class SetPhoneCallOnHoldCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SetPhoneCallOnHoldCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void EndActivePhoneCallCompletedEventHandler(object sender, EndActivePhoneCallCompletedEventArgs e);
    public partial class EndActivePhoneCallCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal EndActivePhoneCallCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ReleaseMainLineCompletedEventHandler(object sender, ReleaseMainLineCompletedEventArgs e);
    public partial class ReleaseMainLineCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ReleaseMainLineCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetServerInitiatedDialoutInfoCompletedEventHandler(object sender, GetServerInitiatedDialoutInfoCompletedEventArgs e);
    public partial class GetServerInitiatedDialoutInfoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetServerInitiatedDialoutInfoCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ServerInitiatedDialoutInfo Result { get { this.RaiseExceptionIfNecessary(); return ((ServerInitiatedDialoutInfo)(this.results[0])); } }
    }
    
    public delegate void GetPersonalSettingsCompletedEventHandler(object sender, GetPersonalSettingsCompletedEventArgs e);
    public partial class GetPersonalSettingsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetPersonalSettingsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void GetScreenPopInfoForOutboundPhoneCallExCompletedEventHandler(object sender, GetScreenPopInfoForOutboundPhoneCallExCompletedEventArgs e);
    public partial class GetScreenPopInfoForOutboundPhoneCallExCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetScreenPopInfoForOutboundPhoneCallExCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ScreenPopInfo Result { get { this.RaiseExceptionIfNecessary(); return ((ScreenPopInfo)(this.results[0])); } }
    }
    
    public delegate void GetFormsConfigurationSettingsCompletedEventHandler(object sender, GetFormsConfigurationSettingsCompletedEventArgs e);
    public partial class GetFormsConfigurationSettingsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetFormsConfigurationSettingsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataSet)(this.results[0])); } }
    }
    
    public delegate void GetDailySessionStatisticsCompletedEventHandler(object sender, GetDailySessionStatisticsCompletedEventArgs e);
    public partial class GetDailySessionStatisticsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetDailySessionStatisticsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
    
    public delegate void GetEnabledSurveyIVRsCompletedEventHandler(object sender, GetEnabledSurveyIVRsCompletedEventArgs e);
    public partial class GetEnabledSurveyIVRsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetEnabledSurveyIVRsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public NameValuePair[] Result { get { this.RaiseExceptionIfNecessary(); return ((NameValuePair[])(this.results[0])); } }
    }
    
    public delegate void ForwardInboundCallToSurveyIVRCompletedEventHandler(object sender, ForwardInboundCallToSurveyIVRCompletedEventArgs e);
    public partial class ForwardInboundCallToSurveyIVRCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ForwardInboundCallToSurveyIVRCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ForwardOutboundCallToSurveyIVRCompletedEventHandler(object sender, ForwardOutboundCallToSurveyIVRCompletedEventArgs e);
    public partial class ForwardOutboundCallToSurveyIVRCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ForwardOutboundCallToSurveyIVRCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ForwardInboundCallToQueueCompletedEventHandler(object sender, ForwardInboundCallToQueueCompletedEventArgs e);
    public partial class ForwardInboundCallToQueueCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ForwardInboundCallToQueueCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ForwardOutboundCallToQueueCompletedEventHandler(object sender, ForwardOutboundCallToQueueCompletedEventArgs e);
    public partial class ForwardOutboundCallToQueueCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ForwardOutboundCallToQueueCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ForwardInboundCallToThirdPartyWithCLIDCompletedEventHandler(object sender, ForwardInboundCallToThirdPartyWithCLIDCompletedEventArgs e);
    public partial class ForwardInboundCallToThirdPartyWithCLIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ForwardInboundCallToThirdPartyWithCLIDCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ForwardOutboundCallToThirdPartyWithCLIDCompletedEventHandler(object sender, ForwardOutboundCallToThirdPartyWithCLIDCompletedEventArgs e);
    public partial class ForwardOutboundCallToThirdPartyWithCLIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ForwardOutboundCallToThirdPartyWithCLIDCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetSpecialAnnouncementsCompletedEventHandler(object sender, GetSpecialAnnouncementsCompletedEventArgs e);
    public partial class GetSpecialAnnouncementsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetSpecialAnnouncementsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
    
    public delegate void GetDailyGlobalStatisticsCompletedEventHandler(object sender, GetDailyGlobalStatisticsCompletedEventArgs e);
    public partial class GetDailyGlobalStatisticsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetDailyGlobalStatisticsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
    
    public delegate void GetUDTChannelsCompletedEventHandler(object sender, GetUDTChannelsCompletedEventArgs e);
    public partial class GetUDTChannelsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetUDTChannelsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
    
    public delegate void GetUDTSubjectsCompletedEventHandler(object sender, GetUDTSubjectsCompletedEventArgs e);
    public partial class GetUDTSubjectsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetUDTSubjectsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
    
    public delegate void GetScreenRecordingSettingsCompletedEventHandler(object sender, GetScreenRecordingSettingsCompletedEventArgs e);
    public partial class GetScreenRecordingSettingsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetScreenRecordingSettingsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ScreenRecordingSettings Result { get { this.RaiseExceptionIfNecessary(); return ((ScreenRecordingSettings)(this.results[0])); } }
    }
    
    public delegate void RegisterRecordingCompletedEventHandler(object sender, RegisterRecordingCompletedEventArgs e);
    public partial class RegisterRecordingCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal RegisterRecordingCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void UpdateScreenRecordingStateCompletedEventHandler(object sender, UpdateScreenRecordingStateCompletedEventArgs e);
    public partial class UpdateScreenRecordingStateCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateScreenRecordingStateCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetPasswordStatusCompletedEventHandler(object sender, GetPasswordStatusCompletedEventArgs e);
    public partial class GetPasswordStatusCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetPasswordStatusCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public byte Result { get { this.RaiseExceptionIfNecessary(); return ((byte)(this.results[0])); } }
    }
    
    public delegate void GetSecuritySettingsCompletedEventHandler(object sender, GetSecuritySettingsCompletedEventArgs e);
    public partial class GetSecuritySettingsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetSecuritySettingsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
    
    public delegate void GetErrorCodeDescriptionInfoCompletedEventHandler(object sender, GetErrorCodeDescriptionInfoCompletedEventArgs e);
    public partial class GetErrorCodeDescriptionInfoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetErrorCodeDescriptionInfoCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCodeDescriptionInfo Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCodeDescriptionInfo)(this.results[0])); } }
    }
    
    public delegate void GetEmailCompositionSettingsCompletedEventHandler(object sender, GetEmailCompositionSettingsCompletedEventArgs e);
    public partial class GetEmailCompositionSettingsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetEmailCompositionSettingsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
    
    public delegate void GetCRMConnectorSettingsCompletedEventHandler(object sender, GetCRMConnectorSettingsCompletedEventArgs e);
    public partial class GetCRMConnectorSettingsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetCRMConnectorSettingsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataSet)(this.results[0])); } }
    }
    
    public delegate void GetVoiceRecordingUrlCompletedEventHandler(object sender, GetVoiceRecordingUrlCompletedEventArgs e);
    public partial class GetVoiceRecordingUrlCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetVoiceRecordingUrlCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void IsInboundVoiceCallInProgressCompletedEventHandler(object sender, IsInboundVoiceCallInProgressCompletedEventArgs e);
    public partial class IsInboundVoiceCallInProgressCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal IsInboundVoiceCallInProgressCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    
    public delegate void IsOutboundVoiceCallInProgressCompletedEventHandler(object sender, IsOutboundVoiceCallInProgressCompletedEventArgs e);
    public partial class IsOutboundVoiceCallInProgressCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal IsOutboundVoiceCallInProgressCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }
    
    public delegate void CompleteEmailAssignmentCompletedEventHandler(object sender, CompleteEmailAssignmentCompletedEventArgs e);
    public partial class CompleteEmailAssignmentCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal CompleteEmailAssignmentCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetAssignedMailInfoCompletedEventHandler(object sender, GetAssignedMailInfoCompletedEventArgs e);
    public partial class GetAssignedMailInfoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetAssignedMailInfoCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public MailInfo Result { get { this.RaiseExceptionIfNecessary(); return ((MailInfo)(this.results[0])); } }
    }
    
    public delegate void ReleaseAssignedMailCompletedEventHandler(object sender, ReleaseAssignedMailCompletedEventArgs e);
    public partial class ReleaseAssignedMailCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ReleaseAssignedMailCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ReleaseAssignedMailToArchiveCompletedEventHandler(object sender, ReleaseAssignedMailToArchiveCompletedEventArgs e);
    public partial class ReleaseAssignedMailToArchiveCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ReleaseAssignedMailToArchiveCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ReleaseAssignedMailToQueueCompletedEventHandler(object sender, ReleaseAssignedMailToQueueCompletedEventArgs e);
    public partial class ReleaseAssignedMailToQueueCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ReleaseAssignedMailToQueueCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ReleaseAssignedMailToQueueWithDueDateCompletedEventHandler(object sender, ReleaseAssignedMailToQueueWithDueDateCompletedEventArgs e);
    public partial class ReleaseAssignedMailToQueueWithDueDateCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ReleaseAssignedMailToQueueWithDueDateCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ReleaseAssignedMailToSuspendedEmailsCompletedEventHandler(object sender, ReleaseAssignedMailToSuspendedEmailsCompletedEventArgs e);
    public partial class ReleaseAssignedMailToSuspendedEmailsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ReleaseAssignedMailToSuspendedEmailsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetSuspendedEmailsCompletedEventHandler(object sender, GetSuspendedEmailsCompletedEventArgs e);
    public partial class GetSuspendedEmailsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetSuspendedEmailsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
    
    public delegate void ResumeEmailCompletedEventHandler(object sender, ResumeEmailCompletedEventArgs e);
    public partial class ResumeEmailCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ResumeEmailCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void CreateUserDefinedTaskCompletedEventHandler(object sender, CreateUserDefinedTaskCompletedEventArgs e);
    public partial class CreateUserDefinedTaskCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal CreateUserDefinedTaskCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void QueueOutgoingMailCompletedEventHandler(object sender, QueueOutgoingMailCompletedEventArgs e);
    public partial class QueueOutgoingMailCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal QueueOutgoingMailCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public QueueOutgoingMailResponse Result { get { this.RaiseExceptionIfNecessary(); return ((QueueOutgoingMailResponse)(this.results[0])); } }
    }
    
    public delegate void GetAssignedMailTrackingInformationCompletedEventHandler(object sender, GetAssignedMailTrackingInformationCompletedEventArgs e);
    public partial class GetAssignedMailTrackingInformationCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetAssignedMailTrackingInformationCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public CallTrackingInformation Result { get { this.RaiseExceptionIfNecessary(); return ((CallTrackingInformation)(this.results[0])); } }
    }
    
    public delegate void GetMailTemplateListCompletedEventHandler(object sender, GetMailTemplateListCompletedEventArgs e);
    public partial class GetMailTemplateListCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetMailTemplateListCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public NameValuePair[] Result { get { this.RaiseExceptionIfNecessary(); return ((NameValuePair[])(this.results[0])); } }
    }
    
    public delegate void GetMailTemplateListByTeamCompletedEventHandler(object sender, GetMailTemplateListByTeamCompletedEventArgs e);
    public partial class GetMailTemplateListByTeamCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetMailTemplateListByTeamCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public MailTemplateInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((MailTemplateInfo[])(this.results[0])); } }
    }
    
    public delegate void GetMailTemplateListByQueueCompletedEventHandler(object sender, GetMailTemplateListByQueueCompletedEventArgs e);
    public partial class GetMailTemplateListByQueueCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetMailTemplateListByQueueCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public MailTemplateInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((MailTemplateInfo[])(this.results[0])); } }
    }
    
    public delegate void GetMailTemplateDataCompletedEventHandler(object sender, GetMailTemplateDataCompletedEventArgs e);
    public partial class GetMailTemplateDataCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetMailTemplateDataCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public MailTemplateInfo Result { get { this.RaiseExceptionIfNecessary(); return ((MailTemplateInfo)(this.results[0])); } }
    }
    
    public delegate void GetMailTrackingSettingsCompletedEventHandler(object sender, GetMailTrackingSettingsCompletedEventArgs e);
    public partial class GetMailTrackingSettingsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetMailTrackingSettingsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public CallTrackingSettings Result { get { this.RaiseExceptionIfNecessary(); return ((CallTrackingSettings)(this.results[0])); } }
    }
    
    public delegate void GetScreenPopInfoForEmailCompletedEventHandler(object sender, GetScreenPopInfoForEmailCompletedEventArgs e);
    public partial class GetScreenPopInfoForEmailCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetScreenPopInfoForEmailCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ScreenPopInfo Result { get { this.RaiseExceptionIfNecessary(); return ((ScreenPopInfo)(this.results[0])); } }
    }
    
    public delegate void GetInCallStatusTransitionTableForLyncCompletedEventHandler(object sender, GetInCallStatusTransitionTableForLyncCompletedEventArgs e);
    public partial class GetInCallStatusTransitionTableForLyncCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetInCallStatusTransitionTableForLyncCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
    
    public delegate void Prepare3WayCallingCompletedEventHandler(object sender, Prepare3WayCallingCompletedEventArgs e);
    public partial class Prepare3WayCallingCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal Prepare3WayCallingCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void PrepareSecondLevelIvr3WayCallingCompletedEventHandler(object sender, PrepareSecondLevelIvr3WayCallingCompletedEventArgs e);
    public partial class PrepareSecondLevelIvr3WayCallingCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal PrepareSecondLevelIvr3WayCallingCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void Prepare3WayCallingWithCLIDCompletedEventHandler(object sender, Prepare3WayCallingWithCLIDCompletedEventArgs e);
    public partial class Prepare3WayCallingWithCLIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal Prepare3WayCallingWithCLIDCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void PrepareSecondLevelIvr3WayCallingWithCLIDCompletedEventHandler(object sender, PrepareSecondLevelIvr3WayCallingWithCLIDCompletedEventArgs e);
    public partial class PrepareSecondLevelIvr3WayCallingWithCLIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal PrepareSecondLevelIvr3WayCallingWithCLIDCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void Complete3WayCallingCompletedEventHandler(object sender, Complete3WayCallingCompletedEventArgs e);
    public partial class Complete3WayCallingCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal Complete3WayCallingCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void RemoveMemberFromConfCallCompletedEventHandler(object sender, RemoveMemberFromConfCallCompletedEventArgs e);
    public partial class RemoveMemberFromConfCallCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal RemoveMemberFromConfCallCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetConfCallMembersCompletedEventHandler(object sender, GetConfCallMembersCompletedEventArgs e);
    public partial class GetConfCallMembersCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetConfCallMembersCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UpdateInboundControlledTransferAudioPathCompletedEventHandler(object sender, UpdateInboundControlledTransferAudioPathCompletedEventArgs e);
    public partial class UpdateInboundControlledTransferAudioPathCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateInboundControlledTransferAudioPathCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void UpdateOutboundControlledTransferAudioPathCompletedEventHandler(object sender, UpdateOutboundControlledTransferAudioPathCompletedEventArgs e);
    public partial class UpdateOutboundControlledTransferAudioPathCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateOutboundControlledTransferAudioPathCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void Update3WayCallingAudioPathCompletedEventHandler(object sender, Update3WayCallingAudioPathCompletedEventArgs e);
    public partial class Update3WayCallingAudioPathCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal Update3WayCallingAudioPathCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetItemDispositionSettingsCompletedEventHandler(object sender, GetItemDispositionSettingsCompletedEventArgs e);
    public partial class GetItemDispositionSettingsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetItemDispositionSettingsCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataSet)(this.results[0])); } }
    }
    
    public delegate void GetItemDispSettingsByQueueCompletedEventHandler(object sender, GetItemDispSettingsByQueueCompletedEventArgs e);
    public partial class GetItemDispSettingsByQueueCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetItemDispSettingsByQueueCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataSet)(this.results[0])); } }
    }
    
    public delegate void GetItemDispSettingsByQueueNameCompletedEventHandler(object sender, GetItemDispSettingsByQueueNameCompletedEventArgs e);
    public partial class GetItemDispSettingsByQueueNameCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetItemDispSettingsByQueueNameCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataSet)(this.results[0])); } }
    }
    
    public delegate void GetItemDispSettingsByTeamCompletedEventHandler(object sender, GetItemDispSettingsByTeamCompletedEventArgs e);
    public partial class GetItemDispSettingsByTeamCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetItemDispSettingsByTeamCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataSet)(this.results[0])); } }
    }
    
    public delegate void GetInboundCallDispositionExCompletedEventHandler(object sender, GetInboundCallDispositionExCompletedEventArgs e);
    public partial class GetInboundCallDispositionExCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetInboundCallDispositionExCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ItemDispositionInformationEx Result { get { this.RaiseExceptionIfNecessary(); return ((ItemDispositionInformationEx)(this.results[0])); } }
    }
    
    public delegate void UpdateInboundCallDispositionExCompletedEventHandler(object sender, UpdateInboundCallDispositionExCompletedEventArgs e);
    public partial class UpdateInboundCallDispositionExCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateInboundCallDispositionExCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetArchivedInboundCallDispositionCompletedEventHandler(object sender, GetArchivedInboundCallDispositionCompletedEventArgs e);
    public partial class GetArchivedInboundCallDispositionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetArchivedInboundCallDispositionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ItemDispositionInformationEx Result { get { this.RaiseExceptionIfNecessary(); return ((ItemDispositionInformationEx)(this.results[0])); } }
    }
    
    public delegate void GetOutboundCallDispositionExCompletedEventHandler(object sender, GetOutboundCallDispositionExCompletedEventArgs e);
    public partial class GetOutboundCallDispositionExCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetOutboundCallDispositionExCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ItemDispositionInformationEx Result { get { this.RaiseExceptionIfNecessary(); return ((ItemDispositionInformationEx)(this.results[0])); } }
    }
    
    public delegate void UpdateOutboundCallDispositionExCompletedEventHandler(object sender, UpdateOutboundCallDispositionExCompletedEventArgs e);
    public partial class UpdateOutboundCallDispositionExCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateOutboundCallDispositionExCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetArchivedOutboundCallDispositionCompletedEventHandler(object sender, GetArchivedOutboundCallDispositionCompletedEventArgs e);
    public partial class GetArchivedOutboundCallDispositionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetArchivedOutboundCallDispositionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ItemDispositionInformationEx Result { get { this.RaiseExceptionIfNecessary(); return ((ItemDispositionInformationEx)(this.results[0])); } }
    }
    
    public delegate void GetInboundMailDispositionExCompletedEventHandler(object sender, GetInboundMailDispositionExCompletedEventArgs e);
    public partial class GetInboundMailDispositionExCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetInboundMailDispositionExCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ItemDispositionInformationEx Result { get { this.RaiseExceptionIfNecessary(); return ((ItemDispositionInformationEx)(this.results[0])); } }
    }
    
    public delegate void UpdateInboundMailDispositionExCompletedEventHandler(object sender, UpdateInboundMailDispositionExCompletedEventArgs e);
    public partial class UpdateInboundMailDispositionExCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateInboundMailDispositionExCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetArchivedInboundMailDispositionCompletedEventHandler(object sender, GetArchivedInboundMailDispositionCompletedEventArgs e);
    public partial class GetArchivedInboundMailDispositionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetArchivedInboundMailDispositionCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ItemDispositionInformationEx Result { get { this.RaiseExceptionIfNecessary(); return ((ItemDispositionInformationEx)(this.results[0])); } }
    }
    
    public delegate void PauseInboundCallRecordingCompletedEventHandler(object sender, PauseInboundCallRecordingCompletedEventArgs e);
    public partial class PauseInboundCallRecordingCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal PauseInboundCallRecordingCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ContinueInboundCallRecordingCompletedEventHandler(object sender, ContinueInboundCallRecordingCompletedEventArgs e);
    public partial class ContinueInboundCallRecordingCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ContinueInboundCallRecordingCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void PauseOutboundCallRecordingCompletedEventHandler(object sender, PauseOutboundCallRecordingCompletedEventArgs e);
    public partial class PauseOutboundCallRecordingCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal PauseOutboundCallRecordingCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void ContinueOutboundCallRecordingCompletedEventHandler(object sender, ContinueOutboundCallRecordingCompletedEventArgs e);
    public partial class ContinueOutboundCallRecordingCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal ContinueOutboundCallRecordingCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void CheckForCCAUpdateCompletedEventHandler(object sender, CheckForCCAUpdateCompletedEventArgs e);
    public partial class CheckForCCAUpdateCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal CheckForCCAUpdateCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public CCAUpdateCheckResponse Result { get { this.RaiseExceptionIfNecessary(); return ((CCAUpdateCheckResponse)(this.results[0])); } }
    }
    
    public delegate void GetClientTransferInformationTemplateCompletedEventHandler(object sender, GetClientTransferInformationTemplateCompletedEventArgs e);
    public partial class GetClientTransferInformationTemplateCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetClientTransferInformationTemplateCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public TransferInformationTemplate Result { get { this.RaiseExceptionIfNecessary(); return ((TransferInformationTemplate)(this.results[0])); } }
    }
    
    public delegate void GetInboundCallTransferInformationCompletedEventHandler(object sender, GetInboundCallTransferInformationCompletedEventArgs e);
    public partial class GetInboundCallTransferInformationCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetInboundCallTransferInformationCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public TransferInformationData Result { get { this.RaiseExceptionIfNecessary(); return ((TransferInformationData)(this.results[0])); } }
    }
    
    public delegate void SetInboundCallTransferInformationCompletedEventHandler(object sender, SetInboundCallTransferInformationCompletedEventArgs e);
    public partial class SetInboundCallTransferInformationCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SetInboundCallTransferInformationCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetOutboundCallTransferInformationCompletedEventHandler(object sender, GetOutboundCallTransferInformationCompletedEventArgs e);
    public partial class GetOutboundCallTransferInformationCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetOutboundCallTransferInformationCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public TransferInformationData Result { get { this.RaiseExceptionIfNecessary(); return ((TransferInformationData)(this.results[0])); } }
    }
    
    public delegate void SetOutboundCallTransferInformationCompletedEventHandler(object sender, SetOutboundCallTransferInformationCompletedEventArgs e);
    public partial class SetOutboundCallTransferInformationCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SetOutboundCallTransferInformationCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public ErrorCode Result { get { this.RaiseExceptionIfNecessary(); return ((ErrorCode)(this.results[0])); } }
    }
    
    public delegate void GetSecondLevelIVRListingCompletedEventHandler(object sender, GetSecondLevelIVRListingCompletedEventArgs e);
    public partial class GetSecondLevelIVRListingCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal GetSecondLevelIVRListingCompletedEventArgs(object[] results, Exception error, bool cancelled, object state) : base(error, cancelled, state) { this.results = results; }
        public System.Data.DataTable Result { get { this.RaiseExceptionIfNecessary(); return ((System.Data.DataTable)(this.results[0])); } }
    }
}
