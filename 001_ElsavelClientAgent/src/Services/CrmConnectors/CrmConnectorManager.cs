using System;
using System.Collections.Generic;
using System.Data;

using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.Services.CrmConnectors.File;
using Elsavel.Client.Agent.Services.CrmConnectors.Http;
using Elsavel.Client.Agent.VoiceCall;
using CallTransferStatus = Elsavel.Common.CallTransferStatus;

namespace Elsavel.Client.Agent.Services.CrmConnectors
{
    /// <summary>
    /// Runs the connector that the account's CRM connector settings name and hands the agent's
    /// events on to it. The settings are the SettingName/SettingValue rows of the
    /// CrmConnectorSettings table that GetCRMConnectorSettings returns: ConnectorType (File,
    /// LocalHttp or RemoteHttp) picks the connector; WorkingDirectory, Port, ConnectionString,
    /// SendEventMaxAttempts and SendEventMsTimeout configure it; all rows go to the CRM in the
    /// setup event.
    /// </summary>
    class CrmConnectorManager : IDisposable
    {
        public const string SettingsTableName = "CrmConnectorSettings";

        private readonly CrmConnector _connector;

        private CrmConnectorManager(CrmConnector connector)
        {
            _connector = connector;
        }

        /// <summary>
        /// Returns null when the settings name no connector or the connector does not start.
        /// </summary>
        public static CrmConnectorManager Create(DataSet crmSettings)
        {
            DataTable table = (crmSettings != null) ? crmSettings.Tables[SettingsTableName] : null;
            if (table == null)
                return null;

            Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow dr in table.Rows)
                settings[dr["SettingName"].ToString()] = dr["SettingValue"].ToString();

            CrmConnector connector;
            switch (getSetting(settings, "ConnectorType", string.Empty).ToLowerInvariant())
            {
                case "file": connector = new FileBasedCrmConnector(); break;
                case "localhttp": connector = new LocalHttpCrmConnector(); break;
                case "remotehttp": connector = new RemoteHttpCrmConnector(); break;
                default: return null;
            }

            string workingDirectory = getSetting(settings, "WorkingDirectory", null);
            connector.Configure(new CrmConnectorConfigOptions()
            {
                WorkingDirectory = (workingDirectory != null) ? Environment.ExpandEnvironmentVariables(workingDirectory) : Globals.SettingsManager.UserSettingsFolder,
                Port = getSetting(settings, "Port", 0),
                SendEventMaxAttempts = getSetting(settings, "SendEventMaxAttempts", 3),
                SendEventMsTimeout = getSetting(settings, "SendEventMsTimeout", 5000),
                ConnectionString = getSetting(settings, "ConnectionString", string.Empty),
                // A copy, as the caller disposes the data set.
                ConnectorSettings = table.Copy()
            });
            connector.Start();
            if (!connector.IsRunning)
                return null;

            connector.RaiseAppSetupEvent();
            return new CrmConnectorManager(connector);
        }

        private static string getSetting(Dictionary<string, string> settings, string name, string defaultValue)
        {
            string value;
            return (settings.TryGetValue(name, out value) && !string.IsNullOrEmpty(value)) ? value : defaultValue;
        }

        private static int getSetting(Dictionary<string, string> settings, string name, int defaultValue)
        {
            int value;
            return int.TryParse(getSetting(settings, name, null), out value) ? value : defaultValue;
        }

        public void Dispose()
        {
            _connector.Dispose();
        }

        public void RaiseSignedInEvent(string sessionId, string username, string phoneNumber)
        {
            _connector.RaiseSignedInEvent(sessionId, username, phoneNumber);
        }

        public void RaiseActivityChangedEvent(string sessionId, string username, CallTransferStatus activity, string changeReason, int availabilityCode)
        {
            _connector.RaiseActivityChangedEvent(sessionId, username, activity, changeReason, availabilityCode);
        }

        public void RaiseCallRingingEvent(string sessionId, IncomingVoiceCallInformation vci, string ivrData)
        {
            _connector.RaiseCallRingingEvent(sessionId, vci, ivrData);
        }

        public void RaiseDialingEvent(string sessionId, OutgoingVoiceCallInformation vci)
        {
            _connector.RaiseDialingEvent(sessionId, vci);
        }

        public void RaiseCallConnectedEvent(string sessionId, string username, string userPhoneNo, VoiceCallInformation vci, string recUrl)
        {
            _connector.RaiseCallConnectedEvent(sessionId, username, userPhoneNo, vci, recUrl);
        }

        public void RaiseCallDisconnectedEvent(string sessionId, string username, string userPhoneNo, VoiceCallInformation vci)
        {
            _connector.RaiseCallDisconnectedEvent(sessionId, username, userPhoneNo, vci);
        }

        public void RaiseWorkItemClassifiedEvent(string sessionId, string username, string workItemId, WorkItemType workItemTypeId, ItemDispositionInformationEx idi)
        {
            _connector.RaiseWorkItemClassifiedEvent(sessionId, username, workItemId, workItemTypeId, idi);
        }

        public void RaiseSignedOutEvent(string sessionId)
        {
            _connector.RaiseSignedOutEvent(sessionId);
        }
    }
}
