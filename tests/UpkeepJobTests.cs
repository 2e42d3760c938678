using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Elsavel.Client.Agent;
using Elsavel.Client.Agent.Settings;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.Forms;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Stubs.VccServer;
using Xunit;

namespace Elsavel.Tests
{
    /// <summary>
    /// The main window's options, about, password, statistics, histories, hot keys, floating
    /// window and the session's upkeep, driven through the menus against the stand-in.
    /// </summary>
    public class UpkeepJobTests : AgentTestBase
    {
        public UpkeepJobTests()
        {
            // Each test starts with no recording running, whatever the test before it left behind.
            stopScreenRecording();
        }

        /// <summary>A recording left by a test that did not sign out goes on capturing: it ends here.</summary>
        static void stopScreenRecording()
        {
            Globals.ScreenRecordingClient?.StopRecording();
            // Cleared so a second stop, from Dispose after the constructor's, finds nothing to do.
            Globals.ScreenRecordingClient = null;
        }

        public override void Dispose()
        {
            base.Dispose();
            // Stopped again after the base teardown, since the test itself may have started a
            // recording.
            stopScreenRecording();
        }

        /// <summary>Types the passwords into the change-password window and accepts it; the confirmation is read.</summary>
        static void whenChangePassword(string oldPassword, string newPassword, Action<string> confirmation) => whenShown(f => f.GetType().Name == "ChangePasswordForm", f =>
        {
            field<Control>(f, "txtOldPassword").Text = oldPassword;
            // The new and confirmation boxes get the same text so the form's match check passes.
            field<Control>(f, "txtNewPassword").Text = field<Control>(f, "txtConfirmPassword").Text = newPassword;
            // Registered before OK is set, since the confirmation box opens as the form is
            // accepted.
            whenMessageBox(confirmation);
            // Setting the result closes the modal form and returns control to the caller.
            f.DialogResult = DialogResult.OK;
        });

        [Fact]
        public void AboutShowsProductAndVersion()
        {
            Form main = openMainWindow();
            string text = null;
            // The About box is modal and opens inside the click, so its handler has to be in place
            // first.
            whenMessageBox(t => text = t);
            click(main, "mnuHelpAbout");
            Assert.Contains("Version " + AppVersioning.VersionControl.RuntimeVersionAsString, text);
        }

        [Fact]
        public void PasswordIsChangedFromTheMenu()
        {
            Form main = openMainWindow();
            string confirmation = null;
            whenChangePassword("bob123", "newpass7", t => confirmation = t);
            click(main, "mnuSessionChangePassword");

            Assert.Equal(Globals.ResourceManager.GetString("Msg147"), confirmation);
            // Read back from the server's Users table, so the change is proved to have reached it.
            Assert.Equal("newpass7", (string)_server.Operations.Row("Users", "Username = 'bob'")["Password"]);
        }

        [Fact]
        public void PasswordExpiryIsPromptedAtSignIn()
        {
            System.Data.DataRow bob = _server.Operations.Row("Users", "Username = 'bob'");
            string prompt = null;
            bool signIn(byte status, Action whenPrompted, DialogResult answer = DialogResult.OK)
            {
                bob["PasswordStatus"] = status;
                whenMessageBox(t => { prompt = t; whenPrompted?.Invoke(); }, answer);
                using (var login = new LoginView())
                    login.Show();
                // The session is closed after each pass so the next sign-in is not met by the
                // extension still in use.
                bool signedIn = Globals.IsUserSignedIn();
                if (signedIn)
                    Globals.AgentWebServiceStub.CloseSession();
                return signedIn;
            }

            // 1, about to expire: "No" postpones the change and signs in.
            Assert.True(signIn(1, null, DialogResult.No));
            Assert.Equal(Globals.ResourceManager.GetString("Msg332"), prompt);

            // 2, expired: the change is made before the sign-in goes on.
            Assert.True(signIn(2, () => whenChangePassword("bob123", "newpass7", t => { })));
            Assert.Equal(Globals.ResourceManager.GetString("Msg333"), prompt);
            Assert.Equal("newpass7", (string)bob["Password"]);

            // 3, must be changed: cancelling the change ends the sign-in ("could not sign in").
            Globals.LogonPassword = "newpass7";
            Assert.False(signIn(3, () => whenShown(f => f.GetType().Name == "ChangePasswordForm", f =>
            {
                // Cancelling the change shows a message of its own, which is answered here so it
                // does not block.
                whenMessageBox(t => { });
                f.DialogResult = DialogResult.Cancel;
            })));
            Assert.Equal(Globals.ResourceManager.GetString("Msg334"), prompt);
            // A sign-in that failed leaves no session open on the server.
            Assert.Empty(_server.Operations.Sessions);
        }

