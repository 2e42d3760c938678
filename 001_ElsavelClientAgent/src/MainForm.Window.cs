using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Elsavel.Client.Agent.Branding;
using Elsavel.Client.Common.Controls;
using Elsavel.Common;
using MimeKit;

namespace Elsavel.Client.Agent
{
    internal partial class MainForm : LocalizableForm
    {
        /// <summary>
        /// The answer time, in seconds, within which a call counts towards the service level in the
        /// global statistics.
        /// </summary>
        private const int GlobalStatsServiceLevelSecs = 20;

        /// <summary>
        /// The source the server records for tasks the agent creates.
        /// </summary>
        private const byte UserDefinedTaskSourceId = 0;

        #region Window

        /// <summary>
        /// This form may be TopMost, so the dialogs it owns are made TopMost too; otherwise they
        /// could open behind it.
        /// </summary>
        private DialogResult internalShowDialog(Form dialog)
        {
            // Copied from this form each time, so the dialog follows a TopMost setting changed
            // since start-up.
            if (TopMost)
            {
                dialog.TopMost = true;
            }
            // Owned by this form, so the dialog stays above it and blocks it until closed.
            return dialog.ShowDialog(this);
        }

        /// <summary>
        /// Brings the main window up in place of the compact view, from any thread.
        /// </summary>
        public void ActivateInstance()
        {
            if (InvokeRequired)
            {
                // Re-posted to the UI thread; the calling thread returns at once and does not wait
                // for the window.
                BeginInvoke(new MethodInvoker(ActivateInstance));
                return;
            }

            try
            {
                _compactView?.Hide();
                Show();
                // Show does not restore a minimized window, so its state is set back to Normal.
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                }
                Activate();
                // Activate alone may leave the window behind the program that has the foreground,
                // so it is also requested from Windows.
                NativeMethods.SetForegroundWindow(Handle);
            }
            catch (Exception ex)
            {
                // A failure to bring the window up is only logged; the caller carries on.
                Logging.LogWarning(string.Format("{0} Error activating main window. {1}", Globals.AgentWebServiceStub.GetCurrentSessionId(), ex.Message));
            }
        }

        private void DisplayException(Exception ex)
        {
            DisplayException(string.Empty, ex);
        }

