/*
 * Shows a modal dialog where an agent picks where a call is transferred: a typed or speed-dial
 * phone number, a queue from a directory fetched from the agent web service, a survey IVR, or a
 * second-level IVR. It also picks the transfer mode and the caller ID to present. The caller
 * presets SelectedDestinationType, SelectedDestination, CallTransferMode and the Enable/Lock
 * members before showing. OnShown loads lists from the web service and settings, then replays
 * those presets through setDestinationDataType, setDestinationData and setCallTransferMode. Radio
 * buttons route through setDestinationDataType, which swaps panels under the
 * _ignoreDestTypeSelection guard. On OK, OnClosing validates destination, transfer information and
 * caller ID in that order, and blocks closing at the first failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Client.Agent.AgentWebService;
using System.Data;
using Elsavel.Common;
using Elsavel.Client.Agent.PhoneBook;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// Results are read back through the public properties after the dialog closes with OK, because
    /// the private fields are only finalized inside OnClosing.
    /// </summary>
    internal sealed class ForwardCallForm : ConfigurableForm
    {
        #region Types enumerations
        /// <summary>
        /// Byte-backed destination kinds; PhoneBook can be passed in but the
        /// SelectedDestinationType setter folds it into PhoneNumber, and the letter codes used for
        /// each value are in DestinationTypeToString.
        /// </summary>
        public enum DestinationType : byte
        {
            Unknown = 0x0,
            PhoneNumber = 0x1,
            Queue = 0x2,
            SurveyIvr = 0x3,
            PhoneBook = 0x4,
            SecondLevelIvr = 0x5,
            SecondLevelIvrForDataCollection = 0x6
        }

        /// <summary>
        /// Which caller ID the transfer should present; the radio handlers set it while the form is
        /// open and tryReadSelectedCallerId recomputes it from the checked buttons on OK.
        /// </summary>
        public enum CallerIdOption
        {
            Default = 0,
            Contact = 1,
            Custom = 2
        }
        #endregion

        #region Constant strings
        /// <summary>
        /// Sits between calling name and calling number in each cmbMyCallerId entry;
        /// tryReadSelectedCallerId splits on the last occurrence, so the text built in
        /// populateAvailableCallerId and the parsing must keep using the same constant.
        /// </summary>
        private const string CLID_FIELD_SEPARATOR = " - ";
        /// <summary>
        /// Marks where the number ends and the localized comment begins; for "Desk - 1000 ...x" the
        /// parser finds this at index 11 and takes "1000" as the number.
        /// </summary>
        private const string CLID_COMMENT_SEPARATOR = " ...";
        #endregion

        #region Form data fields
        /// <summary>
        /// Its meaning depends on _destinationDataType: a dialable number, a QueueId rendered as
        /// text, a survey Value, or a second-level IvrId; tryReadDestinationType writes the final
        /// value on OK.
        /// </summary>
        private string _destinationData = string.Empty;
        private DestinationType _destinationDataType = DestinationType.PhoneNumber;
        private CallTransferMode _callTransferMode;
        /// <summary>
        /// -1 means no queue is remembered; refreshQueuesDirectory reselects the row whose QueueId
        /// matches and resets this to -1 when no row matches.
        /// </summary>
        private int _selectedQueueId = -1;
        /// <summary>
        /// Starting at MinValue makes the first refresh always exceed the 10-second throttle and
        /// fetch.
        /// </summary>
        private DateTime _lastQueueDirectoryRequest = DateTime.MinValue;
        /// <summary>
        /// Survey list bound to lbDestinationSurvey; its Name is displayed and its Value is the
        /// destination.
        /// </summary>
        private Elsavel.Client.Agent.AgentWebService.NameValuePair[] _configuredIvrSurveys;
        /// <summary>
        /// Set while setDestinationDataType changes radio buttons itself, so the destination
        /// CheckedChanged handlers do not call back into it.
        /// </summary>
        private bool _ignoreDestTypeSelection;
        private TransferInformationTemplate _transferInfoTemplate;
        /// <summary>
        /// Supplied by the caller; seeds TransferInfoForm and satisfies a Mandatory template when
        /// no new data was entered.
        /// </summary>
        private TransferInformationData _prevTransferInfoData;
        /// <summary>
        /// Stays null unless TransferInfoForm returns OK during this showing, because OnShown
        /// resets it each time the form appears.
        /// </summary>
        private TransferInformationData _newTransferInfoData;
        /// <summary>
        /// Read only by initializeSecondLevelIvrsControls during OnShown to decide whether the
        /// data-collection check box is visible.
        /// </summary>
        private bool _transfersToSecondLevelIvrForDataCollectionEnabled = true;
        /// <summary>
        /// Each radio handler overwrites this on both check and uncheck, but
        /// tryReadSelectedCallerId recomputes it from the Checked states, so the final value does
        /// not depend on event order.
        /// </summary>
        private CallerIdOption _callerIdPreference;
        /// <summary>
        /// Filled by tryReadSelectedCallerId: empty for the contact option, the settings defaults
        /// for the default option, or parsed from the chosen cmbMyCallerId text.
        /// </summary>
        private string _orgNumber = string.Empty;
        private string _orgName = string.Empty;
        #endregion

        #region Controls
        private ToolTip toolTip1;
        private TitleGroupBox groupBox3;
        private ImRadioButton btnPhoneNumber;
        private ImRadioButton btnQueue;
        /// <summary>
        /// Holds the full number the dialog validates; prefix and suffix edits are composed into
        /// its text by the third-party handlers.
        /// </summary>
        private BorderCombobox cmbTelNo;
        private ImButton btnPhoneBook;
        private ImLabel label4;
        private BorderTextbox txtTelNoSuffix;
        private BorderCombobox cmbTelNoPrefix;
        private TitleGroupBox pnlQueues;
        private TitleGroupBox pnlTransferType;
        private ImRadioButton btnControlledTransfer;
        private ImRadioButton btnBlindTransfer;
        private TitleGroupBox pnlThirdParty;
        private ImRadioButton btnSurvey;
        private TitleGroupBox pnlSurvey;
        private BorderListbox lbDestinationSurvey;
        /// <summary>
        /// Each row's Tag carries the QueueId, which is used both for remembering the selection and
        /// as the queue destination string.
        /// </summary>
        private BorderListViewEx lvQueues;
        private ImRadioButton btnSecondLevelIvr;
        private TitleGroupBox pnlSecondLevelIvrs;
        private BorderListbox lbSecondLevelIvrs;
        private ImCheckBox btnIsDataCollectionIVR;
        /// <summary>
        /// Entries follow the "name - number ...comment" shape built in populateAvailableCallerId;
        /// the list is empty when the web service returns nothing or population fails.
        /// </summary>
        private BorderCombobox cmbMyCallerId;
        private TitleGroupBox pnlCallerId;
        private ImRadioButton btnCLIDUseOther;
        private ImRadioButton btnCLIDUseContact;
        private ImRadioButton btnCLIDUseDefault;
        private DialogPanel dialogPanel;
        private LinkLabel lnkTransferInfo;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructor
        public ForwardCallForm()
        {
            InitializeComponent();

            // Styles the queue grid before any rows are added by refreshQueuesDirectory.
            LocalizableForm.AdjustGridStyle(lvQueues);

            // Enter and Escape act on the dialog panel's buttons, so the DialogResult checked in
            // OnClosing comes from them.
            this.AcceptButton = this.dialogPanel.AcceptButton;
            this.CancelButton = this.dialogPanel.CancelButton;

            // The user's font replaces the designer font only when auto-size is enabled in
            // settings.
            if (Globals.SettingsManager.AutoSizeEnabled)
            {
                this.Font = new System.Drawing.Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
            }

            this.Text = Globals.ResourceManager.GetString("WindowTitleCallTransferCall");

            // Checking this fires btnCLIDUseDefault_CheckedChanged, so the preference starts as
            // Default; applyCallTransferTypeSelection can replace it when the form is shown.
            this.btnCLIDUseDefault.Checked = true;
        }
        #endregion

        #region Public properties/methods
        public string OrgNumber
        {
            get { return _orgNumber; }
        }

        public string OrgName
        {
            get { return _orgName; }
        }

        /// <summary>
        /// After an OK close, any destination other than a phone number has this forced to Contact
        /// by OnClosing.
        /// </summary>
        public CallerIdOption CallerIdPreference
        {
            get { return _callerIdPreference; }
        }

        /// <summary>
        /// The getter reflects the type last applied by setDestinationDataType; a hidden survey or
        /// IVR option later falls back to PhoneNumber in setDestinationData.
        /// </summary>
        public DestinationType SelectedDestinationType
        {
            get { return _destinationDataType; }
            set 
            { 
                // Only the field changes here; no panel is shown until OnShown calls
                // setDestinationDataType with it.
                _destinationDataType = 
                    (value == DestinationType.PhoneBook ? DestinationType.PhoneNumber : value); 
            }
        }

        public string SelectedDestination
        {
            get { return _destinationData; }
            set { _destinationData = value; }
        }

        /// <summary>
        /// Besides greying the buttons, a disabled survey or IVR button makes OnShown skip fetching
        /// that list, because the initializers test Enabled.
        /// </summary>
        public void LockDestinationType(bool lockAction)
        {
            bool enabled = !lockAction;

            this.btnPhoneNumber.Enabled = enabled;
            this.btnQueue.Enabled = enabled;
            this.btnSurvey.Enabled = enabled;
            this.btnSecondLevelIvr.Enabled = enabled;
        }

        /// <summary>
        /// A preset value is applied by setCallTransferMode, then applyCallTransferTypeSelection
        /// normalizes it to Blind or ControlledStart; survey destinations are forced to Blind on
        /// OK.
        /// </summary>
        public CallTransferMode CallTransferMode
        {
            get { return _callTransferMode; }
            set { _callTransferMode = value; }
        }

        /// <summary>
        /// Both transfer-type buttons are toggled together, so the current mode stays checked but
        /// cannot be changed.
        /// </summary>
        public void LockCallTransferMode(bool lockAction)
        {
            this.btnBlindTransfer.Enabled = !lockAction;
            this.btnControlledTransfer.Enabled = !lockAction;
        }

        /// <summary>
        /// Returns whatever text the speed-dial box shows, which may be typed rather than picked
        /// from the preloaded list.
        /// </summary>
        public string SelectedPreloadedNumber
        {
            get { return this.cmbTelNoPrefix.Text; }
        }

        /// <summary>
        /// The button's visibility doubles as the flag; hiding it while it is the checked
        /// destination moves the form back to a phone number first.
        /// </summary>
        public bool EnableTransfersToQueue
        {
            get { return this.btnQueue.Visible; }
            set 
            {
                // Only the hidden button's own selection triggers the fallback; other selected
                // destinations are left alone.
                if (!value && this.btnQueue.Checked)
                {
                    this.btnQueue.Checked = false;
                   
                    setDestinationDataType(DestinationType.PhoneNumber);
                }

                this.btnQueue.Enabled = value;
                this.btnQueue.Visible = value;
            }
        }

        /// <summary>
        /// Same pattern as the queue flag; initializeSurveyIvrsControls can also hide this button
        /// when no surveys are configured.
        /// </summary>
        public bool EnableTransfersToSurveyIvr
        {
            get { return this.btnSurvey.Visible; }
            set 
            {
                if (!value && this.btnSurvey.Checked)
                {
                    this.btnSurvey.Checked = false;
                    
                    setDestinationDataType(DestinationType.PhoneNumber);
                }

                this.btnSurvey.Enabled = value;
                this.btnSurvey.Visible = value;
            }
        }

        /// <summary>
        /// Same pattern as the queue flag; initializeSecondLevelIvrsControls can also hide this
        /// button when the IVR listing is empty.
        /// </summary>
        public bool EnableTransfersToSecondLevelIvr
        {
            get { return this.btnSecondLevelIvr.Visible; }
            set 
            {
                if (!value && this.btnSecondLevelIvr.Checked)
                {
                    this.btnSecondLevelIvr.Checked = false;
                    
                    setDestinationDataType(DestinationType.PhoneNumber);
                }

                this.btnSecondLevelIvr.Enabled = value;
                this.btnSecondLevelIvr.Visible = value;
            }
        }

        /// <summary>
        /// Must be set before the form is shown, because its only effect is applied in
        /// initializeSecondLevelIvrsControls.
        /// </summary>
        public bool EnableTransfersToSecondLevelIvrForDataCollection
        {
            get { return _transfersToSecondLevelIvrForDataCollectionEnabled; }
            set { _transfersToSecondLevelIvrForDataCollectionEnabled = value; }
        }

       
        /// <summary>
        /// A template with at least one field and an entry mode other than Disabled makes the
        /// transfer-information link appear for queue and IVR destinations; tryReadTemplateInfo
        /// enforces its mode on OK.
        /// </summary>
        public TransferInformationTemplate TransferInfoTemplate
        {
            get { return _transferInfoTemplate; }
            set { _transferInfoTemplate = value; }
        }

        public TransferInformationData PrevTransferInfoData
        {
            get { return _prevTransferInfoData; }
            set { _prevTransferInfoData = value; }
        }

        public TransferInformationData NewTransferInfoData
        {
            get { return _newTransferInfoData; }
        }

        /// <summary>
        /// Raised by the phone book button; a handler reports the chosen entry by setting
        /// SelectedEntry on the event arguments.
        /// </summary>
        public event PhoneBookLookupEventHandler PhoneBookLookupClicked;
        #endregion

        #region Private methods
        /// <summary>
        /// All optional panels and the link are hidden first, then only the ones for the chosen
        /// type are shown. This matters because the queue, survey, IVR and transfer-type panels are
        /// stacked at the same location.
        /// </summary>
        private void setDestinationDataType(DestinationType destinationType)
        {
            // Checking a radio button here fires its CheckedChanged handler; without the guard
            // that handler would call this method again mid-update.
            _ignoreDestTypeSelection = true;
            try
            {
                pnlTransferType.Visible = false;

                pnlQueues.Visible = false;

                pnlThirdParty.Visible = false;

                pnlCallerId.Visible = false;

                pnlSurvey.Visible = false; 
                
                pnlSecondLevelIvrs.Visible = false;

                lnkTransferInfo.Visible = false;

                switch (destinationType)
                {
                    case DestinationType.Queue:
                        // The link appears only when a template exists, its mode is not Disabled
                        // and it has fields; when it stays hidden, tryReadTemplateInfo skips all
                        // template checks.
                        lnkTransferInfo.Visible =
                            (_transferInfoTemplate != null &&
                             (_transferInfoTemplate.DataEntryMode != DataEntryMode.Disabled &&
                              _transferInfoTemplate.Fields != null &&
                              _transferInfoTemplate.Fields.Length > 0));

                        btnQueue.Checked = true;

                        pnlQueues.Visible = true;

                        // Reloads the directory unless the last request was under 10 seconds ago,
                        // so switching back and forth does not hit the web service each time.
                        refreshQueuesDirectory();

                        lvQueues.Focus();

                        break;

                    case DestinationType.SurveyIvr:
                        // When the survey button is hidden, no panel is shown but SurveyIvr is
                        // still stored; setDestinationData then redirects to a phone number.
                        if (this.btnSurvey.Visible)
                        {
                            this.btnSurvey.Checked = true;

                            pnlSurvey.Visible = true;

                            lbDestinationSurvey.Visible = true;
                        }
                        break;

                    case DestinationType.SecondLevelIvr:
                    case DestinationType.SecondLevelIvrForDataCollection:
                        if (this.btnSecondLevelIvr.Visible)
                        {
                            // Same link rule as for queues; this check runs only while the IVR
                            // button is visible.
                            lnkTransferInfo.Visible =
                                (_transferInfoTemplate != null &&
                                 (_transferInfoTemplate.DataEntryMode != DataEntryMode.Disabled &&
                                  _transferInfoTemplate.Fields != null &&
                                  _transferInfoTemplate.Fields.Length > 0));

                        btnSecondLevelIvr.Checked = true;

                            pnlSecondLevelIvrs.Visible = true;

                            lbSecondLevelIvrs.Focus();

                            // A change here fires btnIsDataCollectionIVR_CheckedChanged, which
                            // does not read the guard and calls this method again with the same
                            // type this line encodes.
                            btnIsDataCollectionIVR.Checked =
                                (destinationType == DestinationType.SecondLevelIvrForDataCollection);
                        }
                        break;

                    // PhoneNumber, PhoneBook, Unknown and any other value all land here and are
                    // stored as PhoneNumber.
                    case DestinationType.PhoneNumber:
                    default:
                        this.btnPhoneNumber.Checked = true;

                        this.pnlTransferType.Visible = true;

                        this.pnlThirdParty.Visible = true;

                        this.pnlCallerId.Visible = true;

                        cmbTelNo.Focus();

                        destinationType = DestinationType.PhoneNumber;
                        break;
                }
                // Stored only after the switch completes; if a control throws, the error is logged
                // and the previous type is kept.
                _destinationDataType = destinationType;
            }
            catch (Exception e)
            {
                Logging.LogEvent(string.Format("{0} Error setting destination type", Globals.AgentWebServiceStub.GetCurrentSessionId()), e);
            }
            finally
            {
                // Always cleared, even after an exception, so the radio handlers respond to the
                // user again.
                _ignoreDestTypeSelection = false;
            }	
        }

        /// <summary>
        /// Applies a preset destination to the controls for the current type. A queue ignores the
        /// argument, because its selection comes from _selectedQueueId during the directory
        /// refresh.
        /// </summary>
        private void setDestinationData(string destination)
        {
            switch (_destinationDataType)
            {
                case DestinationType.Queue:
                    if (!this.btnQueue.Visible)
                    {
                        this.setDestinationDataType(DestinationType.PhoneNumber);
                        // The recursion ends after one step, since the type is now PhoneNumber and
                        // the nested call only clears the number box.
                        this.setDestinationData(string.Empty);
                    }
                    break;

                case DestinationType.SurveyIvr:
                    if (this.btnSurvey.Visible)
                    {
                        // An unknown or empty id leaves no survey selected, so OnClosing will ask
                        // the user to choose one.
                        selectSurveyIvrById(destination);
                    }
                    else
                    {
                        this.setDestinationDataType(DestinationType.PhoneNumber);
                        this.setDestinationData(string.Empty);
                    }
                    break;

                case DestinationType.SecondLevelIvr:
                case DestinationType.SecondLevelIvrForDataCollection:
                    if (this.btnSecondLevelIvr.Visible)
                    {
                        selectSecondLevelIvrById(destination);
                    }
                    else
                    {
                        this.setDestinationDataType(DestinationType.PhoneNumber);
                        this.setDestinationData(string.Empty);
                    }
                    break;

                case DestinationType.PhoneNumber:
                default:
                    // Setting the text fires cmbTelNo_TextChanged, so an empty destination also
                    // resets the speed-dial prefix and suffix.
                    this.cmbTelNo.Text = destination;
                    break;
                }
        }

        /// <summary>
        /// Clears the current selection first, so a miss leaves nothing selected. It matches
        /// NameValuePair.Value case-insensitively, returns true on the first hit and logs any
        /// exception as a false result.
        /// </summary>
        private bool selectSurveyIvrById(string ivrIdStr)
        {
            try
            {
                this.lbDestinationSurvey.ClearSelected();

                if (string.IsNullOrEmpty(ivrIdStr))
                {
                    return false;
                }

                for (int i = 0; i < this.lbDestinationSurvey.Items.Count; i++)
                {
                    Elsavel.Client.Agent.AgentWebService.NameValuePair item = this.lbDestinationSurvey.Items[i] as Elsavel.Client.Agent.AgentWebService.NameValuePair;
                    if (item != null && string.Compare(item.Value, ivrIdStr, true) == 0)
                    {
                        this.lbDestinationSurvey.SelectedIndex = i;
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Logging.LogEvent(string.Format("{0} Error selecting survey ivr {1}", Globals.AgentWebServiceStub.GetCurrentSessionId(), ivrIdStr), e);
            }
            return false;
        }

        /// <summary>
        /// Same search as for surveys, but over the bound DataRowView rows, comparing the "IvrId"
        /// column case-insensitively.
        /// </summary>
        private bool selectSecondLevelIvrById(string ivrIdStr)
        {
            try
            {
                this.lbSecondLevelIvrs.ClearSelected();

                if (string.IsNullOrEmpty(ivrIdStr))
                {
                    return false;
                }

                for (int i = 0; i < this.lbSecondLevelIvrs.Items.Count; i++)
                {
                    DataRowView item = this.lbSecondLevelIvrs.Items[i] as DataRowView;
                    if (item != null && string.Compare(item["IvrId"].ToString(), ivrIdStr, true) == 0)
                    {
                        this.lbSecondLevelIvrs.SelectedIndex = i;
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Logging.LogEvent(string.Format("{0} Error selecting second-level ivr {1}", Globals.AgentWebServiceStub.GetCurrentSessionId(), ivrIdStr), e);
            }
            return false;
        }

        /// <summary>
        /// Any mode other than Blind checks the Controlled button. That check fires
        /// applyCallTransferTypeSelection, which writes Blind or ControlledStart, and this method
        /// then overwrites the field with the given value. OnShown later normalizes it again.
        /// </summary>
        private void setCallTransferMode(CallTransferMode callTransferMode)
        {
            try
            {
                if (callTransferMode == CallTransferMode.Blind)
                {
                    this.btnBlindTransfer.Checked = true;
                }
                else
                {
                    this.btnControlledTransfer.Checked = true;
                }
                _callTransferMode = callTransferMode;
            }
            catch (Exception e)
            {
                Logging.LogEvent(string.Format("{0} Error setting call transfer mode", Globals.AgentWebServiceStub.GetCurrentSessionId()), e);
            }
        }

        /// <summary>
        /// Rebuilds the queue grid from the web service at most once every 10 seconds. For example,
        /// calls at 0 s and 11 s fetch, while a call at 6 s keeps the existing rows. The timestamp
        /// is stored before the request, so a null or failing fetch also blocks retries for 10
        /// seconds.
        /// </summary>
        private void refreshQueuesDirectory()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                DateTime now = DateTime.UtcNow;

                if (now.Subtract(_lastQueueDirectoryRequest).TotalSeconds > 10.0)
                {
                    _lastQueueDirectoryRequest = now;

                    // A null table leaves the current rows untouched rather than clearing the
                    // grid.
                    DataTable queueDir = Globals.AgentWebServiceStub.GetQueuesDirectory(true);

                    if (queueDir != null)
                    {
                        lvQueues.BeginUpdate();

                        lvQueues.Items.Clear();
                        try
                        {
                            bool selectedQueueFound = false;

                            foreach (DataRow rw in queueDir.Rows)
                            {
                                // Only rows whose QueueTypeId is 0 become destinations; the (int)
                                // cast throws for any other column type, and the outer catch logs
                                // it.
                                if ((int)rw["QueueTypeId"] != 0)
                                {
                                    continue;
                                }

                                // Sub-items are added in the same order as the designer columns
                                // Name, Items, AgentsOn and AgentsAvail, so reordering one without
                                // the other misaligns the grid.
                                Elsavel.Client.Common.Controls.GLItem item = new Elsavel.Client.Common.Controls.GLItem(lvQueues);
                                lvQueues.Items.Add(item);

                                Elsavel.Client.Common.Controls.GLSubItem nameSubItem = new Elsavel.Client.Common.Controls.GLSubItem();
                                nameSubItem.ForceText = true;
                                nameSubItem.Text = rw["QueueName"].ToString();
                                item.SubItems.Add(nameSubItem);

                                Elsavel.Client.Common.Controls.GLSubItem queuedItemsSubItem = new Elsavel.Client.Common.Controls.GLSubItem();
                                queuedItemsSubItem.ForceText = true;
                                queuedItemsSubItem.Text = rw["TotalQueued"].ToString();
                                item.SubItems.Add(queuedItemsSubItem);

                                Elsavel.Client.Common.Controls.GLSubItem agentsOnSubItem = new Elsavel.Client.Common.Controls.GLSubItem();
                                agentsOnSubItem.ForceText = true;
                                agentsOnSubItem.Text = rw["TotalLoggedOn"].ToString();
                                item.SubItems.Add(agentsOnSubItem);

                                Elsavel.Client.Common.Controls.GLSubItem agentsAvailSubItem = new Elsavel.Client.Common.Controls.GLSubItem();
                                agentsAvailSubItem.ForceText = true;
                                agentsAvailSubItem.Text = rw["TotalAvailable"].ToString();
                                item.SubItems.Add(agentsAvailSubItem);

                                object id = rw["QueueId"];
                                // The boxed QueueId is read back by lvQueues_SelectedIndexChanged
                                // and, as text, by tryReadDestinationType.
                                item.Tag = id;

                                if (_selectedQueueId == (int)id)
                                {
                                    selectedQueueFound = true;
                                    item.Selected = true;
                                }
                            }

                            // A remembered queue that vanished from the directory is forgotten, so
                            // no stale id survives the refresh.
                            if (!selectedQueueFound)
                            {
                                _selectedQueueId = -1;
                            }
                        }
                        finally
                        {
                            // Runs even if a row is malformed, so the grid is never left in update
                            // mode.
                            lvQueues.EndUpdate();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logging.LogEvent(string.Format("{0} Error refreshing queues directory", Globals.AgentWebServiceStub.GetCurrentSessionId()), e);
            }
            finally
            {
                // The wait cursor is restored on every path, including skipped refreshes and
                // exceptions.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Forms Designer Generated Code
        /// <summary>
        /// Releases the component container that owns the tool tip, then lets the base form dispose
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their CheckedChanged, TextChanged, SelectedIndexChanged,
        /// Click and LinkClicked handlers. Queue and blind transfer start checked here, and most
        /// panels start hidden. Visible texts are replaced later by ApplyLocalizationSettings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Elsavel.Client.Common.Controls.GLColumn columnHeader1 = new Elsavel.Client.Common.Controls.GLColumn();
            Elsavel.Client.Common.Controls.GLColumn columnHeader2 = new Elsavel.Client.Common.Controls.GLColumn();
            Elsavel.Client.Common.Controls.GLColumn columnHeader3 = new Elsavel.Client.Common.Controls.GLColumn();
            Elsavel.Client.Common.Controls.GLColumn columnHeader4 = new Elsavel.Client.Common.Controls.GLColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dialogPanel = new Elsavel.Client.Common.UserControls.IM.DialogPanel();
            this.lnkTransferInfo = new System.Windows.Forms.LinkLabel();
            this.pnlCallerId = new Elsavel.Client.Common.UserControls.IM.TitleGroupBox();
            this.btnCLIDUseDefault = new Elsavel.Client.Common.UserControls.IM.ImRadioButton();
            this.btnCLIDUseOther = new Elsavel.Client.Common.UserControls.IM.ImRadioButton();
            this.btnCLIDUseContact = new Elsavel.Client.Common.UserControls.IM.ImRadioButton();
            this.cmbMyCallerId = new Elsavel.Client.Common.UserControls.IM.BorderCombobox();
            this.pnlThirdParty = new Elsavel.Client.Common.UserControls.IM.TitleGroupBox();
            this.btnPhoneBook = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.label4 = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.txtTelNoSuffix = new Elsavel.Client.Common.UserControls.IM.BorderTextbox();
            this.cmbTelNoPrefix = new Elsavel.Client.Common.UserControls.IM.BorderCombobox();
            this.cmbTelNo = new Elsavel.Client.Common.UserControls.IM.BorderCombobox();
            this.pnlTransferType = new Elsavel.Client.Common.UserControls.IM.TitleGroupBox();
            this.btnControlledTransfer = new Elsavel.Client.Common.UserControls.IM.ImRadioButton();
            this.btnBlindTransfer = new Elsavel.Client.Common.UserControls.IM.ImRadioButton();
            this.pnlSecondLevelIvrs = new Elsavel.Client.Common.UserControls.IM.TitleGroupBox();
            this.lbSecondLevelIvrs = new Elsavel.Client.Common.UserControls.IM.BorderListbox();
            this.btnIsDataCollectionIVR = new Elsavel.Client.Common.UserControls.IM.ImCheckBox();
            this.groupBox3 = new Elsavel.Client.Common.UserControls.IM.TitleGroupBox();
            this.btnSecondLevelIvr = new Elsavel.Client.Common.UserControls.IM.ImRadioButton();
            this.btnSurvey = new Elsavel.Client.Common.UserControls.IM.ImRadioButton();
            this.btnPhoneNumber = new Elsavel.Client.Common.UserControls.IM.ImRadioButton();
            this.btnQueue = new Elsavel.Client.Common.UserControls.IM.ImRadioButton();
            this.pnlQueues = new Elsavel.Client.Common.UserControls.IM.TitleGroupBox();
            this.lvQueues = new Elsavel.Client.Common.UserControls.IM.BorderListViewEx();
            this.pnlSurvey = new Elsavel.Client.Common.UserControls.IM.TitleGroupBox();
            this.lbDestinationSurvey = new Elsavel.Client.Common.UserControls.IM.BorderListbox();
            this.dialogPanel.SuspendLayout();
            this.pnlCallerId.SuspendLayout();
            this.pnlThirdParty.SuspendLayout();
            this.pnlTransferType.SuspendLayout();
            this.pnlSecondLevelIvrs.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pnlQueues.SuspendLayout();
            this.pnlSurvey.SuspendLayout();
            this.SuspendLayout();
            // 
            // dialogPanel
            // 
            this.dialogPanel.BackColor = System.Drawing.Color.White;
            this.dialogPanel.Controls.Add(this.lnkTransferInfo);
            this.dialogPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogPanel.Location = new System.Drawing.Point(0, 339);
            this.dialogPanel.Name = "dialogPanel";
            this.dialogPanel.Size = new System.Drawing.Size(496, 48);
            this.dialogPanel.TabIndex = 100;
            // 
            // lnkTransferInfo
            // 
            this.lnkTransferInfo.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(110)))), ((int)(((byte)(168)))));
            this.lnkTransferInfo.AutoSize = true;
            this.lnkTransferInfo.BackColor = System.Drawing.Color.Transparent;
            this.lnkTransferInfo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkTransferInfo.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.lnkTransferInfo.Location = new System.Drawing.Point(8, 12);
            this.lnkTransferInfo.Name = "lnkTransferInfo";
            this.lnkTransferInfo.Size = new System.Drawing.Size(101, 13);
            this.lnkTransferInfo.TabIndex = 116;
            this.lnkTransferInfo.TabStop = true;
            this.lnkTransferInfo.Text = "Transfer Information";
            this.lnkTransferInfo.Visible = false;
            this.lnkTransferInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTransferInfo_LinkClicked);
            // 
            // pnlCallerId
            // 
            this.pnlCallerId.BackColor = System.Drawing.Color.Transparent;
            this.pnlCallerId.Controls.Add(this.btnCLIDUseDefault);
            this.pnlCallerId.Controls.Add(this.btnCLIDUseOther);
            this.pnlCallerId.Controls.Add(this.btnCLIDUseContact);
            this.pnlCallerId.Controls.Add(this.cmbMyCallerId);
            this.pnlCallerId.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlCallerId.Location = new System.Drawing.Point(5, 126);
            this.pnlCallerId.Name = "pnlCallerId";
            this.pnlCallerId.Size = new System.Drawing.Size(479, 73);
            this.pnlCallerId.TabIndex = 5;
            this.pnlCallerId.TabStop = false;
            this.pnlCallerId.Text = "&Caller ID:";
            this.pnlCallerId.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlCallerId.Visible = false;
            // 
            // btnCLIDUseDefault
            // 
            this.btnCLIDUseDefault.AutoSize = true;
            this.btnCLIDUseDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCLIDUseDefault.Location = new System.Drawing.Point(273, 18);
            this.btnCLIDUseDefault.Name = "btnCLIDUseDefault";
            this.btnCLIDUseDefault.Size = new System.Drawing.Size(97, 21);
            this.btnCLIDUseDefault.TabIndex = 12;
            this.btnCLIDUseDefault.TabStop = true;
            this.btnCLIDUseDefault.Text = "Use default";
            this.btnCLIDUseDefault.UseVisualStyleBackColor = true;
            this.btnCLIDUseDefault.CheckedChanged += new System.EventHandler(this.btnCLIDUseDefault_CheckedChanged);
            // 
            // btnCLIDUseOther
            // 
            this.btnCLIDUseOther.AutoSize = true;
            this.btnCLIDUseOther.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCLIDUseOther.Location = new System.Drawing.Point(8, 42);
            this.btnCLIDUseOther.Name = "btnCLIDUseOther";
            this.btnCLIDUseOther.Size = new System.Drawing.Size(108, 21);
            this.btnCLIDUseOther.TabIndex = 11;
            this.btnCLIDUseOther.TabStop = true;
            this.btnCLIDUseOther.Text = "Use this one:";
            this.btnCLIDUseOther.UseVisualStyleBackColor = true;
            this.btnCLIDUseOther.CheckedChanged += new System.EventHandler(this.btnCLIDUseOther_CheckedChanged);
            // 
            // btnCLIDUseContact
            // 
            this.btnCLIDUseContact.AutoSize = true;
            this.btnCLIDUseContact.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCLIDUseContact.Location = new System.Drawing.Point(8, 18);
            this.btnCLIDUseContact.Name = "btnCLIDUseContact";
            this.btnCLIDUseContact.Size = new System.Drawing.Size(110, 21);
            this.btnCLIDUseContact.TabIndex = 6;
            this.btnCLIDUseContact.TabStop = true;
            this.btnCLIDUseContact.Text = "Use contact\'s";
            this.btnCLIDUseContact.UseVisualStyleBackColor = true;
            this.btnCLIDUseContact.CheckedChanged += new System.EventHandler(this.btnCLIDUseContact_CheckedChanged);
            // 
            // cmbMyCallerId
            // 
            this.cmbMyCallerId.BackColor = System.Drawing.SystemColors.Window;
            this.cmbMyCallerId.BorderWidth = 1F;
            this.cmbMyCallerId.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMyCallerId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMyCallerId.Enabled = false;
            this.cmbMyCallerId.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbMyCallerId.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmbMyCallerId.IntegralHeight = false;
            this.cmbMyCallerId.ItemHeight = 17;
            this.cmbMyCallerId.Location = new System.Drawing.Point(216, 42);
            this.cmbMyCallerId.Name = "cmbMyCallerId";
            this.cmbMyCallerId.Size = new System.Drawing.Size(241, 23);
            this.cmbMyCallerId.TabIndex = 9;
            this.cmbMyCallerId.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // pnlThirdParty
            // 
            this.pnlThirdParty.BackColor = System.Drawing.Color.Transparent;
            this.pnlThirdParty.Controls.Add(this.btnPhoneBook);
            this.pnlThirdParty.Controls.Add(this.label4);
            this.pnlThirdParty.Controls.Add(this.txtTelNoSuffix);
            this.pnlThirdParty.Controls.Add(this.cmbTelNoPrefix);
            this.pnlThirdParty.Controls.Add(this.cmbTelNo);
            this.pnlThirdParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlThirdParty.Location = new System.Drawing.Point(5, 211);
            this.pnlThirdParty.Name = "pnlThirdParty";
            this.pnlThirdParty.SeparatorHeight = 0;
            this.pnlThirdParty.Size = new System.Drawing.Size(479, 117);
            this.pnlThirdParty.TabIndex = 11;
            this.pnlThirdParty.TabStop = false;
            this.pnlThirdParty.Text = "Destination Number";
            this.pnlThirdParty.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlThirdParty.Visible = false;
            // 
            // btnPhoneBook
            // 
            this.btnPhoneBook.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnPhoneBook.AutoSize = true;
            this.btnPhoneBook.BackColor = System.Drawing.Color.Transparent;
            this.btnPhoneBook.FlatAppearance.BorderSize = 0;
            this.btnPhoneBook.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPhoneBook.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.btnPhoneBook.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.btnPhoneBook.HoverImage = global::Elsavel.Client.Agent.Properties.Resources.phone_book_blue_hover;
            this.btnPhoneBook.Image = global::Elsavel.Client.Agent.Properties.Resources.phone_book_blue_regular;
            this.btnPhoneBook.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPhoneBook.Location = new System.Drawing.Point(331, 85);
            this.btnPhoneBook.Name = "btnPhoneBook";
            this.btnPhoneBook.PressedImage = global::Elsavel.Client.Agent.Properties.Resources.phone_book_blue_pressed;
            this.btnPhoneBook.RegularImage = global::Elsavel.Client.Agent.Properties.Resources.phone_book_blue_regular;
            this.btnPhoneBook.Size = new System.Drawing.Size(143, 30);
            this.btnPhoneBook.TabIndex = 16;
            this.btnPhoneBook.Text = "&PHONE BOOK...";
            this.btnPhoneBook.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPhoneBook.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPhoneBook.UseVisualStyleBackColor = false;
            this.btnPhoneBook.Click += new System.EventHandler(this.btnPhoneBook_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 17);
            this.label4.TabIndex = 13;
            this.label4.Text = "Speed &Dial:";
            // 
            // txtTelNoSuffix
            // 
            this.txtTelNoSuffix.BackColor = System.Drawing.SystemColors.Window;
            this.txtTelNoSuffix.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtTelNoSuffix.Location = new System.Drawing.Point(376, 54);
            this.txtTelNoSuffix.Name = "txtTelNoSuffix";
            this.txtTelNoSuffix.Size = new System.Drawing.Size(81, 23);
            this.txtTelNoSuffix.TabIndex = 15;
            this.txtTelNoSuffix.TextChanged += new System.EventHandler(this.txtTelNoSuffix_TextChanged);
            // 
            // cmbTelNoPrefix
            // 
            this.cmbTelNoPrefix.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTelNoPrefix.BorderWidth = 1F;
            this.cmbTelNoPrefix.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTelNoPrefix.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbTelNoPrefix.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmbTelNoPrefix.ItemHeight = 17;
            this.cmbTelNoPrefix.Location = new System.Drawing.Point(246, 54);
            this.cmbTelNoPrefix.Name = "cmbTelNoPrefix";
            this.cmbTelNoPrefix.Size = new System.Drawing.Size(124, 23);
            this.cmbTelNoPrefix.TabIndex = 10;
            this.cmbTelNoPrefix.TextMargin = new System.Windows.Forms.Padding(0);
            this.cmbTelNoPrefix.SelectedIndexChanged += new System.EventHandler(this.cmbTelNoPrefix_SelectedIndexChanged);
            // 
            // cmbTelNo
            // 
            this.cmbTelNo.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTelNo.BorderWidth = 1F;
            this.cmbTelNo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTelNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbTelNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmbTelNo.ItemHeight = 17;
            this.cmbTelNo.Location = new System.Drawing.Point(8, 22);
            this.cmbTelNo.Name = "cmbTelNo";
            this.cmbTelNo.Size = new System.Drawing.Size(449, 23);
            this.cmbTelNo.TabIndex = 12;
            this.cmbTelNo.TextMargin = new System.Windows.Forms.Padding(0);
            this.cmbTelNo.TextChanged += new System.EventHandler(this.cmbTelNo_TextChanged);
            // 
            // pnlTransferType
            // 
            this.pnlTransferType.BackColor = System.Drawing.Color.Transparent;
            this.pnlTransferType.Controls.Add(this.btnControlledTransfer);
            this.pnlTransferType.Controls.Add(this.btnBlindTransfer);
            this.pnlTransferType.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTransferType.Location = new System.Drawing.Point(5, 69);
            this.pnlTransferType.Name = "pnlTransferType";
            this.pnlTransferType.Size = new System.Drawing.Size(479, 45);
            this.pnlTransferType.TabIndex = 4;
            this.pnlTransferType.TabStop = false;
            this.pnlTransferType.Text = "Transfer Type";
            this.pnlTransferType.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTransferType.Visible = false;
            // 
            // btnControlledTransfer
            // 
            this.btnControlledTransfer.AutoSize = true;
            this.btnControlledTransfer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnControlledTransfer.Location = new System.Drawing.Point(141, 19);
            this.btnControlledTransfer.Name = "btnControlledTransfer";
            this.btnControlledTransfer.Size = new System.Drawing.Size(89, 21);
            this.btnControlledTransfer.TabIndex = 6;
            this.btnControlledTransfer.Text = "&Controlled";
            this.btnControlledTransfer.UseVisualStyleBackColor = true;
            this.btnControlledTransfer.CheckedChanged += new System.EventHandler(this.btnControlledTransfer_CheckedChanged);
            // 
            // btnBlindTransfer
            // 
            this.btnBlindTransfer.AutoSize = true;
            this.btnBlindTransfer.Checked = true;
            this.btnBlindTransfer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBlindTransfer.Location = new System.Drawing.Point(8, 19);
            this.btnBlindTransfer.Name = "btnBlindTransfer";
            this.btnBlindTransfer.Size = new System.Drawing.Size(56, 21);
            this.btnBlindTransfer.TabIndex = 5;
            this.btnBlindTransfer.TabStop = true;
            this.btnBlindTransfer.Text = "&Blind";
            this.btnBlindTransfer.UseVisualStyleBackColor = true;
            this.btnBlindTransfer.CheckedChanged += new System.EventHandler(this.btnBlindTransfer_CheckedChanged);
            // 
            // pnlSecondLevelIvrs
            // 
            this.pnlSecondLevelIvrs.BackColor = System.Drawing.Color.Transparent;
            this.pnlSecondLevelIvrs.Controls.Add(this.lbSecondLevelIvrs);
            this.pnlSecondLevelIvrs.Controls.Add(this.btnIsDataCollectionIVR);
            this.pnlSecondLevelIvrs.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlSecondLevelIvrs.Location = new System.Drawing.Point(5, 69);
            this.pnlSecondLevelIvrs.Name = "pnlSecondLevelIvrs";
            this.pnlSecondLevelIvrs.SeparatorHeight = 0;
            this.pnlSecondLevelIvrs.Size = new System.Drawing.Size(479, 265);
            this.pnlSecondLevelIvrs.TabIndex = 30;
            this.pnlSecondLevelIvrs.TabStop = false;
            this.pnlSecondLevelIvrs.Text = "Available IVRs";
            this.pnlSecondLevelIvrs.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlSecondLevelIvrs.Visible = false;
            // 
            // lbSecondLevelIvrs
            // 
            this.lbSecondLevelIvrs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbSecondLevelIvrs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbSecondLevelIvrs.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbSecondLevelIvrs.FormattingEnabled = true;
            this.lbSecondLevelIvrs.Location = new System.Drawing.Point(3, 19);
            this.lbSecondLevelIvrs.Name = "lbSecondLevelIvrs";
            this.lbSecondLevelIvrs.Size = new System.Drawing.Size(473, 202);
            this.lbSecondLevelIvrs.TabIndex = 31;
            this.lbSecondLevelIvrs.TextMargin = new System.Windows.Forms.Padding(5);
            // 
            // btnIsDataCollectionIVR
            // 
            this.btnIsDataCollectionIVR.AutoSize = true;
            this.btnIsDataCollectionIVR.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnIsDataCollectionIVR.Location = new System.Drawing.Point(3, 241);
            this.btnIsDataCollectionIVR.Name = "btnIsDataCollectionIVR";
            this.btnIsDataCollectionIVR.Size = new System.Drawing.Size(473, 21);
            this.btnIsDataCollectionIVR.TabIndex = 32;
            this.btnIsDataCollectionIVR.Text = "For data collection purposes";
            this.btnIsDataCollectionIVR.UseVisualStyleBackColor = true;
            this.btnIsDataCollectionIVR.CheckedChanged += new System.EventHandler(this.btnIsDataCollectionIVR_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.btnSecondLevelIvr);
            this.groupBox3.Controls.Add(this.btnSurvey);
            this.groupBox3.Controls.Add(this.btnPhoneNumber);
            this.groupBox3.Controls.Add(this.btnQueue);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(5, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(479, 45);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "&Destination";
            this.groupBox3.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // btnSecondLevelIvr
            // 
            this.btnSecondLevelIvr.AutoSize = true;
            this.btnSecondLevelIvr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSecondLevelIvr.Location = new System.Drawing.Point(402, 19);
            this.btnSecondLevelIvr.Name = "btnSecondLevelIvr";
            this.btnSecondLevelIvr.Size = new System.Drawing.Size(47, 21);
            this.btnSecondLevelIvr.TabIndex = 4;
            this.btnSecondLevelIvr.Text = "&IVR";
            this.btnSecondLevelIvr.CheckedChanged += new System.EventHandler(this.btnSecondLevelIvr_CheckedChanged);
            // 
            // btnSurvey
            // 
            this.btnSurvey.AutoSize = true;
            this.btnSurvey.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSurvey.Location = new System.Drawing.Point(275, 19);
            this.btnSurvey.Name = "btnSurvey";
            this.btnSurvey.Size = new System.Drawing.Size(69, 21);
            this.btnSurvey.TabIndex = 3;
            this.btnSurvey.Text = "&Survey";
            this.btnSurvey.CheckedChanged += new System.EventHandler(this.btnSurvey_CheckedChanged);
            // 
            // btnPhoneNumber
            // 
            this.btnPhoneNumber.AutoSize = true;
            this.btnPhoneNumber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPhoneNumber.Location = new System.Drawing.Point(8, 19);
            this.btnPhoneNumber.Name = "btnPhoneNumber";
            this.btnPhoneNumber.Size = new System.Drawing.Size(95, 21);
            this.btnPhoneNumber.TabIndex = 1;
            this.btnPhoneNumber.Text = "&Third Party";
            this.btnPhoneNumber.CheckedChanged += new System.EventHandler(this.btnThirdParty_CheckedChanged);
            // 
            // btnQueue
            // 
            this.btnQueue.AutoSize = true;
            this.btnQueue.Checked = true;
            this.btnQueue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQueue.Location = new System.Drawing.Point(145, 19);
            this.btnQueue.Name = "btnQueue";
            this.btnQueue.Size = new System.Drawing.Size(68, 21);
            this.btnQueue.TabIndex = 2;
            this.btnQueue.TabStop = true;
            this.btnQueue.Text = "&Queue";
            this.btnQueue.CheckedChanged += new System.EventHandler(this.btnQueue_CheckedChanged);
            // 
            // pnlQueues
            // 
            this.pnlQueues.BackColor = System.Drawing.Color.Transparent;
            this.pnlQueues.Controls.Add(this.lvQueues);
            this.pnlQueues.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlQueues.Location = new System.Drawing.Point(5, 69);
            this.pnlQueues.Name = "pnlQueues";
            this.pnlQueues.SeparatorHeight = 0;
            this.pnlQueues.Size = new System.Drawing.Size(479, 265);
            this.pnlQueues.TabIndex = 40;
            this.pnlQueues.TabStop = false;
            this.pnlQueues.Text = "Available Queues";
            this.pnlQueues.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlQueues.Visible = false;
            // 
            // lvQueues
            // 
            this.lvQueues.AllowColumnResize = true;
            this.lvQueues.AllowMultiselect = false;
            this.lvQueues.AlternateBackground = System.Drawing.Color.White;
            this.lvQueues.AlternatingColors = false;
            this.lvQueues.AutoHeight = true;
            this.lvQueues.BackgroundStretchToFit = true;
            this.lvQueues.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            columnHeader1.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
            columnHeader1.CheckBoxes = false;
            columnHeader1.ImageIndex = -1;
            columnHeader1.Margin = new System.Windows.Forms.Padding(32, 0, 0, 0);
            columnHeader1.MinWidth = 10;
            columnHeader1.Name = "Name";
            columnHeader1.NumericSort = false;
            columnHeader1.Text = "Queues";
            columnHeader1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            columnHeader1.Width = 130;
            columnHeader2.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
            columnHeader2.CheckBoxes = false;
            columnHeader2.ImageIndex = -1;
            columnHeader2.Margin = new System.Windows.Forms.Padding(0);
            columnHeader2.MinWidth = 30;
            columnHeader2.Name = "Items";
            columnHeader2.NumericSort = true;
            columnHeader2.Text = "Items";
            columnHeader2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            columnHeader2.Width = 65;
            columnHeader3.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
            columnHeader3.CheckBoxes = false;
            columnHeader3.ImageIndex = -1;
            columnHeader3.Margin = new System.Windows.Forms.Padding(0);
            columnHeader3.MinWidth = 10;
            columnHeader3.Name = "AgentsOn";
            columnHeader3.NumericSort = true;
            columnHeader3.Text = "Agents";
            columnHeader3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            columnHeader3.Width = 65;
            columnHeader4.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
            columnHeader4.CheckBoxes = false;
            columnHeader4.ImageIndex = -1;
            columnHeader4.Margin = new System.Windows.Forms.Padding(0);
            columnHeader4.MinWidth = 10;
            columnHeader4.Name = "AgentsAvail";
            columnHeader4.NumericSort = true;
            columnHeader4.Text = "Available";
            columnHeader4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            columnHeader4.Width = 100;
            this.lvQueues.Columns.AddRange(new Elsavel.Client.Common.Controls.GLColumn[] {
            columnHeader1,
            columnHeader2,
            columnHeader3,
            columnHeader4});
            this.lvQueues.ControlStyle = Elsavel.Client.Common.Controls.GLControlStyles.Flat;
            this.lvQueues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvQueues.FullRowSelect = true;
            this.lvQueues.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(157)))), ((int)(((byte)(217)))));
            this.lvQueues.GridLines = Elsavel.Client.Common.Controls.GLGridLines.None;
            this.lvQueues.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.lvQueues.GridTypes = ((Elsavel.Client.Common.Controls.GLGridTypes)((Elsavel.Client.Common.Controls.GLGridTypes.Vertical | Elsavel.Client.Common.Controls.GLGridTypes.Header)));
            this.lvQueues.HeaderForeColor = System.Drawing.Color.White;
            this.lvQueues.HeaderHeight = 22;
            this.lvQueues.HeaderVisible = true;
            this.lvQueues.HeaderWordWrap = false;
            this.lvQueues.HotColumnTracking = true;
            this.lvQueues.HotItemTracking = true;
            this.lvQueues.HotTrackingColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
            this.lvQueues.HoverEvents = false;
            this.lvQueues.HoverTime = 1;
            this.lvQueues.ImageList = null;
            this.lvQueues.ItemHeight = 20;
            this.lvQueues.ItemWordWrap = false;
            this.lvQueues.Location = new System.Drawing.Point(3, 19);
            this.lvQueues.Name = "lvQueues";
            this.lvQueues.Padding = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.lvQueues.Selectable = true;
            this.lvQueues.SelectedTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
            this.lvQueues.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.lvQueues.ShowBorder = false;
            this.lvQueues.ShowFocusRect = false;
            this.lvQueues.Size = new System.Drawing.Size(473, 243);
            this.lvQueues.SortType = Elsavel.Client.Common.Controls.SortTypes.Text;
            this.lvQueues.SuperFlatHeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(147)))), ((int)(((byte)(153)))));
            this.lvQueues.SuperFlatHeaderForeColor = System.Drawing.Color.White;
            this.lvQueues.TabIndex = 41;
            // 
            // pnlSurvey
            // 
            this.pnlSurvey.BackColor = System.Drawing.Color.Transparent;
            this.pnlSurvey.Controls.Add(this.lbDestinationSurvey);
            this.pnlSurvey.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlSurvey.Location = new System.Drawing.Point(5, 69);
            this.pnlSurvey.Name = "pnlSurvey";
            this.pnlSurvey.SeparatorHeight = 0;
            this.pnlSurvey.Size = new System.Drawing.Size(479, 265);
            this.pnlSurvey.TabIndex = 50;
            this.pnlSurvey.TabStop = false;
            this.pnlSurvey.Text = "Destination Survey";
            this.pnlSurvey.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlSurvey.Visible = false;
            // 
            // lbDestinationSurvey
            // 
            this.lbDestinationSurvey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbDestinationSurvey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbDestinationSurvey.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbDestinationSurvey.FormattingEnabled = true;
            this.lbDestinationSurvey.Location = new System.Drawing.Point(3, 19);
            this.lbDestinationSurvey.Name = "lbDestinationSurvey";
            this.lbDestinationSurvey.Size = new System.Drawing.Size(473, 243);
            this.lbDestinationSurvey.TabIndex = 51;
            this.lbDestinationSurvey.TextMargin = new System.Windows.Forms.Padding(5);
            // 
            // ForwardCallForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(496, 387);
            this.Controls.Add(this.dialogPanel);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.pnlQueues);
            this.Controls.Add(this.pnlSurvey);
            this.Controls.Add(this.pnlTransferType);
            this.Controls.Add(this.pnlCallerId);
            this.Controls.Add(this.pnlThirdParty);
            this.Controls.Add(this.pnlSecondLevelIvrs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ForwardCallForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Transfer Call";
            this.Controls.SetChildIndex(this.pnlSecondLevelIvrs, 0);
            this.Controls.SetChildIndex(this.pnlThirdParty, 0);
            this.Controls.SetChildIndex(this.pnlCallerId, 0);
            this.Controls.SetChildIndex(this.pnlTransferType, 0);
            this.Controls.SetChildIndex(this.pnlSurvey, 0);
            this.Controls.SetChildIndex(this.pnlQueues, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.dialogPanel, 0);
            this.dialogPanel.ResumeLayout(false);
            this.dialogPanel.PerformLayout();
            this.pnlCallerId.ResumeLayout(false);
            this.pnlCallerId.PerformLayout();
            this.pnlThirdParty.ResumeLayout(false);
            this.pnlThirdParty.PerformLayout();
            this.pnlTransferType.ResumeLayout(false);
            this.pnlTransferType.PerformLayout();
            this.pnlSecondLevelIvrs.ResumeLayout(false);
            this.pnlSecondLevelIvrs.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.pnlQueues.ResumeLayout(false);
            this.pnlSurvey.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Event handlers
        
        #region Destination event handlers
        /// <summary>
        /// Acts only on the button becoming checked, not on the sibling being unchecked, and only
        /// for user changes outside setDestinationDataType.
        /// </summary>
        private void btnQueue_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!_ignoreDestTypeSelection && this.btnQueue.Checked)
            {
                setDestinationDataType(DestinationType.Queue);
            }
        }

        /// <summary>
        /// Wired to btnPhoneNumber; selecting it shows the number, transfer-type and caller ID
        /// panels.
        /// </summary>
        private void btnThirdParty_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!_ignoreDestTypeSelection && this.btnPhoneNumber.Checked)
            {
                setDestinationDataType(DestinationType.PhoneNumber);
            }
        }

        private void btnSurvey_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!_ignoreDestTypeSelection && this.btnSurvey.Checked)
            {
                setDestinationDataType(DestinationType.SurveyIvr);
            }
        }

        /// <summary>
        /// Always selects plain SecondLevelIvr; the data-collection variant comes from the check
        /// box handler.
        /// </summary>
        private void btnSecondLevelIvr_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!_ignoreDestTypeSelection && this.btnSecondLevelIvr.Checked)
            {
                setDestinationDataType(DestinationType.SecondLevelIvr);
            }
        }
        #endregion

        #region Transfer type event handlers
        /// <summary>
        /// Switching modes fires both transfer-type handlers, one for the uncheck and one for the
        /// check; the shared method reads the current Checked state, so running twice gives the
        /// same result.
        /// </summary>
        private void btnBlindTransfer_CheckedChanged(object sender, System.EventArgs e)
        {
            applyCallTransferTypeSelection();
        }

        private void btnControlledTransfer_CheckedChanged(object sender, System.EventArgs e)
        {
            applyCallTransferTypeSelection();
        }

        /// <summary>
        /// Blind mode forces the contact's caller ID and disables the other choices. Controlled
        /// mode re-enables the default choice, and enables the custom choice only when
        /// cmbMyCallerId has entries. With no entries, a checked custom choice falls back to the
        /// default.
        /// </summary>
        private void applyCallTransferTypeSelection()
        {
            if (this.btnBlindTransfer.Checked)
            {
                _callTransferMode = CallTransferMode.Blind;

                // The contact option is checked before the other two are cleared and disabled, so
                // one caller ID choice always stays selected.
                this.btnCLIDUseContact.Checked = true; 

                // Chained assignment runs right to left: the default option is unchecked, then
                // disabled with the same false value.
                this.btnCLIDUseDefault.Enabled =
                    this.btnCLIDUseDefault.Checked = false;

                // cmbMyCallerId is disabled first, then the custom option is unchecked and
                // disabled by the same chain.
                this.btnCLIDUseOther.Enabled =
                    this.btnCLIDUseOther.Checked =
                    this.cmbMyCallerId.Enabled = false;
            }
            else
            {
                _callTransferMode = CallTransferMode.ControlledStart;

                this.btnCLIDUseDefault.Enabled = true;

                // The count comes from populateAvailableCallerId, which OnShown runs just before
                // calling this method, so the check sees the freshly loaded list.
                if (this.cmbMyCallerId.Items.Count > 0)
                {
                    this.cmbMyCallerId.Enabled =
                        this.btnCLIDUseOther.Enabled = true;
                }
                else
                {
                    if (this.btnCLIDUseOther.Checked)
                    {
                        this.btnCLIDUseDefault.Checked = true;
                    }

                    this.cmbMyCallerId.Enabled = 
                        this.btnCLIDUseOther.Enabled = false;
                }
            }
        }
        #endregion

        #region Third-party event handlers
        /// <summary>
        /// Picking a speed-dial entry clears the suffix, whose handler writes the prefix into
        /// cmbTelNo. The next line then sets the same prefix text explicitly.
        /// </summary>
        private void cmbTelNoPrefix_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.cmbTelNoPrefix.SelectedIndex > -1)
            {
                this.txtTelNoSuffix.Text = string.Empty;

                this.cmbTelNo.Text = this.cmbTelNoPrefix.Text;
            }
        }

        private void txtTelNoSuffix_TextChanged(object sender, System.EventArgs e)
        {
            // The number is the prefix followed by the suffix, so prefix "9" and suffix "1000"
            // give "91000"; anything typed directly into cmbTelNo is replaced.
            this.cmbTelNo.Text = this.cmbTelNoPrefix.Text + this.txtTelNoSuffix.Text;
        }

        private void cmbTelNo_TextChanged(object sender, System.EventArgs e)
        {
            // Whitespace-only text counts as empty, and then the speed-dial prefix selection and
            // suffix are reset together.
            if (string.IsNullOrEmpty(this.cmbTelNo.Text.Trim()))
            {
                this.cmbTelNoPrefix.SelectedIndex = -1;
                
                this.txtTelNoSuffix.Text = string.Empty;
            }
        }

        /// <summary>
        /// Starts with a null entry so a handler that picks nothing, or an exception, leaves the
        /// number unchanged. Exceptions from handlers are swallowed.
        /// </summary>
        private void btnPhoneBook_Click(object sender, System.EventArgs e)
        {
            PhoneBookLookupEventArgs args = new PhoneBookLookupEventArgs();
            args.SelectedEntry = null;

            try
            {
                if (this.PhoneBookLookupClicked != null)
                {
                    this.PhoneBookLookupClicked(this, args);
                }
            }
            catch { }

            if (args.SelectedEntry != null)
            {
                // Only the entry's DstNumber is copied; the destination type stays PhoneNumber.
                this.cmbTelNo.Text = args.SelectedEntry.DstNumber;
            }
        }
        #endregion

        #region Other events handlers
        private void lvQueues_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Only the first selected row counts, and its Tag must be the boxed int set in
                // refreshQueuesDirectory or the cast is logged as an error.
                if (this.lvQueues.SelectedItems.Count > 0)
                {
                    _selectedQueueId = (int)((Elsavel.Client.Common.Controls.GLItem)this.lvQueues.SelectedItems[0]).Tag;
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error selecting item", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// Opens TransferInfoForm seeded with the newest data, preferring this session's entry over
        /// the caller's previous data. Only an OK result replaces _newTransferInfoData, so
        /// cancelling keeps what was entered before.
        /// </summary>
        private void lnkTransferInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                using (TransferInfoForm form = new TransferInfoForm())
                {
                    form.TransferInfoTemplate = _transferInfoTemplate;

                    if (_newTransferInfoData != null)
                    {
                        form.TransferInfoData = _newTransferInfoData;
                    }
                    else if (_prevTransferInfoData != null)
                    {
                        form.TransferInfoData = _prevTransferInfoData;
                    }

                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        _newTransferInfoData = form.TransferInfoData;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error displaying call transfer information", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// Switches between the two second-level IVR types; the IVR panel stays visible and only
        /// the stored type changes.
        /// </summary>
        private void btnIsDataCollectionIVR_CheckedChanged(object sender, EventArgs e)
        {
            if (this.btnIsDataCollectionIVR.Checked)
            {
                setDestinationDataType(DestinationType.SecondLevelIvrForDataCollection);
            }
            else
            {
                setDestinationDataType(DestinationType.SecondLevelIvr);
            }
        }

        /// <summary>
        /// Rebuilds cmbMyCallerId from the caller ID table and selects the first entry whose text
        /// equals defaultSelectedText, ignoring case. On any exception the list is left empty,
        /// which disables the custom choice in applyCallTransferTypeSelection.
        /// </summary>
        private void populateAvailableCallerId(DataTable callerIdList, string defaultSelectedText)
        {
            try
            {
                this.cmbMyCallerId.Items.Clear();

                if (callerIdList != null)
                {
                    bool selectionMade = false;

                    foreach (DataRow rw in callerIdList.Rows)
                    {
                        string item = string.Empty;
                        // The unboxing cast needs a byte column; any other stored type throws and
                        // empties the list through the catch block.
                        switch ((byte) rw["ClassId"])
                        {
                            case 0x0:
                                item = string.Format("{0}{1}{2}{3}{4}",
                                    rw["CallingName"],
                                    CLID_FIELD_SEPARATOR,
                                    rw["CallingNumber"],
                                    CLID_COMMENT_SEPARATOR,
                                    Globals.ResourceManager.GetString("Msg430"));
                                break;
                            case 0x1:
                                item = string.Format("{0}{1}{2}{3}{4}",
                                    rw["CallingName"],
                                    CLID_FIELD_SEPARATOR,
                                    rw["CallingNumber"],
                                    CLID_COMMENT_SEPARATOR,
                                    Globals.ResourceManager.GetString("Msg431"));
                                break;
                            default:
                                // Entries for other ClassId values carry no comment separator, so
                                // tryReadSelectedCallerId reads the number up to the end of the
                                // text.
                                item = string.Format("{0}{1}{2}{3}{4}",
                                    rw["CallingName"],
                                    CLID_FIELD_SEPARATOR,
                                    rw["CallingNumber"],
                                    string.Empty,
                                    string.Empty);
                                break;
                        }

                        int itemIndex = this.cmbMyCallerId.Items.Add(item);

                        // defaultSelectedText is the text saved by tryReadSelectedCallerId on an
                        // earlier OK, so a previous custom pick is reselected.
                        if (!selectionMade && string.Compare(item, defaultSelectedText, true) == 0)
                        {
                            selectionMade = true;

                            this.cmbMyCallerId.SelectedIndex = itemIndex;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                this.cmbMyCallerId.Items.Clear();
                
                Logging.LogEvent(string.Format("{0} Error populating available caller id information for call transfer.", Globals.AgentWebServiceStub.GetCurrentSessionId()), e);
            }
        }

        /// <summary>
        /// Fires on both check and uncheck, so the preference tracks the last event rather than the
        /// current state; the value is recomputed on OK.
        /// </summary>
        private void btnCLIDUseDefault_CheckedChanged(object sender, EventArgs e)
        {
            _callerIdPreference = CallerIdOption.Default;
        }

        private void btnCLIDUseContact_CheckedChanged(object sender, EventArgs e)
        {
            _callerIdPreference = CallerIdOption.Contact;
        }

        private void btnCLIDUseOther_CheckedChanged(object sender, EventArgs e)
        {
            _callerIdPreference = CallerIdOption.Custom;
        }
        #endregion

        #endregion

        #region Overrides
        /// <summary>
        /// The order matters here. Lists are loaded before setDestinationData searches them, the
        /// type is applied before the data, and caller IDs are loaded before
        /// applyCallTransferTypeSelection checks their count.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Each showing starts without new transfer information, so data from a previous
            // showing is never returned.
            _newTransferInfoData = null;

            initializeSurveyIvrsControls();

            initializeSecondLevelIvrsControls();

            // Clearing DataSource first forces a rebind, so a settings list changed since the last
            // showing is picked up.
            this.cmbTelNoPrefix.DataSource = null;
            this.cmbTelNoPrefix.DataSource = Globals.SettingsManager.PreloadedForwardingNumbers;
            if (this.cmbTelNoPrefix.Items.Count > 0)
            {
                // The drop-down shows at most 20 rows: 35 numbers give 20 and 3 give 3.
                this.cmbTelNoPrefix.MaxDropDownItems = Math.Min(20, this.cmbTelNoPrefix.Items.Count);
                // Selecting the first prefix fires cmbTelNoPrefix_SelectedIndexChanged, which
                // writes it into cmbTelNo; the history and setDestinationData below overwrite that
                // text.
                this.cmbTelNoPrefix.SelectedIndex = 0;
            }

            this.cmbTelNo.DataSource = null;
            this.cmbTelNo.DataSource = Globals.SettingsManager.ForwardedCallsHistory;
            if (this.cmbTelNo.Items.Count > 0)
            {
                this.cmbTelNo.MaxDropDownItems = Math.Min(20, this.cmbTelNo.Items.Count);
                this.cmbTelNo.SelectedIndex = 0;
                // With no preset destination, the most recent history entry becomes the default
                // number; a preset destination is kept.
                if (string.IsNullOrEmpty(_destinationData) ||
                    _destinationDataType == DestinationType.PhoneBook)
                {
                    _destinationData = this.cmbTelNo.Text; 
                }
            }

            this.txtTelNoSuffix.Text = string.Empty;
            
            setDestinationDataType(_destinationDataType);

            // For a phone number this runs after the prefix and history events, so the final box
            // text is the destination value.
            setDestinationData(_destinationData);

            setCallTransferMode(_callTransferMode);

            populateAvailableCallerId(Globals.AgentWebServiceStub.GetAvailableCallerIdInformation(false), 
                                      Globals.SettingsManager.LastCallerIdForWarmTransfer);

            applyCallTransferTypeSelection();
        }

        /// <summary>
        /// Fetches enabled surveys only when the survey button is enabled. An empty or null result
        /// hides the button and panel, which makes later survey presets fall back to a phone
        /// number. The cursor is reset even when the fetch throws.
        /// </summary>
        private void initializeSurveyIvrsControls()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                this.lbDestinationSurvey.BeginUpdate();
                try
                {
                    this.lbDestinationSurvey.DataSource = null;
                    this.lbDestinationSurvey.Items.Clear();
                    if (btnSurvey.Enabled)
                    {
                        this._configuredIvrSurveys = Globals.AgentWebServiceStub.GetEnabledSurveyIVRs();

                        if (this._configuredIvrSurveys == null ||
                            this._configuredIvrSurveys.Length == 0)
                        {
                            pnlSurvey.Visible = false;
                            btnSurvey.Visible = false;
                        }
                        else
                        {
                            // Name is displayed and Value becomes SelectedValue, which
                            // tryReadDestinationType returns and selectSurveyIvrById matches
                            // against.
                            this.lbDestinationSurvey.DataSource = this._configuredIvrSurveys;
                            this.lbDestinationSurvey.DisplayMember = "Name";
                            this.lbDestinationSurvey.ValueMember = "Value";
                            this.lbDestinationSurvey.Enabled = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    Logging.LogEvent(string.Format("{0} Error getting configured IVR surveys", Globals.AgentWebServiceStub.GetCurrentSessionId()), e);
                }
                finally
                {
                    this.lbDestinationSurvey.EndUpdate();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads the second-level IVR table when the IVR button is enabled and shows that button
        /// only if at least one row was bound. The data-collection check box follows
        /// EnableTransfersToSecondLevelIvrForDataCollection.
        /// </summary>
        private void initializeSecondLevelIvrsControls()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                this.lbSecondLevelIvrs.BeginUpdate();
                try
                {
                    this.lbSecondLevelIvrs.DataSource = null;
                    this.lbSecondLevelIvrs.Items.Clear();
                    if (btnSecondLevelIvr.Enabled)
                    {
                        DataTable ivrs = Globals.AgentWebServiceStub.GetSecondLevelIvrListing();
                        if (ivrs != null)
                        {
                            this.lbSecondLevelIvrs.DataSource = ivrs;
                            this.lbSecondLevelIvrs.DisplayMember = "IvrName";
                            this.lbSecondLevelIvrs.ValueMember = "IvrId";
                            this.lbSecondLevelIvrs.Enabled = true;
                        }

                        // A null table binds nothing, so the count is 0 and the button is hidden
                        // as well.
                        bool visible = this.lbSecondLevelIvrs.Items.Count > 0;
                        this.btnSecondLevelIvr.Visible = visible;
                        if (visible)
                        {
                            this.btnIsDataCollectionIVR.Visible = _transfersToSecondLevelIvrForDataCollectionEnabled;
                        }
                        else
                        {
                            this.pnlSecondLevelIvrs.Visible = visible;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logging.LogEvent(string.Format("{0} Error initializing second-level ivr listing controls.", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
                }
                finally
                {
                    this.lbSecondLevelIvrs.EndUpdate();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs the checks only for an OK close that nobody cancelled. The first failing check
        /// cancels the close so the user can correct the input. Passing all checks with a non-phone
        /// destination forces the contact's caller ID.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!e.Cancel && this.DialogResult == DialogResult.OK)
            {
                if (tryReadDestinationType() == false)
                {
                    e.Cancel = true;
                }
                else if (tryReadTemplateInfo() == false)
                {
                    e.Cancel = true;
                }
                else if (tryReadSelectedCallerId() == false)
                {
                    e.Cancel = true;
                }
                else if ((_destinationDataType != DestinationType.PhoneNumber) && (_destinationDataType != DestinationType.PhoneBook))
                {
                    // This runs after tryReadSelectedCallerId, so the preference is overridden
                    // while the organization name and number read there are kept.
                    _callerIdPreference = CallerIdOption.Contact;
                }
            } 
        }

        /// <summary>
        /// Turns the chosen control into _destinationData and returns false after showing a message
        /// when nothing usable is chosen. Unknown and other unlisted types pass without change.
        /// </summary>
        private bool tryReadDestinationType()
        {
            switch (_destinationDataType)
            {
                case DestinationType.PhoneNumber:
                    // An empty result from the translation counts as invalid, so text that yields
                    // no dialable digits blocks the close.
                    string formattedPhoneNo = Globals.TranslateToDialableNumber(cmbTelNo.Text, true);

                    if (string.IsNullOrEmpty(formattedPhoneNo))
                    {
                        MessageBox.Show(this, Globals.ResourceManager.GetString("MsgEnterValidPhoneNo"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtTelNoSuffix.Focus();
                        return false;
                    }

                    _destinationData = formattedPhoneNo;
                    break;

                case DestinationType.Queue:
                    if (lvQueues.FocusedItem == null)
                    {
                        MessageBox.Show(this, Globals.ResourceManager.GetString("Msg124"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        lvQueues.Focus();
                        return false;
                    }
                    // The destination is taken from the focused row, the same row the null check
                    // above tested.
                    _destinationData = lvQueues.FocusedItem.Tag.ToString();
                    break;

                case DestinationType.SurveyIvr:
                    if (lbDestinationSurvey.SelectedIndex < 0)
                    {
                        MessageBox.Show(this, Globals.ResourceManager.GetString("Msg179"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        if (lbDestinationSurvey.Enabled)
                        {
                            lbDestinationSurvey.Focus();
                        }
                        return false;
                    }
                    // Surveys accept only blind transfers, so the mode is overwritten regardless
                    // of the radio buttons.
                    _destinationData = lbDestinationSurvey.SelectedValue.ToString();
                    
                    // Only blind transfer is accepted
                    _callTransferMode = CallTransferMode.Blind;
                    break;

                case DestinationType.SecondLevelIvr:
                case DestinationType.SecondLevelIvrForDataCollection:
                    if (lbSecondLevelIvrs.SelectedIndex < 0)
                    {
                        MessageBox.Show(this, Globals.ResourceManager.GetString("Msg435"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        lbSecondLevelIvrs.Focus();
                        return false;
                    }
                    _destinationData = lbSecondLevelIvrs.SelectedValue.ToString();
                    break;
            }
            return true;
        }

        /// <summary>
        /// Returns true immediately when there is no template or the link is hidden, for example
        /// for phone numbers.
        /// </summary>
        private bool tryReadTemplateInfo()
        {
            if (_transferInfoTemplate == null || lnkTransferInfo.Visible == false)
            {
                return true;
            }

            switch (_transferInfoTemplate.DataEntryMode)
            {
                case DataEntryMode.OptionalWithWarning:
                    {
                        // The Yes/No question is asked on every OK, whether or not information was
                        // entered. No is the default button, and answering No keeps the dialog
                        // open.
                        DialogResult r = MessageBox.Show(this, Globals.ResourceManager.GetString("Msg374"), Globals.ResourceManager.GetString("ConfirmationText"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        return (r == DialogResult.Yes);
                    }
                case DataEntryMode.Mandatory:
                    {
                        // Either this session's data or the caller's previous data satisfies a
                        // mandatory template.
                        if (_newTransferInfoData == null && _prevTransferInfoData == null)
                        {
                            MessageBox.Show(this, Globals.ResourceManager.GetString("Msg440"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                        break;
                    }
                case DataEntryMode.Disabled:
                case DataEntryMode.OptionalWithoutWarning:
                    return true;

                default:
                    {
                        // An unrecognized mode is logged and then allowed, so the close proceeds.
                        Logging.LogWarning(string.Format("{0} Unsupported transfer information entry model ({1}). A software upgrade may be required.", 
                            Globals.AgentWebServiceStub.GetCurrentSessionId(), _transferInfoTemplate.DataEntryMode));
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// Maps the checked caller ID option to a preference plus organization name and number. A
        /// custom choice without a selection shows a message and returns false. With no option
        /// checked, it falls back to Default with empty values.
        /// </summary>
        private bool tryReadSelectedCallerId ()
        {
            if (this.btnCLIDUseContact.Checked)
            {
                _callerIdPreference = CallerIdOption.Contact;
                _orgNumber = String.Empty;
                _orgName = String.Empty;
                return true;
            }
            else if (this.btnCLIDUseDefault.Checked)
            {
                _callerIdPreference = CallerIdOption.Default;
                _orgNumber = Globals.SettingsManager.DefaultCallingNumber;
                _orgName = Globals.SettingsManager.DefaultCallingName;
                return true;
            }
            else if (this.btnCLIDUseOther.Checked)
            {
                if (this.cmbMyCallerId.SelectedIndex == -1)
                {
                    MessageBox.Show(this, Globals.ResourceManager.GetString("MsgEnterValidCallerId"), 
                                    Globals.ResourceManager.GetString("ErrorText"), 
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    this.cmbMyCallerId.Focus();

                    return false;
                }
                else if (this.cmbMyCallerId.SelectedItem != null)
                {
                    string fullText = this.cmbMyCallerId.SelectedItem.ToString();
                    // Saved only for the custom choice, so populateAvailableCallerId can reselect
                    // it next time.
                    Globals.SettingsManager.LastCallerIdForWarmTransfer = fullText;
                    // LastIndexOf keeps separators inside the name, so "A - B - 1000" yields name
                    // "A - B" and number "1000".
                    int nameNumSeppos = fullText.LastIndexOf(CLID_FIELD_SEPARATOR);
                    if (nameNumSeppos >= 0)
                    {
                        _orgName = fullText.Substring(0, nameNumSeppos);
                        // The search starts at the name separator, so a comment marker inside the
                        // name is not mistaken for the end of the number.
                        int numCommentSepPos = fullText.IndexOf(CLID_COMMENT_SEPARATOR, nameNumSeppos);
                        if (numCommentSepPos > 0)
                        {
                            _orgNumber = fullText.Substring(nameNumSeppos + CLID_FIELD_SEPARATOR.Length, numCommentSepPos - nameNumSeppos - CLID_FIELD_SEPARATOR.Length);
                        }
                        else
                        {
                            _orgNumber = fullText.Substring(nameNumSeppos + CLID_FIELD_SEPARATOR.Length);
                        }
                    }
                }
                // When the separator is absent, _orgName and _orgNumber keep whatever values they
                // held before.
                return true;
            }

            _callerIdPreference = CallerIdOption.Default;
            _orgNumber = String.Empty;
            _orgName = String.Empty;

            return true;
        }

        protected override int GetConfigurableFormId()
        {
            return 1030;
        }

        protected override void ApplyLocalizationSettings()
        {
            // Replaces the designer texts and tool tips with localized resource strings each time
            // localization settings are applied.
            this.dialogPanel.ResultText = Globals.ResourceManager.GetString("OKText");
            this.dialogPanel.CancelText = Globals.ResourceManager.GetString("CancelText");
            this.dialogPanel.CancelButton.AutoSize = true;

            this.btnPhoneNumber.Text = Globals.ResourceManager.GetString("LabelThirdParty");
            this.toolTip1.SetToolTip(this.btnPhoneNumber, Globals.ResourceManager.GetString("Tip003"));

            this.btnQueue.Text = Globals.ResourceManager.GetString("LabelQueue");
            this.toolTip1.SetToolTip(this.btnQueue, Globals.ResourceManager.GetString("Tip004"));

            this.btnControlledTransfer.Text = Globals.ResourceManager.GetString("LabelControlled");
            this.toolTip1.SetToolTip(this.btnControlledTransfer, Globals.ResourceManager.GetString("Tip005"));

            this.btnBlindTransfer.Text = Globals.ResourceManager.GetString("LabelBlind");
            this.toolTip1.SetToolTip(this.btnBlindTransfer, Globals.ResourceManager.GetString("Tip006"));

            this.groupBox3.Text = Globals.ResourceManager.GetString("LabelDestinationGroup");
            this.label4.Text = Globals.ResourceManager.GetString("LabelSpeedDial");
            this.btnPhoneBook.Text = Globals.ResourceManager.GetString("LabelPhoneBook");
            this.pnlQueues.Text = Globals.ResourceManager.GetString("LabelAvailableQueues");
            this.pnlTransferType.Text = Globals.ResourceManager.GetString("LabelTransferType");
            this.pnlThirdParty.Text = Globals.ResourceManager.GetString("LabelDestinationNumber");

            this.btnSurvey.Text = Globals.ResourceManager.GetString("LabelSurvey");
            this.toolTip1.SetToolTip(this.btnSurvey, Globals.ResourceManager.GetString("Tip073"));
            this.pnlSurvey.Text = Globals.ResourceManager.GetString("Msg439");

            this.lvQueues.Columns["Name"].Text = Globals.ResourceManager.GetString("ColumnHeader18");
            this.lvQueues.Columns["Items"].Text = Globals.ResourceManager.GetString("ColumnHeader20");
            this.lvQueues.Columns["AgentsOn"].Text = Globals.ResourceManager.GetString("ColumnHeader22");
            this.lvQueues.Columns["AgentsAvail"].Text = Globals.ResourceManager.GetString("ColumnHeader23");

            this.lnkTransferInfo.Text = Globals.ResourceManager.GetString("frmTransferInfo_Title");

            this.btnSecondLevelIvr.Text = Globals.ResourceManager.GetString("Msg438");
            this.pnlSecondLevelIvrs.Text = Globals.ResourceManager.GetString("Msg436");
            this.btnIsDataCollectionIVR.Text = Globals.ResourceManager.GetString("Msg441");

            this.pnlCallerId.Text = Globals.ResourceManager.GetString("Msg523");
            this.btnCLIDUseContact.Text = Globals.ResourceManager.GetString("Msg524");
            this.toolTip1.SetToolTip(this.btnCLIDUseOther, Globals.ResourceManager.GetString("Msg525"));
            this.btnCLIDUseDefault.Text = Globals.ResourceManager.GetString("Msg526");
            this.toolTip1.SetToolTip(this.btnCLIDUseOther, Globals.ResourceManager.GetString("Msg527"));
            this.btnCLIDUseOther.Text = Globals.ResourceManager.GetString("Msg528");
            this.toolTip1.SetToolTip(this.btnCLIDUseOther, Globals.ResourceManager.GetString("Msg529"));
            this.toolTip1.SetToolTip(this.cmbMyCallerId, Globals.ResourceManager.GetString("Tip075"));
        }
        #endregion

        #region Type conversion
        /// <summary>
        /// Maps each type to a one-letter code, and Unknown or any unlisted value to an empty
        /// string. StringToDestinationType reverses it, so Queue gives "Q" and back again.
        /// </summary>
        public static string DestinationTypeToString (DestinationType t)
        {
            switch (t)
            {
                case DestinationType.PhoneBook:
                    return "P";

                case DestinationType.PhoneNumber:
                    return "E";

                case DestinationType.Queue:
                    return "Q";

                case DestinationType.SurveyIvr:
                    return "S";

                case DestinationType.SecondLevelIvr:
                    return "L";

                case DestinationType.SecondLevelIvrForDataCollection:
                    return "D";

                case DestinationType.Unknown:
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Matching ignores case, so "q" gives Queue. Null, empty and any other text, including
        /// "QQ", give Unknown.
        /// </summary>
        public static DestinationType StringToDestinationType(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return DestinationType.Unknown;
            }

            if (string.Compare(s, "E", true) == 0)
            {
                return DestinationType.PhoneNumber;
            }
            else if (string.Compare(s, "Q", true) == 0)
            {
                return DestinationType.Queue;
            }
            else if (string.Compare(s, "S", true) == 0)
            {
                return DestinationType.SurveyIvr;
            }
            else if (string.Compare(s, "L", true) == 0)
            {
                return DestinationType.SecondLevelIvr;
            }
            else if (string.Compare(s, "P", true) == 0)
            {
                return DestinationType.PhoneBook;
            }
            else if (string.Compare(s, "D", true) == 0)
            {
                return DestinationType.SecondLevelIvrForDataCollection;
            }

            return DestinationType.Unknown;
        }
        #endregion
    }
}
