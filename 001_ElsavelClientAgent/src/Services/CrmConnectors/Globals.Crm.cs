using System;
using System.Data;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;

using Elsavel.Common;
using Elsavel.Client.Agent.Services.CrmConnectors;

namespace Elsavel.Client.Agent
{
    public static partial class Globals
    {
        /// <summary>
        /// Null while no CRM connector runs for the session.
        /// </summary>
        internal static CrmConnectorManager CrmConnectorManager { get; private set; }

        /// <summary>
        /// Starts the connector that the settings from GetCRMConnectorSettings name, in place of
        /// any running one.
        /// </summary>
        public static void InitializeCrmConnector(DataSet crmSettings)
        {
            UninitializeCrmConnector();
            CrmConnectorManager = CrmConnectorManager.Create(crmSettings);
            Logging.LogEvent(CrmConnectorManager != null ? "CRM connector started" : "No CRM connector");
        }

        public static void UninitializeCrmConnector()
        {
            var manager = CrmConnectorManager;
            CrmConnectorManager = null;
            manager?.Dispose();
        }

        /// <summary>
        /// Pops the CRM screen on a pool thread. A crmType starting with "web" (webBased, webuser)
        /// opens command as a URL in the default browser; one starting with "win" (winBased,
        /// winuser) runs it as a command line, the program first, quoted if it holds spaces. Any
        /// other type opens nothing. Failures are logged, and shown to the agent when showErrors
        /// is set.
        /// </summary>
        public static Task OpenCrmAsync(string crmType, string command, bool showErrors)
        {
            bool web = (crmType ?? string.Empty).StartsWith("web", StringComparison.OrdinalIgnoreCase);
            if (string.IsNullOrWhiteSpace(command) || (!web && !(crmType ?? string.Empty).StartsWith("win", StringComparison.OrdinalIgnoreCase)))
                return Task.FromResult(0);

            return Task.Run(() =>
            {
                try
                {
                    string fileName = command.Trim(), arguments = string.Empty;
                    if (!web)
                    {
                        int end = fileName.StartsWith("\"") ? fileName.IndexOf('"', 1) : fileName.IndexOf(' ');
                        if (end > 0)
                        {
                            arguments = fileName.Substring(end + 1).Trim();
                            fileName = fileName.Substring(0, end).Trim('"');
                        }
                    }
                    Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = true })?.Dispose();
                }
                catch (Exception e)
                {
                    Logging.LogEvent(string.Format("Error opening CRM ({0}) {1}", crmType, command), e);
                    if (showErrors)
                        MessageBox.Show(e.Message, ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }
    }
}
