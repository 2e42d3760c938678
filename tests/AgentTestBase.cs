using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Elsavel.Client.Agent;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.Forms;
using Elsavel.Stubs.VccServer;
using Xunit;

// WinForms under Mono runs one UI at a time: the tests that open windows must not overlap.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Elsavel.Tests
{
    /// <summary>
    /// The program itself against the stand-in server: set up by the program's own start
    /// (Globals.Initialize), the sign-in window's own sign-in, then the main window.
    /// </summary>
    [Collection("Agent")]
    public abstract class AgentTestBase : IDisposable
    {
        /// <summary>
        /// The log given here is discarded; the constructor later points the parts' own _log fields
        /// at _serverLog instead.
        /// </summary>
        protected readonly VccServer _server = new VccServer(null, line => { });
        protected readonly VCCAgent _supervisor;
        /// <summary>
        /// A fresh folder per test, so no test sees another's saved settings; Dispose deletes it.
        /// </summary>
        protected readonly string _config = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "elsavel-test-" + Guid.NewGuid());
        /// <summary>
        /// Read at construction so Dispose can put it back; null there removes the variable again.
        /// </summary>
        readonly string _oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        protected AgentTestBase()
        {
            // The ports of the test's App.config, which the agent's service discovery reads.
            _server.Start(57180, 57100);
            // Must name the SOAP port started just above (57180), or the agent reaches nothing.
            Elsavel.Client.Agent.Properties.Settings.Default["Elsavel_Client_Agent_AgentWebService_VCCAgent"] = "http://127.0.0.1:57180/VCCAgent.asmx";
            _supervisor = new VCCAgent();
            // Under Mono the stand-in's SOAP server and client swap in System.Web's configuration system, which
            // does not read the test's App.config: the agent's reads are pointed back at it.
            var configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            var system = Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true);
            system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(system, ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None));
            configSystem.SetValue(null, system);

            // The agent's settings file goes to a folder of the test, away from the user's saved ones
            // (ApplicationData follows XDG_CONFIG_HOME under Mono).
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _config);
            // bob's unattended switches; a test that needs others calls Initialize again.
            Globals.Initialize(CommandLine);

            // The stand-in's lines (one per request and event), to read what reached it.
            Action<string> log = line => { lock (_serverLog) _serverLog.Add(line); };
            // _soap is only created in Start, so this must stay after _server.Start. Lines logged
            // before this point are not collected.
            foreach (object part in new[] { _server.Operations, _server.Events, typeof(VccServer).GetField("_soap", Private).GetValue(_server) })
                part.GetType().GetField("_log", Private).SetValue(part, log);
        }

        /// <summary>The program's start as the tests make it: bob's unattended sign-in.</summary>
        protected static readonly string[] CommandLine = { "/clientId:demo", "/user:bob", "/pwd:bob123", "/phoneExt:2002" };

        readonly System.Collections.Generic.List<string> _serverLog = new System.Collections.Generic.List<string>();

        /// <summary>
        /// A copy of the matching lines, made under the lock, so later writes don't change what a
        /// test reads.
        /// </summary>
        protected string[] serverLog(string part)
        {
            lock (_serverLog)
                return _serverLog.Where(l => l.Contains(part)).ToArray();
        }

        readonly string _path = Environment.GetEnvironmentVariable("PATH");
        /// <summary>
        /// GetTempFileName creates the file at once, so Dispose deletes it even when useNetsh was
        /// never called.
        /// </summary>
        readonly string _urlacl = System.IO.Path.GetTempFileName();

        /// <summary>The netsh stand-in on the PATH, registering URLs (the call-control API's, the local CRM's) in a file of this test.</summary>
        protected string useNetsh()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the base folder until one holds stubs/netsh. Past the root,
            // GetDirectoryName gives null and Path.Combine throws.
            while (!System.IO.Directory.Exists(System.IO.Path.Combine(dir, "stubs", "netsh")))
                dir = System.IO.Path.GetDirectoryName(dir);
            // Put first so it is found before any netsh already on the PATH.
            Environment.SetEnvironmentVariable("PATH", System.IO.Path.Combine(dir, "stubs", "netsh") + System.IO.Path.PathSeparator + _path);
            Environment.SetEnvironmentVariable("NETSH_URLACL_FILE", _urlacl);
            return _urlacl;
        }

        /// <summary>
        /// The agent's last calls must reach the server, so the server stops only after the
        /// sign-out and CloseSession.
        /// </summary>
        public virtual void Dispose()
        {
            // The main window signs out as at the program's exit, which frees its local ports.
            if (Globals.MainWindow != null && Globals.IsUserSignedIn())
                typeof(MainForm).GetMethod("signOut", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Globals.MainWindow, new object[] { false });
            Globals.MainWindow?.Dispose();
            Globals.MainWindow = null;
            // A test that only signed in has no main window, so the session is closed directly.
            if (Globals.IsUserSignedIn())
                Globals.AgentWebServiceStub.CloseSession();
            _supervisor.Dispose();
            _server.Stop();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldConfig);
            // These are static and would carry into the next test.
            Globals.NoSplash = Globals.NoDiscovering = Globals.NoProbing = false;
            Environment.SetEnvironmentVariable("PATH", _path);
            Environment.SetEnvironmentVariable("NETSH_URLACL_FILE", null);
            System.IO.File.Delete(_urlacl);
            if (System.IO.Directory.Exists(_config))
                System.IO.Directory.Delete(_config, true);
        }

        protected System.Data.DataRow[] bobsRow()
        {
            // carol gets a session of her own, so bob's session, which the agent holds, is left
            // untouched. It is closed in finally even when the read throws.
            string sid = _supervisor.OpenSession("test", "CSI", "demo", "carol", "carol123", "2003", true, false, "14.7").SessionInfo.SessionId;
            try
            {
                // An empty array when no row matches, which Assert.Single then rejects.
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
            // With credentials on the command line, the sign-in is over by the time Show returns.
            Assert.True(Globals.IsUserSignedIn());
        }

        /// <summary>The sign-in window as the program shows it without credentials on its command line.</summary>
        protected static LoginView showSignInWindow()
        {
            // Without credentials, the window asks for them instead of signing in.
            Globals.LogonUserName = Globals.LogonPassword = Globals.LogonPhoneExt = null;
            var login = new LoginView();
            login.Show();
            // Waits up to 50 × 0.2 s = 10 s. The window is returned even if the panel never shows,
            // so callers assert on it, and they also dispose it.
            for (int i = 0; i < 50 && !field<Panel>(login, "pnlCredentials").Visible; i++)
                pump(TimeSpan.FromSeconds(0.2));
            return login;
        }

        /// <summary>Opens the main window after the sign-in, as RunMainWindow does.</summary>
        protected Form openMainWindow()
        {
            signIn();
            Globals.MainWindow = new MainForm();
            Globals.MainWindow.Show();
            pump(TimeSpan.FromSeconds(2));
            // The main window opens its event channel in the background: the first run in a process takes longer.
            for (int i = 0; i < 100 && !_server.Events.IsBound(Globals.AgentWebServiceStub.GetCurrentSessionId()); i++)
                pump(TimeSpan.FromMilliseconds(100));
            return Globals.MainWindow;
        }

        protected const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Single throws when bob has no session, or more than one.
        /// </summary>
        protected Session bob => _server.Operations.Sessions.Values.Single(s => s.Username == "bob");

        protected Call lastCall
        {
            // Last throws when no call has been made yet.
            get { lock (_server.Operations) return _server.Operations.Calls.Last(); }
        }

        protected System.Data.DataRow stored(string table, string filter)
        {
            lock (_server.Operations) return _server.Operations.Row(table, filter);
        }

        protected static T field<T>(object o, string name) => (T)o.GetType().GetField(name, Private).GetValue(o);

        protected static void click(object o, string item) => field<ToolStripItem>(o, item).PerformClick();

        protected static void press(object o, string button) => field<Button>(o, button).PerformClick();

        protected static void accept(Form f) => field<Elsavel.Client.Common.UserControls.IM.DialogPanel>(f, "dialogPanel").AcceptButton.PerformClick();

        protected static void cancel(Form f) => field<Elsavel.Client.Common.UserControls.IM.DialogPanel>(f, "dialogPanel").CancelButton.PerformClick();

        /// <summary>Picks the item by the text the combo shows.</summary>
        protected static void pick(ComboBox combo, string text) => combo.SelectedIndex = combo.Items.Cast<object>().ToList().FindIndex(i => combo.GetItemText(i) == text);

        protected static void until(Func<bool> done, int seconds = 10)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            // Pumps messages while waiting, since the UI runs on this same thread.
            while (!done())
            {
                Assert.True(DateTime.UtcNow < end, "timed out");
                pump(TimeSpan.FromMilliseconds(100));
            }
        }

        /// <summary>Acts on the window once it shows, modal ones included (a UI timer runs in the dialog's loop).</summary>
        protected static void whenShown(Func<Form, bool> which, Action<Form> act)
        {
            // A WinForms timer ticks on the UI thread, inside a modal dialog's loop too. It is
            // disposed before act, so act runs only once. If no such form ever shows, it keeps
            // ticking.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && which(f));
                if (form == null)
                    return;
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        protected static void whenShown<T>(Action<T> act) where T : Form => whenShown(f => f is T, f => act((T)f));

        /// <summary>Answers the next message box, handing its text on.</summary>
        protected static void whenMessageBox(Action<string> read, DialogResult answer = DialogResult.OK) => whenShown(f => f.GetType().Name == "MessageBoxForm", f =>
        {
            read((string)f.GetType().GetField("msgbox_text", Private).GetValue(f));
            // Setting DialogResult closes the modal box with that answer.
            f.DialogResult = answer;
        });

        protected static T shown<T>() where T : Form
        {
            T form = null;
            until(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)) != null);
            return form;
        }

        /// <summary>Opens the main window and sets bob available from its toolbar.</summary>
        protected Form available()
        {
            Form main = openMainWindow();
            click(main, "btnInCallStatusAvailable");
            until(() => bob.Status == CallTransferStatus.Available);
            return main;
        }

        protected static void pump(TimeSpan time)
        {
            // Takes at least one DoEvents for any positive time.
            DateTime until = DateTime.UtcNow + time;
            while (DateTime.UtcNow < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
