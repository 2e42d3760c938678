using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.AppCode.DTOs;
using Elsavel.Client.Agent.PhoneBook;
using Elsavel.Client.Common.Controls;
using Elsavel.Client.Common.UserControls.IM;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// The global phone book and, when enabled, the agents signed in, filtered by one column or
    /// all of them. The window is kept and shown again: SelectedEntry holds the entry accepted for
    /// the current DestinationType, or null; with None the book is only browsed.
    /// </summary>
    internal class PhoneBookForm : ConfigurableForm
    {
        /// <summary>
        /// Column names: properties of GlobalPhoneBookEntry, and columns of the users directory.
        /// </summary>
        private static readonly string[] PhoneBookColumns = { "FirstName", "LastName", "PhoneNumber", "Extension", "Department", "Mailbox" };
        /// <summary>
        /// Order matters: a row's cells, the filter column items and the list columns all follow
        /// it. A column missing from the table shows empty.
        /// </summary>
        private static readonly string[] LoggedAgentsColumns = { "FullName", "PhoneExt", "TeamName", "InCallStatus" };

        private System.ComponentModel.IContainer components;
        private ToolStrip tsViews;
        private ToolStripButton btnPhoneBookView;
        private ToolStripButton btnLoggedAgentsView;
        private Panel pnlFilter;
        private ImLabel lblFilter;
        private BorderCombobox cmbFilterColumn;
        private BorderTextbox txtFilterValue;
        private ListViewEx lvPhoneBook;
        private ListViewEx lvLoggedAgents;
        private DialogPanel dialogPanel;

        private List<GlobalPhoneBookEntry> _phoneBook;
        private DataSet _loggedAgents;
        /// <summary>
        /// MinValue makes the first showing of the agents view always fetch the directory.
        /// </summary>
        private DateTime _loggedAgentsRetrievalDate = DateTime.MinValue;
        private PhoneBookEntryComparer _phoneBookSorter = new PhoneBookEntryComparer("LastName") { SortOrder = SortOrder.Ascending };
        private int _loggedAgentsSortColumn = 0;
        private SortDirections _loggedAgentsSortDirection = SortDirections.Ascending;

        public PhoneBookForm()
        {
            InitializeComponent();

            if (Globals.SettingsManager.AutoSizeEnabled)
                this.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);

            AdjustToolstripBlueButtonsOnGreyStyle(tsViews, StyleFlags.None);
            AdjustGridStyle(lvPhoneBook);
            AdjustGridStyle(lvLoggedAgents);
            // The combo needs its items before OnVisibleChanged selects item 0.
            fillFilterColumns();
        }

        #region Public Properties

        public List<GlobalPhoneBookEntry> PhoneBook
        {
            get { return _phoneBook; }
            // Shown at once, through the current filter and sort.
            set
            {
                _phoneBook = value;
                displayPhoneBook();
            }
        }

        /// <summary>
        /// Set before showing: OnVisibleChanged reads it to set up the buttons.
        /// </summary>
        public PhoneBookItemSelectionType DestinationType { get; set; }

        /// <summary>
        /// The entry accepted at the last closing; null when the window was cancelled.
        /// </summary>
        public SelectedPhoneBookEntryInfo SelectedEntry { get; private set; }

        #endregion

        public void EnableLoggedAgentsView(bool enable)
        {
            btnLoggedAgentsView.Visible = enable;
            // Switch back now so the list and the filter columns match the phone book again.
            if (!enable && lvLoggedAgents.Visible)
                showView(false);
        }

        public void SetFont(string fontName, float fontSize)
        {
            this.Font = new Font(fontName, fontSize);
        }

        protected override int GetConfigurableFormId()
        {
            return Constants.PhoneBookFormId;
        }

        protected override void ApplyLocalizationSettings()
        {
            this.Text = Globals.ResourceManager.GetString("WindowTitlePhoneBook");
            btnPhoneBookView.Text = Globals.ResourceManager.GetString("WindowTitlePhoneBook");
            btnLoggedAgentsView.Text = Globals.ResourceManager.GetString("LabelLoggedAgents");
            lblFilter.Text = Globals.ResourceManager.GetString("LabelFilter");
            lvPhoneBook.Columns["FirstName"].Text = Globals.ResourceManager.GetString("ColumnHeader00");
            lvPhoneBook.Columns["LastName"].Text = Globals.ResourceManager.GetString("ColumnHeader01");
            lvPhoneBook.Columns["PhoneNumber"].Text = Globals.ResourceManager.GetString("ColumnHeader13");
            lvPhoneBook.Columns["Extension"].Text = Globals.ResourceManager.GetString("ColumnHeaderExtension");
            lvPhoneBook.Columns["Department"].Text = Globals.ResourceManager.GetString("ColumnHeaderDepartment");
            lvPhoneBook.Columns["Mailbox"].Text = Globals.ResourceManager.GetString("ColumnHeaderMailbox");
            lvLoggedAgents.Columns["FullName"].Text = Globals.ResourceManager.GetString("ColumnHeaderName");
            lvLoggedAgents.Columns["PhoneExt"].Text = Globals.ResourceManager.GetString("ColumnHeaderExtension");
            lvLoggedAgents.Columns["TeamName"].Text = Globals.ResourceManager.GetString("ColumnHeaderTeam");
            lvLoggedAgents.Columns["InCallStatus"].Text = Globals.ResourceManager.GetString("ColumnHeaderStatus");
            // The header texts changed, so the filter items are rebuilt from them.
            fillFilterColumns();
        }

        /// <summary>
        /// Runs at every opening of the kept window: the last selection is dropped, the filter is
        /// cleared as the settings ask, and the buttons follow the destination type.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
                return;

            // Cleared first so an opening that is cancelled never returns the previous entry.
            SelectedEntry = null;
            if (!Globals.SettingsManager.PhoneBookRememberFilterColumn)
                cmbFilterColumn.SelectedIndex = 0;
            if (!Globals.SettingsManager.PhoneBookRememberFilterValue)
                txtFilterValue.Text = string.Empty;

            dialogPanel.AcceptButton.Visible = DestinationType != PhoneBookItemSelectionType.None;
            dialogPanel.AcceptButton.Text = Globals.ResourceManager.GetString(
                DestinationType == PhoneBookItemSelectionType.Transfer ? "ToolStripTransferCall" : "WindowTitleDialout");
            dialogPanel.CancelButton.Text = Globals.ResourceManager.GetString(
                DestinationType == PhoneBookItemSelectionType.None ? "CloseText" : "CancelText");
            // The accept text is longer than the panel's OK, so the button grows to the left.
            dialogPanel.AcceptButton.Left = dialogPanel.CancelButton.Left - dialogPanel.AcceptButton.Width - 8;

            // The agents view is kept across openings only while it is still enabled.
            showView(lvLoggedAgents.Visible && btnLoggedAgentsView.Visible);
            txtFilterValue.Focus();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only OK needs an entry; any other closing leaves SelectedEntry null, as set at
            // opening.
            if (DialogResult == DialogResult.OK)
            {
                SelectedEntry = getSelectedEntry();
                // Nothing chosen: the window stays open.
                e.Cancel = SelectedEntry == null;
            }

            base.OnFormClosing(e);
        }

        private void showView(bool loggedAgents)
        {
            lvLoggedAgents.Visible = loggedAgents;
            lvPhoneBook.Visible = !loggedAgents;
            btnLoggedAgentsView.Checked = loggedAgents;
            btnPhoneBookView.Checked = !loggedAgents;
            fillFilterColumns();

            // Refetch when the copy is at least the delay old: if the delay were 30, a copy
            // fetched 45 s ago is fetched again and one 10 s old is reused.
            if (loggedAgents)
                displayLoggedAgents(DateTime.Now.Subtract(_loggedAgentsRetrievalDate).TotalSeconds >= Constants.LoggedAgentsRefreshSecsDelay);
            else
                displayPhoneBook();
        }

        /// <summary>
        /// The first item means all columns; the others are the visible list's columns, in order.
        /// A remembered column is kept when the list has it.
        /// </summary>
        private void fillFilterColumns()
        {
            var list = currentList();
            // SelectedIndex is -1 before the first fill; 0 then means all columns.
            int selected = Math.Max(cmbFilterColumn.SelectedIndex, 0);

            cmbFilterColumn.BeginUpdate();
            cmbFilterColumn.Items.Clear();
            cmbFilterColumn.Items.Add(Globals.ResourceManager.GetString("LabelAllColumns"));
            foreach (ColumnHeader column in ((ListView)list).Columns)
                cmbFilterColumn.Items.Add(column.Text);
            // The position is kept, not the column: the phone book's Mailbox (6) is past the
            // agents list's five items and gives 0, all columns; position 2 turns from Last Name
            // into Extension.
            cmbFilterColumn.SelectedIndex = selected < cmbFilterColumn.Items.Count ? selected : 0;
            cmbFilterColumn.EndUpdate();
        }

        private ListViewEx currentList()
        {
            return lvLoggedAgents.Visible ? lvLoggedAgents : lvPhoneBook;
        }

        private void displayPhoneBook()
        {
            // Sorted on a copy so the caller's list keeps its order; null shows an empty list.
            var entries = new List<GlobalPhoneBookEntry>(_phoneBook ?? new List<GlobalPhoneBookEntry>());
            entries.Sort(_phoneBookSorter.Compare);

            // Cells are read by property name; a value that is not a string shows empty.
            fillList(lvPhoneBook, entries.Select(entry => new KeyValuePair<object, string[]>(entry,
                PhoneBookColumns.Select(name => PhoneBookEntryComparer.GetPhoneBookEntryPropertyInfo(name).GetValue(entry, null) as string).ToArray())));
        }

        /// <summary>
        /// The directory is fetched again only when asked and when the last copy is older than
        /// LoggedAgentsRefreshSecsDelay. The agent's own session is left out.
        /// </summary>
        private void displayLoggedAgents(bool refresh)
        {
            // Without a refresh the cached copy is reused; only a call with no copy yet fetches
            // anyway.
            if (refresh || _loggedAgents == null)
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    _loggedAgents = Globals.AgentWebServiceStub.GetUsersDirectory();
                    _loggedAgentsRetrievalDate = DateTime.Now;
                }
                catch (Exception ex)
                {
                    // On failure the previous copy, if any, is shown and the retrieval date is not
                    // moved.
                    Elsavel.Common.Logging.LogEvent(string.Format("{0} Error retrieving logged agents", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }

            var rows = new List<KeyValuePair<object, string[]>>();
            if (_loggedAgents != null && _loggedAgents.Tables.Count > 0)
            {
                DataTable table = _loggedAgents.Tables[0];
                foreach (DataRow row in table.Rows)
                {
                    // Compared ignoring case, so the agent's own session is skipped whatever its
                    // case.
                    if (string.Compare(row["SessionId"].ToString(), Globals.AgentWebServiceStub.GetCurrentSessionId(), true) == 0)
                        continue;
                    rows.Add(new KeyValuePair<object, string[]>(row,
                        LoggedAgentsColumns.Select(name => table.Columns.Contains(name) ? row[name] as string : null).ToArray()));
                }
            }

            fillList(lvLoggedAgents, rows);
            // fillList rebuilds the items, so the chosen sort is applied again each time.
            lvLoggedAgents.SortByColumn(_loggedAgentsSortColumn, _loggedAgentsSortDirection);
        }

        /// <summary>
        /// Adds the rows that pass the filter, each tagged with its source, and selects the first.
        /// </summary>
        private void fillList(ListViewEx list, IEnumerable<KeyValuePair<object, string[]>> rows)
        {
            string value = txtFilterValue.Text.Trim();
            // Combo item 0 is all columns and gives -1; item 3 gives cell 2, the phone number in
            // the phone book.
            int column = cmbFilterColumn.SelectedIndex - 1;

            list.BeginUpdate();
            try
            {
                list.Items.Clear();
                foreach (var row in rows)
                {
                    // A row passes when any chosen cell holds the text, ignoring case in the
                    // current culture; an empty filter passes every row and null cells never
                    // match.
                    if (value.Length > 0 && !row.Value.Where((cell, i) => (column < 0 || column == i) &&
                        cell != null && cell.IndexOf(value, StringComparison.CurrentCultureIgnoreCase) >= 0).Any())
                        continue;

                    // The tag keeps the source entry or row that getSelectedEntry turns into the
                    // selection.
                    var item = new GLItem(list) { Tag = row.Key };
                    foreach (string cell in row.Value)
                        item.SubItems.Add(new GLSubItem { Text = cell ?? string.Empty, ForceText = true });
                    list.Items.Add(item);
                }
            }
            finally
            {
                list.EndUpdate();
            }

            if (list.Items.Count > 0)
                list.Items[0].Selected = true;
            // With no rows the accept button is disabled, so Enter cannot accept nothing.
            dialogPanel.AcceptButton.Enabled = list.Items.Count > 0;
        }

        private void refreshCurrentList()
        {
            if (lvLoggedAgents.Visible)
                displayLoggedAgents(false);
            else
                displayPhoneBook();
        }

        private SelectedPhoneBookEntryInfo getSelectedEntry()
        {
            var list = currentList();
            if (list.SelectedItems.Count == 0)
                return null;

            // The tag's type tells a phone book entry from a directory row; any other tag gives no
            // selection.
            switch (list.SelectedItems[0].Tag)
            {
                case GlobalPhoneBookEntry entry:
                    // Trim drops the space left when one of the names is missing, as with only a
                    // last name.
                    return new SelectedPhoneBookEntryInfo
                    {
                        DstNumber = entry.PhoneNumber ?? string.Empty,
                        DstExtension = entry.Extension ?? string.Empty,
                        FullName = string.Format("{0} {1}", entry.FirstName, entry.LastName).Trim()
                    };
                case DataRow agent:
                    // An agent is reached by dialling the extension itself.
                    return new SelectedPhoneBookEntryInfo
                    {
                        DstNumber = agent["PhoneExt"] as string ?? string.Empty,
                        DstExtension = string.Empty,
                        FullName = agent["FullName"] as string ?? string.Empty
                    };
                default:
                    return null;
            }
        }

        private void list_DoubleClick(object sender, EventArgs e)
        {
            if (Globals.SettingsManager.TriggerDefActionOnPhoneBookEntryDoubleClicked &&
                DestinationType != PhoneBookItemSelectionType.None && ((ListView)sender).SelectedItems.Count > 0)
            {
                // Setting DialogResult closes a modal form, so OnFormClosing reads the selection.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// A new column sorts ascending; the same column again reverses the order.
        /// </summary>
        private void lvPhoneBook_ColumnClickedEvent(object source, ClickEventArgs e)
        {
            // Holds because lvPhoneBook's columns were built from PhoneBookColumns in the same
            // order.
            string name = PhoneBookColumns[e.ColumnIndex];
            // Only ascending on the same column reverses; anything else starts ascending.
            var order = (_phoneBookSorter.FieldName == name && _phoneBookSorter.SortOrder == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
            _phoneBookSorter = new PhoneBookEntryComparer(name) { SortOrder = order };
            displayPhoneBook();
        }

        private void lvLoggedAgents_ColumnClickedEvent(object source, ClickEventArgs e)
        {
            // Compared with the previous column before it is replaced.
            _loggedAgentsSortDirection = (_loggedAgentsSortColumn == e.ColumnIndex && _loggedAgentsSortDirection == SortDirections.Ascending)
                ? SortDirections.Descending : SortDirections.Ascending;
            _loggedAgentsSortColumn = e.ColumnIndex;
            lvLoggedAgents.SortByColumn(_loggedAgentsSortColumn, _loggedAgentsSortDirection);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region GUI

        private static ListViewEx createList(string name, string[] columns, string[] texts, int[] widths)
        {
            var list = new ListViewEx
            {
                Name = name,
                Dock = DockStyle.Fill,
                FullRowSelect = true,
                AllowMultiselect = false,
                ShowBorder = false,
                SortType = SortTypes.Client,
                GridLines = GLGridLines.Vertical,
                ForeColor = IMColors.CharcoalGrey,
                BackColor = Color.White
            };
            // columns, texts and widths must be the same length and order.
            for (int i = 0; i < columns.Length; i++)
                list.Columns.Add(new GLColumn { Name = columns[i], Text = texts[i], Width = widths[i] });
            return list;
        }

        /// <summary>
        /// Docked controls added later dock first: tsViews takes the top, pnlFilter sits under it,
        /// and the visible list fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnPhoneBookView = new ToolStripButton { Name = "btnPhoneBookView", Text = "Phone Book" };
            this.btnLoggedAgentsView = new ToolStripButton { Name = "btnLoggedAgentsView", Text = "Logged Agents", Visible = false };
            this.tsViews = new ToolStrip { Name = "tsViews", Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, BackColor = Color.Transparent,
                Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold) };
            this.lblFilter = new ImLabel { Name = "lblFilter", Text = "&Filter:", AutoSize = true, Location = new Point(16, 15) };
            this.cmbFilterColumn = new BorderCombobox { Name = "cmbFilterColumn", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(96, 11), Size = new Size(170, 21) };
            this.txtFilterValue = new BorderTextbox { Name = "txtFilterValue", Location = new Point(276, 11), Size = new Size(332, 20),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            this.pnlFilter = new Panel { Name = "pnlFilter", Dock = DockStyle.Top, Size = new Size(624, 42), BackColor = Color.White };
            this.lvPhoneBook = createList("lvPhoneBook", PhoneBookColumns,
                new[] { "First Name", "Last Name", "Phone Number", "Extension", "Department", "Mailbox" }, new[] { 110, 110, 120, 80, 110, 80 });
            this.lvLoggedAgents = createList("lvLoggedAgents", LoggedAgentsColumns,
                new[] { "Name", "Extension", "Team", "Status" }, new[] { 200, 100, 150, 150 });
            this.lvLoggedAgents.Visible = false;
            this.dialogPanel = new DialogPanel { Name = "dialogPanel" };
            this.tsViews.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();

            this.tsViews.Items.AddRange(new ToolStripItem[] { this.btnPhoneBookView, this.btnLoggedAgentsView });
            this.btnPhoneBookView.Click += (s, e) => showView(false);
            this.btnLoggedAgentsView.Click += (s, e) => showView(true);
            this.pnlFilter.Controls.AddRange(new Control[] { this.lblFilter, this.cmbFilterColumn, this.txtFilterValue });
            this.cmbFilterColumn.SelectedIndexChanged += (s, e) => refreshCurrentList();
            this.txtFilterValue.TextChanged += (s, e) => refreshCurrentList();
            this.lvPhoneBook.DoubleClick += list_DoubleClick;
            this.lvPhoneBook.ColumnClickedEvent += lvPhoneBook_ColumnClickedEvent;
            this.lvLoggedAgents.DoubleClick += list_DoubleClick;
            this.lvLoggedAgents.ColumnClickedEvent += lvLoggedAgents_ColumnClickedEvent;

            this.AcceptButton = this.dialogPanel.AcceptButton;
            this.CancelButton = this.dialogPanel.CancelButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(624, 420);
            this.Controls.Add(this.lvPhoneBook);
            this.Controls.Add(this.lvLoggedAgents);
            this.Controls.Add(this.pnlFilter);
            this.Controls.Add(this.tsViews);
            this.Controls.Add(this.dialogPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(480, 300);
            this.Name = "PhoneBookForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.tsViews.ResumeLayout(false);
            this.tsViews.PerformLayout();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