        /// <summary>
        /// Each item becomes its columns joined by "=", e.g. "Agents Signed In=1".
        /// </summary>
        static string[] rows(ListView list) => list.Items.Cast<ListViewItem>()
            .Select(i => string.Join("=", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text))).ToArray();

        [Fact]
        public void StatisticsShowTheAgentsDayAndTheGlobalFigures()
        {
            Form main = openMainWindow();
            // One break taken, so the day's figures count exactly one.
            click(main, "mnuInCallStatusBusyOnBreak");
            // The status change is given time to reach the server before the figures are read.
            pump(TimeSpan.FromSeconds(1));
            string[] mine = null;
            whenShown<UserStatsForm>(f => { mine = rows(field<ListView>(f, "lvStats")); f.DialogResult = DialogResult.Cancel; });
            click(main, "mnuMyStats");
            Assert.Contains(Globals.ResourceManager.GetString("TotalBreaksText") + "=1", mine);

            click(main, "mnuGlobalStats");
            // The global figures arrive after the click, so the window is pumped before the list
            // is read.
            pump(TimeSpan.FromSeconds(2));
            var global = field<ListView>(main, "lvGlobalStats");
            Assert.True(global.Visible);
            Assert.Contains("Agents Signed In=1", rows(global));
        }

        [Fact]
        public void FloatingStatusWindowStandsInForTheMainWindowWhileItIsInactive()
        {
            Form main = openMainWindow();
            // With no window manager on Xvfb nothing takes the focus away: the main window is told directly.
            typeof(Form).GetMethod("OnDeactivate", Private).Invoke(main, new object[] { EventArgs.Empty });
            pump(TimeSpan.FromSeconds(1.5));
            var floating = field<Form>(main, "_compactView");
            Assert.False(main.Visible);
            Assert.True(floating.Visible);
            // The floating window repeats the main window's clock.
            Assert.Equal(field<ToolStripItem>(main, "lblClock").Text, field<Label>(floating, "lblInterval").Text);

            // A double-click brings the main window back.
            typeof(AgentStatusForm).GetMethod("DoubleClickEventHandler", Private).Invoke(floating, new object[] { floating, EventArgs.Empty });
            pump(TimeSpan.FromSeconds(0.5));
            Assert.True(main.Visible);
            Assert.False(floating.Visible);
        }

        [Fact]
        public void KeepAliveGoesOverTheEventChannel()
        {
            Form main = openMainWindow();
            string sid = Globals.AgentWebServiceStub.GetCurrentSessionId();
            // The heartbeat falls due (HeartbeatInterval after the last one).
            main.GetType().GetField("_lastKeepAliveAttempt", Private).SetValue(main, DateTime.MinValue);
            pump(TimeSpan.FromSeconds(2));
            // The request carries the agent's status code.
            Assert.NotEmpty(serverLog($"request keepAliveRequest({sid}|{(int)field<Elsavel.Common.CallTransferStatus>(main, "_currentInCallStatus")}|"));
        }

