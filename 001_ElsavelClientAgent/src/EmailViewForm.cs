using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MimeKit;
using MimeKit.Text;

using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.Emailing;
using Elsavel.Client.Agent.Services;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Common;
using ErrorCode = Elsavel.Common.ErrorCode;
using CallTransferStatus = Elsavel.Common.CallTransferStatus;
using NameValuePair = Elsavel.Common.NameValuePair;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// Shows the email the agent works on (assigned from a queue or resumed from the suspended
    /// list), lets it be classified and released to the archive, to a queue or to the suspended
    /// emails, and offers the callback of a voicemail+ email. The window closes itself with OK once
    /// the email is released; the owner then reads AfterReleaseActivity. The agent cannot close it
    /// before releasing, so the owner disposes it when it must drop it unreleased.
    /// </summary>
    internal sealed class EmailViewForm : LocalizableForm
    {
        /// <summary>
        /// The callback of a voicemail+ email: the number to call and the caller id to present.
        /// </summary>
        public sealed class VoicemailPlusInfo
        {
            public enum DialStates
            {
                Initialized,
                Dialing,
                Connected
            }

            public string CallbackNumber { get; set; }
            public NameValuePair CallerId { get; set; }
            public DialStates DialState { get; set; }
        }

        // The headers that mark a voicemail+ email.
        private const string CallbackNumberHeader = "X-Voicemail-Callback-Number";
        private const string CallerIdNameHeader = "X-Voicemail-Caller-Id-Name";
        private const string CallerIdNumberHeader = "X-Voicemail-Caller-Id-Number";

        /// <summary>
        /// Values of the release target items, matched by btnRelease_Click.
        /// </summary>
        private const string ReleaseToArchive = "A";
        private const string ReleaseToQueue = "Q";
        private const string ReleaseToSuspended = "S";

        private ToolStrip tsActions;
        private ToolStripButton btnClassify;
        private ToolStripSeparator sepVoicemail;
        private ToolStripLabel lblCallbackNumber;
        private ToolStripButton btnCallBack;
        private ToolStripLabel lblVoicemailState;
        private TableLayoutPanel tlpHeader;
        private ImLabel lblFrom, lblTo, lblCc, lblSubject, lblDateReceived, lblQueue;
        private BorderTextbox txtFrom, txtTo, txtCc, txtSubject, txtDateReceived, txtQueue;
        private Panel pnlAttachments;
        private ImLabel lblAttachments;
        private BorderListbox lstAttachments;
        private BorderTextbox txtBody;
        private FlowLayoutPanel pnlRelease;
        private ImLabel lblReleaseTo;
        private BorderCombobox cmbReleaseTo;
        private BorderCombobox cmbQueues;
        private BorderCombobox cmbPriority;
        private BorderDateTimePicker dtpDueDate;
        private ImLabel lblAfterRelease;
        private BorderCombobox cmbAfterRelease;
        private ImButton btnRelease;

        private VoicemailPlusInfo _voicemailPlusInfo;
        private ItemDispositionInformationEx _disposition;
        private bool _classifyEnabled;
        private bool _released;

        public EmailViewForm()
        {
            InitializeComponent();

            if (Globals.SettingsManager.AutoSizeEnabled)
                this.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);

            SetFormIcon();
            this.Text = Globals.ResourceManager.GetString("Msg406");
        }

        #region Properties

        public int QueueId { get; set; }

        public string QueueName { get; set; }

        public MailInfo MailInfo { get; private set; }

        /// <summary>
        /// The status to take after the release: Value is the CallTransferStatus number, Name the
        /// activity's name when it is a custom (busy other) one.
        /// </summary>
        public NameValuePair AfterReleaseActivity
        {
            // Null when nothing is selected. The list starts on its first entry, Available.
            get { return cmbAfterRelease.SelectedItem as NameValuePair; }
        }

        #endregion

        public void LoadMail(MailInfo mailInfo, MimeMessage message)
        {
            if (mailInfo == null)
                throw new ArgumentNullException(nameof(mailInfo));
            if (message == null)
                throw new ArgumentNullException(nameof(message));

            MailInfo = mailInfo;
            string subject = message.Subject ?? mailInfo.Subject ?? string.Empty;
            this.Text = Globals.ResourceManager.GetString("Msg406") + ": " + subject;

            txtFrom.Text = EmailHelpers.InternetAddressListToString(message.From);
            txtTo.Text = EmailHelpers.InternetAddressListToString(message.To);
            txtCc.Text = EmailHelpers.InternetAddressListToString(message.Cc);
            txtSubject.Text = subject;
            // Stored in UTC and shown in the agent's local short date and time.
            txtDateReceived.Text = mailInfo.ReceivedDateUtc.ToLocalTime().ToString("g");
            txtQueue.Text = QueueName ?? mailInfo.QueueName;

            string body = message.TextBody;
            // The HTML part is converted only when there is no plain text part.
            if (body == null && message.HtmlBody != null)
                body = htmlToText(message.HtmlBody);
            // CRLF is reduced first so it does not turn into two breaks, e.g. "a\r\nb\nc" becomes
            // "a\nb\nc" before each \n becomes a full line break.
            txtBody.Text = (body ?? string.Empty).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);

            lstAttachments.Items.Clear();
            // Only MimePart attachments are listed. Other kinds of attached entities are left out.
            foreach (MimePart attachment in message.Attachments.OfType<MimePart>())
                lstAttachments.Items.Add(new AttachmentItem(attachment));
            lblAttachments.Text = string.Format(Globals.ResourceManager.GetString("Msg252"), lstAttachments.Items.Count);
            pnlAttachments.Visible = lstAttachments.Items.Count > 0;

            loadVoicemailPlusInfo(message);
            loadReleaseOptions();

            // A failure is logged and leaves classification as far as it got. The email can still
            // be shown and released.
            try
            {
                _classifyEnabled = Globals.AgentWebServiceStub.GetCurrentItemDispositionMode(FilterType.Email) != ItemDispositionMode.Hidden;
                if (_classifyEnabled)
                    _disposition = Globals.AgentWebServiceStub.GetInboundMailDisposition(mailInfo.Id);
            }
            catch (Exception ex)
            {
                Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error loading classification of email {mailInfo.Id}", ex);
            }
            btnClassify.Visible = _classifyEnabled;
        }

        public bool IsClassifyEnabled()
        {
            return _classifyEnabled;
        }

        /// <summary>
        /// Null unless the email is a voicemail+ one.
        /// </summary>
        public VoicemailPlusInfo GetVoicemailPlusInfo()
        {
            return _voicemailPlusInfo;
        }

        /// <summary>
        /// Set by the owner as the callback call goes on; releasing and a new callback wait until
        /// the state is back to Initialized.
        /// </summary>
        public void UpdateVoicemailPlusDialingState(VoicemailPlusInfo.DialStates state)
        {
            // May be called from another thread. The change is queued to the window's thread and
            // applied after this returns.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => UpdateVoicemailPlusDialingState(state)));
                return;
            }

            if (_voicemailPlusInfo == null)
                return;

            _voicemailPlusInfo.DialState = state;
            // While a callback dials or is connected, neither a new callback nor a release can
            // start.
            bool idle = state == VoicemailPlusInfo.DialStates.Initialized;
            btnCallBack.Enabled = idle;
            pnlRelease.Enabled = idle;
            lblVoicemailState.Text = idle ? string.Empty : Globals.ResourceManager.GetString(
                state == VoicemailPlusInfo.DialStates.Dialing ? "EmailViewDialing" : "EmailViewConnected");
        }

        /// <summary>
        /// Raised when the agent asks to call a voicemail+ caller back; the dial state is Dialing by
        /// then.
        /// </summary>
        public event EventHandler VoicemailPlusCallBackRequested;

        public void SetFont(string fontName, float fontSize)
        {
            this.Font = new Font(fontName, fontSize);
        }

        protected override void ApplyLocalizationSettings()
        {
            btnClassify.Text = Globals.ResourceManager.GetString("Msg242");
            btnClassify.ToolTipText = Globals.ResourceManager.GetString("Msg278");
            btnCallBack.Text = Globals.ResourceManager.GetString("EmailViewCallBack");
            btnCallBack.ToolTipText = Globals.ResourceManager.GetString("Msg490");

            lblFrom.Text = Globals.ResourceManager.GetString("LabelHdrFrom");
            lblTo.Text = Globals.ResourceManager.GetString("LabelHdrTo");
            lblCc.Text = Globals.ResourceManager.GetString("LabelHdrCc");
            lblSubject.Text = Globals.ResourceManager.GetString("LabelHdrSubject");
            lblDateReceived.Text = Globals.ResourceManager.GetString("LabelDateReceived");
            lblQueue.Text = Globals.ResourceManager.GetString("LabelQueue") + ":";

            lblReleaseTo.Text = Globals.ResourceManager.GetString("EmailViewReleaseTo");
            lblAfterRelease.Text = Globals.ResourceManager.GetString("EmailViewAfterRelease");
            btnRelease.Text = Globals.ResourceManager.GetString("EmailViewRelease");
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            txtBody.Select(0, 0);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a close by the agent is held back. Closes for other reasons, or after the
            // release, go through.
            base.OnFormClosing(e);

            if (_released || e.CloseReason != CloseReason.UserClosing)
                return;

            e.Cancel = true;
            MessageBox.Show(this, Globals.ResourceManager.GetString("MsgReleaseEmailBeforeClosing"),
                Globals.ResourceManager.GetString("WarningText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The text of an HTML-only body: runs of white space become one space, line breaks come
        /// from br and from the ends of blocks, and head, script and style are left out.
        /// </summary>
        private static string htmlToText(string html)
        {
            var text = new StringBuilder();
            var tokenizer = new HtmlTokenizer(new StringReader(html)) { DecodeCharacterReferences = true };
            bool skipping = false;
            while (tokenizer.ReadNextToken(out HtmlToken token))
            {
                if (token is HtmlDataToken data && !skipping)
                {
                    // Collapses white space within each text run, e.g. "a\n\n  b" becomes "a b".
                    text.Append(Regex.Replace(data.Data, @"\s+", " "));
                }
                else if (token is HtmlTagToken tag)
                {
                    // A start tag turns skipping on and its end tag turns it off.
                    if (tag.Id == HtmlTagId.Head || tag.Id == HtmlTagId.Script || tag.Id == HtmlTagId.Style)
                        skipping = !tag.IsEndTag;
                    else if (tag.Id == HtmlTagId.Br || (tag.IsEndTag && (tag.Id == HtmlTagId.P || tag.Id == HtmlTagId.Div || tag.Id == HtmlTagId.TR || tag.Id == HtmlTagId.LI)))
                        text.AppendLine();
                }
            }
            return text.ToString();
        }

        private void loadVoicemailPlusInfo(MimeMessage message)
        {
            // An absent header reads as null. A number of white space only marks no voicemail+
            // email as well.
            string callbackNumber = message.Headers[CallbackNumberHeader];
            if (string.IsNullOrWhiteSpace(callbackNumber))
            {
                _voicemailPlusInfo = null;
            }
            else
            {
                // Without its own caller id the callback presents the agent's default one.
                _voicemailPlusInfo = new VoicemailPlusInfo
                {
                    CallbackNumber = callbackNumber.Trim(),
                    CallerId = new NameValuePair(
                        message.Headers[CallerIdNameHeader] ?? Globals.SettingsManager.DefaultCallingName,
                        message.Headers[CallerIdNumberHeader] ?? Globals.SettingsManager.DefaultCallingNumber),
                    DialState = VoicemailPlusInfo.DialStates.Initialized
                };
                lblCallbackNumber.Text = string.Format(Globals.ResourceManager.GetString("EmailViewCallbackNumber"), _voicemailPlusInfo.CallbackNumber);
            }

            // The voicemail items show and hide together.
            sepVoicemail.Visible = lblCallbackNumber.Visible = btnCallBack.Visible = lblVoicemailState.Visible = _voicemailPlusInfo != null;
        }

        private void loadReleaseOptions()
        {
            cmbReleaseTo.Items.Clear();
            cmbReleaseTo.Items.Add(new NameValuePair(Globals.ResourceManager.GetString("EmailViewReleaseToArchive"), ReleaseToArchive));
            cmbReleaseTo.Items.Add(new NameValuePair(Globals.ResourceManager.GetString("EmailViewReleaseToQueue"), ReleaseToQueue));
            cmbReleaseTo.Items.Add(new NameValuePair(Globals.ResourceManager.GetString("EmailViewReleaseToSuspended"), ReleaseToSuspended));
            cmbReleaseTo.SelectedIndex = 0;

            cmbPriority.Items.Clear();
            // Priorities 1 to 10, with 1 the highest.
            for (int priority = 1; priority <= 10; priority++)
            {
                string text = priority.ToString();
                if (priority == 1)
                    text += " - " + Globals.ResourceManager.GetString("HighestText");
                else if (priority == 5)
                    text += " - " + Globals.ResourceManager.GetString("NormalText");
                else if (priority == 10)
                    text += " - " + Globals.ResourceManager.GetString("LowestText");
                cmbPriority.Items.Add(text);
            }
            // Index 4 is priority 5, the normal one.
            cmbPriority.SelectedIndex = 4;

            // The due date can be no earlier than today and defaults to tomorrow.
            dtpDueDate.MinDate = DateTime.Today;
            dtpDueDate.Value = DateTime.Today.AddDays(1);

            cmbAfterRelease.Items.Clear();
            // Each value is the CallTransferStatus number as text.
            cmbAfterRelease.Items.Add(new NameValuePair(Globals.ResourceManager.GetString("MenuItemTextAvailable"), ((int)CallTransferStatus.Available).ToString()));
            cmbAfterRelease.Items.Add(new NameValuePair(Globals.ResourceManager.GetString("MenuItemTextAcceptInternalCalls"), ((int)CallTransferStatus.AcceptInternalCallsOnly).ToString()));
            cmbAfterRelease.Items.Add(new NameValuePair(Globals.ResourceManager.GetString("MenuItemTextBusyWrappingUp"), ((int)CallTransferStatus.BusyOnWrapUp).ToString()));
            cmbAfterRelease.Items.Add(new NameValuePair(Globals.ResourceManager.GetString("MenuItemTextBusyOnBreak"), ((int)CallTransferStatus.BusyOnBreak).ToString()));
            cmbQueues.Items.Clear();
            try
            {
                // Custom activities go by their names, as the status menu lists them; "..." only
                // marks that the agent's own busy reasons are allowed.
                DataTable activities = Globals.AgentWebServiceStub.GetActivities(false);
                if (activities != null)
                {
                    foreach (DataRow row in activities.Rows)
                    {
                        string name = row["ActivityName"].ToString();
                        if (name != "...")
                            cmbAfterRelease.Items.Add(new NameValuePair(name, ((int)CallTransferStatus.BusyOnOther).ToString()));
                    }
                }

                // Emails go to static queues only.
                DataTable queues = Globals.AgentWebServiceStub.GetQueuesDirectory(false);
                if (queues != null)
                {
                    foreach (DataRow row in queues.Rows)
                    {
                        if ((int)row["QueueTypeId"] != (int)Data.Shared.QueueTypeId.Static)
                            continue;
                        var item = new NameValuePair(row["QueueName"].ToString(), row["QueueId"].ToString());
                        cmbQueues.Items.Add(item);
                        // Preselects the email's own queue when it is listed. Otherwise none is
                        // selected and releasing to a queue asks for one.
                        if (item.Value == QueueId.ToString())
                            cmbQueues.SelectedItem = item;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error loading email release options", ex);
            }
            // If the lists could not be fetched, the four fixed statuses are still offered.
            cmbAfterRelease.SelectedIndex = 0;
            updateReleaseOptions();
        }

        private void updateReleaseOptions()
        {
            string target = (cmbReleaseTo.SelectedItem as NameValuePair)?.Value;
            // Queue and priority apply only to a queue release, the due date only to a suspended
            // one.
            cmbQueues.Visible = cmbPriority.Visible = target == ReleaseToQueue;
            dtpDueDate.Visible = target == ReleaseToSuspended;
        }

        /// <summary>
        /// Archiving ends the work on the email, so it follows the classification rules for emails
        /// as the call windows do for calls: mode 2 asks, modes 3 and 4 require it.
        /// </summary>
        private bool isClassificationComplete()
        {
            // Nothing to check when classification is off or already done.
            if (!_classifyEnabled || _disposition != null)
                return true;

            switch (Globals.AgentWebServiceStub.GetCurrentItemDispositionMode(FilterType.Email))
            {
                case 2:
                    // No is the default button, so Enter does not skip the classification.
                    return DialogResult.Yes == MessageBox.Show(this, Globals.ResourceManager.GetString("MsgEmailNotClassified"),
                        Globals.ResourceManager.GetString("ConfirmationText"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                case 3:
                case 4:
                    MessageBox.Show(this, Globals.ResourceManager.GetString("MsgClassifyEmailFirst"),
                        Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                default:
                    return true;
            }
        }

        private void btnRelease_Click(object sender, EventArgs e)
        {
            if (MailInfo == null)
                return;

            this.Cursor = Cursors.WaitCursor;
            try
            {
                ErrorCode result;
                // Any target but queue or suspended, including no selection, archives the email.
                switch ((cmbReleaseTo.SelectedItem as NameValuePair)?.Value)
                {
                    case ReleaseToQueue:
                        var queue = cmbQueues.SelectedItem as NameValuePair;
                        if (queue == null)
                        {
                            MessageBox.Show(this, Globals.ResourceManager.GetString("Msg124"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            cmbQueues.Focus();
                            return;
                        }
                        // Priority is 1 plus the list index, e.g. index 4 sends 5.
                        result = Globals.AgentWebServiceStub.ReleaseAssignedMailToQueue(MailInfo.Id, int.Parse(queue.Value), (byte)(1 + cmbPriority.SelectedIndex));
                        break;
                    case ReleaseToSuspended:
                        // Only the date part is sent.
                        result = Globals.AgentWebServiceStub.ReleaseAssignedMailToSuspendedEmails(MailInfo.Id, dtpDueDate.Value.Date);
                        break;
                    default:
                        if (!isClassificationComplete())
                            return;
                        result = Globals.AgentWebServiceStub.ReleaseAssignedMailToArchive(MailInfo.Id);
                        break;
                }

                // On failure the email stays assigned and the window stays open with the error
                // number shown.
                if (result != ErrorCode.Success)
                {
                    MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtOperationCouldNotBeCompleted"), result.ToInt32()),
                        Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Must be set before Close. Close counts as a close by the agent, and
                // OnFormClosing would cancel it.
                _released = true;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error releasing email {MailInfo.Id}", ex);
                MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtOperationCouldNotBeCompleted"), ErrorCode.UnexpectedError.ToInt32()),
                    Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnClassify_Click(object sender, EventArgs e)
        {
            if (MailInfo == null)
                return;

            try
            {
                using (var f = new ItemDispositionForm())
                {
                    f.Text = Globals.ResourceManager.GetString("Msg278");
                    f.SmartNavEnabled = Globals.SettingsManager.SmartNavInDispositionWindowEnabled;
                    f.DataFilter = FilterType.Email;
                    f.TeamIdFilter = -1;
                    f.QueueIdFilter = QueueId;
                    f.ItemDisposition = _disposition;
                    f.AutoCloseMillisecsTimeout = Globals.SettingsManager.AutoCloseMillisecsTimeout;

                    // A refused update shows the same window again.
                    bool success = false;
                    // Cancel leaves the earlier classification unchanged. _disposition changes
                    // only when the service accepts the update.
                    while (!success && f.ShowDialog(this) == DialogResult.OK)
                    {
                        success = Globals.AgentWebServiceStub.UpdateInboundMailDisposition(MailInfo.Id, f.ItemDisposition);
                        if (success)
                            _disposition = f.ItemDisposition;
                        else
                            MessageBox.Show(this, Globals.ResourceManager.GetString("Msg148"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error classifying email {MailInfo.Id}", ex);
            }
        }

        private void btnCallBack_Click(object sender, EventArgs e)
        {
            // Ignores the click while a callback is already under way.
            if (_voicemailPlusInfo == null || _voicemailPlusInfo.DialState != VoicemailPlusInfo.DialStates.Initialized)
                return;

            // This also locks the release panel until the owner reports Initialized again.
            UpdateVoicemailPlusDialingState(VoicemailPlusInfo.DialStates.Dialing);
            VoicemailPlusCallBackRequested?.Invoke(this, EventArgs.Empty);
        }

        private void lstAttachments_DoubleClick(object sender, EventArgs e)
        {
            var item = lstAttachments.SelectedItem as AttachmentItem;
            if (item != null && !EmailHelpers.ShowAttachment(item.Part, true))
            {
                // The message names the attachment by its file name, from ToString.
                MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("Msg194"), item),
                    Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private sealed class AttachmentItem
        {
            public AttachmentItem(MimePart part) { Part = part; }
            public MimePart Part { get; }
            /// <summary>
            /// What the attachment list shows for each item.
            /// </summary>
            public override string ToString() { return EmailHelpers.GetFileNameForAttachment(Part); }
        }

        private void InitializeComponent()
        {
            tsActions = new ToolStrip();
            btnClassify = new ToolStripButton();
            sepVoicemail = new ToolStripSeparator();
            lblCallbackNumber = new ToolStripLabel();
            btnCallBack = new ToolStripButton();
            lblVoicemailState = new ToolStripLabel();
            tlpHeader = new TableLayoutPanel();
            pnlAttachments = new Panel();
            lblAttachments = new ImLabel();
            lstAttachments = new BorderListbox();
            txtBody = new BorderTextbox();
            pnlRelease = new FlowLayoutPanel();
            lblReleaseTo = new ImLabel();
            cmbReleaseTo = new BorderCombobox();
            cmbQueues = new BorderCombobox();
            cmbPriority = new BorderCombobox();
            dtpDueDate = new BorderDateTimePicker();
            lblAfterRelease = new ImLabel();
            cmbAfterRelease = new BorderCombobox();
            btnRelease = new ImButton();
            this.SuspendLayout();
            // 
            // tsActions
            // 
            tsActions.GripStyle = ToolStripGripStyle.Hidden;
            tsActions.Items.AddRange(new ToolStripItem[] { btnClassify, sepVoicemail, lblCallbackNumber, btnCallBack, lblVoicemailState });
            tsActions.Name = "tsActions";
            btnClassify.Name = "btnClassify";
            btnClassify.Click += new EventHandler(btnClassify_Click);
            btnCallBack.Name = "btnCallBack";
            btnCallBack.Click += new EventHandler(btnCallBack_Click);
            lblVoicemailState.ForeColor = IMColors.Cerulean;
            AdjustToolstripBlueButtonsOnGreyStyle(tsActions);
            // 
            // tlpHeader: one caption and one read-only box per header line
            // 
            tlpHeader.AutoSize = true;
            tlpHeader.ColumnCount = 2;
            tlpHeader.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlpHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpHeader.Dock = DockStyle.Top;
            tlpHeader.Name = "tlpHeader";
            tlpHeader.Padding = new Padding(8, 6, 8, 2);
            var captions = new[] { lblFrom = new ImLabel(), lblTo = new ImLabel(), lblCc = new ImLabel(), lblSubject = new ImLabel(), lblDateReceived = new ImLabel(), lblQueue = new ImLabel() };
            var values = new[] { txtFrom = new BorderTextbox(), txtTo = new BorderTextbox(), txtCc = new BorderTextbox(), txtSubject = new BorderTextbox(), txtDateReceived = new BorderTextbox(), txtQueue = new BorderTextbox() };
            tlpHeader.RowCount = captions.Length;
            for (int i = 0; i < captions.Length; i++)
            {
                captions[i].Anchor = AnchorStyles.Left;
                captions[i].AutoSize = true;
                captions[i].BackColor = Color.Transparent;
                values[i].Dock = DockStyle.Fill;
                values[i].ReadOnly = true;
                values[i].TabIndex = i;
                tlpHeader.Controls.Add(captions[i], 0, i);
                tlpHeader.Controls.Add(values[i], 1, i);
            }
            // 
            // pnlAttachments
            // 
            lblAttachments.Dock = DockStyle.Top;
            lblAttachments.Height = 20;
            lstAttachments.Dock = DockStyle.Fill;
            lstAttachments.Name = "lstAttachments";
            lstAttachments.DoubleClick += new EventHandler(lstAttachments_DoubleClick);
            pnlAttachments.Controls.Add(lstAttachments);
            pnlAttachments.Controls.Add(lblAttachments);
            pnlAttachments.Dock = DockStyle.Top;
            pnlAttachments.Name = "pnlAttachments";
            pnlAttachments.Padding = new Padding(8, 2, 8, 2);
            pnlAttachments.Size = new Size(760, 90);
            // 
            // txtBody
            // 
            txtBody.Dock = DockStyle.Fill;
            txtBody.Multiline = true;
            txtBody.Name = "txtBody";
            txtBody.ReadOnly = true;
            txtBody.ScrollBars = ScrollBars.Vertical;
            txtBody.TabIndex = 10;
            // 
            // pnlRelease: where the email goes, and the status to take afterwards
            // 
            pnlRelease.AutoSize = true;
            pnlRelease.BackColor = Color.White;
            pnlRelease.Dock = DockStyle.Bottom;
            pnlRelease.Name = "pnlRelease";
            pnlRelease.Padding = new Padding(8);
            lblReleaseTo.AutoSize = true;
            lblAfterRelease.AutoSize = true;
            lblReleaseTo.Margin = lblAfterRelease.Margin = new Padding(3, 9, 3, 3);
            foreach (var combo in new[] { cmbReleaseTo, cmbQueues, cmbPriority, cmbAfterRelease })
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbReleaseTo.DisplayMember = cmbQueues.DisplayMember = cmbAfterRelease.DisplayMember = "Name";
            cmbReleaseTo.Name = "cmbReleaseTo";
            cmbReleaseTo.Width = 150;
            cmbReleaseTo.SelectedIndexChanged += (sender, e) => updateReleaseOptions();
            cmbQueues.Name = "cmbQueues";
            cmbQueues.Width = 180;
            cmbPriority.Name = "cmbPriority";
            cmbPriority.Width = 100;
            dtpDueDate.Format = DateTimePickerFormat.Short;
            dtpDueDate.Name = "dtpDueDate";
            dtpDueDate.Width = 120;
            cmbAfterRelease.Name = "cmbAfterRelease";
            cmbAfterRelease.Width = 170;
            btnRelease.CapitalizeText = true;
            btnRelease.IsPrimary = true;
            btnRelease.Name = "btnRelease";
            btnRelease.Size = new Size(100, 28);
            btnRelease.Click += new EventHandler(btnRelease_Click);
            pnlRelease.Controls.AddRange(new Control[] { lblReleaseTo, cmbReleaseTo, cmbQueues, cmbPriority, dtpDueDate, lblAfterRelease, cmbAfterRelease, btnRelease });
            // 
            // EmailViewForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = IMColors.WhiteThree;
            this.ClientSize = new Size(780, 600);
            // Docked from the last added: toolbar, release panel, header, attachments, then the
            // body fills the rest.
            this.Controls.Add(txtBody);
            this.Controls.Add(pnlAttachments);
            this.Controls.Add(tlpHeader);
            this.Controls.Add(pnlRelease);
            this.Controls.Add(tsActions);
            this.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.MinimumSize = new Size(640, 480);
            this.Name = "EmailViewForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
