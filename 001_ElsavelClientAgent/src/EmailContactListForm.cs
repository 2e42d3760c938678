/*
 * Shows a dialog that lists phone-book contacts with a mailbox and lets the user append the
 * selected ones to the To, Cc or Bcc text box. When the form is shown it fetches the global phone
 * book from the agent web service and fills the list view, keeping each entry in its item's Tag.
 * Each recipient button passes its box's text by ref through addSelectedItemsToList, which skips
 * mailboxes already present, and writes the result back. Callers preset or read the three boxes
 * through ToList, CcList and BccList, and OK or Cancel close the dialog with the matching
 * DialogResult. Errors are logged, not shown.
 */
using System;
using System.Windows.Forms;
using Elsavel.Common;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Client.Agent.AgentWebService;
using System.Drawing;
using System.Collections.Generic;
using System.Text;

namespace Elsavel.Client.Agent
{
	/* THIS form shows just Email addresses for Email functionality.
    */
	public class EmailContactListForm : LocalizableForm
	{
		#region Member Variables

		private System.ComponentModel.IContainer components = null;
		private ImLabel lblAvailableContacts;
		private Button btnTo;
		private Button btnCc;
		private Button btnBcc;
		private TextBox txtTo;
		private TextBox txtCc;
		private TextBox txtBcc;
		private ListView lvContacts;
		private ColumnHeader lvFirstName;
		private ColumnHeader lvLastName;
		private ColumnHeader lvEmail;
		private Button btnOK;
		private Button btnCancel;
		private Panel panel1;

		#endregion