        /// <summary>
        /// Shows the error code of a ElsavelException (UnexpectedError for any other exception) with
        /// the exception's text, or the given message when the exception has none.
        /// </summary>
        private void DisplayException(string message, Exception ex)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => DisplayException(message, ex)));
                return;
            }

            // Any exception other than ElsavelException, and a null one, is shown as
            // UnexpectedError.
            ErrorCode errorCode = (ex as ElsavelException)?.ErrorCode ?? ErrorCode.UnexpectedError;
            // The exception's own text wins; the message is only a fallback. With both empty, only
            // the formatted error code line is shown.
            string description = string.IsNullOrEmpty(ex?.Message) ? message : ex.Message;
            MessageBox.Show(this,
                string.Format(Globals.ResourceManager.GetString("FmtOperationCouldNotBeCompleted"), errorCode.ToInt32()) +
                (string.IsNullOrEmpty(description) ? string.Empty : Environment.NewLine + description),
                Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void LogAndDisplayException(string message, Exception ex)
        {
            Logging.LogEvent(string.Format("{0} {1}", Globals.AgentWebServiceStub.GetCurrentSessionId(), message), ex);
            DisplayException(message, ex);
        }

        /// <summary>
        /// The program ends: the tray icon and the compact view go with it.
        /// </summary>
        private void application_ApplicationExit(object sender, EventArgs e)
        {
            // Unsubscribed first so this cleanup runs once, even if the event is raised again.
            Application.ApplicationExit -= application_ApplicationExit;
            try
            {
                if (niMain != null)
                {
                    // Hidden before disposal so the icon leaves the notification area at once.
                    niMain.Visible = false;
                    niMain.Dispose();
                }
                _compactView?.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Brings the local state back to that of a new window after sign-out, so the next sign-in
        /// starts clean.
        /// </summary>
        private void resetState()
        {
            try
            {
                clearCallInProgress();
                destroyCurrentEmailViewer(false);
                safeDisposeObject(ref _controlledTransferConfirmationForm);
                safeDisposeObject(ref _compactView);

                _currentInCallStatus = CallTransferStatus.NotSet;
                _currentAvailability = 0;
                _statusChangeUtc = DateTime.UtcNow;
                _lastInboundCallDispositionInformation = null;
                _lastOutboundCallDispositionInformation = null;
                _isUserDispositioning = false;
                _isTerminatingIdlingSession = false;
                // The next sign-in is handled as a first connection.
                _isInitialConnection = true;
                _receivedQueuesStatusUpdateOnce = false;
                _notifyInteractionId = string.Empty;
                _ittService = null;
                _astTapiServer = null;
                lblUserName.Text = string.Empty;
                enableMyStatus(true);
                // The login window is reset along with this form, so both start over together.
                Globals.LoginWindow.ResetState();
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error resetting main window state", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// Closes the program for an agent idle too long in one activity; OnClosing asks nothing
        /// while _isTerminatingIdlingSession is set. Posted, so the timer tick ends first.
        /// </summary>
        private void terminateIdlingSession()
        {
            Logging.LogWarning(string.Format("{0} Closing idle session after {1} minutes in the same activity",
                Globals.AgentWebServiceStub.GetCurrentSessionId(), Globals.SettingsManager.IdlingActivityMaxMinutes));
            BeginInvoke(new MethodInvoker(() => Close()));
        }

        #endregion

        #region Global statistics

        /// <summary>
        /// At sign-in the statistics list starts hidden and empty; the menu item shows it.
        /// </summary>
        private void configureGlobalStatistics()
        {
            lock (_globalStatsSync)
            {
                _globalStats = null;
            }
            // MinValue marks the figures as never fetched.
            _lastGlobalStatsUpdateUtc = DateTime.MinValue;
            lvGlobalStats.Items.Clear();
            lvGlobalStats.Visible = sptGlobalStats.Visible = mnuGlobalStats.Checked = false;
        }

        /// <summary>
        /// Runs on a pool thread: fetches today's figures and lists them, one row per figure.
        /// </summary>
        private void refreshGlobalStatistics()
        {
            try
            {
                DataTable stats = Globals.AgentWebServiceStub.GetDailyGlobalStatistics(GlobalStatsServiceLevelSecs);
                if (stats == null)
                {
                    // With no table, the list and _globalStats keep their last contents.
                    return;
                }

                // _globalStats is shared with other threads and is only read or written under
                // _globalStatsSync.
                lock (_globalStatsSync)
                {
                    _globalStats = stats;
                }

                // This runs on a pool thread, so the list is filled on the UI thread. The local
                // table is used rather than _globalStats, which a later refresh may replace.
                BeginInvoke(new MethodInvoker(() =>
                {
                    lvGlobalStats.BeginUpdate();
                    try
                    {
                        lvGlobalStats.Items.Clear();
                        if (stats.Rows.Count == 0)
                        {
                            // Returning here still runs the finally block, so EndUpdate is called
                            // and the list is left empty.
                            return;
                        }
                        foreach (DataColumn column in stats.Columns)
                        {
                            // "CallsOffered" is shown as "Calls Offered".
                            GLItem item = new GLItem(lvGlobalStats);
                            // Only boundaries from a lower-case to a capital letter get a space,
                            // so runs of capitals stay together: "AvgACWTime" becomes "Avg
                            // ACWTime".
                            item.SubItems.Add(new GLSubItem() { Text = Regex.Replace(column.ColumnName, "(?<=[a-z])(?=[A-Z])", " "), ForceText = true });
                            // Only the first row is shown; the figures are read as one row with a
                            // column per figure.
                            item.SubItems.Add(new GLSubItem() { Text = stats.Rows[0][column].ToString(), ForceText = true });
                            lvGlobalStats.Items.Add(item);
                        }
                    }
                    finally
                    {
                        lvGlobalStats.EndUpdate();
                    }
                }));
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error refreshing global statistics", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        private void mnuViewGlobalStats_Click(object sender, EventArgs e)
        {
            bool show = !mnuGlobalStats.Checked;
            lvGlobalStats.Visible = sptGlobalStats.Visible = mnuGlobalStats.Checked = show;

            // Fetched at once on showing; the timer refreshes it once a minute from then on.
            if (show)
            {
                // Stamped before the fetch starts, so the timer's minute counts from this fetch.
                _lastGlobalStatsUpdateUtc = DateTime.UtcNow;
                // PreferFairness asks the scheduler to run this fetch roughly in order with other
                // queued work.
                Task.Factory.StartNew(() => refreshGlobalStatistics(), TaskCreationOptions.PreferFairness);
            }
        }

        #endregion

        #region Menus and toolbar

        private void mnuSignOut_Click(object sender, EventArgs e)
        {
            // canClose may ask the agent first; sign-out goes ahead only when it allows closing.
            if (canClose(true))
            {
                signOut(true);
            }
        }

        private void mnuOptions_Click(object sender, EventArgs e)
        {
            try
            {
                using (var optionsForm = new OptionsForm())
                {
                    if (internalShowDialog(optionsForm) != DialogResult.OK)
                    {
                        return;
                    }
                }

                // Reached only after OK; the options form is already disposed, and the settings
                // are read from the settings manager.
                configureAlwaysOnTop();
                if (_compactView != null)
                {
                    _compactView.TopMost = Globals.SettingsManager.AlwaysOnTop;
                    // The setting is stored in tenths, while Opacity runs from 0 to 1: a setting
                    // of 8 gives 0.8.
                    _compactView.Opacity = Globals.SettingsManager.FloatingStatusWindowOpacity / 10f;
                }
                // The activities menu is rebuilt from the local reasons only when local reasons
                // are allowed.
                if (_localBusyReasonsAllowed)
                {
                    setupMyActivitiesMenu(Globals.SettingsManager.LocalBusyReasons);
                }
                // Saved only after the new settings have been applied.
                Globals.SavePersonalSettingsLocally();
            }
            catch (Exception ex)
            {
                LogAndDisplayException("Error changing options", ex);
            }
        }

        /// <summary>
        /// The product, its version and copyright, and the addresses of the legal documents of the
        /// distributor and brand.
        /// </summary>
        private void mnuHelpAbout_Click(object sender, EventArgs e)
        {
            DistributorPlatform distributor = Globals.SettingsManager.DistributorPlatform;
            BrandingPlatform brand = Globals.SettingsManager.BrandingPlatform;

            var text = new StringBuilder()
                .AppendLine(BrandingPlatformData.GetPlatformName(distributor, brand))
                .AppendLine(string.Format(Globals.ResourceManager.GetString("lblVersion"), AppVersioning.VersionControl.RuntimeVersionAsString));

            string owner = BrandingPlatformData.GetCopyrightOwner(distributor, brand);
            if (!string.IsNullOrEmpty(owner))
            {
                text.AppendLine("© " + owner);
            }

            text.AppendLine();
            // Documents without an address for this distributor and brand are left out.
            foreach (BrandedDocumentName document in Enum.GetValues(typeof(BrandedDocumentName)))
            {
                string url = BrandingPlatformData.GetBrandedDocumentUrl(document, distributor, brand);
                if (!string.IsNullOrEmpty(url))
                {
                    // The enum name itself is shown as the label of each address.
                    text.AppendLine(document + ": " + url);
                }
            }

            MessageBox.Show(this, text.ToString(), Globals.ResourceManager.GetString("MenuItemTextAbout") + " " + GetPreferredFormTitle(distributor),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void menuSessionCreateTask_Click(object sender, EventArgs e)
        {
            try
            {
                // The form throws when task creation is disabled or has no destination.
                using (var taskForm = new CreateTaskForm())
                {
                    if (internalShowDialog(taskForm) != DialogResult.OK)
                    {
                        return;
                    }

                    // Null when composing failed; the form has logged why.
                    byte[] mime = taskForm.GetMimeContent();
                    if (mime == null)
                    {
                        return;
                    }

                    // The finally block restores the cursor on every path, including the early
                    // returns and exceptions.
                    Cursor = Cursors.WaitCursor;
                    ErrorCode errorCode = Globals.AgentWebServiceStub.CreateUserDefinedTask(UserDefinedTaskSourceId, taskForm.Channel, taskForm.Subject, mime,
                        taskForm.SelectedQueueId, taskForm.SelectedPriority, taskForm.SelectedDueDate, taskForm.DispositionInfo);
                    if (errorCode != ErrorCode.Success)
                    {
                        displayOperationCouldNotBeCompletedMessage(errorCode, null);
                        return;
                    }

                    // Queue -1 is the agent's own suspended items.
                    if (taskForm.SelectedQueueId == -1)
                    {
                        // Only the suspended list is reloaded, since only it shows the new task.
                        loadSuspendedEmails();
                    }
                }
            }
            catch (Exception ex)
            {
                LogAndDisplayException("Error creating task", ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The recipients picked from the phone book go to a new message of the default mail
        /// program.
        /// </summary>
        private void menuSessionCreateEmail_Click(object sender, EventArgs e)
        {
            try
            {
                using (var contactsForm = new EmailContactListForm())
                {
                    if (internalShowDialog(contactsForm) != DialogResult.OK)
                    {
                        return;
                    }

                    string to = mailtoAddresses(contactsForm.ToList);
                    string cc = mailtoAddresses(contactsForm.CcList);
                    string bcc = mailtoAddresses(contactsForm.BccList);
                    // With no usable address in any list, no mail program is opened.
                    if (to.Length + cc.Length + bcc.Length == 0)
                    {
                        return;
                    }

                    // Only the non-empty lists become parameters. With only Bcc the result is
                    // "mailto:<to>?bcc=<bcc>"; with neither, no '?' is added.
                    var query = new[] { cc.Length > 0 ? "cc=" + cc : null, bcc.Length > 0 ? "bcc=" + bcc : null }.Where(p => p != null).ToArray();
                    // The To part may be empty, as in "mailto:?cc=<cc>", when only Cc or Bcc were
                    // picked.
                    Process.Start("mailto:" + to + (query.Length > 0 ? "?" + string.Join("&", query) : string.Empty));
                }
            }
            catch (Exception ex)
            {
                LogAndDisplayException("Error creating email", ex);
            }
        }

        /// <summary>
        /// The addresses of a "name &lt;address&gt;; ..." list, escaped and joined by commas.
        /// </summary>
        private static string mailtoAddresses(string list)
        {
            InternetAddressList addresses;
            if (string.IsNullOrWhiteSpace(list) || !InternetAddressList.TryParse(list.Trim().TrimEnd(';').Replace(';', ','), out addresses))
            {
                return string.Empty;
            }
            // Each address is escaped so characters such as '&' or '?' cannot break into the
            // mailto query.
            return string.Join(",", addresses.Mailboxes.Select(m => Uri.EscapeDataString(m.Address)));
        }

        private void mnuSessionSendMessage_Click(object sender, EventArgs e)
        {
            try
            {
                using (var messageForm = new SendMessageForm())
                {
                    if (internalShowDialog(messageForm) != DialogResult.OK)
                    {
                        return;
                    }

                    ErrorCode errorCode = Globals.AgentWebServiceStub.BroadcastTextMessage(messageForm.Recipients, messageForm.Message);
                    if (errorCode != ErrorCode.Success)
                    {
                        displayOperationCouldNotBeCompletedMessage(errorCode, null);
                    }
                }
            }
            catch (Exception ex)
            {
                LogAndDisplayException("Error sending text message", ex);
            }
        }

        private void outboundCallsHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showCallsHistory(false);
        }

        private void inboundCallsHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showCallsHistory(true);
        }

        private void showCallsHistory(bool inbound)
        {
            try
            {
                // One form serves both directions; Inbound selects which history it shows.
                using (var historyForm = new OutboundCallsHistoryForm { Inbound = inbound })
                {
                    internalShowDialog(historyForm);
                }
            }
            catch (Exception ex)
            {
                LogAndDisplayException("Error displaying calls history", ex);
            }
        }

        private void mnuSuspendedEmails_Click(object sender, EventArgs e)
        {
            viewSuspendedEmails();
        }

        private void btnInCallStatus_ButtonClick(object sender, EventArgs e)
        {
            btnInCallStatus.ShowDropDown();
        }

        /// <summary>
        /// The tray's status menu opens only while signed in and while the status may be changed.
        /// </summary>
        private void cmnuCallTransferStatus_Opening(object sender, CancelEventArgs e)
        {
            // The menu is cancelled both when signed out and while the toolbar status button is
            // disabled.
            e.Cancel = !Globals.IsUserSignedIn() || !btnInCallStatus.Enabled;
        }

        /// <summary>
        /// A new column sorts ascending, the same column again flips the order; updateQueuesStatusView
        /// applies the same order to each update.
        /// </summary>
        private void lvQueues_ColumnClickedEvent(object source, ClickEventArgs e)
        {
            if (e.ColumnIndex == _queuesViewSortColumnIndex)
            {
                _queuesViewSortColumnSortDirection = _queuesViewSortColumnSortDirection == SortDirections.Ascending
                    ? SortDirections.Descending
                    : SortDirections.Ascending;
            }
            else
            {
                _queuesViewSortColumnIndex = e.ColumnIndex;
                _queuesViewSortColumnSortDirection = SortDirections.Ascending;
            }

            // The new order is applied at once, not just at the next update.
            lvQueues.SortByColumn(_queuesViewSortColumnIndex, _queuesViewSortColumnSortDirection);
        }

        #endregion
    }
}