        [Fact]
        public void SessionIsRenewedThenTheRenewalNotified()
        {
            // With a 30-minute period the next renewal lands 25 minutes out, five before the end;
            // the range below leaves a minute of slack for the time spent in the test.
            Globals.SettingsManager.SessionRenewalMinutes = 30;
            Form main = available();
            string sid = Globals.AgentWebServiceStub.GetCurrentSessionId();
            Globals.AgentWebServiceStub.CurrentSession.RenewalDateUtc = DateTime.UtcNow;
            pump(TimeSpan.FromSeconds(2));

            Assert.Single(serverLog("SOAP RenewSession(\"" + sid));
            Assert.Single(serverLog("notification NotifySessionRenewal(" + sid));
            // The next one falls five minutes before the period ends.
            Assert.InRange(Globals.AgentWebServiceStub.CurrentSession.RenewalDateUtc, DateTime.UtcNow.AddMinutes(24), DateTime.UtcNow.AddMinutes(25));
        }

        [Fact]
        public void IdleSessionIsClosed()
        {
            Globals.SettingsManager.IdlingActivityMaxMinutes = 1;
            Form main = openMainWindow();
            // A minute in the same activity.
            main.GetType().GetField("_statusChangeUtc", Private).SetValue(main, DateTime.UtcNow.AddMinutes(-1));
            pump(TimeSpan.FromSeconds(3));

            Assert.False(main.Visible);
            Assert.False(Globals.IsUserSignedIn());
            // Closing is done on the server too, not only in the window.
            Assert.Empty(_server.Operations.Sessions);
        }

        [Fact]
        public void EventChannelIsReconnectedAfterTheServerDropsIt()
        {
            Form main = openMainWindow();
            string sid = Globals.AgentWebServiceStub.GetCurrentSessionId();
            var connections = (System.Collections.IList)typeof(EventChannel).GetField("_connections", Private).GetValue(_server.Events);
            lock (connections)
                foreach (AgentConnection connection in connections)
                    connection.Close();
            // Seven seconds leave room for the client to notice the drop and connect again.
            pump(TimeSpan.FromSeconds(7));

            // Two bindings: the first at sign-in and the one after the reconnect.
            Assert.Equal(2, serverLog("bound to session " + sid).Length);
            Assert.True(_server.Events.IsBound(sid));
        }

        [Fact]
        public void AppLogRequestIsAnsweredWithFeedback()
        {
            openMainWindow();
            _server.Commands.Execute("applog @bob 1");
            pump(TimeSpan.FromSeconds(3));
            // Mono has no Windows event log to read: the table holds its "no entries" row.
            Assert.Single(serverLog("Feedback from bob: ApplicationLog 1 rows"));
            Assert.Single(serverLog("SOAP DeliverFeedback("));
        }

        [Fact]
        public void TimeTrackingIsSentOncePerPeriod()
        {
            Form main = openMainWindow();
            // The period falls due (TimeTrackingUpdateMinutes after it started).
            main.GetType().GetField("_ittServiceUpdatePeriod", Private).SetValue(main, TimeSpan.FromSeconds(1));
            pump(TimeSpan.FromSeconds(2.5));
            Assert.NotEmpty(serverLog("Time tracking from bob: 1 rows"));
            Assert.NotEmpty(serverLog("SOAP UpdateTimeTrackingInformation("));
        }

        [Fact]
        public void ScreenIsRecordedDuringACallPausedResumedAndStopped()
        {
            // Calls of this account need no classification (DispositionMode 1), so the wrap-up may end at once.
            _server.Operations.Data.Tables["DispositionModes"].Select("WorkItemTypeId = 0")[0]["DispositionMode"] = 1;
            Form main = available();
            _server.Commands.Execute("call @bob 5551234 1");
            pump(TimeSpan.FromSeconds(3));
            // One recording is registered for the call.
            Assert.Single(serverLog("SOAP RegisterRecording("));
            // The video id names the folder the frames are written to.
            Guid video = field<Guid>(main, "_screenRecordingVideoId");

            // The first click pauses, the second resumes.
            click(main, "btnPauseResumeScreenActivityRecording");
            click(main, "btnPauseResumeScreenActivityRecording");
            // The recording ends with the work item: after the call's wrap-up.
            _server.Commands.Execute("hangup @bob");
            pump(TimeSpan.FromSeconds(2));
            // Going available ends the wrap-up and with it the work item, which stops the
            // recording.
            click(main, "btnInCallStatusAvailable");
            pump(TimeSpan.FromSeconds(1));

            // The third argument of each state update is parsed out, one per click and one for the
            // stop, in the order they were made.
            Assert.Equal(new[] { 2, 1, 0 }, serverLog("SOAP UpdateScreenRecordingState(").Select(l => int.Parse(l.Split(',')[2].Trim(' ', ')').Split(')')[0])).ToArray());
            // The "n" format gives the 32 hex digits with no hyphens, the form the frame folder is
            // named by.
            Assert.NotEmpty(Directory.GetFiles(Path.Combine(Globals.SettingsManager.UserSettingsFolder, "ScreenRec", video.ToString("n")), "frame-*.png"));
        }

