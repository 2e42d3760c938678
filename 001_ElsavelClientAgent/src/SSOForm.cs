using System;
using System.Windows.Forms;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// Base of the single sign-on dialogs. It holds the identity provider's addresses and the token
    /// read from its page, and starts the sequence when shown: the logout page when there is one,
    /// else the blank page. The derived forms drive their browser through the three invokers: any
    /// page met while logging out leads to the blank page, and the blank page to the login page.
    /// </summary>
    public class SSOForm : LocalizableForm
    {
        /// <summary>
        /// The page every sequence passes through before the login page.
        /// </summary>
        protected const string BlankPageUrl = "about:blank";

        protected enum LoginState
        {
            Unknown,
            LogingIn,
            LogingOut
        }

        public SSOForm(string userDataFolder)
        {
            UserDataFolder = userDataFolder;

            InitializeComponent();

            SetFormIcon();
            SetFormTitle();
        }

        /// <summary>
        /// The browser's profile folder; empty for the engine's default one.
        /// </summary>
        public string UserDataFolder { get; }

        public Uri LoginUri { get; set; }

        /// <summary>
        /// Null skips the logout and goes straight to the login page.
        /// </summary>
        public Uri LogOutUri { get; set; }

        /// <summary>
        /// The page holding the token; only its last segment is compared.
        /// </summary>
        public Uri LoginTokenUri { get; set; }

        /// <summary>
        /// How long a page transition may take. Kept here for engines without a timer of their own.
        /// </summary>
        public virtual int BrowseMillisecsTimeout { get; set; }

        /// <summary>
        /// The token found on the token page; null until then.
        /// </summary>
        public string Token { get; protected set; }

        /// <summary>
        /// Stays Unknown until a derived form sets it; nothing in this class changes it.
        /// </summary>
        protected LoginState CurrentLoginState { get; set; }

        protected string TargetLoginTokenSegment
        {
            get { return GetLastSegmentFromUri(LoginTokenUri); }
        }

        /// <summary>
        /// Set by the derived forms. OnShown runs one of them, and a null one is skipped.
        /// </summary>
        protected MethodInvoker NavigateToBlankPageInvoker { get; set; }

        protected MethodInvoker NavigateToLoginUriInvoker { get; set; }

        protected MethodInvoker NavigateToLogoutUriInvoker { get; set; }

        /// <summary>
        /// "https://host/sso/token/" and "https://host/sso/token" both give "token"; null gives an
        /// empty string.
        /// </summary>
        protected static string GetLastSegmentFromUri(Uri uri)
        {
            // With no token page set, the compared segment is empty.
            if (uri == null)
                return string.Empty;

            string[] segments = uri.Segments;
            return segments.Length > 0 ? segments[segments.Length - 1].Trim('/') : string.Empty;
        }

        protected override void OnShown(EventArgs e)
        {
            // base.OnShown raises the Shown event before the first navigation is queued.
            base.OnShown(e);

            // Posted, so the first navigation starts once the dialog is up.
            MethodInvoker start = LogOutUri != null ? NavigateToLogoutUriInvoker : NavigateToBlankPageInvoker;
            // When the needed invoker is unset, nothing is queued and the dialog stays idle. A
            // LogOutUri without a logout invoker does not fall back to the blank page.
            if (start != null)
                BeginInvoke(start);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SSOForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.MinimizeBox = false;
            this.Name = "SSOForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
