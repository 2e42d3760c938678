using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Serialization;
using Elsavel.Client.Agent.Branding;
using Elsavel.Client.Agent.DTOs;
using Elsavel.Client.Agent.HotKeys;
using Elsavel.Common;

namespace Elsavel.Client.Agent.Settings
{
    /// <summary>
    /// The agent's settings. Every public read/write property that is not marked XmlIgnore is kept
    /// as XML: in settings.xml under UserSettingsFolder (Load, Save) and in the personal settings
    /// blob stored on the server (RemoteSettings). Colours and time spans are kept through their
    /// numeric twins. Lists start null, so the XML reader never appends to a default list.
    /// </summary>
    public class SettingsManager
    {
        public const string DefaultFontName = "Microsoft Sans Serif";
        public const float DefaultFontSize = 8.25f;
        private const int MaxHistoryLength = 50;
        private const string SettingsFileName = "settings.xml";
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(SettingsManager));
        /// <summary>
        /// Settings of this machine's connection and sign-in, which the server's copy never
        /// replaces.
        /// </summary>
        private static readonly string[] MachineSettings =
        {
            nameof(AccountId), nameof(LastUserName), nameof(LastPhoneExt), nameof(LogoUrl), nameof(DistributorPlatform), nameof(BrandingPlatform),
            nameof(TcpAgentServiceProviderConnections), nameof(HttpAgentServiceProviderConnections), nameof(TcpProxySettingsEncodedString), nameof(HttpProxyAddress)
        };
        private readonly object _sync = new object();

        #region Account and connection
        public string AccountId { get; set; } = Constants.DefaultClientId;
        public string LastUserName { get; set; } = string.Empty;
        public string LastPhoneExt { get; set; } = string.Empty;
        public string LogoUrl { get; set; } = string.Empty;
        public DistributorPlatform DistributorPlatform { get; set; } = DistributorPlatform.Unspecified;
        public BrandingPlatform BrandingPlatform { get; set; } = BrandingPlatform.Unknown;
        /// <summary>host:port entries of the TCP event channel.</summary>
        public string[] TcpAgentServiceProviderConnections { get; set; } = GetConfiguredServiceProviders(Constants.DefaultClientId, "TCP");
        /// <summary>URLs of the agent web service.</summary>
        public string[] HttpAgentServiceProviderConnections { get; set; } = GetConfiguredServiceProviders(Constants.DefaultClientId, "HTTP");
        /// <summary>HexStringBlock (column 5) of the CR-separated proxy fields: type, host, port, user, password.</summary>
        public string TcpProxySettingsEncodedString { get; set; } = string.Empty;
        /// <summary>Address of the HTTP proxy set for this process; empty for the system's.</summary>
        public string HttpProxyAddress { get; set; } = string.Empty;
        [XmlIgnore] public IWebProxy HttpProxySettings => WebRequest.DefaultWebProxy;
        #endregion

        #region Window and appearance
        public string FontName { get; set; } = DefaultFontName;
        public float FontSize { get; set; } = DefaultFontSize;
        public bool IsDefaultFont => FontName == DefaultFontName && FontSize == DefaultFontSize;
        public bool AutoSizeEnabled { get; set; } = true;
        /// <summary>Off-screen by default, so the first run keeps the designer's size and centring.</summary>
        public Point MainWindowLocation { get; set; } = new Point(-1, -1);
        public Size MainWindowSize { get; set; }
        public bool AlwaysOnTop { get; set; }
        public bool ShowInTaskbar { get; set; } = true;
        public bool FloatingStatusWindowAllowed { get; set; } = true;
        /// <summary>Tenths, from 1 to 10.</summary>
        public int FloatingStatusWindowOpacity { get; set; } = 10;
        [XmlIgnore] public Color IdleQueueColor { get => Color.FromArgb(IdleQueueRgbColor); set => IdleQueueRgbColor = value.ToArgb(); }
        [XmlIgnore] public Color HealthyQueueColor { get => Color.FromArgb(HealthyQueueRgbColor); set => HealthyQueueRgbColor = value.ToArgb(); }
        [XmlIgnore] public Color AttentionQueueColor { get => Color.FromArgb(AttentionQueueRgbColor); set => AttentionQueueRgbColor = value.ToArgb(); }
        [XmlIgnore] public Color PoorQueueColor { get => Color.FromArgb(PoorQueueRgbColor); set => PoorQueueRgbColor = value.ToArgb(); }
        public int IdleQueueRgbColor { get; set; } = Constants.DefaultUnusedQueueRgbColor;
        public int HealthyQueueRgbColor { get; set; } = Constants.DefaultHealthyQueueRgbColor;
        public int AttentionQueueRgbColor { get; set; } = Constants.DefaultAttentionQueueRgbColor;
        public int PoorQueueRgbColor { get; set; } = Constants.DefaultPoorQueueRgbColor;
        public string SuspendedEmailsColumnsSize { get; set; } = string.Empty;
        public bool PhoneBookRememberFilterColumn { get; set; } = true;
        public bool PhoneBookRememberFilterValue { get; set; } = true;
        public bool TriggerDefActionOnPhoneBookEntryDoubleClicked { get; set; } = true;
        #endregion

