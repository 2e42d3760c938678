using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

using Elsavel.Client.Agent.Tcp;
using Elsavel.Client.Common;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Common;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// Edits the account id and the proxies of the web service (HTTP) and of the notification
    /// channel (TCP). OK stores them, looks the account's service providers up again and keeps
    /// those that answer: the web service then uses them, or has none when none answered.
    /// </summary>
    internal sealed class ConnectionSettingsForm : LocalizableForm
    {
        /// <summary>
        /// The TCP proxy is stored as these five fields joined with '\r': type, host, port, user
        /// name and password. A stored value with fewer fields loads as None.
        /// </summary>
        private const int ProxyFieldCount = 5;

        private ImLabel lblAccountId;
        private ImLabel lblHttpProxy;
        private ImLabel lblTcpProxyType;
        private ImLabel lblTcpProxyHost;
        private ImLabel lblTcpProxyPort;
        private ImLabel lblTcpProxyUserName;
        private ImLabel lblTcpProxyPassword;
        private BorderTextbox txtAccountId;
        private BorderTextbox txtHttpProxy;
        private BorderCombobox cmbTcpProxyType;
        private BorderTextbox txtTcpProxyHost;
        private BorderTextbox txtTcpProxyPort;
        private BorderTextbox txtTcpProxyUserName;
        private BorderTextbox txtTcpProxyPassword;
        private DialogPanel dialogPanel;

        public ConnectionSettingsForm()
        {
            InitializeComponent();

            if (Globals.SettingsManager.AutoSizeEnabled)
                this.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);

            SetFormIcon();
            this.Text = Globals.ResourceManager.GetClearString("lnkConnectionSettings");

            // This runs after InitializeComponent, so setting the proxy type already runs the
            // handler that enables or disables the proxy fields.
            loadSettings();
        }

        protected override void ApplyLocalizationSettings()
        {
            lblAccountId.Text = Globals.ResourceManager.GetString("LabelAccountId");
            lblHttpProxy.Text = Globals.ResourceManager.GetString("LabelHttpProxy");
            lblTcpProxyType.Text = Globals.ResourceManager.GetString("LabelTcpProxy");
            lblTcpProxyHost.Text = Globals.ResourceManager.GetString("LabelProxyHost");
            lblTcpProxyPort.Text = Globals.ResourceManager.GetString("LabelProxyPort");
            lblTcpProxyUserName.Text = Globals.ResourceManager.GetString("lblSignInUserName");
            lblTcpProxyPassword.Text = Globals.ResourceManager.GetString("lblSignInPassword");
            // Only the text of item 0 changes. selectedProxyType reads the index, so the
            // translation does not change the type.
            cmbTcpProxyType.Items[0] = Globals.ResourceManager.GetString("Msg538");

            dialogPanel.ResultText = Globals.ResourceManager.GetString("OKText");
            dialogPanel.CancelText = Globals.ResourceManager.GetString("CancelText");
            dialogPanel.CancelButton.AutoSize = true;
        }

        /// <summary>
        /// The proxy type chosen, as TcpProtocol numbers it: the list follows its order from None.
        /// </summary>
        private TcpProtocol.ProxyType selectedProxyType
        {
            // Index 2 ("SOCKS4") gives None + 2.
            get { return (TcpProtocol.ProxyType)(cmbTcpProxyType.SelectedIndex + (int)TcpProtocol.ProxyType.None); }
        }

        private void loadSettings()
        {
            var settings = Globals.SettingsManager;

            txtAccountId.Text = settings.AccountId;
            // Only a WebProxy shows its address. Any other proxy, the system one included, shows
            // an empty box, and OK then saves the system proxy.
            txtHttpProxy.Text = (settings.HttpProxySettings as WebProxy)?.Address?.ToString() ?? string.Empty;

            // type, host, port, user, password
            string[] proxy = null;
            // The 5 matches the one Encode is given in applySettings; a value that does not decode
            // loads as None.
            if (HexStringBlock.TryDecode(settings.TcpProxySettingsEncodedString, 5, out string decoded))
                proxy = decoded.Split('\r');

            if (proxy != null && proxy.Length >= ProxyFieldCount)
            {
                // Clamped into the list, so a stored type outside it selects the first or last
                // item instead of throwing.
                cmbTcpProxyType.SelectedIndex = Math.Max(0, Math.Min(cmbTcpProxyType.Items.Count - 1,
                    (int)TcpProtocol.GetProxyType(proxy[0]) - (int)TcpProtocol.ProxyType.None));
                txtTcpProxyHost.Text = proxy[1];
                txtTcpProxyPort.Text = proxy[2];
                txtTcpProxyUserName.Text = proxy[3];
                txtTcpProxyPassword.Text = proxy[4];
            }
            else
            {
                cmbTcpProxyType.SelectedIndex = 0;
            }
        }

        private void cmbTcpProxyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Disabled fields keep their text, but with None it is not saved.
            bool viaProxy = selectedProxyType != TcpProtocol.ProxyType.None;
            txtTcpProxyHost.Enabled = viaProxy;
            txtTcpProxyPort.Enabled = viaProxy;
            txtTcpProxyUserName.Enabled = viaProxy;
            txtTcpProxyPassword.Enabled = viaProxy;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Only OK is checked and applied; any other close saves nothing.
            if (e.Cancel || DialogResult != DialogResult.OK)
                return;

            string accountId = txtAccountId.Text.Trim();
            if (accountId.Length == 0)
            {
                // Cancel keeps the dialog open; showError moves the focus to the field.
                e.Cancel = true;
                showError("Msg141", txtAccountId);
                return;
            }

            IWebProxy httpProxy;
            try
            {
                // An empty address is the system's proxy; "host:port" is taken as http://host:port.
                httpProxy = txtHttpProxy.Text.Trim().Length == 0
                    ? WebRequest.GetSystemWebProxy()
                    : new WebProxy(txtHttpProxy.Text.Trim(), true);
            }
            catch (UriFormatException)
            {
                e.Cancel = true;
                showError("MsgInvalidProxy", txtHttpProxy);
                return;
            }

            string[] tcpProxy = null;
            if (selectedProxyType != TcpProtocol.ProxyType.None)
            {
                // ushort parsing rejects anything outside 0 to 65535, and 0 is refused after it.
                // The host is trimmed; the user name and password are kept as typed.
                if (txtTcpProxyHost.Text.Trim().Length == 0 || !ushort.TryParse(txtTcpProxyPort.Text.Trim(), out ushort port) || port == 0)
                {
                    e.Cancel = true;
                    showError("MsgInvalidProxy", txtTcpProxyHost.Text.Trim().Length == 0 ? txtTcpProxyHost : txtTcpProxyPort);
                    return;
                }
                // The type is saved as its number and read back through TcpProtocol.GetProxyType.
                tcpProxy = new[]
                {
                    ((int)selectedProxyType).ToString(), txtTcpProxyHost.Text.Trim(), port.ToString(),
                    txtTcpProxyUserName.Text, txtTcpProxyPassword.Text
                };
            }

            // Probing blocks the UI thread. A failure is only logged: the dialog still closes as
            // OK, keeping whatever applySettings had set before the failure.
            Cursor = Cursors.WaitCursor;
            try
            {
                applySettings(accountId, httpProxy, tcpProxy);
            }
            catch (Exception ex)
            {
                Logging.LogEvent("Error applying connection settings", ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void applySettings(string accountId, IWebProxy httpProxy, string[] tcpProxy)
        {
            var settings = Globals.SettingsManager;

            settings.AccountId = accountId;
            // This applies to every WebRequest in the process that sets no proxy of its own.
            WebRequest.DefaultWebProxy = httpProxy;
            settings.SaveHttpProxySettings();
            // None saves an empty string, which loads again as None because it cannot give five
            // fields.
            settings.TcpProxySettingsEncodedString = tcpProxy == null ? string.Empty : HexStringBlock.Encode(string.Join("\r", tcpProxy), /*column*/5);

            string[] httpProviders = settings.GetServiceProviderList(accountId, "CSI", "HTTP");
            string[] tcpProviders = settings.GetServiceProviderList(accountId, "CSI", "TCP");
            string[] found;

            Globals.ProbeHttpServiceProviders(httpProviders, settings.HttpProxySettings, out found);
            // When no provider answers, the stored list keeps every provider looked up, while the
            // stub gets only those that answered, possibly none.
            settings.HttpAgentServiceProviderConnections = found != null && found.Length > 0 ? found : httpProviders;
            Globals.AgentWebServiceStub.CCAWSEndpoints = found ?? new string[0];

            // found is reused here; the second result is not needed.
            Globals.ProbeTcpConnectionSettings(tcpProviders, tcpProxy, out found, out string[] _);
            settings.TcpAgentServiceProviderConnections = found != null && found.Length > 0 ? found : tcpProviders;

            // Saved once at the end; a failure before it skips this save.
            settings.Save();
        }

        private void showError(string key, Control focus)
        {
            MessageBox.Show(this, Globals.ResourceManager.GetString(key), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            focus.Focus();
        }

        /// <summary>
        /// Row i puts its label at y 22 + 36i and its field 3 px higher at 19 + 36i, with tab
        /// indexes 2i and 2i + 1. Row 3 (TCP proxy host) gives 130, 127, 6 and 7. Each label's name
        /// is its field's name with the first three letters swapped for "lbl", so the field names
        /// must be set before the loop.
        /// </summary>
        private void InitializeComponent()
        {
            lblAccountId = new ImLabel();
            lblHttpProxy = new ImLabel();
            lblTcpProxyType = new ImLabel();
            lblTcpProxyHost = new ImLabel();
            lblTcpProxyPort = new ImLabel();
            lblTcpProxyUserName = new ImLabel();
            lblTcpProxyPassword = new ImLabel();
            txtAccountId = new BorderTextbox();
            txtHttpProxy = new BorderTextbox();
            cmbTcpProxyType = new BorderCombobox();
            txtTcpProxyHost = new BorderTextbox();
            txtTcpProxyPort = new BorderTextbox();
            txtTcpProxyUserName = new BorderTextbox();
            txtTcpProxyPassword = new BorderTextbox();
            dialogPanel = new DialogPanel();
            this.SuspendLayout();

            txtAccountId.Name = "txtAccountId";
            txtHttpProxy.Name = "txtHttpProxy";
            cmbTcpProxyType.Name = "cmbTcpProxyType";
            txtTcpProxyHost.Name = "txtTcpProxyHost";
            txtTcpProxyPort.Name = "txtTcpProxyPort";
            txtTcpProxyUserName.Name = "txtTcpProxyUserName";
            txtTcpProxyPassword.Name = "txtTcpProxyPassword";

            ImLabel[] labels = { lblAccountId, lblHttpProxy, lblTcpProxyType, lblTcpProxyHost, lblTcpProxyPort, lblTcpProxyUserName, lblTcpProxyPassword };
            Control[] fields = { txtAccountId, txtHttpProxy, cmbTcpProxyType, txtTcpProxyHost, txtTcpProxyPort, txtTcpProxyUserName, txtTcpProxyPassword };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].BackColor = Color.Transparent;
                labels[i].Location = new Point(16, 22 + i * 36);
                labels[i].Name = "lbl" + fields[i].Name.Substring(3);
                labels[i].Size = new Size(170, 20);
                labels[i].TabIndex = i * 2;
                fields[i].Location = new Point(190, 19 + i * 36);
                fields[i].Size = new Size(260, 23);
                fields[i].TabIndex = i * 2 + 1;
                this.Controls.Add(labels[i]);
                this.Controls.Add(fields[i]);
            }
            txtTcpProxyPort.MaxLength = 5;
            txtTcpProxyPort.Size = new Size(80, 23);
            txtTcpProxyPassword.UseSystemPasswordChar = true;
            // 
            // cmbTcpProxyType
            // 
            cmbTcpProxyType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTcpProxyType.Items.AddRange(new object[] { "None", "HTTP", "SOCKS4", "SOCKS4a", "SOCKS5" });
            cmbTcpProxyType.SelectedIndexChanged += new EventHandler(cmbTcpProxyType_SelectedIndexChanged);
            // 
            // dialogPanel
            // 
            dialogPanel.BackColor = Color.White;
            dialogPanel.Dock = DockStyle.Bottom;
            dialogPanel.Name = "dialogPanel";
            dialogPanel.Size = new Size(466, 48);
            dialogPanel.TabIndex = 14;
            // 
            // ConnectionSettingsForm
            // 
            this.AcceptButton = dialogPanel.AcceptButton;
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(247, 247, 247);
            this.CancelButton = dialogPanel.CancelButton;
            this.ClientSize = new Size(466, 332);
            this.Controls.Add(dialogPanel);
            this.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
