/*
 * Lists suspended emails for the agent to pick one to resume, backed by a static cache shared by
 * all instances of the form. LoadSuspendedEmails refills the cache from the agent web service when
 * it is empty, discarded or five minutes old, and counts due, past-due and restarted emails;
 * GetSuspendedEmailStatistics returns a copy of those counts. On showing, the form sorts the
 * cached table, rebuilds the list, restores saved widths and form size, and writes a footer.
 * Resume or a double-click stores the chosen email in SelectedEmail and sets the dialog result,
 * and closing saves the widths. All cache access goes through a lock on the cache object.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using Elsavel.Common;
using Elsavel.Client.Common.Controls;

namespace Elsavel.Client.Agent
{
    public class SuspendedEmailsForm : LocalizableForm
    {
        #region Private Types

        /// <summary>
        /// Snapshot of the counts from the last load; public so that callers outside the form can
        /// use what GetSuspendedEmailStatistics returns.
        /// </summary>
        public class SuspendedEmailsStatistics : ICloneable
        {
            /// <summary>
            /// Number of rows in the last loaded table, 0 when the service returned null; it is
            /// also the loop bound when the list is filled.
            /// </summary>
            public int TotalSuspendedEmail { get; set; }
            /// <summary>
            /// Emails whose adjusted due time falls later on the current UTC date and is not yet
            /// past; see LoadSuspendedEmails.
            /// </summary>
            public int TotalSuspendedEmailDue { get; set; }
            /// <summary>
            /// Emails whose adjusted due time is earlier than the UTC time of the load.
            /// </summary>
            public int TotalSuspendedEmailPastDue { get; set; }
            /// <summary>
            /// True when at least one loaded subject starts with the restarted marker, compared
            /// ignoring case.
            /// </summary>
            public bool RestartedEmailsIndicator { get; set; }
            /// <summary>
            /// Earliest SuspendedDateUtc among the rows of a load that found any.
            /// </summary>
            public DateTime MinSuspendedDateUtc { get; set; }

            /// <summary>
            /// The counts start at zero, and by default the flag starts false and the date at
            /// DateTime.MinValue.
            /// </summary>
            public SuspendedEmailsStatistics()
            {
                TotalSuspendedEmail = 0;
                TotalSuspendedEmailDue = 0;
                TotalSuspendedEmailPastDue = 0;
            }

            /// <summary>
            /// Copies all five values into a new instance, so a caller holding the copy is not
            /// affected when a later load rewrites the shared statistics in place.
            /// </summary>
            public object Clone()
            {
                return new SuspendedEmailsStatistics
                {
                    TotalSuspendedEmail = this.TotalSuspendedEmail,
                    TotalSuspendedEmailDue = this.TotalSuspendedEmailDue,
                    TotalSuspendedEmailPastDue = this.TotalSuspendedEmailPastDue,
                    RestartedEmailsIndicator = this.RestartedEmailsIndicator,
                    MinSuspendedDateUtc = this.MinSuspendedDateUtc
                };
            }
        }

        /// <summary>
        /// Holder for the shared static state. The instance is also the lock object used by the
        /// loader, the statistics getter and the display.
        /// </summary>
        private class SuspendedEmailCache
        {
            /// <summary>
            /// Table returned by the web service, or null before the first load, after a discard,
            /// or when the service returned null.
            /// </summary>
            public DataTable Data;
            /// <summary>
            /// Reused across loads with its fields overwritten in place, which is why
            /// GetSuspendedEmailStatistics hands out a clone.
            /// </summary>
            public SuspendedEmailsStatistics Stats = new SuspendedEmailsStatistics();
            /// <summary>
            /// Time of the last reload attempt; the loader reloads once five minutes have passed
            /// since then.
            /// </summary>
            public DateTime LastUpdatedUtc = DateTime.MinValue;
        }

        /// <summary>
        /// Stored as the Tag of each list row and handed back through SelectedEmail once the agent
        /// resumes an email.
        /// </summary>
        public class SelectedEmailInfo
        {
            public string MailId { get; set; }
            public DateTime DueDate { get; set; }
        }

        #endregion

        #region Private Constants

        /// <summary>
        /// Widths given to each list column when it is created and when defaults are restored; a
        /// column the agent hides gets -1 instead.
        /// </summary>
        private const int DefaultDueDateColWidth = 100;
        private const int DefaultSubjectColWidth = 150;
        private const int DefaultFromColWidth = 150;
        private const int DefaultToColWidth = 100;
        private const int DefaultCcColWidth = 100;
        private const int DefaultSenderTypeColWidth = 100;
        private const int DefaultSenderTypeRef1ColWidth = 100;
        private const int DefaultSenderTypeRef2ColWidth = 100;
        private const int DefaultSenderTypeRef3ColWidth = 100;
        private const int DefaultMainSubjectColWidth = 100;
        private const int DefaultSubSubjectColWidth = 100;
        private const int DefaultSubSubjectDetailsColWidth = 100;
        private const int DefaultResolutionColWidth = 100;
        private const int DefaultNotesColWidth = 200;
        private const int DefaultDateSuspendedColWidth = 150;
        private const int DefaultDateReceivedColWidth = 150;
        private const int DefaultSuspendedReasonIdColWidth = 150;
        /// <summary>
        /// Upper bound passed to the web service on how many suspended emails to return.
        /// </summary>
        private const int MaxSuspendedEmailsToRead = 100;

        #endregion

        #region Private Data Members

        /// <summary>
        /// Index of the sort column, 0 to 16 in the order the columns are added in
        /// displaySuspendedEmailList; a header click supplies it directly.
        /// </summary>
        private int _sortColumnIndex;
        /// <summary>
        /// Either "ASC" or "DESC", appended to the DataView sort expression.
        /// </summary>
        private string _sortDirection;
        /// <summary>
        /// Email chosen by the agent, kept across list rebuilds so the row with the same MailId can
        /// be selected again.
        /// </summary>
        private SelectedEmailInfo _selectedEmail;
        /// <summary>
        /// True while displaySuspendedEmailList rebuilds the list. The menu Checked assignments it
        /// makes raise the check events, and applyColumnSelection ignores them while this is set,
        /// so loaded widths are not replaced by defaults.
        /// </summary>
        private bool _updatingView;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Static, so every form instance and the static loader share one cache; the field is never
        /// reassigned, which keeps it usable as a lock.
        /// </summary>
        private static SuspendedEmailCache _suspendedEmailCache = new SuspendedEmailCache();
        private Elsavel.Client.Common.UserControls.IM.ImButton btnResume;
        private Elsavel.Client.Common.UserControls.IM.ImButton btnClose;
        private ListViewEx lvSuspendedEmails;
        private System.Windows.Forms.Panel panel1;
        private Elsavel.Client.Common.UserControls.IM.ImLabel lblFooter;
        private ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsSenderType;
        private System.Windows.Forms.ToolStripMenuItem tsSenderTypeRef1;
        private System.Windows.Forms.ToolStripMenuItem tsSenderTypeRef2;
        private System.Windows.Forms.ToolStripMenuItem tsSenderTypeRef3;
        private System.Windows.Forms.ToolStripMenuItem tsFrom;
        private System.Windows.Forms.ToolStripMenuItem tsTo;
        private System.Windows.Forms.ToolStripMenuItem tsCc;
        private System.Windows.Forms.ToolStripMenuItem tsMainSubject;
        private System.Windows.Forms.ToolStripMenuItem tsSubSubject;
        private System.Windows.Forms.ToolStripMenuItem tsSubsubjectDetails;
        private System.Windows.Forms.ToolStripMenuItem tsResolution;
        private System.Windows.Forms.ToolStripMenuItem tsNotes;
        private System.Windows.Forms.Panel pnlFooter;
        private Elsavel.Client.Common.UserControls.IM.ImButton btnSelectColumns;
        private System.Windows.Forms.ToolStripMenuItem tsSuspendedBy;
        private System.Windows.Forms.Panel pnlInfo;
        private Elsavel.Client.Common.UserControls.IM.Bevel bevel1;
        private Elsavel.Client.Common.UserControls.IM.Bevel bevel2;

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the controls, then applies the configured font, the localized title and the grid
        /// style; the list itself is filled later, in OnShown.
        /// </summary>
        public SuspendedEmailsForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Set the Email Library form font according to settings
            if (Globals.SettingsManager.AutoSizeEnabled)
                Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);

            // Set form title
            Text = Globals.ResourceManager.GetString("WindowTitleSuspendedEmails");

            // Adjust grid style for current operating system
            AdjustGridStyle(lvSuspendedEmails);
        }

        /// <summary>
        /// Runs each time the form is shown: it resets the sort to the first column ascending and
        /// drops any earlier selection before filling the list from the cache.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Initialize sort vars

            //display suspended email list
            _sortColumnIndex = 0; //sort by date received
            _sortDirection = "ASC";
            _selectedEmail = null;
            // Reads the cache filled by LoadSuspendedEmails without calling the loader itself, so
            // the caller must load before showing the form for rows to appear.
            displaySuspendedEmailList();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Saves column widths and form size on every close attempt, before the base handler
            // raises the Closing event that may still cancel the close.
            saveColumnsSettings();

            base.OnClosing(e);
        }

        /// <summary>
        /// Applies localized texts to the buttons and the column menu. Menu labels pass through
        /// RemoveCharacters with SpecialLabelChars, as the column headers do in
        /// displaySuspendedEmailList.
        /// </summary>
        protected override void ApplyLocalizationSettings()
        {
            btnResume.Text = Globals.ResourceManager.GetString("ResumeText");
            btnClose.Text = Globals.ResourceManager.GetString("CloseText");
            tsFrom.Text = Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelHdrFrom"), Globals.SpecialLabelChars);
            tsTo.Text = Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelHdrTo"), Globals.SpecialLabelChars);
            tsCc.Text = Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelHdrCc"), Globals.SpecialLabelChars);
            tsSenderType.Text = Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelCallerType"), Globals.SpecialLabelChars);
            tsSenderTypeRef1.Text = Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelCallerTypeRef1"), Globals.SpecialLabelChars);
            tsSenderTypeRef2.Text = Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelCallerTypeRef2"), Globals.SpecialLabelChars);
            tsSenderTypeRef3.Text = Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelCallerTypeRef3"), Globals.SpecialLabelChars);
            tsMainSubject.Text = Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelMainSubject"), Globals.SpecialLabelChars);
            tsSubSubject.Text = Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelSubsubject"), Globals.SpecialLabelChars);
            tsSubsubjectDetails.Text = Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelSubsubjectDetail"), Globals.SpecialLabelChars);
            tsResolution.Text = Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelFCR"), Globals.SpecialLabelChars);
            tsNotes.Text = Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelNotes"), Globals.SpecialLabelChars);
            // Same resource key as the header of the SuspendedReasonId column, so the menu item
            // and that header show the same text apart from the stripped characters.
            tsSuspendedBy.Text = Globals.RemoveCharacters(Globals.ResourceManager.GetString("Msg432"), Globals.SpecialLabelChars);
            btnSelectColumns.Text = Globals.ResourceManager.GetString("SelectColumnsText");
        }

        /// <summary>
        /// Refreshes the shared cache and returns true, or returns false if anything in the load or
        /// the statistics pass throws. With discardCache the old table is disposed first, which
        /// forces a reload. Otherwise a table younger than five minutes is kept as is. Example:
        /// after a load at 10:00 UTC, a call at 10:04 does nothing and a call at 10:05 reloads.
        /// </summary>
        public static bool LoadSuspendedEmails(bool discardCache)
        {
            try
            {
                // Held for the whole refresh, so the display and the statistics getter never see a
                // half-built table or half-updated counts.
                lock (_suspendedEmailCache)
                {
                    if (discardCache)
                    {
                        // Discard cache if we're not interested in showing the last cached value
                        if (_suspendedEmailCache.Data != null)
                        {
                            // The old table is disposed before its reference is cleared; the null
                            // then forces the reload below.
                            _suspendedEmailCache.Data.Dispose();
                            _suspendedEmailCache.Data = null;
                        }
                    }

                    // now serves both as the reference for the five-minute age check and as the
                    // past-due cutoff; today is its UTC date.
                    DateTime now = DateTime.UtcNow;
                    DateTime today = now.Date;

                    // Data is null on first use, after a discard, or when the previous service
                    // call returned null; in each of these cases a reload happens whatever the
                    // age.
                    if (_suspendedEmailCache.Data == null ||
                        now.Subtract(_suspendedEmailCache.LastUpdatedUtc).TotalMinutes >= 5.0)
                    {
                        // Reload cache from the web if we don't have a previous value 
                        // or cache value has expired
                        _suspendedEmailCache.LastUpdatedUtc = now;

                        //the list of suspended emails is NOT sorted here, data first...
                        _suspendedEmailCache.Data = Globals.AgentWebServiceStub.GetSuspendedEmails(MaxSuspendedEmailsToRead);
                        // A null table counts as zero emails, which skips the statistics pass and
                        // leaves the list empty.
                        _suspendedEmailCache.Stats.TotalSuspendedEmail = _suspendedEmailCache.Data != null ?
                            _suspendedEmailCache.Data.Rows.Count : 0;

                        // Cleared before the loop, so a flag from an earlier load does not survive
                        // a reload that finds no restarted email.
                        _suspendedEmailCache.Stats.RestartedEmailsIndicator = false;

                        //...then stats
                        if (_suspendedEmailCache.Stats.TotalSuspendedEmail > 0)
                        {
                            // Calculate some statistics
                            TimeSpan emailsProcessingTime;
                            // The counters restart from zero and the minimum from
                            // DateTime.MaxValue, so the first row's date always replaces it.
                            _suspendedEmailCache.Stats.TotalSuspendedEmailDue = 0;
                            _suspendedEmailCache.Stats.TotalSuspendedEmailPastDue = 0;
                            _suspendedEmailCache.Stats.MinSuspendedDateUtc = DateTime.MaxValue;

                            // Each row must hold SuspendedDateCtc, SuspendedDateUtc and DueDateCtc
                            // as DateTime values; a DBNull or another type makes the cast throw,
                            // and the load then returns false.
                            for (int i = 0; i < _suspendedEmailCache.Stats.TotalSuspendedEmail; i++)
                            {
                                DataRow item = _suspendedEmailCache.Data.Rows[i];

                                DateTime suspendedDateCtc = (DateTime)item["SuspendedDateCtc"];
                                DateTime suspendedDateUtc = (DateTime)item["SuspendedDateUtc"];

                                // Keeps the earliest suspension time in UTC seen so far.
                                if (_suspendedEmailCache.Stats.MinSuspendedDateUtc > suspendedDateUtc)
                                    _suspendedEmailCache.Stats.MinSuspendedDateUtc = suspendedDateUtc;

                                // Offset between the CTC and UTC stamps of the suspension. It is
                                // subtracted from the CTC due date before that date is compared
                                // with UTC now. Example: suspended at 10:00 CTC and 08:00 UTC gives
                                // +2 h, so a DueDateCtc of 09:00 is tested as 07:00.
                                emailsProcessingTime = suspendedDateCtc.Subtract(suspendedDateUtc);

                                // The row is past due when its adjusted due time is before now,
                                // due when it falls later on today's UTC date, and counted in
                                // neither when it is later than that. Example: now is 14:00 UTC;
                                // an adjusted due time of 13:00 the same day is past due, 16:00 is
                                // due, and 09:00 the next day is neither.
                                DateTime dueDateCtc = ((DateTime)item["DueDateCtc"]).Subtract(emailsProcessingTime);
                                if (dueDateCtc < now)
                                    _suspendedEmailCache.Stats.TotalSuspendedEmailPastDue++;
                                else if (dueDateCtc.Date == today)
                                    _suspendedEmailCache.Stats.TotalSuspendedEmailDue++;

                                // This emails are really relevant for the agent since they have to take care about
                                if (!_suspendedEmailCache.Stats.RestartedEmailsIndicator &&
                                    item["HdrSubject"].ToString().StartsWith("**RESTARTED**", 
                                    StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // Once the flag is set, the first operand of the test
                                    // short-circuits, so later subjects are not checked.
                                    _suspendedEmailCache.Stats.RestartedEmailsIndicator = true;
                                }
                            }
                        }
                    }

                    // Reached both after a reload and when the cached table was still fresh.
                    return true;
                }
            }
            catch
            {
                // Any exception, whether from the web service or from a row cast, is swallowed
                // here; the caller learns of it only through false.
                return false;
            }
        }

        /// <summary>
        /// Returns a copy of the current counts, or null if the cache lock cannot be taken within
        /// 500 ms, for example while a reload or a list rebuild holds it.
        /// </summary>
        public static SuspendedEmailsStatistics GetSuspendedEmailStatistics()
        {
            if (Monitor.TryEnter(_suspendedEmailCache, 500))
            {
                try
                {
                    return (SuspendedEmailsStatistics)_suspendedEmailCache.Stats.Clone();
                }
                finally
                {
                    // Released in finally, so the lock is freed even if Clone throws.
                    Monitor.Exit(_suspendedEmailCache);
                }
            }
            else
                return null;
        }

        /// <summary>
        /// The email picked by the agent, to be read after the dialog closes with OK; it can be
        /// null when the result is Cancel.
        /// </summary>
        public SelectedEmailInfo SelectedEmail
        {
            get
            {
                return _selectedEmail;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Replaces the creation widths with the saved setting, a '\r'-separated string written by
        /// saveColumnsSettings. Parts 0 to 15 follow the order in which the columns are created.
        /// With more than 18 parts, part 16 is the SuspendedReasonId width and parts 17 and 18 are
        /// the form width and height. With exactly 18 parts, parts 16 and 17 are the form size and
        /// the reason column keeps its creation width.
        /// </summary>
        private void loadColumnsSettings()
        {
            try
            {
                string strColSettings = Globals.SettingsManager.SuspendedEmailsColumnsSize;
                // With no saved setting, as on first use, the columns get default widths and the
                // form keeps its designed size.
                if (string.IsNullOrEmpty(strColSettings))
                    setDefaultColumnsSettings();
                else
                {
                    const char Separator = '\r';
                    string[] cols = strColSettings.Split(Separator);

                    lvSuspendedEmails.Columns["ReceivedDateCtc"].Width = int.Parse(cols[0]);
                    lvSuspendedEmails.Columns["SuspendedDateCtc"].Width = int.Parse(cols[1]);
                    lvSuspendedEmails.Columns["DueDate"].Width = int.Parse(cols[2]);
                    lvSuspendedEmails.Columns["HdrSubject"].Width = int.Parse(cols[3]);
                    lvSuspendedEmails.Columns["HdrFrom"].Width = int.Parse(cols[4]);
                    lvSuspendedEmails.Columns["HdrTo"].Width = int.Parse(cols[5]);
                    lvSuspendedEmails.Columns["HdrCc"].Width = int.Parse(cols[6]);
                    lvSuspendedEmails.Columns["CSenderType"].Width = int.Parse(cols[7]);
                    lvSuspendedEmails.Columns["CSenderTypeRef1"].Width = int.Parse(cols[8]);
                    lvSuspendedEmails.Columns["CSenderTypeRef2"].Width = int.Parse(cols[9]);
                    lvSuspendedEmails.Columns["CSenderTypeRef3"].Width = int.Parse(cols[10]);
                    lvSuspendedEmails.Columns["CMainSubject"].Width = int.Parse(cols[11]);
                    lvSuspendedEmails.Columns["CSubsubject"].Width = int.Parse(cols[12]);
                    lvSuspendedEmails.Columns["CSubsubjectDetails"].Width = int.Parse(cols[13]);
                    lvSuspendedEmails.Columns["CResolution"].Width = int.Parse(cols[14]);
                    lvSuspendedEmails.Columns["CNotes"].Width = int.Parse(cols[15]);
                    // Example: a 19-part string ending "…\r200\r150\r600\r350" gives the notes
                    // column 200, the reason column 150 and a form of 600 by 350.
                    if (cols.Length > 18)
                    {
                        lvSuspendedEmails.Columns["SuspendedReasonId"].Width = int.Parse(cols[16]);
                        this.Width = int.Parse(cols[17]);
                        this.Height = int.Parse(cols[18]);
                    }
                    else
                    {
                        this.Width = int.Parse(cols[16]);
                        this.Height = int.Parse(cols[17]);
                    }
                }
            }
            catch (Exception ex)
            {
                // A non-numeric part or too few parts throws out of the parsing and the widths
                // fall back to defaults; setDefaultColumnsSettings does not touch the form size.
                setDefaultColumnsSettings();
                Logging.LogEvent(
                    string.Format("{0} Error loading column settings", Globals.AgentWebServiceStub.GetCurrentSessionId()),
                    ex);
            }
        }

        /// <summary>
        /// Sets all 17 columns by name. The due-date column gets 100 here, although it is created
        /// 20 narrower.
        /// </summary>
        private void setDefaultColumnsSettings()
        {
            lvSuspendedEmails.Columns["ReceivedDateCtc"].Width = DefaultDateReceivedColWidth;
            lvSuspendedEmails.Columns["DueDate"].Width = DefaultDueDateColWidth;
            lvSuspendedEmails.Columns["SuspendedDateCtc"].Width = DefaultDateSuspendedColWidth;
            lvSuspendedEmails.Columns["HdrSubject"].Width = DefaultSubjectColWidth;
            lvSuspendedEmails.Columns["HdrFrom"].Width = DefaultFromColWidth;
            lvSuspendedEmails.Columns["HdrTo"].Width = DefaultToColWidth;
            lvSuspendedEmails.Columns["HdrCc"].Width = DefaultCcColWidth;
            lvSuspendedEmails.Columns["CSenderType"].Width = DefaultSenderTypeColWidth;
            lvSuspendedEmails.Columns["CSenderTypeRef1"].Width = DefaultSenderTypeRef1ColWidth;
            lvSuspendedEmails.Columns["CSenderTypeRef2"].Width = DefaultSenderTypeRef2ColWidth;
            lvSuspendedEmails.Columns["CSenderTypeRef3"].Width = DefaultSenderTypeRef3ColWidth;
            lvSuspendedEmails.Columns["CMainSubject"].Width = DefaultMainSubjectColWidth;
            lvSuspendedEmails.Columns["CSubsubject"].Width = DefaultSubSubjectColWidth;
            lvSuspendedEmails.Columns["CSubsubjectDetails"].Width = DefaultSubSubjectDetailsColWidth;
            lvSuspendedEmails.Columns["CResolution"].Width = DefaultResolutionColWidth;
            lvSuspendedEmails.Columns["CNotes"].Width = DefaultNotesColWidth;
            lvSuspendedEmails.Columns["SuspendedReasonId"].Width = DefaultSuspendedReasonIdColWidth;
        }

        private void saveColumnsSettings()
        {
            try
            {
                // The named columns exist only when the list was filled with rows; with an empty
                // list, the previously saved string is left unchanged.
                if (lvSuspendedEmails.Items.Count > 0)
                {
                    // Writes 19 parts in the order loadColumnsSettings reads them: 17 column
                    // widths, then form width and height. A hidden column is saved as -1, so it
                    // comes back hidden and its menu item unchecked.
                    Globals.SettingsManager.SuspendedEmailsColumnsSize = string.Format("{0}\r{1}\r{2}\r{3}\r{4}\r{5}\r{6}\r{7}\r{8}\r{9}\r{10}\r{11}\r{12}\r{13}\r{14}\r{15}\r{16}\r{17}\r{18}",
                        lvSuspendedEmails.Columns["ReceivedDateCtc"].Width,
                        lvSuspendedEmails.Columns["SuspendedDateCtc"].Width,
                        lvSuspendedEmails.Columns["DueDate"].Width,
                        lvSuspendedEmails.Columns["HdrSubject"].Width,
                        lvSuspendedEmails.Columns["HdrFrom"].Width,
                        lvSuspendedEmails.Columns["HdrTo"].Width,
                        lvSuspendedEmails.Columns["HdrCc"].Width,
                        lvSuspendedEmails.Columns["CSenderType"].Width,
                        lvSuspendedEmails.Columns["CSenderTypeRef1"].Width,
                        lvSuspendedEmails.Columns["CSenderTypeRef2"].Width,
                        lvSuspendedEmails.Columns["CSenderTypeRef3"].Width,
                        lvSuspendedEmails.Columns["CMainSubject"].Width,
                        lvSuspendedEmails.Columns["CSubsubject"].Width,
                        lvSuspendedEmails.Columns["CSubsubjectDetails"].Width,
                        lvSuspendedEmails.Columns["CResolution"].Width,
                        lvSuspendedEmails.Columns["CNotes"].Width,
                        lvSuspendedEmails.Columns["SuspendedReasonId"].Width,
                        this.Width,
                        this.Height);
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(
                    string.Format("{0} Error saving column settings", Globals.AgentWebServiceStub.GetCurrentSessionId()),
                    ex);
            }
        }

        /// <summary>
        /// Rebuilds the whole list from the cached table. It applies the sort to the table's
        /// DefaultView, recreates the 17 columns, reapplies saved widths, syncs the column menu,
        /// adds one row per email in view order and updates the footer. It runs with the cache lock
        /// held, so a concurrent reload waits until the view is rebuilt.
        /// </summary>
        private void displaySuspendedEmailList()
        {
            try
            {
                lock (_suspendedEmailCache)
                {
                    _updatingView = true;

                    // Apply sort setting to data
                    switch(_sortColumnIndex)
                    {
                        // Case numbers match column positions. Case 2 is the due-date column,
                        // which sorts on DueDateCtc. An index outside 0 to 16 keeps the previous
                        // sort expression.
                        case 0: //sort by date received
                            // Example: index 0 with "DESC" gives the sort expression
                            // "ReceivedDateCtc DESC", latest received first.
                            _suspendedEmailCache.Data.DefaultView.Sort = "ReceivedDateCtc " + _sortDirection;
                            break;
                        case 1: //sort by date suspended
                            _suspendedEmailCache.Data.DefaultView.Sort = "SuspendedDateCtc " + _sortDirection;
                            break;
                        case 2: //sort by due date
                            _suspendedEmailCache.Data.DefaultView.Sort = "DueDateCtc " + _sortDirection;
                            break;
                        case 3: //sort by subject
                            _suspendedEmailCache.Data.DefaultView.Sort = "HdrSubject " + _sortDirection;
                            break;
                        case 4: //sort by from
                            _suspendedEmailCache.Data.DefaultView.Sort = "HdrFrom " + _sortDirection;
                            break;
                        case 5: //sort by to
                            _suspendedEmailCache.Data.DefaultView.Sort = "HdrTo " + _sortDirection;
                            break;
                        case 6: //sort by cc
                            _suspendedEmailCache.Data.DefaultView.Sort = "HdrCc " + _sortDirection;
                            break;
                        case 7: //sort by sender type
                            _suspendedEmailCache.Data.DefaultView.Sort = "CSenderType " + _sortDirection;
                            break;
                        case 8: //sort by sender type ref 1
                            _suspendedEmailCache.Data.DefaultView.Sort = "CSenderTypeRef1 " + _sortDirection;
                            break;
                        case 9: //sort by sender type ref 2
                            _suspendedEmailCache.Data.DefaultView.Sort = "CSenderTypeRef2 " + _sortDirection;
                            break;
                        case 10: //sort by sender type ref 3
                            _suspendedEmailCache.Data.DefaultView.Sort = "CSenderTypeRef3 " + _sortDirection;
                            break;
                        case 11: //sort by main subject
                            _suspendedEmailCache.Data.DefaultView.Sort = "CMainSubject " + _sortDirection;
                            break;
                        case 12: //sort by subsubject
                            _suspendedEmailCache.Data.DefaultView.Sort = "CSubsubject " + _sortDirection;
                            break;
                        case 13: //sort by subsubject detail
                            _suspendedEmailCache.Data.DefaultView.Sort = "CSubsubjectDetails " + _sortDirection;
                            break;
                        case 14: //sort by resolution
                            _suspendedEmailCache.Data.DefaultView.Sort = "CResolution " + _sortDirection;
                            break;
                        case 15: //sort by note
                            _suspendedEmailCache.Data.DefaultView.Sort = "CNotes " + _sortDirection;
                            break;
                        case 16: //sort by suspended reason
                            _suspendedEmailCache.Data.DefaultView.Sort = "SuspendedReasonId " + _sortDirection;
                            break;
                    }

                    // Paired with EndUpdate in the finally below, so drawing resumes and
                    // _updatingView is cleared even when the rebuild throws.
                    lvSuspendedEmails.BeginUpdate();
                    try
                    {
                        // Clear content and header of list control
                        lvSuspendedEmails.Items.Clear();
                        // Columns are dropped as well and are recreated only when there are
                        // emails, so an empty list has no columns.
                        lvSuspendedEmails.Columns.Clear();

                        // Refresh contents of list control
                        if (_suspendedEmailCache.Stats.TotalSuspendedEmail > 0)
                        {
                            #region Add list view columns

                            // Local midnight today, used below to color rows by due date.
                            DateTime dayNow = DateTime.Today;

                            // Reconstruct list of columns
                            lvSuspendedEmails.Columns.Add(
                                createGLColumn("ReceivedDateCtc",
                                Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelDateReceived"), Globals.SpecialLabelChars),
                                DefaultDateReceivedColWidth));
                            lvSuspendedEmails.Columns.Add(
                                createGLColumn("SuspendedDateCtc",
                                Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelDateSuspended"), Globals.SpecialLabelChars),
                                DefaultDateSuspendedColWidth));
                            // Created 20 narrower than its default width; a saved width, if any,
                            // replaces this straight after.
                            lvSuspendedEmails.Columns.Add(
                                createGLColumn("DueDate", Globals.ResourceManager.GetString("Msg382"), DefaultDueDateColWidth - 20));
                            lvSuspendedEmails.Columns.Add(
                                createGLColumn("HdrSubject",
                                Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelHdrSubject"), Globals.SpecialLabelChars),
                                DefaultSubjectColWidth));
                            lvSuspendedEmails.Columns.Add(
                                createGLColumn("HdrFrom",
                                Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelHdrFrom"), Globals.SpecialLabelChars),
                                DefaultFromColWidth));
                            lvSuspendedEmails.Columns.Add(
                                createGLColumn("HdrTo",
                                Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelHdrTo"), Globals.SpecialLabelChars),
                                DefaultToColWidth));
                            lvSuspendedEmails.Columns.Add(
                                createGLColumn("HdrCc",
                                Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelHdrCc"), Globals.SpecialLabelChars),
                                DefaultCcColWidth));
                            lvSuspendedEmails.Columns.Add(
                                createGLColumn("CSenderType",
                                Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelCallerType"), Globals.SpecialLabelChars),
                                DefaultSenderTypeColWidth));
                            lvSuspendedEmails.Columns.Add(
                                createGLColumn("CSenderTypeRef1",
                                Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelCallerTypeRef1"), Globals.SpecialLabelChars),
                                DefaultSenderTypeRef1ColWidth));
                            lvSuspendedEmails.Columns.Add(
                                createGLColumn("CSenderTypeRef2",
                                Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelCallerTypeRef2"), Globals.SpecialLabelChars),
                                DefaultSenderTypeRef2ColWidth));
                            lvSuspendedEmails.Columns.Add(
                                createGLColumn("CSenderTypeRef3",
                                Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelCallerTypeRef3"), Globals.SpecialLabelChars),
                                DefaultSenderTypeRef3ColWidth));
                            lvSuspendedEmails.Columns.Add(
                                createGLColumn("CMainSubject",
                                Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelMainSubject"), Globals.SpecialLabelChars),
                                DefaultMainSubjectColWidth));
                            lvSuspendedEmails.Columns.Add(
                                createGLColumn("CSubsubject",
                                Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelSubsubject"), Globals.SpecialLabelChars),
                                DefaultSubSubjectColWidth));
                            lvSuspendedEmails.Columns.Add(
                                createGLColumn("CSubsubjectDetails",
                                Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelSubsubjectDetail"), Globals.SpecialLabelChars),
                                DefaultSubSubjectDetailsColWidth));
                            lvSuspendedEmails.Columns.Add(
                                createGLColumn("CResolution",
                                Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelFCR"), Globals.SpecialLabelChars),
                                DefaultResolutionColWidth));
                            lvSuspendedEmails.Columns.Add(
                                createGLColumn("CNotes",
                                Globals.RemoveCharacters(Globals.ResourceManager.GetString("LabelNotes"), Globals.SpecialLabelChars),
                                DefaultNotesColWidth));
                            // Last column, index 16; its header uses the resource text without
                            // stripping the special characters.
                            lvSuspendedEmails.Columns.Add(
                                createGLColumn("SuspendedReasonId", Globals.ResourceManager.GetString("Msg432"), DefaultSuspendedReasonIdColWidth));

                            // Restore column settings
                            loadColumnsSettings();

                            // Check columns to show or hide
                            tsFrom.Checked = lvSuspendedEmails.Columns["HdrFrom"].Width >= 0;
                            // A hidden column has width -1, so each menu item is checked exactly
                            // when its column is visible. These assignments raise the check
                            // events, which applyColumnSelection ignores because _updatingView is
                            // set.
                            tsTo.Checked = lvSuspendedEmails.Columns["HdrTo"].Width >= 0;
                            tsCc.Checked = lvSuspendedEmails.Columns["HdrCc"].Width >= 0;
                            tsSenderType.Checked = lvSuspendedEmails.Columns["CSenderType"].Width >= 0;
                            tsSenderTypeRef1.Checked = lvSuspendedEmails.Columns["CSenderTypeRef1"].Width >= 0;
                            tsSenderTypeRef2.Checked = lvSuspendedEmails.Columns["CSenderTypeRef2"].Width >= 0;
                            tsSenderTypeRef3.Checked = lvSuspendedEmails.Columns["CSenderTypeRef3"].Width >= 0;
                            tsMainSubject.Checked = lvSuspendedEmails.Columns["CMainSubject"].Width >= 0;
                            tsSubSubject.Checked = lvSuspendedEmails.Columns["CSubsubject"].Width >= 0;
                            tsSubsubjectDetails.Checked = lvSuspendedEmails.Columns["CSubsubjectDetails"].Width >= 0;
                            tsResolution.Checked = lvSuspendedEmails.Columns["CResolution"].Width >= 0;
                            tsNotes.Checked = lvSuspendedEmails.Columns["CNotes"].Width >= 0;
                            tsSuspendedBy.Checked = lvSuspendedEmails.Columns["SuspendedReasonId"].Width >= 0;
                            #endregion

                            #region Populate list of suspended emails

                            // Reads DefaultView rather than Rows, so rows are added in sorted
                            // order; the bound is the row count stored at load time.
                            for (int i = 0; i < _suspendedEmailCache.Stats.TotalSuspendedEmail; i++)
                            {
                                DataRowView item = _suspendedEmailCache.Data.DefaultView[i];

                                // The due date is shown and colored as stored, without the UTC
                                // adjustment used for the statistics.
                                DateTime dueDate = (DateTime)item["DueDateCtc"];
                                string mailId = item["MailId"].ToString();
                                // The first cell shows the received date in the UI culture's full
                                // date-time pattern; the Tag carries the MailId and due date for
                                // SelectedEmail.
                                GLItem li = new GLItem(lvSuspendedEmails)
                                {
                                    Text = ((DateTime)item["ReceivedDateCtc"]).ToString(System.Threading.Thread.CurrentThread.CurrentUICulture.DateTimeFormat.FullDateTimePattern, System.Threading.Thread.CurrentThread.CurrentUICulture),
                                    Tag = new SelectedEmailInfo { MailId = mailId, DueDate = dueDate }
                                };

                                lvSuspendedEmails.Items.Add(li);

                                // Re-selects the email chosen before a re-sort, matching MailId
                                // while ignoring case.
                                if (_selectedEmail != null &&
                                    string.Compare(_selectedEmail.MailId, mailId, true) == 0)
                                {
                                    li.Selected = true;
                                }

                                // Add sub-item for each column
                                li.SubItems.Add(createGLSubItem(((DateTime)item["SuspendedDateCtc"]).ToString(System.Threading.Thread.CurrentThread.CurrentUICulture.DateTimeFormat.FullDateTimePattern, System.Threading.Thread.CurrentThread.CurrentUICulture)));
                                // Only the date part of the due date is shown, in the culture's
                                // short date pattern.
                                li.SubItems.Add(createGLSubItem(dueDate.ToString(System.Threading.Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern, System.Threading.Thread.CurrentThread.CurrentUICulture)));
                                li.SubItems.Add(createGLSubItem(item["HdrSubject"].ToString()));
                                li.SubItems.Add(createGLSubItem(item["HdrFrom"].ToString()));
                                li.SubItems.Add(createGLSubItem(item["HdrTo"].ToString()));
                                li.SubItems.Add(createGLSubItem(item["HdrCc"].ToString()));
                                li.SubItems.Add(createGLSubItem(item["CSenderType"].ToString()));
                                li.SubItems.Add(createGLSubItem(item["CSenderTypeRef1"].ToString()));
                                li.SubItems.Add(createGLSubItem(item["CSenderTypeRef2"].ToString()));
                                li.SubItems.Add(createGLSubItem(item["CSenderTypeRef3"].ToString()));
                                li.SubItems.Add(createGLSubItem(item["CMainSubject"].ToString()));
                                li.SubItems.Add(createGLSubItem(item["CSubsubject"].ToString()));
                                li.SubItems.Add(createGLSubItem(item["CSubsubjectDetails"].ToString()));
                                li.SubItems.Add(createGLSubItem(item["CResolution"].ToString()));
                                li.SubItems.Add(createGLSubItem(item["CNotes"].ToString()));
                                // The reason column must hold a byte; 0 and 1 map to their own
                                // texts and any other value to a third text.
                                switch((byte)item["SuspendedReasonId"])
                                {
                                    case 0:
                                        li.SubItems.Add(createGLSubItem(Globals.ResourceManager.GetString("Msg433")));
                                        break;
                                    case 1:
                                        li.SubItems.Add(createGLSubItem(Globals.ResourceManager.GetString("Msg434")));
                                        break;
                                    default:
                                        li.SubItems.Add(createGLSubItem(Globals.ResourceManager.GetString("Msg339")));
                                        break;
                                }

                                // Set list item color
                                if (dueDate < dayNow) //due date is earlier than today
                                {
                                    // A due time before today's local midnight takes the
                                    // poor-queue color, a value equal to midnight takes the
                                    // attention color, and anything later the idle color. Example:
                                    // with today at 00:00, a due date of yesterday 18:00 is
                                    // colored poor and one of tomorrow 00:00 idle.
                                    li.ForeColor = Globals.SettingsManager.PoorQueueColor;
                                }
                                else if (dueDate == dayNow) //due date is today
                                {
                                    li.ForeColor = Globals.SettingsManager.AttentionQueueColor;
                                }
                                else //due date is later than today
                                {
                                    li.ForeColor = Globals.SettingsManager.IdleQueueColor;
                                }
                            }
                            #endregion

                            #region Update the info on footer panel

                            // Msg207 takes three arguments, the total, past-due and due counts;
                            // Msg208 takes only the total.
                            if (_suspendedEmailCache.Stats.TotalSuspendedEmailPastDue != 0 ||
                                _suspendedEmailCache.Stats.TotalSuspendedEmailDue != 0)
                            {
                                lblFooter.Text = string.Format(
                                    Globals.ResourceManager.GetString("Msg207"),
                                    _suspendedEmailCache.Stats.TotalSuspendedEmail,
                                    _suspendedEmailCache.Stats.TotalSuspendedEmailPastDue,
                                    _suspendedEmailCache.Stats.TotalSuspendedEmailDue);
                            }
                            else
                            {
                                lblFooter.Text = string.Format(
                                    Globals.ResourceManager.GetString("Msg208"),
                                    _suspendedEmailCache.Stats.TotalSuspendedEmail);
                            }
                            #endregion
                        }
                        else
                        {
                            // No emails: the footer reports the total through Msg208, here zero.
                            lblFooter.Text = string.Format(Globals.ResourceManager.GetString("Msg208"), _suspendedEmailCache.Stats.TotalSuspendedEmail);
                        }
                    }
                    finally
                    {
                        lvSuspendedEmails.EndUpdate();
                        _updatingView = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception in the rebuild, such as an unexpected column type, is logged, and
                // the form keeps whatever was built before it.
                Logging.LogEvent(
                    string.Format("{0} Error displaying suspended emails", Globals.AgentWebServiceStub.GetCurrentSessionId()),
                    ex);
            }
            finally
            {
                // Select first item in the list, so that user can right away use the resume button
                if (lvSuspendedEmails.Items.Count > 0)
                {
                    // Runs even after a failure: Resume is enabled only when at least one row
                    // exists, with the first row selected.
                    lvSuspendedEmails.Items[0].Selected = true;
                    btnResume.Enabled = true;
                }
                else
                    btnResume.Enabled = false;
            }
        }

        /// <summary>
        /// Builds a plain left-aligned text column. Name is the key that every Columns lookup in
        /// this form relies on. NumericSort is off, and rows arrive already ordered by the DataView
        /// sort.
        /// </summary>
        private GLColumn createGLColumn(string name, string text, int width)
        {
            return new GLColumn
            {
                ActivatedEmbeddedType = GLActivatedEmbeddedTypes.None,
                CheckBoxes = false,
                ImageIndex = -1,
                NumericSort = false,
                TextAlignment = System.Drawing.ContentAlignment.MiddleLeft,
                Name = name,
                Text = text,
                Width = width
            };
        }

        private GLSubItem createGLSubItem(string text)
        {
            return new GLSubItem
            {
                Text = text,
                ForceText = true,
            };
        }

        /// <summary>
        /// Takes the first selected row's Tag as the chosen email and sets the dialog result: OK
        /// when an email is known, Cancel otherwise. With nothing selected, the value last set by
        /// the selection handler is used.
        /// </summary>
        private void resumeSelectedEmail()
        {
            try
            {
                if (lvSuspendedEmails.SelectedItems.Count > 0)
                {
                    _selectedEmail = ((GLItem)lvSuspendedEmails.SelectedItems[0]).Tag as SelectedEmailInfo;
                }
            }
            catch (Exception ex)
            {
                // A failed read clears the choice, so the result becomes Cancel.
                _selectedEmail = null;
                Logging.LogEvent(
                    string.Format("{0} Error selecting suspended email", Globals.AgentWebServiceStub.GetCurrentSessionId()),
                    ex);
            }
            finally
            {
                // If the form is shown modally, setting DialogResult closes it in either case.
                DialogResult = _selectedEmail != null ? DialogResult.OK : DialogResult.Cancel;
            }
        }

        /// <summary>
        /// A click on the current sort column flips between ASC and DESC, compared ignoring case; a
        /// click on another column starts at ASC. Example: clicking column 3 twice sorts it
        /// ascending and then descending, and clicking column 5 next sorts that column ascending.
        /// The list is then rebuilt from the cache.
        /// </summary>
        private void selectColumn(int colIndex)
        {
            try
            {
                if (_sortColumnIndex != colIndex)
                    _sortDirection = "ASC";
                else
                    _sortDirection =
                        (string.Compare(_sortDirection, "ASC", true) == 0) ? "DESC" : "ASC";
                _sortColumnIndex = colIndex;
                displaySuspendedEmailList();
            }
            catch (Exception ex)
            {
                Logging.LogEvent(
                    string.Format("{0} Error sorting view on column {1}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), colIndex),
                    ex);
            }
        }

        /// <summary>
        /// Shows or hides the column tied to the clicked menu item: checked gives the default width
        /// and unchecked gives -1, which the display and the saved setting treat as hidden. The
        /// sender is matched by reference against each menu item, and any other sender does
        /// nothing.
        /// </summary>
        private void applyColumnSelection(object selectedColumn)
        {
            try
            {
                // Skipped during a rebuild, while Checked is being set from the loaded widths.
                if (_updatingView == false)
                {
                    if (selectedColumn == tsFrom)
                        lvSuspendedEmails.Columns["HdrFrom"].Width
                            = tsFrom.Checked ? DefaultFromColWidth : -1;
                    else if (selectedColumn == tsTo)
                        lvSuspendedEmails.Columns["HdrTo"].Width
                            = tsTo.Checked ? DefaultToColWidth : - 1;
                    else if (selectedColumn == tsCc)
                        lvSuspendedEmails.Columns["HdrCc"].Width
                            = tsCc.Checked ? DefaultCcColWidth : - 1;
                    else if (selectedColumn == tsSenderType)
                        lvSuspendedEmails.Columns["CSenderType"].Width
                            = tsSenderType.Checked ? DefaultSenderTypeColWidth : - 1;
                    else if (selectedColumn == tsSenderTypeRef1)
                        lvSuspendedEmails.Columns["CSenderTypeRef1"].Width
                            = tsSenderTypeRef1.Checked ? DefaultSenderTypeRef1ColWidth : - 1;
                    else if (selectedColumn == tsSenderTypeRef2)
                        lvSuspendedEmails.Columns["CSenderTypeRef2"].Width
                            = tsSenderTypeRef2.Checked ? DefaultSenderTypeRef2ColWidth : - 1;
                    else if (selectedColumn == tsSenderTypeRef3)
                        lvSuspendedEmails.Columns["CSenderTypeRef3"].Width
                            = tsSenderTypeRef3.Checked ? DefaultSenderTypeRef3ColWidth : - 1;
                    else if (selectedColumn == tsMainSubject)
                        lvSuspendedEmails.Columns["CMainSubject"].Width
                            = tsMainSubject.Checked ? DefaultMainSubjectColWidth : - 1;
                    else if (selectedColumn == tsSubSubject)
                        lvSuspendedEmails.Columns["CSubsubject"].Width
                            = tsSubSubject.Checked ? DefaultSubSubjectColWidth : - 1;
                    else if (selectedColumn == tsSubsubjectDetails)
                        lvSuspendedEmails.Columns["CSubsubjectDetails"].Width
                            = tsSubsubjectDetails.Checked ? DefaultSubSubjectDetailsColWidth : - 1;
                    else if (selectedColumn == tsResolution)
                        lvSuspendedEmails.Columns["CResolution"].Width
                            = tsResolution.Checked ? DefaultResolutionColWidth : - 1;
                    else if (selectedColumn == tsNotes)
                        lvSuspendedEmails.Columns["CNotes"].Width
                            = tsNotes.Checked ? DefaultNotesColWidth : - 1;
                    else if (selectedColumn == tsSuspendedBy)
                        lvSuspendedEmails.Columns["SuspendedReasonId"].Width
                            = tsSuspendedBy.Checked ? DefaultSuspendedReasonIdColWidth : - 1;
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(
                    string.Format("{0} Error applying changes after column selection",
                    Globals.AgentWebServiceStub.GetCurrentSessionId()),
                    ex);
            }
        }

        #endregion

        #region Event Handlers

        private void btnResume_Click(object sender, EventArgs e)
        {
            // Resume reads the current selection and sets the dialog result.
            resumeSelectedEmail();
        }

        private void lvSuspendedEmails_ColumnClickedEvent(object source, ClickEventArgs e)
        {
            // The clicked header index doubles as the sort index, which works because columns are
            // created in the same order as the sort cases.
            selectColumn(e.ColumnIndex);
        }

        private void lvSuspendedEmails_SelectedIndexChanged(object source, ClickEventArgs e)
        {
            try
            {
                // Any failure, such as an index outside the items, clears the choice rather than
                // leaving a stale one.
                _selectedEmail = lvSuspendedEmails.Items[e.ItemIndex].Tag as SelectedEmailInfo;
            }
            catch
            {
                _selectedEmail = null;
            }
        }

        private void onColumnCheckedChanged(object sender, EventArgs e)
        {
            // The CheckedChanged event of one menu item and the CheckStateChanged events of the
            // others all route here.
            applyColumnSelection(sender);
        }

        private void btnSelectColumns_Click(object sender, EventArgs e)
        {
            // Opens the column menu at the mouse pointer rather than under the button.
            contextMenuStrip1.Show(Cursor.Position);
        }

        private void lvSuspendedEmails_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicks on the header row, which is HeaderHeight pixels tall, are ignored, so
            // they never resume an email.
            if (e.Y > lvSuspendedEmails.HeaderHeight)
                resumeSelectedEmail();
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal; the base class handles
            // the rest.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnResume = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.btnClose = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.lvSuspendedEmails = new Elsavel.Client.Common.Controls.ListViewEx();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsFrom = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCc = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSenderType = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSenderTypeRef1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSenderTypeRef2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSenderTypeRef3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMainSubject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSubSubject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSubsubjectDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.tsResolution = new System.Windows.Forms.ToolStripMenuItem();
            this.tsNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSuspendedBy = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bevel1 = new Elsavel.Client.Common.UserControls.IM.Bevel();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.lblFooter = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.bevel2 = new Elsavel.Client.Common.UserControls.IM.Bevel();
            this.btnSelectColumns = new Elsavel.Client.Common.UserControls.IM.ImButton();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnResume
            // 
            this.btnResume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResume.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.btnResume.CapitalizeText = true;
            this.btnResume.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnResume.FlatAppearance.BorderSize = 0;
            this.btnResume.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(110)))), ((int)(((byte)(168)))));
            this.btnResume.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(133)))), ((int)(((byte)(199)))));
            this.btnResume.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnResume.ForeColor = System.Drawing.Color.White;
            this.btnResume.HoverImage = null;
            this.btnResume.IsPrimary = true;
            this.btnResume.Location = new System.Drawing.Point(240, 12);
            this.btnResume.Name = "btnResume";
            this.btnResume.PressedImage = null;
            this.btnResume.RegularImage = null;
            this.btnResume.Size = new System.Drawing.Size(75, 23);
            this.btnResume.TabIndex = 3;
            this.btnResume.Text = "RESUME";
            this.btnResume.UseVisualStyleBackColor = false;
            this.btnResume.Click += new System.EventHandler(this.btnResume_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.CapitalizeText = true;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.btnClose.HoverImage = null;
            this.btnClose.IsRegular = true;
            this.btnClose.Location = new System.Drawing.Point(467, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.PressedImage = null;
            this.btnClose.RegularImage = null;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "CLOSE";
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // lvSuspendedEmails
            // 
            this.lvSuspendedEmails.AllowColumnResize = true;
            this.lvSuspendedEmails.AllowMultiselect = false;
            this.lvSuspendedEmails.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.lvSuspendedEmails.AlternatingColors = false;
            this.lvSuspendedEmails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvSuspendedEmails.AutoHeight = true;
            this.lvSuspendedEmails.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lvSuspendedEmails.BackgroundStretchToFit = true;
            this.lvSuspendedEmails.ContextMenuStrip = this.contextMenuStrip1;
            this.lvSuspendedEmails.ControlStyle = Elsavel.Client.Common.Controls.GLControlStyles.Lista;
            this.lvSuspendedEmails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
            this.lvSuspendedEmails.FullRowSelect = true;
            this.lvSuspendedEmails.GridColor = System.Drawing.Color.LightGray;
            this.lvSuspendedEmails.GridLines = Elsavel.Client.Common.Controls.GLGridLines.Horizontal;
            this.lvSuspendedEmails.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.lvSuspendedEmails.GridTypes = Elsavel.Client.Common.Controls.GLGridTypes.Both;
            this.lvSuspendedEmails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.lvSuspendedEmails.HeaderHeight = 22;
            this.lvSuspendedEmails.HeaderVisible = true;
            this.lvSuspendedEmails.HeaderWordWrap = false;
            this.lvSuspendedEmails.HotColumnTracking = true;
            this.lvSuspendedEmails.HotItemTracking = true;
            this.lvSuspendedEmails.HotTrackingColor = System.Drawing.Color.LightGray;
            this.lvSuspendedEmails.HoverEvents = false;
            this.lvSuspendedEmails.HoverTime = 1;
            this.lvSuspendedEmails.ImageList = null;
            this.lvSuspendedEmails.ItemHeight = 18;
            this.lvSuspendedEmails.ItemWordWrap = false;
            this.lvSuspendedEmails.Location = new System.Drawing.Point(0, 0);
            this.lvSuspendedEmails.Name = "lvSuspendedEmails";
            this.lvSuspendedEmails.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.lvSuspendedEmails.Selectable = true;
            this.lvSuspendedEmails.SelectedTextColor = System.Drawing.Color.White;
            this.lvSuspendedEmails.SelectionColor = System.Drawing.Color.DarkBlue;
            this.lvSuspendedEmails.ShowBorder = false;
            this.lvSuspendedEmails.ShowFocusRect = false;
            this.lvSuspendedEmails.Size = new System.Drawing.Size(551, 229);
            this.lvSuspendedEmails.SortType = Elsavel.Client.Common.Controls.SortTypes.ConstantlySorted;
            this.lvSuspendedEmails.TabIndex = 1;
            this.lvSuspendedEmails.SelectedIndexChanged += new Elsavel.Client.Common.Controls.ListViewEx.ClickedEventHandler(this.lvSuspendedEmails_SelectedIndexChanged);
            this.lvSuspendedEmails.ColumnClickedEvent += new Elsavel.Client.Common.Controls.ListViewEx.ClickedEventHandler(this.lvSuspendedEmails_ColumnClickedEvent);
            this.lvSuspendedEmails.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvSuspendedEmails_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsFrom,
            this.tsTo,
            this.tsCc,
            this.tsSenderType,
            this.tsSenderTypeRef1,
            this.tsSenderTypeRef2,
            this.tsSenderTypeRef3,
            this.tsMainSubject,
            this.tsSubSubject,
            this.tsSubsubjectDetails,
            this.tsResolution,
            this.tsNotes,
            this.tsSuspendedBy});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(176, 290);
            // 
            // tsFrom
            // 
            this.tsFrom.CheckOnClick = true;
            this.tsFrom.Name = "tsFrom";
            this.tsFrom.Size = new System.Drawing.Size(175, 22);
            this.tsFrom.Text = "From";
            this.tsFrom.CheckedChanged += new System.EventHandler(this.onColumnCheckedChanged);
            // 
            // tsTo
            // 
            this.tsTo.CheckOnClick = true;
            this.tsTo.Name = "tsTo";
            this.tsTo.Size = new System.Drawing.Size(175, 22);
            this.tsTo.Text = "To";
            this.tsTo.CheckStateChanged += new System.EventHandler(this.onColumnCheckedChanged);
            // 
            // tsCc
            // 
            this.tsCc.CheckOnClick = true;
            this.tsCc.Name = "tsCc";
            this.tsCc.Size = new System.Drawing.Size(175, 22);
            this.tsCc.Text = "Cc";
            this.tsCc.CheckStateChanged += new System.EventHandler(this.onColumnCheckedChanged);
            // 
            // tsSenderType
            // 
            this.tsSenderType.CheckOnClick = true;
            this.tsSenderType.Name = "tsSenderType";
            this.tsSenderType.Size = new System.Drawing.Size(175, 22);
            this.tsSenderType.Text = "Sender Type";
            this.tsSenderType.CheckStateChanged += new System.EventHandler(this.onColumnCheckedChanged);
            // 
            // tsSenderTypeRef1
            // 
            this.tsSenderTypeRef1.CheckOnClick = true;
            this.tsSenderTypeRef1.Name = "tsSenderTypeRef1";
            this.tsSenderTypeRef1.Size = new System.Drawing.Size(175, 22);
            this.tsSenderTypeRef1.Text = "Claim";
            this.tsSenderTypeRef1.CheckStateChanged += new System.EventHandler(this.onColumnCheckedChanged);
            // 
            // tsSenderTypeRef2
            // 
            this.tsSenderTypeRef2.CheckOnClick = true;
            this.tsSenderTypeRef2.Name = "tsSenderTypeRef2";
            this.tsSenderTypeRef2.Size = new System.Drawing.Size(175, 22);
            this.tsSenderTypeRef2.Text = "Account";
            this.tsSenderTypeRef2.CheckStateChanged += new System.EventHandler(this.onColumnCheckedChanged);
            // 
            // tsSenderTypeRef3
            // 
            this.tsSenderTypeRef3.CheckOnClick = true;
            this.tsSenderTypeRef3.Name = "tsSenderTypeRef3";
            this.tsSenderTypeRef3.Size = new System.Drawing.Size(175, 22);
            this.tsSenderTypeRef3.Text = "Provider";
            this.tsSenderTypeRef3.CheckStateChanged += new System.EventHandler(this.onColumnCheckedChanged);
            // 
            // tsMainSubject
            // 
            this.tsMainSubject.CheckOnClick = true;
            this.tsMainSubject.Name = "tsMainSubject";
            this.tsMainSubject.Size = new System.Drawing.Size(175, 22);
            this.tsMainSubject.Text = "Main Subject";
            this.tsMainSubject.CheckStateChanged += new System.EventHandler(this.onColumnCheckedChanged);
            // 
            // tsSubSubject
            // 
            this.tsSubSubject.CheckOnClick = true;
            this.tsSubSubject.Name = "tsSubSubject";
            this.tsSubSubject.Size = new System.Drawing.Size(175, 22);
            this.tsSubSubject.Text = "Sub-subject";
            this.tsSubSubject.CheckStateChanged += new System.EventHandler(this.onColumnCheckedChanged);
            // 
            // tsSubsubjectDetails
            // 
            this.tsSubsubjectDetails.CheckOnClick = true;
            this.tsSubsubjectDetails.Name = "tsSubsubjectDetails";
            this.tsSubsubjectDetails.Size = new System.Drawing.Size(175, 22);
            this.tsSubsubjectDetails.Text = "Sub-subject Details";
            this.tsSubsubjectDetails.CheckStateChanged += new System.EventHandler(this.onColumnCheckedChanged);
            // 
            // tsResolution
            // 
            this.tsResolution.CheckOnClick = true;
            this.tsResolution.Name = "tsResolution";
            this.tsResolution.Size = new System.Drawing.Size(175, 22);
            this.tsResolution.Text = "Resolution";
            this.tsResolution.CheckStateChanged += new System.EventHandler(this.onColumnCheckedChanged);
            // 
            // tsNotes
            // 
            this.tsNotes.CheckOnClick = true;
            this.tsNotes.Name = "tsNotes";
            this.tsNotes.Size = new System.Drawing.Size(175, 22);
            this.tsNotes.Text = "Notes";
            this.tsNotes.CheckStateChanged += new System.EventHandler(this.onColumnCheckedChanged);
            // 
            // tsSuspendedBy
            // 
            this.tsSuspendedBy.CheckOnClick = true;
            this.tsSuspendedBy.Name = "tsSuspendedBy";
            this.tsSuspendedBy.Size = new System.Drawing.Size(175, 22);
            this.tsSuspendedBy.Text = "Suspended by";
            this.tsSuspendedBy.CheckStateChanged += new System.EventHandler(this.onColumnCheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.bevel1);
            this.panel1.Controls.Add(this.pnlInfo);
            this.panel1.Controls.Add(this.lvSuspendedEmails);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(551, 257);
            this.panel1.TabIndex = 3;
            // 
            // bevel1
            // 
            this.bevel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bevel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bevel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bevel1.Location = new System.Drawing.Point(0, 228);
            this.bevel1.Name = "bevel1";
            this.bevel1.Size = new System.Drawing.Size(551, 1);
            this.bevel1.TabIndex = 3;
            this.bevel1.Text = "bevel1";
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.pnlInfo.Controls.Add(this.lblFooter);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInfo.Location = new System.Drawing.Point(0, 229);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(551, 28);
            this.pnlInfo.TabIndex = 2;
            // 
            // lblFooter
            // 
            this.lblFooter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFooter.AutoSize = true;
            this.lblFooter.BackColor = System.Drawing.Color.Transparent;
            this.lblFooter.Location = new System.Drawing.Point(12, 8);
            this.lblFooter.Name = "lblFooter";
            this.lblFooter.Size = new System.Drawing.Size(0, 13);
            this.lblFooter.TabIndex = 2;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.White;
            this.pnlFooter.Controls.Add(this.bevel2);
            this.pnlFooter.Controls.Add(this.btnSelectColumns);
            this.pnlFooter.Controls.Add(this.btnResume);
            this.pnlFooter.Controls.Add(this.btnClose);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 258);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(551, 47);
            this.pnlFooter.TabIndex = 5;
            // 
            // bevel2
            // 
            this.bevel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bevel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bevel2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bevel2.Location = new System.Drawing.Point(0, 0);
            this.bevel2.Name = "bevel2";
            this.bevel2.Size = new System.Drawing.Size(551, 1);
            this.bevel2.TabIndex = 6;
            this.bevel2.Text = "bevel2";
            // 
            // btnSelectColumns
            // 
            this.btnSelectColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectColumns.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.btnSelectColumns.CapitalizeText = true;
            this.btnSelectColumns.FlatAppearance.BorderSize = 0;
            this.btnSelectColumns.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(110)))), ((int)(((byte)(168)))));
            this.btnSelectColumns.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(133)))), ((int)(((byte)(199)))));
            this.btnSelectColumns.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectColumns.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectColumns.ForeColor = System.Drawing.Color.White;
            this.btnSelectColumns.HoverImage = null;
            this.btnSelectColumns.IsPrimary = true;
            this.btnSelectColumns.Location = new System.Drawing.Point(321, 12);
            this.btnSelectColumns.Name = "btnSelectColumns";
            this.btnSelectColumns.PressedImage = null;
            this.btnSelectColumns.RegularImage = null;
            this.btnSelectColumns.Size = new System.Drawing.Size(140, 23);
            this.btnSelectColumns.TabIndex = 4;
            this.btnSelectColumns.UseVisualStyleBackColor = false;
            this.btnSelectColumns.Click += new System.EventHandler(this.btnSelectColumns_Click);
            // 
            // SuspendedEmailsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(551, 305);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlFooter);
            this.MinimumSize = new System.Drawing.Size(336, 344);
            this.Name = "SuspendedEmailsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Suspended Emails";
            this.Controls.SetChildIndex(this.pnlFooter, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
