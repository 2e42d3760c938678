using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Elsavel.Client.Agent;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.Forms;
using Elsavel.Stubs.VccServer;
using Xunit;
using AgentSettings = Elsavel.Client.Agent.Properties.Settings;

namespace Elsavel.Tests
{
    /// <summary>The sign-in window and the main window against the stand-in.</summary>
    public class AgentTests : AgentTestBase
    {
        const string ServiceUrlSetting = "Elsavel_Client_Agent_AgentWebService_VCCAgent";

        [Fact]
        public void SignInWindowSignsInWithTheCommandLineSwitchesAndDialsTheGivenNumber()
        {
            // bob's switches, as the base started the program, and a number to dial.
            Globals.Initialize(CommandLine.Concat(new[] { "/dial:5550123" }).ToArray());
            using (var login = new LoginView())
            {
                login.Show();
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }

            Assert.True(Globals.IsUserSignedIn());
            Assert.Equal("bob", Globals.AgentWebServiceStub.CurrentSession.Username);
            Assert.Single(bobsRow());

            // The main window dials it once signed in, and clears it for a later sign-in.
            Globals.MainWindow = new MainForm();
            Globals.MainWindow.Show();
            // Waits up to 20 s. The dial shows as bob's session turning BusyOnCall.
            until(() => bob.Status == CallTransferStatus.BusyOnCall, 20);
            // Describe logs strings in quotes, so 5550123 shows as "5550123". Single also checks
            // that it was dialled only once.
            Assert.Contains("\"5550123\"", serverLog("DialoutWithCLID(").Single());
            Assert.Null(Globals.ClickToDialNumber);
        }

        [Fact]
        public void SignInWindowRefusesAWrongPasswordAndTakesOverAnOpenSession()
        {
            string refused = null;
            Globals.Initialize(new[] { "/clientId:demo", "/user:bob", "/pwd:wrong", "/phoneExt:2002" });
            // Set up before Show, so the timer answers the box inside the window's own loop.
            whenMessageBox(t => refused = t);
            using (var login = new LoginView())
                login.Show();
            Assert.False(Globals.IsUserSignedIn());
            // Wrong credentials show the plain message, without an error code.
            Assert.Equal(Globals.ResourceManager.GetString("Msg142"), refused);

            // bob already has a session, so the next sign-in must ask before taking it over.
            string open = _supervisor.OpenSession("test", "CSI", "demo", "bob", "bob123", "2002", false, false, "14.7").SessionInfo.SessionId;
            string prompt = null;
            Globals.Initialize(CommandLine);
            whenMessageBox(t => prompt = t, DialogResult.Yes);
            signIn();
            Assert.Equal(string.Format(Globals.ResourceManager.GetString("Msg364"), "bob"), prompt);
            // Taking over ends the earlier session on the server.
            Assert.Null(_server.Operations.Find(open));
        }

        [Fact]
        public void SignInWindowAsksForConnectionSettingsWhenNoServiceAnswers()
        {
            object live = AgentSettings.Default[ServiceUrlSetting];
            // Discovery finds the configured service, where nothing listens.
            AgentSettings.Default[ServiceUrlSetting] = "http://127.0.0.1:57181/VCCAgent.asmx";
            string prompt = null;
            whenMessageBox(t => prompt = t, DialogResult.Yes);
            whenShown(f => f.GetType().Name == "ConnectionSettingsForm", f =>
            {
                AgentSettings.Default[ServiceUrlSetting] = live;
                f.DialogResult = DialogResult.OK;
            });
            using (var login = showSignInWindow())
                Assert.True(field<Panel>(login, "pnlCredentials").Visible);

            Assert.Equal(Globals.ResourceManager.GetString("Msg566"), prompt);
            // Only the restored URL is left, not the dead one on 57181.
            Assert.Equal(new[] { (string)live }, Globals.AgentWebServiceStub.CCAWSEndpoints);
        }

        [Fact]
        public void SignInWindowSkipsTheSplashDiscoveryAndProbingWhenSwitchedOff()
        {
            Globals.Initialize(new[] { "/nosplash", "/noDiscovering", "/noProbing" });
            // Stored, and other than the configured one that discovery would find.
            string[] stored = { "http://localhost:57180/VCCAgent.asmx" };
            Globals.SettingsManager.HttpAgentServiceProviderConnections = stored;
            Globals.LogonUserName = Globals.LogonPassword = Globals.LogonPhoneExt = null;
            using (var login = new LoginView())
            {
                login.Show();
                Assert.False(field<Panel>(login, "pnlSplash").Visible);
                until(() => field<Panel>(login, "pnlCredentials").Visible);
            }

            Assert.Equal(stored, Globals.AgentWebServiceStub.CCAWSEndpoints);
            Assert.Empty(serverLog("HTTP GET /VCCAgent.asmx"));
        }

        [Fact]
        public void MainWindowOpensAfterSignInAndSetsTheStatus()
        {
            Form main = openMainWindow();
            // The cast needs an int column, or it throws InvalidCastException.
            Assert.Equal((int)CallTransferStatus.NotReady, (int)bobsRow().Single()["InCallStatusId"]);

            var available = (ToolStripMenuItem)typeof(MainForm).GetField("btnInCallStatusAvailable", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            available.PerformClick();
            // A fixed wait rather than until, so a slow status change fails this check.
            pump(TimeSpan.FromSeconds(1));

            Assert.Equal((int)CallTransferStatus.Available, (int)bobsRow().Single()["InCallStatusId"]);
        }
    }
}