        [Fact]
        public void CrmGetsTheAgentsEventsAndItsScreenPopsOnACall()
        {
            // The stand-in's CRM settings (ConnectorType File) with a drop folder of the test.
            string crm = Path.Combine(_config, "crm");
            _server.Operations.Data.Tables["CrmConnectorSettings"].Rows.Add("WorkingDirectory", crm);
            Globals.SettingsManager.CrmType = "winBased";
            // %ANI% is replaced by the caller's number, so the pop leaves a file named
            // pop-5551234.
            Globals.SettingsManager.CrmShell = "touch " + Path.Combine(crm, "pop-%ANI%");
            Form main = available();
            _server.Commands.Execute("call @bob 5551234 1");
            pump(TimeSpan.FromSeconds(3));

            string drop = Path.Combine(crm, "cccon", "exchange", "drop");
            // Files are sorted by name so the events are read in the order they were dropped.
            string[] events = Directory.GetFiles(drop).OrderBy(f => f).Select(File.ReadAllText).ToArray();
            // The first field of each event holds "name:code"; the codes are compared without
            // repeats.
            Assert.Equal(new[] { 1, 10, 12, 20, 22 }, events.Select(e => int.Parse(e.Split(',')[0].Split(':')[1])).Distinct().ToArray());
            // The fourth event is the one that carries the caller's number.
            Assert.Contains("\"OrgNumber\":\"5551234\"", events[3]);
            Assert.True(File.Exists(Path.Combine(crm, "pop-5551234")));
        }

        [Fact]
        public void SelfUpdateInstallsTheOfferedVersionIntoItsShadowFolder()
        {
            _server.Operations.Data.Tables["Account"].Rows[0]["LatestClientVersion"] = "14.7.18.1";
            openMainWindow();
            string shadow = Path.Combine(Globals.SettingsManager.UserSettingsFolder, "Versions", "14.7.18.1");
            // Polls at most 40 times half a second, 20 seconds in all, and stops as soon as
            // version.txt shows up.
            for (int i = 0; i < 40 && !File.Exists(Path.Combine(shadow, "version.txt")); i++)
                pump(TimeSpan.FromSeconds(0.5));

            Assert.Single(serverLog("Update package 14.7.18.1 downloaded"));
            Assert.Contains("14.7.18.1", File.ReadAllText(Path.Combine(shadow, "version.txt")));
            // The package lies over a copy of the running program.
            Assert.True(File.Exists(Path.Combine(shadow, "Elsavel.Client.Agent.exe")));
        }

        static void type(Form form, string user, string password, string phoneExt)
        {
            field<Control>(form, "txtSignInUserName").Text = user;
            field<Control>(form, "txtSignInPassword").Text = password;
            field<Control>(form, "txtSignInPhoneExt").Text = phoneExt;
        }

        [Fact]
        public void SysadminSignsInAfterCtrlS()
        {
            using (var login = showSignInWindow())
            {
                type(login, "carol", "carol123", "2003");
                // Ctrl+S is sent straight to OnKeyDown and switches the window to a sysadmin
                // sign-in before the button is pressed; without it carol would open an ordinary
                // session.
                typeof(Control).GetMethod("OnKeyDown", Private).Invoke(login, new object[] { new KeyEventArgs(Keys.Control | Keys.S) });
                field<Button>(login, "btnSignIn").PerformClick();
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }
            Assert.Single(serverLog("SOAP OpenSysAdminSession(\"vm\", \"CSI\", \"demo\", \"carol\""));
            Assert.True(_server.Operations.Sessions.Values.Single().IsSysAdmin);
        }

