/*
 * Gathers the values the agent client shares: command line switches, ids of known forms, list
 * column positions, service endpoints and URL templates, network and session timeouts, and default
 * queue status colours. Everything is const except the colours, which are static readonly because
 * Color values cannot be constants and are computed when the type initializes.
 */
namespace Elsavel.Client.Agent {

    using System.Drawing;

    internal static class Constants {
        // Media type ids
        public const string CSIMediaTypeId = "CSI";
        // Command line and command line arguments
        public const string CmdLineArg_LId = "/lid=";
        /// <summary>
        /// Switches that end in ':' or '=' take a value written directly after them. Those with no
        /// trailing separator, such as the flags below, stand alone.
        /// </summary>
        public const string CmdLineArg_Culture = "/culture:";
        public const string CmdLineArg_ClientId = "/clientId:";
        public const string CmdLineArg_UserName = "/user:";
        public const string CmdLineArg_Password = "/pwd:";
        public const string CmdLineArg_PhoneExt = "/phoneExt:";
        public const string CmdLineArg_TakeOverPhoneExt = "/takeOverPhoneExt";
        public const string CmdLineArg_NoSplash = "/nosplash";
        public const string CmdLineArg_NoDiscovering = "/noDiscovering";
        public const string CmdLineArg_NoProbing = "/noProbing";
        public const string CmdLineArg_NoLocalSettings = "/noLocalSettings";
        public const string CmdLineArg_ClickToDial = "/dial:";
        public const string CmdLineArg_NoShadow = "/noshadow"; // Do not read the database for passwords nor login information
        // Known forms
        public const int CallClassificationFormId = 1010;
        public const int DialOutFormId = 1020;
        public const int ForwardCallFormId = 1030;
        public const int PhoneBookFormId = 1040;
        // Constants
        public const int ListViewTotalCallsColumnIndex = 2;
        public const int ListViewWaitTimeColumnIndex = 3;
        // Defaults
        public const string DefaultClientId = "demo";
        public const string DefaultResLocWSUrlList = "https://manage.agentcloud.example/resourcelocator/default.asmx";
        public const string DefaultCCAWSUrlList = "https://pop0-ccaws.agentcloud.example/cca.ws/default.asmx";
        /// <summary>
        /// Endpoints are host:port pairs separated by semicolons, so this one host is offered on
        /// port 443 and then on port 80.
        /// </summary>
        public const string DefaultTcpServiceProviders = "pop0-ccans.agentcloud.example:443;pop0-ccans.agentcloud.example:80";
        /// <summary>
        /// These URL templates contain the token $ACCTID$ in place of a per-account host part, and
        /// the sign-in template also carries $IDP$ in its query string.
        /// </summary>
        public const string DefaultClickToDialUrl = "https://$ACCTID$.agentcloud.example/clicktodial/default.aspx";
        public const string DefaultForgotPasswordUrl = "https://$ACCTID$.agentcloud.example/portal/forgotpassword.aspx";
        public const string DefaultSSOLoginUrl = "https://$ACCTID$.agentcloud.example/portal/clientsignin.aspx?idp=$IDP$&app=cca";
        public const string DefaultSSOLoginTokenUrl = "https://$ACCTID$.agentcloud.example/portal/saml/token.aspx";
        public const string DefaultSSOLogoutUrl = "https://$ACCTID$.agentcloud.example/portal/logout.aspx";
        public const int TcpBufferSize = 8192;
        public const int DefaultTcpMaxRetries = 3;
        public const string DefaultEmailFileExt = "mht";
        /// <summary>
        /// HTTP and dial-out timeouts are in milliseconds, so 15 * 1000 is 15000 ms. The dial-out
        /// wait is 15 seconds longer than the long HTTP timeout.
        /// </summary>
        public const int DefaultShortHttpMsTimeout = 15 * 1000; // 15 sec
        public const int DefaultLongHttpMsTimeout = 60 * 1000; // 1 min
        public const int DefaultDialoutMsTimeout = 75 * 1000; // 1:15 min
        public const int DefaultSessionRenewalMinutes = 0;
        public const int DefaultIdlingActivityMaxMinutes = 0;
        /// <summary>
        /// This timeout and the two refresh delays below are counted in seconds, unlike the
        /// minute-based defaults just above.
        /// </summary>
        public const int IdleSessionClosingSecondsTimeout = 120;
        public const int DefaultPhoneBookRefreshSecsDelay = 30;
        public const int LoggedAgentsRefreshSecsDelay = 30;
        /// <summary>
        /// Colours are stored as packed ARGB integers. FromArgb with three components sets alpha to
        /// 255, so (45, 49, 58) becomes 0xFF2D313A.
        /// </summary>
        public static readonly int DefaultUnusedQueueRgbColor = Color.FromArgb(45, 49, 58).ToArgb();
        public static readonly int DefaultHealthyQueueRgbColor = Color.FromArgb(82, 137, 40).ToArgb();
        public static readonly int DefaultAttentionQueueRgbColor = Color.FromArgb(226, 111, 16).ToArgb();
        public static readonly int DefaultPoorQueueRgbColor = Color.FromArgb(237, 28, 36).ToArgb();
    }
}
