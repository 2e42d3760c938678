using System;
using System.Web;
using System.Web.Services;
using System.Net;
using System.Text;
using System.Globalization;
using System.Web.Services.Protocols;

namespace Elsavel.Client.Common
{
    /// <summary>
    /// Holds the proxy server settings used by the web service proxies.
    /// </summary>
	[Serializable()]
	public class ProxyServerSettings
    {
        #region Private members

        #region Values

        /// <summary>
        /// The setting value
        /// </summary>
        private string[] _settings;


        #endregion


        #region Fields


        /// <summary>
        /// Initializes a new instance of the <see cref="ProxyServerSettings"/> class.
        /// </summary>
        public ProxyServerSettings()
        {
            SetDefaultSettings();
        }


        #endregion


        #region Methods



		#endregion

		#endregion


		#region Public properties

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName
        {
            // Indices 0 to 4 fix the order in which settings are stored in the hex block. Changing
            // them breaks blocks that were already saved.
            get { return getSettingValue(0); }
            set { setSettingValue(0, value); }
        }


        /// <summary>
        /// Gets or sets the domain.
        /// </summary>
        /// <value>The domain.</value>
        public string Domain
        {
            get { return getSettingValue(1); }
            set { setSettingValue(1, value); }
        }


        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password
        {
            get { return getSettingValue(2); }
            set { setSettingValue(2, value); }
        }


        /// <summary>
        /// Sets the settings.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="port">The port.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="domain">The domain.</param>
        /// <param name="password">The password.</param>
        public void SetSettings(string host, int port, string userName, string domain, string password)
        {
            Host = host;
            Port = port.ToString();
            UserName = userName;
            Domain = domain;
            Password = password;
        }


        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        /// <value>The host.</value>
        public string Host
        {
            get { return getSettingValue(3); }
            set { setSettingValue(3, value); }
        }


        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>The port.</value>
        public string Port
        {
            get { return getSettingValue(4); }
            set { setSettingValue(4, value); }
        }
    
        #endregion


        #region public methods


        /// <summary>
        /// Sets the default settings.
        /// </summary>
        public void SetDefaultSettings()
        {
            // The array length sets how many values a hex block holds, and the port defaults to
            // "80".
            _settings = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, "80" };
        }


        /// <summary>
        /// Gets the settings as a hex string block.
        /// </summary>
        /// <returns>The settings encoded as a hex string block.</returns>
        public string GetSettingsAsHexStringBlock()
        {
            StringBuilder builder = new StringBuilder();
            string str;
            int num2;
            for (int i = 0; i < _settings.Length; i++)
            {
                // Every value, including the last, ends with '\r', which the reader uses as the
                // separator. A value that contains '\r' is therefore split when read back.
                builder.AppendFormat("{0}\r", _settings[i]);
            }
            str = builder.ToString();
            builder = new StringBuilder();
            for (num2 = 0; num2 < str.Length; num2++)
            {
                // This is the same four-digit hex encoding as HexStringBlock.Encode. The default
                // settings "\r\r\r\r80\r" give 28 digits.
                string chars = char.ConvertToUtf32(str, num2).ToString("x");
                int num3 = chars.Length;
                if (num3 < 4)
                {
                    chars = new string('0', 4 - num3) + chars;
                }
                builder.Append(chars);
            }
            // The rotation of 5 must match the one used in SetSettingsFromHexStringBlock.
            return this.rotateStringLeft(builder.ToString(), 5);
        }


