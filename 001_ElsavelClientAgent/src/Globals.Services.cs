using System;
using System.IO;
using System.Linq;
using Elsavel.Client.Agent.Services;
using Elsavel.Client.ScreenRec.Common;
using Elsavel.Common;

namespace Elsavel.Client.Agent
{
    public static partial class Globals
    {
        /// <summary>
        /// Null while the screen is not recorded.
        /// </summary>
        public static IScreenCapturingClient ScreenRecordingClient { get; set; }

        /// <summary>
        /// The calling name without what a caller id cannot carry: quotes, angle brackets and
        /// control characters.
        /// </summary>
        public static string GetValidCallingName(string callingName)
        {
            // For example, "\"Ann\" <Doe>" gives "Ann Doe".
            return new string((callingName ?? string.Empty).Where(c => !char.IsControl(c) && "\"<>".IndexOf(c) < 0).ToArray()).Trim();
        }

        /// <summary>
        /// Installs the update the server offers for this version into a new copy of the program
        /// under the user's settings folder (Versions), keeping only the copy that runs now.
        /// /noshadow turns it off.
        /// </summary>
        public static void CheckForUpdates()
        {
            if (NoShadow)
                return;

            try
            {
                string shadowCopyDirectory = Path.Combine(SettingsManager.UserSettingsFolder, "Versions");
                // BaseDirectory ends with a separator, so it is trimmed before being compared with
                // the Versions path.
                string runningDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                var selfUpdateManager = new SelfUpdateManager();
                selfUpdateManager.CheckAndInstallSelfUpdates(AgentWebServiceStub.GetCurrentSessionId(), AppVersioning.VersionControl.RuntimeVersionAsString, shadowCopyDirectory,
                    runningDirectory.StartsWith(shadowCopyDirectory, StringComparison.OrdinalIgnoreCase) ? runningDirectory : null);
                if (selfUpdateManager.NewInstalledVersionPath != null)
                    Logging.LogEvent("SU: New version installed in " + selfUpdateManager.NewInstalledVersionPath);
            }
            catch (Exception ex)
            {
                Logging.LogEvent("SU: Error checking for updates", ex);
            }
        }
    }
}
