/*
 * Runs a modal dialog for composing a user-defined task. The constructor fills the route, channel
 * and subject lists from the agent web service, and it throws when routing is switched off or no
 * destination is found. The user types an HTML body in a WebBrowser switched to design mode and
 * adds files, which collect in one shared BodyBuilder. When the user accepts, OnClosing checks
 * channel, subject and body, then builds a MimeMessage from that builder. The caller reads the
 * chosen values and GetMimeContent once the dialog has closed; until an accepted close builds the
 * message, GetMimeContent returns null.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Elsavel.Common;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.Emailing;
using System.IO;
using MimeKit;
using Elsavel.Client.Agent.Services;
using ErrorCode = Elsavel.Common.ErrorCode;
using NameValuePair = Elsavel.Common.NameValuePair;

namespace Elsavel.Client.Agent
{
    public class CreateTaskForm : LocalizableForm
	{
		/// <summary>
		/// Channel reported when the channel list is hidden because the service returned no
		/// channels.
		/// </summary>
		private const string DefaultChannelName = "CCA";

		/// <summary>
		/// Set once the page has loaded, and used to switch the document into design mode so the
		/// body can be edited.
		/// </summary>
		private mshtml.IHTMLDocument2 _doc; // reference to edit buffer
		/// <summary>
		/// Stays null unless OnClosing passes every check on the OK path, and GetMimeContent
		/// returns null in that case.
		/// </summary>
		private MimeMessage _composedMime;
		/// <summary>
		/// Created once in the constructor; browse and remove handlers add and remove attachments
		/// here, and OnClosing sets its HtmlBody only at the end.
		/// </summary>
		private BodyBuilder _bodyBuilder;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private Elsavel.Client.Common.UserControls.IM.DialogPanel dialogPanel;
		private System.Windows.Forms.ToolStripLabel lblRouteTo;
		private System.Windows.Forms.ToolStripComboBox cmbQueues;
		private System.Windows.Forms.ToolStripLabel lblPriority;
		private System.Windows.Forms.ToolStripComboBox cmbPriority;
		private Elsavel.Client.Common.UserControls.IM.BorderDateTimePicker dtpDueDate;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.ToolStripLabel lblAttachments;
		private System.Windows.Forms.ToolStripLabel lblPrioritySep;
		private System.Windows.Forms.ToolStrip toolStrip3;
		private System.Windows.Forms.ToolStripLabel lblChannel;
		private System.Windows.Forms.ToolStripLabel lblChannelSep;
		private System.Windows.Forms.ToolStripLabel lblSubject;
		private System.Windows.Forms.ToolStripLabel lblSubjectSep;
		private System.Windows.Forms.ToolStripButton btnAttachFile;
		private System.Windows.Forms.ToolStripComboBox cmbChannel;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripButton btnClassify;
		private System.Windows.Forms.ToolStripComboBox cmbSubject;
		private System.Windows.Forms.WebBrowser txtContent;
		private System.Windows.Forms.Panel panel2;
		private Elsavel.Client.Common.UserControls.IM.Bevel bevel2;
		private Elsavel.Client.Common.UserControls.IM.Bevel bevel1;

		/// <summary>
		/// Set only by OnClosing on the OK path; both stay empty if the dialog is cancelled.
		/// </summary>
		private string _selectedChannel = string.Empty;
		private string _selectedSubject = string.Empty;

        public CreateTaskForm()
        {
            InitializeComponent();
			// The configured font is applied only when auto-size is enabled; otherwise the
			// designer font remains.
			if (Globals.SettingsManager.AutoSizeEnabled)
			{
				SetFont(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
			}
			this.Text = Globals.ResourceManager.GetString("WindowTitleCreateTask");

			// configure standard buttons
			this.AcceptButton = dialogPanel.AcceptButton;
			this.CancelButton = dialogPanel.CancelButton;

			LocalizableForm.AdjustToolstripBlueButtonsOnGreyStyle(toolStrip1, LocalizableForm.StyleFlags.None);
			LocalizableForm.AdjustToolstripBlueButtonsOnGreyStyle(toolStrip2, LocalizableForm.StyleFlags.None);
			LocalizableForm.AdjustToolstripBlueButtonsOnGreyStyle(toolStrip3, LocalizableForm.StyleFlags.None);
			// One bold font shared by both text buttons so they match.
			Font boldFont = new Font(this.Font.Name, this.Font.Size, FontStyle.Bold);
			btnAttachFile.Font = boldFont;
			btnClassify.Font = boldFont;
			this.BackColor = IMColors.WhiteThree;

			// configure rich text edit
			txtContent.AllowNavigation = false;
			txtContent.AllowWebBrowserDrop = false;
			txtContent.IsWebBrowserContextMenuEnabled = false;
			txtContent.ScriptErrorsSuppressed = true;
			// Minimal UTF-8 page with one empty div; loading it raises DocumentCompleted, which
			// turns on editing.
			txtContent.DocumentText = "<!DOCTYPE html><html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"/>" +
				"<style> div {line-height: normal;}</style></head><body spellcheck=\"true\"><div></div></body></html>";

			// set due date range
			try
			{
				// MinDate is set before Value so the default of tomorrow falls inside the range
				// (today to one year ahead); any exception leaves the picker's earlier settings.
				DateTime today = DateTime.Today;
				dtpDueDate.MinDate = today;
				dtpDueDate.MaxDate = today.AddYears(1);
				dtpDueDate.Value = today.AddDays(1);
			}
			catch { /* do nothing */ }

			// prepare blank composed message
			_bodyBuilder = new BodyBuilder();
			// The attachment list is empty at this point, so this hides the attachment bar.
			updateAttachmentsView();

			// populate route destinations
			int routingFlags = Globals.SettingsManager.RoutingFlagsForUserDefinedTask;
			if (routingFlags == 0)
			{
				throw new ElsavelException(ErrorCode.FeatureUnavailable, "Feature is disabled");
			}
			populateAvailableQueues(routingFlags);
			int numQueues = cmbQueues.Items.Count;
			if (numQueues == 0)
			{
				throw new ElsavelException(ErrorCode.FeatureUnavailable, "No destination available for re-routing");
			}
			// Selecting the first entry raises SelectedIndexChanged, which decides whether
			// priority or due date is shown.
			cmbQueues.SelectedIndex = 0;

			//restrict access to route destinations if necessary
			if (numQueues == 1)
			{
				cmbQueues.Enabled = false;
				lblRouteTo.Enabled = false;
				if ((routingFlags & 1) != 0)
				{
					cmbQueues.Visible = false; // user is not in any queue, so it must be the supervisor-only allowed route
					lblRouteTo.Visible = false;
					lblPrioritySep.Visible = false;
				}
			}

			// populate channels driven from TBIFront database
			populateChannels();
			// No channels: the label, list and spacer are hidden, and OnClosing then uses
			// DefaultChannelName.
			if (cmbChannel.Items.Count == 0)
			{
				this.lblChannel.Visible = false;
				this.cmbChannel.Visible = false;
				this.lblChannelSep.Visible = false;
			}

			// populate subjects driven from TBIFront database
			populateSubjects();
			// No subjects: the group is hidden, and OnClosing then uses a localized default
			// subject.
			if (cmbSubject.Items.Count == 0)
			{
				this.lblSubject.Visible = false;
				this.cmbSubject.Visible = false;
				this.lblSubjectSep.Visible = false;
			}

			// set initial focus to input control
			if (cmbChannel.Visible)
			{
				cmbChannel.Focus();
			}
			else if (cmbSubject.Visible)
			{
				cmbSubject.Focus();
			}
			else
			{
				txtContent.Focus();
			}
		}

		protected override void OnShown(EventArgs e)
		{
			// Base OnShown runs first; the picker is then placed into the toolbar as an item
			// immediately after the priority list.
			base.OnShown(e);

			// host the due date picker in the toolbar next to the priority list
			try
			{
				toolStrip1.Items.Insert(
					toolStrip1.Items.IndexOf(cmbPriority) + 1,
					new ToolStripControlHost(dtpDueDate)
				);
			}
			catch { /* do nothing */ }
			// Index 4 is the "5 - Normal" entry added in ApplyLocalizationSettings, so
			// SelectedPriority starts at 5. If the list has fewer items, the setter throws and the
			// catch keeps the default drop-down height.
			try
			{
				// select medium priority by default
				cmbPriority.SelectedIndex = 4;

				// display all items in drop-down list
				cmbPriority.DropDownHeight = cmbPriority.Items.Count * cmbPriority.GetItemHeight(0);
			}
			catch { /* display only 8 items */ }
		}

		/// <summary>
		/// The form font comes from the arguments, but the toolbars and lists take the font from
		/// settings; returns true on success, or false after logging the error.
		/// </summary>
		public bool SetFont(string fontName, float fontSize)
		{
			try
			{
				// refresh font all over
				this.Font = new Font(fontName, fontSize);

				// refresh non-inherent controls
				toolStrip1.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
				toolStrip2.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
				toolStrip3.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
				cmbQueues.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
				cmbChannel.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
				cmbSubject.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
				cmbPriority.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);

				this.Invalidate();
				return true;
			}
			catch (Exception ex)
			{
				Logging.LogEvent(
					$"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error changing create task font", ex);
			}
			return false;
		}

		/// <summary>
		/// Base handlers run first, and a cancel they set is respected. Cancel asks the user to
		/// confirm. OK checks channel, subject and body in that order; each failure shows a
		/// message, focuses the control and keeps the dialog open. Any other result closes without
		/// building a message.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            try
            {
                if (e.Cancel)
                {
                    return;
                }

                if (DialogResult == DialogResult.Cancel)
                {
                    // display close confirmation
                    if (System.Windows.Forms.DialogResult.Yes !=
                        MessageBox.Show(this, Globals.ResourceManager.GetString("Msg215"),
                        Globals.ResourceManager.GetString("ConfirmationText"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else if (DialogResult == DialogResult.OK)
                {
                    // validate inputs
                    // Channel
                    if (cmbChannel.Visible)
                    {
                        object selected = cmbChannel.SelectedItem;
                        if (selected != null)
                        {
                            // The selected item text, trimmed, becomes the Channel property value.
                            _selectedChannel = selected.ToString().Trim();
                        }
                        else
                        {
                            e.Cancel = true;
                            MessageBox.Show(this, Globals.ResourceManager.GetString("Msg216"), Globals.ResourceManager.GetString("ErrorText"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            cmbChannel.Focus();
                            return;
                        }
                    }
                    else
                    {
                        // Hidden list: the default channel name is used with no check.
                        _selectedChannel = DefaultChannelName;
                    }

                    // Subject
                    if (cmbSubject.Visible)
                    {
                        object selected = cmbSubject.SelectedItem;
                        if (selected != null)
                        {
                            _selectedSubject = selected.ToString().Trim();
                        }
                        else
                        {
                            e.Cancel = true;
                            MessageBox.Show(this, Globals.ResourceManager.GetString("Msg217"), Globals.ResourceManager.GetString("ErrorText"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            cmbSubject.Focus();
                            return;
                        }
                    }
                    else
                    {
                        // Hidden list: a localized default text becomes the subject.
                        _selectedSubject = Globals.ResourceManager.GetString("Msg256");
                    }

                    // Body
                    string body = txtContent.DocumentText.Trim();
                    if (string.IsNullOrWhiteSpace(txtContent.Document?.Body?.InnerText))
                    {
                        MessageBox.Show(this, Globals.ResourceManager.GetString("Msg218"), Globals.ResourceManager.GetString("ErrorText"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtContent.Focus();
                        e.Cancel = true;
                        return;
                    }

                    // build composed MIME message
                    _composedMime = new MimeMessage();
                    _composedMime.Subject = _selectedSubject;
                    _bodyBuilder.HtmlBody = body;
                    _composedMime.Body = _bodyBuilder.ToMessageBody();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the close is not cancelled, so the dialog can close
                // without a built message.
                Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error composing new task", ex);
            }
        }

		/// <summary>
		/// Priority entries are appended, not replaced. Index i maps to priority i + 1 in
		/// SelectedPriority: index 0 is 1 (highest) and index 9 is 10 (lowest).
		/// </summary>
		protected override void ApplyLocalizationSettings()
		{
			dialogPanel.AcceptButton.Text = Globals.ResourceManager.GetString("OKText");
			dialogPanel.CancelButton.Text = Globals.ResourceManager.GetString("CancelText");
			dialogPanel.CancelButton.AutoSize = true;
			lblAttachments.Text = Globals.ResourceManager.GetString("LabelAttachments");
			lblChannel.Text = Globals.ResourceManager.GetString("Msg248");
			lblPriority.Text = Globals.ResourceManager.GetString("Msg246");
			lblRouteTo.Text = Globals.ResourceManager.GetString("Msg244");
			lblRouteTo.AutoSize = true;
			lblSubject.Text = Globals.ResourceManager.GetString("Msg250");
			lblSubject.AutoSize = true;
			btnAttachFile.Text = Globals.ResourceManager.GetString("Msg240");
			btnAttachFile.ToolTipText = Globals.ResourceManager.GetString("Msg241");
			btnClassify.Text = Globals.ResourceManager.GetString("Msg242");
			btnClassify.ToolTipText = Globals.ResourceManager.GetString("Msg243");

			cmbPriority.Items.AddRange(new string[] {
				"1 - " + Globals.ResourceManager.GetString("HighestText"),
				"2",
				"3",
				"4",
				"5 - " + Globals.ResourceManager.GetString("NormalText"),
				"6",
				"7",
				"8",
				"9",
				"10 - " + Globals.ResourceManager.GetString("LowestText")
			});
		}

		public string Channel
		{
			get
			{
				// Empty until an accepted close; set then from the list or the default.
				return _selectedChannel;
			}
		}

		public string Subject
		{
			get
			{
				return _selectedSubject;
			}
		}

        /// <summary>
        /// Supplied by the caller, passed to the classify dialog, and replaced only when that
        /// dialog returns OK.
        /// </summary>
        public ItemDispositionInformationEx DispositionInfo { get; set; }

        /// <summary>
        /// Writes the built message into a fresh byte array on each call; returns null until an
        /// accepted close has built one.
        /// </summary>
        public byte[] GetMimeContent()
		{
			if (_composedMime == null)
			{
				return null;
			}
			using (MemoryStream ms = new MemoryStream())
			{
				_composedMime.WriteTo(ms);
				return ms.ToArray();
			}
		}

		public int SelectedQueueId
		{
			get
			{
				// Needs a selected item whose Value is an integer string; the supervisor entry
				// gives -1.
				return int.Parse(((NameValuePair)cmbQueues.SelectedItem).Value);
			}
		}

		public byte SelectedPriority
		{
			get
			{
				// Index plus one, for example index 4 gives 5; with no selection, index -1 gives
				// 0.
				return (byte)(1 + cmbPriority.SelectedIndex);
			}
		}

		public DateTime SelectedDueDate
		{
			get
			{
				// Meaningful only when the "-1" route is chosen, since only then is the picker
				// shown.
				return dtpDueDate.Value;
			}
		}
        
        /// <summary>
        /// Clears and rebuilds the route list from the flags. Any exception empties the list, which
        /// the constructor then reports as no destination. EndUpdate runs in finally so redraw
        /// always resumes.
        /// </summary>
        private void populateAvailableQueues(int routingFlags)
		{
			cmbQueues.BeginUpdate();
			try
			{
				cmbQueues.Items.Clear();
				cmbQueues.ComboBox.DisplayMember = "Name";
				cmbQueues.ComboBox.ValueMember = "Value";
				if ((routingFlags & 1) != 0)
				{
					// Entry with value "-1", which cmbQueues_SelectedIndexChanged and
					// SelectedQueueId treat specially.
					cmbQueues.Items.Add(new NameValuePair(Globals.ResourceManager.GetString("Msg223"), "-1"));
				}
				if ((routingFlags & 2) != 0)
				{
					foreach (DataRow dr in Globals.AgentWebServiceStub.GetQueuesDirectory(false).Rows)
					{
						// Only static queues from the directory are offered.
						if ((int)dr["QueueTypeId"] == (int)Data.Shared.QueueTypeId.Static)
						{
							cmbQueues.Items.Add(new NameValuePair(dr["QueueName"].ToString(), dr["QueueId"].ToString()));
						}
					}
				}

				//determine dropdown size
				int itemsToShow = Math.Min(16, 1 + cmbQueues.Items.Count);
				cmbQueues.DropDownHeight = itemsToShow * cmbQueues.GetItemHeight(0);
			}
			catch
			{
				cmbQueues.Items.Clear();
			}
			finally
			{
				cmbQueues.EndUpdate();
			}
		}
		
		/// <summary>
		/// A null table counts as zero rows. Any failure leaves the list empty, so the constructor
		/// hides the channel group. The list is sorted, so items appear alphabetically, not in row
		/// order.
		/// </summary>
		private void populateChannels()
		{
			// populate the channel drop-down list
			// note: this method exhibits a potential performance issue due to direct
			//       access of the TBIFront database via Agent Web Service
			cmbChannel.BeginUpdate();
			try
			{
				DataTable dt = Globals.AgentWebServiceStub.GetUDTChannels(false);
				int rows = (dt != null) ? dt.Rows.Count : 0;
				cmbChannel.Items.Clear();
				for (int i = 0; i < rows; i++)
				{
					cmbChannel.Items.Add(dt.Rows[i]["ChannelDesc"].ToString());
				}
			}
			catch
			{
				cmbChannel.Items.Clear();
			}
			finally
			{
				cmbChannel.EndUpdate();
			}
		}
		
		/// <summary>
		/// Same pattern as populateChannels, using the SubjectDesc column; a failure or empty
		/// result hides the subject group.
		/// </summary>
		private void populateSubjects()
		{
			// populate the subject drop-down list
			// note: this method exhibits a potential performance issue due to direct
			//       access of the TBIFront database via Agent Web Service
			cmbSubject.BeginUpdate();
			try
			{
				DataTable dt = Globals.AgentWebServiceStub.GetUDTSubjects(false);
				int rows = (dt != null) ? dt.Rows.Count : 0;
				cmbSubject.Items.Clear();
				for (int i = 0; i < rows; i++)
				{
					cmbSubject.Items.Add(dt.Rows[i]["SubjectDesc"].ToString());
				}
			}
			catch
			{
				cmbSubject.Items.Clear();
			}
			finally
			{
				cmbSubject.EndUpdate();
			}
		}

		/// <summary>
		/// Shows the count in the localized label when there is at least one attachment, and hides
		/// the whole bar when there are none.
		/// </summary>
		private void updateAttachmentsView()
		{
			if (_bodyBuilder.Attachments.Count > 0)
			{
				lblAttachments.Text = string.Format(Globals.ResourceManager.GetString("Msg252"), _bodyBuilder.Attachments.Count);
				toolStrip2.Visible = true;
			}
			else
			{
				toolStrip2.Visible = false;
			}
		}

		/// <summary>
		/// Uses fileExt as the key name under HKEY_CLASSES_ROOT as given, and falls back to the
		/// fixed default when the key or its Content Type value is missing.
		/// </summary>
		private string getMimeTypeFromRegistry(string fileExt)
		{
			string mimeType = "application/octetstream";
			Microsoft.Win32.RegistryKey regKey =
				Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(fileExt);
			if (regKey != null)
			{
				object contentType = regKey.GetValue("Content Type");
				if (contentType != null)
				{
					mimeType = contentType.ToString();
				}
			}
			return mimeType;
		}

		/// <summary>
		/// Adds one split button per attachment. The button and both menu items carry the
		/// attachment in Tag; View is the default item, so a click on the button part opens the
		/// file.
		/// </summary>
		private void displaySingleAttachment(MimePart attachment)
		{
			if (attachment == null)
			{
				return;
			}
			var name = EmailHelpers.GetFileNameForAttachment(attachment);
			var btn = new ToolStripSplitButton(name)
			{
				Tag = attachment
			};
			var menuItem1 = btn.DropDownItems.Add(Globals.ResourceManager.GetString("Msg253"));
			menuItem1.Tag = attachment;
			menuItem1.Click += attachment_View;
			var menuItem2 = btn.DropDownItems.Add(Globals.ResourceManager.GetString("Msg254"));
			menuItem2.Tag = attachment;
			menuItem2.Click += attachment_Remove;
			btn.DefaultItem = menuItem1;
			btn.Image = EmailHelpers.GetIconForAttachment(name);
			toolStrip2.Items.Add(btn);
		}

		private void attachment_View(object sender, EventArgs e)
		{
			try
			{
				// trigger viewing of attachment
				EmailHelpers.ShowAttachment((sender as ToolStripItem).Tag as MimePart, bringToTop: true);
			}
			catch (Exception ex)
			{
				Logging.LogEvent(
					$"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error displaying attachment", ex);
				MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("Msg194"), ex.Message),
					Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// After the user confirms, the attachment leaves the builder and its split button, found
		/// through OwnerItem, leaves the bar; then the count and visibility are refreshed.
		/// </summary>
		private void attachment_Remove(object sender, EventArgs e)
		{
			try
			{
				// confirm removal of attachment
				var menuItem = sender as ToolStripItem;
				if (sender == null)
				{
					return;
				}
				var attachment = menuItem.Tag as MimeEntity;
				if (attachment == null)
				{
					return;
				}

				if (System.Windows.Forms.DialogResult.Yes ==
					MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("Msg195"), attachment.ContentType.Name),
					Globals.ResourceManager.GetString("ConfirmationText"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					_bodyBuilder.Attachments.Remove(attachment);
					toolStrip2.Items.Remove(menuItem.OwnerItem);
					updateAttachmentsView();
				}
			}
			catch (Exception ex)
			{
				Logging.LogEvent(
					$"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error removing attachment", ex);
				MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("Msg196"), ex.Message),
					Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The "-1" route swaps the priority list for the due-date picker and relabels it; any
		/// other route does the reverse. Errors, such as having no selection, are ignored.
		/// </summary>
		private void cmbQueues_SelectedIndexChanged(object sender, EventArgs e)
		{
			// customize due date controls based on selection
			try
			{
				if (((NameValuePair)cmbQueues.SelectedItem).Value == "-1")
				{
					lblPriority.Text = Globals.ResourceManager.GetString("Msg255");
					cmbPriority.Visible = false;
					dtpDueDate.Visible = true;
				}
				else
				{
					lblPriority.Text = Globals.ResourceManager.GetString("Msg246");
					dtpDueDate.Visible = false;
					cmbPriority.Visible = true;
				}
			}
			catch
			{
				// ignore errors
			}
		}

		/// <summary>
		/// Each chosen file is added to the builder and then given a button. A failure stops the
		/// loop, but files already added stay. The view is refreshed in finally, even after an
		/// error.
		/// </summary>
		private void btnBrowse_Click(object sender, EventArgs e)
		{
			try
			{
				// present file browse dialog
				if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
				{
					foreach (string filename in openFileDialog1.FileNames)
					{
						var attachment = EmailHelpers.CreateAttachmentFromFileName(filename);
						_bodyBuilder.Attachments.Add(attachment);

						// attach file to the email
						displaySingleAttachment(attachment);
					}
				}
			}
			catch (Exception ex)
			{
				Logging.LogEvent(
					$"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error adding attachment to email", ex);
				MessageBox.Show(this, string.Format(Globals.ResourceManager.GetString("Msg198"), ex.Message), 
					Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				updateAttachmentsView();
			}
		}

		/// <summary>
		/// Opens the classify dialog filtered to email with team and queue filters of -1, starts it
		/// from the current DispositionInfo, and keeps its result only on OK.
		/// </summary>
		private void btnTrackingInfo_Click(object sender, EventArgs e)
		{
			try
			{
				using (var f = new ItemDispositionForm())
				{
					f.Text = Globals.ResourceManager.GetString("WindowTitleClassifyTask");
					f.SmartNavEnabled = Globals.SettingsManager.SmartNavInDispositionWindowEnabled;
					f.DataFilter = FilterType.Email;
					f.TeamIdFilter = -1;
					f.QueueIdFilter = -1;
					f.ItemDisposition = this.DispositionInfo;
                    f.AutoCloseMillisecsTimeout = Globals.SettingsManager.AutoCloseMillisecsTimeout;
					if (f.ShowDialog(this) == DialogResult.OK)
					{
						this.DispositionInfo = f.ItemDisposition;
					}
				}
			}
			catch (Exception ex)
			{
				Logging.LogEvent(
					$"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error getting/updating disposition information", ex);
			}
		}

	    /// <summary>
	    /// Design mode makes the page editable. Focus plus Ctrl+Home puts the caret at the start.
	    /// If the DOM is not an IHTMLDocument2, editing stays off.
	    /// </summary>
	    private void txtContent_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
	    {
            try
            {
                // workaround to set focus and place insertion point at the very beginning
                _doc = txtContent.Document.DomDocument as mshtml.IHTMLDocument2;
                if (_doc != null) // enable editing
                {
                    _doc.designMode = "On";
                }
                txtContent.Focus();
                SendKeys.Send("^{HOME}");
            }
            catch (Exception ex)
            {
                Logging.LogEvent($"{Globals.AgentWebServiceStub.GetCurrentSessionId()} Error completing document download", ex);
            }
        }
        
		/// <summary>
		/// Disposes designer components, then the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the date picker starts inside panel1 until OnShown moves it into the
		/// toolbar, and the channel and subject lists sort their items.
		/// </summary>
		private void InitializeComponent()
        {
			this.panel1 = new System.Windows.Forms.Panel();
			this.bevel2 = new Elsavel.Client.Common.UserControls.IM.Bevel();
			this.bevel1 = new Elsavel.Client.Common.UserControls.IM.Bevel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.lblAttachments = new System.Windows.Forms.ToolStripLabel();
			this.txtContent = new System.Windows.Forms.WebBrowser();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.lblRouteTo = new System.Windows.Forms.ToolStripLabel();
			this.cmbQueues = new System.Windows.Forms.ToolStripComboBox();
			this.lblPrioritySep = new System.Windows.Forms.ToolStripLabel();
			this.lblPriority = new System.Windows.Forms.ToolStripLabel();
			this.cmbPriority = new System.Windows.Forms.ToolStripComboBox();
			this.toolStrip3 = new System.Windows.Forms.ToolStrip();
			this.lblChannel = new System.Windows.Forms.ToolStripLabel();
			this.cmbChannel = new System.Windows.Forms.ToolStripComboBox();
			this.lblChannelSep = new System.Windows.Forms.ToolStripLabel();
			this.lblSubject = new System.Windows.Forms.ToolStripLabel();
			this.cmbSubject = new System.Windows.Forms.ToolStripComboBox();
			this.lblSubjectSep = new System.Windows.Forms.ToolStripLabel();
			this.btnAttachFile = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.btnClassify = new System.Windows.Forms.ToolStripButton();
			this.dtpDueDate = new Elsavel.Client.Common.UserControls.IM.BorderDateTimePicker();
			this.dialogPanel = new Elsavel.Client.Common.UserControls.IM.DialogPanel();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.toolStrip3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
			this.panel1.Controls.Add(this.bevel2);
			this.panel1.Controls.Add(this.bevel1);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.txtContent);
			this.panel1.Controls.Add(this.toolStrip1);
			this.panel1.Controls.Add(this.toolStrip3);
			this.panel1.Controls.Add(this.dtpDueDate);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(651, 449);
			this.panel1.TabIndex = 1;
			// 
			// bevel2
			// 
			this.bevel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.bevel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bevel2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bevel2.Location = new System.Drawing.Point(0, 409);
			this.bevel2.Name = "bevel2";
			this.bevel2.Size = new System.Drawing.Size(651, 1);
			this.bevel2.TabIndex = 8;
			this.bevel2.Text = "bevel2";
			// 
			// bevel1
			// 
			this.bevel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.bevel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.bevel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bevel1.Location = new System.Drawing.Point(0, 94);
			this.bevel1.Name = "bevel1";
			this.bevel1.Size = new System.Drawing.Size(651, 1);
			this.bevel1.TabIndex = 7;
			this.bevel1.Text = "bevel1";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.toolStrip2);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 410);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(651, 39);
			this.panel2.TabIndex = 6;
			// 
			// toolStrip2
			// 
			this.toolStrip2.AutoSize = false;
			this.toolStrip2.BackColor = System.Drawing.Color.Transparent;
			this.toolStrip2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblAttachments});
			this.toolStrip2.Location = new System.Drawing.Point(0, 0);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Padding = new System.Windows.Forms.Padding(8, 0, 1, 0);
			this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStrip2.Size = new System.Drawing.Size(651, 39);
			this.toolStrip2.TabIndex = 5;
			this.toolStrip2.TabStop = true;
			// 
			// lblAttachments
			// 
			this.lblAttachments.Name = "lblAttachments";
			this.lblAttachments.Size = new System.Drawing.Size(78, 36);
			this.lblAttachments.Text = "Attachments:";
			// 
			// txtContent
			// 
			this.txtContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtContent.Location = new System.Drawing.Point(0, 94);
			this.txtContent.MinimumSize = new System.Drawing.Size(20, 20);
			this.txtContent.Name = "txtContent";
			this.txtContent.ScriptErrorsSuppressed = true;
			this.txtContent.ScrollBarsEnabled = false;
			this.txtContent.Size = new System.Drawing.Size(651, 316);
			this.txtContent.TabIndex = 4;
			this.txtContent.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.txtContent_DocumentCompleted);
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblRouteTo,
            this.cmbQueues,
            this.lblPrioritySep,
            this.lblPriority,
            this.cmbPriority});
			this.toolStrip1.Location = new System.Drawing.Point(0, 47);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Padding = new System.Windows.Forms.Padding(8, 0, 0, 4);
			this.toolStrip1.Size = new System.Drawing.Size(651, 47);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.TabStop = true;
			// 
			// lblRouteTo
			// 
			this.lblRouteTo.AutoSize = false;
			this.lblRouteTo.Margin = new System.Windows.Forms.Padding(16, 1, 0, 2);
			this.lblRouteTo.Name = "lblRouteTo";
			this.lblRouteTo.Size = new System.Drawing.Size(70, 27);
			this.lblRouteTo.Text = "&Route To:";
			this.lblRouteTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbQueues
			// 
			this.cmbQueues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbQueues.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmbQueues.Name = "cmbQueues";
			this.cmbQueues.Padding = new System.Windows.Forms.Padding(0, 9, 0, 11);
			this.cmbQueues.Size = new System.Drawing.Size(130, 43);
			this.cmbQueues.SelectedIndexChanged += new System.EventHandler(this.cmbQueues_SelectedIndexChanged);
			// 
			// lblPrioritySep
			// 
			this.lblPrioritySep.Name = "lblPrioritySep";
			this.lblPrioritySep.Size = new System.Drawing.Size(13, 40);
			this.lblPrioritySep.Text = "  ";
			// 
			// lblPriority
			// 
			this.lblPriority.AutoSize = false;
			this.lblPriority.Margin = new System.Windows.Forms.Padding(16, 1, 0, 2);
			this.lblPriority.Name = "lblPriority";
			this.lblPriority.Size = new System.Drawing.Size(70, 27);
			this.lblPriority.Text = "&Priority:";
			this.lblPriority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbPriority
			// 
			this.cmbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPriority.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmbPriority.Name = "cmbPriority";
			this.cmbPriority.Padding = new System.Windows.Forms.Padding(0, 9, 0, 11);
			this.cmbPriority.Size = new System.Drawing.Size(130, 43);
			// 
			// toolStrip3
			// 
			this.toolStrip3.BackColor = System.Drawing.Color.Transparent;
			this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblChannel,
            this.cmbChannel,
            this.lblChannelSep,
            this.lblSubject,
            this.cmbSubject,
            this.lblSubjectSep,
            this.btnAttachFile,
            this.toolStripLabel2,
            this.btnClassify});
			this.toolStrip3.Location = new System.Drawing.Point(0, 0);
			this.toolStrip3.Name = "toolStrip3";
			this.toolStrip3.Padding = new System.Windows.Forms.Padding(8, 4, 0, 0);
			this.toolStrip3.Size = new System.Drawing.Size(651, 47);
			this.toolStrip3.TabIndex = 1;
			this.toolStrip3.TabStop = true;
			// 
			// lblChannel
			// 
			this.lblChannel.AutoSize = false;
			this.lblChannel.Margin = new System.Windows.Forms.Padding(16, 1, 0, 2);
			this.lblChannel.Name = "lblChannel";
			this.lblChannel.Size = new System.Drawing.Size(70, 27);
			this.lblChannel.Text = "Cha&nnel:";
			this.lblChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbChannel
			// 
			this.cmbChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbChannel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmbChannel.Name = "cmbChannel";
			this.cmbChannel.Padding = new System.Windows.Forms.Padding(0, 9, 0, 11);
			this.cmbChannel.Size = new System.Drawing.Size(130, 43);
			this.cmbChannel.Sorted = true;
			// 
			// lblChannelSep
			// 
			this.lblChannelSep.Name = "lblChannelSep";
			this.lblChannelSep.Size = new System.Drawing.Size(13, 40);
			this.lblChannelSep.Text = "  ";
			// 
			// lblSubject
			// 
			this.lblSubject.AutoSize = false;
			this.lblSubject.Margin = new System.Windows.Forms.Padding(16, 1, 0, 2);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(70, 27);
			this.lblSubject.Text = "&Subject:";
			this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbSubject
			// 
			this.cmbSubject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSubject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmbSubject.Margin = new System.Windows.Forms.Padding(0);
			this.cmbSubject.Name = "cmbSubject";
			this.cmbSubject.Padding = new System.Windows.Forms.Padding(0, 9, 0, 11);
			this.cmbSubject.Size = new System.Drawing.Size(130, 43);
			this.cmbSubject.Sorted = true;
			// 
			// lblSubjectSep
			// 
			this.lblSubjectSep.Name = "lblSubjectSep";
			this.lblSubjectSep.Size = new System.Drawing.Size(13, 40);
			this.lblSubjectSep.Text = "  ";
			// 
			// btnAttachFile
			// 
			this.btnAttachFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnAttachFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
			this.btnAttachFile.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnAttachFile.Margin = new System.Windows.Forms.Padding(16, 1, 0, 2);
			this.btnAttachFile.Name = "btnAttachFile";
			this.btnAttachFile.Size = new System.Drawing.Size(76, 40);
			this.btnAttachFile.Text = "&Attach File...";
			this.btnAttachFile.ToolTipText = "Attach file";
			this.btnAttachFile.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(13, 40);
			this.toolStripLabel2.Text = "  ";
			// 
			// btnClassify
			// 
			this.btnClassify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnClassify.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
			this.btnClassify.Image = global::Elsavel.Client.Agent.Properties.Resources.ts_state_busy_unavailable;
			this.btnClassify.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClassify.Name = "btnClassify";
			this.btnClassify.Size = new System.Drawing.Size(51, 40);
			this.btnClassify.Text = "&Classify";
			this.btnClassify.ToolTipText = "Classify task";
			this.btnClassify.Click += new System.EventHandler(this.btnTrackingInfo_Click);
			// 
			// dtpDueDate
			// 
			this.dtpDueDate.BackColor = System.Drawing.Color.White;
			this.dtpDueDate.BorderWidth = 1F;
			this.dtpDueDate.CustomFormat = "MMMM dd, yyyy";
			this.dtpDueDate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.dtpDueDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
			this.dtpDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpDueDate.ItemHeight = 20;
			this.dtpDueDate.Location = new System.Drawing.Point(436, 28);
			this.dtpDueDate.Name = "dtpDueDate";
			this.dtpDueDate.Size = new System.Drawing.Size(130, 20);
			this.dtpDueDate.TabIndex = 3;
			// 
			// dialogPanel
			// 
			this.dialogPanel.BackColor = System.Drawing.Color.White;
			this.dialogPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.dialogPanel.Location = new System.Drawing.Point(0, 450);
			this.dialogPanel.Name = "dialogPanel";
			this.dialogPanel.ResultText = "OK";
			this.dialogPanel.Size = new System.Drawing.Size(651, 48);
			this.dialogPanel.TabIndex = 6;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "All files|*.*";
			this.openFileDialog1.Multiselect = true;
			this.openFileDialog1.ShowHelp = true;
			this.openFileDialog1.SupportMultiDottedExtensions = true;
			this.openFileDialog1.Title = "Attach File";
			// 
			// CreateTaskForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(651, 498);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.dialogPanel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CreateTaskForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Create Task";
			this.Controls.SetChildIndex(this.dialogPanel, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.toolStrip3.ResumeLayout(false);
			this.toolStrip3.PerformLayout();
			this.ResumeLayout(false);

        }

		#region Localisation Hotfix

		// This is a temporary quickfix ONLY intended to resolve localisation text not autofitting. 
		private void CreateTaskForm_FontChanged(object sender, EventArgs e)
		{
			// Measures four labels against the current font. lblSubject and lblRouteTo then share
			// the larger width and height, so 60x15 and 72x15 both become 72x15.
			using (var graphics = this.CreateGraphics())
			{
				AdjustToolStripLabelSizeToFont(this.lblPriority, this.Font, graphics);
				AdjustToolStripLabelSizeToFont(this.lblSubject, this.Font, graphics);
				AdjustToolStripLabelSizeToFont(this.lblChannel, this.Font, graphics);
				AdjustToolStripLabelSizeToFont(this.lblRouteTo, this.Font, graphics);
				var calcWidth = Math.Max(this.lblSubject.Size.Width, this.lblRouteTo.Size.Width);
				var calcHeight = Math.Max(this.lblSubject.Size.Height, this.lblRouteTo.Size.Height);
				this.lblSubject.Size = this.lblRouteTo.Size = this.lblSubject.Size = new Size(calcWidth, calcHeight);
			}
		}

		private void AdjustToolStripLabelSizeToFont(ToolStripLabel lbl, Font font, Graphics g)
		{
			// Size is the measured text rounded up plus padding. For example, 57.3 wide with 2
			// left and 2 right padding gives 58 + 4 = 62.
			var size = g.MeasureString(lbl.Text, font);
			var calcWidth = (int)Math.Ceiling(size.Width) + lbl.Padding.Left + lbl.Padding.Right;
			var calcHeight = (int)Math.Ceiling(size.Height) + lbl.Padding.Top + lbl.Padding.Bottom;
			lbl.Size = new Size(calcWidth, calcHeight);
		}
		#endregion
	}
}