        /// <summary>
        /// Sets the settings from a hex string block.
        /// </summary>
        /// <param name="hexBlock">The hex string block.</param>
        public void SetSettingsFromHexStringBlock(string hexBlock)
        {
            // Defaults are restored first, so any setting missing from the block keeps its default
            // value. If parsing throws partway, the values read before the failure stay set.
            SetDefaultSettings();
            if (string.IsNullOrEmpty(hexBlock))
                return;

            hexBlock = rotateStringRight(hexBlock, 5);
            StringBuilder builder = new StringBuilder();
            int index = 0;
            int num2 = 0;
            while (index < hexBlock.Length)
            {
                string str = char.ConvertFromUtf32(int.Parse(hexBlock.Substring(index, 4), NumberStyles.AllowHexSpecifier));
                if (str == '\r'.ToString())
                {
                    // Values past index 4 are ignored by setSettingValue. Text after the last '\r'
                    // is dropped because it is never flushed.
                    setSettingValue(num2, builder.ToString());
                    builder = new StringBuilder();
                    num2++;
                }
                else
                {
                    builder.Append(str);
                }
                index += 4;
            }
        }

        /// <summary>
        /// Configures the web service proxy.
        /// </summary>
        /// <param name="webService">The web service.</param>
        public void ConfigureWebServiceProxy(SoapHttpClientProtocol webService)
        {
            if (webService == null)
                return;

            IWebProxy proxy = null;

            // An empty host means the system proxy is used, and no credentials are set on it here.
            if (string.IsNullOrEmpty(Host))
                proxy = WebRequest.GetSystemWebProxy();
            else
            {
                // Port must hold a decimal number, because int.Parse throws on an empty or
                // non-numeric value.
                WebProxy webProxy = new WebProxy(Host, int.Parse(Port));

                // Without a user name the proxy uses the default credentials of the current user.
                // Domain and Password are only used when UserName is set.
                if (string.IsNullOrEmpty(UserName))
                    webProxy.UseDefaultCredentials = true;

                else if (string.IsNullOrEmpty(Domain))
                    webProxy.Credentials = new NetworkCredential(UserName, Password);

                else
                    webProxy.Credentials = new NetworkCredential(UserName, Password, Domain);

                proxy = webProxy;
            }

            if (proxy != null)
                webService.Proxy = proxy;
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Gets the value of a setting.
        /// </summary>
        /// <param name="settingIndex">the setting index.</param>
        /// <returns>setting value if found or null if the setting index was invalid.</returns>
        private string getSettingValue(int settingIndex)
        {
            // An index outside 0 to 4 returns null instead of throwing.
            if (settingIndex > -1 && settingIndex < _settings.Length)
                return _settings[settingIndex];

            return null;
        }


        /// <summary>
        /// Sets the value of the setting.
        /// </summary>
        /// <param name="settingIndex">the setting index.</param>
        /// <param name="value">Value to be set.</param>
        private void setSettingValue(int settingIndex, string value)
        {
            if (settingIndex > -1 && settingIndex < _settings.Length)
            {
                if (value == null)  //Make sure you cannot store a null value - storing empty instead
                    _settings[settingIndex] = string.Empty;

                else
                    _settings[settingIndex] = value;
            }
        }


        /// <summary>
        /// Rotates the string value to the left by the specified number of rotations.
        /// </summary>
        /// <param name="s">The string value.</param>
        /// <param name="rotations">The number of rotations.</param>
        /// <returns>The rotated string.</returns>
        private string rotateStringLeft(string s, int rotations)
        {
            if (string.IsNullOrEmpty(s))
                return s;

            // A string shorter than the rotation count is returned unrotated.
            if (s.Length < rotations)
                return s;

            return s.Substring(rotations) + s.Substring(0, rotations);
        }


        /// <summary>
        /// Rotates the string value to the right by the specified number of rotations.
        /// </summary>
        /// <param name="s">The string value.</param>
        /// <param name="rotations">The number of rotations.</param>
        /// <returns>The rotated string.</returns>
        private string rotateStringRight(string s, int rotations)
        {
            if (string.IsNullOrEmpty(s))
                return s;

            // Rotating right by r equals rotating left by length minus r.
            return rotateStringLeft(s, s.Length - rotations);
        }
        
        #endregion
    }
}
