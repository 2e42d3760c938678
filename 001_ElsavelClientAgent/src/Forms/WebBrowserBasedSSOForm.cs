using System;
using System.Windows.Forms;

namespace Elsavel.Client.Agent.Forms
{
  /// <summary>
  /// Web browser based Single Sign-On (SSO) dialog.
  /// </summary>
  public partial class WebBrowserBasedSSOForm : SSOForm
  {
    #region Constructor/Destructor

    /// <summary>
    /// Create the instance of WebBrowserBasedSSOForm dialog.
    /// </summary>
    /// <param name="userDataFolder">User data folder.</param>
    public WebBrowserBasedSSOForm(string userDataFolder) : base(userDataFolder)
    {
      InitializeComponent();

      // The invokers are built once so the Navigated handler can queue the next navigation through
      // BeginInvoke, which runs it after the current event returns rather than inside it.
      NavigateToBlankPageInvoker = new MethodInvoker(navigateToBlankPage);
      NavigateToLoginUriInvoker = new MethodInvoker(navigateToLoginUri);
      NavigateToLogoutUriInvoker = new MethodInvoker(navigateToLogoutUri);

      wbcWebBrowser.Navigating += (sender, e) =>
      {
        Cursor = Cursors.WaitCursor;
      };

      wbcWebBrowser.Navigated += (sender, e) =>
      {
        Cursor = Cursors.Default;

        // While logging out, any page other than the logout URI sends the browser to the blank
        // page. Arriving there then starts the login navigation.
        if ((CurrentLoginState == LoginState.LogingOut) &&
            (Uri.Compare(e.Url, LogOutUri, UriComponents.AbsoluteUri, UriFormat.UriEscaped, StringComparison.InvariantCultureIgnoreCase) != 0))
        {
          BeginInvoke(NavigateToBlankPageInvoker);
        }
        else if(String.Compare(e.Url.ToString(), BlankPageUrl, true) == 0)
        {
          // We have arrived to the blank page. Its time to request Okta to present the SSO form
          // so the user can enter its username and password to obtain a set of valid SSO  cookies.
          BeginInvoke(NavigateToLoginUriInvoker);
        }
        else
        {
          Elsavel.Common.Logging.LogEvent(string.Format("Navigated to: {0}.", e.Url.ToString()));
        }
      };

      wbcWebBrowser.DocumentCompleted += (sender, e) =>
      {
        // Only a page whose last URI segment matches TargetLoginTokenSegment, ignoring case, is
        // searched for the token. Every other completed document is ignored.
        if (String.Compare(GetLastSegmentFromUri(e.Url), TargetLoginTokenSegment, true) != 0)
        {
          // Not the page which contains the token.
          return;
        }

        var doc = wbcWebBrowser.Document;

        if (doc == null)
        {
          return;
        }

        // Then we know Okta has loaded the callback page with the token, search for it.
        var tokenElement = doc.GetElementById("token");

        if (tokenElement == null)
        {
          return;
        }

        // And then return the obtained token and close window.
        Token = tokenElement.InnerText;

        // Token is assigned even when empty, but the dialog result is set only for a non-empty
        // value, so an empty token leaves the dialog open.
        if (!string.IsNullOrEmpty(Token))
        {
          DialogResult = DialogResult.OK;
        }
      };
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Suppress IE cookie persist.
    /// </summary>
    public void SupressCookiePersistForIE()
    {
      // Failures are only logged, so the sign-on flow goes on either way.
      try
      {
        if (Agent.Helpers.WinInetHelper.SupressCookiePersist())
        {
          Elsavel.Common.Logging.LogEvent("Supressed IE cookie persist");
        }
        else
        {
          Elsavel.Common.Logging.LogEvent("Could not supress IE cookie persist");
        }
      }
      catch (Exception e)
      {
        Elsavel.Common.Logging.LogWarning("Could not supress IE cookie persist. " + e.Message);
      }
    }

    /// <summary>
    /// Ends the local IE browsing session.
    /// </summary>
    public void EndIEBrowsingSession()
    {
      try
      {
        if (Agent.Helpers.WinInetHelper.EndBrowserSession())
        {
          Elsavel.Common.Logging.LogEvent("Ended local IE browsing session");
        }
        else
        {
          Elsavel.Common.Logging.LogEvent("Could not end local IE browsing session");
        }
      }
      catch (Exception e)
      {
        Elsavel.Common.Logging.LogWarning("Could not end local IE browsing session. " + e.Message);
      }
    }
    #endregion

    #region Private Methods

    private void navigateToBlankPage()
    {
      // The state is reset before loading the blank page. If it stayed LogingOut, the Navigated
      // handler would see the blank page as a non-logout page and come back here again.
      CurrentLoginState = LoginState.Unknown;
      // Invalidate followed by Update repaints the form at once, before the navigation starts.
      Invalidate();
      Update();
      wbcWebBrowser.Navigate(BlankPageUrl);
    }

    private void navigateToLogoutUri()
    {
      CurrentLoginState = LoginState.LogingOut;
      // The browser stays hidden while logging out. navigateToLoginUri makes it visible again.
      wbcWebBrowser.Visible = false;
      Invalidate();
      Update();
      wbcWebBrowser.Navigate(LogOutUri);
    }

    private void navigateToLoginUri()
    {
      CurrentLoginState = LoginState.LogingIn;
      wbcWebBrowser.Visible = true;
      Invalidate();
      Update();
      wbcWebBrowser.Navigate(LoginUri);
    }
    #endregion
  } // class WebBrowserBasedSSOForm
} // namespace Elsavel.Client.Agent.Forms