		public EmailContactListForm()
		{
			InitializeComponent();
			// The configured font is applied only when auto-sizing is enabled; otherwise the
			// designer font stays.
			if (Globals.SettingsManager.AutoSizeEnabled)
			{
				SetFont(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
			}
		}

		#region Overrides

		/// <summary>
		/// If the Font constructor throws, the error is logged, the previous font is kept and false
		/// is returned.
		/// </summary>
		public bool SetFont(string fontName, float fontSize)
		{
			try
			{
				Font = new Font(fontName, fontSize);
				Invalidate();
				return true;
			}
			catch (Exception ex)
			{
				Logging.LogEvent(string.Format("{0} Error changing contact list font", Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
				return false;
			}
		}

		public string ToList
		{
			get { return txtTo.Text; }
			set { txtTo.Text = value; }
		}

		public string CcList
		{
			get { return txtCc.Text; }
			set { txtCc.Text = value; }
		}

		public string BccList
		{
			get { return txtBcc.Text; }
			set { txtBcc.Text = value; }
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// The wait cursor covers the web-service call, and the finally block restores the
			// default cursor on every path.
			Cursor = Cursors.WaitCursor;
			try
			{
				populateAvailableContacts();
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		#endregion

		#region Private Methods

		private void populateAvailableContacts()
		{
			// EndUpdate sits in finally, so the list is never left suspended after the early
			// return for a null phone book or after an exception.
			lvContacts.BeginUpdate();
			try
			{
				// Clearing first stops a repeated call from duplicating rows.
				lvContacts.Items.Clear();
				var phoneBook = Globals.AgentWebServiceStub.GetGlobalPhoneBook(false);
				if (phoneBook == null)
				{
					return;
				}

				int count = phoneBook.Count;
				for (int i = 0; i < count; i++)
				{
					var entry = phoneBook[i];
					// skip empty entries and entries without a mailbox
					if (entry == null || string.IsNullOrEmpty(entry.Mailbox))
					{
						continue;
					}
					var item = new ListViewItem(entry.FirstName);
					// addSelectedItemsToList reads the entry back from Tag and skips items whose
					// Tag is not a PhoneBookEntry.
					item.Tag = entry;
					item.SubItems.Add(entry.LastName);
					item.SubItems.Add(entry.Mailbox);
					lvContacts.Items.Add(item);
				}
			}
			catch (Exception ex)
			{
				Logging.LogEvent("Error displaying available mailing contacts", ex);
			}
			finally
			{
				lvContacts.EndUpdate();
			}
		}

		private void addSelectedItemsToList(ref string list)
		{
			var sb = new StringBuilder();

			foreach (ListViewItem item in lvContacts.SelectedItems)
			{
				if (!(item.Tag is PhoneBookEntry entry))
				{
					continue;
				}
				string mailbox = entry.Mailbox;
				// ignore the entry if it's already in the list
				if (containsMailbox(list, mailbox))
				{
					continue;
				}
				if (string.IsNullOrEmpty(entry.FirstName) && string.IsNullOrEmpty(entry.LastName))
				{
					sb.AppendFormat("{0}; ", mailbox);
				}
				else
				{
					sb.AppendFormat("\"{0} {1}\" <{2}>; ", entry.FirstName, entry.LastName, mailbox);
				}
			}
			// If nothing new was collected, the caller's text is left exactly as it was.
			if (sb.Length > 0)
			{
				// TrimEnd lets an existing "x; " count as already terminated, so no second
				// separator is added.
				if (list.Length > 0 && !list.TrimEnd().EndsWith(";"))
				{
					sb.Insert(0, "; ");
				}
				sb.Insert(0, list);
				list = sb.ToString();
			}
		}

		/// <summary>
		/// Returns true when one of the separated recipients in the list has exactly this mailbox,
		/// either bare or inside angle brackets.
		/// </summary>
		private static bool containsMailbox(string list, string mailbox)
		{
			foreach (string part in list.Split(';', ','))
			{
				string address = part.Trim();
				int open = address.LastIndexOf('<');
				if (open != -1 && address.EndsWith(">"))
				{
					address = address.Substring(open + 1, address.Length - open - 2).Trim();
				}
				if (string.Equals(address, mailbox, StringComparison.CurrentCultureIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region Event Handlers

		private void btnTo_Click(object sender, EventArgs e)
		{
			try
			{
				// The text is copied into a local because a property cannot be passed by ref, and
				// it is written back only if the call returns normally.
				string toList = txtTo.Text;
				addSelectedItemsToList(ref toList);
				txtTo.Text = toList;
			}
			catch (Exception ex)
			{
				Logging.LogEvent("Error creating <to> mailing list", ex);
			}
		}

		private void btnCc_Click(object sender, EventArgs e)
		{
			try
			{
				string ccList = txtCc.Text;
				addSelectedItemsToList(ref ccList);
				txtCc.Text = ccList;
			}
			catch (Exception ex)
			{
				Logging.LogEvent("Error creating <cc> mailing list", ex);
			}
		}

		private void btnBcc_Click(object sender, EventArgs e)
		{
			try
			{
				string bccList = txtBcc.Text;
				addSelectedItemsToList(ref bccList);
				txtBcc.Text = bccList;
			}
			catch (Exception ex)
			{
				Logging.LogEvent("Error creating <bcc> mailing list", ex);
			}
		}

		#endregion

		/// <summary>
		/// Resource strings replace the designer captions. AutoSize on Cancel lets a longer
		/// translation widen the button.
		/// </summary>
		protected override void ApplyLocalizationSettings()
		{
			Text = Globals.ResourceManager.GetString("Msg401");
			lblAvailableContacts.Text = Globals.ResourceManager.GetString("Msg402");
			btnTo.Text = Globals.ResourceManager.GetString("Msg403");
			btnCc.Text = Globals.ResourceManager.GetString("Msg404");
			btnBcc.Text = Globals.ResourceManager.GetString("Msg405");
			lvEmail.Text = Globals.ResourceManager.GetString("Msg406");
			lvFirstName.Text = Globals.ResourceManager.GetString("ColumnHeader00");
			lvLastName.Text = Globals.ResourceManager.GetString("ColumnHeader01");
			btnOK.Text = Globals.ResourceManager.GetString("OKText");
			btnCancel.Text = Globals.ResourceManager.GetString("CancelText");
			btnCancel.AutoSize = true;
		}

		#region Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The bottom panel holds the buttons and boxes while the list view fills the rest.
		/// AcceptButton and CancelButton tie Enter and Esc to OK and Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			lblAvailableContacts = new ImLabel();
			btnTo = new Button();
			btnCc = new Button();
			btnBcc = new Button();
			txtTo = new TextBox();
			txtCc = new TextBox();
			txtBcc = new TextBox();
			lvContacts = new ListView();
			lvFirstName = new ColumnHeader();
			lvLastName = new ColumnHeader();
			lvEmail = new ColumnHeader();
			btnOK = new Button();
			btnCancel = new Button();
			panel1 = new Panel();
			panel1.SuspendLayout();
			SuspendLayout();
			// 
			// lblAvailableContacts
			// 
			lblAvailableContacts.AutoSize = true;
			lblAvailableContacts.BackColor = System.Drawing.Color.Transparent;
			lblAvailableContacts.Dock = DockStyle.Top;
			lblAvailableContacts.FlatStyle = FlatStyle.Flat;
			lblAvailableContacts.Location = new System.Drawing.Point(0, 0);
			lblAvailableContacts.Margin = new Padding(4, 0, 4, 0);
			lblAvailableContacts.Name = "lblAvailableContacts";
			lblAvailableContacts.Size = new System.Drawing.Size(128, 17);
			lblAvailableContacts.TabIndex = 0;
			lblAvailableContacts.Text = "&Available Contacts:";
			// 
			// btnTo
			// 
			btnTo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 181, 106);
			btnTo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 225, 172);
			btnTo.FlatStyle = FlatStyle.Flat;
			btnTo.Location = new System.Drawing.Point(5, 7);
			btnTo.Margin = new Padding(4);
			btnTo.Name = "btnTo";
			btnTo.Size = new System.Drawing.Size(100, 28);
			btnTo.TabIndex = 2;
			btnTo.Text = "&To ->";
			btnTo.UseVisualStyleBackColor = true;
			btnTo.Click += btnTo_Click;
			// 
			// btnCc
			// 
			btnCc.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 181, 106);
			btnCc.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 225, 172);
			btnCc.FlatStyle = FlatStyle.Flat;
			btnCc.Location = new System.Drawing.Point(5, 43);
			btnCc.Margin = new Padding(4);
			btnCc.Name = "btnCc";
			btnCc.Size = new System.Drawing.Size(100, 28);
			btnCc.TabIndex = 4;
			btnCc.Text = "&Cc ->";
			btnCc.UseVisualStyleBackColor = true;
			btnCc.Click += btnCc_Click;
			// 
			// btnBcc
			// 
			btnBcc.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 181, 106);
			btnBcc.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 225, 172);
			btnBcc.FlatStyle = FlatStyle.Flat;
			btnBcc.Location = new System.Drawing.Point(5, 84);
			btnBcc.Margin = new Padding(4);
			btnBcc.Name = "btnBcc";
			btnBcc.Size = new System.Drawing.Size(100, 28);
			btnBcc.TabIndex = 6;
			btnBcc.Text = "&Bcc ->";
			btnBcc.UseVisualStyleBackColor = true;
			btnBcc.Click += btnBcc_Click;
			// 
			// txtTo
			// 
			txtTo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			txtTo.BorderStyle = BorderStyle.FixedSingle;
			txtTo.Location = new System.Drawing.Point(112, 10);
			txtTo.Margin = new Padding(4);
			txtTo.Name = "txtTo";
			txtTo.Size = new System.Drawing.Size(403, 22);
			txtTo.TabIndex = 3;
			// 
			// txtCc
			// 
			txtCc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			txtCc.BorderStyle = BorderStyle.FixedSingle;
			txtCc.Location = new System.Drawing.Point(112, 46);
			txtCc.Margin = new Padding(4);
			txtCc.Name = "txtCc";
			txtCc.Size = new System.Drawing.Size(403, 22);
			txtCc.TabIndex = 5;
			// 
			// txtBcc
			// 
			txtBcc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			txtBcc.BorderStyle = BorderStyle.FixedSingle;
			txtBcc.Location = new System.Drawing.Point(112, 86);
			txtBcc.Margin = new Padding(4);
			txtBcc.Name = "txtBcc";
			txtBcc.Size = new System.Drawing.Size(403, 22);
			txtBcc.TabIndex = 7;
			// 
			// lvContacts
			// 
			lvContacts.BorderStyle = BorderStyle.FixedSingle;
			lvContacts.Columns.AddRange(new ColumnHeader[] { lvFirstName, lvLastName, lvEmail });
			lvContacts.Dock = DockStyle.Fill;
			lvContacts.FullRowSelect = true;
			lvContacts.Location = new System.Drawing.Point(0, 17);
			lvContacts.Margin = new Padding(4);
			lvContacts.Name = "lvContacts";
			lvContacts.ShowGroups = false;
			lvContacts.ShowItemToolTips = true;
			lvContacts.Size = new System.Drawing.Size(521, 188);
			lvContacts.TabIndex = 1;
			lvContacts.UseCompatibleStateImageBehavior = false;
			lvContacts.View = View.Details;
			// 
			// lvFirstName
			// 
			lvFirstName.Text = "First Name";
			lvFirstName.Width = 94;
			// 
			// lvLastName
			// 
			lvLastName.Text = "Last Name";
			lvLastName.Width = 89;
			// 
			// lvEmail
			// 
			lvEmail.Text = "Email";
			lvEmail.Width = 167;
			// 
			// btnOK
			// 
			btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnOK.DialogResult = DialogResult.OK;
			btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 181, 106);
			btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 225, 172);
			btnOK.FlatStyle = FlatStyle.Flat;
			btnOK.Location = new System.Drawing.Point(308, 118);
			btnOK.Margin = new Padding(4);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(100, 28);
			btnOK.TabIndex = 8;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 181, 106);
			btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 225, 172);
			btnCancel.FlatStyle = FlatStyle.Flat;
			btnCancel.Location = new System.Drawing.Point(416, 118);
			btnCancel.Margin = new Padding(4);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(100, 28);
			btnCancel.TabIndex = 9;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			panel1.BackColor = System.Drawing.Color.Transparent;
			panel1.Controls.Add(btnTo);
			panel1.Controls.Add(btnCancel);
			panel1.Controls.Add(btnCc);
			panel1.Controls.Add(btnOK);
			panel1.Controls.Add(btnBcc);
			panel1.Controls.Add(txtTo);
			panel1.Controls.Add(txtBcc);
			panel1.Controls.Add(txtCc);
			panel1.Dock = DockStyle.Bottom;
			panel1.Location = new System.Drawing.Point(0, 205);
			panel1.Margin = new Padding(4);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(521, 156);
			panel1.TabIndex = 10;
			// 
			// frmEmailContactList
			// 
			AcceptButton = btnOK;
			AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(521, 361);
			Controls.Add(lvContacts);
			Controls.Add(panel1);
			Controls.Add(lblAvailableContacts);
			Margin = new Padding(4);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmEmailContactList";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Contacts";
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();

		}

		#endregion
	}
}
