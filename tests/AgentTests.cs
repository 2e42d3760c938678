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
    /// <summary>The sign-in window and the main window against the stand-in.</summary>
    public class AgentTests : AgentTestBase
    {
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
            Form main = openMainWindow();
            Assert.Equal((int)CallTransferStatus.NotReady, (int)bobsRow().Single()["InCallStatusId"]);

            var available = (ToolStripMenuItem)typeof(MainForm).GetField("btnInCallStatusAvailable", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            available.PerformClick();
            pump(TimeSpan.FromSeconds(1));

            Assert.Equal((int)CallTransferStatus.Available, (int)bobsRow().Single()["InCallStatusId"]);
        }
    }
}
