/*
 * Dialog for placing an outbound call: the agent picks the caller ID to present and a destination
 * number, typed, taken from the phone book or chosen from recent calls. Callers set the
 * destination properties, PreferredCallerId and CustomCallerIdList before showing it. OnShown
 * fills the caller ID combo and the recent list from those values and from the settings manager.
 * OnClosing validates the choices and writes them back into DstNumber, DstName, DstExtension and
 * SelectedCallerId. It also stores the chosen combo text so the next dialog can preselect it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

using Elsavel.Client.Common.Controls;
using Elsavel.Client.Common.UserControls.IM;

namespace Elsavel.Client.Agent
{
	internal sealed class DialoutForm : ConfigurableForm
	{
		#region Constants

		/// <summary>
		/// Combo items are built as "name - number" with an optional " ..." comment after them, and
		/// OnClosing splits the selected text on these same strings, so building and parsing must
		/// stay in step.
		/// </summary>
		private const string CallerIdFieldSeparator	= " - ";
		private const string CallerIdCommentSeparator	= " ...";

		#endregion

		#region FIELDS

		/// <summary>
		/// Holds the destination name, number and extension; the Dst properties read and write it,
		/// and a phone book pick replaces it whole.
		/// </summary>
		private PhoneBook.SelectedPhoneBookEntryInfo _selectedEntry;

		private IContainer components;
		private ImLabel lblDestination;
		private ToolTip toolTip1;
		private ImButton btnPhonebook;
		private BorderListViewEx lvRedialDropdown;
		private BorderCombobox cmbMyCallerId;
		private ImLabel lblMyCallerId;
		private Panel pnlCallerId;
		private DialogPanel dialogPanel;
		private BorderTextbox txtDestination;
		private ImLabel lblRecent;
		private Panel pnlDestination;

		#endregion

		#region PROPERTIES

		/// <summary>
		/// Raised by the phone book button; a handler returns its pick by setting SelectedEntry on
		/// the event args.
		/// </summary>
		public event Elsavel.Client.Agent.PhoneBook.PhoneBookLookupEventHandler PhoneBookLookupClicked;

		public string DstNumber
		{
			get
			{
				return _selectedEntry.DstNumber;
			}
			set
			{
				_selectedEntry.DstNumber = value ?? string.Empty;
			}
		}

		public string DstExtension
		{
			get
			{
				return _selectedEntry.DstExtension;
			}
			set
			{
				_selectedEntry.DstExtension = value ?? string.Empty;
			}
		}

		public string DstName
		{
			get
			{
				return _selectedEntry.FullName;
			}
			set
			{
				_selectedEntry.FullName = value ?? string.Empty;
			}
		}

		/// <summary>
		/// Rows are read by their ClassId, CallingName and CallingNumber columns, and ClassId must
		/// hold a byte.
		/// </summary>
		public DataTable CustomCallerIdList
		{
			get; set;
		}

		/// <summary>
		/// When set, it is listed first in the combo and its "name - number" text is used as the
		/// preselection key instead of the saved last caller ID.
		/// </summary>
		public Elsavel.Common.NameValuePair PreferredCallerId
		{
			get; set;
		}

		/// <summary>
		/// Filled only by OnClosing, and only when the selected combo text contains the field
		/// separator; otherwise it keeps the empty strings set in the constructor.
		/// </summary>
		public Elsavel.Common.NameValuePair SelectedCallerId
		{
			get; private set;
		}

		#endregion

		public DialoutForm() : base()
		{
			InitializeComponent();

			if (Globals.SettingsManager.AutoSizeEnabled)
			{
				Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
			}

			AcceptButton = dialogPanel.AcceptButton;
			CancelButton = dialogPanel.CancelButton;

			BackColor	= IMColors.WhiteThree;

			Text = Globals.ResourceManager.GetString("WindowTitleDialout");

			PreferredCallerId	= null;
			// Empty strings rather than null, so readers of these values before any selection get
			// empty text.
			SelectedCallerId	= new Elsavel.Common.NameValuePair() { Name = string.Empty, Value = string.Empty };
			_selectedEntry		= new PhoneBook.SelectedPhoneBookEntryInfo() { FullName = string.Empty, DstNumber = string.Empty, DstExtension = string.Empty };
		}

		#region INHERITED METHODS

		/// <summary>
		/// Identifies this form to the ConfigurableForm base by the dialout feature number.
		/// </summary>
		protected override int GetConfigurableFormId()
		{
			return (int)Elsavel.Client.Agent.UIFeatures.dialout;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			try
			{
				if (null != PreferredCallerId)
				{
					populateAvailableCallerId(CustomCallerIdList, PreferredCallerId.Name + DialoutForm.CallerIdFieldSeparator + PreferredCallerId.Value);
				}
				else
				{
					populateAvailableCallerId(CustomCallerIdList, Globals.SettingsManager.LastCallerIdForDialout);
				}
				// The combo and its label are usable only when at least one caller ID was listed;
				// later steps branch on this Enabled state.
				lblMyCallerId.Enabled = cmbMyCallerId.Enabled = (0 < cmbMyCallerId.Items.Count);
				populateRecentDialedNumbers();

				txtDestination.Text = _selectedEntry.DstNumber;

				// With a number already supplied, focus goes to the caller ID; applyViewSettings
				// may still move focus after this.
				if ((cmbMyCallerId.Enabled) && !string.IsNullOrEmpty(_selectedEntry.DstNumber))
					cmbMyCallerId.Focus();
				
				applyViewSettings();
			}
			catch (Exception ex)
			{
				Elsavel.Common.Logging.LogEvent(string.Format("{0} Error showing form", Globals.AgentWebServiceStub.CurrentSession.SessionId), ex);
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);

			// A close already cancelled elsewhere, or a Cancel result, skips validation and leaves
			// every output unchanged.
			if (e.Cancel || (DialogResult.Cancel == DialogResult))
				return;

			// Stays empty when the combo is disabled, and that empty text is then saved as the
			// last caller ID.
			string tempSelectedItem	= string.Empty;

			if (cmbMyCallerId.Enabled)
			{
				if (-1 == cmbMyCallerId.SelectedIndex)
				{
					MessageBox.Show(this, Globals.ResourceManager.GetString("MsgEnterValidCallerId"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					e.Cancel = true;
					cmbMyCallerId.Focus();
					return;
				}
				tempSelectedItem = cmbMyCallerId.SelectedItem.ToString();

				//Set the CallerId properties for when they're needed by clients that open this form
				int idx = tempSelectedItem.LastIndexOf(CallerIdFieldSeparator);
				// Worked example: "Front Desk - 2001 ... note" gives idx 10, so Name is "Front
				// Desk"; " ..." is found at 17, so Value is Substring(13, 4), which is "2001".
				if (idx >= 0)
				{
					SelectedCallerId.Name = tempSelectedItem.Substring(0, idx);
					int i = tempSelectedItem.IndexOf(CallerIdCommentSeparator, idx);
					if (i > 0)
						SelectedCallerId.Value = tempSelectedItem.Substring(idx + DialoutForm.CallerIdFieldSeparator.Length, i - idx - DialoutForm.CallerIdFieldSeparator.Length);
					else
						SelectedCallerId.Value = tempSelectedItem.Substring(idx + DialoutForm.CallerIdFieldSeparator.Length);
				}
			}

			// The typed text is converted to a dialable form, and an empty result blocks the
			// close.
			string destinationNumber = getDestinationNumber();
			if (string.IsNullOrEmpty(destinationNumber))
			{
				MessageBox.Show(this, Globals.ResourceManager.GetString("MsgEnterValidPhoneNo"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
				txtDestination.Focus();
				return;
			}

			//If the destination number changed, update the entry
			if (0 != string.Compare(destinationNumber, _selectedEntry.DstNumber, true))
			{
				_selectedEntry.DstNumber = destinationNumber;
				_selectedEntry.FullName = string.Empty;
				_selectedEntry.DstExtension = string.Empty;
			}

			//Save the last selected caller id to the settings manager.
			Globals.SettingsManager.LastCallerIdForDialout = tempSelectedItem;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (null != components))
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion

		#region INHERITED EVENT HANDLERS

		protected override void ApplyLocalizationSettings()
		{
			lblMyCallerId.Text			= Globals.ResourceManager.GetString("LabelMyCallerId");
			// The tooltips and labels set here replace the designer's placeholder texts.
			toolTip1.SetToolTip(cmbMyCallerId, Globals.ResourceManager.GetString("Tip075"));
			
			lblDestination.Text			= Globals.ResourceManager.GetString("LabelDestination");
			toolTip1.SetToolTip(txtDestination, Globals.ResourceManager.GetString("Tip018"));

			lblRecent.Text				= Globals.ResourceManager.GetString("LabelRecentDestinations");

			dialogPanel.ResultText			= Globals.ResourceManager.GetString("OKText");
			dialogPanel.CancelText			= Globals.ResourceManager.GetString("CancelText");
			// Lets the cancel button resize to fit its localized text.
			dialogPanel.CancelButton.AutoSize = true;

			toolTip1.SetToolTip(btnPhonebook,	Globals.ResourceManager.GetString("Msg421"));
		}

		#endregion

		#region CONTROL EVENT HANDLERS

		private void btnPhonebook_Click(object sender, EventArgs e)
		{
			Client.Agent.PhoneBook.PhoneBookLookupEventArgs args = new Client.Agent.PhoneBook.PhoneBookLookupEventArgs
			{
				SelectedEntry = null
			};

			try
			{
				// Exceptions from handlers are swallowed, and with no handler the args stay null,
				// so the current entry is kept.
				PhoneBookLookupClicked?.Invoke(this, args);
			}
			catch { }

			if (null != args.SelectedEntry)
			{
				_selectedEntry = args.SelectedEntry;
				txtDestination.Text = _selectedEntry.DstNumber;
			}
		}

		#endregion

		#region PRIVATE METHODS

		private void populateRecentDialedNumbers()
		{
			GLItem	newItem;

			lvRedialDropdown.BeginUpdate();

			try
			{
				lvRedialDropdown.Items.Clear();

				List<Client.Agent.DTOs.CompletedDialoutInfo> dialoutsHistory = Globals.SettingsManager.OutboundCallsHistory;

				// Walks the history from its last element backward, so later entries are listed
				// first; a null history yields no rows.
				for (int i = ((null == dialoutsHistory) ? 0 : dialoutsHistory.Count) - 1; i > -1; --i)
				{
					Client.Agent.DTOs.CompletedDialoutInfo dialoutInfo = dialoutsHistory[i];

					if (null != dialoutInfo)
					{
						bool isDup = false;

						for (int k = lvRedialDropdown.Items.Count - 1; k >= 0; k--)
						{
							// Numbers count as duplicates when either is a case-insensitive suffix
							// of the other, so "5551234" and "15551234" collapse to whichever was
							// added first.
							if (lvRedialDropdown.Items[k].Text.EndsWith(dialoutInfo.PhoneNumber, StringComparison.CurrentCultureIgnoreCase) ||
								dialoutInfo.PhoneNumber.EndsWith(lvRedialDropdown.Items[k].Text, StringComparison.CurrentCultureIgnoreCase))
							{
								isDup = true;
							}
						}

						if (!isDup)
						{
							newItem = new GLItem(lvRedialDropdown);
							newItem.SubItems.Add(new GLSubItem() { ForceText = true, Text = dialoutInfo.PhoneNumber });
							// The second column shows the call start in the UI culture's full date
							// and time pattern.
							newItem.SubItems.Add(new GLSubItem() { ForceText = true, Text = dialoutInfo.StartDate.ToString(Thread.CurrentThread.CurrentUICulture.DateTimeFormat.FullDateTimePattern, Thread.CurrentThread.CurrentUICulture) });

							lvRedialDropdown.Items.Add(newItem);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Elsavel.Common.Logging.LogEvent(string.Format("{0} There was an error populating the list of recently dialed numbers", Globals.AgentWebServiceStub.CurrentSession.SessionId), ex);
			}
			finally
			{
				lvRedialDropdown.EndUpdate();
			}
		}

		private void populateAvailableCallerId(DataTable callerIdList, string defaultCallerId)
		{
			try
			{
				// Clearing the selection first keeps the -1 test in appendCallerId true for the
				// first matching item.
				cmbMyCallerId.SelectedIndex = -1;
				cmbMyCallerId.Items.Clear();

				//Add the preferred CallerId as the first entry in the list if its been specified
				if (PreferredCallerId != null)
					appendCallerId(PreferredCallerId.Name + DialoutForm.CallerIdFieldSeparator + PreferredCallerId.Value + DialoutForm.CallerIdCommentSeparator + Globals.ResourceManager.GetString("Msg552"), defaultCallerId);

				//Add the remaining entries, flagging any special entries (MB, FM);
				if (null != callerIdList)
				{
					foreach (DataRow callerIdInfo in callerIdList.Rows)
					{
						// Unboxing to byte needs a byte column; any other type throws, the catch
						// clears the combo, and OnShown then disables caller ID selection.
						switch ((byte)callerIdInfo["ClassId"])
						{
							case (byte)CallerIdTypes.MailBox:
								appendCallerId(callerIdInfo["CallingName"].ToString() + DialoutForm.CallerIdFieldSeparator + callerIdInfo["CallingNumber"].ToString() + DialoutForm.CallerIdCommentSeparator + Globals.ResourceManager.GetString("Msg430"), defaultCallerId);
								break;
							case (byte)CallerIdTypes.FindMe:
								appendCallerId(callerIdInfo["CallingName"].ToString() + DialoutForm.CallerIdFieldSeparator + callerIdInfo["CallingNumber"].ToString() + DialoutForm.CallerIdCommentSeparator + Globals.ResourceManager.GetString("Msg431"), defaultCallerId);
								break;
							default:
								appendCallerId(callerIdInfo["CallingName"].ToString() + DialoutForm.CallerIdFieldSeparator + callerIdInfo["CallingNumber"].ToString(), defaultCallerId);
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				cmbMyCallerId.Items.Clear();
				Elsavel.Common.Logging.LogEvent(string.Format("{0} Error populating available caller id information for dial out.", Globals.AgentWebServiceStub.CurrentSession.SessionId), ex);
			}
		}

		private void appendCallerId(string itemText, string defaultValue)
		{
			int addedIndex = cmbMyCallerId.Items.Add(itemText);
			// Only the first item whose full text, comment suffix included, equals the default
			// case-insensitively gets selected; later equal items are just added.
			if (-1 == cmbMyCallerId.SelectedIndex && 0 == string.Compare(itemText, defaultValue, true))
				cmbMyCallerId.SelectedIndex = addedIndex;
			
		}

		private string getDestinationNumber()
		{
			// because this method name is like a getter, I think this should NOT modify the UI in any way
			return Globals.TranslateToDialableNumber(txtDestination.Text, true);
		}

		#endregion

		#region REDIAL LIST EVENT HANDLERS

		private void lvRedialDropdown_SelectedIndexChanged(Object source, ClickEventArgs e)
		{
			try
			{
				if (lvRedialDropdown.SelectedItems.Count > 0)
				{
					// Copies the number column of the clicked row into the destination box; errors
					// from a bad index are ignored.
					txtDestination.Text = lvRedialDropdown.Items[e.ItemIndex].SubItems[0].Text;
				}
			}
			catch { }
		}

		#endregion

		/// <summary>
		/// Runs after OnShown has enabled or disabled the combo and sets panel visibility and the
		/// starting focus.
		/// </summary>
		private void applyViewSettings()
		{
			if (cmbMyCallerId.Enabled)
			{
				pnlCallerId.Visible = true;
				if (-1 == cmbMyCallerId.SelectedIndex || String.IsNullOrEmpty(cmbMyCallerId.SelectedItem.ToString()))
				{
					cmbMyCallerId.Focus();
					return;
				}
				else if (txtDestination.Enabled)
				{
					txtDestination.Focus();
					return;
				}
			}
			else
			{
				pnlCallerId.Visible = false;
				// With the caller ID panel hidden, the recent list is lengthened by that panel's
				// height to use the freed space.
				lvRedialDropdown.Height += pnlCallerId.Height;
				if (txtDestination.Enabled)
				{
					txtDestination.Focus();
				}
			}
		}

		#region DESIGNER

		/// <summary>
		/// The caller ID panel is docked to the top and the dialog button panel to the bottom, and
		/// the destination panel fills the rest. The combo and its label start disabled until
		/// OnShown finds entries, and the recent list's header height of zero hides its column
		/// titles.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			GLColumn colNumber = new GLColumn();
			GLColumn colDate = new GLColumn();
			lblDestination = new ImLabel();
			toolTip1 = new ToolTip(components);
			btnPhonebook = new ImButton();
			lvRedialDropdown = new BorderListViewEx();
			cmbMyCallerId = new BorderCombobox();
			lblMyCallerId = new ImLabel();
			pnlCallerId = new Panel();
			pnlDestination = new Panel();
			lblRecent = new ImLabel();
			txtDestination = new BorderTextbox();
			dialogPanel = new DialogPanel();
			pnlCallerId.SuspendLayout();
			pnlDestination.SuspendLayout();
			SuspendLayout();
			// 
			// lblDestination
			// 
			lblDestination.AutoSize = true;
			lblDestination.BackColor = Color.Transparent;
			lblDestination.Location = new Point(22, 9);
			lblDestination.Name = "lblDestination";
			lblDestination.Size = new Size(97, 20);
			lblDestination.TabIndex = 4;
			lblDestination.Text = "Not resolved";
			// 
			// btnPhonebook
			// 
			btnPhonebook.AutoSize = true;
			btnPhonebook.BackColor = Color.Transparent;
			btnPhonebook.FlatAppearance.BorderSize = 0;
			btnPhonebook.FlatAppearance.MouseDownBackColor = Color.Transparent;
			btnPhonebook.FlatAppearance.MouseOverBackColor = Color.Transparent;
			btnPhonebook.FlatStyle = FlatStyle.Flat;
			btnPhonebook.ForeColor = Color.FromArgb(0, 152, 219);
			btnPhonebook.HoverImage = Properties.Resources.phone_book_blue_hover;
			btnPhonebook.Image = Properties.Resources.phone_book_blue_regular;
			btnPhonebook.Location = new Point(381, 31);
			btnPhonebook.Name = "btnPhonebook";
			btnPhonebook.PressedImage = Properties.Resources.phone_book_blue_pressed;
			btnPhonebook.RegularImage = Properties.Resources.phone_book_blue_regular;
			btnPhonebook.Size = new Size(36, 38);
			btnPhonebook.TabIndex = 6;
			toolTip1.SetToolTip(btnPhonebook, "Click here to select an entry from the phone book");
			btnPhonebook.UseVisualStyleBackColor = false;
			btnPhonebook.Click += new EventHandler(btnPhonebook_Click);
			// 
			// lvRedialDropdown
			// 
			lvRedialDropdown.AllowColumnResize = true;
			lvRedialDropdown.AllowMultiselect = false;
			lvRedialDropdown.AlternateBackground = Color.White;
			lvRedialDropdown.AlternatingColors = false;
			lvRedialDropdown.AutoHeight = true;
			lvRedialDropdown.BackgroundStretchToFit = true;
			lvRedialDropdown.BorderStyle = BorderStyle.FixedSingle;
			colNumber.ActivatedEmbeddedType = GLActivatedEmbeddedTypes.None;
			colNumber.CheckBoxes = false;
			colNumber.ImageIndex = -1;
			colNumber.Margin = new Padding(16, 0, 0, 0);
			colNumber.MinWidth = 10;
			colNumber.Name = "Name";
			colNumber.NumericSort = false;
			colNumber.Text = "Column";
			colNumber.TextAlignment = ContentAlignment.MiddleLeft;
			colNumber.Width = 120;
			colDate.ActivatedEmbeddedType = GLActivatedEmbeddedTypes.None;
			colDate.CheckBoxes = false;
			colDate.ImageIndex = -1;
			colDate.Margin = new Padding(0);
			colDate.MinWidth = 10;
			colDate.Name = "Namex";
			colDate.NumericSort = false;
			colDate.Text = "Column";
			colDate.TextAlignment = ContentAlignment.MiddleLeft;
			colDate.Width = 140;
			lvRedialDropdown.Columns.AddRange(new GLColumn[] { colNumber, colDate });
			lvRedialDropdown.ControlStyle = GLControlStyles.SuperFlat;
			lvRedialDropdown.FullRowSelect = true;
			lvRedialDropdown.GridColor = Color.Transparent;
			lvRedialDropdown.GridLines = GLGridLines.gridBoth;
			lvRedialDropdown.GridLineStyle = DashStyle.Solid;
			lvRedialDropdown.GridTypes = GLGridTypes.gridNormal;
			lvRedialDropdown.HeaderForeColor = SystemColors.ControlText;
			lvRedialDropdown.HeaderHeight = 0;
			lvRedialDropdown.HeaderVisible = false;
			lvRedialDropdown.HeaderWordWrap = false;
			lvRedialDropdown.HotColumnTracking = true;
			lvRedialDropdown.HotItemTracking = true;
			lvRedialDropdown.HotTrackingColor = Color.FromArgb(212, 242, 255);
			lvRedialDropdown.HoverEvents = false;
			lvRedialDropdown.HoverTime = 1;
			lvRedialDropdown.ImageList = null;
			lvRedialDropdown.ItemHeight = 20;
			lvRedialDropdown.ItemWordWrap = false;
			lvRedialDropdown.Location = new Point(24, 109);
			lvRedialDropdown.Name = "lvRedialDropdown";
			lvRedialDropdown.Padding = new Padding(10, 12, 24, 0);
			lvRedialDropdown.Selectable = true;
			lvRedialDropdown.SelectedTextColor = Color.FromArgb(45, 49, 58);
			lvRedialDropdown.SelectionColor = Color.FromArgb(181, 230, 255);
			lvRedialDropdown.ShowBorder = false;
			lvRedialDropdown.ShowFocusRect = false;
			lvRedialDropdown.Size = new Size(392, 168);
			lvRedialDropdown.SortType = SortTypes.InsertionSort;
			lvRedialDropdown.SuperFlatHeaderColor = Color.FromArgb(143, 147, 153);
			lvRedialDropdown.SuperFlatHeaderForeColor = Color.White;
			lvRedialDropdown.TabIndex = 8;
			lvRedialDropdown.SelectedIndexChanged += new ListViewEx.ClickedEventHandler(lvRedialDropdown_SelectedIndexChanged);
			// 
			// cmbMyCallerId
			// 
			cmbMyCallerId.BorderWidth = 1F;
			cmbMyCallerId.DrawMode = DrawMode.OwnerDrawFixed;
			cmbMyCallerId.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbMyCallerId.Enabled = false;
			cmbMyCallerId.FlatStyle = FlatStyle.Flat;
			cmbMyCallerId.IntegralHeight = false;
			cmbMyCallerId.ItemHeight = 20;
			cmbMyCallerId.Location = new Point(24, 37);
			cmbMyCallerId.Name = "cmbMyCallerId";
			cmbMyCallerId.Size = new Size(391, 26);
			cmbMyCallerId.TabIndex = 2;
			cmbMyCallerId.TextMargin = new Padding(9, 0, 0, 0);
			// 
			// lblMyCallerId
			// 
			lblMyCallerId.AutoSize = true;
			lblMyCallerId.BackColor = Color.Transparent;
			lblMyCallerId.Enabled = false;
			lblMyCallerId.Location = new Point(22, 12);
			lblMyCallerId.Name = "lblMyCallerId";
			lblMyCallerId.Size = new Size(97, 20);
			lblMyCallerId.TabIndex = 1;
			lblMyCallerId.Text = "Not resolved";
			// 
			// pnlCallerId
			// 
			pnlCallerId.BackColor = Color.Transparent;
			pnlCallerId.Controls.Add(cmbMyCallerId);
			pnlCallerId.Controls.Add(lblMyCallerId);
			pnlCallerId.Dock = DockStyle.Top;
			pnlCallerId.Location = new Point(0, 1);
			pnlCallerId.Name = "pnlCallerId";
			pnlCallerId.Size = new Size(440, 77);
			pnlCallerId.TabIndex = 0;
			// 
			// pnlDestination
			// 
			pnlDestination.BackColor = Color.Transparent;
			pnlDestination.Controls.Add(lvRedialDropdown);
			pnlDestination.Controls.Add(lblRecent);
			pnlDestination.Controls.Add(txtDestination);
			pnlDestination.Controls.Add(btnPhonebook);
			pnlDestination.Controls.Add(lblDestination);
			pnlDestination.Dock = DockStyle.Fill;
			pnlDestination.Location = new Point(0, 78);
			pnlDestination.Name = "pnlDestination";
			pnlDestination.Size = new Size(440, 319);
			pnlDestination.TabIndex = 3;
			// 
			// lblRecent
			// 
			lblRecent.AutoSize = true;
			lblRecent.BackColor = Color.Transparent;
			lblRecent.Location = new Point(22, 85);
			lblRecent.Name = "lblRecent";
			lblRecent.Size = new Size(97, 20);
			lblRecent.TabIndex = 7;
			lblRecent.Text = "Not resolved";
			// 
			// txtDestination
			// 
			txtDestination.BackColor = SystemColors.Window;
			txtDestination.Location = new Point(24, 34);
			txtDestination.Name = "txtDestination";
			txtDestination.Padding = new Padding(16, 6, 2, 0);
			txtDestination.PasswordChar = '\0';
			txtDestination.Size = new Size(348, 32);
			txtDestination.TabIndex = 5;
			// 
			// dialogPanel
			// 
			dialogPanel.BackColor = Color.White;
			dialogPanel.Dock = DockStyle.Bottom;
			dialogPanel.Location = new Point(0, 397);
			dialogPanel.Name = "dialogPanel";
			dialogPanel.ResultText = "OK";
			dialogPanel.Size = new Size(440, 74);
			dialogPanel.TabIndex = 9;
			// 
			// DialoutForm
			// 
			AcceptButton = dialogPanel.AcceptButton;
			AutoScaleDimensions = new SizeF(9F, 20F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = dialogPanel.CancelButton;
			ClientSize = new Size(440, 471);
			Controls.Add(pnlDestination);
			Controls.Add(pnlCallerId);
			Controls.Add(dialogPanel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "DialoutForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Controls.SetChildIndex(dialogPanel, 0);
			Controls.SetChildIndex(pnlCallerId, 0);
			Controls.SetChildIndex(pnlDestination, 0);
			pnlCallerId.ResumeLayout(false);
			pnlCallerId.PerformLayout();
			pnlDestination.ResumeLayout(false);
			pnlDestination.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
	}
}