        #region Notifications and chat
        public bool ChatSoundsEnabled { get; set; } = true;
        public bool PopupChatWindowOnSessionCreated { get; set; } = true;
        public bool PopupChatWindowOnMsgReceived { get; set; } = true;
        public bool ConfirmBeforeSendingTextMessage { get; set; }
        public bool WorkItemNotificationsEnabled { get; set; } = true;
        public bool SignalTcpDisconnections { get; set; } = true;
        public bool OnCallTransferActivationEnabled { get; set; } = true;
        #endregion

        #region Hot keys
        public List<HotKeyCommand> HotKeys { get; set; }

        /// <summary>
        /// A new list on every read: Ctrl with 1 to 7, in command id order.
        /// </summary>
        [XmlIgnore]
        public List<HotKeyCommand> DefaultHotKeys => new List<HotKeyCommand>
        {
            CreateHotKey(HotKeyCommandId.SwitchToAvailable, "Switch to available", '1'),
            CreateHotKey(HotKeyCommandId.SwitchToOnBreak, "Switch to on break", '2'),
            CreateHotKey(HotKeyCommandId.EnterTrackingInfo, "Enter tracking information", '3'),
            CreateHotKey(HotKeyCommandId.ShowPhoneBook, "Show phone book", '4'),
            CreateHotKey(HotKeyCommandId.TransferCall, "Transfer call", '5'),
            CreateHotKey(HotKeyCommandId.Dialout, "Dial out", '6'),
            CreateHotKey(HotKeyCommandId.InitiateInternalChat, "Initiate internal chat", '7')
        };
        #endregion

        #region Calls
        [XmlIgnore] public TimeSpan CallTransferTimeout { get => TimeSpan.FromSeconds(CallTransferTimeoutSecs); set => CallTransferTimeoutSecs = (int)value.TotalSeconds; }
        [XmlIgnore] public TimeSpan SupervisedCallTransferTimeout { get => TimeSpan.FromSeconds(SupervisedCallTransferTimeoutSecs); set => SupervisedCallTransferTimeoutSecs = (int)value.TotalSeconds; }
        [XmlIgnore] public TimeSpan UnsupervisedCallTransferTimeout { get => TimeSpan.FromSeconds(UnsupervisedCallTransferTimeoutSecs); set => UnsupervisedCallTransferTimeoutSecs = (int)value.TotalSeconds; }
        public int CallTransferTimeoutSecs { get; set; } = 30;
        public int SupervisedCallTransferTimeoutSecs { get; set; } = 30;
        public int UnsupervisedCallTransferTimeoutSecs { get; set; } = 30;
        public CallTransferStatusMode CallTransferStatusMode { get; set; } = CallTransferStatusMode.DoNotCheck;
        public int DialoutMillisecsTimeout { get; set; } = Constants.DefaultDialoutMsTimeout;
        public string DefaultCallingName { get; set; } = string.Empty;
        public string DefaultCallingNumber { get; set; } = string.Empty;
        public string LastCallerIdForDialout { get; set; } = string.Empty;
        public string LastCallerIdForWarmTransfer { get; set; } = string.Empty;
        public List<string> PreloadedForwardingNumbers { get; set; }
        /// <summary>Most recent first.</summary>
        public List<string> ForwardedCallsHistory { get; set; }
        /// <summary>Oldest first.</summary>
        public List<CompletedDialoutInfo> OutboundCallsHistory { get; set; }
        /// <summary>Oldest first.</summary>
        public List<CompletedPhoneCallBindingInfo> InboundCallsHistory { get; set; }
        public bool IgnoreFailedDirectCallTransfer { get; set; }
        public bool ShowDialOutDispositionWhenOnCall { get; set; }
        public bool ShowDialoutIdOnConnected { get; set; }
        public bool DisplaySummaryFromPrevVoiceCallEnabled { get; set; } = true;
        public CallTransferStatus DefaultAfterWrapupStatus { get; set; } = CallTransferStatus.Available;
        public bool DynamicAfterWrapupStatusEnabled { get; set; }
        public bool AllowOnBreakTransitionByUser { get; set; } = true;
        public List<string> LocalBusyReasons { get; set; }
        #endregion

