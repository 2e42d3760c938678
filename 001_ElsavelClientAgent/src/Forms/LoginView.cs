/*
 * Drives the agent sign-in window. On first load it shows a splash, discovers and probes HTTP and
 * TCP service providers on a background task, and swaps to the credentials panel once the stub has
 * at least one web service endpoint. Branding options and the account's identity providers come
 * from Globals.AgentWebServiceStub and decide the colours, the logo and which sign-in buttons
 * appear; a lone external IdP is folded into the main button through UnifiedSigninIdp. Sign-in
 * goes through AuthManager with the shared authContext, either with typed credentials or with an
 * external IdP whose token is fetched in a modal SSOForm through the TryGetToken callback.
 * Background work hands UI changes back with BeginInvoke, and most steps log and swallow their own
 * exceptions so one failed step leaves the form usable. A successful sign-in sets DialogResult to
 * OK; closing the window any other way exits the application.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

using Microsoft.Win32;

using Elsavel.Client.Agent.Managers;
using Elsavel.Client.Extensions;
using Elsavel.Client.Common;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Common;

namespace Elsavel.Client.Agent.Forms
{
    /// <summary>
    /// The IdP buttons, the credentials panel and the splash panel all live on this one form and
    /// are switched by visibility; only connection settings and SSO open separate modal windows.
    /// </summary>
    public class LoginView : LocalizableForm
    {
        #region static data

        protected const string BetaReleaseMark = "";

        /// <summary>
        /// Ids compared against the list from GetIdentityProvidersForSSO and stored in
        /// UnifiedSigninIdp; the designer gives each IdP button the same number as its Tag text,
        /// for example btnSignInWithAzureAD has Tag "3".
        /// </summary>
        private const int IdPIdNativeAccount = 1;
        private const int IdPIdSalesforce = 2;
        private const int IdPIdAzureAD = 3;
        private const int IdPIdBradevex = 4;
        private const int IdPIdOneLogin = 5;
        private const int IdPIdOkta = 6;
        #endregion

        #region instance data

        /// <summary>
        /// Created once in the constructor and passed to every AuthManager sign-in call, so all
        /// sign-in paths share the same owner form and dialog callback.
        /// </summary>
        private readonly IAuthContext authContext;
        /// <summary>
        /// False until the first Load finishes; later Load events only reapply branding instead of
        /// repeating discovery and the command-line sign-in.
        /// </summary>
        bool _isLoaded;

        #endregion

        #region constructors

        /// <summary>
        /// InitializeComponent must run first because every later step touches the designer
        /// controls; the auth context is then bound to this form, and the native account IdP is the
        /// default until InitializeIdpSignIn reads the account's providers.
        /// </summary>
        internal LoginView()
        {
            InitializeComponent();

            authContext = InitializeAuthContext();

            UnifiedSigninIdp = IdPIdNativeAccount;

            // LoadConfiguredFontStyle checks for a null SettingsManager itself, so calling it this
            // early only skips the font when settings are not there yet; OnShown calls it again.
            LoadConfiguredFontStyle();
            SetFormIcon();
            AdjustControlStyle();
            ShowIcon = true;
            _isLoaded = false;
        }
        #endregion

        #region properties

        /// <summary>
        /// Which IdP the main btnSignIn uses. InitializeIdpSignIn resets it to IdPIdNativeAccount
        /// and switches it to an external IdP only when that IdP is the sole entry; BtnSignInClick
        /// dispatches on it.
        /// </summary>
        protected int UnifiedSigninIdp { get; private set; }

        #endregion

        #region LocalizableForm overrides

        protected override void ApplyLocalizationSettings()
        {
            lblVersion.Text = string.Format(Globals.ResourceManager.GetString("lblVersion"),
                "14.7.17.25229" + BetaReleaseMark);
            txtSignInUserName.Watermark = Globals.ResourceManager.GetClearString("lblSignInUserName");
            txtSignInPassword.Watermark = Globals.ResourceManager.GetClearString("lblSignInPassword");
            txtSignInPhoneExt.Watermark = Globals.ResourceManager.GetClearString("lblSignInPhoneExt");
            lnkForgotPassword.Text = Globals.ResourceManager.GetString("lnkForgotPassword");
            // lnkForgotPassword is AutoSize, so its Width already reflects the localized text set
            // on the line above, and the new X right-aligns it with the user name box. With the
            // designer values, X 44 plus width 274 gives a right edge of 318, so a link 110 pixels
            // wide starts at 208.
            lnkForgotPassword.Location = new Point
                ((int)(txtSignInUserName.Location.X + txtSignInUserName.Width - (lnkForgotPassword.Width)),
                (lnkForgotPassword.Location.Y));
            lnkServerStatus.Text = Globals.ResourceManager.GetString("lnkServerStatus");
            lnkConnectionSettings.Text = Globals.ResourceManager.GetString("lnkConnectionSettings");
            btnSignIn.Text = Globals.ResourceManager.GetString("btnSignIn");

            btnSignInWithSalesforce.Text = Globals.ResourceManager.GetString("btnSignInWithSalesforce");
            btnSignInWithAzureAD.Text = Globals.ResourceManager.GetString("btnSignInWithAzureAD");
            // The button starts with the generic sign-in text.
            // ApplyBrandingStyleToBradevexSignInButton switches it to the Bradevex text only
            // for the Direct branding platform.
            btnSignInWithBradevex.Text = Globals.ResourceManager.GetString("btnSignIn");
            btnSignInWithOneLogin.Text = Globals.ResourceManager.GetString("btnSignInWithOneLogin");
            btnSignInWithOkta.Text = Globals.ResourceManager.GetString("btnSignInWithOkta");
        }

        /// <summary>
        /// Shown fires after Load, so the branding set here is provisional; ApplyBrandingOptions
        /// overwrites it once the server's branding options have been loaded.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            LoadConfiguredFontStyle();

            base.OnShown(e);

            configureDistributorLabel();
            //the initial values of Globals.SettingsManager.DistributorPlatform is DistributorPlatform.Unspecified,
            if (Globals.SettingsManager.DistributorPlatform == Branding.DistributorPlatform.Unspecified)
            {
                //assume it was not discovered yet and configure with the preferred platform from
                //application configuration for the purpose just in case that discovery fails
                Globals.SettingsManager.DistributorPlatform =
                    Branding.DistributorPlatformExtensions.FromString(
                        Globals.EnvironmentSettings.PreferredDistributorPlatform);
                // The distributor value tested here forces BrandingPlatform.Direct; any other
                // distributor takes the preferred branding platform from the environment settings.
                if (Globals.SettingsManager.DistributorPlatform == Branding.DistributorPlatform.NEC)
                    Globals.SettingsManager.BrandingPlatform = Branding.BrandingPlatform.Direct;
                else
                    Globals.SettingsManager.BrandingPlatform =
                        Branding.BrandingPlatformExtensions.FromString(
                            Globals.EnvironmentSettings.PreferredBrandingPlatform);
            }
            // The title, the btnSignInWithBradevex text and the back colour all follow the
            // platforms settled above, so these calls must come after that fallback.
            SetFormTitle();
            ApplyBrandingStyleToBradevexSignInButton(Globals.SettingsManager.BrandingPlatform);
            //preset the login form backcolor before the discovery completes
            this.BackColor =
                Branding.BrandingPlatformData.GetLoginFormBackColor(Globals.SettingsManager.DistributorPlatform,
                Globals.SettingsManager.BrandingPlatform);
            // Shows the logo stored from an earlier run before any branding options are fetched;
            // an empty stored URL clears the logo.
            TrySetLogoImageFromUrl(Globals.SettingsManager.LogoUrl);
        }

        /// <summary>
        /// KeyPreview is on in the designer, so keys reach this override before the focused control
        /// handles them.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Keys are ignored while the splash is up, so Enter cannot start a sign-in before the
            // credentials panel has replaced it.
            if (!Visible || pnlSplash.Visible)
                return;

            // A failing hot key is only logged, with the current session id in front, and the form
            // stays open.
            try
            {
                HandleKeyDownEventWhileNotSignedIn(e);
            }
            catch (Exception ex)
            {
                Logging.LogEvent(Globals.AgentWebServiceStub.GetCurrentSessionId() + " Error handling hot key", ex);
            }
        }

        /// <summary>
        /// Closing the window without an OK result ends the whole application; after a successful
        /// sign-in DialogResult is OK and the close passes straight to the base class.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && DialogResult != DialogResult.OK) // Mono reports a close by DialogResult as UserClosing
            {
                Application.Exit();
            }

            base.OnFormClosing(e);
        }
        #endregion

        #region events

        /// <summary>
        /// First Load runs the optional command-line sign-in and then the splash with background
        /// discovery; any later Load only reapplies branding from the BrandingOptions already
        /// loaded.
        /// </summary>
        private void LoginViewLoad(object sender, EventArgs e)
        {
            if (_isLoaded)
            {
                ApplyBrandingOptions();
                return;
            }

            // The command-line path needs all four logon values to be non-empty. Discovery runs
            // synchronously here, unlike in SwitchToSplashView, so the endpoints it sets exist
            // before the sign-in call.
            if (!string.IsNullOrEmpty(Globals.LogonClientId)
                && !string.IsNullOrEmpty(Globals.LogonUserName)
                && !string.IsNullOrEmpty(Globals.LogonPassword)
                && !string.IsNullOrEmpty(Globals.LogonPhoneExt))
            {
                DiscoverServiceProviders();

                // The finally block puts the default cursor back even when the command-line
                // sign-in throws.
                Cursor = Cursors.WaitCursor;

                try
                {
                    AuthManager.Instance.SignInWithCommandLineCredentials(authContext);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }

            // True after a successful command-line sign-in; DialogResult OK lets the form close
            // later without OnFormClosing exiting the application.
            if (Globals.IsUserSignedIn())
            {
                DialogResult = DialogResult.OK;
                Hide();
            }

            //show informational splash
            SwitchToSplashView();

            _isLoaded = true;

        }

        #endregion
        #region ISigninUI
        /// <summary>
        /// Null until LoadBrandingOptions succeeds. ApplyBrandingOptions reads the keys SmallLogo,
        /// PlatformId and DistPlatformId and skips any that are missing.
        /// </summary>
        protected IDictionary<string, string> BrandingOptions { get; private set; }

        /// <summary>
        /// Null until LoadIdentityProviders succeeds; InitializeIdpSignIn treats null and an empty
        /// list alike and offers only the native account fields.
        /// </summary>
        protected List<int> SupportedIdentityProviders { get; private set; }
        #endregion

        #region Authentication methods
        /// <summary>
        /// InternalShowDialog is handed to AuthManager as the way to open dialogs, so they get this
        /// form's TopMost setting.
        /// </summary>
        private IAuthContext InitializeAuthContext()
        {
            return AuthManager.CreateAuthContext(this, InternalShowDialog);
        }
        #endregion
        #region UI utilities
        private void AdjustControlStyle()
        {
            AdjustToolbarFlatStyle(tsSignInAdvanced, StyleFlags.None);
        }

        /// <summary>
        /// Applies the configured font only when AutoSizeEnabled is set; any exception while
        /// reading the settings is swallowed and the form keeps its designer font.
        /// </summary>
        private void LoadConfiguredFontStyle()
        {
            try
            {
                if (Globals.SettingsManager != null && Globals.SettingsManager.AutoSizeEnabled)
                {
                    SetFont(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
                }
            }
            catch
            {
            }
        }

        private void SetFont(string fontName, float fontSize)
        {
        }
        #endregion

        #region sign in
        /// <summary>
        /// Handler for the main button and for Enter. Sysadmin mode always uses the typed
        /// credentials; otherwise UnifiedSigninIdp picks the path, and any value not listed,
        /// including IdPIdNativeAccount, falls through to the native sign-in.
        /// </summary>
        private void BtnSignInClick(object sender, EventArgs e)
        {
            try
            {
                if (IsOpenAsSysadmin())
                {
                    BtnSignInWithElsavelClick(sender, e);
                    return;
                }
                if (UnifiedSigninIdp == IdPIdSalesforce)
                {
                    BtnSignInWithSalesforceClick(sender, e);
                    return;
                }
                else if (UnifiedSigninIdp == IdPIdAzureAD)
                {
                    BtnSignInWithAzureAdClick(sender, e);
                    return;
                }
                else if (UnifiedSigninIdp == IdPIdBradevex)
                {
                    BtnSignInWithBradevexClick(sender, e);
                    return;
                }
                else if (UnifiedSigninIdp == IdPIdOneLogin)
                {
                    BtnSignInWithIdPOneLoginClick(sender, e);
                    return;
                }
                else if (UnifiedSigninIdp == IdPIdOkta)
                {
                    BtnSignInWithIdPOktaClick(sender, e);
                    return;
                }
                else
                {
                    //native account sign in, no explicit IdP id needed
                    BtnSignInWithElsavelClick(sender, e);
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Could not sign user in", ex);
            }
        }

        /// <summary>
        /// Native sign-in. The checks run in the order account id, user name, phone extension,
        /// password; the first that fails shows its message, focuses its field and stops, so one
        /// click shows at most one message.
        /// </summary>
        private void BtnSignInWithElsavelClick(object sender, EventArgs e)
        {
            try
            {
                string clientId;
                if (!TryGetSignInAccountId(out clientId))
                    return;

                string username;
                if (!TryGetSignInUsername(out username))
                    return;

                string phoneExt;
                if (!TryGetSignInPhoneExt(out phoneExt))
                    return;

                string password;
                if (!TryGetSignInPassword(out password))
                    return;

                //move focus out of textbox with no selection to kill auto scrolling into view while
                //displaying
                lblLogo.Focus();
                //invoke sign in routine
                AuthManager.Instance.SignInUsingCCAIdp(
                    authContext,
                    clientId, username, password, phoneExt, false, IsOpenAsSysadmin());

                // The sign-in call returns no result here, so the outcome is read back from
                // Globals.IsUserSignedIn. Setting DialogResult to OK ends a modal form and keeps
                // OnFormClosing from exiting the application.
                if (Globals.IsUserSignedIn())
                {
                    //close dialog, returning ok
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Could not sign user in", ex);
            }
        }

        /// <summary>
        /// The IdP button handlers differ only in the IdP id and the log text;
        /// SignInUsingExternalIdp does the checks and the sign-in, and any exception from it, such
        /// as no SSO browser being available, is logged here.
        /// </summary>
        private void BtnSignInWithAzureAdClick(object sender, EventArgs e)
        {
            try
            {
                SignInUsingExternalIdp(IdPIdAzureAD);
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Could not sign user in using Azure AD", ex);
            }
        }

        private void BtnSignInWithSalesforceClick(object sender, EventArgs e)
        {
            try
            {
                SignInUsingExternalIdp(IdPIdSalesforce);
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Could not sign user in using Salesforce", ex);
            }
        }

        private void BtnSignInWithBradevexClick(object sender, EventArgs e)
        {
            try
            {
                SignInUsingExternalIdp(IdPIdBradevex);
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Could not sign user in using Bradevex", ex);
            }
        }
        private void BtnSignInWithIdPOneLoginClick(object sender, EventArgs e)
        {
            try
            {
                SignInUsingExternalIdp(IdPIdOneLogin);

            }
            catch (Exception ex)
            {
                Logging.LogEvent("Could not sign user in using OneLogin", ex);
            }
        }
        private void BtnSignInWithIdPOktaClick(object sender, EventArgs e)
        {
            try
            {
                SignInUsingExternalIdp(IdPIdOkta);
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Could not sign user in using Okta", ex);
            }
        }
        /// <summary>
        /// Opens the account's password recovery page; nothing happens when no account id is
        /// configured.
        /// </summary>
        private void LnkForgotPasswordLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LaunchPasswordRecoveryProcess();
        }
        #endregion

        #region UI interaction (events, keys etc)

        /// <summary>
        /// Sysadmin mode is marked only by btnSignIn.Tag. The compare ignores case, which matters
        /// because the Ctrl+S handler stores "Sys" while this checks for "sys".
        /// </summary>
        private bool IsOpenAsSysadmin()
        {
            return string.Equals(btnSignIn.Tag?.ToString(), "sys", StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Enter acts as a click on the main button and is marked handled so the focused control
        /// does not also react to it; Ctrl+S toggles sysadmin mode.
        /// </summary>
        private void HandleKeyDownEventWhileNotSignedIn(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                BtnSignInClick(this, EventArgs.Empty);
                e.Handled = true;
            }
            else if (e.Control && (e.KeyCode.AsChar() == 'S' || e.KeyCode.AsChar() == 's'))
            {
                //toggle system administrator sgin in flag
                var wasItSetToOpenAsSysAdmin = btnSignIn.Tag == null;
                // The flag is read before InitializeIdpSignIn, which resets btnSignIn.Tag to null
                // and the IdP controls to the account's choice. So a null Tag before the key press
                // turns sysadmin mode on, and any other Tag turns it off and leaves that reset
                // state.
                InitializeIdpSignIn();
                if (wasItSetToOpenAsSysAdmin)
                {
                    // In sysadmin mode the user name and password fields show even when the
                    // account offers only external IdPs, and the forgot password link, which
                    // EnableElsavelSignIn has just shown, is hidden again.
                    EnableElsavelSignIn(true);
                    lnkForgotPassword.Visible = false;
                    btnSignIn.Text = Globals.ResourceManager.GetString("btnSignIn");
                    //Bradevex
                    btnSignIn.BackColor = IMColors.Coral;
                    btnSignIn.FlatAppearance.MouseOverBackColor = IMColors.HoverRed;
                    btnSignIn.FlatAppearance.MouseDownBackColor = IMColors.PressedRed;
                    btnSignIn.Tag = "Sys";
                }
                else
                {
                    //Bradevex
                    btnSignIn.BackColor = IMColors.Avocado;
                    btnSignIn.FlatAppearance.MouseOverBackColor = IMColors.Leaf;
                    btnSignIn.FlatAppearance.MouseDownBackColor = IMColors.MossyGreen;
                    btnSignIn.Tag = null;
                }
            }
        }

        /// <summary>
        /// Shows the loading view and starts discovery as a task; the switch to the credentials
        /// view happens only in the continuation, once an HTTP endpoint is known.
        /// </summary>
        private void SwitchToSplashView()
        {
            Task pro = null;
            this.Visible = true;
            // LockWindowUpdate holds off redrawing this window while the panels are swapped, and
            // the finally block releases it even if a step throws.
            NativeMethods.LockWindowUpdate(this.Handle);

            try
            {
                lnkServerStatus.IsLink = false;
                lnkServerStatus.Text = Globals.ResourceManager.GetString("MsgLoading");
                lnkConnectionSettings.Visible = false;
                pnlCredentials.Visible = false;
                // With Globals.NoSplash set the splash panel stays hidden, so only the logo and
                // the status text show while loading.
                pnlSplash.Visible = !Globals.NoSplash;
                pnlSignInView.Visible = true;
                lnkServerStatus.Enabled = false;
                lnkConnectionSettings.Enabled = false;
                pro = DiscoverServiceProvidersAsync();
            }
            finally
            {
                NativeMethods.LockWindowUpdate(IntPtr.Zero);
            }

            if (pro != null)
            {
                // The continuation runs off the UI thread whether discovery succeeded or not,
                // hence the BeginInvoke calls. They are queued in this order, so the credentials
                // view is set up before branding options are loaded and then applied. Without an
                // endpoint, ensureCCAWebServiceEndpointAvailability posts its own prompt instead.
                pro.ContinueWith(antecedent =>
                {
                    //only switch to prompt when the service is available.
                    //user may chose to go into the connection settings until there is one.
                    if (ensureCCAWebServiceEndpointAvailability())
                    {
                        BeginInvoke(new MethodInvoker(SwitchToPromptForCredentialsView));
                        BeginInvoke(new MethodInvoker(LoadBrandingOptions));
                        BeginInvoke(new MethodInvoker(ApplyBrandingOptions));
                    }
                }
                );
            }
        }

        /// <summary>
        /// Credentials view: restores the status link, fills user name and extension from the last
        /// sign-in, always clears the password and lays out the sign-in options for the current
        /// account.
        /// </summary>
        private void SwitchToPromptForCredentialsView()
        {
            NativeMethods.LockWindowUpdate(Handle);

            try
            {
                lnkServerStatus.Text = Globals.ResourceManager.GetString("lnkServerStatus");
                lnkServerStatus.Font = lnkConnectionSettings.Font;
                lnkServerStatus.IsLink = true;
                lnkConnectionSettings.Visible = true;
                tsSignInAdvanced.Visible = true;
                pnlSplash.Visible = false;
                pnlCredentials.Visible = true;
                pnlSignInView.Visible = true;
                lnkServerStatus.Enabled = true;
                lnkConnectionSettings.Enabled = true;
                txtSignInPassword.Text = string.Empty;
                txtSignInUserName.Text = Globals.SettingsManager.LastUserName;
                txtSignInPhoneExt.Text = Globals.SettingsManager.LastPhoneExt;
                // Providers must be loaded before InitializeIdpSignIn, which reads
                // SupportedIdentityProviders to decide which fields and buttons to show.
                LoadIdentityProviders();
                InitializeIdpSignIn();
                // Focus goes to the password only when that box is shown and a previous user name
                // was filled in; otherwise the logo takes focus. This replaces the focus left
                // behind by the Enable methods.
                if (txtSignInPassword.Visible && !string.IsNullOrEmpty(Globals.SettingsManager.LastUserName))
                    txtSignInPassword.Focus();
                else
                    lblLogo.Focus();
            }
            finally
            {
                NativeMethods.LockWindowUpdate(IntPtr.Zero);

                // Queued with BeginInvoke, so the Outlook extension loads only after this method
                // has returned and the window is unlocked.
                BeginInvoke(new MethodInvoker(LoadOutlookWrapper));
            }
        }

        /// <summary>
        /// A failure is logged and leaves BrandingOptions as it was, which is null when nothing was
        /// loaded before.
        /// </summary>
        private void LoadBrandingOptions()
        {
            try
            {
                BrandingOptions = Globals.AgentWebServiceStub.GetBrandingOptions(Globals.SettingsManager.AccountId);
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Error loading platform options", ex);
            }
        }

        /// <summary>
        /// A failure is logged and leaves SupportedIdentityProviders as it was, so
        /// InitializeIdpSignIn falls back to the native fields when it is still null.
        /// </summary>
        private void LoadIdentityProviders()
        {
            try
            {
                SupportedIdentityProviders = Globals.AgentWebServiceStub.GetIdentityProvidersForSSO
                    (Globals.SettingsManager.AccountId, false);
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Error loading platform options", ex);
            }
        }

        /// <summary>
        /// Compares each branding option with the stored setting, stores what changed, and forces a
        /// repaint only if something did. Missing keys are skipped; if BrandingOptions itself is
        /// null the first lookup throws, the catch logs it, and the finally block puts the cursor
        /// back.
        /// </summary>
        private void ApplyBrandingOptions()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                //true if settigns are changed
                bool invalidationRequired = false;

                // The logo is downloaded only when its URL differs from the stored one, ignoring
                // case; the same URL in different letter case counts as unchanged, so nothing is
                // downloaded.
                string logoUrl;
                //applying the logo image downloaded from its path specified by options
                if (BrandingOptions.TryGetValue("SmallLogo", out logoUrl) &&
                    0 != string.Compare(logoUrl, Globals.SettingsManager.LogoUrl, true))
                {
                    TrySetLogoImageFromUrl(logoUrl);
                    Globals.SettingsManager.LogoUrl = logoUrl;
                    invalidationRequired = true;
                }
                // The sign-in button text is refreshed even when the platform has not changed.
                if (BrandingOptions.TryGetValue("PlatformId", out string platformId))
                {
                    Branding.BrandingPlatform brandingPlatform = Branding.BrandingPlatformExtensions.FromString(platformId);
                    if (brandingPlatform != Globals.SettingsManager.BrandingPlatform)
                    {
                        Globals.SettingsManager.BrandingPlatform = brandingPlatform;
                        invalidationRequired = true;
                    }
                    ApplyBrandingStyleToBradevexSignInButton(brandingPlatform);
                }
                if (BrandingOptions.TryGetValue("DistPlatformId", out string distributorPlatformId))
                {
                    var theDistributor = Branding.DistributorPlatformExtensions.FromString(distributorPlatformId);
                    if (theDistributor != Globals.SettingsManager.DistributorPlatform)
                    {
                        Globals.SettingsManager.DistributorPlatform = theDistributor;
                        invalidationRequired = true;
                    }
                }
                // These run on every call, not only on change, so the distributor label, the back
                // colour and the title always match the current settings.
                configureDistributorLabel();
                this.BackColor =
                    Branding.BrandingPlatformData.GetLoginFormBackColor(Globals.SettingsManager.DistributorPlatform,
                    Globals.SettingsManager.BrandingPlatform);
                SetFormTitle();
                // Invalidate followed by Update repaints at once; this is skipped while the window
                // handle does not exist yet.
                if (invalidationRequired && IsHandleCreated)
                {
                    Invalidate();// use this to hint that it needs a redraw
                    Update();
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Error applying platform options", ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// An empty URL clears the logo. DownloadImage returns null instead of throwing when a
        /// download fails, so that case also returns true with no logo shown; false comes only when
        /// setting the image itself throws.
        /// </summary>
        private bool TrySetLogoImageFromUrl(string logoUrl)
        {
            try
            {
                this.lblLogo.Image = string.IsNullOrEmpty(logoUrl) ? null : DownloadImage(logoUrl);
                return true;
            }
            catch (Exception e)
            {
                Logging.LogEvent("Error updating displaying logo", e);
                this.lblLogo.Image = null;
                return false;
            }
        }

        /// <summary>
        /// Only BrandingPlatform.Direct gets the btnSignInWithBradevex resource text; every other
        /// platform shows the generic sign-in text.
        /// </summary>
        private void ApplyBrandingStyleToBradevexSignInButton(Branding.BrandingPlatform platformId)
        {
            btnSignInWithBradevex.Text = Globals.ResourceManager.GetString
                (platformId == Branding.BrandingPlatform.Direct ?
                "btnSignInWithBradevex" : "btnSignIn");
        }

        /// <summary>
        /// Downloads synchronously on the calling thread. The bytes are copied into a MemoryStream
        /// that is left open, because Image.FromStream needs its stream for the lifetime of the
        /// image, while the network stream closes at the end of the using block. Any failure is
        /// logged and yields null.
        /// </summary>
        private Image DownloadImage(string imageUrl)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    using (Stream stream = client.OpenRead(imageUrl))
                    {
                        MemoryStream memory = new MemoryStream();
                        stream.CopyTo(memory);
                        memory.Position = 0;
                        return Image.FromStream(memory);
                    }
                }
            }
            catch (Exception e)
            {
                Logging.LogEvent("Error downloading image", e);
                return null;
            }
        }

        /// <summary>
        /// The account id comes from saved settings, not from the form. When it is missing the user
        /// is told, and the connection settings dialog opens so one can be entered.
        /// </summary>
        private bool TryGetSignInAccountId(out string clientId)
        {
            clientId = Globals.SettingsManager.AccountId;
            if (string.IsNullOrEmpty(clientId))
            {
                MessageBox.Show(this, Globals.ResourceManager.GetString("Msg141"),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                LnkConnectionSettingsClick(this, EventArgs.Empty);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Surrounding whitespace is trimmed, so a name of only spaces counts as empty.
        /// </summary>
        private bool TryGetSignInUsername(out string username)
        {
            username = txtSignInUserName.Text.Trim();
            if (username.Length == 0)
            {
                MessageBox.Show(this, Globals.ResourceManager.GetString("Msg139"),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtSignInUserName.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// The text is trimmed and must then be 2 to 32 characters long. For example "7" has length
        /// 1 and gets the Msg206 range message formatted with 2 and 32, while an empty box gets the
        /// separate Msg183 message.
        /// </summary>
        private bool TryGetSignInPhoneExt(out string phoneExt)
        {
            phoneExt = txtSignInPhoneExt.Text.Trim();
            if (phoneExt.Length == 0)
            {
                MessageBox.Show(this, Globals.ResourceManager.GetString("Msg183"),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtSignInPhoneExt.Focus();
                return false;
            }

            int minLength = 2;
            int maxLength = 32;
            if (phoneExt.Length < minLength || phoneExt.Length > maxLength)
            {
                if (minLength == maxLength)
                {
                    MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("Msg184"), minLength),
                        Globals.ResourceManager.GetString("ErrorText"),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("Msg206"), minLength, maxLength),
                        Globals.ResourceManager.GetString("ErrorText"),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                txtSignInPhoneExt.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// The password is taken as typed, without trimming, so leading or trailing spaces are part
        /// of it.
        /// </summary>
        private bool TryGetSignInPassword(out string password)
        {
            password = txtSignInPassword.Text;
            if (password.Length == 0)
            {
                MessageBox.Show(this, Globals.ResourceManager.GetString("Msg140"),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtSignInPassword.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets to the native IdP and hides every sign-in option, then enables those listed in
        /// SupportedIdentityProviders. Each Enable call also moves focus, so the last option
        /// enabled holds focus until the caller sets it again.
        /// </summary>
        private void InitializeIdpSignIn()
        {
            UnifiedSigninIdp = IdPIdNativeAccount;
            btnSignIn.Text = Globals.ResourceManager.GetString("btnSignIn");
            // Clearing the Tag also ends sysadmin mode.
            btnSignIn.Tag = null;

            EnableElsavelSignIn(false);
            EnableSalesforceSignIn(false);
            EnableAzureAdSignIn(false);
            EnableBradevexSignIn(false);
            EnableOneLoginSignIn(false);
            EnableOktaSignIn(false);

            // A missing provider list is logged, and the native fields are still offered so the
            // user can type credentials.
            if (SupportedIdentityProviders == null)
            {
                Logging.LogWarning("No IdPs available for account <" + Globals.SettingsManager.AccountId + ">");
                EnableElsavelSignIn(true);
                return;
            }

            if (SupportedIdentityProviders.Count == 0)
            {
                EnableElsavelSignIn(true);
                return;
            }

            // Remembers the button of the last external IdP seen in the loop; it is used only when
            // that IdP is the sole entry.
            Button externalIdpButton = null;
            foreach (int idpId in SupportedIdentityProviders)
            {
                switch (idpId)
                {
                    case IdPIdNativeAccount:
                        EnableElsavelSignIn(true);
                        break;
                    case IdPIdSalesforce:
                        EnableSalesforceSignIn(true);
                        externalIdpButton = btnSignInWithSalesforce;
                        break;
                    case IdPIdAzureAD:
                        EnableAzureAdSignIn(true);
                        externalIdpButton = btnSignInWithAzureAD;
                        break;
                    case IdPIdBradevex:
                        EnableBradevexSignIn(true);
                        externalIdpButton = btnSignInWithBradevex;
                        break;
                    case IdPIdOneLogin:
                        EnableOneLoginSignIn(true);
                        externalIdpButton = btnSignInWithOneLogin;
                        break;
                    case IdPIdOkta:
                        EnableOktaSignIn(true);
                        externalIdpButton = btnSignInWithOkta;
                        break;
                    default:
                        // Ids not listed above are logged and otherwise ignored.
                        Logging.LogWarning("IdP " + idpId.ToString() + " is not supported");
                        break;
                }
            }

            //a single external IdP is offered through the main sign in button
            if (SupportedIdentityProviders.Count == 1 && SupportedIdentityProviders[0] != IdPIdNativeAccount
                && externalIdpButton != null)
            {
                // For example a list of just {3} sets UnifiedSigninIdp to IdPIdAzureAD, hides
                // btnSignInWithAzureAD and gives btnSignIn its text, which BtnSignInTextChanged
                // turns to upper case. A list {1, 3} has two entries, so the native fields and the
                // separate button both stay.
                UnifiedSigninIdp = SupportedIdentityProviders[0];
                externalIdpButton.Visible = false;
                btnSignIn.Text = externalIdpButton.Text;
            }
        }

        /// <summary>
        /// External IdP sign-in needs only the account id and the phone extension; the user name
        /// and password boxes are not read. In sysadmin mode it returns without doing anything.
        /// </summary>
        private void SignInUsingExternalIdp(int idPId)
        {
            if (IsOpenAsSysadmin())
            {
                //By pass when open as sysadmin
                return;
            }

            string clientId;
            if (!TryGetSignInAccountId(out clientId))
                return;

            string phoneExt;
            if (!TryGetSignInPhoneExt(out phoneExt))
                return;

            //move focus out of textbox with no selection to kill auto scrolling into view while
            //displaying
            lblLogo.Focus();

            // After AuthManager returns, which may include the modal SSO window opened through
            // TryGetToken, success is read from Globals.IsUserSignedIn.
            SignInUsingExternalIdp(clientId, phoneExt, idPId);

            if (Globals.IsUserSignedIn())
            {
                //close dialog, returning ok
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// TryGetToken is passed to AuthManager as the callback that receives the login, token and
        /// logout URLs and hands a token back.
        /// </summary>
        private void SignInUsingExternalIdp(string clientId, string phoneExt, int idpId)
        {
            AuthManager.Instance.SignInUsingExternalIdp(authContext,
                clientId,
                phoneExt,
                idpId,
                TryGetToken);
        }

        /// <summary>
        /// Shows the SSO window modally at the given login URL and returns the Token it holds once
        /// closed; the result is true only for DialogResult.OK. The login and token URLs must be
        /// valid absolute URIs or the Uri constructor throws, while an empty logout URL is allowed
        /// and becomes null. The window is disposed on return.
        /// </summary>
        private bool TryGetToken(
            string loginUrl, string tokenUrl, string logOutUrl, out string token)
        {
            using (SSOForm ssoForm = createSSOForm())
            {
                ssoForm.LoginUri = new Uri(loginUrl);
                ssoForm.LogOutUri = !string.IsNullOrEmpty(logOutUrl) ? new Uri(logOutUrl) : null;
                ssoForm.LoginTokenUri = new Uri(tokenUrl);
                ssoForm.BrowseMillisecsTimeout = 10 * 1000;// 10-second
                DialogResult result = InternalShowDialog(ssoForm);
                token = ssoForm.Token;
                return result == DialogResult.OK;
            }
        }

        /// <summary>
        /// Prefers the WebView-based window and falls back to the WebBrowser-based one; each can be
        /// turned off by an app setting that defaults to true. When neither can be created the
        /// exception goes up to the IdP button handler, which logs it.
        /// </summary>
        private SSOForm createSSOForm()
        {
            SSOForm edgeSsoForm = createWebViewBasedSSOForm();
            if (edgeSsoForm != null)
            {
                Logging.LogEvent("Using Edge-based engine for SSO");
                return edgeSsoForm;
            }

            SSOForm ieSsoForm = createWebBrowserBasedSSOForm();
            if (ieSsoForm != null)
            {
                Logging.LogEvent("Using IE-based engine for SSO");
                return ieSsoForm;
            }

            throw new InvalidOperationException("No suitable web browsing engine available for SSO");
        }

        private SSOForm createWebViewBasedSSOForm()
        {
            try
            {
                if (!AppSettingsHelper.GetAppSettingWithoutWarning("edgeRuntimeEnabled", true))
                {
                    Logging.LogEvent("Edge runtime is disabled");
                    return null;
                }

                // The browser profile folder sits under the user's ApplicationData folder and is
                // wiped and recreated on every SSO attempt, so no attempt sees data left by an
                // earlier one. If deleting or creating it throws, the catch returns null and the
                // WebBrowser-based window is tried instead.
                string userDataFolder = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "ElsavelCCA",
                    ".WebView2");

                initializeUserDataFolderForSSO(userDataFolder, true);

                return new WebViewBasedSSOForm(userDataFolder);
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Edge runtime not available", ex);
                return null;
            }
        }

        /// <summary>
        /// Setting ieRuntimeEnabled to false turns off this fallback; a failure to create the
        /// window is logged and gives null.
        /// </summary>
        private SSOForm createWebBrowserBasedSSOForm()
        {
            try
            {
                if (!AppSettingsHelper.GetAppSettingWithoutWarning("ieRuntimeEnabled", true))
                {
                    Logging.LogEvent("IE runtime is disabled");
                    return null;
                }

                return new WebBrowserBasedSSOForm(string.Empty);
            }
            catch (Exception ex)
            {
                Logging.LogEvent("IE runtime not available", ex);
                return null;
            }
        }

        /// <summary>
        /// Does nothing for a null or empty path. With resetFolder true an existing folder is first
        /// deleted with all its contents; the folder is then created if it is missing.
        /// </summary>
        private void initializeUserDataFolderForSSO(string userDataFolder, bool resetFolder)
        {
            if (string.IsNullOrEmpty(userDataFolder))
                return;

            if (resetFolder && Directory.Exists(userDataFolder))
            {
                Directory.Delete(userDataFolder, true);
            }

            if (!Directory.Exists(userDataFolder))
            {
                Directory.CreateDirectory(userDataFolder);
            }
        }

        /// <summary>
        /// Shows or hides the user name, password and forgot password controls together.
        /// txtSignInPhoneExt is left alone because both sign-in paths read it.
        /// </summary>
        private void EnableElsavelSignIn(bool enable)
        {
            txtSignInUserName.Enabled = enable;
            txtSignInUserName.Visible = enable;
            txtSignInPassword.Enabled = enable;
            txtSignInPassword.Visible = enable;
            lnkForgotPassword.Visible = enable; 
            if (enable)
            {
                txtSignInPassword.Focus();
            }
        }

        /// <summary>
        /// The IdP button helpers all follow one pattern: Enabled and Visible move together, and
        /// enabling also focuses the button.
        /// </summary>
        private void EnableSalesforceSignIn(bool enable)
        {
            btnSignInWithSalesforce.Enabled = enable;
            btnSignInWithSalesforce.Visible = enable;
            if (enable)
            {
                btnSignInWithSalesforce.Focus();
            }
        }

        private void EnableAzureAdSignIn(bool enable)
        {
            btnSignInWithAzureAD.Enabled = enable;
            btnSignInWithAzureAD.Visible = enable;
            if (enable)
            {
                btnSignInWithAzureAD.Focus();
            }
        }

        private void EnableBradevexSignIn(bool enable)
        {
            btnSignInWithBradevex.Enabled = enable;
            btnSignInWithBradevex.Visible = enable;
            if (enable)
            {
                btnSignInWithBradevex.Focus();
            }
        }

        private void EnableOneLoginSignIn(bool enable)
        {
            btnSignInWithOneLogin.Enabled = enable;
            btnSignInWithOneLogin.Visible = enable;
            if (enable)
            {
                btnSignInWithOneLogin.Focus();
            }
        }

        private void EnableOktaSignIn(bool enable)
        {
            btnSignInWithOkta.Enabled = enable;
            btnSignInWithOkta.Visible = enable;
            if (enable)
            {
                btnSignInWithOkta.Focus();
            }
        }

        /// <summary>
        /// Started from the UI thread, the task runs DiscoverServiceProviders off that thread,
        /// which is why its status text goes through SafeSetSplashActionText.
        /// </summary>
        private Task DiscoverServiceProvidersAsync()
        {
            return Task.Factory.StartNew(DiscoverServiceProviders);
        }

        /// <summary>
        /// Fetches the HTTP and TCP service provider lists for the account in parallel, stores the
        /// non-empty ones, then probes both in parallel. Task.WaitAll blocks this method until both
        /// branches end. Globals.NoDiscovering skips fetching, so the stored lists are probed as
        /// they are. Any exception, including one wrapped by WaitAll, is logged and leaves the
        /// settings already stored.
        /// </summary>
        private void DiscoverServiceProviders()
        {
            try
            {
                // A missing account id is sent as an empty string rather than null.
                string clientId = Globals.SettingsManager.AccountId ?? string.Empty;
                string splashAction = string.Empty;

                // The two messages are set one after the other, and the second replaces the first
                // in the status label.
                SafeSetSplashActionText(splashAction, Globals.ResourceManager.GetString("Msg185"));
                SafeSetSplashActionText(splashAction, Globals.ResourceManager.GetString("Msg186"));

                if (!Globals.NoDiscovering)
                Task.WaitAll(
                Task.Factory.StartNew(() =>
                {
                    ActivateHttpServiceProviders(
                        Globals.SettingsManager.GetServiceProviderList(clientId,
                        "CSI",
                        "HTTP")
                        );
                }),
                Task.Factory.StartNew(() =>
                {
                    ActivateTcpServiceProviders(
                        Globals.SettingsManager.GetServiceProviderList(clientId,
                        "CSI",
                        "TCP")
                        );
                }));

                SafeSetSplashActionText(splashAction, Globals.ResourceManager.GetString("Msg187"));

                // The probe results are discarded here. What counts is that the HTTP probe with
                // updateSettings true sets CCAWSEndpoints, which isCCAWebServiceEndpointAvailable
                // checks afterwards. Without probing, the stored connections are used as they are.
                if (Globals.NoProbing)
                    Globals.AgentWebServiceStub.CCAWSEndpoints = Globals.SettingsManager.HttpAgentServiceProviderConnections;
                else
                Task.WaitAll(
                Task.Factory.StartNew<bool>(() =>
                {
                    return ProbeHttpServiceProviders(true);
                }),
            Task.Factory.StartNew<bool>(() =>
            {
                return ProbeTcpServiceProviders(true);
            }));
            }
            catch (Exception e)
            {
                Logging.LogEvent("Error discovering service providers", e);
            }
        }

        /// <summary>
        /// Reports whether the HTTP and TCP providers answer. Both probes run with updateSettings
        /// false, one after the other on the UI thread, so they only test and change no stored
        /// settings.
        /// </summary>
        private void LblServerStatusClick(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            try
            {
                var ccaMsg = string.Format(Globals.ResourceManager.GetString("Msg520"),
                    ProbeHttpServiceProviders(false) ?
                    Globals.ResourceManager.GetString("MsgExcellent") :
                    Globals.ResourceManager.GetString("MsgUnavailable"));
                var tdsMsg = string.Format(Globals.ResourceManager.GetString("Msg521"),
                    ProbeTcpServiceProviders(false) ?
                    Globals.ResourceManager.GetString("MsgExcellent") :
                    Globals.ResourceManager.GetString("MsgUnavailable"));
                MessageBox.Show(this, ccaMsg + Environment.NewLine + tdsMsg,
                    Globals.ResourceManager.GetString("InformationText"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the connection settings dialog and reacts to what changed. If no HTTP endpoint
        /// existed before, the full branding load and the switch to the credentials view run
        /// whatever the dialog returned. If one existed, only an OK that changed the account id,
        /// compared without case, reloads branding and identity providers.
        /// </summary>
        private void LnkConnectionSettingsClick(object sender, EventArgs e)
        {
            try
            {
                var requestedAccountId = Globals.SettingsManager.AccountId;
                // Taken before the dialog opens, because the dialog may set endpoints, and the
                // state from before decides which branch runs below.
                var ccaEndpoint_preset = isCCAWebServiceEndpointAvailable();
                DialogResult result;

                using (ConnectionSettingsForm frm = new ConnectionSettingsForm())
                {
                    result = InternalShowDialog(frm);
                }

                //only allow to proceed when an option is specified
                if (!ensureCCAWebServiceEndpointAvailability())
                    return;

                // Reached only with an endpoint available; otherwise
                // ensureCCAWebServiceEndpointAvailability has posted its prompt and this method
                // has returned.
                Cursor = Cursors.WaitCursor;
                try
                {
                    if (!ccaEndpoint_preset)
                    {
                        //forced the load when no exisiting connection settings.
                        LoadBrandingOptions();
                        ApplyBrandingOptions();

                        SwitchToPromptForCredentialsView();
                    }
                    else if (result == DialogResult.OK)
                    {
                        if (string.Compare(Globals.SettingsManager.AccountId, requestedAccountId, true) != 0)
                        {
                            LoadBrandingOptions();
                            ApplyBrandingOptions();
                            LoadIdentityProviders();
                            InitializeIdpSignIn();
                        }
                    }
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Error updating displaying/connection settings", ex);
            }
        }

        /// <summary>
        /// Returns at once. Without an endpoint it returns false and posts a question: Yes reopens
        /// connection settings, which checks again, so the prompt repeats until an endpoint exists,
        /// and No closes the form.
        /// </summary>
        private bool ensureCCAWebServiceEndpointAvailability()
        {
            if (isCCAWebServiceEndpointAvailable())
                return true;

            // BeginInvoke lets this be called from the discovery continuation's background thread.
            BeginInvoke(new MethodInvoker(() =>
            {
                if (MessageBox.Show(this, Globals.ResourceManager.GetString("Msg566"),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    LnkConnectionSettingsClick(this, EventArgs.Empty);
                }
                else
                {
                    Close();
                    return;
                }
            }));

            return false;
        }

        /// <summary>
        /// True only when the stub exists and holds at least one HTTP web service endpoint;
        /// ProbeHttpServiceProviders or the NoProbing path set that array.
        /// </summary>
        private bool isCCAWebServiceEndpointAvailable()
        {
            return Globals.AgentWebServiceStub != null &&
                   Globals.AgentWebServiceStub.CCAWSEndpoints != null &&
                   Globals.AgentWebServiceStub.CCAWSEndpoints.Length > 0;
        }

        /// <summary>
        /// The designer makes this form TopMost, so any dialog it opens is made TopMost too and is
        /// not left behind it.
        /// </summary>
        private DialogResult InternalShowDialog(Form dialog)
        {
            if (TopMost)
            {
                dialog.TopMost = true;
            }
            return dialog.ShowDialog(this);
        }

        /// <summary>
        /// Can be called from any thread: off the UI thread the update is posted with BeginInvoke,
        /// and on it the label is set directly.
        /// </summary>
        private void SafeSetSplashActionText(string action, string details)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        SetSplashActionText(action, details);
                    }));
                }
                else
                {
                    SetSplashActionText(action, details);
                }
            }
            catch (Exception e)
            {
                Logging.LogEvent("Error updating splash window", e);
            }
        }

        /// <summary>
        /// With an action the label shows two lines, for example action "A" and details "B" give
        /// "A\r\nB"; without an action only the details show.
        /// </summary>
        private void SetSplashActionText(string action, string details)
        {
            try
            {
                lnkServerStatus.Text = string.IsNullOrEmpty(action) ? details : action + "\r\n" + details;
            }
            catch (Exception e)
            {
                Logging.LogEvent("Error updating splash window", e);
            }
        }

        /// <summary>
        /// Leaves sysadmin mode and clears the typed password; the other fields keep their text.
        /// </summary>
        public void ResetState()
        {
            btnSignIn.Tag = null;
            txtSignInPassword.Text = string.Empty;
        }

        /// <summary>
        /// Loads the Outlook extension assembly by path and creates its OutlookWrapper type by
        /// reflection. A missing file, a missing type or a type that does not implement
        /// IOutlookWrapper each raise an exception that is only logged, so sign-in goes on without
        /// the extension.
        /// </summary>
        private void LoadOutlookWrapper()
        {
            try
            {
                // Environment.CurrentDirectory is the process working directory, which need not be
                // the folder the application was started from.
                string extensionPath = Path.Combine(Environment.CurrentDirectory, Path.Combine("Extensions", "Elsavel.Client.Extensions.Outlook.dll"));
                if (!File.Exists(extensionPath))
                {
                    throw new FileNotFoundException(extensionPath);
                }

                Assembly lib = Assembly.LoadFrom(extensionPath);

                string typeName = "Elsavel.Client.Extensions.Outlook.OutlookWrapper";
                Type wrapperType = lib.GetType(typeName);

                if (wrapperType == null)
                {
                    throw new TypeLoadException(typeName);
                }

                Globals.OutlookWrapper = Activator.CreateInstance(wrapperType) as IOutlookWrapper;

                if (Globals.OutlookWrapper == null)
                {
                    throw new TypeLoadException("Could create instance of type (" + typeName + ")");
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(Globals.AgentWebServiceStub.GetCurrentSessionId() + " Error loading Outlook extensions", ex);
            }
        }

        /// <summary>
        /// The list is stored only when it has at least one entry, so a null or empty result keeps
        /// the TCP connections stored earlier.
        /// </summary>
        private void ActivateTcpServiceProviders(string[] serviceProviders)
        {
            try
            {
                if ((serviceProviders != null ? serviceProviders.Length : 0) > 0)
                {
                    // save it so the other windows could locate the ws address
                    Globals.SettingsManager.TcpAgentServiceProviderConnections = serviceProviders;
                }
            }
            catch (Exception e)
            {
                Logging.LogEvent("Error activating tcp-based service providers", e);
            }
        }

        /// <summary>
        /// Same rule as the TCP version: a null or empty list leaves the stored HTTP connections as
        /// they are.
        /// </summary>
        private void ActivateHttpServiceProviders(string[] serviceProviders)
        {
            try
            {
                if (serviceProviders != null && serviceProviders.Length > 0)
                {
                    // save it so the other windows could locate the ws address
                    Globals.SettingsManager.HttpAgentServiceProviderConnections = serviceProviders;
                }
            }
            catch (Exception e)
            {
                Logging.LogEvent("Error activating http-based service providers", e);
            }
        }

        /// <summary>
        /// Probes the stored TCP connections with the stored proxy settings and returns true when
        /// at least one provider was found. With updateSettings true the providers found and their
        /// network library settings replace the stored ones.
        /// </summary>
        private bool ProbeTcpServiceProviders(bool updateSettings)
        {
            bool res = false;
            try
            {
                string[] proxySettings = null;

                string networkLibrarySettings = Globals.SettingsManager.TcpProxySettingsEncodedString;
                if (!string.IsNullOrEmpty(networkLibrarySettings))
                {
                    // Decode here and the Encode call further down use the same column argument 5
                    // and the same '\r' separator between entries.
                    proxySettings = HexStringBlock.Decode(networkLibrarySettings, /*column*/5)
                        .Split(new[] { '\r' }, StringSplitOptions.None);
                }

                string[] serviceProvidersFound;
                string[] networkLibrarySettingsFound;

                Globals.ProbeTcpConnectionSettings(
                    Globals.SettingsManager.TcpAgentServiceProviderConnections,
                    proxySettings, out serviceProvidersFound, out networkLibrarySettingsFound);
                res = serviceProvidersFound != null && serviceProvidersFound.Length > 0;
                if (res && updateSettings)
                {
                    // save it so the other windows could locate the ws address
                    Globals.SettingsManager.TcpAgentServiceProviderConnections = serviceProvidersFound;

                    // save it so other windows could use it.
                    Globals.SettingsManager.TcpProxySettingsEncodedString =
                        HexStringBlock.Encode(string.Join("\r", networkLibrarySettingsFound), /*fixed column*/5);
                }
            }
            catch (Exception e)
            {
                Logging.LogEvent("Error probing tcp-based service providers", e);
            }
            return res;
        }

        /// <summary>
        /// Probes the stored HTTP connections through the stored HTTP proxy settings and returns
        /// true when at least one provider was found. With updateSettings true the result is also
        /// pushed into the stub's CCAWSEndpoints, which isCCAWebServiceEndpointAvailable checks
        /// later.
        /// </summary>
        private bool ProbeHttpServiceProviders(bool updateSettings)
        {
            bool res = false;
            try
            {
                string[] serviceProvidersFound;

                Globals.ProbeHttpServiceProviders(
                    Globals.SettingsManager.HttpAgentServiceProviderConnections,
                    Globals.SettingsManager.HttpProxySettings,
                    out serviceProvidersFound);
                res = serviceProvidersFound != null && serviceProvidersFound.Length > 0;
                if (res && updateSettings)
                {
                    // save it so the other windows could locate the ws address
                    Globals.SettingsManager.HttpAgentServiceProviderConnections = serviceProvidersFound;

                    // apply it
                    Globals.AgentWebServiceStub.CCAWSEndpoints = serviceProvidersFound;
                }
            }
            catch (Exception e)
            {
                Logging.LogEvent("Error probing http-based service providers", e);
            }
            return res;
        }

        /// <summary>
        /// Uses ForgotPasswordUrl from the environment settings when set, else a built-in template.
        /// The $ACCTID$ placeholder is replaced by the URI-escaped account id, so an id "a b"
        /// becomes "a%20b", and the result is opened with Process.Start. Any failure is swallowed
        /// without logging.
        /// </summary>
        private void LaunchPasswordRecoveryProcess()
        {
            try
            {
                var accountId = Globals.SettingsManager?.AccountId;
                if (string.IsNullOrEmpty(accountId))
                    return;

                var forgetPasswordUrl = Globals.EnvironmentSettings.ForgotPasswordUrl;
                if (string.IsNullOrEmpty(forgetPasswordUrl))
                    forgetPasswordUrl = @"https://$ACCTID$.agentportal.example/portal/forgotpassword.aspx";

                if (!string.IsNullOrEmpty(forgetPasswordUrl))
                {
                    Process.Start(forgetPasswordUrl.Replace("$ACCTID$", Uri.EscapeDataString(accountId)));
                }
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Attached only to btnSignIn; it forces the text to upper case whatever code sets it.
        /// Assigning the upper-cased text can raise TextChanged again, but that pass assigns an
        /// identical string.
        /// </summary>
        private void BtnSignInTextChanged(object sender, EventArgs e)
        {
            (sender as Button).Text = (sender as Button).Text.ToUpper();
        }

        /// <summary>
        /// Despite the name, these handlers serve the hover, press and leave events of the IdP
        /// buttons; each changes only the text colour, and BtnForeColorChanged keeps the flat
        /// border at zero.
        /// </summary>
        private void BtnSignInWithSalesforceMouseHover(object sender, EventArgs e)
        {
            (sender as Button).ForeColor = Color.FromArgb(227, 248, 255);
            (sender as Button).FlatAppearance.BorderSize = 0;
        }

        private void BtnSignInWithSalesforceMouseDown(object sender, MouseEventArgs e)
        {

            (sender as Button).ForeColor = Color.FromArgb(212, 242, 255);
            (sender as Button).FlatAppearance.BorderSize = 0;
        }
        private void BtnSignInWithSalesforceMouseLeave(object sender, EventArgs e)
        {

            (sender as Button).ForeColor = Color.White;
            (sender as Button).FlatAppearance.BorderSize = 0;
        }

        /// <summary>
        /// Runs on every ForeColor change of the buttons wired to it and sets the flat border width
        /// back to 0.
        /// </summary>
        private void BtnForeColorChanged(object sender, EventArgs e)
        {
            (sender as Button).FlatAppearance.BorderSize = 0;
        }

        /// <summary>
        /// Shows the distributor logo resource only for the distributor value tested below and
        /// hides the label otherwise; a visible label is repainted at once so a new image shows
        /// right away.
        /// </summary>
        private void configureDistributorLabel()
        {
            try
            {
                if (Globals.SettingsManager.DistributorPlatform == Branding.DistributorPlatform.NEC)
                {
                    lblDistributorLogo.Image = Properties.Resources.DistributorPlatform2;
                    lblDistributorLogo.Visible = true;
                }
                else
                {
                    lblDistributorLogo.Visible = false;
                }

                if (lblDistributorLogo.Visible)
                {
                    lblDistributorLogo.Invalidate();
                    lblDistributorLogo.Update();
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Could not configure distributor logo", ex);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-owned container; Dispose releases the components it holds.
        /// </summary>
        private IContainer components;
        private Panel pnlSignInView;
        private Panel pnlCredentials;
        private Button btnSignIn;
        private LinkLabel lnkForgotPassword;
        /// <summary>
        /// pnlSplash and pnlCredentials share one position inside pnlSignInView; SwitchToSplashView
        /// and SwitchToPromptForCredentialsView show one and hide the other.
        /// </summary>
        private Panel pnlSplash;
        private PictureBox pictureBox2;
        /// <summary>
        /// A PictureBox despite its prefix; it shows the account logo and takes focus whenever
        /// focus must leave the text boxes.
        /// </summary>
        private PictureBox lblLogo;
        private ToolStrip tsSignInAdvanced;
        /// <summary>
        /// During discovery this link doubles as the status line: SwitchToSplashView disables it,
        /// SetSplashActionText writes progress into it, and SwitchToPromptForCredentialsView
        /// restores it as the server status link.
        /// </summary>
        private ToolStripLabel lnkServerStatus;
        private ToolStripLabel lnkConnectionSettings;
        private ToolStripLabel lblVersion;
        private LoginTextBox txtSignInUserName;
        private LoginTextBox txtSignInPassword;
        private LoginTextBox txtSignInPhoneExt;
        private Button btnSignInWithAzureAD;
        private Button btnSignInWithSalesforce;
        private Button btnSignInWithBradevex;
        private PictureBox lblDistributorLogo;
        private Button btnSignInWithOneLogin;
        private Button btnSignInWithOkta;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the controls. The rest of the class relies on these settings: the form
        /// is TopMost with KeyPreview on, pnlCredentials and every IdP button start hidden, each
        /// IdP button's Tag holds its IdP id as text, and btnSignIn carries BtnSignInTextChanged
        /// and the main Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginView));
            this.tsSignInAdvanced = new System.Windows.Forms.ToolStrip();
            this.lnkServerStatus = new System.Windows.Forms.ToolStripLabel();
            this.lnkConnectionSettings = new System.Windows.Forms.ToolStripLabel();
            this.lblVersion = new System.Windows.Forms.ToolStripLabel();
            this.pnlSignInView = new System.Windows.Forms.Panel();
            this.lblLogo = new System.Windows.Forms.PictureBox();
            this.pnlCredentials = new System.Windows.Forms.Panel();
            this.txtSignInPhoneExt = new Elsavel.Client.Common.UserControls.IM.LoginTextBox();
            this.txtSignInPassword = new Elsavel.Client.Common.UserControls.IM.LoginTextBox();
            this.btnSignIn = new System.Windows.Forms.Button();
            this.txtSignInUserName = new Elsavel.Client.Common.UserControls.IM.LoginTextBox();
            this.lnkForgotPassword = new System.Windows.Forms.LinkLabel();
            this.pnlSplash = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.btnSignInWithAzureAD = new System.Windows.Forms.Button();
            this.btnSignInWithSalesforce = new System.Windows.Forms.Button();
            this.btnSignInWithBradevex = new System.Windows.Forms.Button();
            this.lblDistributorLogo = new System.Windows.Forms.PictureBox();
            this.btnSignInWithOneLogin = new System.Windows.Forms.Button();
            this.btnSignInWithOkta = new System.Windows.Forms.Button();
            this.tsSignInAdvanced.SuspendLayout();
            this.pnlSignInView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblLogo)).BeginInit();
            this.pnlCredentials.SuspendLayout();
            this.pnlSplash.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDistributorLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // tsSignInAdvanced
            // 
            this.tsSignInAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.tsSignInAdvanced.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsSignInAdvanced.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsSignInAdvanced.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsSignInAdvanced.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lnkServerStatus,
            this.lnkConnectionSettings,
            this.lblVersion});
            this.tsSignInAdvanced.Location = new System.Drawing.Point(0, 456);
            this.tsSignInAdvanced.Name = "tsSignInAdvanced";
            this.tsSignInAdvanced.Padding = new System.Windows.Forms.Padding(20, 0, 20, 20);
            this.tsSignInAdvanced.Size = new System.Drawing.Size(544, 38);
            this.tsSignInAdvanced.TabIndex = 33;
            // 
            // lnkServerStatus
            // 
            this.lnkServerStatus.ActiveLinkColor = System.Drawing.Color.White;
            this.lnkServerStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lnkServerStatus.ForeColor = System.Drawing.Color.White;
            this.lnkServerStatus.IsLink = true;
            this.lnkServerStatus.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkServerStatus.LinkColor = System.Drawing.Color.White;
            this.lnkServerStatus.Name = "lnkServerStatus";
            this.lnkServerStatus.Size = new System.Drawing.Size(150, 15);
            this.lnkServerStatus.Text = "Probing Service Providers...";
            this.lnkServerStatus.VisitedLinkColor = System.Drawing.Color.White;
            this.lnkServerStatus.Click += new System.EventHandler(this.LblServerStatusClick);
            // 
            // lnkConnectionSettings
            // 
            this.lnkConnectionSettings.ActiveLinkColor = System.Drawing.Color.White;
            this.lnkConnectionSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lnkConnectionSettings.ForeColor = System.Drawing.Color.White;
            this.lnkConnectionSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lnkConnectionSettings.IsLink = true;
            this.lnkConnectionSettings.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkConnectionSettings.LinkColor = System.Drawing.Color.White;
            this.lnkConnectionSettings.Margin = new System.Windows.Forms.Padding(15, 1, 0, 2);
            this.lnkConnectionSettings.Name = "lnkConnectionSettings";
            this.lnkConnectionSettings.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.lnkConnectionSettings.Size = new System.Drawing.Size(114, 15);
            this.lnkConnectionSettings.Text = "Connection Settings";
            this.lnkConnectionSettings.ToolTipText = "Click here to modify connection settings";
            this.lnkConnectionSettings.Click += new System.EventHandler(this.LnkConnectionSettingsClick);
            // 
            // lblVersion
            // 
            this.lblVersion.ActiveLinkColor = System.Drawing.Color.White;
            this.lblVersion.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblVersion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblVersion.ForeColor = System.Drawing.Color.White;
            this.lblVersion.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lblVersion.LinkColor = System.Drawing.Color.White;
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(124, 15);
            this.lblVersion.Text = "Version 10.10.0.00000B";
            this.lblVersion.VisitedLinkColor = System.Drawing.Color.White;
            // 
            // pnlSignInView
            // 
            this.pnlSignInView.BackColor = System.Drawing.Color.White;
            this.pnlSignInView.Controls.Add(this.lblLogo);
            this.pnlSignInView.Controls.Add(this.pnlCredentials);
            this.pnlSignInView.Controls.Add(this.pnlSplash);
            this.pnlSignInView.Location = new System.Drawing.Point(92, 32);
            this.pnlSignInView.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pnlSignInView.Name = "pnlSignInView";
            this.pnlSignInView.Size = new System.Drawing.Size(360, 306);
            this.pnlSignInView.TabIndex = 27;
            // 
            // lblLogo
            // 
            this.lblLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLogo.Location = new System.Drawing.Point(44, 10);
            this.lblLogo.Margin = new System.Windows.Forms.Padding(32, 44, 32, 44);
            this.lblLogo.Name = "lblLogo";
            this.lblLogo.Size = new System.Drawing.Size(276, 66);
            this.lblLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.lblLogo.TabIndex = 35;
            this.lblLogo.TabStop = false;
            // 
            // pnlCredentials
            // 
            this.pnlCredentials.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCredentials.BackColor = System.Drawing.Color.Transparent;
            this.pnlCredentials.Controls.Add(this.txtSignInPhoneExt);
            this.pnlCredentials.Controls.Add(this.txtSignInPassword);
            this.pnlCredentials.Controls.Add(this.btnSignIn);
            this.pnlCredentials.Controls.Add(this.txtSignInUserName);
            this.pnlCredentials.Controls.Add(this.lnkForgotPassword);
            this.pnlCredentials.Location = new System.Drawing.Point(0, 86);
            this.pnlCredentials.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pnlCredentials.Name = "pnlCredentials";
            this.pnlCredentials.Size = new System.Drawing.Size(360, 220);
            this.pnlCredentials.TabIndex = 33;
            this.pnlCredentials.Visible = false;
            // 
            // txtSignInPhoneExt
            // 
            this.txtSignInPhoneExt.BackColor = System.Drawing.SystemColors.Window;
            this.txtSignInPhoneExt.DefaultBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(147)))), ((int)(((byte)(153)))));
            this.txtSignInPhoneExt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
            this.txtSignInPhoneExt.Location = new System.Drawing.Point(44, 98);
            this.txtSignInPhoneExt.Name = "txtSignInPhoneExt";
            this.txtSignInPhoneExt.Padding = new System.Windows.Forms.Padding(11, 7, 3, 3);
            this.txtSignInPhoneExt.PasswordChar = '\0';
            this.txtSignInPhoneExt.Size = new System.Drawing.Size(274, 28);
            this.txtSignInPhoneExt.TabIndex = 16;
            this.txtSignInPhoneExt.Text = "Phone Number";
            this.txtSignInPhoneExt.Watermark = "Phone Number";
            // 
            // txtSignInPassword
            // 
            this.txtSignInPassword.BackColor = System.Drawing.SystemColors.Window;
            this.txtSignInPassword.DefaultBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(147)))), ((int)(((byte)(153)))));
            this.txtSignInPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
            this.txtSignInPassword.Location = new System.Drawing.Point(44, 40);
            this.txtSignInPassword.Name = "txtSignInPassword";
            this.txtSignInPassword.Padding = new System.Windows.Forms.Padding(11, 7, 3, 7);
            this.txtSignInPassword.PasswordChar = '●';
            this.txtSignInPassword.Size = new System.Drawing.Size(274, 28);
            this.txtSignInPassword.TabIndex = 13;
            this.txtSignInPassword.Text = "Password";
            this.txtSignInPassword.Watermark = "Password";
            // 
            // btnSignIn
            // 
            this.btnSignIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(188)))), ((int)(((byte)(51)))));
            this.btnSignIn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(137)))), ((int)(((byte)(40)))));
            this.btnSignIn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(163)))), ((int)(((byte)(47)))));
            this.btnSignIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSignIn.ForeColor = System.Drawing.Color.White;
            this.btnSignIn.Location = new System.Drawing.Point(44, 146);
            this.btnSignIn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSignIn.Name = "btnSignIn";
            this.btnSignIn.Size = new System.Drawing.Size(274, 32);
            this.btnSignIn.TabIndex = 17;
            this.btnSignIn.Text = "SIGN IN";
            this.btnSignIn.UseVisualStyleBackColor = false;
            this.btnSignIn.ForeColorChanged += new System.EventHandler(this.BtnForeColorChanged);
            this.btnSignIn.TextChanged += new System.EventHandler(this.BtnSignInTextChanged);
            this.btnSignIn.Click += new System.EventHandler(this.BtnSignInClick);
            // 
            // txtSignInUserName
            // 
            this.txtSignInUserName.BackColor = System.Drawing.SystemColors.Window;
            this.txtSignInUserName.DefaultBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(147)))), ((int)(((byte)(153)))));
            this.txtSignInUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
            this.txtSignInUserName.Location = new System.Drawing.Point(44, 0);
            this.txtSignInUserName.Name = "txtSignInUserName";
            this.txtSignInUserName.Padding = new System.Windows.Forms.Padding(11, 7, 3, 3);
            this.txtSignInUserName.PasswordChar = '\0';
            this.txtSignInUserName.Size = new System.Drawing.Size(274, 28);
            this.txtSignInUserName.TabIndex = 0;
            this.txtSignInUserName.Text = "Username";
            this.txtSignInUserName.Watermark = "Username";
            // 
            // lnkForgotPassword
            // 
            this.lnkForgotPassword.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(110)))), ((int)(((byte)(168)))));
            this.lnkForgotPassword.AutoSize = true;
            this.lnkForgotPassword.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkForgotPassword.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.lnkForgotPassword.Location = new System.Drawing.Point(210, 74);
            this.lnkForgotPassword.Name = "lnkForgotPassword";
            this.lnkForgotPassword.Size = new System.Drawing.Size(0, 17);
            this.lnkForgotPassword.TabIndex = 14;
            this.lnkForgotPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkForgotPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkForgotPasswordLinkClicked);
            // 
            // pnlSplash
            // 
            this.pnlSplash.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSplash.Controls.Add(this.pictureBox2);
            this.pnlSplash.Location = new System.Drawing.Point(0, 86);
            this.pnlSplash.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pnlSplash.Name = "pnlSplash";
            this.pnlSplash.Size = new System.Drawing.Size(360, 218);
            this.pnlSplash.TabIndex = 34;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox2.Image = global::Elsavel.Client.Agent.Properties.Resources.animated_loading;
            this.pictureBox2.InitialImage = global::Elsavel.Client.Agent.Properties.Resources.animated_loading;
            this.pictureBox2.Location = new System.Drawing.Point(132, 7);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(95, 66);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // btnSignInWithAzureAD
            // 
            this.btnSignInWithAzureAD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSignInWithAzureAD.BackColor = System.Drawing.Color.Transparent;
            this.btnSignInWithAzureAD.FlatAppearance.BorderSize = 0;
            this.btnSignInWithAzureAD.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSignInWithAzureAD.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSignInWithAzureAD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSignInWithAzureAD.ForeColor = System.Drawing.Color.White;
            this.btnSignInWithAzureAD.Image = ((System.Drawing.Image)(resources.GetObject("btnSignInWithAzureAD.Image")));
            this.btnSignInWithAzureAD.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSignInWithAzureAD.Location = new System.Drawing.Point(92, 392);
            this.btnSignInWithAzureAD.Margin = new System.Windows.Forms.Padding(0);
            this.btnSignInWithAzureAD.Name = "btnSignInWithAzureAD";
            this.btnSignInWithAzureAD.Size = new System.Drawing.Size(360, 28);
            this.btnSignInWithAzureAD.TabIndex = 19;
            this.btnSignInWithAzureAD.Tag = "3";
            this.btnSignInWithAzureAD.Text = "Sign in WITH AZURE AD";
            this.btnSignInWithAzureAD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSignInWithAzureAD.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSignInWithAzureAD.UseVisualStyleBackColor = true;
            this.btnSignInWithAzureAD.Visible = false;
            this.btnSignInWithAzureAD.ForeColorChanged += new System.EventHandler(this.BtnForeColorChanged);
            this.btnSignInWithAzureAD.Click += new System.EventHandler(this.BtnSignInWithAzureAdClick);
            this.btnSignInWithAzureAD.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnSignInWithSalesforceMouseDown);
            this.btnSignInWithAzureAD.MouseLeave += new System.EventHandler(this.BtnSignInWithSalesforceMouseLeave);
            this.btnSignInWithAzureAD.MouseHover += new System.EventHandler(this.BtnSignInWithSalesforceMouseHover);
            // 
            // btnSignInWithSalesforce
            // 
            this.btnSignInWithSalesforce.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSignInWithSalesforce.BackColor = System.Drawing.Color.Transparent;
            this.btnSignInWithSalesforce.FlatAppearance.BorderSize = 0;
            this.btnSignInWithSalesforce.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSignInWithSalesforce.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSignInWithSalesforce.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSignInWithSalesforce.ForeColor = System.Drawing.Color.White;
            this.btnSignInWithSalesforce.Image = ((System.Drawing.Image)(resources.GetObject("btnSignInWithSalesforce.Image")));
            this.btnSignInWithSalesforce.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSignInWithSalesforce.Location = new System.Drawing.Point(92, 362);
            this.btnSignInWithSalesforce.Margin = new System.Windows.Forms.Padding(0);
            this.btnSignInWithSalesforce.Name = "btnSignInWithSalesforce";
            this.btnSignInWithSalesforce.Size = new System.Drawing.Size(360, 28);
            this.btnSignInWithSalesforce.TabIndex = 18;
            this.btnSignInWithSalesforce.Tag = "2";
            this.btnSignInWithSalesforce.Text = "SIGN IN WITH SALESFORCE";
            this.btnSignInWithSalesforce.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSignInWithSalesforce.UseVisualStyleBackColor = true;
            this.btnSignInWithSalesforce.Visible = false;
            this.btnSignInWithSalesforce.ForeColorChanged += new System.EventHandler(this.BtnForeColorChanged);
            this.btnSignInWithSalesforce.Click += new System.EventHandler(this.BtnSignInWithSalesforceClick);
            this.btnSignInWithSalesforce.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnSignInWithSalesforceMouseDown);
            this.btnSignInWithSalesforce.MouseLeave += new System.EventHandler(this.BtnSignInWithSalesforceMouseLeave);
            this.btnSignInWithSalesforce.MouseHover += new System.EventHandler(this.BtnSignInWithSalesforceMouseHover);
            // 
            // btnSignInWithBradevex
            // 
            this.btnSignInWithBradevex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSignInWithBradevex.BackColor = System.Drawing.Color.Transparent;
            this.btnSignInWithBradevex.FlatAppearance.BorderSize = 0;
            this.btnSignInWithBradevex.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSignInWithBradevex.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSignInWithBradevex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSignInWithBradevex.ForeColor = System.Drawing.Color.White;
            this.btnSignInWithBradevex.Image = ((System.Drawing.Image)(resources.GetObject("btnSignInWithBradevex.Image")));
            this.btnSignInWithBradevex.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSignInWithBradevex.Location = new System.Drawing.Point(92, 422);
            this.btnSignInWithBradevex.Margin = new System.Windows.Forms.Padding(0);
            this.btnSignInWithBradevex.Name = "btnSignInWithBradevex";
            this.btnSignInWithBradevex.Size = new System.Drawing.Size(360, 28);
            this.btnSignInWithBradevex.TabIndex = 20;
            this.btnSignInWithBradevex.Tag = "4";
            this.btnSignInWithBradevex.Text = "Sign in WITH BRADEVEX";
            this.btnSignInWithBradevex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSignInWithBradevex.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSignInWithBradevex.UseVisualStyleBackColor = true;
            this.btnSignInWithBradevex.Visible = false;
            this.btnSignInWithBradevex.ForeColorChanged += new System.EventHandler(this.BtnForeColorChanged);
            this.btnSignInWithBradevex.Click += new System.EventHandler(this.BtnSignInWithBradevexClick);
            this.btnSignInWithBradevex.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnSignInWithSalesforceMouseDown);
            this.btnSignInWithBradevex.MouseLeave += new System.EventHandler(this.BtnSignInWithSalesforceMouseLeave);
            this.btnSignInWithBradevex.MouseHover += new System.EventHandler(this.BtnSignInWithSalesforceMouseHover);
            // 
            // lblDistributorLogo
            // 
            this.lblDistributorLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDistributorLogo.BackColor = System.Drawing.Color.Transparent;
            this.lblDistributorLogo.Location = new System.Drawing.Point(0, 342);
            this.lblDistributorLogo.Margin = new System.Windows.Forms.Padding(32, 44, 32, 44);
            this.lblDistributorLogo.Name = "lblDistributorLogo";
            this.lblDistributorLogo.Size = new System.Drawing.Size(544, 106);
            this.lblDistributorLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.lblDistributorLogo.TabIndex = 36;
            this.lblDistributorLogo.TabStop = false;
            this.lblDistributorLogo.Visible = false;
            // 
            // btnSignInWithOneLogin
            // 
            this.btnSignInWithOneLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSignInWithOneLogin.BackColor = System.Drawing.Color.Transparent;
            this.btnSignInWithOneLogin.FlatAppearance.BorderSize = 0;
            this.btnSignInWithOneLogin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSignInWithOneLogin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSignInWithOneLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSignInWithOneLogin.ForeColor = System.Drawing.Color.White;
            this.btnSignInWithOneLogin.Location = new System.Drawing.Point(92, 422);
            this.btnSignInWithOneLogin.Margin = new System.Windows.Forms.Padding(0);
            this.btnSignInWithOneLogin.Name = "btnSignInWithOneLogin";
            this.btnSignInWithOneLogin.Size = new System.Drawing.Size(360, 28);
            this.btnSignInWithOneLogin.TabIndex = 21;
            this.btnSignInWithOneLogin.Tag = "5";
            this.btnSignInWithOneLogin.Text = "Sign in WITH ONELOGIN";
            this.btnSignInWithOneLogin.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSignInWithOneLogin.UseVisualStyleBackColor = true;
            this.btnSignInWithOneLogin.Visible = false;
            this.btnSignInWithOneLogin.ForeColorChanged += new System.EventHandler(this.BtnForeColorChanged);
            this.btnSignInWithOneLogin.Click += new System.EventHandler(this.BtnSignInWithIdPOneLoginClick);
            this.btnSignInWithOneLogin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnSignInWithSalesforceMouseDown);
            this.btnSignInWithOneLogin.MouseHover += new System.EventHandler(this.BtnSignInWithSalesforceMouseHover);
            // 
            // btnSignInWithOkta
            // 
            this.btnSignInWithOkta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSignInWithOkta.BackColor = System.Drawing.Color.Transparent;
            this.btnSignInWithOkta.FlatAppearance.BorderSize = 0;
            this.btnSignInWithOkta.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSignInWithOkta.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSignInWithOkta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSignInWithOkta.ForeColor = System.Drawing.Color.White;
            this.btnSignInWithOkta.Location = new System.Drawing.Point(92, 422);
            this.btnSignInWithOkta.Margin = new System.Windows.Forms.Padding(0);
            this.btnSignInWithOkta.Name = "btnSignInWithOkta";
            this.btnSignInWithOkta.Size = new System.Drawing.Size(360, 28);
            this.btnSignInWithOkta.TabIndex = 22;
            this.btnSignInWithOkta.Tag = "6";
            this.btnSignInWithOkta.Text = "Sign in WITH OKTA";
            this.btnSignInWithOkta.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSignInWithOkta.UseVisualStyleBackColor = true;
            this.btnSignInWithOkta.Visible = false;
            this.btnSignInWithOkta.ForeColorChanged += new System.EventHandler(this.BtnForeColorChanged);
            this.btnSignInWithOkta.Click += new System.EventHandler(this.BtnSignInWithIdPOktaClick);
            this.btnSignInWithOkta.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnSignInWithSalesforceMouseDown);
            this.btnSignInWithOkta.MouseHover += new System.EventHandler(this.BtnSignInWithSalesforceMouseHover);
            // 
            // LoginView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.ClientSize = new System.Drawing.Size(544, 494);
            this.Controls.Add(this.btnSignInWithBradevex);
            this.Controls.Add(this.btnSignInWithOneLogin);
            this.Controls.Add(this.btnSignInWithOkta);
            this.Controls.Add(this.tsSignInAdvanced);
            this.Controls.Add(this.pnlSignInView);
            this.Controls.Add(this.btnSignInWithAzureAD);
            this.Controls.Add(this.btnSignInWithSalesforce);
            this.Controls.Add(this.lblDistributorLogo);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.Name = "LoginView";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.LoginViewLoad);
            this.Controls.SetChildIndex(this.lblDistributorLogo, 0);
            this.Controls.SetChildIndex(this.btnSignInWithSalesforce, 0);
            this.Controls.SetChildIndex(this.btnSignInWithAzureAD, 0);
            this.Controls.SetChildIndex(this.pnlSignInView, 0);
            this.Controls.SetChildIndex(this.tsSignInAdvanced, 0);
            this.Controls.SetChildIndex(this.btnSignInWithOkta, 0);
            this.Controls.SetChildIndex(this.btnSignInWithOneLogin, 0);
            this.Controls.SetChildIndex(this.btnSignInWithBradevex, 0);
            this.tsSignInAdvanced.ResumeLayout(false);
            this.tsSignInAdvanced.PerformLayout();
            this.pnlSignInView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblLogo)).EndInit();
            this.pnlCredentials.ResumeLayout(false);
            this.pnlCredentials.PerformLayout();
            this.pnlSplash.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDistributorLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
