/*
 * Runs a modal classification dialog where an agent records a caller type, up to three reference
 * numbers, a three-level subject hierarchy, a resolution, notes, and optional supervisor or
 * administrator flags for one handled item. The edit view first pulls settings tables from the
 * agent web service: one for the team, and one for a queue when a queue filter applies. It fills
 * the drop-downs with rows active for the current channel, then replays any existing
 * ItemDisposition into the controls. Choosing a main subject reloads sub-subjects, and choosing a
 * sub-subject reloads details, so values must be set top-down. getItemDisposition turns the
 * controls back into an ItemDispositionInformationEx, and both closing with OK and the inactivity
 * timer depend on it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;

using Elsavel.Common;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.Services;


namespace Elsavel.Client.Agent
{
    internal partial class ItemDispositionForm : ConfigurableForm
    {
        /// <summary>
        /// Wraps one settings row as a combo item. ToString returns Text, so the combo shows Text
        /// and FindStringExact lookups match against it.
        /// </summary>
        private class ItemDispEntry
        {
            /// <summary>
            /// Row id as text. It is null for entries appended by selectComboBoxItem for values
            /// missing from the settings.
            /// </summary>
            public string Id { get; set; }
            public string Text { get; set; }
            public Boolean NotesRequired { get; set; }
            /// <summary>
            /// Bit field from the caller type's FieldsFlags column. Bits 1, 4 and 16 enable Claim
            /// No, Account No and Provider No; bits 2, 8 and 32 make the same fields required on
            /// save. For example, 3 enables and requires Claim No and leaves the other two
            /// disabled.
            /// </summary>
            public int ClientTypeFlags { get; set; }
            /// <summary>
            /// Set only on main subject entries. It is enforced only while the sub-subject combo is
            /// enabled, so a main subject without sub-subjects still passes.
            /// </summary>
            public Boolean SubSubjectRequired { get; set; }
            /// <summary>
            /// Set only on sub-subject entries, with the same rule as SubSubjectRequired one level
            /// lower.
            /// </summary>
            public Boolean SubSubjectDetailRequired { get; set; }
            /// <summary>
            /// True only for entries appended because a stored value had no match in the loaded
            /// lists.
            /// </summary>
            public bool IsExternal { get; set; }
            /// <summary>
            /// When the selected entry has this set, getItemDisposition flags the item to a
            /// supervisor by itself, with a reason built by createAutoFlaggingReason.
            /// </summary>
            public bool AutoFlagToSupervisor { get; set; }
            public override string ToString() { return Text; }
        }
        #region Private declarations
        /// <summary>
        /// Settings loaded for TeamIdFilter and read by table name, such as "MainSubjects" or
        /// "Resolutions". Its entries are added before queue entries.
        /// </summary>
        private DataSet _dispSettingsByTeam = null;
        /// <summary>
        /// Settings for the queue filter. It stays null when neither a queue id nor a queue name
        /// applies, and then only team entries appear.
        /// </summary>
        private DataSet _dispSettingsByQueue = null;
        /// <summary>
        /// Backing field for QueueIdFilter. It starts at 0, which loadDispSettings treats as a real
        /// queue id.
        /// </summary>
        private int _queueIdFilter;
        private string _queueNameFilter;
        /// <summary>
        /// Signature shared by the per-table converters, each turning one filtered settings row
        /// into an ItemDispEntry.
        /// </summary>
        private delegate ItemDispEntry DataRowViewToItemDispEntryConverter(DataRowView drv);
        #endregion
        
        public ItemDispositionForm()
        {
            InitializeComponent();

            // With auto-size on, the font comes from user settings. Because AutoScaleMode is Font,
            // the designer layout scales with it.
            if (Globals.SettingsManager.AutoSizeEnabled)
            {
                Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
            }

            Text = Globals.ResourceManager.GetString("WindowTitleCallClassification");
            // The OK and Cancel buttons come from the shared dialog panel, so Enter and Escape act
            // on them.
            AcceptButton = dialogPanel.AcceptButton;
            CancelButton = dialogPanel.CancelButton;
            BackColor = IMColors.WhiteThree;
            // Pointer movement over the panel buttons also counts as activity that restarts the
            // auto-close countdown, like the controls wired in the designer.
            dialogPanel.AcceptButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            dialogPanel.CancelButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);

            // Keeps the dialog above other windows while the agent works.
            TopMost = true;
            // A negative timeout keeps auto-close off. A caller must assign a positive value
            // before the form is shown to turn it on.
            AutoCloseMillisecsTimeout = -1;
        }

        /// <summary>
        /// Lazily built record with every text empty and both flags false. It stands in for a null
        /// ItemDisposition so the display code needs no null checks per field.
        /// </summary>
        private static readonly Lazy<ItemDispositionInformationEx> _emptyDisposition = new Lazy<ItemDispositionInformationEx>(() => {
            return new ItemDispositionInformationEx
                {
                    CallerType = "",
                    CallerTypeRefNo1 = "",
                    CallerTypeRefNo2 = "",
                    CallerTypeRefNo3 = "",

                    MainSubject = "",
                    SubSubject = "",
                    SubSubjectDetail = "",
                    Resolution = "",
                    
                    Notes = "",
                    
                    FlagToSupervisor = false,
                    FlagToSupervisorReason = "",
                    FlagToSystemAdmin = false,
                    FlagToSystemAdminReason = ""
                };
        });

        /// <summary>
        /// Returns the same instance on every call. The shown code reads it and never changes it.
        /// </summary>
        public static ItemDispositionInformationEx EmptyDisposition => _emptyDisposition.Value;

        protected override int GetConfigurableFormId() { return 1010; }

        #region IItemDispositionForm Members

        /// <summary>
        /// When true, each selection moves focus to the next logical field and may open that
        /// field's drop-down.
        /// </summary>
        public bool SmartNavEnabled { get; set; }
        /// <summary>
        /// Channel of the item. It picks which Active column limits settings rows, and it is passed
        /// to the web service to ask whether caller, main subject or resolution are mandatory.
        /// </summary>
        public FilterType DataFilter { get; set; }
        /// <summary>
        /// Holds the disposition to display on input. Afterwards it holds the validated or
        /// auto-close result; a failed validation leaves it null.
        /// </summary>
        public ItemDispositionInformationEx ItemDisposition { get; set; }

        public int TeamIdFilter { get; set; }

        /// <summary>
        /// Queue id and queue name exclude each other: setting the id clears the name, and setting
        /// the name forces the id to -1. loadDispSettings tries the id first whenever it is zero or
        /// more.
        /// </summary>
        public int QueueIdFilter
        {
            get { return _queueIdFilter; }
            set {  _queueIdFilter = value; _queueNameFilter = ""; } //Make sure _queueNameFilter is always emptied out... so the last one set wins if we have set both...
        }

        public string QueueNameFilter
        {
            get { return _queueNameFilter; }
            set { _queueNameFilter = value; _queueIdFilter = -1; } //Make sure _queueIdFilter is always negative... so QueueNameFilter wins if we have set both...
        }

        /// <summary>
        /// Inactivity time in milliseconds before tmrAutoClose fires. Zero or negative leaves
        /// auto-close off.
        /// </summary>
        public int AutoCloseMillisecsTimeout { get; set; }

        /// <summary>
        /// Read once in OnShown to choose the view, so it must be set before the form is shown.
        /// </summary>
        public bool ReadOnly { get; set; }

        #endregion

        /// <summary>
        /// Population happens here rather than in the constructor, so properties the caller sets
        /// after construction are already in place.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (ReadOnly)
            {
                showReadOnlyView();
            }
            else
            {
                showEditView();
            }
        }

        /// <summary>
        /// Loads no settings, so every combo starts empty. displayCurrentDispositionInfo therefore
        /// appends each stored value as an external entry and selects it, showing exactly what was
        /// saved.
        /// </summary>
        private void showReadOnlyView()
        {
            //Populate using only the existing info
            displayCurrentDispositionInfo();

            //Make everything readonly
            cmbCallerType.Enabled = false;
            txtClaimNo.ReadOnly = true;
            txtAcctNo.ReadOnly = true;
            txtProviderNo.ReadOnly = true;
            cmbMainSubject.Enabled = false;
            cmbSubSubject.Enabled = false;
            cmbSubSubjectDetail.Enabled = false;
            cmbResolution.Enabled = false;
            txtNotes.ReadOnly = true;
            // The flag controls are locked only while visible.
            if (btnFlagToSupervisor.Visible)
            {
                btnFlagToSupervisor.Enabled = false;
                cmbFlagToSupervisor.Enabled = false;
            }
            if (btnFlagToElsavel.Visible)
            {
                btnFlagToElsavel.Enabled = false;
                cmbFlagToElsavel.Enabled = false;
            }

            // With OK hidden, the dialog can only be dismissed, and Cancel is relabelled as a
            // close button. Cancel also skips validation in OnClosing.
            dialogPanel.AcceptButton.Visible = false;
            dialogPanel.CancelButton.Text = Globals.ResourceManager.GetString("CloseText");
        }

        private void showEditView()
        {
            try
            {
                // Supervisor reasons starting with "** " are the ones createAutoFlaggingReason
                // builds, not picks from the list. Clearing them lets getItemDisposition rebuild
                // them from the current selections, instead of the old text showing up as an
                // appended entry with the box ticked.
                if (ItemDisposition != null && !string.IsNullOrEmpty(ItemDisposition.FlagToSupervisorReason) && ItemDisposition.FlagToSupervisorReason.StartsWith("** ", StringComparison.CurrentCultureIgnoreCase))
                {
                    ItemDisposition.FlagToSupervisor = false;
                    ItemDisposition.FlagToSupervisorReason = "";
                }
            }
            catch { }

            //Populate with current data, if not the default data requested
            try
            {
                // Settings must load before any populate call, because every populate call reads
                // _dispSettingsByTeam and _dispSettingsByQueue.
                loadDispSettings();

                populateCallerTypes();
                // Clears sub-subjects and details and fills main subjects. The two lower levels
                // fill only once a main subject is selected.
                populateCallSubjects();
                populateResolutions();
                populateFlagToSupervisorReasons();
                populateFlagToElsavelReasons();

                // Runs after population so stored values match configured entries where possible.
                // Values that don't match are appended as external entries.
                displayCurrentDispositionInfo();

                // A combo with no entries stays disabled, and getItemDisposition skips disabled
                // combos, so a channel with no resolutions requires none.
                cmbResolution.Enabled = (cmbResolution.Items.Count > 0);

                // A flag box is usable only when its reason list has entries.
                btnFlagToSupervisor.Enabled = (cmbFlagToSupervisor.Items.Count > 0);
                // The box starts ticked only when a stored reason was found or appended. Its
                // reason combo is enabled only while the box is ticked.
                btnFlagToSupervisor.Checked = (cmbFlagToSupervisor.SelectedIndex != -1);
                cmbFlagToSupervisor.Enabled = btnFlagToSupervisor.Checked;

                btnFlagToElsavel.Enabled = (cmbFlagToElsavel.Items.Count > 0);
                btnFlagToElsavel.Checked = (cmbFlagToElsavel.SelectedIndex != -1);
                cmbFlagToElsavel.Enabled = btnFlagToElsavel.Checked;

                 // Determine where to focus, if anywhere. 
                if (cmbCallerType.Enabled && cmbCallerType.SelectedIndex == -1)
                {
                    // Focus goes to the first empty, enabled field among caller type, main subject
                    // and resolution, in that order.
                    cmbCallerType.Focus();

                    //Force the drop down
                    if (ItemDisposition == null && Elsavel.Client.Agent.Services.WinAPI.GetForegroundWindow() == Handle)
                    {
                        // The list opens by itself only for a new disposition, and only when this
                        // form is the foreground window, so it never drops open behind another
                        // application.
                        cmbCallerType.DroppedDown = true;
                    }
                }
                else if (cmbMainSubject.Enabled && cmbMainSubject.SelectedIndex == -1)
                {
                    cmbMainSubject.Focus();

                    //Force the drop down
                    if (ItemDisposition == null && Elsavel.Client.Agent.Services.WinAPI.GetForegroundWindow() == Handle)
                    {
                        cmbMainSubject.DroppedDown = true;
                    }
                }
                else if (cmbResolution.Enabled && cmbResolution.SelectedIndex == -1)
                {
                    cmbResolution.Focus();
                    //Force the drop down
                    if (ItemDisposition == null && Elsavel.Client.Agent.Services.WinAPI.GetForegroundWindow() == Handle)
                    {
                        cmbResolution.DroppedDown = true;
                    }
                }

                //Restrict notes entry length.
                txtNotes.MaxLength = Globals.SettingsManager.DispositionNotesLength;
            }
            catch
            {
            }
            finally
            {
                //When the save system-flag is disabled hide and move the system-flag combo and re-arrange controls
                if (btnFlagToElsavel.Enabled == false)
                {
                    // This runs in finally, so even after a population failure an administrator
                    // box with no reasons is hidden. Notes moves up into the freed row and grows
                    // by the combo's height. At designer sizes, before any font scaling, the label
                    // moves from 455 to 416, the box top becomes 437, and its height goes from 134
                    // to 160.
                    btnFlagToElsavel.Visible = false;
                    cmbFlagToElsavel.Visible = false;
                    lblNotes.Top = btnFlagToElsavel.Top;
                    txtNotes.Top = lblNotes.Bottom + 4;
                    txtNotes.Height = txtNotes.Height + cmbFlagToElsavel.Height;
                }

                //Automate closing behavior
                enableAutoClosingBehavior();

                //Enable keypreview so we can catch and reset the auto close timer... and preview to process Escape/Enter keys
                KeyPreview = (AutoCloseMillisecsTimeout > 0);
            }
        }

        /// <summary>
        /// Pushes ItemDisposition, or the empty record, into the controls, treating null fields as
        /// empty, which clears the matching selection. Subject levels are set top-down because
        /// setting each level reloads the list beneath it, so a sub-subject can match only after
        /// its main subject is selected.
        /// </summary>
        private void displayCurrentDispositionInfo()
        {
            ItemDispositionInformationEx info = ItemDisposition ?? EmptyDisposition;

            //Start by caller type since the removal() selection of other combos may invoke the clearing of the caller type refs
            setCallerType(info.CallerType ?? "");
            var idict = (cmbCallerType.SelectedItem as ItemDispEntry);
            if (idict != null)
            {
                // setCallerType ends by disabling all three reference fields, so they are
                // re-enabled here from the selected entry's flags.
                enableCallerTypeDependantFields(idict.ClientTypeFlags);
            }

            // Texts are set even into disabled fields, so a stored reference number remains
            // visible and is still read back by getItemDisposition.
            txtClaimNo.Text = info.CallerTypeRefNo1 ?? "";
            txtAcctNo.Text = info.CallerTypeRefNo2 ?? "";
            txtProviderNo.Text = info.CallerTypeRefNo3 ?? "";

            setMainSubject(info.MainSubject ?? "");
            setSubSubject(info.SubSubject ?? "");
            setSubSubjectDetail(info.SubSubjectDetail ?? "");

            // Resolution and both flag reasons go through selectComboBoxItem with appending on, so
            // an unmatched stored text is added and selected.
            selectComboBoxItem((info.Resolution ?? ""), true, cmbResolution);

            selectComboBoxItem(info.FlagToSupervisorReason ?? "", true, cmbFlagToSupervisor);
            selectComboBoxItem(info.FlagToSystemAdminReason ?? "", true, cmbFlagToElsavel);

            // Focus rests on Cancel. showEditView may then move it to the first empty field.
            txtNotes.Text = info.Notes;

            dialogPanel.CancelButton.Focus();
        }

        /// <summary>
        /// Validates with every rule and stores the outcome in ItemDisposition, so a failed check
        /// leaves it null. Exceptions are logged and count as invalid.
        /// </summary>
        private bool IsValidDispositionInfo()
        {
            try
            {
                ItemDisposition = getItemDisposition(false);
                return (ItemDisposition != null);
            }
            catch (Exception ex)
            {
                Logging.LogEvent(Globals.AgentWebServiceStub.GetCurrentSessionId() + " Error validating classification information", ex);
            }

            return false;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Stops the countdown first, so the timer can't fire while validation message boxes
            // are open.
            tmrAutoClose.Enabled = false;

            // Only a Cancel result skips validation. Any other result must pass
            // getItemDisposition, and a failure cancels the close so the agent can correct the
            // fields.
            if (DialogResult != DialogResult.Cancel)
            {
                if (!IsValidDispositionInfo())
                {
                    e.Cancel = true;
                }
            }

            base.OnClosing(e);
        }

        #region Private methods

        /// <summary>
        /// Switching the timer off and on restarts its interval, so each call pushes auto-close
        /// back by a full timeout. With 30000, the form closes 30 seconds after the last activity.
        /// </summary>
        private void enableAutoClosingBehavior()
        {
            tmrAutoClose.Enabled = false;
            if (AutoCloseMillisecsTimeout > 0)
            {
                tmrAutoClose.Interval = AutoCloseMillisecsTimeout;
                tmrAutoClose.Enabled = true;
            }
        }

        //Automatically changes selected item to empty, so it resets any children within that hierarchy
        //Returns false only if the value is not in the list and may not be appended.
        private bool selectComboBoxItem(string item, bool allowAppending, ComboBox combo)
        {
            // An empty or null value clears the selection and counts as success. The change
            // handlers return early on an empty selection.
            if (string.IsNullOrEmpty(item))
            {
                combo.SelectedIndex = -1;
                return true;
            }

            // FindStringExact compares against each entry's ToString, ignoring case, so a stored
            // value matches the configured entry text.
            int idx = combo.FindStringExact(item);
            if (idx != -1)
            {
                combo.SelectedIndex = idx;
                return true;
            }

            //Undefined value requested... add it so user can see what was set...
            if (allowAppending)
            {
                // Items.Add returns the index where the entry landed, which in a sorted combo is
                // its sorted position. The entry has no Id, so if it is a main subject or
                // sub-subject, its children are filtered by an empty id.
                combo.SelectedIndex = combo.Items.Add(new ItemDispEntry { Text = item, IsExternal = true });
                return true;
            }

            return false;
        }

        #region "Populate methods"

        //Combobox (dropdown) content population
        private void loadDispSettings()
        {
            // Team settings are fetched on every edit view. Queue settings are fetched only for a
            // queue id of zero or more, or otherwise for a non-empty queue name.
            _dispSettingsByTeam = Globals.AgentWebServiceStub.GetItemDispSettingsByTeam(TeamIdFilter, false);
            if (QueueIdFilter >= 0)
            {
                _dispSettingsByQueue = Globals.AgentWebServiceStub.GetItemDispSettingsByQueue(QueueIdFilter, false);
            }
            else if (!string.IsNullOrEmpty(QueueNameFilter))
            {
                _dispSettingsByQueue = Globals.AgentWebServiceStub.GetItemDispSettingsByQueueName(QueueNameFilter, false);
            }
        }

        /// <summary>
        /// Caller types, resolutions and both flag-reason lists are flat lists, each filled by the
        /// same helper with its own row converter.
        /// </summary>
        private void populateCallerTypes()
        {
            populateSimpleItemDispDropdown(cmbCallerType, "CallerTypes", callerTypeDataRowViewToItemDispEntryConverter);
        }

        private void populateResolutions()
        {
            populateSimpleItemDispDropdown(cmbResolution, "Resolutions", resolutionDataRowViewToItemDispEntryConverter);
        }
        
        private void populateFlagToSupervisorReasons()
        {
            populateSimpleItemDispDropdown(cmbFlagToSupervisor, "FlagReasonsForSupervisor", flaggingReasonDataRowViewToItemDispEntryConverter);
        }

        private void populateFlagToElsavelReasons()
        {
            populateSimpleItemDispDropdown(cmbFlagToElsavel, "FlagReasonsForElsavel", flaggingReasonDataRowViewToItemDispEntryConverter);
        }

        private void populateCallSubjects()
        {
            // Both child combos are cleared and disabled before main subjects reload, so no
            // children of a previous main subject remain.
            cmbSubSubject.BeginUpdate();
            cmbSubSubjectDetail.BeginUpdate();
            try
            {
                cmbSubSubject.Items.Clear();
                cmbSubSubject.Enabled = false;
                cmbSubSubjectDetail.Items.Clear();
                cmbSubSubjectDetail.Enabled = false;

                populateSimpleItemDispDropdown(cmbMainSubject, "MainSubjects", mainSubjectDataRowViewToItemDispEntryConverter);
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error populating main subjects", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
            finally
            {
                cmbSubSubjectDetail.EndUpdate();
                cmbSubSubject.EndUpdate();
            }
        }

        /// <summary>
        /// Rebuilds sub-subjects for one main subject id. Details are always emptied because they
        /// belonged to the previous sub-subject.
        /// </summary>
        private void populateCallSubsubjects(string subjectId)
        {
            cmbSubSubject.BeginUpdate();
            cmbSubSubjectDetail.BeginUpdate();
            try
            {
                cmbSubSubjectDetail.Items.Clear();
                cmbSubSubjectDetail.Enabled = false;
                cmbSubSubject.Items.Clear();
                cmbSubSubject.Enabled = false;

                string filter;
                // Combines the channel's active flag with the parent id into a DataView filter
                // expression. With FilterType.Chat and id 7, it reads
                // "ActiveForIncomingChatSessions=1 and MainSubjectId='7'". The default case keeps
                // rows of every channel.
                switch (DataFilter)
                {
                    case FilterType.IncomingCall:
                        filter = string.Format("ActiveForIncomingVoiceCalls=1 and MainSubjectId='{0}'", subjectId);
                        break;
                    case FilterType.OutgoingCall:
                        filter = string.Format("ActiveForOutgoingVoiceCalls=1 and MainSubjectId='{0}'", subjectId);
                        break;
                    case FilterType.Chat:
                        filter = string.Format("ActiveForIncomingChatSessions=1 and MainSubjectId='{0}'", subjectId);
                        break;
                    case FilterType.Email:
                        filter = string.Format("ActiveForIncomingEmails=1 and MainSubjectId='{0}'", subjectId);
                        break;
                    default:
                        filter = string.Format("MainSubjectId='{0}'", subjectId);
                        break;
                }

                appendItemDispEntriesToDropdown(cmbSubSubject, "SubSubjects", filter, subSubjectDataRowViewToItemDispEntryConverter);
                adjustSizeAndEnablementForDispDropDown(cmbSubSubject);
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error populating sub-subjects", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
            finally
            {
                cmbSubSubjectDetail.EndUpdate();
                cmbSubSubject.EndUpdate();
            }
        }

        /// <summary>
        /// Same as populateCallSubsubjects one level lower: it filters details by SubSubjectId and
        /// touches only the detail combo.
        /// </summary>
        private void populateCallSubSubjectDetails(string subSubjectId)
        {
            cmbSubSubjectDetail.BeginUpdate();
            try
            {
                cmbSubSubjectDetail.Enabled = false;
                cmbSubSubjectDetail.Items.Clear();

                string filter;
                switch (DataFilter)
                {
                    case FilterType.IncomingCall:
                        filter = string.Format("ActiveForIncomingVoiceCalls=1 and SubSubjectId='{0}'", subSubjectId);
                        break;
                    case FilterType.OutgoingCall:
                        filter = string.Format("ActiveForOutgoingVoiceCalls=1 and SubSubjectId='{0}'", subSubjectId);
                        break;
                    case FilterType.Chat:
                        filter = string.Format("ActiveForIncomingChatSessions=1 and SubSubjectId='{0}'", subSubjectId);
                        break;
                    case FilterType.Email:
                        filter = string.Format("ActiveForIncomingEmails=1 and SubSubjectId='{0}'", subSubjectId);
                        break;
                    default:
                        filter = string.Format("SubSubjectId='{0}'", subSubjectId);
                        break;
                }

                appendItemDispEntriesToDropdown(cmbSubSubjectDetail, "SubSubjectDetails", filter, subSubjectDetailDataRowViewToItemDispEntryConverter);
                adjustSizeAndEnablementForDispDropDown(cmbSubSubjectDetail);
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error populating sub-subject details", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
            finally
            {
                cmbSubSubjectDetail.EndUpdate();
            }
        }

        /// <summary>
        /// Clears and disables the combo, switches it to sorted, and refills it; the combo is
        /// enabled again only if entries were added. An exception, such as a converter cast on a
        /// column of another type, is logged and leaves whatever was added so far.
        /// </summary>
        private void populateSimpleItemDispDropdown(ComboBox dropdown, string tableName, DataRowViewToItemDispEntryConverter dataConverter)
        {
            dropdown.BeginUpdate();
            try
            {
                dropdown.Items.Clear();
                dropdown.Enabled = false;
                // Only these flat lists are switched to sorted here. Subject child lists keep team
                // entries in description order, followed by queue entries in description order.
                dropdown.Sorted = true;

                appendItemDispEntriesToDropdown(dropdown, tableName, dataConverter);
                adjustSizeAndEnablementForDispDropDown(dropdown);
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error populating disposition dropdown ({1})", Globals.AgentWebServiceStub.GetCurrentSessionId(), dropdown.Name), ex);
            }
            finally
            {
                dropdown.EndUpdate();
            }
        }

        /// <summary>
        /// Overload without a filter. It reads the named table from team settings, then from queue
        /// settings, and applies the channel-only filter. A missing DataSet or table is skipped.
        /// </summary>
        private void appendItemDispEntriesToDropdown(ComboBox dropdown, string tableName, DataRowViewToItemDispEntryConverter dataConverter)
        {
            var itemDispTable = (_dispSettingsByTeam == null ? null : _dispSettingsByTeam.Tables[tableName]);
            if (itemDispTable != null)
            {
                appendItemDispEntriesToDropdown(dropdown, itemDispTable, dataConverter);
            }

            itemDispTable = (_dispSettingsByQueue == null ? null : _dispSettingsByQueue.Tables[tableName]);
            if (itemDispTable != null)
            {
                appendItemDispEntriesToDropdown(dropdown, itemDispTable, dataConverter);
            }
        }

        /// <summary>
        /// Same two-source read, but with a filter built by the caller; used for sub-subjects and
        /// details.
        /// </summary>
        private void appendItemDispEntriesToDropdown(ComboBox dropdown, string tableName, string rowFilter, DataRowViewToItemDispEntryConverter dataConverter)
        {
            var itemDispTable = (_dispSettingsByTeam == null ? null : _dispSettingsByTeam.Tables[tableName]);
            if (itemDispTable != null)
            {
                appendItemDispEntriesToDropdown(dropdown, itemDispTable, rowFilter, dataConverter);
            }

            itemDispTable = (_dispSettingsByQueue == null ? null : _dispSettingsByQueue.Tables[tableName]);
            if (itemDispTable != null)
            {
                appendItemDispEntriesToDropdown(dropdown, itemDispTable, rowFilter, dataConverter);
            }
        }

        private void appendItemDispEntriesToDropdown(ComboBox dropdown, DataTable itemDispTable, DataRowViewToItemDispEntryConverter dataConverter)
        {
            string filter;
            // Maps the channel to its activity column. Any other value gives an empty filter,
            // which keeps every row.
            switch (DataFilter)
            {
                case FilterType.IncomingCall:
                    filter = "ActiveForIncomingVoiceCalls=1";
                    break;
                case FilterType.OutgoingCall:
                    filter = "ActiveForOutgoingVoiceCalls=1";
                    break;
                case FilterType.Chat:
                    filter = "ActiveForIncomingChatSessions=1";
                    break;
                case FilterType.Email:
                    filter = "ActiveForIncomingEmails=1";
                    break;
                default:
                    filter = "";
                    break;
            }

            appendItemDispEntriesToDropdown(dropdown, itemDispTable, filter, dataConverter);
        }

        private void appendItemDispEntriesToDropdown(ComboBox dropdown, DataTable itemDispTable, string rowFilter, DataRowViewToItemDispEntryConverter dataConverter)
        {
            // Uses the table's shared DefaultView, so each call replaces the previous filter and
            // sort. Both are set before Count is read, so the loop sees only matching rows in
            // description order.
            DataView idView = itemDispTable.DefaultView;
            idView.RowFilter = rowFilter;
            idView.Sort = "Description";

            //Converter will always get a DataRowView
            for (int i = 0, n = idView.Count; i < n; i++)
            {
                // The converter reads columns by name, so each table must carry the columns its
                // converter expects.
                ItemDispEntry idict = dataConverter(idView[i]);
                // Entries whose text already appears, ignoring case, are skipped. A queue entry
                // with the same description as a team entry is therefore dropped, and the team
                // entry's flags apply.
                if (dropdown.FindStringExact(idict.Text) == -1)
                {
                    dropdown.Items.Add(idict);
                }
            }
        }

        private void adjustSizeAndEnablementForDispDropDown(ComboBox dropdown)
        {
            int count = dropdown.Items.Count;
            if(count > 0)
            {
                // Caps the visible list at 24 rows: 30 entries show 24 with a scrollbar, and 5
                // show 5. An empty list stays disabled, as the populate methods left it.
                dropdown.MaxDropDownItems = Math.Min(24, count);
                dropdown.Enabled = true;
            }
        }
        
        /// <summary>
        /// Selects the caller type, then runs its change handler explicitly, because no
        /// SelectedIndexChanged fires when the index is unchanged. It returns false when the value
        /// can't be selected or an exception occurs.
        /// </summary>
        private bool setCallerType(string callerType)
        {
            try
            {
                if (!selectComboBoxItem(callerType, true, cmbCallerType))
                {
                    return false;
                }

                cmbCallerType_SelectedIndexChanged(cmbCallerType, EventArgs.Empty);
                // Leaves all three reference fields disabled. displayCurrentDispositionInfo
                // re-enables them from the selected entry right after.
                enableCallerTypeDependantFields(0);
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Selecting a main subject also reloads sub-subjects through the handler. The explicit
        /// call covers an unchanged index, where no event fires.
        /// </summary>
        private bool setMainSubject(string mainSubject)
        {
            try
            {
                if (!selectComboBoxItem(mainSubject, true, cmbMainSubject))
                {
                    return false;
                }

                cmbMasterSubject_SelectedIndexChanged(cmbMainSubject, EventArgs.Empty);
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Same pattern one level down: it reloads details for the chosen sub-subject.
        /// </summary>
        private bool setSubSubject(string subSubject)
        {
            try
            {
                if (!selectComboBoxItem(subSubject, true, cmbSubSubject))
                {
                    return false;
                }

                cmbSubSubject_SelectedIndexChanged(cmbSubSubject, EventArgs.Empty);
                return true;
            }
            catch 
            {
            }
            return false;
        }

        /// <summary>
        /// The lowest level, so only selection is needed; no list depends on details.
        /// </summary>
        private bool setSubSubjectDetail(string subSubjectDetail)
        {
            try
            {
                return selectComboBoxItem(subSubjectDetail, true, cmbSubSubjectDetail);
            }
            catch
            {
            }
            return false;
        }

        #endregion

        //Shared between validation process and autoclose
        private ItemDispositionInformationEx getItemDisposition(bool ignoreValidationRules)
        {
            // Starts from trimmed text fields and empty combo values, then fills each value only
            // from an enabled combo that has a selection. When ignoreValidationRules is true, none
            // of the null returns can be reached, so a record is always produced.
            ItemDispositionInformationEx item = new ItemDispositionInformationEx { 
                CallerType = "", 
                CallerTypeRefNo1 = txtClaimNo.Text.Trim(), 
                CallerTypeRefNo2 = txtAcctNo.Text.Trim(), 
                CallerTypeRefNo3 = txtProviderNo.Text.Trim(), 
                MainSubject = "", 
                SubSubject = "", 
                SubSubjectDetail = "", 
                Resolution = "", 
                Notes = txtNotes.Text.Trim(), 
                FlagToSupervisorReason = "", 
                FlagToSupervisor = btnFlagToSupervisor.Checked, 
                FlagToSystemAdmin = false, 
                FlagToSystemAdminReason = ""
            };

            //If we have been prompted because there is no way to disable a list of values, make sure user has made a selection...
            if (cmbCallerType.Enabled)
            {
                // Checks run in order: caller type, main subject, sub-subject, detail, resolution,
                // supervisor flag, administrator flag. The first failure shows a warning, focuses
                // the field and returns null.
                ItemDispEntry idict = cmbCallerType.SelectedItem as ItemDispEntry;
                if (idict != null)
                {
                    item.CallerType = idict.Text;
                    if (!ignoreValidationRules)
                    {
                        if (idict.NotesRequired && string.IsNullOrEmpty(item.Notes))
                        {
                            // The label text, minus mnemonic ampersands and the colon, names the
                            // field in the message, so localized labels carry into the warnings.
                            MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtNotesFieldIsRequired"), lblCallerType.Text.Replace("&", "").Replace(":", "")),
                                Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtNotes.Focus();
                            return null;
                        }
                        // Bits 2, 8 and 32 require Claim No, Account No and Provider No
                        // respectively. A flags value of 10 demands both Claim No and Account No.
                        if ((idict.ClientTypeFlags & 2) != 0 && string.IsNullOrEmpty(item.CallerTypeRefNo1))
                        {
                            MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtCallerTypeFieldIsRequired"), lblClaimNo.Text.Replace("&", "").Replace(":", "")),
                                Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtClaimNo.Focus();
                            return null;
                        }
                        if ((idict.ClientTypeFlags & 8) != 0 && string.IsNullOrEmpty(item.CallerTypeRefNo2))
                        {
                            MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtCallerTypeFieldIsRequired"), lblAcctNo.Text.Replace("&", "").Replace(":", "")),
                                Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtAcctNo.Focus();
                            return null;
                        }
                        if ((idict.ClientTypeFlags & 32) != 0 && string.IsNullOrEmpty(item.CallerTypeRefNo3))
                        {
                            MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtCallerTypeFieldIsRequired"), lblProviderNo.Text.Replace("&", "").Replace(":", "")),
                                Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtProviderNo.Focus();
                            return null;
                        }
                    }
                    // Auto-flagging applies even when validation is skipped. Each later level that
                    // auto-flags overwrites the reason, so a resolution reason wins over a main
                    // subject one.
                    if (idict.AutoFlagToSupervisor)
                    {
                        item.FlagToSupervisor = true;
                        item.FlagToSupervisorReason = createAutoFlaggingReason(lblCallerType.Text.Replace("&", ""), item.CallerType);
                    }
                }
                else if (!ignoreValidationRules && Globals.AgentWebServiceStub.IsCallerSelectionMandatoryWithinCallDisposition(DataFilter))
                {
                    // With no caller type chosen, the web service decides per channel whether a
                    // choice is mandatory.
                    MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtCallerTypeFieldIsRequired"), lblCallerType.Text.Replace("&", "").Replace(":", "")),
                        Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbCallerType.Focus();
                    return null;
                }
            }
            if (cmbMainSubject.Enabled)
            {
                ItemDispEntry idict = cmbMainSubject.SelectedItem as ItemDispEntry;
                if (idict != null)
                {
                    if (!ignoreValidationRules && idict.NotesRequired && string.IsNullOrEmpty(item.Notes))
                    {
                        MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtNotesFieldIsRequired"), lblMainSubject.Text.Replace("&", "").Replace(":", "")),
                            Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtNotes.Focus();
                        return null;
                    }
                    item.MainSubject = idict.Text;

                    // A required sub-subject is enforced only while its combo is enabled and
                    // empty. A main subject with no sub-subjects passes.
                    if (!ignoreValidationRules && cmbSubSubject.Enabled && cmbSubSubject.SelectedIndex == -1 && idict.SubSubjectRequired)
                    {
                        MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtCallerTypeFieldIsRequired"), lblSubsubject.Text.Replace("&", "").Replace(":", "")),
                            Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbSubSubject.Focus();
                        return null;
                    }
                    if(idict.AutoFlagToSupervisor)
                    {
                        item.FlagToSupervisor = true;
                        item.FlagToSupervisorReason = createAutoFlaggingReason(lblMainSubject.Text.Replace("&", ""), item.MainSubject);
                    }
                } 
                else if (!ignoreValidationRules && Globals.AgentWebServiceStub.IsMainSubjectSelectionMandatoryWithinCallDisposition(DataFilter))
                {
                    MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtCallerTypeFieldIsRequired"), lblMainSubject.Text.Replace("&", "").Replace(":", "")),
                        Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbMainSubject.Focus();
                    return null;
                }
            }

            if (cmbSubSubject.Enabled)
            {
                ItemDispEntry idict = cmbSubSubject.SelectedItem as ItemDispEntry;
                if (idict != null)
                {
                    if (!ignoreValidationRules && idict.NotesRequired && string.IsNullOrEmpty(item.Notes))
                    {
                        MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtNotesFieldIsRequired"), lblSubsubject.Text.Replace("&", "").Replace(":", "")),
                            Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtNotes.Focus();
                        return null;
                    }
                    item.SubSubject = idict.Text;

                    if (!ignoreValidationRules && cmbSubSubjectDetail.Enabled && cmbSubSubjectDetail.SelectedIndex == -1 && idict.SubSubjectDetailRequired)
                    {
                        MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtCallerTypeFieldIsRequired"), lblSubSubjectDetail.Text.Replace("&", "").Replace(":", "")),
                            Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbSubSubjectDetail.Focus();
                        return null;
                    }
                    if (idict.AutoFlagToSupervisor)
                    {
                        item.FlagToSupervisor = true;
                        item.FlagToSupervisorReason = createAutoFlaggingReason(lblSubsubject.Text.Replace("&", ""), item.SubSubject);
                    }
                }
            }
            if (cmbSubSubjectDetail.Enabled)
            {
                ItemDispEntry idict = cmbSubSubjectDetail.SelectedItem as ItemDispEntry;
                if (idict != null)
                {
                    if (!ignoreValidationRules && idict.NotesRequired && string.IsNullOrEmpty(item.Notes))
                    {
                        MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtNotesFieldIsRequired"), lblSubSubjectDetail.Text.Replace("&", "").Replace(":", "")),
                            Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtNotes.Focus();
                        return null;
                    }
                    item.SubSubjectDetail = idict.Text;
                    if (idict.AutoFlagToSupervisor)
                    {
                        item.FlagToSupervisor = true;
                        item.FlagToSupervisorReason = createAutoFlaggingReason(lblSubSubjectDetail.Text.Replace("&", ""), item.SubSubjectDetail);
                    }
                }
            }
            if (cmbResolution.Enabled)
            {
                ItemDispEntry idict = cmbResolution.SelectedItem as ItemDispEntry;
                if (idict != null)
                {
                    if (!ignoreValidationRules && idict.NotesRequired && string.IsNullOrEmpty(item.Notes))
                    {
                        MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtNotesFieldIsRequired"), lblResolution.Text.Replace("&", "").Replace(":", "")),
                            Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtNotes.Focus();
                        return null;
                    }
                    item.Resolution = idict.Text;
                    if (idict.AutoFlagToSupervisor)
                    {
                        item.FlagToSupervisor = true;
                        item.FlagToSupervisorReason = createAutoFlaggingReason(lblResolution.Text.Replace("&", ""), item.Resolution);
                    }
                }
                else if (!ignoreValidationRules && Globals.AgentWebServiceStub.IsResolutionSelectionMandatoryWithinCallDisposition(DataFilter))
                {
                    MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtCallerTypeFieldIsRequired"), lblResolution.Text.Replace("&", "").Replace(":", "")),
                        Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbResolution.Focus();
                    return null;
                }
            }
            // A ticked supervisor box always sets the flag. A reason chosen from the list replaces
            // any auto-built reason. With validation skipped and no reason chosen, the auto-built
            // or empty reason stays.
            if (btnFlagToSupervisor.Checked)
            {
                item.FlagToSupervisor = true;
                ItemDispEntry idict = cmbFlagToSupervisor.SelectedItem as ItemDispEntry;
                if (idict == null)
                {
                    if (!ignoreValidationRules)
                    {
                        MessageBox.Show(this, Globals.ResourceManager.GetString("Msg315"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbFlagToSupervisor.Focus();
                        return null;
                    }
                }
                else
                {
                    if (!ignoreValidationRules && idict.NotesRequired && string.IsNullOrEmpty(item.Notes))
                    {
                        MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtNotesFieldIsRequired"), btnFlagToSupervisor.Text.Replace("&", "").Replace(":", "")),
                            Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtNotes.Focus();
                        return null;
                    }
                    item.FlagToSupervisorReason = idict.Text;
                }
            }
            if (btnFlagToElsavel.Checked)
            {
                // The administrator flag follows the same rules but has no auto-flagging, so
                // without a chosen reason its reason stays empty.
                item.FlagToSystemAdmin = true;
                ItemDispEntry idict = cmbFlagToElsavel.SelectedItem as ItemDispEntry;
                if (idict == null)
                {
                    if (!ignoreValidationRules)
                    {
                        MessageBox.Show(this, Globals.ResourceManager.GetString("Msg316"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbFlagToElsavel.Focus();
                        return null;
                    }
                }
                else
                {
                    if (!ignoreValidationRules && idict.NotesRequired && string.IsNullOrEmpty(item.Notes))
                    {
                        MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("FmtNotesFieldIsRequired"), btnFlagToElsavel.Text.Replace("&", "").Replace(":", "")),
                            Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtNotes.Focus();
                        return null;
                    }
                    item.FlagToSystemAdminReason = idict.Text;
                }
            }
            // Final rule: at least one of caller type, main subject, resolution or notes must be
            // filled. Sub-subject, detail, reference numbers and flags alone don't count.
            if (!ignoreValidationRules && string.IsNullOrEmpty(item.CallerType) && string.IsNullOrEmpty(item.MainSubject)
                    && string.IsNullOrEmpty(item.Resolution) && string.IsNullOrEmpty(item.Notes))
            {
                MessageBox.Show(this, Globals.ResourceManager.GetString("MsgNotesFieldIsRequires"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            return item;
        }
        #endregion

        #region Form events

        /// <summary>
        /// Enables each reference field whose enable bit is set and reports whether any was. Under
        /// SmartNav the fields are focused in the order provider, account, claim, so the last
        /// enabled one ends up with focus; with flags 20, Account No gets it.
        /// </summary>
        private bool enableCallerTypeDependantFields(int flags)
        {
            bool clientFieldsEnabled = false;

            if ((flags & 16) != 0)
            {
                clientFieldsEnabled = true;
                lblProviderNo.Enabled = true;
                txtProviderNo.Enabled = true;
                if (SmartNavEnabled)
                {
                    txtProviderNo.Focus();
                }
            }
            else
            {
                lblProviderNo.Enabled = false;
                txtProviderNo.Enabled = false;
            }

            if ((flags & 4) != 0)
            {
                clientFieldsEnabled = true;
                lblAcctNo.Enabled = true;
                txtAcctNo.Enabled = true;
                if (SmartNavEnabled)
                {
                    txtAcctNo.Focus();
                }
            }
            else
            {
                lblAcctNo.Enabled = false;
                txtAcctNo.Enabled = false;
            }

            if ((flags & 1) != 0)
            {
                clientFieldsEnabled = true;
                lblClaimNo.Enabled = true;
                txtClaimNo.Enabled = true;
                if (SmartNavEnabled)
                {
                    txtClaimNo.Focus();
                }
            }
            else
            {
                lblClaimNo.Enabled = false;
                txtClaimNo.Enabled = false;
            }

            return clientFieldsEnabled;
        }

        /// <summary>
        /// Runs both on user selection and from setCallerType. A cleared selection leaves the
        /// reference fields unchanged.
        /// </summary>
        private void cmbCallerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                enableAutoClosingBehavior();

                //When the value has been selected through any other means... we need to react so the behavior looks coherent...
                ItemDispEntry idict = cmbCallerType.SelectedItem as ItemDispEntry;
                if (idict == null)
                {
                    return;
                }

                //Dont mean to be nasty, only be the final fall back in the navigation process...
                if (!enableCallerTypeDependantFields(idict.ClientTypeFlags) && SmartNavEnabled)
                {
                    // With no reference field to fill, SmartNav falls back to Notes, but only when
                    // the caller type demands notes.
                    if (txtNotes.Enabled && idict.NotesRequired)
                    {
                        txtNotes.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error displaying client type and dependencies", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// Reloads sub-subjects for the new main subject's Id, which also empties details. With
        /// SmartNav, focus moves to sub-subjects, or to Notes if there are none and notes are
        /// required.
        /// </summary>
        private void cmbMasterSubject_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                enableAutoClosingBehavior();

                ItemDispEntry idict = cmbMainSubject.SelectedItem as ItemDispEntry;
                if (idict == null)
                {
                    return;
                }

                populateCallSubsubjects(idict.Id);

                if (!SmartNavEnabled)
                {
                    return;
                }

                //Don't mean to be nasty through a selection made any other means... Only be the final fall back in the navigation process...
                if (cmbSubSubject.Enabled)
                {
                    cmbSubSubject.Focus();
                    //Force the drop down
                    if (ItemDisposition == null && Elsavel.Client.Agent.Services.WinAPI.GetForegroundWindow() == Handle)
                    {
                        cmbSubSubject.DroppedDown = true;
                    }
                }
                else
                {
                    if (txtNotes.Enabled && idict.NotesRequired)
                    {
                        txtNotes.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error displaying main subject and dependencies", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// Reloads details for the chosen sub-subject. SmartNav then moves to details, or to Notes
        /// when there are none and notes are required.
        /// </summary>
        private void cmbSubSubject_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                enableAutoClosingBehavior();

                //Cache current selection
                ItemDispEntry idict = cmbSubSubject.SelectedItem as ItemDispEntry;
                if (idict == null)
                {
                    return;
                }

                populateCallSubSubjectDetails(idict.Id);

                //Don't mean to be nasty during the SmartNav... Only be the final fall back in the navigation process, and only if the option is enabled...
                if (!SmartNavEnabled)
                {
                    return;
                }

                if (cmbSubSubjectDetail.Enabled)
                {
                    cmbSubSubjectDetail.Focus();
                    //Force the drop down
                    if (ItemDisposition == null && Elsavel.Client.Agent.Services.WinAPI.GetForegroundWindow() == Handle)
                    {
                        cmbSubSubjectDetail.DroppedDown = true;
                    }
                }
                else
                {
                    if (txtNotes.Enabled && idict.NotesRequired)
                    {
                        txtNotes.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error displaying sub-subject and dependencies", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// Details have no children, so this handler only steers SmartNav on to the resolution
        /// combo or, failing that, to Notes.
        /// </summary>
        private void cmbSubSubjectDetail_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                enableAutoClosingBehavior();

                ItemDispEntry idict = cmbSubSubjectDetail.SelectedItem as ItemDispEntry;
                if (idict == null)
                {
                    return;
                }

                //Don't mean to be nasty during the SmartNav... Only be the final fall back in the navigation process, and only if the option is enabled...
                if (!SmartNavEnabled)
                {
                    return;
                }

                if (cmbResolution.Enabled)
                {
                    cmbResolution.Focus();
                    //Force the drop down
                    if (ItemDisposition == null && Elsavel.Client.Agent.Services.WinAPI.GetForegroundWindow() == Handle)
                    {
                        cmbResolution.DroppedDown = true;
                    }
                }
                else
                {
                    if (txtNotes.Enabled && idict.NotesRequired)
                    {
                        txtNotes.Focus();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error displaying sub-subject detail and dependencies", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// Ties the reason combo's enablement to the box. Unticking keeps the selected reason, but
        /// getItemDisposition ignores it while the box is clear. SmartNav tries to focus the combo
        /// on every change and opens the list only when it is enabled.
        /// </summary>
        private void btnFlagToSupervisor_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                enableAutoClosingBehavior();

                cmbFlagToSupervisor.Enabled = btnFlagToSupervisor.Checked;
                if (SmartNavEnabled)
                {
                    cmbFlagToSupervisor.Focus();
                    //Force the drop down
                    if (ItemDisposition == null && Elsavel.Client.Agent.Services.WinAPI.GetForegroundWindow() == Handle
                            && cmbFlagToSupervisor.Enabled)
                    {
                        cmbFlagToSupervisor.DroppedDown = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error displaying supervisor flagging reasons and dependencies", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// Administrator counterpart of the supervisor box handler, with the same enable, focus and
        /// drop-down rules.
        /// </summary>
        private void btnFlagToElsavel_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                enableAutoClosingBehavior();

                cmbFlagToElsavel.Enabled = btnFlagToElsavel.Checked;
                if (SmartNavEnabled)
                {
                    cmbFlagToElsavel.Focus();
                    //Force the drop down
                    if (ItemDisposition == null && Elsavel.Client.Agent.Services.WinAPI.GetForegroundWindow() == Handle
                            && cmbFlagToElsavel.Enabled)
                    {
                        cmbFlagToElsavel.DroppedDown = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error displaying system flagging reasons and dependencies", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        #endregion

        /// <summary>
        /// Replaces the designer label texts with resource strings. These texts are also what the
        /// validation messages and auto-flagging reasons quote.
        /// </summary>
        protected override void ApplyLocalizationSettings()
        {
            dialogPanel.AcceptButton.Text = Globals.ResourceManager.GetString("OKText");
            dialogPanel.CancelButton.Text = Globals.ResourceManager.GetString("CancelText");
            dialogPanel.CancelButton.AutoSize = true;

            lblCallerType.Text = Globals.ResourceManager.GetString("LabelCallerType");
            lblClaimNo.Text = Globals.ResourceManager.GetString("LabelCallerTypeRef1");
            lblAcctNo.Text = Globals.ResourceManager.GetString("LabelCallerTypeRef2");
            lblProviderNo.Text = Globals.ResourceManager.GetString("LabelCallerTypeRef3");
            lblMainSubject.Text = Globals.ResourceManager.GetString("LabelMainSubject");
            lblSubsubject.Text = Globals.ResourceManager.GetString("LabelSubsubject");
            lblSubSubjectDetail.Text = Globals.ResourceManager.GetString("LabelSubsubjectDetail");
            lblNotes.Text = Globals.ResourceManager.GetString("LabelNotes");
            lblResolution.Text = Globals.ResourceManager.GetString("LabelFCR");
            btnFlagToSupervisor.Text = Globals.ResourceManager.GetString("LabelFlagToSupervisor");
            btnFlagToElsavel.Text = Globals.ResourceManager.GetString("LabelFlagToElsavel");
        }

        #region Data row view to ItemDispEntry converters

        /// <summary>
        /// Reads the columns common to every settings table. Description becomes the shown text,
        /// and NotesRequired must be a byte column; a column of another type throws on the cast.
        /// </summary>
        private ItemDispEntry defaultDataRowViewToItemDispEntryConverter(DataRowView drv)
        {
            return new ItemDispEntry {
                Text = drv["Description"].ToString(),
                NotesRequired = ((byte)drv["NotesRequired"] != 0),
                IsExternal = false
            };
        }

        /// <summary>
        /// Caller type rows also supply the id, an AutoFlagToSupervisor bool, and FieldsFlags as an
        /// int holding the reference field bits.
        /// </summary>
        private ItemDispEntry callerTypeDataRowViewToItemDispEntryConverter(DataRowView drv)
        {
            var obj = defaultDataRowViewToItemDispEntryConverter(drv);
            obj.Id = drv["CallerTypeId"].ToString();
            obj.AutoFlagToSupervisor = (bool)drv["AutoFlagToSupervisor"];
            obj.ClientTypeFlags = (int)drv["FieldsFlags"];
            return obj;
        }

        /// <summary>
        /// The main subject Id feeds the sub-subject filter. SubSubjectRequired is a byte column
        /// tested against zero.
        /// </summary>
        private ItemDispEntry mainSubjectDataRowViewToItemDispEntryConverter(DataRowView drv)
        {
            var obj = defaultDataRowViewToItemDispEntryConverter(drv);
            obj.Id = drv["MainSubjectId"].ToString();
            obj.AutoFlagToSupervisor = (bool)drv["AutoFlagToSupervisor"];
            obj.SubSubjectRequired = ((byte)drv["SubSubjectRequired"] != 0);
            return obj;
        }

        /// <summary>
        /// The sub-subject Id feeds the detail filter. SubSubjectDetailRequired is a byte column
        /// tested against zero.
        /// </summary>
        private ItemDispEntry subSubjectDataRowViewToItemDispEntryConverter(DataRowView drv)
        {
            var obj = defaultDataRowViewToItemDispEntryConverter(drv);
            obj.Id = drv["SubsubjectId"].ToString();
            obj.AutoFlagToSupervisor = (bool)drv["AutoFlagToSupervisor"];
            obj.SubSubjectDetailRequired = ((byte)drv["SubSubjectDetailRequired"] != 0);
            return obj;
        }

        private ItemDispEntry subSubjectDetailDataRowViewToItemDispEntryConverter(DataRowView drv)
        {
            var obj = defaultDataRowViewToItemDispEntryConverter(drv);
            obj.Id = drv["SubsubjectDetailId"].ToString();
            obj.AutoFlagToSupervisor = (bool)drv["AutoFlagToSupervisor"];
            return obj;
        }

        /// <summary>
        /// Resolution rows add only the id and the auto-flag setting to the common fields.
        /// </summary>
        private ItemDispEntry resolutionDataRowViewToItemDispEntryConverter(DataRowView drv)
        {
            var obj = defaultDataRowViewToItemDispEntryConverter(drv);
            obj.Id = drv["ResolutionId"].ToString();
            obj.AutoFlagToSupervisor = (bool)drv["AutoFlagToSupervisor"];
            return obj;
        }

        /// <summary>
        /// Flag reasons keep the default false for AutoFlagToSupervisor, so picking one never
        /// auto-flags.
        /// </summary>
        private ItemDispEntry flaggingReasonDataRowViewToItemDispEntryConverter(DataRowView drv)
        {
            var obj = defaultDataRowViewToItemDispEntryConverter(drv);
            obj.Id = drv["FlaggingReasonId"].ToString();
            return obj;
        }
        #endregion

        /// <summary>
        /// Builds "** ", the label, a colon if the label lacks one, a space, and the value. Label
        /// "Main Subject:" with value "Billing" gives "** Main Subject: Billing", and "Notes" with
        /// "X" gives "** Notes: X". The prefix is what showEditView looks for.
        /// </summary>
        private string createAutoFlaggingReason(string labelText, string reasonText)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append('*').Append('*').Append(' ').Append(labelText);
                if (sb[sb.Length - 1] != ':') //Probably not even worth the check, but it is semantically more agreeable...
                {
                    sb.Append(':');
                }
                sb.Append(' ').Append(reasonText);
                return sb.ToString();
            }
            finally
            {
                // Runs after ToString has produced the return value, so clearing the builder
                // doesn't change the result.
                sb.Length = 0;
            }
        }

        /// <summary>
        /// Stops the timer so it fires once, then builds a disposition with validation skipped,
        /// which is never null. Setting DialogResult to OK closes the modal form, and OnClosing
        /// then validates with every rule, so a record missing required fields still shows warnings
        /// and keeps the form open.
        /// </summary>
        private void tmrAutoClose_Tick(object sender, EventArgs e)
        {
            try
            {
                tmrAutoClose.Enabled = false;

                ItemDisposition = getItemDisposition(true);

                if (ItemDisposition != null)
                {
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(Globals.AgentWebServiceStub.GetCurrentSessionId() + " Error auto closing classification window", ex);
            }
        }

        /// <summary>
        /// Key presses count as activity. Together with the mouse and notes handlers, they keep the
        /// form open while the agent is working.
        /// </summary>
        private void ItemDispositionForm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            //Control might have changed anyway, so make sure we act
            enableAutoClosingBehavior();
        }

        /// <summary>
        /// Wired to nearly every control and to the form itself, so moving the pointer anywhere
        /// over the dialog restarts the countdown.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            //Control might have changed anyway, so make sure we act
            enableAutoClosingBehavior();    
        }

        /// <summary>
        /// Typing in Notes restarts the countdown as well.
        /// </summary>
        private void txtNotes_KeyDown(object sender, KeyEventArgs e)
        {
            //Control might have changed anyway, so make sure we act
            enableAutoClosingBehavior(); 
        }
    }
}
