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

namespace Elsavel.Tests
{
    /// <summary>
    /// The program itself against the stand-in server: Globals set up as ExecuteApplication does,
    /// the sign-in window's own sign-in, then the main window.
    /// </summary>
    public class AgentTests : IDisposable
    {
        private readonly VccServer _server = new VccServer(null, line => { });
        private readonly VCCAgent _supervisor;

        public AgentTests()
        {
            // The ports of the test's App.config, which the agent's service discovery reads.
            _server.Start(57180, 57100);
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

        public void Dispose()
        {
            if (Globals.IsUserSignedIn())
                Globals.AgentWebServiceStub.CloseSession();
            _supervisor.Dispose();
            _server.Stop();
        }

        [Fact]
        public void SignInWindowSignsInWithTheCommandLineSwitches()
        {
            using (var login = new LoginView())
            {
                login.Show();
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }

            Assert.True(Globals.IsUserSignedIn());
            Assert.Equal("bob", Globals.AgentWebServiceStub.CurrentSession.Username);
            Assert.Single(bobsRow());
        }

        [Fact]
        public void MainWindowOpensAfterSignInAndSetsTheStatus()
        {
            using (var login = new LoginView())
                login.Show();
            Assert.True(Globals.IsUserSignedIn());

            var main = new MainForm();
            Globals.MainWindow = main;
            try
            {
                main.Show();
                pump(TimeSpan.FromSeconds(2));
                Assert.Equal((int)CallTransferStatus.NotReady, (int)bobsRow().Single()["InCallStatusId"]);

                var available = (ToolStripMenuItem)typeof(MainForm).GetField("btnInCallStatusAvailable", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                available.PerformClick();
                pump(TimeSpan.FromSeconds(1));

                Assert.Equal((int)CallTransferStatus.Available, (int)bobsRow().Single()["InCallStatusId"]);
            }
            finally
            {
                main.Dispose();
                Globals.MainWindow = null;
            }
        }

        private System.Data.DataRow[] bobsRow()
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

        private static void pump(TimeSpan time)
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
