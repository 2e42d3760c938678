using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Elsavel.Client.Agent.Forms;
using Elsavel.Client.Agent.Services;
using Elsavel.Client.Agent.Settings;
using Elsavel.Client.Agent.Tcp;
using Elsavel.Client.Extensions;
using Elsavel.Common;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// The program's shared state: the start-up switches, the settings, the resources, the web
    /// service wrapper and the windows.
    /// </summary>
    public static partial class Globals
    {
        /// <summary>
        /// The characters a label's text carries besides its words: the accelerator and the colon.
        /// </summary>
        public const string SpecialLabelChars = "&:";

        /// <summary>
        /// Initialize sets these fields. They are null until it runs.
        /// </summary>
        public static ResourceManager ResourceManager;
        public static EnvironmentSettings EnvironmentSettings;
        public static SettingsManager SettingsManager;
        public static AgentWebServiceStub AgentWebServiceStub;
        public static IOutlookWrapper OutlookWrapper;
        private static LoginView _loginWindow;

        /// <summary>
        /// The sign-in window. Mono disposes a modal window once it closes, so a new one stands in
        /// for a disposed one.
        /// </summary>
        internal static LoginView LoginWindow
        {
            get
            {
                // Only the Dispose in ExecuteApplication, or Mono closing a modal window, leaves a
                // disposed instance here. The next read then builds a fresh window, and the modal
                // retry depends on that.
                if (_loginWindow == null || _loginWindow.IsDisposed)
                    _loginWindow = new LoginView();
                return _loginWindow;
            }
        }

        /// <summary>
        /// parseCommandLine fills these fields. Each stays null or false when its switch is absent.
        /// </summary>
        public static string LogonClientId;
        public static string LogonUserName;
        public static string LogonPassword;
        public static string LogonPhoneExt;
        public static bool LogonTakeOverPhoneExt;
        public static string CurrentAccountId;
        public static bool NoSplash;
        public static bool NoDiscovering;
        public static bool NoProbing;
        public static bool NoLocalSettings;
        public static bool NoShadow;
        public static string ClickToDialNumber;
        public static string LId;

        public static void ExecuteApplication(string[] args)
        {
            Initialize(args);

            DialogResult signIn;
            if (!string.IsNullOrEmpty(LogonClientId) && !string.IsNullOrEmpty(LogonUserName)
                && !string.IsNullOrEmpty(LogonPassword) && !string.IsNullOrEmpty(LogonPhoneExt))
            {
                // The sign-in window signs in with the command-line switches while it loads. It
                // loads modeless here, as Mono disposes a modal window that closes itself while
                // loading, and is then put away; a new one opens, modal, when that sign-in did not
                // succeed and at sign-out. The password is for this one sign-in: a later sign-in
                // window asks for it.
                LoginWindow.Show();
                signIn = LoginWindow.DialogResult;
                LoginWindow.Dispose();
                LogonPassword = null;
                if (signIn != DialogResult.OK)
                    signIn = LoginWindow.ShowDialog();
            }
            else
            {
                signIn = LoginWindow.ShowDialog();
            }
            if (signIn == DialogResult.OK)
                RunMainWindow();
            SettingsManager.Save();
        }

        /// <summary>
        /// The program's set-up before its first window: the command-line switches, the logging,
        /// the strings, the settings and the web service wrapper.
        /// </summary>
        public static void Initialize(string[] args)
        {
            // The switches are read first. That way the culture is set, and NoLocalSettings and
            // the client id are known, before the resources and settings are created.
            parseCommandLine(args);

            // Both calls must come before any window is created. SetCompatibleTextRenderingDefault
            // throws if a window already exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Logging.Configure();

            ResourceManager = new ResourceManager();
            EnvironmentSettings = new EnvironmentSettings();
            SettingsManager = new SettingsManager();
            // With NoLocalSettings the stored settings are not read. Only the hot keys are set to
            // their defaults, and the rest keep what the SettingsManager constructor gives.
            if (NoLocalSettings)
                SettingsManager.HotKeys = SettingsManager.DefaultHotKeys;
            else
                SettingsManager.Load();
            // This runs after Load, so a client id from the command line overrides the stored
            // account id.
            if (!string.IsNullOrEmpty(LogonClientId))
                SettingsManager.AccountId = LogonClientId;
            AgentWebServiceStub = new AgentWebServiceStub();
        }

        /// <summary>
        /// Opens the main window after the sign-in; written beside MainForm.
        /// </summary>
        static partial void RunMainWindow();

        private static void parseCommandLine(string[] args)
        {
            // A null args array counts as no switches.
            foreach (string arg in args ?? new string[0])
            {
                string value;
                // Each argument sets at most one field, because the first test that matches wins.
                // Value switches match by prefix, so if one switch name begins with another, the
                // longer one must be tested first. A repeated switch overwrites the earlier value,
                // and unknown arguments are ignored.
                if (tryGetSwitchValue(arg, Constants.CmdLineArg_ClientId, out value)) LogonClientId = value;
                else if (tryGetSwitchValue(arg, Constants.CmdLineArg_UserName, out value)) LogonUserName = value;
                else if (tryGetSwitchValue(arg, Constants.CmdLineArg_Password, out value)) LogonPassword = value;
                else if (tryGetSwitchValue(arg, Constants.CmdLineArg_PhoneExt, out value)) LogonPhoneExt = value;
                else if (tryGetSwitchValue(arg, Constants.CmdLineArg_ClickToDial, out value)) ClickToDialNumber = value;
                else if (tryGetSwitchValue(arg, Constants.CmdLineArg_LId, out value)) LId = value;
                else if (tryGetSwitchValue(arg, Constants.CmdLineArg_Culture, out value))
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = new CultureInfo(value);
                else if (isSwitch(arg, Constants.CmdLineArg_TakeOverPhoneExt)) LogonTakeOverPhoneExt = true;
                else if (isSwitch(arg, Constants.CmdLineArg_NoSplash)) NoSplash = true;
                else if (isSwitch(arg, Constants.CmdLineArg_NoDiscovering)) NoDiscovering = true;
                else if (isSwitch(arg, Constants.CmdLineArg_NoProbing)) NoProbing = true;
                else if (isSwitch(arg, Constants.CmdLineArg_NoLocalSettings)) NoLocalSettings = true;
                else if (isSwitch(arg, Constants.CmdLineArg_NoShadow)) NoShadow = true;
            }
        }

        private static bool tryGetSwitchValue(string arg, string name, out string value)
        {
            // The value is everything after the name's length. An argument equal to the name gives
            // an empty value, which still counts as a match and stops the later tests.
            value = arg.StartsWith(name, StringComparison.OrdinalIgnoreCase) ? arg.Substring(name.Length) : null;
            return value != null;
        }

        private static bool isSwitch(string arg, string name)
        {
            // A flag switch must equal the name exactly, ignoring case. Any trailing text means no
            // match.
            return string.Equals(arg, name, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsUserSignedIn()
        {
            // Before Initialize the stub is null, which counts as signed out.
            return AgentWebServiceStub?.CurrentSession != null;
        }

        public static string RemoveCharacters(string text, string chars)
        {
            // Example: "&Name:" with SpecialLabelChars gives "Name". A null text gives null, but
            // chars must not be null.
            return text == null ? null : new string(text.Where(c => chars.IndexOf(c) < 0).ToArray());
        }

        public static void SavePersonalSettingsLocally()
        {
            SettingsManager.Save();
        }

        public static void SavePersonalSettingsRemotely()
        {
            AgentWebServiceStub.SavePersonalSettings(SettingsManager.RemoteSettings);
        }

        public static string LoadPersonalSettingsFromRemoteStorage()
        {
            return AgentWebServiceStub.GetPersonalSettings();
        }

        /// <summary>
        /// Connects to each event-channel provider (host:port) through the proxy, if any, and
        /// returns those that answer, with the proxy settings that reached them.
        /// </summary>
        public static void ProbeTcpConnectionSettings(string[] serviceProviders, string[] proxySettings,
            out string[] serviceProvidersFound, out string[] networkLibrarySettingsFound)
        {
            var found = new List<string>();
            // The proxy is used only when at least five settings are given. Entries 0 to 4 go to
            // Connect in order, and entry 2 must parse as a port number.
            bool viaProxy = proxySettings != null && proxySettings.Length > 4;
            foreach (string provider in serviceProviders ?? new string[0])
            {
                // Example: "srv:6000" gives host "srv" and port 6000. A provider without a colon
                // uses the default port.
                string[] address = provider.Split(':');
                var probe = new TcpProtocol();
                try
                {
                    // A port that does not parse throws. Only that provider is logged and skipped,
                    // and the loop goes on.
                    ushort port = address.Length > 1 ? ushort.Parse(address[1]) : (ushort)57000;
                    if (viaProxy)
                        probe.Connect(address[0], port, TcpProtocol.GetProxyType(proxySettings[0]), proxySettings[1],
                            ushort.Parse(proxySettings[2]), proxySettings[3], proxySettings[4]);
                    else
                        probe.Connect(address[0], port, TcpProtocol.ProxyType.None, string.Empty, 0, string.Empty, string.Empty);
                    if (probe.Connected)
                        found.Add(provider);
                }
                catch (Exception ex)
                {
                    Logging.LogEvent("Tcp service provider " + provider + " is not reachable. " + ex.Message);
                }
                finally
                {
                    // Every provider is disconnected, whether it was reached or not.
                    probe.Disconnect();
                }
            }
            serviceProvidersFound = found.ToArray();
            // The proxy settings are returned only when they were used. Otherwise an empty array
            // is returned, never null.
            networkLibrarySettingsFound = viaProxy ? proxySettings : new string[0];
        }

        /// <summary>
        /// Returns the web service addresses that answer an HTTP request through the proxy.
        /// </summary>
        public static void ProbeHttpServiceProviders(string[] serviceProviders, IWebProxy proxy, out string[] serviceProvidersFound)
        {
            var found = new List<string>();
            foreach (string url in serviceProviders ?? new string[0])
            {
                try
                {
                    var request = WebRequest.Create(url);
                    request.Proxy = proxy;
                    request.Timeout = Constants.DefaultShortHttpMsTimeout;
                    // Any response counts as reachable. It is disposed at once.
                    using (request.GetResponse())
                        found.Add(url);
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    // The server answered, even if with an error status.
                    ex.Response.Close();
                    found.Add(url);
                }
                catch (Exception ex)
                {
                    // Timeouts and name-resolution failures end here, and the address is left out.
                    Logging.LogEvent("Web service provider " + url + " is not reachable. " + ex.Message);
                }
            }
            // The found addresses keep the order of the input.
            serviceProvidersFound = found.ToArray();
        }
    }
}
