/*
 * Hosts a WebView2 single sign-on dialog that starts on a blank page, moves on to the login or
 * logout address, and closes with OK once a page yields a token. The constructor wires the
 * navigation events. The completion handler reads CurrentLoginState and queues the next navigation
 * with BeginInvoke, so it runs after the current event returns. A WinForms timer is restarted on
 * every navigation start and stopped on completion. If it fires first, the form falls back to the
 * login page or reveals the browser.
 */
namespace Elsavel.Client.Agent
{
    using Microsoft.Web.WebView2.Core;
    using Microsoft.Web.WebView2.WinForms;
    using System;
    using System.Windows.Forms;
    using Elsavel.Common;

    public partial class WebViewBasedSSOForm : SSOForm
    {
        #region Constructors

        public WebViewBasedSSOForm(string userDataFolder) : base(userDataFolder)
        {
            InitializeComponent();

            NavigateToBlankPageInvoker = new MethodInvoker(navigateToBlankPage);
            NavigateToLoginUriInvoker = new MethodInvoker(navigateToLoginUri);
            NavigateToLogoutUriInvoker = new MethodInvoker(navigateToLogoutUri);

            tmrBrowseTimeout.Enabled = false;

            // With no folder the control uses its default environment; otherwise the creation
            // properties point it at the folder held by the base class.
            if (string.IsNullOrEmpty(userDataFolder))
            {
                browserControl.EnsureCoreWebView2Async(null);
            }
            else
            {
                // A missing runtime throws here, as the caller expects. The control builds the environment
                // in this user data folder when EnsureCoreWebView2Async runs; blocking here on
                // CoreWebView2Environment.CreateAsync would hang the UI thread that completes it.
                CoreWebView2Environment.GetAvailableBrowserVersionString(string.Empty);
                browserControl.CreationProperties = new CoreWebView2CreationProperties { UserDataFolder = UserDataFolder };
                browserControl.EnsureCoreWebView2Async(null);
            }

            // Registered before the handler below, so on each completion these settings are
            // applied first.
            browserControl.NavigationCompleted += (sender, e) =>
            {
                // default context menu disabled
                browserControl.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
                // dev tools disabled
                browserControl.CoreWebView2.Settings.AreDevToolsEnabled = false;
                // status bar (url) disabled
                browserControl.CoreWebView2.Settings.IsStatusBarEnabled = false;
            };

            browserControl.NavigationStarting += (sender, e) =>
            {
                this.Cursor = Cursors.WaitCursor;
                tmrBrowseTimeout.Enabled = false;
                // Toggling off then on restarts the countdown from the full interval rather than
                // continuing an earlier one.
                tmrBrowseTimeout.Enabled = true;
            };

            browserControl.NavigationCompleted += async (sender, e) =>
            {
                this.Cursor = Cursors.Default;
                tmrBrowseTimeout.Enabled = false;

                string url = browserControl.CoreWebView2.Source;
                Uri currentUri = new Uri(url);

                // The logout check comes first. While logging out, any page other than the logout
                // address sends the form back to the blank page.
                if ((CurrentLoginState == LoginState.LogingOut)
                    &&
                    Uri.Compare(currentUri, LogOutUri, UriComponents.AbsoluteUri, UriFormat.UriEscaped, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    // Log-off not completed yet: ( Html received is different to the LogOffUrl -> relogoff )
                    BeginInvoke(NavigateToBlankPageInvoker);
                    return;
                }

                // Reaching the blank page always leads on to login, compared case-insensitively.
                if (string.Compare(url, BlankPageUrl, true) == 0)
                {
                    BeginInvoke(NavigateToLoginUriInvoker);
                    return;
                }

                if (!e.IsSuccess)
                {
                    Logging.LogEvent("Error navigating to: " + url + ". Error: " + e.WebErrorStatus.ToString());
                    return;
                }

                // Only a page whose final path segment matches the target segment is read for a
                // token; any other successful page waits for further navigation.
                if (string.Compare(GetLastSegmentFromUri(currentUri), TargetLoginTokenSegment, true) != 0)
                    return;

                String jsOutput = await browserControl.CoreWebView2.ExecuteScriptAsync("document.getElementById('token').innerText");
                // Null or blank script output, such as when no element has that id, leaves the
                // dialog open.
                if (string.IsNullOrWhiteSpace(jsOutput)) return;
                // The value returned by ExecuteScriptAsync is a JSON-encoded string,
                // and so it will contain quotes and encoded control characters if it returns a JavaScript string.
                if (jsOutput.StartsWith("\"") && jsOutput.EndsWith("\""))
                {
                    // For example, output "abc1" with its quotes has length 6, and Substring(1, 4)
                    // yields abc1; escape sequences inside stay as returned.
                    Token = jsOutput.Substring(1, jsOutput.Length - 2);
                }
                else
                {
                    Token = jsOutput;
                }

                // Setting DialogResult on a modally shown form closes it, handing Token back to
                // the caller.
                this.DialogResult = DialogResult.OK;
            };

            // The browser stays hidden until navigateToLoginUri shows the login page.
            browserControl.Visible = false;
            browserControl.Source = new Uri(BlankPageUrl, UriKind.Absolute);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The value is in milliseconds and is applied directly to the timer.
        /// </summary>
        public override int BrowseMillisecsTimeout { get { return tmrBrowseTimeout.Interval; } set { tmrBrowseTimeout.Interval = value; } }

        #endregion Properties

        #region Methods

        private void navigateToBlankPage()
        {
            tmrBrowseTimeout.Enabled = false;
            CurrentLoginState = LoginState.Unknown;
            // Invalidate plus Update repaints the form at once, before the new navigation begins.
            this.Invalidate();
            this.Update();
            browserControl.Source = new Uri(BlankPageUrl);
            tmrBrowseTimeout.Enabled = true;
        }

        private void navigateToLogoutUri()
        {
            tmrBrowseTimeout.Enabled = false;
            CurrentLoginState = LoginState.LogingOut;
            // Hidden so the logout pages are not shown to the user.
            browserControl.Visible = false;
            this.Invalidate();
            this.Update();
            browserControl.Source = LogOutUri;
            tmrBrowseTimeout.Enabled = true;
        }

        private void navigateToLoginUri()
        {
            tmrBrowseTimeout.Enabled = false;
            CurrentLoginState = LoginState.LogingIn;
            browserControl.Visible = true;
            this.Invalidate();
            this.Update();
            browserControl.Source = LoginUri;
            tmrBrowseTimeout.Enabled = true;
        }

        private void tmrBrowseTimeout_Tick(object sender, EventArgs e)
        {
            tmrBrowseTimeout.Enabled = false;
            Logging.LogWarning("Too long waiting for page transition");
            // When not logging in, a timeout restarts the login flow. When already logging in, it
            // only makes the browser visible so the slow page can be seen.
            if (CurrentLoginState != LoginState.LogingIn)
            {
                navigateToLoginUri();
                return;
            }
            browserControl.Visible = true;
        }

        #endregion Methods
    }
}