        [Fact]
        public void ServerStatusReportsBothServices()
        {
            string status = null;
            using (var login = showSignInWindow())
            {
                whenMessageBox(t => status = t);
                field<ToolStripItem>(login, "lnkServerStatus").PerformClick();
            }
            Assert.Equal("Agent service: Excellent" + Environment.NewLine + "Notification service: Excellent", status);
        }

        [Fact]
        public void ConnectionSettingsChangeTheAccount()
        {
            using (var login = showSignInWindow())
            {
                whenShown(f => f.GetType().Name == "ConnectionSettingsForm", f =>
                {
                    field<Control>(f, "txtAccountId").Text = "acme";
                    f.DialogResult = DialogResult.OK;
                });
                field<ToolStripItem>(login, "lnkConnectionSettings").PerformClick();
            }
            Assert.Equal("acme", Globals.SettingsManager.AccountId);
            Assert.Contains("<AccountId>acme</AccountId>", File.ReadAllText(Path.Combine(Globals.SettingsManager.UserSettingsFolder, "settings.xml")));
            // The sign-in window reloads the new account's branding.
            Assert.Single(serverLog("SOAP GetBrandingOptions(\"acme\")"));
        }

        [Fact]
        public void ExtensionInUseIsTakenOver()
        {
            // alice takes extension 2002 first, so bob's sign-in finds it in use.
            string alice = _supervisor.OpenSession("test", "CSI", "demo", "alice", "alice123", "2002", false, false, "14.7").SessionInfo.SessionId;
            string prompt = null;
            // Answering Yes to the in-use prompt takes the extension over.
            whenMessageBox(t => prompt = t, DialogResult.Yes);
            signIn();

            Assert.Equal(string.Format(Globals.ResourceManager.GetString("FmtPhoneExtBeingUsed"), "2002"), prompt);
            // The takeover ends alice's session on the server.
            Assert.Null(_server.Operations.Find(alice));
            Assert.Equal("bob", _server.Operations.Sessions.Values.Single().Username);
        }

        [Fact]
        public void SsoSignInOpensTheIdentityProvidersPageAndUsesItsToken()
        {
            SSOForm sso = null;
            using (var login = showSignInWindow())
            {
                // User name and password stay empty: with SSO the identity comes from the
                // provider's token.
                type(login, string.Empty, string.Empty, "2002");
                // No browser engine runs under Mono: the token the provider's page would hold is handed over.
                whenShown<SSOForm>(f =>
                {
                    sso = f;
                    typeof(SSOForm).GetProperty("Token").SetValue(f, "bob");
                    f.DialogResult = DialogResult.OK;
                });
                field<Button>(login, "btnSignInWithAzureAD").PerformClick();
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }
            Assert.IsType<WebBrowserBasedSSOForm>(sso);
            // The test's config names no ssoLoginUrl: the program's default address of the account's portal.
            Assert.Equal(new Uri(Constants.DefaultSSOLoginUrl.Replace("$ACCTID$", "demo").Replace("$IDP$", "3")), sso.LoginUri);
            Assert.Single(serverLog("SOAP OpenSSOClientSession("));
            Assert.Equal("bob", Globals.AgentWebServiceStub.CurrentSession.Username);
        }

