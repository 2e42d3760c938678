/*
 * Shows a dialog that fills a ListViewEx with one row per completed call read from
 * Globals.SettingsManager. It shows either the outbound history or, when Inbound is set, the
 * inbound history mapped into the same CompletedDialoutInfo shape. The constructor builds the
 * layout and applies font and grid style. OnShown reads Inbound and then calls DisplayHistory, so
 * Inbound must be set before the form is shown. DisplayHistory rebuilds all rows and re-applies
 * the sort kept in _sortColumnIndex and _sortDirection, which the column-click handler updates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Data;
using System.Text;
using System.Threading;
using Elsavel.Client.Common;
using Elsavel.Common;
using Elsavel.Tcp;
using Elsavel.Client.Common.Controls;
using Elsavel.Client.Common.UserControls.IM;
using Microsoft.Win32;
using Elsavel.Client.Agent.DTOs;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// Shows the history of outbound call attempts.
    /// </summary>
    public class OutboundCallsHistoryForm : LocalizableForm
    {
        #region members
        /// <summary>
        /// Index into the columns in the order InitializeComponent adds them: AttemptNo, Date,
        /// Time, Answered, RingTime, PhoneNumber. Starting at 0 sorts by AttemptNo.
        /// </summary>
        private int _sortColumnIndex = 0;
        /// <summary>
        /// Kept with _sortColumnIndex so a rebuild in DisplayHistory restores the order the user
        /// last chose.
        /// </summary>
        private SortDirections _sortDirection = SortDirections.Ascending;
        private System.ComponentModel.IContainer components;
        private ImButton btnClose;
        private System.Windows.Forms.BindingSource dialoutInfoBindingSource;
        private ImButton btnClear;
        private ListViewEx lvHistory;
        private System.Windows.Forms.Panel panel1;
        private Bevel bevel1;
        #endregion members
        /// <summary>
        /// Set before showing, the window lists the inbound calls instead, the caller's number and
        /// name in the phone number column, with no Clear.
        /// </summary>
        public bool Inbound { get; set; }
        #region constructors
        /// <summary>
        /// InitializeComponent must run first, because the named column lookup below only finds
        /// columns it has added.
        /// </summary>
        public OutboundCallsHistoryForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The settings font replaces the designer font only when auto-size is enabled.
            if (Globals.SettingsManager.AutoSizeEnabled)
                this.Font = new System.Drawing.Font(
                    Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
            LocalizableForm.AdjustGridStyle(lvHistory);
            lvHistory.Columns["AttemptNo"].Margin = 
                new System.Windows.Forms.Padding(16, 0, 0, 0);
            // Outbound title by default. OnShown replaces it when Inbound is set, because Inbound
            // is not known yet at construction.
            this.Text = Globals.ResourceManager.GetString("WindowTitleOutboundCallsHistory");
        }
        #endregion constructors
        #region events
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (Inbound)
            {
                Text = Globals.ResourceManager.GetString("MenuItemTextInboundCallHistory");
                btnClear.Visible = false;
            }
            // Called here rather than in the constructor so the Inbound value set after
            // construction is honoured.
            DisplayHistory();
        }
        #endregion events
        #region methods
        /// <summary>
        /// Clears and refills every row on each call, so it is also used to refresh after Clear.
        /// </summary>
        private void DisplayHistory()
        {
            lvHistory.BeginUpdate();
            try
            {
                lvHistory.Items.Clear();
                // Inbound entries are projected so both modes share one row builder. For example,
                // ANI "100" with a null CallerId gives "100 ", trimmed to "100". A null inbound
                // list stays null through ?. and is handled below.
                List<CompletedDialoutInfo> history = !Inbound ? Globals.SettingsManager.OutboundCallsHistory :
                    Globals.SettingsManager.InboundCallsHistory?.Select(c => new CompletedDialoutInfo { StartDate = c.StartDate,
                        EndDate = c.EndDate, ErrorCode = c.ErrorCode, PhoneNumber = (c.ANI + " " + c.CallerId).Trim() }).ToList();
                // A null history gives zero rows rather than an exception.
                int cnt = history != null ? history.Count : 0;
                for (int i = 0; i < cnt; ++i)
                {
                    CompletedDialoutInfo info = history[i];
                    // Null entries are skipped but i still advances, so numbering keeps the gap:
                    // the entry at index 2 shows "3" even if index 1 was null.
                    if (info == null)
                        continue;
                    GLItem item = new GLItem(lvHistory);
                    // The attempt number is list position plus one, not a stored value. Its column
                    // sorts numerically so "10" follows "9".
                    item.Text = (i + 1).ToString();
                    // Date and time both come from StartDate, formatted with the UI culture's
                    // short patterns.
                    item.SubItems.Add(
                        new GLSubItem() 
                        {  
                            Text = info.StartDate.ToString(
                            Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern, 
                            Thread.CurrentThread.CurrentUICulture), 
                            ForceText = true
                        });
                    item.SubItems.Add(
                        new GLSubItem() 
                        { 
                            Text = info.StartDate.ToString(
                            Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortTimePattern, 
                            Thread.CurrentThread.CurrentUICulture), 
                            ForceText = true
                        });
                    // Only ErrorCode.Ok counts as answered. Every other code shows "no" in red.
                    if (info.ErrorCode == ErrorCode.Ok)
                    {
                        item.SubItems.Add(
                            new GLSubItem() 
                            {
                                ForceText = true,
                                Text = Globals.ResourceManager.GetString("MsgYes")
                            });
                    }
                    else
                    {
                        item.SubItems.Add(
                            new GLSubItem() 
                            { 
                                ForceText = true,
                                Text = Globals.ResourceManager.GetString("MsgNo"), 
                                ForeColor = Color.Red 
                            });
                    }
                    // Ring time is EndDate minus StartDate shown as hh:mm:ss from the Hours,
                    // Minutes and Seconds parts. Start 10:00:00 and end 10:01:35 gives 00:01:35.
                    // Whole days are dropped, so 1 day 2 h 3 m 4 s shows 02:03:04.
                    TimeSpan spann = info.EndDate.Subtract(info.StartDate);
                    string ringingTime = String.Format("{0}:{1}:{2}",
                        spann.Hours.ToString("00"),
                        spann.Minutes.ToString("00"),
                        spann.Seconds.ToString("00"));
                    item.SubItems.Add(
                        new GLSubItem() 
                        { 
                            Text = ringingTime, 
                            ForceText = true
                        });
                    item.SubItems.Add(
                        new GLSubItem() 
                        { 
                            Text = info.PhoneNumber, 
                            ForceText = true
                        });
                    lvHistory.Items.Add(item);
                }
            }
            finally
            {
                // Placed in finally so the saved sort is re-applied and EndUpdate always balances
                // BeginUpdate, even if building a row throws.
                lvHistory.SortByColumn(_sortColumnIndex, _sortDirection);
                lvHistory.EndUpdate();
            }
        }
        #endregion methods
        #region private methods
        /// <summary>
        /// Only a Yes answer clears; No and Cancel both leave the history as it is. Only the
        /// outbound history is cleared, and this button is hidden in inbound mode.
        /// </summary>
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show(
                this,
                Globals.ResourceManager.GetString("Msg165"),
                Globals.ResourceManager.GetString("ConfirmationText"),
                System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Globals.SettingsManager.ClearOutboundCallHistory();
                DisplayHistory();
            }
        }
        protected override void ApplyLocalizationSettings()
        {
            btnClose.Text = Globals.ResourceManager.GetString("CloseText");
            btnClear.Text = Globals.ResourceManager.GetString("ClearText");
            // Columns are looked up by their designer Name, so renaming a column in
            // InitializeComponent breaks these lookups.
            lvHistory.Columns["AttemptNo"].Text = Globals.ResourceManager.GetString("ColumnHeader28");
            lvHistory.Columns["Date"].Text = Globals.ResourceManager.GetString("ColumnHeader09");
            lvHistory.Columns["Time"].Text = Globals.ResourceManager.GetString("ColumnHeader10");
            lvHistory.Columns["Answered"].Text = Globals.ResourceManager.GetString("ColumnHeader11");
            lvHistory.Columns["RingTime"].Text = Globals.ResourceManager.GetString("ColumnHeader12");
            lvHistory.Columns["PhoneNumber"].Text = Globals.ResourceManager.GetString("ColumnHeader13");
        }
        /// <summary>
        /// Clicking a new column always starts Descending, and clicking the same column again
        /// toggles the direction. For example, clicking Date first sorts descending, and clicking
        /// Date again sorts ascending.
        /// </summary>
        private void lvHistory_ColumnClickedEvent(object source, ClickEventArgs e)
        {
            if (_sortColumnIndex != e.ColumnIndex)
            {
                _sortDirection = SortDirections.Descending;
            }
            else
            {
                if (_sortDirection == SortDirections.Ascending)
                    _sortDirection = SortDirections.Descending;
                else
                    _sortDirection = SortDirections.Ascending;
            }
            _sortColumnIndex = e.ColumnIndex;
            lvHistory.SortByColumn(_sortColumnIndex, _sortDirection);
        }
        #endregion private methods
        #region dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is only disposed on an explicit Dispose call, not when disposing is
            // false.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion dispose
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Elsavel.Client.Common.Controls.GLColumn glColumn1 = 
                new Elsavel.Client.Common.Controls.GLColumn();
            Elsavel.Client.Common.Controls.GLColumn glColumn2 = 
                new Elsavel.Client.Common.Controls.GLColumn();
            Elsavel.Client.Common.Controls.GLColumn glColumn3 = 
                new Elsavel.Client.Common.Controls.GLColumn();
            Elsavel.Client.Common.Controls.GLColumn glColumn4 = 
                new Elsavel.Client.Common.Controls.GLColumn();
            Elsavel.Client.Common.Controls.GLColumn glColumn5 = 
                new Elsavel.Client.Common.Controls.GLColumn();
            Elsavel.Client.Common.Controls.GLColumn glColumn6 = 
                new Elsavel.Client.Common.Controls.GLColumn();
            this.dialoutInfoBindingSource = 
                new System.Windows.Forms.BindingSource(this.components);
            this.btnClose = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.btnClear = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.lvHistory = new Elsavel.Client.Common.Controls.ListViewEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bevel1 = new Elsavel.Client.Common.UserControls.IM.Bevel();
            ((System.ComponentModel.ISupportInitialize)(this.dialoutInfoBindingSource)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dialoutInfoBindingSource
            // 
            this.dialoutInfoBindingSource.DataSource = typeof(Elsavel.Client.Agent.DTOs.CompletedDialoutInfo);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.btnClose.CapitalizeText = true;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(110)))), ((int)(((byte)(168)))));
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(133)))), ((int)(((byte)(199)))));
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.IsPrimary = true;
            this.btnClose.IsRegular = true;
            this.btnClose.Location = new System.Drawing.Point(493, 10);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(82, 28);
            this.btnClose.TabIndex = 6;
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.BackColor = System.Drawing.Color.Transparent;
            this.btnClear.CapitalizeText = true;
            this.btnClear.FlatAppearance.BorderSize = 0;
            this.btnClear.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClear.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnClear.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.btnClear.Location = new System.Drawing.Point(403, 10);
            this.btnClear.Margin = new System.Windows.Forms.Padding(4);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(82, 28);
            this.btnClear.TabIndex = 2;
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lvHistory
            // 
            this.lvHistory.AllowColumnResize = true;
            this.lvHistory.AllowMultiselect = false;
            this.lvHistory.AlternateBackground = System.Drawing.Color.White;
            this.lvHistory.AlternatingColors = false;
            this.lvHistory.AutoHeight = true;
            this.lvHistory.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lvHistory.BackgroundStretchToFit = true;
            glColumn1.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
            glColumn1.CheckBoxes = false;
            glColumn1.ImageIndex = -1;
            glColumn1.Name = "AttemptNo";
            glColumn1.NumericSort = true;
            glColumn1.Text = "Attempt No";
            glColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn1.Width = 100;
            glColumn2.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
            glColumn2.CheckBoxes = false;
            glColumn2.ImageIndex = -1;
            glColumn2.Name = "Date";
            glColumn2.NumericSort = false;
            glColumn2.Text = "Date";
            glColumn2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn2.Width = 100;
            glColumn3.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
            glColumn3.CheckBoxes = false;
            glColumn3.ImageIndex = -1;
            glColumn3.Name = "Time";
            glColumn3.NumericSort = false;
            glColumn3.Text = "Time";
            glColumn3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn3.Width = 100;
            glColumn4.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
            glColumn4.CheckBoxes = false;
            glColumn4.ImageIndex = -1;
            glColumn4.Name = "Answered";
            glColumn4.NumericSort = false;
            glColumn4.Text = "Answered";
            glColumn4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn4.Width = 100;
            glColumn5.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
            glColumn5.CheckBoxes = false;
            glColumn5.ImageIndex = -1;
            glColumn5.Name = "RingTime";
            glColumn5.NumericSort = false;
            glColumn5.Text = "Ring Time";
            glColumn5.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn5.Width = 100;
            glColumn6.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
            glColumn6.CheckBoxes = false;
            glColumn6.ImageIndex = -1;
            glColumn6.Name = "PhoneNumber";
            glColumn6.NumericSort = false;
            glColumn6.Text = "Phone Number";
            glColumn6.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn6.Width = 100;
            this.lvHistory.Columns.AddRange(new Elsavel.Client.Common.Controls.GLColumn[] {
            glColumn1,
            glColumn2,
            glColumn3,
            glColumn4,
            glColumn5,
            glColumn6});
            this.lvHistory.ControlStyle = Elsavel.Client.Common.Controls.GLControlStyles.Flat;
            this.lvHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.lvHistory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
            this.lvHistory.FullRowSelect = true;
            this.lvHistory.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(157)))), ((int)(((byte)(217)))));
            this.lvHistory.GridLines = Elsavel.Client.Common.Controls.GLGridLines.Vertical;
            this.lvHistory.GridTypes = Elsavel.Client.Common.Controls.GLGridTypes.Horizontal;
            this.lvHistory.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.lvHistory.HeaderHeight = 22;
            this.lvHistory.HeaderVisible = true;
            this.lvHistory.HeaderWordWrap = false;
            this.lvHistory.HotColumnTracking = true;
            this.lvHistory.HotItemTracking = true;
            this.lvHistory.HotTrackingColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(181)))), ((int)(((byte)(106)))));
            this.lvHistory.HoverEvents = false;
            this.lvHistory.HoverTime = 1;
            this.lvHistory.ImageList = null;
            this.lvHistory.ItemHeight = 17;
            this.lvHistory.ItemWordWrap = false;
            this.lvHistory.Location = new System.Drawing.Point(0, 1);
            this.lvHistory.Name = "lvHistory";
            this.lvHistory.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.lvHistory.Selectable = true;
            this.lvHistory.SelectedTextColor = System.Drawing.Color.White;
            this.lvHistory.SelectionColor = System.Drawing.Color.DarkBlue;
            this.lvHistory.ShowBorder = false;
            this.lvHistory.ShowFocusRect = false;
            this.lvHistory.Size = new System.Drawing.Size(588, 230);
            this.lvHistory.SortType = Elsavel.Client.Common.Controls.SortTypes.Client;
            this.lvHistory.SuperFlatHeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.lvHistory.SuperFlatHeaderForeColor = System.Drawing.Color.White;
            this.lvHistory.TabIndex = 1;
            this.lvHistory.ColumnClickedEvent += new Elsavel.Client.Common.Controls.ListViewEx.ClickedEventHandler(this.lvHistory_ColumnClickedEvent);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 231);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(588, 48);
            this.panel1.TabIndex = 4;
            // 
            // bevel1
            // 
            this.bevel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bevel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bevel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bevel1.Location = new System.Drawing.Point(0, 230);
            this.bevel1.Name = "bevel1";
            this.bevel1.Size = new System.Drawing.Size(588, 1);
            this.bevel1.TabIndex = 5;
            this.bevel1.Text = "bevel1";
            // 
            // OutboundCallsHistoryForm
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(588, 279);
            this.Controls.Add(this.bevel1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lvHistory);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutboundCallsHistoryForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Controls.SetChildIndex(this.lvHistory, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.bevel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dialoutInfoBindingSource)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

    }
}
