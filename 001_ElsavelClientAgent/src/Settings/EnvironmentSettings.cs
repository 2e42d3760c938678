using Elsavel.Common;

namespace Elsavel.Client.Agent.Settings
{
    /// <summary>
    /// Settings of the installation, read once from the appSettings of the application
    /// configuration. The URLs hold the $ACCTID$ (and, for sign-in and sign-out, $IDP$) markers
    /// that the callers replace.
    /// </summary>
    public class EnvironmentSettings
    {
        /// <summary>
        /// Numeric DistributorPlatform value used until discovery reports the account's one.
        /// </summary>
        public string PreferredDistributorPlatform { get; } = AppSettingsHelper.GetAppSetting("preferredDistributorPlatform", string.Empty);
        /// <summary>
        /// Numeric BrandingPlatform value used until discovery reports the account's one.
        /// </summary>
        public string PreferredBrandingPlatform { get; } = AppSettingsHelper.GetAppSetting("preferredBrandingPlatform", string.Empty);
        public string ForgotPasswordUrl { get; } = AppSettingsHelper.GetAppSetting("forgotPasswordUrl", Constants.DefaultForgotPasswordUrl);
        public string SSOLoginUrl { get; } = AppSettingsHelper.GetAppSetting("ssoLoginUrl", Constants.DefaultSSOLoginUrl);
        public string SSOTokenUrl { get; } = AppSettingsHelper.GetAppSetting("ssoTokenUrl", Constants.DefaultSSOLoginTokenUrl);
        public string SSOLogOutUrl { get; } = AppSettingsHelper.GetAppSetting("ssoLogOutUrl", Constants.DefaultSSOLogoutUrl);
    }
}