        [Fact]
        public void OptionsAreSavedKeptAfterRestartAndApplied()
        {
            // The main window opens where and as large as the last run left it.
            Globals.SettingsManager.MainWindowLocation = new System.Drawing.Point(120, 90);
            Globals.SettingsManager.MainWindowSize = new System.Drawing.Size(500, 540);
            Form main = openMainWindow();
            Assert.Equal(new System.Drawing.Rectangle(120, 90, 500, 540), main.Bounds);
            whenShown<OptionsForm>(f =>
            {
                field<ImCheckBox>(f, "btnAlwaysOnTop").Checked = true;
                var pages = field<ListBox>(f, "lbOptions");
                // What the font and colour dialogs leave behind.
                pages.SelectedIndex = 1;
                f.Font = new System.Drawing.Font("DejaVu Serif", 12);
                // The font dialog is not run, so the flag it would set is raised by hand; without
                // it the new font is not saved.
                f.GetType().GetField("fontChanged", Private).SetValue(f, true);
                field<ImLabel>(f, "lblPoorQueue").ForeColor = System.Drawing.Color.Purple;
                pages.SelectedIndex = 5;
                field<Control>(f, "txtBusyReason").Text = "Filing";
                field<ImButton>(f, "btnBusyReasonAdd").PerformClick();
                pages.SelectedIndex = 3;
                field<Control>(f, "txtSpeedDialCurrent").Text = "5550199";
                field<ImButton>(f, "btnAddSpeedDialNumber").PerformClick();
                pages.SelectedIndex = 4;
                field<ImRadioButton>(f, "crmWinRadioButton").PerformClick();
                field<Control>(f, "crmCommandTextBox").Text = "touch %ANI%";
                // Accepting through the dialog panel's own button runs the form's save path.
                field<DialogPanel>(f, "dialogPanel1").AcceptButton.PerformClick();
            });
            click(main, "mnuSessionPreferences");

            // Applied: on top, the font, and the agent's own busy reason in the status menu.
            Assert.True(main.TopMost);
            Assert.Equal("DejaVu Serif", main.Font.FontFamily.Name);
            var busyOther = field<ToolStripMenuItem>(main, "mnuInCallStatusBusyOther");
            Assert.Contains(busyOther.DropDownItems.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()), i => i.Text == "Filing");

            // Kept: a restart loads them from the settings file.
            var restarted = new SettingsManager();
            restarted.Load();
            Assert.True(restarted.AlwaysOnTop);
            Assert.Equal(new[] { "Filing" }, restarted.LocalBusyReasons);
            Assert.Equal(new[] { "5550199" }, restarted.PreloadedForwardingNumbers);
            Assert.Equal("winBased", restarted.CrmType);
            Assert.Equal("touch %ANI%", restarted.CrmShell);
            Assert.Equal(12f, restarted.FontSize);
            Assert.Equal(System.Drawing.Color.Purple.ToArgb(), restarted.PoorQueueColor.ToArgb());
        }

        [Fact]
        public void HotKeysRunEachCommand()
        {
            Form main = openMainWindow();
            // The status is read from bob's row on the server, not from the window.
            int status() => (int)bobsRow().Single()["InCallStatusId"];
            string opened = null;
            void press(char key, Func<Form, bool> window = null)
            {
                // Cleared each time, so a key that opens nothing leaves it null.
                opened = null;
                if (window != null)
                    whenShown(window, f => { opened = f.GetType().Name; f.DialogResult = DialogResult.Cancel; });
                // Below OnKeyDown's check that the window is active: with no window manager on Xvfb, Form.ActiveForm stays null.
                typeof(MainForm).GetMethod("handleKeyDownEventWhileSignedIn", Private).Invoke(main, new object[] { new KeyEventArgs(Keys.Control | (Keys)key) });
                pump(TimeSpan.FromSeconds(1));
            }

            press('1');
            Assert.Equal((int)CallTransferStatus.Available, status());
            press('2');
            Assert.Equal((int)CallTransferStatus.BusyOnBreak, status());
            press('4', f => f is PhoneBookForm);
            Assert.Equal(nameof(PhoneBookForm), opened);
            press('6', f => f is DialoutForm);
            Assert.Equal(nameof(DialoutForm), opened);
            press('7', f => f is SelectUsersForm);
            Assert.Equal(nameof(SelectUsersForm), opened);

            // On a call: transfer and classification.
            press('1');
            _server.Commands.Execute("call @bob 5551234 1");
            pump(TimeSpan.FromSeconds(3));
            press('5', f => f is ForwardCallForm);
            Assert.Equal(nameof(ForwardCallForm), opened);
            press('3', f => f is ItemDispositionForm);
            Assert.Equal(nameof(ItemDispositionForm), opened);
        }
    }
}