        #region Classification and CRM
        public bool SmartNavInDispositionWindowEnabled { get; set; } = true;
        /// <summary>Zero or less keeps the classification window open.</summary>
        public int AutoCloseMillisecsTimeout { get; set; } = -1;
        public bool RememberDispInfoFromPrevItem { get; set; }
        public int DispositionNotesLength { get; set; } = 1000;
        /// <summary>"webBased", "winBased" or empty (none).</summary>
        public string CrmType { get; set; } = string.Empty;
        public string CrmShell { get; set; } = string.Empty;
        /// <summary>"0" pops the CRM screen on ringing, "1" once the call is on the agent.</summary>
        public string screenPopMode { get; set; } = "0";
        #endregion

        #region Session and features
        [XmlIgnore] public TimeSpan HeartbeatInterval { get => TimeSpan.FromSeconds(HeartbeatIntervalSecs); set => HeartbeatIntervalSecs = (int)value.TotalSeconds; }
        public int HeartbeatIntervalSecs { get; set; } = 120;
        public int SessionRenewalMinutes { get; set; } = Constants.DefaultSessionRenewalMinutes;
        public int IdlingActivityMaxMinutes { get; set; } = Constants.DefaultIdlingActivityMaxMinutes;
        public int QueueNotificationsSecsTimeout { get; set; } = 30;
        public bool CRCCalculationEnabled { get; set; }
        public bool WSMethodsExecStatsCapturingEnabled { get; set; }
        [XmlIgnore] public TimeSpan TimeTrackingUpdatePeriod { get => TimeSpan.FromMinutes(TimeTrackingUpdateMinutes); set => TimeTrackingUpdateMinutes = (int)value.TotalMinutes; }
        public int TimeTrackingUpdateMinutes { get; set; } = 5;
        public bool AgentInitiatedOutboundEmailEnabled { get; set; } = true;
        public bool OutboundAgentMessageFeatureEnabled { get; set; } = true;
        public bool IsCustomerJourneyFeatureEnabled { get; set; } = true;
        public bool IsCopyRecUrlFeatureEnabled { get; set; } = true;
        public bool IsFormsConfigurationEnabled { get; set; }
        public bool IsRemoteControlApiEnabled { get; set; } = true;
        public bool TapiEnabled { get; set; } = true;
        /// <summary>Bit 1: supervisor route, bit 2: static queues; zero hides task creation.</summary>
        public int RoutingFlagsForUserDefinedTask { get; set; } = 3;
        #endregion

        #region Storage
        public string UserSettingsFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ElsavelCCA");

