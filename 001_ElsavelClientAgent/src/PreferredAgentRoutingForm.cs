/*
 * Shows a dialog where an agent picks who the preferred agent for a user will be: themselves,
 * another agent from a listing, or nobody. The caller sets PARSettings, PARInfo and PAListing
 * before showing it. OnShown fills the fields and decides which options are enabled and which text
 * describes the current choice. When the dialog closes with OK, OnClosing checks the input and
 * stores the choice, the phone number and the reference number for the caller to read through the
 * getters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Elsavel.Client.Common.UserControls.IM;

using Elsavel.Client.Agent.AgentWebService;

namespace Elsavel.Client.Agent
{
	public class PreferredAgentRoutingForm : ConfigurableForm
	{
		ImLabel lblCurrentPA;
		RadioButton btnMakeMePA;
		RadioButton btnMakeXPA;
		RadioButton btnRemovePA;
		BorderCombobox cmbAllAgents;
        ImLabel label1;
        ImLabel lblNotes;
        BorderTextbox txtNotes;
        ImLabel lblUserRefNo;
        ImLabel lblUserPhoneNo;
        BorderTextbox txtUserRefNo;
        BorderTextbox txtUserPhoneNo;
        DialogPanel dialogPanel;

		private PreferredAgentRoutingSettings _parSettings;
		private PreferredAgentRoutingInfo _parInfo;
		DataTable _paListing;
		/// <summary>
		/// Encoded choice: 0 means the current agent, -1 means remove, and any other value is the
		/// AgentId picked in the combo box.
		/// </summary>
		int _selectedAgentId;
        private string _userPhoneNo;
        private string _userRefNo;

        private IContainer components;

        public PreferredAgentRoutingForm()
		{
			InitializeComponent();

			if (Globals.SettingsManager.AutoSizeEnabled)
				this.Font = new System.Drawing.Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);

            this.Text = Globals.ResourceManager.GetString("WindowTitlePreferredAgentRouting");
		}

        public PreferredAgentRoutingSettings PARSettings
		{
			get{ return _parSettings; }
			set{ _parSettings = value; }
		}

		public PreferredAgentRoutingInfo PARInfo
		{
			get{ return _parInfo; }
			set{ _parInfo = value; }
		}

		public DataTable PAListing
		{
			get{ return _paListing; }
			set{ _paListing = value; }
		}

		public int SelectedAgentId
		{
			get{ return _selectedAgentId; }
		}

		public string AgentNotes
		{
			get{ return txtNotes.Text.Trim(); }
		}


        public string UserPhoneNo
        {
            get { return _userPhoneNo; }
        }

        public string UserRefNo
        {
            get { return _userRefNo; }
        }


		protected override void ApplyLocalizationSettings()
		{
            lblUserPhoneNo.Text = Globals.ResourceManager.GetString("LabelUserPhoneNo");
            lblUserRefNo.Text = Globals.ResourceManager.GetString("LabelUserRefNo");
			btnMakeMePA.Text = Globals.ResourceManager.GetString("LabelMakeMePA");
			btnMakeXPA.Text = Globals.ResourceManager.GetString("LabelMakeXPA");
			btnRemovePA.Text = Globals.ResourceManager.GetString("LabelRemovePA");
			lblNotes.Text = Globals.ResourceManager.GetString("LabelNotes");

            dialogPanel.ResultText = Globals.ResourceManager.GetString("OKText");
            dialogPanel.CancelText = Globals.ResourceManager.GetString("CancelText");
            dialogPanel.CancelButton.AutoSize = true;
		}
		
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// -1 stands for "no routing info". Otherwise it holds the stored preferred agent id,
			// and it may be rewritten to 0 below.
			int paid = -1;
			string paname = string.Empty;
			if (_parInfo == null)
			{
				txtNotes.Text = string.Empty;
			}
			else
			{
				paid = _parInfo.PreferredAgentId;
                txtUserPhoneNo.Text = _parInfo.UserPhoneNumber ?? string.Empty;
                txtUserRefNo.Text = _parInfo.UserRefNo ?? string.Empty;
				txtNotes.Text = _parInfo.AgentNotes ?? string.Empty;
			}

			btnMakeMePA.Checked = false;
			btnMakeXPA.Checked = false;
			btnRemovePA.Checked = false;

			// DataSource is cleared before DisplayMember and ValueMember are set, then rebound
			// further down. The combo box stays disabled until the "other agent" option is
			// checked.
			cmbAllAgents.DataSource = null;
			cmbAllAgents.DisplayMember = "FullName";
			cmbAllAgents.ValueMember = "AgentId";
			cmbAllAgents.Enabled = false;

			btnMakeMePA.Enabled = true;
			// Picking another agent needs both the permission setting and at least one row in the
			// listing.
			btnMakeXPA.Enabled = (_parSettings != null && _parSettings.AgentCanSetOtherAgentAsPreferred && _paListing != null && _paListing.Rows.Count > 0);
			btnRemovePA.Enabled = (_parSettings != null && _parSettings.AgentCanRemovePreferredAgent); 

			if (_paListing != null)
			{
				if (paid > 0)
				{
					// The filter is built from an int, so no quoting is needed.
					DataRow[] rows = _paListing.Select("AgentId=" + paid.ToString());
					if (rows == null || rows.Length == 0)
					{
						paname = string.Empty;
					}
					else
					{                        
						// The usernames are compared case-insensitively. If the stored preferred
						// agent is the logged-in agent, paid becomes 0, and the "make me" option
						// is then pre-checked and disabled.
						if (String.Compare(Globals.AgentWebServiceStub.CurrentSession.Username, rows[0]["Username"].ToString(), true) == 0)
						{
							paid = 0;
							paname = string.Empty;
						}
						else
						{
							paname = rows[0]["FullName"].ToString();
						}
					}
				}

				// Sorting the DefaultView before binding lists agents by name, while the value of
				// each item is still its AgentId.
				_paListing.DefaultView.Sort = "FullName ASC";
				cmbAllAgents.DataSource = _paListing.DefaultView;
			}


			// For example, when PARInfo is null, paid stays -1 and the label shows Msg452. When
			// PreferredAgentId is 42 and no row matches, the label shows Msg454 formatted with 42,
			// followed by Msg455.
			if (paid == -1)
			{
				lblCurrentPA.Text = Globals.ResourceManager.GetString("Msg452");
			}
			else
			{
				if (paid == 0) 
				{
					lblCurrentPA.Text = Globals.ResourceManager.GetString("Msg453");
					btnMakeMePA.Checked = true;
					btnMakeMePA.Enabled = false;
				}
				else
				{
					if (string.IsNullOrEmpty(paname))
						lblCurrentPA.Text = string.Format(Globals.ResourceManager.GetString("Msg454"), paid) + " " + Globals.ResourceManager.GetString("Msg455");
					else
						lblCurrentPA.Text = paname + " " + Globals.ResourceManager.GetString("Msg455");
				}
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);

			// Validation runs only for an OK close that has not already been cancelled; Cancel
			// closes without storing anything.
			if (e.Cancel || DialogResult != DialogResult.OK)
				return;

			if (btnMakeMePA.Checked)
				_selectedAgentId = 0;
			else if (btnMakeXPA.Checked)
				_selectedAgentId = (int)cmbAllAgents.SelectedValue;
			else if (btnRemovePA.Checked)
				_selectedAgentId = -1;
			else
			{
				// None of the three options is checked, so the dialog stays open.
				e.Cancel = true;
				MessageBox.Show(this, Globals.ResourceManager.GetString("Msg450"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

            // Only the digits of the phone number are kept. At least one of the phone number or
            // the reference number must be non-empty, or the close is cancelled.
            _userPhoneNo = Globals.GetDigits(txtUserPhoneNo.Text);
            _userRefNo = txtUserRefNo.Text.Trim();
            if (string.IsNullOrEmpty(_userPhoneNo) && string.IsNullOrEmpty(_userRefNo))
            {
                e.Cancel = true;
                MessageBox.Show(this, Globals.ResourceManager.GetString("Msg451"), Globals.ResourceManager.GetString("ErrorText"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtUserPhoneNo.Focus();
                return;
            }

        }

		/// <summary>
		/// Wired in InitializeComponent, this keeps the agent list usable only while its option is
		/// selected.
		/// </summary>
		private void btnMakeXPa_CheckedChanged(object sender, EventArgs e)
		{
			cmbAllAgents.Enabled = btnMakeXPA.Checked;
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout. The dialog panel supplies the form's Accept and Cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblCurrentPA = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.dialogPanel = new Elsavel.Client.Common.UserControls.IM.DialogPanel();
            this.btnMakeMePA = new System.Windows.Forms.RadioButton();
            this.btnMakeXPA = new System.Windows.Forms.RadioButton();
            this.btnRemovePA = new System.Windows.Forms.RadioButton();
            this.cmbAllAgents = new Elsavel.Client.Common.UserControls.IM.BorderCombobox();
            this.label1 = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.lblNotes = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.txtNotes = new Elsavel.Client.Common.UserControls.IM.BorderTextbox();
            this.lblUserRefNo = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.lblUserPhoneNo = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.txtUserRefNo = new Elsavel.Client.Common.UserControls.IM.BorderTextbox();
            this.txtUserPhoneNo = new Elsavel.Client.Common.UserControls.IM.BorderTextbox();
            this.SuspendLayout();
            // 
            // lblCurrentPA
            // 
            this.lblCurrentPA.AutoSize = true;
            this.lblCurrentPA.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentPA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCurrentPA.Location = new System.Drawing.Point(16, 131);
            this.lblCurrentPA.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblCurrentPA.Name = "lblCurrentPA";
            this.lblCurrentPA.Size = new System.Drawing.Size(328, 25);
            this.lblCurrentPA.TabIndex = 4;
            this.lblCurrentPA.Text = "The preferred agent for this user is ...";
            // 
            // dialogPanel
            // 
            this.dialogPanel.BackColor = System.Drawing.Color.White;
            this.dialogPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogPanel.Location = new System.Drawing.Point(0, 456);
            this.dialogPanel.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.dialogPanel.Name = "dialogPanel";
            this.dialogPanel.ResultText = "OK";
            this.dialogPanel.Size = new System.Drawing.Size(899, 48);
            this.dialogPanel.TabIndex = 120;
            // 
            // btnMakeMePA
            // 
            this.btnMakeMePA.AutoSize = true;
            this.btnMakeMePA.BackColor = System.Drawing.Color.Transparent;
            this.btnMakeMePA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMakeMePA.Location = new System.Drawing.Point(16, 167);
            this.btnMakeMePA.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.btnMakeMePA.Name = "btnMakeMePA";
            this.btnMakeMePA.Size = new System.Drawing.Size(390, 29);
            this.btnMakeMePA.TabIndex = 5;
            this.btnMakeMePA.TabStop = true;
            this.btnMakeMePA.Text = "Make me the preferred agent for this user";
            this.btnMakeMePA.UseVisualStyleBackColor = false;
            // 
            // btnMakeXPA
            // 
            this.btnMakeXPA.AutoSize = true;
            this.btnMakeXPA.BackColor = System.Drawing.Color.Transparent;
            this.btnMakeXPA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMakeXPA.Location = new System.Drawing.Point(16, 204);
            this.btnMakeXPA.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.btnMakeXPA.Name = "btnMakeXPA";
            this.btnMakeXPA.Size = new System.Drawing.Size(269, 29);
            this.btnMakeXPA.TabIndex = 6;
            this.btnMakeXPA.TabStop = true;
            this.btnMakeXPA.Text = "Change preferred agent to:";
            this.btnMakeXPA.UseVisualStyleBackColor = false;
            this.btnMakeXPA.CheckedChanged += new System.EventHandler(this.btnMakeXPa_CheckedChanged);
            // 
            // btnRemovePA
            // 
            this.btnRemovePA.AutoSize = true;
            this.btnRemovePA.BackColor = System.Drawing.Color.Transparent;
            this.btnRemovePA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemovePA.Location = new System.Drawing.Point(16, 240);
            this.btnRemovePA.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.btnRemovePA.Name = "btnRemovePA";
            this.btnRemovePA.Size = new System.Drawing.Size(381, 29);
            this.btnRemovePA.TabIndex = 8;
            this.btnRemovePA.TabStop = true;
            this.btnRemovePA.Text = "Remove the preferred agent for this user";
            this.btnRemovePA.UseVisualStyleBackColor = false;
            // 
            // cmbAllAgents
            // 
            this.cmbAllAgents.BorderWidth = 1F;
            this.cmbAllAgents.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbAllAgents.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAllAgents.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbAllAgents.FormattingEnabled = true;
            this.cmbAllAgents.ItemHeight = 24;
            this.cmbAllAgents.Location = new System.Drawing.Point(417, 200);
            this.cmbAllAgents.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.cmbAllAgents.Name = "cmbAllAgents";
            this.cmbAllAgents.Size = new System.Drawing.Size(460, 30);
            this.cmbAllAgents.TabIndex = 7;
            this.cmbAllAgents.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Location = new System.Drawing.Point(20, 408);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 25);
            this.label1.TabIndex = 119;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.BackColor = System.Drawing.Color.Transparent;
            this.lblNotes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblNotes.Location = new System.Drawing.Point(16, 279);
            this.lblNotes.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(69, 25);
            this.lblNotes.TabIndex = 9;
            this.lblNotes.Text = "Notes:";
            // 
            // txtNotes
            // 
            this.txtNotes.Location = new System.Drawing.Point(16, 310);
            this.txtNotes.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.txtNotes.MaxLength = 1024;
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(860, 125);
            this.txtNotes.TabIndex = 10;
            // 
            // lblUserRefNo
            // 
            this.lblUserRefNo.AutoSize = true;
            this.lblUserRefNo.BackColor = System.Drawing.Color.Transparent;
            this.lblUserRefNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblUserRefNo.Location = new System.Drawing.Point(560, 22);
            this.lblUserRefNo.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblUserRefNo.Name = "lblUserRefNo";
            this.lblUserRefNo.Size = new System.Drawing.Size(231, 25);
            this.lblUserRefNo.TabIndex = 2;
            this.lblUserRefNo.Text = "User\'s reference number:";
            // 
            // lblUserPhoneNo
            // 
            this.lblUserPhoneNo.AutoSize = true;
            this.lblUserPhoneNo.BackColor = System.Drawing.Color.Transparent;
            this.lblUserPhoneNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblUserPhoneNo.Location = new System.Drawing.Point(16, 22);
            this.lblUserPhoneNo.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblUserPhoneNo.Name = "lblUserPhoneNo";
            this.lblUserPhoneNo.Size = new System.Drawing.Size(204, 25);
            this.lblUserPhoneNo.TabIndex = 0;
            this.lblUserPhoneNo.Text = "User\'s phone number:";
            // 
            // txtUserRefNo
            // 
            this.txtUserRefNo.Location = new System.Drawing.Point(560, 52);
            this.txtUserRefNo.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.txtUserRefNo.MaxLength = 32;
            this.txtUserRefNo.Name = "txtUserRefNo";
            this.txtUserRefNo.Size = new System.Drawing.Size(313, 30);
            this.txtUserRefNo.TabIndex = 3;
            // 
            // txtUserPhoneNo
            // 
            this.txtUserPhoneNo.Location = new System.Drawing.Point(16, 52);
            this.txtUserPhoneNo.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.txtUserPhoneNo.MaxLength = 32;
            this.txtUserPhoneNo.Name = "txtUserPhoneNo";
            this.txtUserPhoneNo.Size = new System.Drawing.Size(313, 30);
            this.txtUserPhoneNo.TabIndex = 1;
            // 
            // PreferredAgentRoutingForm
            // 
            this.AcceptButton = this.dialogPanel.AcceptButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.dialogPanel.CancelButton;
            this.ClientSize = new System.Drawing.Size(899, 504);
            this.Controls.Add(this.txtUserPhoneNo);
            this.Controls.Add(this.txtUserRefNo);
            this.Controls.Add(this.lblUserPhoneNo);
            this.Controls.Add(this.lblUserRefNo);
            this.Controls.Add(this.txtNotes);
            this.Controls.Add(this.lblNotes);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbAllAgents);
            this.Controls.Add(this.btnRemovePA);
            this.Controls.Add(this.btnMakeXPA);
            this.Controls.Add(this.btnMakeMePA);
            this.Controls.Add(this.dialogPanel);
            this.Controls.Add(this.lblCurrentPA);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferredAgentRoutingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmPreferredAgentRouting";
            this.Controls.SetChildIndex(this.lblCurrentPA, 0);
            this.Controls.SetChildIndex(this.dialogPanel, 0);
            this.Controls.SetChildIndex(this.btnMakeMePA, 0);
            this.Controls.SetChildIndex(this.btnMakeXPA, 0);
            this.Controls.SetChildIndex(this.btnRemovePA, 0);
            this.Controls.SetChildIndex(this.cmbAllAgents, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.lblNotes, 0);
            this.Controls.SetChildIndex(this.txtNotes, 0);
            this.Controls.SetChildIndex(this.lblUserRefNo, 0);
            this.Controls.SetChildIndex(this.lblUserPhoneNo, 0);
            this.Controls.SetChildIndex(this.txtUserRefNo, 0);
            this.Controls.SetChildIndex(this.txtUserPhoneNo, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
