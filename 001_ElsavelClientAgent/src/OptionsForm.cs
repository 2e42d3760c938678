/*
 * Builds the agent preferences dialog. The constructor copies values from Globals.SettingsManager
 * into six pages of controls, and a list on the left shows one page at a time. OnClosing writes
 * the values back only when the dialog ends with OK. Hot keys, speed-dial numbers and local busy
 * reasons each go into a list control through a Show method and are read back through a matching
 * Save method. A font change stays on the form, tracked by the fontChanged flag, until OK, and any
 * other close restores the main window opacity captured at construction. OnLoad caps the form size
 * to the screen working area, and ScaleControl keeps scaling inside that cap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Elsavel.Client.Agent.HotKeys;
using Elsavel.Client.Agent.VoiceCall;
using Elsavel.Client.Common;
using Elsavel.Client.Common.Controls;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Common;
using Timer=System.Threading.Timer;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// Localized preferences form: ApplyLocalizationSettings sets every visible caption and tooltip
    /// from Globals.ResourceManager, and the designer texts below only apply until it runs.
    /// </summary>
    public class OptionsForm : LocalizableForm
    {
        /// <summary>
        /// Main window opacity read once in the constructor and written back in OnClosing on every
        /// close path except OK.
        /// </summary>
        private readonly double savedMainWindowOpacity;
        private System.Windows.Forms.Panel pnlGeneral;
        private BorderListbox lbOptions;
        private Elsavel.Client.Common.UserControls.IM.BorderCombobox cmbOpacityLevel;
        private Elsavel.Client.Common.UserControls.IM.ImButton btnSelectFont;
        private Elsavel.Client.Common.UserControls.IM.ImCheckBox btnShowInTaskbar;
        private Elsavel.Client.Common.UserControls.IM.ImLabel lblOpacity;
        private Elsavel.Client.Common.UserControls.IM.ImCheckBox btnOnCallTransferActivationEnabled;
        private Elsavel.Client.Common.UserControls.IM.ImCheckBox btnAlwaysOnTop;
        private Elsavel.Client.Common.UserControls.IM.ImCheckBox btnFloatingStatusWindowAllowed;
        private Elsavel.Client.Common.UserControls.IM.ImCheckBox btnConfirmBeforeSendingTextMessage;
        /// <summary>
        /// Set to true only after the font dialog returns OK and the preview succeeds, and reset to
        /// false if the preview throws. OnClosing calls ApplyFont only when this is true.
        /// </summary>
        private bool fontChanged;
        private System.Windows.Forms.Panel pnlColors;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Elsavel.Client.Common.UserControls.IM.ImLabel label3;
        private Elsavel.Client.Common.UserControls.IM.ImLabel lblUnusedQueue;
        private Elsavel.Client.Common.UserControls.IM.ImLabel label5;
        private Elsavel.Client.Common.UserControls.IM.ImLabel label12;
        private Elsavel.Client.Common.UserControls.IM.ImLabel lblPoorQueue;
        private Elsavel.Client.Common.UserControls.IM.ImLabel label8;
        private Elsavel.Client.Common.UserControls.IM.ImLabel label14;
        private Elsavel.Client.Common.UserControls.IM.ImLabel lblAttentionQueue;
        private Elsavel.Client.Common.UserControls.IM.ImLabel lblHealthyQueue;
        private Elsavel.Client.Common.UserControls.IM.ImLabel label9;
        private Elsavel.Client.Common.UserControls.IM.ImLabel label11;
        private Elsavel.Client.Common.UserControls.IM.ImLabel label6;
        private Elsavel.Client.Common.UserControls.IM.ImLabel lblFont;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.FontDialog fontDialog;
        private Elsavel.Client.Common.UserControls.IM.ImCheckBox btnChatSoundsEnabled;
        private Elsavel.Client.Common.UserControls.IM.ImCheckBox btnSmartNavEnabledInDispositionWindow;
        private System.Windows.Forms.Panel pnlLocalBusyReasons;
        private Elsavel.Client.Common.UserControls.IM.BorderCheckedListbox lbBusyReasons;
        private Elsavel.Client.Common.UserControls.IM.ImButton btnBusyReasonClearAll;
        private Elsavel.Client.Common.UserControls.IM.ImButton btnBusyReasonDelete;
        private Elsavel.Client.Common.UserControls.IM.ImButton btnBusyReasonAdd;
        private Elsavel.Client.Common.UserControls.IM.ImButton btnBusyReasonSelectAll;
        private Elsavel.Client.Common.UserControls.IM.BorderTextbox txtBusyReason;
        private System.Windows.Forms.Panel pnlSpeedDial;
        private Elsavel.Client.Common.UserControls.IM.BorderCheckedListbox cblSpeedDialNumbers;
        private Elsavel.Client.Common.UserControls.IM.BorderTextbox txtSpeedDialCurrent;
        private Elsavel.Client.Common.UserControls.IM.ImButton btnUncheckAllSpeedDialNumbers;
        private Elsavel.Client.Common.UserControls.IM.ImButton btnDeleteSpeedDialNumbers;
        private Elsavel.Client.Common.UserControls.IM.ImButton btnAddSpeedDialNumber;
        private Elsavel.Client.Common.UserControls.IM.ImButton btnCheckAllSpeedDialNumbers;
        private System.Windows.Forms.Panel pnlCrmOptions;
        private Elsavel.Client.Common.UserControls.IM.ImButton btnTestScreenPop;
        private Elsavel.Client.Common.UserControls.IM.BorderTextbox crmCommandTextBox;
        private Elsavel.Client.Common.UserControls.IM.ImRadioButton crmDisabledRadioButton;
        private Elsavel.Client.Common.UserControls.IM.ImLabel label4;
        private Elsavel.Client.Common.UserControls.IM.ImRadioButton crmWinRadioButton;
        private Elsavel.Client.Common.UserControls.IM.ImRadioButton crmWebRadioButton;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlHotKeys;
        private Elsavel.Client.Common.UserControls.IM.ImButton btnResetHotKeys;
        private Elsavel.Client.Common.UserControls.IM.ImFontIrrespectivePanel panel3;
        private Elsavel.Client.Common.UserControls.IM.BorderListViewEx lvHotKeys;
        private System.Windows.Forms.Splitter splitter1;
        private Elsavel.Client.Common.UserControls.IM.ImCheckBox btnWorkItemNotificationsEnabled;
        private Elsavel.Client.Common.UserControls.IM.ImCheckBox btnTriggerDefActionOnPhoneBookEntryDoubleClicked;
        private Elsavel.Client.Common.UserControls.IM.ImCheckBox btnPopupChatWindowOnMsgReceived;
        private Elsavel.Client.Common.UserControls.IM.ImCheckBox btnPopupChatWindowOnSessionCreated;
        private Elsavel.Client.Common.UserControls.IM.ImCheckBox btnPhoneBookResetFilterColumn;
        private Elsavel.Client.Common.UserControls.IM.ImCheckBox btnPhoneBookClearFilterValue;
        private Elsavel.Client.Common.UserControls.IM.DialogPanel dialogPanel1;

        /// <summary>
        /// The order matters here: controls must exist before they are filled, the opacity list
        /// must be filled before its index is set, and the form font must be final before the label
        /// fonts are derived from it.
        /// </summary>
        public OptionsForm()
        {
            InitializeComponent();

            // The ten opacity entries must exist before SelectedIndex is set further down. Setting
            // it on an empty list would throw.
            PopulateOpacityDropdown();
            AdjustGridStyle(lvHotKeys);

            // All six pages are stacked in panel2 with Fill docking. LbOptionsSelectedIndexChanged
            // makes exactly one of them visible, matching the selected list index.
            pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlColors.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlSpeedDial.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlHotKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlLocalBusyReasons.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlCrmOptions.Dock = System.Windows.Forms.DockStyle.Fill;

            // The saved font replaces the designer font only when auto-sizing is on. Every bold
            // label font and the hot key list font below are derived from Font, so this must come
            // first.
            if (Globals.SettingsManager.AutoSizeEnabled)
                Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);

            Text = Globals.ResourceManager.GetString("PreferencesText");

            ShowHotKeys(Globals.SettingsManager.HotKeys);

            savedMainWindowOpacity = Globals.MainWindow.Opacity;

            // The font dialog offers only sizes from 10 to 28 points.
            fontDialog.MinSize = 10;
            fontDialog.MaxSize = 28;

            btnAlwaysOnTop.Checked = Globals.SettingsManager.AlwaysOnTop;
            btnShowInTaskbar.Checked = Globals.SettingsManager.ShowInTaskbar;
            btnChatSoundsEnabled.Checked = Globals.SettingsManager.ChatSoundsEnabled;
            btnFloatingStatusWindowAllowed.Checked = Globals.SettingsManager.FloatingStatusWindowAllowed;
            btnConfirmBeforeSendingTextMessage.Checked = Globals.SettingsManager.ConfirmBeforeSendingTextMessage;
            btnOnCallTransferActivationEnabled.Checked = Globals.SettingsManager.OnCallTransferActivationEnabled;
            btnSmartNavEnabledInDispositionWindow.Checked = Globals.SettingsManager.SmartNavInDispositionWindowEnabled;
            btnTriggerDefActionOnPhoneBookEntryDoubleClicked.Checked = Globals.SettingsManager.TriggerDefActionOnPhoneBookEntryDoubleClicked;
            btnPopupChatWindowOnSessionCreated.Checked = Globals.SettingsManager.PopupChatWindowOnSessionCreated;
            btnPopupChatWindowOnMsgReceived.Checked = Globals.SettingsManager.PopupChatWindowOnMsgReceived;
            // These two checkboxes show the inverse of the stored setting: checked means clear or
            // reset, while the setting stores remember. OnClosing negates them back.
            btnPhoneBookClearFilterValue.Checked = !Globals.SettingsManager.PhoneBookRememberFilterValue;
            btnPhoneBookResetFilterColumn.Checked = !Globals.SettingsManager.PhoneBookRememberFilterColumn;

            // Opacity is stored as 1 to 10 and clamped into that range, then shifted to a 0-based
            // index. Stored 7 gives index 6 (70%). Stored 0 clamps to 1 and gives index 0 (10%).
            // Stored 15 clamps to 10 and gives index 9 (100%).
            cmbOpacityLevel.SelectedIndex = Math.Max(Math.Min(Globals.SettingsManager.FloatingStatusWindowOpacity, 10), 1) - 1;

            // Each queue color label is the editor for its color. Its ForeColor holds the value
            // being edited, a click runs SelectColor, and OnClosing reads ForeColor back into the
            // settings.
            lblUnusedQueue.Font = new Font(Font, FontStyle.Bold | FontStyle.Underline);
            lblUnusedQueue.ForeColor = Globals.SettingsManager.IdleQueueColor;
            lblHealthyQueue.Font = new Font(Font, FontStyle.Bold | FontStyle.Underline);
            lblHealthyQueue.ForeColor = Globals.SettingsManager.HealthyQueueColor;
            lblAttentionQueue.Font = new Font(Font, FontStyle.Bold | FontStyle.Underline);
            lblAttentionQueue.ForeColor = Globals.SettingsManager.AttentionQueueColor;
            lblPoorQueue.Font = new Font(Font, FontStyle.Bold | FontStyle.Underline);
            lblPoorQueue.ForeColor = Globals.SettingsManager.PoorQueueColor;

            btnWorkItemNotificationsEnabled.Checked = Globals.SettingsManager.WorkItemNotificationsEnabled;

            lvHotKeys.Font = Font;

            // Fills the CRM page, the speed-dial list and the busy reason list from the current
            // settings. ShowCrmSettings can clear the stored CRM shell at this point.
            ShowCrmSettings();
            ShowSpeedDialNumbers();
            ShowLocalBusyReasons();
            // The command column is looked up by its designer name, and its left margin is
            // narrowed from the designer's 48 to 16.
            lvHotKeys.Columns["lvHotKeysCommandCol"].Margin = new Padding( 16,0,0,0);
        }

        /// <summary>
        /// Fills the dropdown so that index i means (i + 1) * 10 percent. Only the 10% and 100%
        /// entries get a localized suffix.
        /// </summary>
        private void PopulateOpacityDropdown()
        {
            cmbOpacityLevel.Items.AddRange(new object[]
            {
                "10% - " + Globals.ResourceManager.GetString("NearTransparentText"),
                "20%",
                "30%",
                "40%",
                "50%",
                "60%",
                "70%",
                "80%",
                "90%",
                "100% - "+ Globals.ResourceManager.GetString("OpaqueText")
            });
        }

        protected override void ApplyLocalizationSettings()
        {
            btnFloatingStatusWindowAllowed.Text = Globals.ResourceManager.GetString("LabelAllowShrinking");
            toolTip1.SetToolTip(btnFloatingStatusWindowAllowed, Globals.ResourceManager.GetString("Tip029"));
            btnAlwaysOnTop.Text = Globals.ResourceManager.GetString("LabelAlwaysOnTop");
            btnShowInTaskbar.Text = Globals.ResourceManager.GetString("LabelShowInTaskbar");
            toolTip1.SetToolTip(btnAlwaysOnTop, Globals.ResourceManager.GetString("Tip030"));
            btnConfirmBeforeSendingTextMessage.Text = Globals.ResourceManager.GetString("LabelConfirmMsgBroadcasting");
            toolTip1.SetToolTip(btnConfirmBeforeSendingTextMessage, Globals.ResourceManager.GetString("Tip031"));
            btnOnCallTransferActivationEnabled.Text = Globals.ResourceManager.GetString("LabelDisplayCallInformation");
            toolTip1.SetToolTip(btnOnCallTransferActivationEnabled, Globals.ResourceManager.GetString("Tip033"));
            lblPoorQueue.Text = Globals.ResourceManager.GetString("LabelThisColor");
            toolTip1.SetToolTip(lblPoorQueue, Globals.ResourceManager.GetString("Tip034"));
            lblAttentionQueue.Text = Globals.ResourceManager.GetString("LabelThisColor");
            toolTip1.SetToolTip(lblAttentionQueue, Globals.ResourceManager.GetString("Tip034"));
            lblUnusedQueue.Text = Globals.ResourceManager.GetString("LabelThisColor");
            toolTip1.SetToolTip(lblUnusedQueue, Globals.ResourceManager.GetString("Tip034"));
            lblHealthyQueue.Text = Globals.ResourceManager.GetString("LabelThisColor");
            toolTip1.SetToolTip(lblHealthyQueue, Globals.ResourceManager.GetString("Tip034"));
            toolTip1.SetToolTip(crmCommandTextBox, Globals.ResourceManager.GetString("Tip035"));
            crmDisabledRadioButton.Text = Globals.ResourceManager.GetString("DisabledText");
            toolTip1.SetToolTip(crmDisabledRadioButton, Globals.ResourceManager.GetString("Tip036"));
            crmWinRadioButton.Text = Globals.ResourceManager.GetString("WindowsBasedText");
            toolTip1.SetToolTip(crmWinRadioButton, Globals.ResourceManager.GetString("Tip037"));
            crmWebRadioButton.Text = Globals.ResourceManager.GetString("WebBasedText");
            toolTip1.SetToolTip(crmWebRadioButton, Globals.ResourceManager.GetString("Tip038"));
            toolTip1.SetToolTip(lblOpacity, Globals.ResourceManager.GetString("Tip039"));
            btnSmartNavEnabledInDispositionWindow.Text = Globals.ResourceManager.GetString("Msg422");
            toolTip1.SetToolTip(btnSmartNavEnabledInDispositionWindow, Globals.ResourceManager.GetString("Msg423"));
            btnChatSoundsEnabled.Text = Globals.ResourceManager.GetString("Msg424");
            toolTip1.SetToolTip(btnChatSoundsEnabled, Globals.ResourceManager.GetString("Msg425"));
            lblOpacity.Text = Globals.ResourceManager.GetString("Msg428");
            btnSelectFont.Text = Globals.ResourceManager.GetString("SelectFontText");
            // The font label names the family of the form's current font. BtnSelectFontClick
            // updates it the same way after a new font is chosen.
            lblFont.Text = string.Format(Globals.ResourceManager.GetString("FmtFontName"), Font.FontFamily.Name);
            label11.Text = Globals.ResourceManager.GetString("UseText");
            label14.Text = Globals.ResourceManager.GetString("UseText");
            label6.Text = Globals.ResourceManager.GetString("LabelWhenOneCxInQueue1");
            label12.Text = Globals.ResourceManager.GetString("LabelWhenOneCxInQueue3");
            // The resource text holds literal backslash-r-backslash-n sequences, which are turned
            // into real line breaks here so the label wraps.
            label9.Text = Globals.ResourceManager.GetString("LabelWhenOneCxInQueue2").Replace("\\r\\n", "\r\n");
            label8.Text = Globals.ResourceManager.GetString("UseText");
            label3.Text = Globals.ResourceManager.GetString("UseText");
            label5.Text = Globals.ResourceManager.GetString("LabelWhenOneCxInQueue4");

            btnResetHotKeys.Text = Globals.ResourceManager.GetString("SetDefaultsText");
            btnBusyReasonClearAll.Text = Globals.ResourceManager.GetString("LabelClearAll");
            btnBusyReasonDelete.Text = Globals.ResourceManager.GetString("LabelDelete");
            btnBusyReasonAdd.Text = Globals.ResourceManager.GetString("LabelAdd");
            btnBusyReasonSelectAll.Text = Globals.ResourceManager.GetString("LabelSelectAll");
            btnUncheckAllSpeedDialNumbers.Text = Globals.ResourceManager.GetString("LabelClearAll");
            btnDeleteSpeedDialNumbers.Text = Globals.ResourceManager.GetString("LabelDelete");
            btnAddSpeedDialNumber.Text = Globals.ResourceManager.GetString("LabelAdd");
            btnCheckAllSpeedDialNumbers.Text = Globals.ResourceManager.GetString("LabelSelectAll");
            label4.Text = Globals.ResourceManager.GetString("LabelCommandString");
            // Hot key columns by position: 0 is the command, 1 is the modifier drop-down, 2 is the
            // key edit box.
            lvHotKeys.Columns[0].Text = Globals.ResourceManager.GetString("ColumnHeader25");
            lvHotKeys.Columns[1].Text = Globals.ResourceManager.GetString("ColumnHeader26");
            lvHotKeys.Columns[2].Text = Globals.ResourceManager.GetString("ColumnHeader27");

            btnWorkItemNotificationsEnabled.Text = Globals.ResourceManager.GetString("Msg485");
            toolTip1.SetToolTip(btnWorkItemNotificationsEnabled, Globals.ResourceManager.GetString("Msg486"));

            // The page list is rebuilt in this fixed order and replaces the designer list. Each
            // position must match the panel index in LbOptionsSelectedIndexChanged: the sixth
            // entry, position 5, shows pnlLocalBusyReasons and the fifth, position 4, shows
            // pnlCrmOptions.
            lbOptions.BeginUpdate();
            lbOptions.Items.Clear();
            lbOptions.Items.Add(Globals.ResourceManager.GetString("GeneralText"));
            lbOptions.Items.Add(Globals.ResourceManager.GetString("FontAndColorsText"));
            lbOptions.Items.Add(Globals.ResourceManager.GetString("HotKeysText"));
            lbOptions.Items.Add(Globals.ResourceManager.GetString("SpeedDialText"));
            lbOptions.Items.Add(Globals.ResourceManager.GetString("CRMText"));
            lbOptions.Items.Add(Globals.ResourceManager.GetString("MyActivitiesText"));
            lbOptions.EndUpdate();

            btnTestScreenPop.Text = Globals.ResourceManager.GetString("MsgTest");
            btnTriggerDefActionOnPhoneBookEntryDoubleClicked.Text = Globals.ResourceManager.GetString("Msg517");
            btnTriggerDefActionOnPhoneBookEntryDoubleClicked.AutoSize = true;
            btnTriggerDefActionOnPhoneBookEntryDoubleClicked.Padding = new Padding(0,10,0,0);
            btnPopupChatWindowOnSessionCreated.Text = Globals.ResourceManager.GetString("Msg518");
            btnPopupChatWindowOnSessionCreated.AutoSize = true;
            btnPopupChatWindowOnSessionCreated.Padding = new Padding(0,10,0,0);
            btnPopupChatWindowOnMsgReceived.Text = Globals.ResourceManager.GetString("Msg519");
            btnPhoneBookClearFilterValue.Text = Globals.ResourceManager.GetString("Msg534");
            btnPhoneBookResetFilterColumn.Text = Globals.ResourceManager.GetString("Msg535");
            btnPhoneBookResetFilterColumn.AutoSize = true;
            btnPhoneBookResetFilterColumn.Padding = new Padding(0,10,0,0);
            
            // These are the same buttons the designer assigns as the form's AcceptButton and
            // CancelButton.
            dialogPanel1.AcceptButton.Text = Globals.ResourceManager.GetString("OKText");
            dialogPanel1.CancelButton.Text = Globals.ResourceManager.GetString("CancelText");
            dialogPanel1.CancelButton.AutoSize = true;
        }

        /// <summary>
        /// Only an OK result persists anything. Every other result leaves settings alone, except
        /// the opacity restore below and any CRM shell clearing already done by ShowCrmSettings.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                Globals.SettingsManager.AlwaysOnTop = btnAlwaysOnTop.Checked;
                Globals.SettingsManager.ShowInTaskbar = btnShowInTaskbar.Checked;
                Globals.SettingsManager.ChatSoundsEnabled = btnChatSoundsEnabled.Checked;
                Globals.SettingsManager.FloatingStatusWindowAllowed = btnFloatingStatusWindowAllowed.Checked;
                Globals.SettingsManager.ConfirmBeforeSendingTextMessage = btnConfirmBeforeSendingTextMessage.Checked;
                Globals.SettingsManager.OnCallTransferActivationEnabled = btnOnCallTransferActivationEnabled.Checked;
                Globals.SettingsManager.SmartNavInDispositionWindowEnabled = btnSmartNavEnabledInDispositionWindow.Checked;
                Globals.SettingsManager.TriggerDefActionOnPhoneBookEntryDoubleClicked = btnTriggerDefActionOnPhoneBookEntryDoubleClicked.Checked;
                Globals.SettingsManager.PopupChatWindowOnSessionCreated = btnPopupChatWindowOnSessionCreated.Checked;
                Globals.SettingsManager.PopupChatWindowOnMsgReceived = btnPopupChatWindowOnMsgReceived.Checked;
                Globals.SettingsManager.PhoneBookRememberFilterValue = !btnPhoneBookClearFilterValue.Checked;
                Globals.SettingsManager.PhoneBookRememberFilterColumn = !btnPhoneBookResetFilterColumn.Checked;
                // Converts the 0-based dropdown index back to the stored 1 to 10 scale, so index 4
                // stores 5.
                Globals.SettingsManager.FloatingStatusWindowOpacity = (cmbOpacityLevel.SelectedIndex + 1);
                Globals.SettingsManager.IdleQueueColor = lblUnusedQueue.ForeColor;
                Globals.SettingsManager.HealthyQueueColor = lblHealthyQueue.ForeColor;
                Globals.SettingsManager.AttentionQueueColor = lblAttentionQueue.ForeColor;
                Globals.SettingsManager.PoorQueueColor = lblPoorQueue.ForeColor;
                Globals.SettingsManager.WorkItemNotificationsEnabled = btnWorkItemNotificationsEnabled.Checked;
                // The shell is written first and then blanked in the disabled branch below, so a
                // disabled CRM never keeps a command string.
                Globals.SettingsManager.CrmShell = crmCommandTextBox.Text;

                // Radio buttons map to the stored type strings webBased and winBased. Anything
                // else stores an empty type.
                if (crmWebRadioButton.Checked)
                    Globals.SettingsManager.CrmType = "webBased";
                else if (crmWinRadioButton.Checked)
                    Globals.SettingsManager.CrmType = "winBased";
                else
                {
                    Globals.SettingsManager.CrmType = String.Empty;
                    Globals.SettingsManager.CrmShell = String.Empty;
                }

                // The main window gets the font only on OK and only if the user picked one.
                // ApplyFont persists it only if the main window accepts it.
                if (fontChanged)
                    ApplyFont(Font);

                // Each of these three saves catches and logs its own failure, so one failing does
                // not stop the others.
                SavePreferredHotKeys();
                SaveSpeedDialNumbers();
                SaveLocalBusyReasons();
            }
            else
            {
                // Any close other than OK puts back the main window opacity captured in the
                // constructor.
                Globals.MainWindow.Opacity = savedMainWindowOpacity;
            }

            // The base handler runs after the settings are written. e.Cancel is not examined here.
            base.OnClosing(e);
        }

        /// <summary>
        /// Selects the first page and then calls the handler directly. If the index was already 0,
        /// setting it raises no change event, so without the direct call the page visibility would
        /// stay at its designer state.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            lbOptions.SelectedIndex = 0;
            LbOptionsSelectedIndexChanged(this, null);
        }

       /// <summary>
       /// Centers the form and then caps its size at the distance from its top-left corner to the
       /// bottom-right corner of the working area. A working area at (0,0) sized 1920x1040 with the
       /// form at (623,243) gives a maximum of 1297x797.
       /// </summary>
       protected override void OnLoad(EventArgs e)
       {
            base.OnLoad(e);

            CenterToScreen();
            var workingArea = Screen.GetWorkingArea(this);
            MaximumSize = workingArea.Size + new Size(workingArea.Location) - new Size(Location);
       }

       /// <summary>
       /// Full-bounds scaling is only adjusted when OnLoad has set a cap. Each axis factor is
       /// lowered so the scaled size stays within MaximumSize. Height 553 with factor 1.5 would
       /// give 829.5, which is over 797, so the factor becomes 797/553, about 1.44. Math.Max(1,
       /// ...) avoids dividing by zero, and the cap is reassigned after the base call so it stays
       /// as OnLoad computed it.
       /// </summary>
       protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
       {
            if (specified == BoundsSpecified.All)
            {
                if (!MaximumSize.IsEmpty)
                {
                    var ss = Size;
                    var maximumSize = MaximumSize;

                    if (ss.Height * factor.Height > maximumSize.Height)
                        factor.Height = maximumSize.Height / Math.Max(1, (float)ss.Height);

                    if (ss.Width * factor.Width > maximumSize.Width)
                        factor.Width = maximumSize.Width / Math.Max(1, (float)ss.Width);

                    ResetScroll();
                    base.ScaleControl(factor, specified);
                    MaximumSize = maximumSize;
                    return;
                }
            }

            base.ScaleControl(factor, specified);
       }


        /// <summary>
        /// Scrolls every page panel directly inside panel2 back to the origin, touching only scroll
        /// bars that are visible. ScaleControl calls it before the base scaling.
        /// </summary>
        private void ResetScroll()
        {
            foreach (var p in panel2.Controls.OfType<Panel>())
            {
                if (p.HorizontalScroll.Visible)
                    p.HorizontalScroll.Value = 0;

                if (p.VerticalScroll.Visible)
                    p.VerticalScroll.Value = 0;
            }
        }

        /// <summary>
        /// The name and size in points are stored only when the main window reports it applied the
        /// font. On failure an error is shown with an empty detail argument, and the stored font
        /// stays unchanged.
        /// </summary>
        private void ApplyFont(Font font)
        {
            if (Globals.MainWindow.SetFont(font.FontFamily.Name, font.SizeInPoints))
            {
                Globals.SettingsManager.FontName = font.FontFamily.Name;
                Globals.SettingsManager.FontSize = font.SizeInPoints;
                return;
            }

            MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("Msg365"), string.Empty), Globals.ResourceManager.GetString("ErrorText"),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Shared click handler for the four queue color labels. The chosen color goes into the
        /// clicked label's ForeColor, and a cancelled dialog leaves it unchanged.
        /// </summary>
        private void SelectColor(object sender, EventArgs e)
        {
            if (colorDialog.ShowDialog(this) != DialogResult.OK)
                return;

            ((Control)sender).ForeColor = colorDialog.Color;
        }

        /// <summary>
        /// Checks the radio button that matches the stored type string. An empty or unknown type
        /// selects Disabled and clears the stored shell right away, even if the dialog is later
        /// cancelled.
        /// </summary>
        private void ShowCrmSettings()
        {
            if(Globals.SettingsManager.CrmType == "webBased")
                crmWebRadioButton.Checked = true;
            else if(Globals.SettingsManager.CrmType == "winBased")
                crmWinRadioButton.Checked = true;
            else
            {
                crmDisabledRadioButton.Checked = true;
                Globals.SettingsManager.CrmShell = String.Empty;
            }

            crmCommandTextBox.Text = Globals.SettingsManager.CrmShell;
        }


        /// <summary>
        /// Rebuilds the hot key grid from the given list. The constructor passes the saved keys and
        /// the reset button passes the defaults, so the grid shows whichever list came last.
        /// </summary>
        private void ShowHotKeys(List<HotKeyCommand> hotKeys)
        {
            lvHotKeys.BeginUpdate();

            try
            {
                lvHotKeys.Items.Clear();

                // The modifier column edits through an embedded combo box template. Its choices
                // are reset to a localized none entry followed by Ctrl, Shift and Alt.
                var ddl = (ComboBox)(lvHotKeys.Columns[1].ActivatedEmbeddedControlTemplate);

                ddl.DropDownStyle = ComboBoxStyle.DropDownList;
                ddl.BeginUpdate();
                ddl.Items.Clear();
                ddl.Items.Add(Globals.ResourceManager.GetString("Msg429"));
                ddl.Items.Add("Ctrl");
                ddl.Items.Add("Shift");
                ddl.Items.Add("Alt");
                ddl.EndUpdate();

                foreach (var command in hotKeys)
                {
                    // The row Tag holds the integer command id. SavePreferredHotKeys casts it back
                    // with (int), so the Tag must stay an int.
                    var itm = new GLItem(lvHotKeys) { Tag = command.CommandId };

                    itm.SubItems.Add(new GLSubItem
                    {
                        ForceText = true,
                        Text = GetHotKeyCommandDescription((HotKeyCommandId)command.CommandId)
                    });

                    var modifierKeyItem = new GLSubItem {Text = GetKeyModifierString(command)};

                    // A command with no modifier shows the localized none text instead of an empty
                    // cell.
                    if (String.IsNullOrEmpty(modifierKeyItem.Text))
                    {
                        modifierKeyItem.Text = Globals.ResourceManager.GetString("Msg429");
                        ddl.SelectedIndex = 0;
                    }

                    itm.SubItems.Add(modifierKeyItem);

                    itm.SubItems.Add(new GLSubItem
                    {
                        ForceText = true,
                        Text = command.Key.ToString()
                    });

                    lvHotKeys.Items.Add(itm);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the current session id, which can leave the grid partly
                // filled. The finally block still ends the update.
                Logging.LogEvent(Globals.AgentWebServiceStub.CurrentSession.SessionId + " Error displaying hot keys", ex);
            }
            finally
            {
                lvHotKeys.EndUpdate();
            }
        }

        /// <summary>
        /// Maps the seven known command ids to localized descriptions. Any other id gets an empty
        /// string.
        /// </summary>
        private string GetHotKeyCommandDescription(HotKeyCommandId cmdId)
        {
            switch (cmdId)
            {
                case HotKeyCommandId.SwitchToAvailable:
                    return Globals.ResourceManager.GetString("Msg295");
                case HotKeyCommandId.SwitchToOnBreak:
                    return Globals.ResourceManager.GetString("Msg296");
                case HotKeyCommandId.InitiateInternalChat:
                    return Globals.ResourceManager.GetString("Msg297");
                case HotKeyCommandId.Dialout:
                    return Globals.ResourceManager.GetString("Msg298");
                case HotKeyCommandId.ShowPhoneBook:
                    return Globals.ResourceManager.GetString("Msg299");
                case HotKeyCommandId.EnterTrackingInfo:
                    return Globals.ResourceManager.GetString("Msg300");
                case HotKeyCommandId.TransferCall:
                    return Globals.ResourceManager.GetString("Msg301");
            }
            return String.Empty;
        }

        /// <summary>
        /// Reports only one modifier, checked in the order Ctrl, Shift, Alt. A command with both
        /// Ctrl and Shift set shows Ctrl.
        /// </summary>
        private string GetKeyModifierString(HotKeyCommand command)
        {
            if (command.UseCtrlKey)
                return "Ctrl";

            if (command.UseShiftKey)
                return "Shift";

            if (command.UseAltKey)
                return "Alt";

            return String.Empty;
        }

        /// <summary>
        /// Builds a new list from the grid rows and assigns it only at the end. If any row throws,
        /// for example a key cell with empty text where Text[0] fails, nothing is saved and the
        /// error is logged.
        /// </summary>
        private void SavePreferredHotKeys()
        {
            try
            {
                var hotKeys = new List<HotKeyCommand>();

                foreach (GLItem itm in lvHotKeys.Items)
                {
                    var hotKeyCommand = new HotKeyCommand
                    {
                        CommandId = (int)itm.Tag,
                        CommandDesc = itm.SubItems[0].Text,
                        Key = itm.SubItems[2].Text[0]
                    };

                    // The modifier text is compared in lowercase. The localized none entry, or any
                    // other text, leaves all three modifier flags false.
                    switch (itm.SubItems[1].Text.ToLower())
                    {
                        case "ctrl":
                            hotKeyCommand.UseCtrlKey = true;
                            break;
                        case "shift":
                            hotKeyCommand.UseShiftKey = true;
                            break;
                        case "alt":
                            hotKeyCommand.UseAltKey = true;
                            break;
                    }

                    hotKeys.Add(hotKeyCommand);
                }

                Globals.SettingsManager.HotKeys = hotKeys;
            }
            catch (Exception ex)
            {
                Logging.LogEvent(Globals.AgentWebServiceStub.CurrentSession.SessionId + " Error saving hot keys", ex);
            }
        }

        /// <summary>
        /// The list is sorted, so numbers appear alphabetically rather than in stored order. Every
        /// item starts unchecked, and a null stored list leaves it empty.
        /// </summary>
        private void ShowSpeedDialNumbers()
        {
            cblSpeedDialNumbers.BeginUpdate();

            try
            {
                cblSpeedDialNumbers.Items.Clear();
                cblSpeedDialNumbers.Sorted = true;

                var numbers = Globals.SettingsManager.PreloadedForwardingNumbers;

                if (numbers != null)
                {
                    var numberCount = numbers.Count;

                    for (var i = 0; i < numberCount; i++)
                        cblSpeedDialNumbers.Items.Add(numbers[i], false);
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(Globals.AgentWebServiceStub.CurrentSession.SessionId + " Error displaying speed dial numbers", ex);
            }
            finally
            {
                cblSpeedDialNumbers.EndUpdate();
            }
        }

        /// <summary>
        /// Saves every item in displayed, sorted order, whether it is checked or not. Check marks
        /// only select items for deletion and are not persisted.
        /// </summary>
        private void SaveSpeedDialNumbers()
        {
            try
            {
                var itemCount = cblSpeedDialNumbers.Items.Count;
                var numbers = new List<string>(itemCount);

                for (var i = 0; i < itemCount; i++)
                    numbers.Add((string)cblSpeedDialNumbers.Items[i]);

                Globals.SettingsManager.PreloadedForwardingNumbers = numbers;
            }
            catch (Exception ex)
            {
                Logging.LogEvent(Globals.AgentWebServiceStub.CurrentSession.SessionId + " Error saving speed dial numbers", ex);
            }
        }

        /// <summary>
        /// Same loading as the speed-dial list, applied to the stored local busy reasons: sorted,
        /// unchecked, and empty when the stored list is null.
        /// </summary>
        private void ShowLocalBusyReasons()
        {
            lbBusyReasons.BeginUpdate();

            try
            {
                lbBusyReasons.Items.Clear();
                lbBusyReasons.Sorted = true;

                var numbers = Globals.SettingsManager.LocalBusyReasons;

                if (numbers != null)
                {
                    var numberCount = numbers.Count;

                    for (var i = 0; i < numberCount; i++)
                        lbBusyReasons.Items.Add(numbers[i], false);
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(Globals.AgentWebServiceStub.CurrentSession.SessionId + " Error displaying local busy reasons", ex);
            }
            finally
            {
                lbBusyReasons.EndUpdate();
            }
        }

        /// <summary>
        /// Persists all busy reasons in their sorted display order. Check state is ignored.
        /// </summary>
        private void SaveLocalBusyReasons()
        {
            try
            {
                var itemCount = lbBusyReasons.Items.Count;
                var numbers = new List<string>(itemCount);

                for (var i = 0; i < itemCount; i++)
                    numbers.Add((string)lbBusyReasons.Items[i]);

                Globals.SettingsManager.LocalBusyReasons = numbers;
            }
            catch (Exception ex)
            {
                Logging.LogEvent(Globals.AgentWebServiceStub.CurrentSession.SessionId + " Error saving local busy reasons", ex);
            }
        }

        /// <summary>
        /// Callers pass trimmed text. Empty text and exact duplicates are ignored. With 5551234
        /// already listed, adding " 5551234 " adds nothing, because it is trimmed to a duplicate
        /// first.
        /// </summary>
        private void AddItem(CheckedListBox listBox, string item)
        {
            if (String.IsNullOrEmpty(item))
                return;

            if (listBox.Items.IndexOf(item) >= 0)
                return;

            listBox.Items.Add(item);
        }

        /// <summary>
        /// Applies one check state to every item inside a single update block, so the list repaints
        /// once.
        /// </summary>
        private void CheckAllItems(CheckedListBox listBox, CheckState checkState)
        {
            var itemCount = listBox.Items.Count;
            listBox.BeginUpdate();
            try
            {
                for (var i = 0; i < itemCount; i++)
                    listBox.SetItemCheckState(i, checkState);
            }
            finally
            {
                listBox.EndUpdate();
            }
        }

        /// <summary>
        /// Removes checked items, not selected ones. It walks the checked indices from last to
        /// first because each removal shifts the higher indices: with items 1 and 3 checked, it
        /// removes 3 and then 1.
        /// </summary>
        private void DeleteSelectedItems(CheckedListBox listBox)
        {
            listBox.BeginUpdate();
            try
            {
                for (var i = listBox.CheckedIndices.Count - 1; i > -1; i--)
                    listBox.Items.RemoveAt(listBox.CheckedIndices[i]);
            }
            finally
            {
                listBox.EndUpdate();
            }
        }

        /// <summary>
        /// Click handler shared by the three CRM radio buttons. The command box is editable unless
        /// Disabled was clicked.
        /// </summary>
        private void CrmTypeChanged(object sender, EventArgs e)
        {
            crmCommandTextBox.Enabled = (sender != crmDisabledRadioButton);
        }

        /// <summary>
        /// Previews the chosen font on the form, the hot key grid and the four color labels.
        /// fontChanged is set last, so a throw before that point leaves it false and shows the
        /// error.
        /// </summary>
        private void BtnSelectFontClick(object sender, EventArgs e)
        {
            try
            {
                fontDialog.Font = Font;
                if (fontDialog.ShowDialog(this) == DialogResult.OK)
                {
                    var fnt = fontDialog.Font;
                    Font = fnt;
                    lvHotKeys.Font = fnt;
                    lblFont.Text = string.Format(Globals.ResourceManager.GetString("FmtFontName"), Font.FontFamily.Name);
                    lblUnusedQueue.Font = new Font(fnt, FontStyle.Bold | FontStyle.Underline);
                    lblHealthyQueue.Font = new Font(fnt, FontStyle.Bold | FontStyle.Underline);
                    lblAttentionQueue.Font = new Font(fnt, FontStyle.Bold | FontStyle.Underline);
                    lblPoorQueue.Font = new Font(fnt, FontStyle.Bold | FontStyle.Underline);
                    fontChanged = true;
                }
            }
            catch (Exception ex)
            {
                fontChanged = false;
                MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("Msg365"), ex.Message),
                    Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BtnAddSpeedDialNumberClick(object sender, EventArgs e)
        {
            // The text is trimmed here, so blanks alone are never added.
            AddItem(cblSpeedDialNumbers, txtSpeedDialCurrent.Text.Trim());
        }

        private void BtnCheckAllSpeedDialNumbersClick(object sender, EventArgs e)
        {
            CheckAllItems(cblSpeedDialNumbers, CheckState.Checked);
        }

        private void BtnUncheckAllSpeedDialNumbersClick(object sender, EventArgs e)
        {
            CheckAllItems(cblSpeedDialNumbers, CheckState.Unchecked);
        }

        /// <summary>
        /// Asks for confirmation with No as the default button. Only an explicit Yes deletes the
        /// checked numbers.
        /// </summary>
        private void BtnDeleteSpeedDialNumbersClick(object sender, EventArgs e)
        {
            if (DialogResult.Yes != MessageBox.Show(Globals.ResourceManager.GetString("Msg100"),
                Globals.ResourceManager.GetString("ConfirmationText"), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2))
                return;

            DeleteSelectedItems(cblSpeedDialNumbers);
        }

        /// <summary>
        /// Mirrors the item into the edit box only when exactly one item is selected. Otherwise the
        /// box is cleared.
        /// </summary>
        private void CblSpeedDialNumbersSelectedIndexChanged(object sender, EventArgs e)
        {
            if (cblSpeedDialNumbers.SelectedItems.Count == 1)
                txtSpeedDialCurrent.Text = (string)cblSpeedDialNumbers.SelectedItem;
            else
                txtSpeedDialCurrent.Text = String.Empty;
        }

        /// <summary>
        /// Adds the trimmed reason through AddItem, which drops empty text and duplicates.
        /// </summary>
        private void BtnBusyReasonAddClick(object sender, EventArgs e)
        {
            AddItem(lbBusyReasons, txtBusyReason.Text.Trim());
        }

        private void LbBusyReasonsSelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbBusyReasons.SelectedItems.Count == 1)
                txtBusyReason.Text = (string)lbBusyReasons.SelectedItem;
            else
                txtBusyReason.Text = String.Empty;
        }

        private void BtnBusyReasonSelectAllClick(object sender, EventArgs e)
        {
            CheckAllItems(lbBusyReasons, CheckState.Checked);
        }

        private void BtnBusyReasonClearAllClick(object sender, EventArgs e)
        {
            CheckAllItems(lbBusyReasons, CheckState.Unchecked);
        }

        /// <summary>
        /// Same Yes/No confirmation as for speed-dial numbers, with No as the default.
        /// </summary>
        private void BtnBusyReasonDeleteClick(object sender, EventArgs e)
        {
            if (DialogResult.Yes != MessageBox.Show(Globals.ResourceManager.GetString("Msg101"),
                Globals.ResourceManager.GetString("ConfirmationText"), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2))
                return;

            DeleteSelectedItems(lbBusyReasons);
        }

        /// <summary>
        /// Test run of the CRM command as currently typed, even before OK. It returns silently if
        /// the command is empty or Disabled is chosen. The type strings passed here, webuser and
        /// winuser, differ from the stored webBased and winBased.
        /// </summary>
        private void BtnTestScreenPopClick(object sender, EventArgs e)
        {
            try
            {
                var crmCommand = crmCommandTextBox.Text.Trim();

                if (String.IsNullOrEmpty(crmCommand))
                    return;

                var crmType = String.Empty;

                if (crmWebRadioButton.Checked)
                    crmType = "webuser";
                else if (crmWinRadioButton.Checked)
                    crmType = "winuser";
                else
                    return;

                // Substitutes variables in the command from sample call data. Fresh GUIDs serve as
                // call and binding ids, with fixed test numbers and queue name and empty strings
                // for the remaining fields.
                crmCommand = Globals.ReplaceEnvironmentVariables(crmCommand, new IncomingVoiceCallInformation()
                {
                                CallId = Guid.NewGuid().ToString(),
                                BindingId = Guid.NewGuid().ToString(),
                                OrgName = "Test",
                                OrgNumber = "9999999999",
                                DstNumber = "8888888888",
                                QueueName = "Test Queue Name",
                                QueuingInfo = String.Empty,
                                GeoOriginationInfo = String.Empty,
                                MainSubject = String.Empty,
                                AgentNotes = String.Empty,
                                CallerType = String.Empty
                });

                // The information message is shown right after this call returns. Any exception
                // from building or launching the command is reported with Msg318.
                Globals.OpenCrmAsync(crmType, crmCommand, true);

                MessageBox.Show(this, Globals.ResourceManager.GetString("Msg317"), Globals.ResourceManager.GetString("InformationText"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("Msg318"), ex.Message), Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Locks window redraw while the page visibility changes, and unlocks it with IntPtr.Zero
        /// in finally. Index -1 hides all six pages.
        /// </summary>
        private void LbOptionsSelectedIndexChanged(object sender, EventArgs e)
        {
            NativeMethods.LockWindowUpdate(Handle);

            try
            {
                pnlGeneral.Visible = (lbOptions.SelectedIndex == 0);
                pnlColors.Visible = (lbOptions.SelectedIndex == 1);
                pnlHotKeys.Visible = (lbOptions.SelectedIndex == 2);
                pnlSpeedDial.Visible = (lbOptions.SelectedIndex == 3);
                pnlCrmOptions.Visible = (lbOptions.SelectedIndex == 4);
                pnlLocalBusyReasons.Visible = (lbOptions.SelectedIndex == 5);
            }
            finally
            {
                NativeMethods.LockWindowUpdate(IntPtr.Zero);
            }
        }

        /// <summary>
        /// Only reloads the grid with the default hot keys. They become settings only if the dialog
        /// is closed with OK.
        /// </summary>
        private void BtnResetHotKeysClick(object sender, EventArgs e)
        {
            ShowHotKeys(Globals.SettingsManager.DefaultHotKeys);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libère les ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container, which owns the tooltip, and then lets the
            // base form release its resources.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Panel panel1;
            Elsavel.Client.Common.Controls.GLColumn lvHotKeysCommandCol;
            Elsavel.Client.Common.Controls.GLColumn lvHotKeysModifierKeyCol;
            Elsavel.Client.Common.Controls.GLColumn lvHotKeysKeyCol;
            this.lbOptions = new Elsavel.Client.Common.UserControls.IM.BorderListbox();
            this.pnlColors = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.lblUnusedQueue = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.label5 = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.label12 = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.lblPoorQueue = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.label8 = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.label14 = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.lblAttentionQueue = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.lblHealthyQueue = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.label9 = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.label11 = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.label6 = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.btnSelectFont = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.lblFont = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.btnPhoneBookResetFilterColumn = new Elsavel.Client.Common.UserControls.IM.ImCheckBox();
            this.btnPhoneBookClearFilterValue = new Elsavel.Client.Common.UserControls.IM.ImCheckBox();
            this.btnPopupChatWindowOnMsgReceived = new Elsavel.Client.Common.UserControls.IM.ImCheckBox();
            this.btnPopupChatWindowOnSessionCreated = new Elsavel.Client.Common.UserControls.IM.ImCheckBox();
            this.btnTriggerDefActionOnPhoneBookEntryDoubleClicked = new Elsavel.Client.Common.UserControls.IM.ImCheckBox();
            this.btnWorkItemNotificationsEnabled = new Elsavel.Client.Common.UserControls.IM.ImCheckBox();
            this.btnSmartNavEnabledInDispositionWindow = new Elsavel.Client.Common.UserControls.IM.ImCheckBox();
            this.btnChatSoundsEnabled = new Elsavel.Client.Common.UserControls.IM.ImCheckBox();
            this.cmbOpacityLevel = new Elsavel.Client.Common.UserControls.IM.BorderCombobox();
            this.btnShowInTaskbar = new Elsavel.Client.Common.UserControls.IM.ImCheckBox();
            this.lblOpacity = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.btnOnCallTransferActivationEnabled = new Elsavel.Client.Common.UserControls.IM.ImCheckBox();
            this.btnAlwaysOnTop = new Elsavel.Client.Common.UserControls.IM.ImCheckBox();
            this.btnFloatingStatusWindowAllowed = new Elsavel.Client.Common.UserControls.IM.ImCheckBox();
            this.btnConfirmBeforeSendingTextMessage = new Elsavel.Client.Common.UserControls.IM.ImCheckBox();
            this.pnlLocalBusyReasons = new System.Windows.Forms.Panel();
            this.lbBusyReasons = new Elsavel.Client.Common.UserControls.IM.BorderCheckedListbox();
            this.btnBusyReasonClearAll = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.btnBusyReasonDelete = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.btnBusyReasonAdd = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.btnBusyReasonSelectAll = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.txtBusyReason = new Elsavel.Client.Common.UserControls.IM.BorderTextbox();
            this.pnlCrmOptions = new System.Windows.Forms.Panel();
            this.btnTestScreenPop = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.crmCommandTextBox = new Elsavel.Client.Common.UserControls.IM.BorderTextbox();
            this.crmDisabledRadioButton = new Elsavel.Client.Common.UserControls.IM.ImRadioButton();
            this.label4 = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.crmWinRadioButton = new Elsavel.Client.Common.UserControls.IM.ImRadioButton();
            this.crmWebRadioButton = new Elsavel.Client.Common.UserControls.IM.ImRadioButton();
            this.pnlSpeedDial = new System.Windows.Forms.Panel();
            this.cblSpeedDialNumbers = new Elsavel.Client.Common.UserControls.IM.BorderCheckedListbox();
            this.txtSpeedDialCurrent = new Elsavel.Client.Common.UserControls.IM.BorderTextbox();
            this.btnUncheckAllSpeedDialNumbers = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.btnDeleteSpeedDialNumbers = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.btnAddSpeedDialNumber = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.btnCheckAllSpeedDialNumbers = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlHotKeys = new System.Windows.Forms.Panel();
            this.lvHotKeys = new Elsavel.Client.Common.UserControls.IM.BorderListViewEx();
            this.btnResetHotKeys = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.panel3 = new Elsavel.Client.Common.UserControls.IM.ImFontIrrespectivePanel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.dialogPanel1 = new Elsavel.Client.Common.UserControls.IM.DialogPanel();
            panel1 = new System.Windows.Forms.Panel();
            lvHotKeysCommandCol = new Elsavel.Client.Common.Controls.GLColumn();
            lvHotKeysModifierKeyCol = new Elsavel.Client.Common.Controls.GLColumn();
            lvHotKeysKeyCol = new Elsavel.Client.Common.Controls.GLColumn();
            panel1.SuspendLayout();
            this.pnlColors.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.pnlLocalBusyReasons.SuspendLayout();
            this.pnlCrmOptions.SuspendLayout();
            this.pnlSpeedDial.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlHotKeys.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.Transparent;
            panel1.Controls.Add(this.lbOptions);
            panel1.Dock = System.Windows.Forms.DockStyle.Left;
            panel1.Location = new System.Drawing.Point(12, 12);
            panel1.Name = "panel1";
            panel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            panel1.Size = new System.Drawing.Size(175, 490);
            panel1.TabIndex = 1;
            // 
            // lbOptions
            // 
            this.lbOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbOptions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbOptions.FormattingEnabled = true;
            this.lbOptions.ItemHeight = 22;
            this.lbOptions.Items.AddRange(new object[] {
            "General",
            "Colors",
            "Hot Keys",
            "Speed Dial",
            "Local Activities",
            "CRM Integration Options"});
            this.lbOptions.Location = new System.Drawing.Point(0, 0);
            this.lbOptions.Name = "lbOptions";
            this.lbOptions.Size = new System.Drawing.Size(175, 478);
            this.lbOptions.TabIndex = 2;
            this.lbOptions.TextMargin = new System.Windows.Forms.Padding(5);
            this.lbOptions.SelectedIndexChanged += new System.EventHandler(this.LbOptionsSelectedIndexChanged);
            // 
            // pnlColors
            // 
            this.pnlColors.AutoScroll = true;
            this.pnlColors.Controls.Add(this.tableLayoutPanel1);
            this.pnlColors.Controls.Add(this.btnSelectFont);
            this.pnlColors.Controls.Add(this.lblFont);
            this.pnlColors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlColors.Location = new System.Drawing.Point(0, 0);
            this.pnlColors.Name = "pnlColors";
            this.pnlColors.Size = new System.Drawing.Size(472, 490);
            this.pnlColors.TabIndex = 150;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblUnusedQueue, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label5, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label12, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblPoorQueue, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label14, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblAttentionQueue, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblHealthyQueue, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label9, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.label11, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label6, 2, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 61);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(414, 120);
            this.tableLayoutPanel1.TabIndex = 164;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 13);
            this.label3.TabIndex = 165;
            this.label3.Text = "use";
            // 
            // lblUnusedQueue
            // 
            this.lblUnusedQueue.AutoSize = true;
            this.lblUnusedQueue.Location = new System.Drawing.Point(33, 0);
            this.lblUnusedQueue.Name = "lblUnusedQueue";
            this.lblUnusedQueue.Size = new System.Drawing.Size(0, 13);
            this.lblUnusedQueue.TabIndex = 8;
            this.lblUnusedQueue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblUnusedQueue.Click += new System.EventHandler(this.SelectColor);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(39, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "when....";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(39, 84);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(42, 13);
            this.label12.TabIndex = 23;
            this.label12.Text = "when...";
            // 
            // lblPoorQueue
            // 
            this.lblPoorQueue.AutoSize = true;
            this.lblPoorQueue.Location = new System.Drawing.Point(33, 84);
            this.lblPoorQueue.Name = "lblPoorQueue";
            this.lblPoorQueue.Size = new System.Drawing.Size(0, 13);
            this.lblPoorQueue.TabIndex = 11;
            this.lblPoorQueue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblPoorQueue.Click += new System.EventHandler(this.SelectColor);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 28);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(24, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "use";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(3, 84);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(24, 13);
            this.label14.TabIndex = 21;
            this.label14.Text = "use";
            // 
            // lblAttentionQueue
            // 
            this.lblAttentionQueue.AutoSize = true;
            this.lblAttentionQueue.Location = new System.Drawing.Point(33, 56);
            this.lblAttentionQueue.Name = "lblAttentionQueue";
            this.lblAttentionQueue.Size = new System.Drawing.Size(0, 13);
            this.lblAttentionQueue.TabIndex = 10;
            this.lblAttentionQueue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblAttentionQueue.Click += new System.EventHandler(this.SelectColor);
            // 
            // lblHealthyQueue
            // 
            this.lblHealthyQueue.AutoSize = true;
            this.lblHealthyQueue.Location = new System.Drawing.Point(33, 28);
            this.lblHealthyQueue.Name = "lblHealthyQueue";
            this.lblHealthyQueue.Size = new System.Drawing.Size(0, 13);
            this.lblHealthyQueue.TabIndex = 9;
            this.lblHealthyQueue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblHealthyQueue.Click += new System.EventHandler(this.SelectColor);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(39, 56);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(42, 13);
            this.label9.TabIndex = 20;
            this.label9.Text = "when...";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 56);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(24, 13);
            this.label11.TabIndex = 18;
            this.label11.Text = "use";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(39, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "when...";
            // 
            // btnSelectFont
            // 
            this.btnSelectFont.AutoSize = true;
            this.btnSelectFont.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectFont.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSelectFont.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSelectFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectFont.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.btnSelectFont.HoverImage = null;
            this.btnSelectFont.IsRegular = true;
            this.btnSelectFont.Location = new System.Drawing.Point(161, 11);
            this.btnSelectFont.Name = "btnSelectFont";
            this.btnSelectFont.PressedImage = null;
            this.btnSelectFont.RegularImage = null;
            this.btnSelectFont.Size = new System.Drawing.Size(77, 19);
            this.btnSelectFont.TabIndex = 160;
            this.btnSelectFont.UseVisualStyleBackColor = false;
            this.btnSelectFont.Click += new System.EventHandler(this.BtnSelectFontClick);
            // 
            // lblFont
            // 
            this.lblFont.AutoSize = true;
            this.lblFont.Location = new System.Drawing.Point(10, 13);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(61, 13);
            this.lblFont.TabIndex = 155;
            this.lblFont.Text = "Select Font";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.AutoScroll = true;
            this.pnlGeneral.BackColor = System.Drawing.Color.Transparent;
            this.pnlGeneral.Controls.Add(this.btnPhoneBookResetFilterColumn);
            this.pnlGeneral.Controls.Add(this.btnPhoneBookClearFilterValue);
            this.pnlGeneral.Controls.Add(this.btnPopupChatWindowOnMsgReceived);
            this.pnlGeneral.Controls.Add(this.btnPopupChatWindowOnSessionCreated);
            this.pnlGeneral.Controls.Add(this.btnTriggerDefActionOnPhoneBookEntryDoubleClicked);
            this.pnlGeneral.Controls.Add(this.btnWorkItemNotificationsEnabled);
            this.pnlGeneral.Controls.Add(this.btnSmartNavEnabledInDispositionWindow);
            this.pnlGeneral.Controls.Add(this.btnChatSoundsEnabled);
            this.pnlGeneral.Controls.Add(this.cmbOpacityLevel);
            this.pnlGeneral.Controls.Add(this.btnShowInTaskbar);
            this.pnlGeneral.Controls.Add(this.lblOpacity);
            this.pnlGeneral.Controls.Add(this.btnOnCallTransferActivationEnabled);
            this.pnlGeneral.Controls.Add(this.btnAlwaysOnTop);
            this.pnlGeneral.Controls.Add(this.btnFloatingStatusWindowAllowed);
            this.pnlGeneral.Controls.Add(this.btnConfirmBeforeSendingTextMessage);
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(472, 490);
            this.pnlGeneral.TabIndex = 100;
            // 
            // btnPhoneBookResetFilterColumn
            // 
            this.btnPhoneBookResetFilterColumn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPhoneBookResetFilterColumn.Location = new System.Drawing.Point(12, 316);
            this.btnPhoneBookResetFilterColumn.Name = "btnPhoneBookResetFilterColumn";
            this.btnPhoneBookResetFilterColumn.Size = new System.Drawing.Size(405, 26);
            this.btnPhoneBookResetFilterColumn.TabIndex = 115;
            this.btnPhoneBookResetFilterColumn.Text = "Default to All columns filter every time the phone book is opened";
            // 
            // btnPhoneBookClearFilterValue
            // 
            this.btnPhoneBookClearFilterValue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPhoneBookClearFilterValue.Location = new System.Drawing.Point(12, 290);
            this.btnPhoneBookClearFilterValue.Name = "btnPhoneBookClearFilterValue";
            this.btnPhoneBookClearFilterValue.Size = new System.Drawing.Size(405, 26);
            this.btnPhoneBookClearFilterValue.TabIndex = 114;
            this.btnPhoneBookClearFilterValue.Text = "Clear filter every time the phone book is opened";
            // 
            // btnPopupChatWindowOnMsgReceived
            // 
            this.btnPopupChatWindowOnMsgReceived.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPopupChatWindowOnMsgReceived.Location = new System.Drawing.Point(12, 264);
            this.btnPopupChatWindowOnMsgReceived.Name = "btnPopupChatWindowOnMsgReceived";
            this.btnPopupChatWindowOnMsgReceived.Size = new System.Drawing.Size(405, 26);
            this.btnPopupChatWindowOnMsgReceived.TabIndex = 113;
            this.btnPopupChatWindowOnMsgReceived.Text = "Bring chat window to the top when a new message is received";
            // 
            // btnPopupChatWindowOnSessionCreated
            // 
            this.btnPopupChatWindowOnSessionCreated.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPopupChatWindowOnSessionCreated.Location = new System.Drawing.Point(12, 238);
            this.btnPopupChatWindowOnSessionCreated.Name = "btnPopupChatWindowOnSessionCreated";
            this.btnPopupChatWindowOnSessionCreated.Size = new System.Drawing.Size(405, 26);
            this.btnPopupChatWindowOnSessionCreated.TabIndex = 112;
            this.btnPopupChatWindowOnSessionCreated.Text = "Bring chat window to the top when the session is created";
            // 
            // btnTriggerDefActionOnPhoneBookEntryDoubleClicked
            // 
            this.btnTriggerDefActionOnPhoneBookEntryDoubleClicked.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTriggerDefActionOnPhoneBookEntryDoubleClicked.Location = new System.Drawing.Point(12, 186);
            this.btnTriggerDefActionOnPhoneBookEntryDoubleClicked.Name = "btnTriggerDefActionOnPhoneBookEntryDoubleClicked";
            this.btnTriggerDefActionOnPhoneBookEntryDoubleClicked.Size = new System.Drawing.Size(405, 26);
            this.btnTriggerDefActionOnPhoneBookEntryDoubleClicked.TabIndex = 108;
            this.btnTriggerDefActionOnPhoneBookEntryDoubleClicked.Text = "Enable target selection by double-clicking on entries within phone book";
            // 
            // btnWorkItemNotificationsEnabled
            // 
            this.btnWorkItemNotificationsEnabled.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWorkItemNotificationsEnabled.Location = new System.Drawing.Point(12, 57);
            this.btnWorkItemNotificationsEnabled.Name = "btnWorkItemNotificationsEnabled";
            this.btnWorkItemNotificationsEnabled.Size = new System.Drawing.Size(405, 26);
            this.btnWorkItemNotificationsEnabled.TabIndex = 102;
            this.btnWorkItemNotificationsEnabled.Text = "Alert me when work items are received";
            // 
            // btnSmartNavEnabledInDispositionWindow
            // 
            this.btnSmartNavEnabledInDispositionWindow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSmartNavEnabledInDispositionWindow.Location = new System.Drawing.Point(12, 135);
            this.btnSmartNavEnabledInDispositionWindow.Name = "btnSmartNavEnabledInDispositionWindow";
            this.btnSmartNavEnabledInDispositionWindow.Size = new System.Drawing.Size(405, 26);
            this.btnSmartNavEnabledInDispositionWindow.TabIndex = 105;
            this.btnSmartNavEnabledInDispositionWindow.Text = "Enable smart navigation within item disposition window";
            // 
            // btnChatSoundsEnabled
            // 
            this.btnChatSoundsEnabled.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChatSoundsEnabled.Location = new System.Drawing.Point(12, 212);
            this.btnChatSoundsEnabled.Name = "btnChatSoundsEnabled";
            this.btnChatSoundsEnabled.Size = new System.Drawing.Size(405, 26);
            this.btnChatSoundsEnabled.TabIndex = 109;
            this.btnChatSoundsEnabled.Text = "Enable sounds for chat sessions";
            // 
            // cmbOpacityLevel
            // 
            this.cmbOpacityLevel.BorderWidth = 1F;
            this.cmbOpacityLevel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbOpacityLevel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbOpacityLevel.FormattingEnabled = true;
            this.cmbOpacityLevel.ItemHeight = 20;
            this.cmbOpacityLevel.Location = new System.Drawing.Point(106, 374);
            this.cmbOpacityLevel.Name = "cmbOpacityLevel";
            this.cmbOpacityLevel.Size = new System.Drawing.Size(152, 26);
            this.cmbOpacityLevel.TabIndex = 150;
            this.cmbOpacityLevel.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // btnShowInTaskbar
            // 
            this.btnShowInTaskbar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShowInTaskbar.Location = new System.Drawing.Point(12, 31);
            this.btnShowInTaskbar.Name = "btnShowInTaskbar";
            this.btnShowInTaskbar.Size = new System.Drawing.Size(405, 26);
            this.btnShowInTaskbar.TabIndex = 101;
            this.btnShowInTaskbar.Text = "Show in taskbar";
            // 
            // lblOpacity
            // 
            this.lblOpacity.AutoSize = true;
            this.lblOpacity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblOpacity.Location = new System.Drawing.Point(9, 377);
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Size = new System.Drawing.Size(75, 13);
            this.lblOpacity.TabIndex = 145;
            this.lblOpacity.Text = "Opacity Level:";
            // 
            // btnOnCallTransferActivationEnabled
            // 
            this.btnOnCallTransferActivationEnabled.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOnCallTransferActivationEnabled.Location = new System.Drawing.Point(12, 109);
            this.btnOnCallTransferActivationEnabled.Name = "btnOnCallTransferActivationEnabled";
            this.btnOnCallTransferActivationEnabled.Size = new System.Drawing.Size(405, 26);
            this.btnOnCallTransferActivationEnabled.TabIndex = 104;
            // 
            // btnAlwaysOnTop
            // 
            this.btnAlwaysOnTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlwaysOnTop.Location = new System.Drawing.Point(12, 5);
            this.btnAlwaysOnTop.Name = "btnAlwaysOnTop";
            this.btnAlwaysOnTop.Size = new System.Drawing.Size(405, 26);
            this.btnAlwaysOnTop.TabIndex = 100;
            // 
            // btnFloatingStatusWindowAllowed
            // 
            this.btnFloatingStatusWindowAllowed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFloatingStatusWindowAllowed.Location = new System.Drawing.Point(12, 161);
            this.btnFloatingStatusWindowAllowed.Name = "btnFloatingStatusWindowAllowed";
            this.btnFloatingStatusWindowAllowed.Size = new System.Drawing.Size(405, 26);
            this.btnFloatingStatusWindowAllowed.TabIndex = 106;
            // 
            // btnConfirmBeforeSendingTextMessage
            // 
            this.btnConfirmBeforeSendingTextMessage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirmBeforeSendingTextMessage.Location = new System.Drawing.Point(12, 83);
            this.btnConfirmBeforeSendingTextMessage.Name = "btnConfirmBeforeSendingTextMessage";
            this.btnConfirmBeforeSendingTextMessage.Size = new System.Drawing.Size(405, 26);
            this.btnConfirmBeforeSendingTextMessage.TabIndex = 103;
            // 
            // pnlLocalBusyReasons
            // 
            this.pnlLocalBusyReasons.AutoScroll = true;
            this.pnlLocalBusyReasons.Controls.Add(this.lbBusyReasons);
            this.pnlLocalBusyReasons.Controls.Add(this.btnBusyReasonClearAll);
            this.pnlLocalBusyReasons.Controls.Add(this.btnBusyReasonDelete);
            this.pnlLocalBusyReasons.Controls.Add(this.btnBusyReasonAdd);
            this.pnlLocalBusyReasons.Controls.Add(this.btnBusyReasonSelectAll);
            this.pnlLocalBusyReasons.Controls.Add(this.txtBusyReason);
            this.pnlLocalBusyReasons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLocalBusyReasons.Location = new System.Drawing.Point(0, 0);
            this.pnlLocalBusyReasons.Name = "pnlLocalBusyReasons";
            this.pnlLocalBusyReasons.Size = new System.Drawing.Size(472, 490);
            this.pnlLocalBusyReasons.TabIndex = 350;
            // 
            // lbBusyReasons
            // 
            this.lbBusyReasons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBusyReasons.CheckOnClick = true;
            this.lbBusyReasons.FormattingEnabled = true;
            this.lbBusyReasons.Location = new System.Drawing.Point(12, 44);
            this.lbBusyReasons.MultiColumn = true;
            this.lbBusyReasons.Name = "lbBusyReasons";
            this.lbBusyReasons.Size = new System.Drawing.Size(336, 437);
            this.lbBusyReasons.TabIndex = 365;
            this.lbBusyReasons.TextMargin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.lbBusyReasons.ThreeDCheckBoxes = true;
            // 
            // btnBusyReasonClearAll
            // 
            this.btnBusyReasonClearAll.BackColor = System.Drawing.Color.Transparent;
            this.btnBusyReasonClearAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBusyReasonClearAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBusyReasonClearAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBusyReasonClearAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.btnBusyReasonClearAll.HoverImage = null;
            this.btnBusyReasonClearAll.IsRegular = true;
            this.btnBusyReasonClearAll.Location = new System.Drawing.Point(366, 109);
            this.btnBusyReasonClearAll.Name = "btnBusyReasonClearAll";
            this.btnBusyReasonClearAll.PressedImage = null;
            this.btnBusyReasonClearAll.RegularImage = null;
            this.btnBusyReasonClearAll.Size = new System.Drawing.Size(102, 23);
            this.btnBusyReasonClearAll.TabIndex = 375;
            this.btnBusyReasonClearAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBusyReasonClearAll.UseVisualStyleBackColor = false;
            this.btnBusyReasonClearAll.Click += new System.EventHandler(this.BtnBusyReasonClearAllClick);
            // 
            // btnBusyReasonDelete
            // 
            this.btnBusyReasonDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnBusyReasonDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBusyReasonDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBusyReasonDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBusyReasonDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.btnBusyReasonDelete.HoverImage = null;
            this.btnBusyReasonDelete.IsRegular = true;
            this.btnBusyReasonDelete.Location = new System.Drawing.Point(366, 138);
            this.btnBusyReasonDelete.Name = "btnBusyReasonDelete";
            this.btnBusyReasonDelete.PressedImage = null;
            this.btnBusyReasonDelete.RegularImage = null;
            this.btnBusyReasonDelete.Size = new System.Drawing.Size(102, 23);
            this.btnBusyReasonDelete.TabIndex = 380;
            this.btnBusyReasonDelete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBusyReasonDelete.UseVisualStyleBackColor = false;
            this.btnBusyReasonDelete.Click += new System.EventHandler(this.BtnBusyReasonDeleteClick);
            // 
            // btnBusyReasonAdd
            // 
            this.btnBusyReasonAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnBusyReasonAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBusyReasonAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBusyReasonAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBusyReasonAdd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.btnBusyReasonAdd.HoverImage = null;
            this.btnBusyReasonAdd.IsRegular = true;
            this.btnBusyReasonAdd.Location = new System.Drawing.Point(366, 2);
            this.btnBusyReasonAdd.Name = "btnBusyReasonAdd";
            this.btnBusyReasonAdd.PressedImage = null;
            this.btnBusyReasonAdd.RegularImage = null;
            this.btnBusyReasonAdd.Size = new System.Drawing.Size(102, 23);
            this.btnBusyReasonAdd.TabIndex = 360;
            this.btnBusyReasonAdd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBusyReasonAdd.UseVisualStyleBackColor = false;
            this.btnBusyReasonAdd.Click += new System.EventHandler(this.BtnBusyReasonAddClick);
            // 
            // btnBusyReasonSelectAll
            // 
            this.btnBusyReasonSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.btnBusyReasonSelectAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBusyReasonSelectAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBusyReasonSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBusyReasonSelectAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.btnBusyReasonSelectAll.HoverImage = null;
            this.btnBusyReasonSelectAll.IsRegular = true;
            this.btnBusyReasonSelectAll.Location = new System.Drawing.Point(366, 80);
            this.btnBusyReasonSelectAll.Name = "btnBusyReasonSelectAll";
            this.btnBusyReasonSelectAll.PressedImage = null;
            this.btnBusyReasonSelectAll.RegularImage = null;
            this.btnBusyReasonSelectAll.Size = new System.Drawing.Size(102, 23);
            this.btnBusyReasonSelectAll.TabIndex = 370;
            this.btnBusyReasonSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBusyReasonSelectAll.UseVisualStyleBackColor = false;
            this.btnBusyReasonSelectAll.Click += new System.EventHandler(this.BtnBusyReasonSelectAllClick);
            // 
            // txtBusyReason
            // 
            this.txtBusyReason.Location = new System.Drawing.Point(12, 1);
            this.txtBusyReason.Name = "txtBusyReason";
            this.txtBusyReason.Size = new System.Drawing.Size(336, 20);
            this.txtBusyReason.TabIndex = 355;
            // 
            // pnlCrmOptions
            // 
            this.pnlCrmOptions.AutoScroll = true;
            this.pnlCrmOptions.Controls.Add(this.btnTestScreenPop);
            this.pnlCrmOptions.Controls.Add(this.crmCommandTextBox);
            this.pnlCrmOptions.Controls.Add(this.crmDisabledRadioButton);
            this.pnlCrmOptions.Controls.Add(this.label4);
            this.pnlCrmOptions.Controls.Add(this.crmWinRadioButton);
            this.pnlCrmOptions.Controls.Add(this.crmWebRadioButton);
            this.pnlCrmOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCrmOptions.Location = new System.Drawing.Point(0, 0);
            this.pnlCrmOptions.Name = "pnlCrmOptions";
            this.pnlCrmOptions.Size = new System.Drawing.Size(472, 490);
            this.pnlCrmOptions.TabIndex = 300;
            // 
            // btnTestScreenPop
            // 
            this.btnTestScreenPop.BackColor = System.Drawing.Color.Transparent;
            this.btnTestScreenPop.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnTestScreenPop.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnTestScreenPop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTestScreenPop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.btnTestScreenPop.HoverImage = null;
            this.btnTestScreenPop.IsRegular = true;
            this.btnTestScreenPop.Location = new System.Drawing.Point(236, 140);
            this.btnTestScreenPop.Name = "btnTestScreenPop";
            this.btnTestScreenPop.PressedImage = null;
            this.btnTestScreenPop.RegularImage = null;
            this.btnTestScreenPop.Size = new System.Drawing.Size(75, 23);
            this.btnTestScreenPop.TabIndex = 325;
            this.btnTestScreenPop.Text = "TEST";
            this.btnTestScreenPop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTestScreenPop.UseVisualStyleBackColor = true;
            this.btnTestScreenPop.Click += new System.EventHandler(this.BtnTestScreenPopClick);
            // 
            // crmCommandTextBox
            // 
            this.crmCommandTextBox.Location = new System.Drawing.Point(12, 117);
            this.crmCommandTextBox.Name = "crmCommandTextBox";
            this.crmCommandTextBox.Size = new System.Drawing.Size(299, 20);
            this.crmCommandTextBox.TabIndex = 320;
            // 
            // crmDisabledRadioButton
            // 
            this.crmDisabledRadioButton.AutoSize = true;
            this.crmDisabledRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.crmDisabledRadioButton.Location = new System.Drawing.Point(12, 13);
            this.crmDisabledRadioButton.Name = "crmDisabledRadioButton";
            this.crmDisabledRadioButton.Size = new System.Drawing.Size(13, 12);
            this.crmDisabledRadioButton.TabIndex = 305;
            this.crmDisabledRadioButton.TabStop = true;
            this.crmDisabledRadioButton.UseVisualStyleBackColor = true;
            this.crmDisabledRadioButton.Click += new System.EventHandler(this.CrmTypeChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 101);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Command string";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // crmWinRadioButton
            // 
            this.crmWinRadioButton.AutoSize = true;
            this.crmWinRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.crmWinRadioButton.Location = new System.Drawing.Point(12, 68);
            this.crmWinRadioButton.Name = "crmWinRadioButton";
            this.crmWinRadioButton.Size = new System.Drawing.Size(13, 12);
            this.crmWinRadioButton.TabIndex = 315;
            this.crmWinRadioButton.UseVisualStyleBackColor = true;
            this.crmWinRadioButton.Click += new System.EventHandler(this.CrmTypeChanged);
            // 
            // crmWebRadioButton
            // 
            this.crmWebRadioButton.AutoSize = true;
            this.crmWebRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.crmWebRadioButton.Location = new System.Drawing.Point(12, 40);
            this.crmWebRadioButton.Name = "crmWebRadioButton";
            this.crmWebRadioButton.Size = new System.Drawing.Size(13, 12);
            this.crmWebRadioButton.TabIndex = 310;
            this.crmWebRadioButton.UseVisualStyleBackColor = true;
            this.crmWebRadioButton.Click += new System.EventHandler(this.CrmTypeChanged);
            // 
            // pnlSpeedDial
            // 
            this.pnlSpeedDial.AutoScroll = true;
            this.pnlSpeedDial.Controls.Add(this.cblSpeedDialNumbers);
            this.pnlSpeedDial.Controls.Add(this.txtSpeedDialCurrent);
            this.pnlSpeedDial.Controls.Add(this.btnUncheckAllSpeedDialNumbers);
            this.pnlSpeedDial.Controls.Add(this.btnDeleteSpeedDialNumbers);
            this.pnlSpeedDial.Controls.Add(this.btnAddSpeedDialNumber);
            this.pnlSpeedDial.Controls.Add(this.btnCheckAllSpeedDialNumbers);
            this.pnlSpeedDial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSpeedDial.Location = new System.Drawing.Point(0, 0);
            this.pnlSpeedDial.Name = "pnlSpeedDial";
            this.pnlSpeedDial.Padding = new System.Windows.Forms.Padding(0, 0, 0, 18);
            this.pnlSpeedDial.Size = new System.Drawing.Size(472, 490);
            this.pnlSpeedDial.TabIndex = 250;
            // 
            // cblSpeedDialNumbers
            // 
            this.cblSpeedDialNumbers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cblSpeedDialNumbers.CheckOnClick = true;
            this.cblSpeedDialNumbers.FormattingEnabled = true;
            this.cblSpeedDialNumbers.Location = new System.Drawing.Point(12, 44);
            this.cblSpeedDialNumbers.Name = "cblSpeedDialNumbers";
            this.cblSpeedDialNumbers.Size = new System.Drawing.Size(336, 437);
            this.cblSpeedDialNumbers.TabIndex = 283;
            this.cblSpeedDialNumbers.TextMargin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.cblSpeedDialNumbers.ThreeDCheckBoxes = true;
            // 
            // txtSpeedDialCurrent
            // 
            this.txtSpeedDialCurrent.Location = new System.Drawing.Point(12, 1);
            this.txtSpeedDialCurrent.Name = "txtSpeedDialCurrent";
            this.txtSpeedDialCurrent.Size = new System.Drawing.Size(336, 20);
            this.txtSpeedDialCurrent.TabIndex = 281;
            // 
            // btnUncheckAllSpeedDialNumbers
            // 
            this.btnUncheckAllSpeedDialNumbers.BackColor = System.Drawing.Color.Transparent;
            this.btnUncheckAllSpeedDialNumbers.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnUncheckAllSpeedDialNumbers.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnUncheckAllSpeedDialNumbers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUncheckAllSpeedDialNumbers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.btnUncheckAllSpeedDialNumbers.HoverImage = null;
            this.btnUncheckAllSpeedDialNumbers.IsRegular = true;
            this.btnUncheckAllSpeedDialNumbers.Location = new System.Drawing.Point(366, 109);
            this.btnUncheckAllSpeedDialNumbers.Name = "btnUncheckAllSpeedDialNumbers";
            this.btnUncheckAllSpeedDialNumbers.PressedImage = null;
            this.btnUncheckAllSpeedDialNumbers.RegularImage = null;
            this.btnUncheckAllSpeedDialNumbers.Size = new System.Drawing.Size(102, 23);
            this.btnUncheckAllSpeedDialNumbers.TabIndex = 275;
            this.btnUncheckAllSpeedDialNumbers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUncheckAllSpeedDialNumbers.UseVisualStyleBackColor = true;
            this.btnUncheckAllSpeedDialNumbers.Click += new System.EventHandler(this.BtnUncheckAllSpeedDialNumbersClick);
            // 
            // btnDeleteSpeedDialNumbers
            // 
            this.btnDeleteSpeedDialNumbers.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteSpeedDialNumbers.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDeleteSpeedDialNumbers.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDeleteSpeedDialNumbers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteSpeedDialNumbers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.btnDeleteSpeedDialNumbers.HoverImage = null;
            this.btnDeleteSpeedDialNumbers.IsRegular = true;
            this.btnDeleteSpeedDialNumbers.Location = new System.Drawing.Point(366, 138);
            this.btnDeleteSpeedDialNumbers.Name = "btnDeleteSpeedDialNumbers";
            this.btnDeleteSpeedDialNumbers.PressedImage = null;
            this.btnDeleteSpeedDialNumbers.RegularImage = null;
            this.btnDeleteSpeedDialNumbers.Size = new System.Drawing.Size(102, 23);
            this.btnDeleteSpeedDialNumbers.TabIndex = 280;
            this.btnDeleteSpeedDialNumbers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteSpeedDialNumbers.UseVisualStyleBackColor = true;
            this.btnDeleteSpeedDialNumbers.Click += new System.EventHandler(this.BtnDeleteSpeedDialNumbersClick);
            // 
            // btnAddSpeedDialNumber
            // 
            this.btnAddSpeedDialNumber.BackColor = System.Drawing.Color.Transparent;
            this.btnAddSpeedDialNumber.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAddSpeedDialNumber.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAddSpeedDialNumber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddSpeedDialNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.btnAddSpeedDialNumber.HoverImage = null;
            this.btnAddSpeedDialNumber.IsRegular = true;
            this.btnAddSpeedDialNumber.Location = new System.Drawing.Point(366, 2);
            this.btnAddSpeedDialNumber.Name = "btnAddSpeedDialNumber";
            this.btnAddSpeedDialNumber.PressedImage = null;
            this.btnAddSpeedDialNumber.RegularImage = null;
            this.btnAddSpeedDialNumber.Size = new System.Drawing.Size(102, 23);
            this.btnAddSpeedDialNumber.TabIndex = 260;
            this.btnAddSpeedDialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddSpeedDialNumber.UseVisualStyleBackColor = false;
            this.btnAddSpeedDialNumber.Click += new System.EventHandler(this.BtnAddSpeedDialNumberClick);
            // 
            // btnCheckAllSpeedDialNumbers
            // 
            this.btnCheckAllSpeedDialNumbers.BackColor = System.Drawing.Color.Transparent;
            this.btnCheckAllSpeedDialNumbers.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCheckAllSpeedDialNumbers.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCheckAllSpeedDialNumbers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCheckAllSpeedDialNumbers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.btnCheckAllSpeedDialNumbers.HoverImage = null;
            this.btnCheckAllSpeedDialNumbers.IsRegular = true;
            this.btnCheckAllSpeedDialNumbers.Location = new System.Drawing.Point(366, 79);
            this.btnCheckAllSpeedDialNumbers.Name = "btnCheckAllSpeedDialNumbers";
            this.btnCheckAllSpeedDialNumbers.PressedImage = null;
            this.btnCheckAllSpeedDialNumbers.RegularImage = null;
            this.btnCheckAllSpeedDialNumbers.Size = new System.Drawing.Size(102, 23);
            this.btnCheckAllSpeedDialNumbers.TabIndex = 270;
            this.btnCheckAllSpeedDialNumbers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCheckAllSpeedDialNumbers.UseVisualStyleBackColor = false;
            this.btnCheckAllSpeedDialNumbers.Click += new System.EventHandler(this.BtnCheckAllSpeedDialNumbersClick);
            // 
            // fontDialog
            // 
            this.fontDialog.AllowVectorFonts = false;
            this.fontDialog.AllowVerticalFonts = false;
            this.fontDialog.FontMustExist = true;
            this.fontDialog.ShowColor = true;
            this.fontDialog.ShowEffects = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.pnlGeneral);
            this.panel2.Controls.Add(this.pnlHotKeys);
            this.panel2.Controls.Add(this.pnlLocalBusyReasons);
            this.panel2.Controls.Add(this.pnlCrmOptions);
            this.panel2.Controls.Add(this.pnlSpeedDial);
            this.panel2.Controls.Add(this.pnlColors);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(190, 12);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(472, 490);
            this.panel2.TabIndex = 3;
            // 
            // pnlHotKeys
            // 
            this.pnlHotKeys.AutoScroll = true;
            this.pnlHotKeys.Controls.Add(this.lvHotKeys);
            this.pnlHotKeys.Controls.Add(this.btnResetHotKeys);
            this.pnlHotKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHotKeys.Location = new System.Drawing.Point(0, 0);
            this.pnlHotKeys.Name = "pnlHotKeys";
            this.pnlHotKeys.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.pnlHotKeys.Size = new System.Drawing.Size(472, 490);
            this.pnlHotKeys.TabIndex = 200;
            // 
            // lvHotKeys
            // 
            this.lvHotKeys.AllowColumnResize = true;
            this.lvHotKeys.AllowMultiselect = false;
            this.lvHotKeys.AlternateBackground = System.Drawing.Color.White;
            this.lvHotKeys.AlternatingColors = false;
            this.lvHotKeys.AutoHeight = true;
            this.lvHotKeys.BackgroundStretchToFit = true;
            this.lvHotKeys.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // 
            // 
            lvHotKeysCommandCol.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.Default;
            lvHotKeysCommandCol.CheckBoxes = false;
            lvHotKeysCommandCol.ImageIndex = -1;
            lvHotKeysCommandCol.Margin = new System.Windows.Forms.Padding(48, 0, 0, 0);
            lvHotKeysCommandCol.MinWidth = 10;
            lvHotKeysCommandCol.Name = "lvHotKeysCommandCol";
            lvHotKeysCommandCol.NumericSort = false;
            lvHotKeysCommandCol.Text = "Command";
            lvHotKeysCommandCol.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            lvHotKeysCommandCol.Width = 140;
            // 
            // 
            // 
            lvHotKeysModifierKeyCol.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.DDL;
            lvHotKeysModifierKeyCol.CheckBoxes = false;
            lvHotKeysModifierKeyCol.ImageIndex = -1;
            lvHotKeysModifierKeyCol.Margin = new System.Windows.Forms.Padding(0);
            lvHotKeysModifierKeyCol.MinWidth = 10;
            lvHotKeysModifierKeyCol.Name = "lvHotKeysModifierKeyCol";
            lvHotKeysModifierKeyCol.NumericSort = false;
            lvHotKeysModifierKeyCol.Text = "Modifier Key";
            lvHotKeysModifierKeyCol.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            lvHotKeysModifierKeyCol.Width = 80;
            // 
            // 
            // 
            lvHotKeysKeyCol.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.EditBox;
            lvHotKeysKeyCol.CheckBoxes = false;
            lvHotKeysKeyCol.ImageIndex = -1;
            lvHotKeysKeyCol.Margin = new System.Windows.Forms.Padding(0);
            lvHotKeysKeyCol.MinWidth = 10;
            lvHotKeysKeyCol.Name = "lvHotKeysKeyCol";
            lvHotKeysKeyCol.NumericSort = false;
            lvHotKeysKeyCol.Text = "Key";
            lvHotKeysKeyCol.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            lvHotKeysKeyCol.Width = 50;
            this.lvHotKeys.Columns.AddRange(new Elsavel.Client.Common.Controls.GLColumn[] {
            lvHotKeysCommandCol,
            lvHotKeysModifierKeyCol,
            lvHotKeysKeyCol});
            this.lvHotKeys.ControlStyle = Elsavel.Client.Common.Controls.GLControlStyles.ColStyling;
            this.lvHotKeys.FullRowSelect = false;
            this.lvHotKeys.GridColor = System.Drawing.Color.LightGray;
            this.lvHotKeys.GridLines = Elsavel.Client.Common.Controls.GLGridLines.Vertical;
            this.lvHotKeys.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.lvHotKeys.GridTypes = Elsavel.Client.Common.Controls.GLGridTypes.GridLinesHorizontal;
            this.lvHotKeys.HeaderForeColor = System.Drawing.Color.White;
            this.lvHotKeys.HeaderHeight = 22;
            this.lvHotKeys.HeaderVisible = true;
            this.lvHotKeys.HeaderWordWrap = false;
            this.lvHotKeys.HotColumnTracking = false;
            this.lvHotKeys.HotItemTracking = true;
            this.lvHotKeys.HotTrackingColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
            this.lvHotKeys.HoverEvents = false;
            this.lvHotKeys.HoverTime = 1;
            this.lvHotKeys.ImageList = null;
            this.lvHotKeys.ItemHeight = 17;
            this.lvHotKeys.ItemWordWrap = true;
            this.lvHotKeys.Location = new System.Drawing.Point(12, 0);
            this.lvHotKeys.Name = "lvHotKeys";
            this.lvHotKeys.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.lvHotKeys.Selectable = true;
            this.lvHotKeys.SelectedTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
            this.lvHotKeys.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.lvHotKeys.ShowBorder = false;
            this.lvHotKeys.ShowFocusRect = false;
            this.lvHotKeys.Size = new System.Drawing.Size(444, 417);
            this.lvHotKeys.SortType = Elsavel.Client.Common.Controls.SortTypes.SortOnClick;
            this.lvHotKeys.SuperFlatHeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(147)))), ((int)(((byte)(153)))));
            this.lvHotKeys.SuperFlatHeaderForeColor = System.Drawing.Color.White;
            this.lvHotKeys.TabIndex = 205;
            // 
            // btnResetHotKeys
            // 
            this.btnResetHotKeys.BackColor = System.Drawing.Color.Transparent;
            this.btnResetHotKeys.FlatAppearance.BorderSize = 0;
            this.btnResetHotKeys.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnResetHotKeys.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnResetHotKeys.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetHotKeys.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.btnResetHotKeys.HoverImage = null;
            this.btnResetHotKeys.IsRegular = true;
            this.btnResetHotKeys.Location = new System.Drawing.Point(347, 429);
            this.btnResetHotKeys.Name = "btnResetHotKeys";
            this.btnResetHotKeys.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnResetHotKeys.PressedImage = null;
            this.btnResetHotKeys.RegularImage = null;
            this.btnResetHotKeys.Size = new System.Drawing.Size(125, 49);
            this.btnResetHotKeys.TabIndex = 210;
            this.btnResetHotKeys.Text = "SET DEFAULT";
            this.btnResetHotKeys.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnResetHotKeys.UseVisualStyleBackColor = false;
            this.btnResetHotKeys.Click += new System.EventHandler(this.BtnResetHotKeysClick);
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.splitter1);
            this.panel3.Controls.Add(panel1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 1);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(12, 12, 12, 50);
            this.panel3.Size = new System.Drawing.Size(674, 552);
            this.panel3.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.splitter1.Location = new System.Drawing.Point(187, 12);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 490);
            this.splitter1.TabIndex = 7;
            this.splitter1.TabStop = false;
            // 
            // dialogPanel1
            // 
            this.dialogPanel1.BackColor = System.Drawing.Color.White;
            this.dialogPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogPanel1.Location = new System.Drawing.Point(0, 506);
            this.dialogPanel1.Name = "dialogPanel1";
            this.dialogPanel1.Size = new System.Drawing.Size(674, 47);
            this.dialogPanel1.TabIndex = 1002;
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.dialogPanel1.AcceptButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.CancelButton = this.dialogPanel1.CancelButton;
            this.ClientSize = new System.Drawing.Size(674, 553);
            this.Controls.Add(this.dialogPanel1);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.dialogPanel1, 0);
            panel1.ResumeLayout(false);
            this.pnlColors.ResumeLayout(false);
            this.pnlColors.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            this.pnlLocalBusyReasons.ResumeLayout(false);
            this.pnlLocalBusyReasons.PerformLayout();
            this.pnlCrmOptions.ResumeLayout(false);
            this.pnlCrmOptions.PerformLayout();
            this.pnlSpeedDial.ResumeLayout(false);
            this.pnlSpeedDial.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.pnlHotKeys.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
