using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Elsavel.Client.Common.UserControls.IM;

using ImLabel = Elsavel.Client.Common.UserControls.IM.ImLabel;

namespace Elsavel.Client.Agent
{
	partial class CustomerJourneyForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		private Panel pnlSearchCriteria;
		private ImButton btnNext1;
		private BorderTextbox txtSCPostalCode;
		private ImLabel lblPostalCode;
		private BorderTextbox txtSCEmailAddress;
		private ImLabel lblEmailAddress;
		private BorderTextbox txtSCPhoneNo;
		private ImLabel lblPhoneNumber;
		private ImLabel lblEnterSearchCriteria;
		private Panel pnlNegativeSearchResults;
		private ImButton btnBack1;
		private ImButton btnCreateCustomer;
		private ImLabel lblNoMatchesFound;
		private Panel pnlCustomerInfo;
		private ImButton btnBack2;
		private ImButton btnUpdateProfile;
		private Panel pnlPositiveSearchResults;
		private ImButton benNext3;
		private ImButton btnBack3;
		private ImButton btnMergeProfiles;
		private DataGridView grdCustProfiles;
		private ImLabel lblNMatchesFound;
		private BorderTextbox txtCustMobilePhoneNo;
		private BorderTextbox txtCustEmailAddress;
		private ImLabel lblCustEmailAddress;
		private BorderTextbox txtCustPostalCode;
		private ImLabel lblCustPostalCode;
		private ImLabel lblCustMobileNumber;
		private BorderTextbox txtCustPhoneNo;
		private ImLabel lblCustPhoneNumber;
		private BorderTextbox txtCustLastName;
		private ImLabel lblCustLastName;
		private BorderTextbox txtCustFirstName;
		private ImLabel lblCustFirstName;
		private BorderTextbox txtCustTitle;
		private ImLabel lblCustTitle;
		private ImButton btnRefresh;
		private DataGridView grdInteractions;
		private NumericUpDown udDays;
		private Label lblDays;
		private Label lblRecentInteractions;
		private DataGridViewTextBoxColumn titleDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn firstNameDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn lastNameDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn phoneNumberDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn mobileNumberDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn emailAddressDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn postalCodeDataGridViewTextBoxColumn;
		private BindingSource CustomerInfoBindingSource;
		private BindingSource CustomerInteractionsBindingSource;
		private ImButton btnRegisterInteraction;
		private ImButton btnClose1;
		private Panel pnlCustInteractions;
		private Panel pnlCustNotes;
		private Panel pnlCustGeneral;
		private ToolStrip tsCustTabs;
		private ToolStripButton btnCustGeneral;
		private ToolStripButton btnCustNotes;
		private ToolStripButton btnCustInteractions;
		private BorderTextbox txtCustNotes;
		private DataGridViewTextBoxColumn InteractionDate;
		private DataGridViewTextBoxColumn InteractionTypeDesc;
		private DataGridViewTextBoxColumn queueNameDataGridViewTextBoxColumn;
		private DataGridViewLinkColumn classificationDataGridViewColumn;
		private Bevel bevel2;
		private Bevel bevel1;
		private Panel pnlCusInfoFooter;
		private TableLayoutPanel panel2;
		private Bevel bevel4;
		private Panel panel3;
		private Bevel bevel3;
		private Panel pnlNegativeSearchFooter;
		private Bevel bevel5;
		private Panel pnlMatchesFoundFooter;
		private Panel pnlPositiveSearchHeader;
		private Bevel bevel6;
		private Bevel bevel7;
		private Bevel bevel8;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			pnlSearchCriteria = new Panel();
			bevel4 = new Bevel();
			panel3 = new Panel();
			btnNext1 = new ImButton();
			txtSCPostalCode = new BorderTextbox();
			lblPostalCode = new ImLabel();
			txtSCEmailAddress = new BorderTextbox();
			lblEmailAddress = new ImLabel();
			txtSCPhoneNo = new BorderTextbox();
			lblPhoneNumber = new ImLabel();
			lblEnterSearchCriteria = new ImLabel();
			pnlNegativeSearchResults = new Panel();
			bevel3 = new Bevel();
			pnlNegativeSearchFooter = new Panel();
			btnCreateCustomer = new ImButton();
			btnBack1 = new ImButton();
			lblNoMatchesFound = new ImLabel();
			pnlCustomerInfo = new Panel();
			pnlCustGeneral = new Panel();
			bevel8 = new Bevel();
			bevel7 = new Bevel();
			txtCustMobilePhoneNo = new BorderTextbox();
			txtCustEmailAddress = new BorderTextbox();
			btnRegisterInteraction = new ImButton();
			lblCustTitle = new ImLabel();
			txtCustTitle = new BorderTextbox();
			lblCustEmailAddress = new ImLabel();
			lblCustFirstName = new ImLabel();
			txtCustPostalCode = new BorderTextbox();
			txtCustFirstName = new BorderTextbox();
			lblCustPostalCode = new ImLabel();
			lblCustLastName = new ImLabel();
			lblCustMobileNumber = new ImLabel();
			txtCustLastName = new BorderTextbox();
			txtCustPhoneNo = new BorderTextbox();
			lblCustPhoneNumber = new ImLabel();
			bevel2 = new Bevel();
			bevel1 = new Bevel();
			tsCustTabs = new ToolStrip();
			btnCustGeneral = new ToolStripButton();
			btnCustNotes = new ToolStripButton();
			btnCustInteractions = new ToolStripButton();
			pnlCusInfoFooter = new Panel();
			btnUpdateProfile = new ImButton();
			btnBack2 = new ImButton();
			btnClose1 = new ImButton();
			pnlCustInteractions = new Panel();
			panel2 = new TableLayoutPanel();
			lblRecentInteractions = new Label();
			udDays = new NumericUpDown();
			lblDays = new Label();
			btnRefresh = new ImButton();
			grdInteractions = new DataGridView();
			InteractionDate = new DataGridViewTextBoxColumn();
			InteractionTypeDesc = new DataGridViewTextBoxColumn();
			queueNameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			classificationDataGridViewColumn = new DataGridViewLinkColumn();
			CustomerInteractionsBindingSource = new BindingSource( components );
			pnlCustNotes = new Panel();
			txtCustNotes = new BorderTextbox();
			pnlPositiveSearchResults = new Panel();
			bevel5 = new Bevel();
			pnlMatchesFoundFooter = new Panel();
			benNext3 = new ImButton();
			btnMergeProfiles = new ImButton();
			btnBack3 = new ImButton();
			grdCustProfiles = new DataGridView();
			titleDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			firstNameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			lastNameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			phoneNumberDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			mobileNumberDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			emailAddressDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			postalCodeDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			CustomerInfoBindingSource = new BindingSource( components );
			pnlPositiveSearchHeader = new Panel();
			bevel6 = new Bevel();
			lblNMatchesFound = new ImLabel();
			pnlSearchCriteria.SuspendLayout();
			panel3.SuspendLayout();
			pnlNegativeSearchResults.SuspendLayout();
			pnlNegativeSearchFooter.SuspendLayout();
			pnlCustomerInfo.SuspendLayout();
			pnlCustGeneral.SuspendLayout();
			tsCustTabs.SuspendLayout();
			pnlCusInfoFooter.SuspendLayout();
			pnlCustInteractions.SuspendLayout();
			panel2.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)udDays ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)grdInteractions ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)CustomerInteractionsBindingSource ).BeginInit();
			pnlCustNotes.SuspendLayout();
			pnlPositiveSearchResults.SuspendLayout();
			pnlMatchesFoundFooter.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)grdCustProfiles ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)CustomerInfoBindingSource ).BeginInit();
			pnlPositiveSearchHeader.SuspendLayout();
			SuspendLayout();
			// 
			// pnlSearchCriteria
			// 
			pnlSearchCriteria.BackColor = Color.Transparent;
			pnlSearchCriteria.Controls.Add( bevel4 );
			pnlSearchCriteria.Controls.Add( panel3 );
			pnlSearchCriteria.Controls.Add( txtSCPostalCode );
			pnlSearchCriteria.Controls.Add( lblPostalCode );
			pnlSearchCriteria.Controls.Add( txtSCEmailAddress );
			pnlSearchCriteria.Controls.Add( lblEmailAddress );
			pnlSearchCriteria.Controls.Add( txtSCPhoneNo );
			pnlSearchCriteria.Controls.Add( lblPhoneNumber );
			pnlSearchCriteria.Controls.Add( lblEnterSearchCriteria );
			pnlSearchCriteria.Dock = DockStyle.Fill;
			pnlSearchCriteria.Location = new Point( 0, 1 );
			pnlSearchCriteria.Margin = new Padding( 4 );
			pnlSearchCriteria.Name = "pnlSearchCriteria";
			pnlSearchCriteria.Size = new Size( 637, 349 );
			pnlSearchCriteria.TabIndex = 0;
			// 
			// bevel4
			// 
			bevel4.BorderStyle = BorderStyle.Fixed3D;
			bevel4.Dock = DockStyle.Bottom;
			bevel4.FlatStyle = FlatStyle.Flat;
			bevel4.Location = new Point( 0, 289 );
			bevel4.Margin = new Padding( 4, 0, 4, 0 );
			bevel4.Name = "bevel4";
			bevel4.Size = new Size( 637, 1 );
			bevel4.TabIndex = 10;
			bevel4.Text = "bevel4";
			// 
			// panel3
			// 
			panel3.BackColor = Color.White;
			panel3.Controls.Add( btnNext1 );
			panel3.Dock = DockStyle.Bottom;
			panel3.Location = new Point( 0, 290 );
			panel3.Margin = new Padding( 4 );
			panel3.Name = "panel3";
			panel3.Size = new Size( 637, 59 );
			panel3.TabIndex = 9;
			// 
			// btnNext1
			// 
			btnNext1.BackColor = Color.FromArgb( 0, 152, 219 );
			btnNext1.CapitalizeText = true;
			btnNext1.FlatAppearance.BorderSize = 0;
			btnNext1.FlatAppearance.MouseDownBackColor = Color.FromArgb( 14, 110, 168 );
			btnNext1.FlatAppearance.MouseOverBackColor = Color.FromArgb( 0, 133, 199 );
			btnNext1.FlatStyle = FlatStyle.Flat;
			btnNext1.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 204 );
			btnNext1.ForeColor = Color.White;
			btnNext1.HoverImage = null;
			btnNext1.IsPrimary = true;
			btnNext1.Location = new Point( 496, 12 );
			btnNext1.Margin = new Padding( 4 );
			btnNext1.Name = "btnNext1";
			btnNext1.PressedImage = null;
			btnNext1.RegularImage = null;
			btnNext1.Size = new Size( 123, 34 );
			btnNext1.TabIndex = 8;
			btnNext1.Text = "NEXT";
			btnNext1.UseVisualStyleBackColor = false;
			btnNext1.Click += btnSearch_Click;
			// 
			// txtSCPostalCode
			// 
			txtSCPostalCode.Location = new Point( 471, 124 );
			txtSCPostalCode.Margin = new Padding( 4 );
			txtSCPostalCode.MaxLength = 16;
			txtSCPostalCode.Name = "txtSCPostalCode";
			txtSCPostalCode.Size = new Size( 132, 22 );
			txtSCPostalCode.TabIndex = 7;
			// 
			// lblPostalCode
			// 
			lblPostalCode.AutoSize = true;
			lblPostalCode.FlatStyle = FlatStyle.Flat;
			lblPostalCode.Location = new Point( 467, 103 );
			lblPostalCode.Margin = new Padding( 4, 0, 4, 0 );
			lblPostalCode.Name = "lblPostalCode";
			lblPostalCode.Size = new Size( 112, 17 );
			lblPostalCode.TabIndex = 6;
			lblPostalCode.Text = "Zip/Postal Code:";
			// 
			// txtSCEmailAddress
			// 
			txtSCEmailAddress.Location = new Point( 239, 124 );
			txtSCEmailAddress.Margin = new Padding( 4 );
			txtSCEmailAddress.MaxLength = 255;
			txtSCEmailAddress.Name = "txtSCEmailAddress";
			txtSCEmailAddress.Size = new Size( 185, 22 );
			txtSCEmailAddress.TabIndex = 5;
			// 
			// lblEmailAddress
			// 
			lblEmailAddress.AutoSize = true;
			lblEmailAddress.FlatStyle = FlatStyle.Flat;
			lblEmailAddress.Location = new Point( 235, 103 );
			lblEmailAddress.Margin = new Padding( 4, 0, 4, 0 );
			lblEmailAddress.Name = "lblEmailAddress";
			lblEmailAddress.Size = new Size( 102, 17 );
			lblEmailAddress.TabIndex = 4;
			lblEmailAddress.Text = "Email Address:";
			// 
			// txtSCPhoneNo
			// 
			txtSCPhoneNo.Location = new Point( 45, 124 );
			txtSCPhoneNo.Margin = new Padding( 4 );
			txtSCPhoneNo.MaxLength = 32;
			txtSCPhoneNo.Name = "txtSCPhoneNo";
			txtSCPhoneNo.Size = new Size( 139, 22 );
			txtSCPhoneNo.TabIndex = 3;
			// 
			// lblPhoneNumber
			// 
			lblPhoneNumber.AutoSize = true;
			lblPhoneNumber.FlatStyle = FlatStyle.Flat;
			lblPhoneNumber.Location = new Point( 41, 103 );
			lblPhoneNumber.Margin = new Padding( 4, 0, 4, 0 );
			lblPhoneNumber.Name = "lblPhoneNumber";
			lblPhoneNumber.Size = new Size( 107, 17 );
			lblPhoneNumber.TabIndex = 2;
			lblPhoneNumber.Text = "Phone Number:";
			// 
			// lblEnterSearchCriteria
			// 
			lblEnterSearchCriteria.FlatStyle = FlatStyle.Flat;
			lblEnterSearchCriteria.Location = new Point( 9, 22 );
			lblEnterSearchCriteria.Margin = new Padding( 4, 0, 4, 0 );
			lblEnterSearchCriteria.Name = "lblEnterSearchCriteria";
			lblEnterSearchCriteria.Size = new Size( 569, 31 );
			lblEnterSearchCriteria.TabIndex = 1;
			lblEnterSearchCriteria.Text = "Please enter your search criteria:";
			// 
			// pnlNegativeSearchResults
			// 
			pnlNegativeSearchResults.BackColor = Color.Transparent;
			pnlNegativeSearchResults.Controls.Add( bevel3 );
			pnlNegativeSearchResults.Controls.Add( pnlNegativeSearchFooter );
			pnlNegativeSearchResults.Controls.Add( lblNoMatchesFound );
			pnlNegativeSearchResults.Dock = DockStyle.Fill;
			pnlNegativeSearchResults.Location = new Point( 0, 1 );
			pnlNegativeSearchResults.Margin = new Padding( 4 );
			pnlNegativeSearchResults.Name = "pnlNegativeSearchResults";
			pnlNegativeSearchResults.Size = new Size( 637, 349 );
			pnlNegativeSearchResults.TabIndex = 60;
			// 
			// bevel3
			// 
			bevel3.BorderStyle = BorderStyle.Fixed3D;
			bevel3.Dock = DockStyle.Bottom;
			bevel3.FlatStyle = FlatStyle.Flat;
			bevel3.Location = new Point( 0, 289 );
			bevel3.Margin = new Padding( 4, 0, 4, 0 );
			bevel3.Name = "bevel3";
			bevel3.Size = new Size( 637, 1 );
			bevel3.TabIndex = 65;
			bevel3.Text = "bevel3";
			// 
			// pnlNegativeSearchFooter
			// 
			pnlNegativeSearchFooter.BackColor = Color.White;
			pnlNegativeSearchFooter.Controls.Add( btnCreateCustomer );
			pnlNegativeSearchFooter.Controls.Add( btnBack1 );
			pnlNegativeSearchFooter.Dock = DockStyle.Bottom;
			pnlNegativeSearchFooter.Location = new Point( 0, 290 );
			pnlNegativeSearchFooter.Margin = new Padding( 4 );
			pnlNegativeSearchFooter.Name = "pnlNegativeSearchFooter";
			pnlNegativeSearchFooter.Size = new Size( 637, 59 );
			pnlNegativeSearchFooter.TabIndex = 64;
			// 
			// btnCreateCustomer
			// 
			btnCreateCustomer.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCreateCustomer.BackColor = Color.FromArgb( 0, 152, 219 );
			btnCreateCustomer.CapitalizeText = true;
			btnCreateCustomer.FlatAppearance.BorderSize = 0;
			btnCreateCustomer.FlatAppearance.MouseDownBackColor = Color.FromArgb( 14, 110, 168 );
			btnCreateCustomer.FlatAppearance.MouseOverBackColor = Color.FromArgb( 0, 133, 199 );
			btnCreateCustomer.FlatStyle = FlatStyle.Flat;
			btnCreateCustomer.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 204 );
			btnCreateCustomer.ForeColor = Color.White;
			btnCreateCustomer.HoverImage = null;
			btnCreateCustomer.IsPrimary = true;
			btnCreateCustomer.Location = new Point( 423, 12 );
			btnCreateCustomer.Margin = new Padding( 4 );
			btnCreateCustomer.Name = "btnCreateCustomer";
			btnCreateCustomer.PressedImage = null;
			btnCreateCustomer.RegularImage = null;
			btnCreateCustomer.Size = new Size( 200, 34 );
			btnCreateCustomer.TabIndex = 63;
			btnCreateCustomer.Text = "CREATE CUSTOMER";
			btnCreateCustomer.UseVisualStyleBackColor = false;
			btnCreateCustomer.Click += btnCreateCustomer_Click;
			// 
			// btnBack1
			// 
			btnBack1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnBack1.BackColor = Color.Transparent;
			btnBack1.CapitalizeText = true;
			btnBack1.FlatAppearance.BorderSize = 0;
			btnBack1.FlatAppearance.MouseDownBackColor = Color.Transparent;
			btnBack1.FlatAppearance.MouseOverBackColor = Color.Transparent;
			btnBack1.FlatStyle = FlatStyle.Flat;
			btnBack1.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 204 );
			btnBack1.ForeColor = Color.FromArgb( 0, 152, 219 );
			btnBack1.HoverImage = null;
			btnBack1.IsRegular = true;
			btnBack1.Location = new Point( 292, 12 );
			btnBack1.Margin = new Padding( 4 );
			btnBack1.Name = "btnBack1";
			btnBack1.PressedImage = null;
			btnBack1.RegularImage = null;
			btnBack1.Size = new Size( 123, 34 );
			btnBack1.TabIndex = 62;
			btnBack1.Text = "BACK";
			btnBack1.UseVisualStyleBackColor = false;
			btnBack1.Click += btnBack_Click;
			// 
			// lblNoMatchesFound
			// 
			lblNoMatchesFound.BackColor = Color.Transparent;
			lblNoMatchesFound.FlatStyle = FlatStyle.Flat;
			lblNoMatchesFound.Location = new Point( 9, 22 );
			lblNoMatchesFound.Margin = new Padding( 4, 0, 4, 0 );
			lblNoMatchesFound.Name = "lblNoMatchesFound";
			lblNoMatchesFound.Size = new Size( 569, 31 );
			lblNoMatchesFound.TabIndex = 61;
			lblNoMatchesFound.Text = "No matches found";
			// 
			// pnlCustomerInfo
			// 
			pnlCustomerInfo.BackColor = Color.Transparent;
			pnlCustomerInfo.Controls.Add( pnlCustGeneral );
			pnlCustomerInfo.Controls.Add( bevel2 );
			pnlCustomerInfo.Controls.Add( bevel1 );
			pnlCustomerInfo.Controls.Add( tsCustTabs );
			pnlCustomerInfo.Controls.Add( pnlCusInfoFooter );
			pnlCustomerInfo.Controls.Add( pnlCustInteractions );
			pnlCustomerInfo.Controls.Add( pnlCustNotes );
			pnlCustomerInfo.Dock = DockStyle.Fill;
			pnlCustomerInfo.Location = new Point( 0, 1 );
			pnlCustomerInfo.Margin = new Padding( 4 );
			pnlCustomerInfo.Name = "pnlCustomerInfo";
			pnlCustomerInfo.Size = new Size( 637, 349 );
			pnlCustomerInfo.TabIndex = 2;
			// 
			// pnlCustGeneral
			// 
			pnlCustGeneral.Controls.Add( bevel8 );
			pnlCustGeneral.Controls.Add( bevel7 );
			pnlCustGeneral.Controls.Add( txtCustMobilePhoneNo );
			pnlCustGeneral.Controls.Add( txtCustEmailAddress );
			pnlCustGeneral.Controls.Add( btnRegisterInteraction );
			pnlCustGeneral.Controls.Add( lblCustTitle );
			pnlCustGeneral.Controls.Add( txtCustTitle );
			pnlCustGeneral.Controls.Add( lblCustEmailAddress );
			pnlCustGeneral.Controls.Add( lblCustFirstName );
			pnlCustGeneral.Controls.Add( txtCustPostalCode );
			pnlCustGeneral.Controls.Add( txtCustFirstName );
			pnlCustGeneral.Controls.Add( lblCustPostalCode );
			pnlCustGeneral.Controls.Add( lblCustLastName );
			pnlCustGeneral.Controls.Add( lblCustMobileNumber );
			pnlCustGeneral.Controls.Add( txtCustLastName );
			pnlCustGeneral.Controls.Add( txtCustPhoneNo );
			pnlCustGeneral.Controls.Add( lblCustPhoneNumber );
			pnlCustGeneral.Location = new Point( 0, 31 );
			pnlCustGeneral.Margin = new Padding( 0 );
			pnlCustGeneral.Name = "pnlCustGeneral";
			pnlCustGeneral.Size = new Size( 637, 260 );
			pnlCustGeneral.TabIndex = 55;
			// 
			// bevel8
			// 
			bevel8.BorderStyle = BorderStyle.Fixed3D;
			bevel8.Dock = DockStyle.Bottom;
			bevel8.FlatStyle = FlatStyle.Flat;
			bevel8.Location = new Point( 0, 259 );
			bevel8.Margin = new Padding( 4, 0, 4, 0 );
			bevel8.Name = "bevel8";
			bevel8.Size = new Size( 637, 1 );
			bevel8.TabIndex = 16;
			bevel8.Text = "bevel8";
			// 
			// bevel7
			// 
			bevel7.BorderStyle = BorderStyle.Fixed3D;
			bevel7.Dock = DockStyle.Top;
			bevel7.FlatStyle = FlatStyle.Flat;
			bevel7.Location = new Point( 0, 0 );
			bevel7.Margin = new Padding( 4, 0, 4, 0 );
			bevel7.Name = "bevel7";
			bevel7.Size = new Size( 637, 1 );
			bevel7.TabIndex = 15;
			bevel7.Text = "bevel7";
			// 
			// txtCustMobilePhoneNo
			// 
			txtCustMobilePhoneNo.Location = new Point( 381, 98 );
			txtCustMobilePhoneNo.Margin = new Padding( 4 );
			txtCustMobilePhoneNo.MaxLength = 32;
			txtCustMobilePhoneNo.Name = "txtCustMobilePhoneNo";
			txtCustMobilePhoneNo.Size = new Size( 235, 22 );
			txtCustMobilePhoneNo.TabIndex = 9;
			// 
			// txtCustEmailAddress
			// 
			txtCustEmailAddress.Location = new Point( 276, 165 );
			txtCustEmailAddress.Margin = new Padding( 4 );
			txtCustEmailAddress.MaxLength = 255;
			txtCustEmailAddress.Name = "txtCustEmailAddress";
			txtCustEmailAddress.Size = new Size( 340, 22 );
			txtCustEmailAddress.TabIndex = 13;
			// 
			// btnRegisterInteraction
			// 
			btnRegisterInteraction.AutoSize = true;
			btnRegisterInteraction.BackColor = Color.Transparent;
			btnRegisterInteraction.FlatAppearance.MouseDownBackColor = Color.Transparent;
			btnRegisterInteraction.FlatAppearance.MouseOverBackColor = Color.Transparent;
			btnRegisterInteraction.FlatStyle = FlatStyle.Flat;
			btnRegisterInteraction.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 204 );
			btnRegisterInteraction.ForeColor = Color.FromArgb( 0, 152, 219 );
			btnRegisterInteraction.HoverImage = null;
			btnRegisterInteraction.ImageAlign = ContentAlignment.MiddleRight;
			btnRegisterInteraction.IsRegular = true;
			btnRegisterInteraction.Location = new Point( 356, 197 );
			btnRegisterInteraction.Margin = new Padding( 4 );
			btnRegisterInteraction.Name = "btnRegisterInteraction";
			btnRegisterInteraction.PressedImage = null;
			btnRegisterInteraction.RegularImage = null;
			btnRegisterInteraction.Size = new Size( 261, 37 );
			btnRegisterInteraction.TabIndex = 14;
			btnRegisterInteraction.Text = "Register Interaction";
			btnRegisterInteraction.TextAlign = ContentAlignment.MiddleRight;
			btnRegisterInteraction.UseVisualStyleBackColor = false;
			btnRegisterInteraction.Click += btnRegisterInteraction_Click;
			// 
			// lblCustTitle
			// 
			lblCustTitle.AutoSize = true;
			lblCustTitle.FlatStyle = FlatStyle.Flat;
			lblCustTitle.Location = new Point( 23, 12 );
			lblCustTitle.Margin = new Padding( 4, 0, 4, 0 );
			lblCustTitle.Name = "lblCustTitle";
			lblCustTitle.Size = new Size( 39, 17 );
			lblCustTitle.TabIndex = 0;
			lblCustTitle.Text = "Title:";
			// 
			// txtCustTitle
			// 
			txtCustTitle.Location = new Point( 21, 34 );
			txtCustTitle.Margin = new Padding( 4 );
			txtCustTitle.MaxLength = 4;
			txtCustTitle.Name = "txtCustTitle";
			txtCustTitle.Size = new Size( 107, 22 );
			txtCustTitle.TabIndex = 1;
			// 
			// lblCustEmailAddress
			// 
			lblCustEmailAddress.AutoSize = true;
			lblCustEmailAddress.FlatStyle = FlatStyle.Flat;
			lblCustEmailAddress.Location = new Point( 272, 144 );
			lblCustEmailAddress.Margin = new Padding( 4, 0, 4, 0 );
			lblCustEmailAddress.Name = "lblCustEmailAddress";
			lblCustEmailAddress.Size = new Size( 102, 17 );
			lblCustEmailAddress.TabIndex = 12;
			lblCustEmailAddress.Text = "Email Address:";
			// 
			// lblCustFirstName
			// 
			lblCustFirstName.AutoSize = true;
			lblCustFirstName.FlatStyle = FlatStyle.Flat;
			lblCustFirstName.Location = new Point( 133, 12 );
			lblCustFirstName.Margin = new Padding( 4, 0, 4, 0 );
			lblCustFirstName.Name = "lblCustFirstName";
			lblCustFirstName.Size = new Size( 80, 17 );
			lblCustFirstName.TabIndex = 2;
			lblCustFirstName.Text = "First Name:";
			// 
			// txtCustPostalCode
			// 
			txtCustPostalCode.Location = new Point( 137, 165 );
			txtCustPostalCode.Margin = new Padding( 4 );
			txtCustPostalCode.MaxLength = 8;
			txtCustPostalCode.Name = "txtCustPostalCode";
			txtCustPostalCode.Size = new Size( 129, 22 );
			txtCustPostalCode.TabIndex = 11;
			// 
			// txtCustFirstName
			// 
			txtCustFirstName.Location = new Point( 137, 34 );
			txtCustFirstName.Margin = new Padding( 4 );
			txtCustFirstName.MaxLength = 80;
			txtCustFirstName.Name = "txtCustFirstName";
			txtCustFirstName.Size = new Size( 235, 22 );
			txtCustFirstName.TabIndex = 3;
			// 
			// lblCustPostalCode
			// 
			lblCustPostalCode.AutoSize = true;
			lblCustPostalCode.FlatStyle = FlatStyle.Flat;
			lblCustPostalCode.Location = new Point( 133, 144 );
			lblCustPostalCode.Margin = new Padding( 4, 0, 4, 0 );
			lblCustPostalCode.Name = "lblCustPostalCode";
			lblCustPostalCode.Size = new Size( 88, 17 );
			lblCustPostalCode.TabIndex = 10;
			lblCustPostalCode.Text = "Postal Code:";
			// 
			// lblCustLastName
			// 
			lblCustLastName.AutoSize = true;
			lblCustLastName.FlatStyle = FlatStyle.Flat;
			lblCustLastName.Location = new Point( 380, 12 );
			lblCustLastName.Margin = new Padding( 4, 0, 4, 0 );
			lblCustLastName.Name = "lblCustLastName";
			lblCustLastName.Size = new Size( 80, 17 );
			lblCustLastName.TabIndex = 4;
			lblCustLastName.Text = "Last Name:";
			// 
			// lblCustMobileNumber
			// 
			lblCustMobileNumber.AutoSize = true;
			lblCustMobileNumber.FlatStyle = FlatStyle.Flat;
			lblCustMobileNumber.Location = new Point( 379, 79 );
			lblCustMobileNumber.Margin = new Padding( 4, 0, 4, 0 );
			lblCustMobileNumber.Name = "lblCustMobileNumber";
			lblCustMobileNumber.Size = new Size( 107, 17 );
			lblCustMobileNumber.TabIndex = 8;
			lblCustMobileNumber.Text = "Mobile Number:";
			// 
			// txtCustLastName
			// 
			txtCustLastName.Location = new Point( 381, 34 );
			txtCustLastName.Margin = new Padding( 4 );
			txtCustLastName.MaxLength = 80;
			txtCustLastName.Name = "txtCustLastName";
			txtCustLastName.Size = new Size( 235, 22 );
			txtCustLastName.TabIndex = 5;
			// 
			// txtCustPhoneNo
			// 
			txtCustPhoneNo.Location = new Point( 137, 98 );
			txtCustPhoneNo.Margin = new Padding( 4 );
			txtCustPhoneNo.MaxLength = 32;
			txtCustPhoneNo.Name = "txtCustPhoneNo";
			txtCustPhoneNo.Size = new Size( 235, 22 );
			txtCustPhoneNo.TabIndex = 7;
			// 
			// lblCustPhoneNumber
			// 
			lblCustPhoneNumber.AutoSize = true;
			lblCustPhoneNumber.FlatStyle = FlatStyle.Flat;
			lblCustPhoneNumber.Location = new Point( 135, 78 );
			lblCustPhoneNumber.Margin = new Padding( 4, 0, 4, 0 );
			lblCustPhoneNumber.Name = "lblCustPhoneNumber";
			lblCustPhoneNumber.Size = new Size( 107, 17 );
			lblCustPhoneNumber.TabIndex = 6;
			lblCustPhoneNumber.Text = "Phone Number:";
			// 
			// bevel2
			// 
			bevel2.BorderStyle = BorderStyle.Fixed3D;
			bevel2.Dock = DockStyle.Bottom;
			bevel2.FlatStyle = FlatStyle.Flat;
			bevel2.Location = new Point( 0, 290 );
			bevel2.Margin = new Padding( 4, 0, 4, 0 );
			bevel2.Name = "bevel2";
			bevel2.Size = new Size( 637, 1 );
			bevel2.TabIndex = 61;
			bevel2.Text = "bevel2";
			// 
			// bevel1
			// 
			bevel1.BorderStyle = BorderStyle.Fixed3D;
			bevel1.Dock = DockStyle.Top;
			bevel1.FlatStyle = FlatStyle.Flat;
			bevel1.Location = new Point( 0, 27 );
			bevel1.Margin = new Padding( 4, 0, 4, 0 );
			bevel1.Name = "bevel1";
			bevel1.Size = new Size( 637, 1 );
			bevel1.TabIndex = 60;
			bevel1.Text = "bevel1";
			// 
			// tsCustTabs
			// 
			tsCustTabs.GripStyle = ToolStripGripStyle.Hidden;
			tsCustTabs.ImageScalingSize = new Size( 20, 20 );
			tsCustTabs.Items.AddRange( new ToolStripItem[] { btnCustGeneral, btnCustNotes, btnCustInteractions } );
			tsCustTabs.Location = new Point( 0, 0 );
			tsCustTabs.Name = "tsCustTabs";
			tsCustTabs.Size = new Size( 637, 27 );
			tsCustTabs.TabIndex = 58;
			// 
			// btnCustGeneral
			// 
			btnCustGeneral.DisplayStyle = ToolStripItemDisplayStyle.Text;
			btnCustGeneral.ImageTransparentColor = Color.Magenta;
			btnCustGeneral.Name = "btnCustGeneral";
			btnCustGeneral.Padding = new Padding( 16, 0, 0, 0 );
			btnCustGeneral.Size = new Size( 80, 24 );
			btnCustGeneral.Text = "General";
			btnCustGeneral.Click += btnCustGeneral_Click;
			// 
			// btnCustNotes
			// 
			btnCustNotes.DisplayStyle = ToolStripItemDisplayStyle.Text;
			btnCustNotes.ImageTransparentColor = Color.Magenta;
			btnCustNotes.Name = "btnCustNotes";
			btnCustNotes.Size = new Size( 52, 24 );
			btnCustNotes.Text = "Notes";
			btnCustNotes.Click += btnCustNotes_Click;
			// 
			// btnCustInteractions
			// 
			btnCustInteractions.DisplayStyle = ToolStripItemDisplayStyle.Text;
			btnCustInteractions.ImageTransparentColor = Color.Magenta;
			btnCustInteractions.Name = "btnCustInteractions";
			btnCustInteractions.Padding = new Padding( 12, 0, 0, 0 );
			btnCustInteractions.Size = new Size( 151, 24 );
			btnCustInteractions.Text = "Recent Interactions";
			btnCustInteractions.Click += btnCustInteractions_Click;
			// 
			// pnlCusInfoFooter
			// 
			pnlCusInfoFooter.BackColor = Color.White;
			pnlCusInfoFooter.Controls.Add( btnUpdateProfile );
			pnlCusInfoFooter.Controls.Add( btnBack2 );
			pnlCusInfoFooter.Controls.Add( btnClose1 );
			pnlCusInfoFooter.Dock = DockStyle.Bottom;
			pnlCusInfoFooter.Location = new Point( 0, 291 );
			pnlCusInfoFooter.Margin = new Padding( 4 );
			pnlCusInfoFooter.Name = "pnlCusInfoFooter";
			pnlCusInfoFooter.Size = new Size( 637, 58 );
			pnlCusInfoFooter.TabIndex = 59;
			// 
			// btnUpdateProfile
			// 
			btnUpdateProfile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btnUpdateProfile.BackColor = Color.FromArgb( 0, 152, 219 );
			btnUpdateProfile.CapitalizeText = true;
			btnUpdateProfile.FlatAppearance.BorderSize = 0;
			btnUpdateProfile.FlatAppearance.MouseDownBackColor = Color.FromArgb( 14, 110, 168 );
			btnUpdateProfile.FlatAppearance.MouseOverBackColor = Color.FromArgb( 0, 133, 199 );
			btnUpdateProfile.FlatStyle = FlatStyle.Flat;
			btnUpdateProfile.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 204 );
			btnUpdateProfile.ForeColor = Color.White;
			btnUpdateProfile.HoverImage = null;
			btnUpdateProfile.IsPrimary = true;
			btnUpdateProfile.Location = new Point( 13, 11 );
			btnUpdateProfile.Margin = new Padding( 4 );
			btnUpdateProfile.Name = "btnUpdateProfile";
			btnUpdateProfile.PressedImage = null;
			btnUpdateProfile.RegularImage = null;
			btnUpdateProfile.Size = new Size( 253, 34 );
			btnUpdateProfile.TabIndex = 40;
			btnUpdateProfile.Text = "UPDATE PROFILE";
			btnUpdateProfile.UseVisualStyleBackColor = false;
			btnUpdateProfile.Click += btnUpdateProfile_Click;
			// 
			// btnBack2
			// 
			btnBack2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnBack2.BackColor = Color.Transparent;
			btnBack2.CapitalizeText = true;
			btnBack2.FlatAppearance.BorderSize = 0;
			btnBack2.FlatAppearance.MouseDownBackColor = Color.Transparent;
			btnBack2.FlatAppearance.MouseOverBackColor = Color.Transparent;
			btnBack2.FlatStyle = FlatStyle.Flat;
			btnBack2.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 204 );
			btnBack2.ForeColor = Color.FromArgb( 0, 152, 219 );
			btnBack2.HoverImage = null;
			btnBack2.Location = new Point( 368, 11 );
			btnBack2.Margin = new Padding( 4 );
			btnBack2.Name = "btnBack2";
			btnBack2.PressedImage = null;
			btnBack2.RegularImage = null;
			btnBack2.Size = new Size( 123, 34 );
			btnBack2.TabIndex = 50;
			btnBack2.Text = "BACK";
			btnBack2.UseVisualStyleBackColor = false;
			btnBack2.Click += btnBack2_Click;
			// 
			// btnClose1
			// 
			btnClose1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnClose1.BackColor = Color.Transparent;
			btnClose1.CapitalizeText = true;
			btnClose1.FlatAppearance.BorderSize = 0;
			btnClose1.FlatAppearance.MouseDownBackColor = Color.Transparent;
			btnClose1.FlatAppearance.MouseOverBackColor = Color.Transparent;
			btnClose1.FlatStyle = FlatStyle.Flat;
			btnClose1.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 204 );
			btnClose1.ForeColor = Color.FromArgb( 0, 152, 219 );
			btnClose1.HoverImage = null;
			btnClose1.IsRegular = true;
			btnClose1.Location = new Point( 499, 11 );
			btnClose1.Margin = new Padding( 4 );
			btnClose1.Name = "btnClose1";
			btnClose1.PressedImage = null;
			btnClose1.RegularImage = null;
			btnClose1.Size = new Size( 123, 34 );
			btnClose1.TabIndex = 54;
			btnClose1.Text = "CLOSE";
			btnClose1.UseVisualStyleBackColor = false;
			btnClose1.Click += btnClose1_Click;
			// 
			// pnlCustInteractions
			// 
			pnlCustInteractions.Controls.Add( panel2 );
			pnlCustInteractions.Controls.Add( grdInteractions );
			pnlCustInteractions.Location = new Point( 0, 33 );
			pnlCustInteractions.Margin = new Padding( 4 );
			pnlCustInteractions.Name = "pnlCustInteractions";
			pnlCustInteractions.Size = new Size( 637, 251 );
			pnlCustInteractions.TabIndex = 57;
			// 
			// panel2
			// 
			panel2.ColumnCount = 5;
			panel2.ColumnStyles.Add( new ColumnStyle() );
			panel2.ColumnStyles.Add( new ColumnStyle() );
			panel2.ColumnStyles.Add( new ColumnStyle() );
			panel2.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 10F ) );
			panel2.ColumnStyles.Add( new ColumnStyle() );
			panel2.Controls.Add( lblRecentInteractions, 0, 0 );
			panel2.Controls.Add( udDays, 1, 0 );
			panel2.Controls.Add( lblDays, 2, 0 );
			panel2.Controls.Add( btnRefresh, 4, 0 );
			panel2.Dock = DockStyle.Top;
			panel2.Location = new Point( 0, 0 );
			panel2.Margin = new Padding( 4 );
			panel2.Name = "panel2";
			panel2.RowCount = 1;
			panel2.RowStyles.Add( new RowStyle() );
			panel2.Size = new Size( 637, 52 );
			panel2.TabIndex = 5;
			// 
			// lblRecentInteractions
			// 
			lblRecentInteractions.AutoSize = true;
			lblRecentInteractions.Dock = DockStyle.Fill;
			lblRecentInteractions.FlatStyle = FlatStyle.Flat;
			lblRecentInteractions.Location = new Point( 4, 0 );
			lblRecentInteractions.Margin = new Padding( 4, 0, 4, 0 );
			lblRecentInteractions.MinimumSize = new Size( 187, 16 );
			lblRecentInteractions.Name = "lblRecentInteractions";
			lblRecentInteractions.Size = new Size( 187, 52 );
			lblRecentInteractions.TabIndex = 0;
			lblRecentInteractions.Text = "Interactions within the last: ";
			lblRecentInteractions.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// udDays
			// 
			udDays.BorderStyle = BorderStyle.FixedSingle;
			udDays.Dock = DockStyle.Fill;
			udDays.Location = new Point( 195, 15 );
			udDays.Margin = new Padding( 0, 15, 0, 0 );
			udDays.Maximum = new decimal( new int[] { 90, 0, 0, 0 } );
			udDays.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
			udDays.Name = "udDays";
			udDays.Size = new Size( 55, 22 );
			udDays.TabIndex = 3;
			udDays.TextAlign = HorizontalAlignment.Center;
			udDays.Value = new decimal( new int[] { 1, 0, 0, 0 } );
			// 
			// lblDays
			// 
			lblDays.AutoSize = true;
			lblDays.Dock = DockStyle.Fill;
			lblDays.FlatStyle = FlatStyle.Flat;
			lblDays.Location = new Point( 254, 0 );
			lblDays.Margin = new Padding( 4, 0, 4, 0 );
			lblDays.Name = "lblDays";
			lblDays.Size = new Size( 38, 52 );
			lblDays.TabIndex = 2;
			lblDays.Text = "days";
			lblDays.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// btnRefresh
			// 
			btnRefresh.BackColor = Color.Transparent;
			btnRefresh.Dock = DockStyle.Right;
			btnRefresh.FlatAppearance.BorderSize = 0;
			btnRefresh.FlatAppearance.MouseDownBackColor = Color.Transparent;
			btnRefresh.FlatAppearance.MouseOverBackColor = Color.Transparent;
			btnRefresh.FlatStyle = FlatStyle.Flat;
			btnRefresh.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 204 );
			btnRefresh.ForeColor = Color.FromArgb( 0, 152, 219 );
			btnRefresh.HoverImage = null;
			btnRefresh.IsRegular = true;
			btnRefresh.Location = new Point( 529, 4 );
			btnRefresh.Margin = new Padding( 4 );
			btnRefresh.Name = "btnRefresh";
			btnRefresh.PressedImage = null;
			btnRefresh.RegularImage = null;
			btnRefresh.Size = new Size( 104, 44 );
			btnRefresh.TabIndex = 3;
			btnRefresh.Text = "Refresh";
			btnRefresh.UseVisualStyleBackColor = false;
			btnRefresh.Click += btnRefresh_Click;
			// 
			// grdInteractions
			// 
			grdInteractions.AllowUserToAddRows = false;
			grdInteractions.AllowUserToDeleteRows = false;
			grdInteractions.AllowUserToResizeRows = false;
			grdInteractions.Anchor =  AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			grdInteractions.AutoGenerateColumns = false;
			grdInteractions.BackgroundColor = Color.White;
			grdInteractions.BorderStyle = BorderStyle.None;
			grdInteractions.CellBorderStyle = DataGridViewCellBorderStyle.None;
			grdInteractions.ColumnHeadersHeight = 29;
			grdInteractions.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			grdInteractions.Columns.AddRange( new DataGridViewColumn[] { InteractionDate, InteractionTypeDesc, queueNameDataGridViewTextBoxColumn, classificationDataGridViewColumn } );
			grdInteractions.DataSource = CustomerInteractionsBindingSource;
			grdInteractions.EditMode = DataGridViewEditMode.EditProgrammatically;
			grdInteractions.EnableHeadersVisualStyles = false;
			grdInteractions.Location = new Point( 0, 50 );
			grdInteractions.Margin = new Padding( 21, 4, 4, 4 );
			grdInteractions.Name = "grdInteractions";
			grdInteractions.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			grdInteractions.RowHeadersVisible = false;
			grdInteractions.RowHeadersWidth = 51;
			grdInteractions.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grdInteractions.Size = new Size( 640, 206 );
			grdInteractions.TabIndex = 4;
			grdInteractions.CellContentClick += grdInteractions_CellContentClick;
			// 
			// InteractionDate
			// 
			InteractionDate.DataPropertyName = "InteractionDate";
			InteractionDate.HeaderText = "Interaction Date";
			InteractionDate.MinimumWidth = 6;
			InteractionDate.Name = "InteractionDate";
			InteractionDate.Width = 125;
			// 
			// InteractionTypeDesc
			// 
			InteractionTypeDesc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			InteractionTypeDesc.DataPropertyName = "InteractionTypeDesc";
			InteractionTypeDesc.HeaderText = "Interaction Type";
			InteractionTypeDesc.MinimumWidth = 6;
			InteractionTypeDesc.Name = "InteractionTypeDesc";
			// 
			// queueNameDataGridViewTextBoxColumn
			// 
			queueNameDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			queueNameDataGridViewTextBoxColumn.DataPropertyName = "QueueName";
			queueNameDataGridViewTextBoxColumn.HeaderText = "Queue";
			queueNameDataGridViewTextBoxColumn.MinimumWidth = 6;
			queueNameDataGridViewTextBoxColumn.Name = "queueNameDataGridViewTextBoxColumn";
			// 
			// classificationDataGridViewColumn
			// 
			classificationDataGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			classificationDataGridViewColumn.DataPropertyName = "ClassificationText";
			classificationDataGridViewColumn.HeaderText = "";
			classificationDataGridViewColumn.MinimumWidth = 6;
			classificationDataGridViewColumn.Name = "classificationDataGridViewColumn";
			classificationDataGridViewColumn.ReadOnly = true;
			classificationDataGridViewColumn.Resizable = DataGridViewTriState.True;
			classificationDataGridViewColumn.SortMode = DataGridViewColumnSortMode.Automatic;
			classificationDataGridViewColumn.Text = "Classification";
			classificationDataGridViewColumn.UseColumnTextForLinkValue = true;
			// 
			// CustomerInteractionsBindingSource
			// 
			CustomerInteractionsBindingSource.DataSource = typeof( Elsavel.Client.Agent.CustomerJourney.InteractionHistoryItem );
			// 
			// pnlCustNotes
			// 
			pnlCustNotes.Controls.Add( txtCustNotes );
			pnlCustNotes.Location = new Point( 0, 31 );
			pnlCustNotes.Margin = new Padding( 4 );
			pnlCustNotes.Name = "pnlCustNotes";
			pnlCustNotes.Size = new Size( 637, 258 );
			pnlCustNotes.TabIndex = 56;
			// 
			// txtCustNotes
			// 
			txtCustNotes.Dock = DockStyle.Fill;
			txtCustNotes.Location = new Point( 0, 0 );
			txtCustNotes.Margin = new Padding( 21, 20, 4, 4 );
			txtCustNotes.MaxLength = 4046;
			txtCustNotes.Multiline = true;
			txtCustNotes.Name = "txtCustNotes";
			txtCustNotes.Size = new Size( 637, 258 );
			txtCustNotes.TabIndex = 5;
			// 
			// pnlPositiveSearchResults
			// 
			pnlPositiveSearchResults.BackColor = Color.Transparent;
			pnlPositiveSearchResults.Controls.Add( bevel5 );
			pnlPositiveSearchResults.Controls.Add( pnlMatchesFoundFooter );
			pnlPositiveSearchResults.Controls.Add( grdCustProfiles );
			pnlPositiveSearchResults.Controls.Add( pnlPositiveSearchHeader );
			pnlPositiveSearchResults.Dock = DockStyle.Fill;
			pnlPositiveSearchResults.Location = new Point( 0, 1 );
			pnlPositiveSearchResults.Margin = new Padding( 4 );
			pnlPositiveSearchResults.Name = "pnlPositiveSearchResults";
			pnlPositiveSearchResults.Size = new Size( 637, 349 );
			pnlPositiveSearchResults.TabIndex = 10;
			// 
			// bevel5
			// 
			bevel5.BorderStyle = BorderStyle.Fixed3D;
			bevel5.Dock = DockStyle.Bottom;
			bevel5.FlatStyle = FlatStyle.Flat;
			bevel5.Location = new Point( 0, 289 );
			bevel5.Margin = new Padding( 4, 0, 4, 0 );
			bevel5.Name = "bevel5";
			bevel5.Size = new Size( 637, 1 );
			bevel5.TabIndex = 17;
			bevel5.Text = "bevel5";
			// 
			// pnlMatchesFoundFooter
			// 
			pnlMatchesFoundFooter.BackColor = Color.White;
			pnlMatchesFoundFooter.Controls.Add( benNext3 );
			pnlMatchesFoundFooter.Controls.Add( btnMergeProfiles );
			pnlMatchesFoundFooter.Controls.Add( btnBack3 );
			pnlMatchesFoundFooter.Dock = DockStyle.Bottom;
			pnlMatchesFoundFooter.Location = new Point( 0, 290 );
			pnlMatchesFoundFooter.Margin = new Padding( 4 );
			pnlMatchesFoundFooter.Name = "pnlMatchesFoundFooter";
			pnlMatchesFoundFooter.Size = new Size( 637, 59 );
			pnlMatchesFoundFooter.TabIndex = 16;
			// 
			// benNext3
			// 
			benNext3.BackColor = Color.FromArgb( 0, 152, 219 );
			benNext3.CapitalizeText = true;
			benNext3.FlatAppearance.BorderSize = 0;
			benNext3.FlatAppearance.MouseDownBackColor = Color.FromArgb( 14, 110, 168 );
			benNext3.FlatAppearance.MouseOverBackColor = Color.FromArgb( 0, 133, 199 );
			benNext3.FlatStyle = FlatStyle.Flat;
			benNext3.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 204 );
			benNext3.ForeColor = Color.White;
			benNext3.HoverImage = null;
			benNext3.IsPrimary = true;
			benNext3.Location = new Point( 500, 12 );
			benNext3.Margin = new Padding( 4 );
			benNext3.Name = "benNext3";
			benNext3.PressedImage = null;
			benNext3.RegularImage = null;
			benNext3.Size = new Size( 123, 34 );
			benNext3.TabIndex = 15;
			benNext3.Text = "NEXT";
			benNext3.UseVisualStyleBackColor = false;
			benNext3.Click += btnViewCustInfo_Click;
			// 
			// btnMergeProfiles
			// 
			btnMergeProfiles.BackColor = Color.Transparent;
			btnMergeProfiles.CapitalizeText = true;
			btnMergeProfiles.FlatAppearance.MouseDownBackColor = Color.Transparent;
			btnMergeProfiles.FlatAppearance.MouseOverBackColor = Color.Transparent;
			btnMergeProfiles.FlatStyle = FlatStyle.Flat;
			btnMergeProfiles.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 204 );
			btnMergeProfiles.ForeColor = Color.FromArgb( 0, 152, 219 );
			btnMergeProfiles.HoverImage = null;
			btnMergeProfiles.IsRegular = true;
			btnMergeProfiles.Location = new Point( 8, 12 );
			btnMergeProfiles.Margin = new Padding( 4 );
			btnMergeProfiles.Name = "btnMergeProfiles";
			btnMergeProfiles.PressedImage = null;
			btnMergeProfiles.RegularImage = null;
			btnMergeProfiles.Size = new Size( 211, 34 );
			btnMergeProfiles.TabIndex = 13;
			btnMergeProfiles.Text = "MERGE PROFILES";
			btnMergeProfiles.UseVisualStyleBackColor = false;
			btnMergeProfiles.Click += btnMergeProfiles_Click;
			// 
			// btnBack3
			// 
			btnBack3.BackColor = Color.Transparent;
			btnBack3.CapitalizeText = true;
			btnBack3.FlatAppearance.BorderSize = 0;
			btnBack3.FlatAppearance.MouseDownBackColor = Color.Transparent;
			btnBack3.FlatAppearance.MouseOverBackColor = Color.Transparent;
			btnBack3.FlatStyle = FlatStyle.Flat;
			btnBack3.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 204 );
			btnBack3.ForeColor = Color.FromArgb( 0, 152, 219 );
			btnBack3.HoverImage = null;
			btnBack3.IsRegular = true;
			btnBack3.Location = new Point( 369, 12 );
			btnBack3.Margin = new Padding( 4 );
			btnBack3.Name = "btnBack3";
			btnBack3.PressedImage = null;
			btnBack3.RegularImage = null;
			btnBack3.Size = new Size( 123, 34 );
			btnBack3.TabIndex = 14;
			btnBack3.Text = "BACK";
			btnBack3.UseVisualStyleBackColor = false;
			btnBack3.Click += btnBackToSearch_Click;
			// 
			// grdCustProfiles
			// 
			grdCustProfiles.AllowUserToAddRows = false;
			grdCustProfiles.AllowUserToDeleteRows = false;
			grdCustProfiles.AllowUserToOrderColumns = true;
			grdCustProfiles.AllowUserToResizeRows = false;
			grdCustProfiles.AutoGenerateColumns = false;
			grdCustProfiles.BackgroundColor = Color.White;
			grdCustProfiles.BorderStyle = BorderStyle.None;
			grdCustProfiles.CellBorderStyle = DataGridViewCellBorderStyle.None;
			grdCustProfiles.ColumnHeadersHeight = 29;
			grdCustProfiles.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			grdCustProfiles.Columns.AddRange( new DataGridViewColumn[] { titleDataGridViewTextBoxColumn, firstNameDataGridViewTextBoxColumn, lastNameDataGridViewTextBoxColumn, phoneNumberDataGridViewTextBoxColumn, mobileNumberDataGridViewTextBoxColumn, emailAddressDataGridViewTextBoxColumn, postalCodeDataGridViewTextBoxColumn } );
			grdCustProfiles.DataSource = CustomerInfoBindingSource;
			grdCustProfiles.EditMode = DataGridViewEditMode.EditProgrammatically;
			grdCustProfiles.EnableHeadersVisualStyles = false;
			grdCustProfiles.Location = new Point( 0, 43 );
			grdCustProfiles.Margin = new Padding( 4 );
			grdCustProfiles.Name = "grdCustProfiles";
			grdCustProfiles.ReadOnly = true;
			grdCustProfiles.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			grdCustProfiles.RowHeadersVisible = false;
			grdCustProfiles.RowHeadersWidth = 51;
			grdCustProfiles.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grdCustProfiles.ShowCellErrors = false;
			grdCustProfiles.ShowEditingIcon = false;
			grdCustProfiles.ShowRowErrors = false;
			grdCustProfiles.Size = new Size( 633, 247 );
			grdCustProfiles.TabIndex = 12;
			grdCustProfiles.VirtualMode = true;
			// 
			// titleDataGridViewTextBoxColumn
			// 
			titleDataGridViewTextBoxColumn.DataPropertyName = "Title";
			titleDataGridViewTextBoxColumn.HeaderText = "Title";
			titleDataGridViewTextBoxColumn.MaxInputLength = 3;
			titleDataGridViewTextBoxColumn.MinimumWidth = 6;
			titleDataGridViewTextBoxColumn.Name = "titleDataGridViewTextBoxColumn";
			titleDataGridViewTextBoxColumn.ReadOnly = true;
			titleDataGridViewTextBoxColumn.Width = 50;
			// 
			// firstNameDataGridViewTextBoxColumn
			// 
			firstNameDataGridViewTextBoxColumn.DataPropertyName = "FirstName";
			firstNameDataGridViewTextBoxColumn.HeaderText = "First Name";
			firstNameDataGridViewTextBoxColumn.MaxInputLength = 80;
			firstNameDataGridViewTextBoxColumn.MinimumWidth = 6;
			firstNameDataGridViewTextBoxColumn.Name = "firstNameDataGridViewTextBoxColumn";
			firstNameDataGridViewTextBoxColumn.ReadOnly = true;
			firstNameDataGridViewTextBoxColumn.Width = 125;
			// 
			// lastNameDataGridViewTextBoxColumn
			// 
			lastNameDataGridViewTextBoxColumn.DataPropertyName = "LastName";
			lastNameDataGridViewTextBoxColumn.HeaderText = "Last Name";
			lastNameDataGridViewTextBoxColumn.MaxInputLength = 80;
			lastNameDataGridViewTextBoxColumn.MinimumWidth = 6;
			lastNameDataGridViewTextBoxColumn.Name = "lastNameDataGridViewTextBoxColumn";
			lastNameDataGridViewTextBoxColumn.ReadOnly = true;
			lastNameDataGridViewTextBoxColumn.Width = 125;
			// 
			// phoneNumberDataGridViewTextBoxColumn
			// 
			phoneNumberDataGridViewTextBoxColumn.DataPropertyName = "PhoneNumber";
			phoneNumberDataGridViewTextBoxColumn.HeaderText = "Phone Number";
			phoneNumberDataGridViewTextBoxColumn.MaxInputLength = 32;
			phoneNumberDataGridViewTextBoxColumn.MinimumWidth = 6;
			phoneNumberDataGridViewTextBoxColumn.Name = "phoneNumberDataGridViewTextBoxColumn";
			phoneNumberDataGridViewTextBoxColumn.ReadOnly = true;
			phoneNumberDataGridViewTextBoxColumn.Width = 125;
			// 
			// mobileNumberDataGridViewTextBoxColumn
			// 
			mobileNumberDataGridViewTextBoxColumn.DataPropertyName = "MobileNumber";
			mobileNumberDataGridViewTextBoxColumn.HeaderText = "Mobile Number";
			mobileNumberDataGridViewTextBoxColumn.MaxInputLength = 32;
			mobileNumberDataGridViewTextBoxColumn.MinimumWidth = 6;
			mobileNumberDataGridViewTextBoxColumn.Name = "mobileNumberDataGridViewTextBoxColumn";
			mobileNumberDataGridViewTextBoxColumn.ReadOnly = true;
			mobileNumberDataGridViewTextBoxColumn.Width = 125;
			// 
			// emailAddressDataGridViewTextBoxColumn
			// 
			emailAddressDataGridViewTextBoxColumn.DataPropertyName = "EmailAddress";
			emailAddressDataGridViewTextBoxColumn.HeaderText = "Email Address";
			emailAddressDataGridViewTextBoxColumn.MaxInputLength = 255;
			emailAddressDataGridViewTextBoxColumn.MinimumWidth = 6;
			emailAddressDataGridViewTextBoxColumn.Name = "emailAddressDataGridViewTextBoxColumn";
			emailAddressDataGridViewTextBoxColumn.ReadOnly = true;
			emailAddressDataGridViewTextBoxColumn.Width = 125;
			// 
			// postalCodeDataGridViewTextBoxColumn
			// 
			postalCodeDataGridViewTextBoxColumn.DataPropertyName = "PostalCode";
			postalCodeDataGridViewTextBoxColumn.HeaderText = "Postal Code";
			postalCodeDataGridViewTextBoxColumn.MaxInputLength = 8;
			postalCodeDataGridViewTextBoxColumn.MinimumWidth = 6;
			postalCodeDataGridViewTextBoxColumn.Name = "postalCodeDataGridViewTextBoxColumn";
			postalCodeDataGridViewTextBoxColumn.ReadOnly = true;
			postalCodeDataGridViewTextBoxColumn.Width = 125;
			// 
			// CustomerInfoBindingSource
			// 
			CustomerInfoBindingSource.AllowNew = false;
			CustomerInfoBindingSource.DataSource = typeof( Elsavel.Client.Agent.AgentWebService.CustomerInfo );
			// 
			// pnlPositiveSearchHeader
			// 
			pnlPositiveSearchHeader.Controls.Add( bevel6 );
			pnlPositiveSearchHeader.Controls.Add( lblNMatchesFound );
			pnlPositiveSearchHeader.Dock = DockStyle.Top;
			pnlPositiveSearchHeader.Location = new Point( 0, 0 );
			pnlPositiveSearchHeader.Margin = new Padding( 4 );
			pnlPositiveSearchHeader.Name = "pnlPositiveSearchHeader";
			pnlPositiveSearchHeader.Size = new Size( 637, 43 );
			pnlPositiveSearchHeader.TabIndex = 18;
			// 
			// bevel6
			// 
			bevel6.BorderStyle = BorderStyle.Fixed3D;
			bevel6.Dock = DockStyle.Bottom;
			bevel6.FlatStyle = FlatStyle.Flat;
			bevel6.Location = new Point( 0, 42 );
			bevel6.Margin = new Padding( 4, 0, 4, 0 );
			bevel6.Name = "bevel6";
			bevel6.Size = new Size( 637, 1 );
			bevel6.TabIndex = 12;
			bevel6.Text = "bevel6";
			// 
			// lblNMatchesFound
			// 
			lblNMatchesFound.AutoSize = true;
			lblNMatchesFound.FlatStyle = FlatStyle.Flat;
			lblNMatchesFound.Location = new Point( 16, 15 );
			lblNMatchesFound.Margin = new Padding( 4, 0, 4, 0 );
			lblNMatchesFound.Name = "lblNMatchesFound";
			lblNMatchesFound.Size = new Size( 127, 17 );
			lblNMatchesFound.TabIndex = 11;
			lblNMatchesFound.Text = "{0} matches found:";
			// 
			// CustomerJourneyForm
			// 
			AutoScaleDimensions = new SizeF( 8F, 16F );
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.FromArgb( 247, 247, 247 );
			ClientSize = new Size( 637, 350 );
			Controls.Add( pnlCustomerInfo );
			Controls.Add( pnlNegativeSearchResults );
			Controls.Add( pnlSearchCriteria );
			Controls.Add( pnlPositiveSearchResults );
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Margin = new Padding( 4 );
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "CustomerJourneyForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Customer Information";
			Controls.SetChildIndex( pnlPositiveSearchResults, 0 );
			Controls.SetChildIndex( pnlSearchCriteria, 0 );
			Controls.SetChildIndex( pnlNegativeSearchResults, 0 );
			Controls.SetChildIndex( pnlCustomerInfo, 0 );
			pnlSearchCriteria.ResumeLayout( false );
			pnlSearchCriteria.PerformLayout();
			panel3.ResumeLayout( false );
			pnlNegativeSearchResults.ResumeLayout( false );
			pnlNegativeSearchFooter.ResumeLayout( false );
			pnlCustomerInfo.ResumeLayout( false );
			pnlCustomerInfo.PerformLayout();
			pnlCustGeneral.ResumeLayout( false );
			pnlCustGeneral.PerformLayout();
			tsCustTabs.ResumeLayout( false );
			tsCustTabs.PerformLayout();
			pnlCusInfoFooter.ResumeLayout( false );
			pnlCustInteractions.ResumeLayout( false );
			panel2.ResumeLayout( false );
			panel2.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)udDays ).EndInit();
			( (System.ComponentModel.ISupportInitialize)grdInteractions ).EndInit();
			( (System.ComponentModel.ISupportInitialize)CustomerInteractionsBindingSource ).EndInit();
			pnlCustNotes.ResumeLayout( false );
			pnlCustNotes.PerformLayout();
			pnlPositiveSearchResults.ResumeLayout( false );
			pnlMatchesFoundFooter.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)grdCustProfiles ).EndInit();
			( (System.ComponentModel.ISupportInitialize)CustomerInfoBindingSource ).EndInit();
			pnlPositiveSearchHeader.ResumeLayout( false );
			pnlPositiveSearchHeader.PerformLayout();
			ResumeLayout( false );
		}

		#endregion

		// Invalid class to be used when an interaction does not have classification (used to indicate that there is no classification for a given interaction)
		// This is because GetArchivedInboundCallDisposition may return null if no classification data is found for the interaction. To avoid number of calls, this mock
		//	object is used to indicate that there is not interaction, avoiding future calls to GetArchived...
		protected static readonly Lazy<AgentWebService.ItemDispositionInformationEx> EmptyDisposition = new Lazy<AgentWebService.ItemDispositionInformationEx>( () => new AgentWebService.ItemDispositionInformationEx()
		{
			CallerType = string.Empty,
			CallerTypeRefNo1 = string.Empty,
			CallerTypeRefNo2 = string.Empty,
			CallerTypeRefNo3 = string.Empty,
			MainSubject = string.Empty,
			SubSubject = string.Empty,
			SubSubjectDetail = string.Empty,
			Resolution = string.Empty,
			Notes = string.Empty,
			FlagToSupervisor = false,
			FlagToSupervisorReason = string.Empty,
			FlagToSystemAdmin = false,
			FlagToSystemAdminReason = string.Empty
		} );
	}
}
