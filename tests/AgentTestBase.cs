using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Elsavel.Client.Agent;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.Forms;
using Elsavel.Client.Agent.Services;
using Elsavel.Client.Agent.Settings;
using Elsavel.Stubs.VccServer;
using Xunit;

// WinForms under Mono runs one UI at a time: the tests that open windows must not overlap.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Elsavel.Tests
{
    /// <summary>
    /// The program itself against the stand-in server: Globals set up as ExecuteApplication does,
    /// the sign-in window's own sign-in, then the main window.
    /// </summary>
    [Collection("Agent")]
    public abstract class AgentTestBase : IDisposable
    {
        protected readonly VccServer _server = new VccServer(null, line => { });
        protected readonly VCCAgent _supervisor;

        protected AgentTestBase()
        {
            // The ports of the test's App.config, which the agent's service discovery reads.
            _server.Start(57180, 57100);
            // Under Mono the test run may not read the test's App.config: set the two addresses the
            // agent's settings take from it.
            System.Configuration.ConfigurationManager.AppSettings["tcpServiceProviders"] = "127.0.0.1:57100";
            Elsavel.Client.Agent.Properties.Settings.Default["Elsavel_Client_Agent_AgentWebService_VCCAgent"] = "http://127.0.0.1:57180/VCCAgent.asmx";
            _supervisor = new VCCAgent();

            Globals.ResourceManager = new Elsavel.Client.Agent.ResourceManager();
            Globals.EnvironmentSettings = new EnvironmentSettings();
            Globals.SettingsManager = new SettingsManager();
            Globals.SettingsManager.HotKeys = Globals.SettingsManager.DefaultHotKeys;
            Globals.AgentWebServiceStub = new AgentWebServiceStub();
            Globals.LogonClientId = "demo";
            Globals.LogonUserName = "bob";
            Globals.LogonPassword = "bob123";
            Globals.LogonPhoneExt = "2002";
        }

        public virtual void Dispose()
        {
            Globals.MainWindow?.Dispose();
            Globals.MainWindow = null;
            if (Globals.IsUserSignedIn())
                Globals.AgentWebServiceStub.CloseSession();
            _supervisor.Dispose();
            _server.Stop();
        }

        protected System.Data.DataRow[] bobsRow()
        {
            string sid = _supervisor.OpenSession("test", "CSI", "demo", "carol", "carol123", "2003", true, false, "14.7").SessionInfo.SessionId;
            try
            {
                return _supervisor.GetUsersDirectory(sid).Tables[0].Select("Username = 'bob'");
            }
            finally
            {
                _supervisor.CloseSession(sid);
            }
        }

        /// <summary>Signs bob in through the sign-in window, as the program's start does.</summary>
        protected static void signIn()
        {
            using (var login = new LoginView())
                login.Show();
            Assert.True(Globals.IsUserSignedIn());
        }

        /// <summary>Opens the main window after the sign-in, as RunMainWindow does.</summary>
        protected static Form openMainWindow()
        {
            signIn();
            Globals.MainWindow = new MainForm();
            Globals.MainWindow.Show();
            pump(TimeSpan.FromSeconds(2));
            return Globals.MainWindow;
        }

        protected static void pump(TimeSpan time)
        {
            DateTime until = DateTime.UtcNow + time;
            while (DateTime.UtcNow < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