        /// <summary>
        /// The personal settings as XML. Setting it applies them, except the machine's own
        /// connection and sign-in settings; null or empty changes nothing.
        /// </summary>
        [XmlIgnore]
        public string RemoteSettings
        {
            get
            {
                lock (_sync)
                    using (var writer = new StringWriter())
                    {
                        using (var xml = XmlWriter.Create(writer, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true }))
                            Serializer.Serialize(xml, this);
                        return writer.ToString();
                    }
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                    apply(value, true);
            }
        }

        /// <summary>
        /// Reads settings.xml when it exists, then applies the saved HTTP proxy.
        /// </summary>
        public void Load()
        {
            var path = Path.Combine(UserSettingsFolder, SettingsFileName);
            if (File.Exists(path))
                apply(File.ReadAllText(path), false);
            HotKeys = HotKeys ?? DefaultHotKeys;
            if (!string.IsNullOrEmpty(HttpProxyAddress))
                WebRequest.DefaultWebProxy = new WebProxy(HttpProxyAddress, true);
        }

        public void Save()
        {
            try
            {
                Directory.CreateDirectory(UserSettingsFolder);
                File.WriteAllText(Path.Combine(UserSettingsFolder, SettingsFileName), RemoteSettings);
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Error saving user settings", ex);
            }
        }

        /// <summary>
        /// Keeps the address of the proxy set for this process (a WebProxy in
        /// WebRequest.DefaultWebProxy) for the next Save; the system's proxy keeps none.
        /// </summary>
        public void SaveHttpProxySettings()
        {
            HttpProxyAddress = (WebRequest.DefaultWebProxy as WebProxy)?.Address?.ToString() ?? string.Empty;
        }
        #endregion

        #region Service providers and histories
        /// <summary>
        /// Service-provider discovery for the account, the media type and the protocol ("TCP" or
        /// "HTTP"): the configured list, semicolon-separated, with $ACCTID$ replaced by the account.
        /// TCP comes from the tcpServiceProviders app setting (host:port entries), HTTP from the
        /// web service URL setting.
        /// </summary>
        public string[] GetServiceProviderList(string clientId, string mediaTypeId, string protocol)
        {
            return GetConfiguredServiceProviders(clientId, protocol);
        }

        public void AddToForwardedCallsHistory(string number)
        {
            lock (_sync)
            {
                var history = new List<string> { number };
                if (ForwardedCallsHistory != null)
                    history.AddRange(ForwardedCallsHistory.Where(n => string.Compare(n, number, true) != 0).Take(MaxHistoryLength - 1));
                ForwardedCallsHistory = history;
            }
        }

        public void AddToOutboundCallHistory(CompletedDialoutInfo info)
        {
            lock (_sync)
                OutboundCallsHistory = append(OutboundCallsHistory, info);
        }

        public void AddToInboundCallHistory(CompletedPhoneCallBindingInfo info)
        {
            lock (_sync)
                InboundCallsHistory = append(InboundCallsHistory, info);
        }

        public void ClearOutboundCallHistory()
        {
            lock (_sync)
                OutboundCallsHistory = new List<CompletedDialoutInfo>();
        }
        #endregion

        private static string[] GetConfiguredServiceProviders(string clientId, string protocol)
        {
            var list = string.Compare(protocol, "TCP", true) == 0
                ? AppSettingsHelper.GetAppSetting("tcpServiceProviders", Constants.DefaultTcpServiceProviders)
                : Properties.Settings.Default.Elsavel_Client_Agent_AgentWebService_VCCAgent;
            return (list ?? string.Empty).Replace("$ACCTID$", clientId ?? string.Empty)
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static HotKeyCommand CreateHotKey(HotKeyCommandId id, string description, char key)
        {
            return new HotKeyCommand { CommandId = (int)id, CommandDesc = description, UseCtrlKey = true, Key = key };
        }

        /// <summary>
        /// A new list (readers may hold the old one) ending with the item, at most MaxHistoryLength long.
        /// </summary>
        private static List<T> append<T>(List<T> history, T item)
        {
            var list = history != null ? new List<T>(history) : new List<T>();
            list.Add(item);
            if (list.Count > MaxHistoryLength)
                list.RemoveRange(0, list.Count - MaxHistoryLength);
            return list;
        }

        /// <summary>
        /// Copies the kept properties of the settings in the XML, all or only the personal ones.
        /// A bad document is logged and changes nothing.
        /// </summary>
        private void apply(string xml, bool personalOnly)
        {
            try
            {
                SettingsManager source;
                using (var reader = new StringReader(xml))
                    source = (SettingsManager)Serializer.Deserialize(reader);

                lock (_sync)
                    foreach (var p in typeof(SettingsManager).GetProperties())
                    {
                        // A null there (a list never kept) leaves the value here.
                        var value = p.CanRead && p.CanWrite && !p.IsDefined(typeof(XmlIgnoreAttribute), false) &&
                            !(personalOnly && MachineSettings.Contains(p.Name)) ? p.GetValue(source) : null;
                        if (value != null)
                            p.SetValue(this, value);
                    }
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Error applying user settings", ex);
            }
        }
    }
}
