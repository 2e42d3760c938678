namespace Elsavel.Client.Agent
{
    partial class ItemDispositionForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblMainSubject = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.cmbMainSubject = new Elsavel.Client.Common.UserControls.IM.BorderCombobox();
            this.lblNotes = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.txtNotes = new Elsavel.Client.Common.UserControls.IM.BorderTextbox();
            this.cmbSubSubject = new Elsavel.Client.Common.UserControls.IM.BorderCombobox();
            this.lblSubsubject = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.cmbSubSubjectDetail = new Elsavel.Client.Common.UserControls.IM.BorderCombobox();
            this.lblSubSubjectDetail = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.lblClaimNo = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.lblAcctNo = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.txtClaimNo = new Elsavel.Client.Common.UserControls.IM.BorderTextbox();
            this.txtAcctNo = new Elsavel.Client.Common.UserControls.IM.BorderTextbox();
            this.txtProviderNo = new Elsavel.Client.Common.UserControls.IM.BorderTextbox();
            this.lblProviderNo = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.cmbCallerType = new Elsavel.Client.Common.UserControls.IM.BorderCombobox();
            this.lblCallerType = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.btnFlagToSupervisor = new Elsavel.Client.Common.UserControls.IM.ImCheckBox();
            this.cmbResolution = new Elsavel.Client.Common.UserControls.IM.BorderCombobox();
            this.lblResolution = new Elsavel.Client.Common.UserControls.IM.ImLabel();
            this.cmbFlagToSupervisor = new Elsavel.Client.Common.UserControls.IM.BorderCombobox();
            this.cmbFlagToElsavel = new Elsavel.Client.Common.UserControls.IM.BorderCombobox();
            this.btnFlagToElsavel = new Elsavel.Client.Common.UserControls.IM.ImCheckBox();
            this.tmrAutoClose = new System.Windows.Forms.Timer(this.components);
            this.dialogPanel = new Elsavel.Client.Common.UserControls.IM.DialogPanel();
            this.SuspendLayout();
            // 
            // lblMainSubject
            // 
            this.lblMainSubject.AutoSize = true;
            this.lblMainSubject.BackColor = System.Drawing.Color.Transparent;
            this.lblMainSubject.Location = new System.Drawing.Point(20, 129);
            this.lblMainSubject.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMainSubject.Name = "lblMainSubject";
            this.lblMainSubject.Size = new System.Drawing.Size(93, 17);
            this.lblMainSubject.TabIndex = 13;
            this.lblMainSubject.Text = "&Main Subject:";
            this.lblMainSubject.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // cmbMainSubject
            // 
            this.cmbMainSubject.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbMainSubject.BorderWidth = 1F;
            this.cmbMainSubject.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMainSubject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMainSubject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbMainSubject.FormattingEnabled = true;
            this.cmbMainSubject.ItemHeight = 20;
            this.cmbMainSubject.Location = new System.Drawing.Point(20, 149);
            this.cmbMainSubject.Margin = new System.Windows.Forms.Padding(4);
            this.cmbMainSubject.Name = "cmbMainSubject";
            this.cmbMainSubject.Size = new System.Drawing.Size(543, 26);
            this.cmbMainSubject.TabIndex = 14;
            this.cmbMainSubject.TextMargin = new System.Windows.Forms.Padding(0);
            this.cmbMainSubject.SelectedIndexChanged += new System.EventHandler(this.cmbMasterSubject_SelectedIndexChanged);
            this.cmbMainSubject.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.BackColor = System.Drawing.Color.Transparent;
            this.lblNotes.Location = new System.Drawing.Point(20, 455);
            this.lblNotes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(49, 17);
            this.lblNotes.TabIndex = 25;
            this.lblNotes.Text = "&Notes:";
            // 
            // txtNotes
            // 
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNotes.Location = new System.Drawing.Point(20, 475);
            this.txtNotes.Margin = new System.Windows.Forms.Padding(4);
            this.txtNotes.MaxLength = 512;
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(542, 134);
            this.txtNotes.TabIndex = 2;
            this.txtNotes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNotes_KeyDown);
            this.txtNotes.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // cmbSubSubject
            // 
            this.cmbSubSubject.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSubSubject.BorderWidth = 1F;
            this.cmbSubSubject.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSubSubject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubSubject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbSubSubject.FormattingEnabled = true;
            this.cmbSubSubject.ItemHeight = 20;
            this.cmbSubSubject.Location = new System.Drawing.Point(20, 209);
            this.cmbSubSubject.Margin = new System.Windows.Forms.Padding(4);
            this.cmbSubSubject.Name = "cmbSubSubject";
            this.cmbSubSubject.Size = new System.Drawing.Size(543, 26);
            this.cmbSubSubject.TabIndex = 16;
            this.cmbSubSubject.TextMargin = new System.Windows.Forms.Padding(0);
            this.cmbSubSubject.SelectedIndexChanged += new System.EventHandler(this.cmbSubSubject_SelectedIndexChanged);
            this.cmbSubSubject.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // lblSubsubject
            // 
            this.lblSubsubject.AutoSize = true;
            this.lblSubsubject.BackColor = System.Drawing.Color.Transparent;
            this.lblSubsubject.Location = new System.Drawing.Point(20, 190);
            this.lblSubsubject.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSubsubject.Name = "lblSubsubject";
            this.lblSubsubject.Size = new System.Drawing.Size(87, 17);
            this.lblSubsubject.TabIndex = 15;
            this.lblSubsubject.Text = "&Sub-subject:";
            this.lblSubsubject.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // cmbSubSubjectDetail
            // 
            this.cmbSubSubjectDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSubSubjectDetail.BorderWidth = 1F;
            this.cmbSubSubjectDetail.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSubSubjectDetail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubSubjectDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbSubSubjectDetail.FormattingEnabled = true;
            this.cmbSubSubjectDetail.ItemHeight = 20;
            this.cmbSubSubjectDetail.Location = new System.Drawing.Point(20, 270);
            this.cmbSubSubjectDetail.Margin = new System.Windows.Forms.Padding(4);
            this.cmbSubSubjectDetail.Name = "cmbSubSubjectDetail";
            this.cmbSubSubjectDetail.Size = new System.Drawing.Size(542, 26);
            this.cmbSubSubjectDetail.TabIndex = 18;
            this.cmbSubSubjectDetail.TextMargin = new System.Windows.Forms.Padding(0);
            this.cmbSubSubjectDetail.SelectedIndexChanged += new System.EventHandler(this.cmbSubSubjectDetail_SelectedIndexChanged);
            this.cmbSubSubjectDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // lblSubSubjectDetail
            // 
            this.lblSubSubjectDetail.AutoSize = true;
            this.lblSubSubjectDetail.BackColor = System.Drawing.Color.Transparent;
            this.lblSubSubjectDetail.Location = new System.Drawing.Point(20, 250);
            this.lblSubSubjectDetail.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSubSubjectDetail.Name = "lblSubSubjectDetail";
            this.lblSubSubjectDetail.Size = new System.Drawing.Size(127, 17);
            this.lblSubSubjectDetail.TabIndex = 17;
            this.lblSubSubjectDetail.Text = "Sub-subject &Detail:";
            this.lblSubSubjectDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // lblClaimNo
            // 
            this.lblClaimNo.AutoSize = true;
            this.lblClaimNo.BackColor = System.Drawing.Color.Transparent;
            this.lblClaimNo.Location = new System.Drawing.Point(20, 69);
            this.lblClaimNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblClaimNo.Name = "lblClaimNo";
            this.lblClaimNo.Size = new System.Drawing.Size(68, 17);
            this.lblClaimNo.TabIndex = 7;
            this.lblClaimNo.Text = "&Claim No:";
            this.lblClaimNo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // lblAcctNo
            // 
            this.lblAcctNo.AutoSize = true;
            this.lblAcctNo.BackColor = System.Drawing.Color.Transparent;
            this.lblAcctNo.Location = new System.Drawing.Point(191, 68);
            this.lblAcctNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAcctNo.Name = "lblAcctNo";
            this.lblAcctNo.Size = new System.Drawing.Size(85, 17);
            this.lblAcctNo.TabIndex = 9;
            this.lblAcctNo.Text = "&Account No:";
            this.lblAcctNo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // txtClaimNo
            // 
            this.txtClaimNo.Location = new System.Drawing.Point(21, 89);
            this.txtClaimNo.Margin = new System.Windows.Forms.Padding(4);
            this.txtClaimNo.MaxLength = 20;
            this.txtClaimNo.Name = "txtClaimNo";
            this.txtClaimNo.Size = new System.Drawing.Size(165, 22);
            this.txtClaimNo.TabIndex = 8;
            this.txtClaimNo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // txtAcctNo
            // 
            this.txtAcctNo.Location = new System.Drawing.Point(194, 89);
            this.txtAcctNo.Margin = new System.Windows.Forms.Padding(4);
            this.txtAcctNo.MaxLength = 20;
            this.txtAcctNo.Name = "txtAcctNo";
            this.txtAcctNo.Size = new System.Drawing.Size(161, 22);
            this.txtAcctNo.TabIndex = 10;
            this.txtAcctNo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // txtProviderNo
            // 
            this.txtProviderNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProviderNo.Location = new System.Drawing.Point(363, 89);
            this.txtProviderNo.Margin = new System.Windows.Forms.Padding(4);
            this.txtProviderNo.MaxLength = 20;
            this.txtProviderNo.Name = "txtProviderNo";
            this.txtProviderNo.Size = new System.Drawing.Size(199, 22);
            this.txtProviderNo.TabIndex = 12;
            this.txtProviderNo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // lblProviderNo
            // 
            this.lblProviderNo.AutoSize = true;
            this.lblProviderNo.BackColor = System.Drawing.Color.Transparent;
            this.lblProviderNo.Location = new System.Drawing.Point(360, 68);
            this.lblProviderNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblProviderNo.Name = "lblProviderNo";
            this.lblProviderNo.Size = new System.Drawing.Size(87, 17);
            this.lblProviderNo.TabIndex = 11;
            this.lblProviderNo.Text = "&Provider No:";
            this.lblProviderNo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // cmbCallerType
            // 
            this.cmbCallerType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCallerType.BorderWidth = 1F;
            this.cmbCallerType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCallerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCallerType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbCallerType.FormattingEnabled = true;
            this.cmbCallerType.ItemHeight = 20;
            this.cmbCallerType.Location = new System.Drawing.Point(21, 27);
            this.cmbCallerType.Margin = new System.Windows.Forms.Padding(4);
            this.cmbCallerType.Name = "cmbCallerType";
            this.cmbCallerType.Size = new System.Drawing.Size(540, 26);
            this.cmbCallerType.TabIndex = 1;
            this.cmbCallerType.TextMargin = new System.Windows.Forms.Padding(0);
            this.cmbCallerType.SelectedIndexChanged += new System.EventHandler(this.cmbCallerType_SelectedIndexChanged);
            this.cmbCallerType.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // lblCallerType
            // 
            this.lblCallerType.AutoSize = true;
            this.lblCallerType.BackColor = System.Drawing.Color.Transparent;
            this.lblCallerType.Location = new System.Drawing.Point(20, 7);
            this.lblCallerType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCallerType.Name = "lblCallerType";
            this.lblCallerType.Size = new System.Drawing.Size(83, 17);
            this.lblCallerType.TabIndex = 0;
            this.lblCallerType.Text = "Client &Type:";
            this.lblCallerType.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // btnFlagToSupervisor
            // 
            this.btnFlagToSupervisor.AutoSize = true;
            this.btnFlagToSupervisor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFlagToSupervisor.Location = new System.Drawing.Point(20, 375);
            this.btnFlagToSupervisor.Margin = new System.Windows.Forms.Padding(4);
            this.btnFlagToSupervisor.Name = "btnFlagToSupervisor";
            this.btnFlagToSupervisor.Size = new System.Drawing.Size(153, 21);
            this.btnFlagToSupervisor.TabIndex = 21;
            this.btnFlagToSupervisor.Text = "&Flag to a Supervisor";
            this.btnFlagToSupervisor.UseVisualStyleBackColor = false;
            this.btnFlagToSupervisor.CheckedChanged += new System.EventHandler(this.btnFlagToSupervisor_CheckedChanged);
            this.btnFlagToSupervisor.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // cmbResolution
            // 
            this.cmbResolution.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbResolution.BorderWidth = 1F;
            this.cmbResolution.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResolution.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbResolution.FormattingEnabled = true;
            this.cmbResolution.ItemHeight = 20;
            this.cmbResolution.Location = new System.Drawing.Point(20, 330);
            this.cmbResolution.Margin = new System.Windows.Forms.Padding(4);
            this.cmbResolution.Name = "cmbResolution";
            this.cmbResolution.Size = new System.Drawing.Size(542, 26);
            this.cmbResolution.TabIndex = 20;
            this.cmbResolution.TextMargin = new System.Windows.Forms.Padding(0);
            this.cmbResolution.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // lblResolution
            // 
            this.lblResolution.AutoSize = true;
            this.lblResolution.BackColor = System.Drawing.Color.Transparent;
            this.lblResolution.Location = new System.Drawing.Point(20, 310);
            this.lblResolution.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new System.Drawing.Size(79, 17);
            this.lblResolution.TabIndex = 19;
            this.lblResolution.Text = "&Resolution:";
            this.lblResolution.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // cmbFlagToSupervisor
            // 
            this.cmbFlagToSupervisor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFlagToSupervisor.BorderWidth = 1F;
            this.cmbFlagToSupervisor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFlagToSupervisor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFlagToSupervisor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbFlagToSupervisor.FormattingEnabled = true;
            this.cmbFlagToSupervisor.ItemHeight = 20;
            this.cmbFlagToSupervisor.Location = new System.Drawing.Point(295, 375);
            this.cmbFlagToSupervisor.Margin = new System.Windows.Forms.Padding(4);
            this.cmbFlagToSupervisor.Name = "cmbFlagToSupervisor";
            this.cmbFlagToSupervisor.Size = new System.Drawing.Size(267, 26);
            this.cmbFlagToSupervisor.TabIndex = 22;
            this.cmbFlagToSupervisor.TextMargin = new System.Windows.Forms.Padding(0);
            this.cmbFlagToSupervisor.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // cmbFlagToElsavel
            // 
            this.cmbFlagToElsavel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFlagToElsavel.BorderWidth = 1F;
            this.cmbFlagToElsavel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFlagToElsavel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFlagToElsavel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbFlagToElsavel.FormattingEnabled = true;
            this.cmbFlagToElsavel.ItemHeight = 20;
            this.cmbFlagToElsavel.Location = new System.Drawing.Point(295, 416);
            this.cmbFlagToElsavel.Margin = new System.Windows.Forms.Padding(4);
            this.cmbFlagToElsavel.Name = "cmbFlagToElsavel";
            this.cmbFlagToElsavel.Size = new System.Drawing.Size(267, 26);
            this.cmbFlagToElsavel.TabIndex = 24;
            this.cmbFlagToElsavel.TextMargin = new System.Windows.Forms.Padding(0);
            this.cmbFlagToElsavel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // btnFlagToElsavel
            // 
            this.btnFlagToElsavel.AutoSize = true;
            this.btnFlagToElsavel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFlagToElsavel.Location = new System.Drawing.Point(20, 416);
            this.btnFlagToElsavel.Margin = new System.Windows.Forms.Padding(4);
            this.btnFlagToElsavel.Name = "btnFlagToElsavel";
            this.btnFlagToElsavel.Size = new System.Drawing.Size(156, 21);
            this.btnFlagToElsavel.TabIndex = 23;
            this.btnFlagToElsavel.Text = "Flag to Administrator";
            this.btnFlagToElsavel.UseVisualStyleBackColor = false;
            this.btnFlagToElsavel.CheckedChanged += new System.EventHandler(this.btnFlagToElsavel_CheckedChanged);
            this.btnFlagToElsavel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // tmrAutoClose
            // 
            this.tmrAutoClose.Interval = 30000;
            this.tmrAutoClose.Tick += new System.EventHandler(this.tmrAutoClose_Tick);
            // 
            // dialogPanel
            // 
            this.dialogPanel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dialogPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogPanel.Location = new System.Drawing.Point(0, 628);
            this.dialogPanel.Name = "dialogPanel";
            this.dialogPanel.Size = new System.Drawing.Size(582, 48);
            this.dialogPanel.TabIndex = 29;
            // 
            // ItemDispositionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 676);
            this.Controls.Add(this.dialogPanel);
            this.Controls.Add(this.cmbFlagToElsavel);
            this.Controls.Add(this.btnFlagToElsavel);
            this.Controls.Add(this.cmbFlagToSupervisor);
            this.Controls.Add(this.cmbResolution);
            this.Controls.Add(this.lblResolution);
            this.Controls.Add(this.btnFlagToSupervisor);
            this.Controls.Add(this.cmbCallerType);
            this.Controls.Add(this.lblCallerType);
            this.Controls.Add(this.txtProviderNo);
            this.Controls.Add(this.lblProviderNo);
            this.Controls.Add(this.txtAcctNo);
            this.Controls.Add(this.txtClaimNo);
            this.Controls.Add(this.lblAcctNo);
            this.Controls.Add(this.lblClaimNo);
            this.Controls.Add(this.cmbSubSubjectDetail);
            this.Controls.Add(this.lblSubSubjectDetail);
            this.Controls.Add(this.cmbSubSubject);
            this.Controls.Add(this.lblSubsubject);
            this.Controls.Add(this.txtNotes);
            this.Controls.Add(this.lblNotes);
            this.Controls.Add(this.cmbMainSubject);
            this.Controls.Add(this.lblMainSubject);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ItemDispositionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ItemDispositionForm_PreviewKeyDown);
            this.Controls.SetChildIndex(this.lblMainSubject, 0);
            this.Controls.SetChildIndex(this.cmbMainSubject, 0);
            this.Controls.SetChildIndex(this.lblNotes, 0);
            this.Controls.SetChildIndex(this.txtNotes, 0);
            this.Controls.SetChildIndex(this.lblSubsubject, 0);
            this.Controls.SetChildIndex(this.cmbSubSubject, 0);
            this.Controls.SetChildIndex(this.lblSubSubjectDetail, 0);
            this.Controls.SetChildIndex(this.cmbSubSubjectDetail, 0);
            this.Controls.SetChildIndex(this.lblClaimNo, 0);
            this.Controls.SetChildIndex(this.lblAcctNo, 0);
            this.Controls.SetChildIndex(this.txtClaimNo, 0);
            this.Controls.SetChildIndex(this.txtAcctNo, 0);
            this.Controls.SetChildIndex(this.lblProviderNo, 0);
            this.Controls.SetChildIndex(this.txtProviderNo, 0);
            this.Controls.SetChildIndex(this.lblCallerType, 0);
            this.Controls.SetChildIndex(this.cmbCallerType, 0);
            this.Controls.SetChildIndex(this.btnFlagToSupervisor, 0);
            this.Controls.SetChildIndex(this.lblResolution, 0);
            this.Controls.SetChildIndex(this.cmbResolution, 0);
            this.Controls.SetChildIndex(this.cmbFlagToSupervisor, 0);
            this.Controls.SetChildIndex(this.btnFlagToElsavel, 0);
            this.Controls.SetChildIndex(this.cmbFlagToElsavel, 0);
            this.Controls.SetChildIndex(this.dialogPanel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Elsavel.Client.Common.UserControls.IM.ImLabel lblMainSubject;
        private Elsavel.Client.Common.UserControls.IM.BorderCombobox cmbMainSubject;
        private Elsavel.Client.Common.UserControls.IM.ImLabel lblNotes;
        private Elsavel.Client.Common.UserControls.IM.BorderTextbox txtNotes;
        private Elsavel.Client.Common.UserControls.IM.BorderCombobox cmbSubSubject;
        private Elsavel.Client.Common.UserControls.IM.ImLabel lblSubsubject;
        private Elsavel.Client.Common.UserControls.IM.BorderCombobox cmbSubSubjectDetail;
        private Elsavel.Client.Common.UserControls.IM.ImLabel lblSubSubjectDetail;
        private Elsavel.Client.Common.UserControls.IM.ImLabel lblClaimNo;
        private Elsavel.Client.Common.UserControls.IM.ImLabel lblAcctNo;
        private Elsavel.Client.Common.UserControls.IM.BorderTextbox txtClaimNo;
        private Elsavel.Client.Common.UserControls.IM.BorderTextbox txtAcctNo;
        private Elsavel.Client.Common.UserControls.IM.BorderTextbox txtProviderNo;
        private Elsavel.Client.Common.UserControls.IM.ImLabel lblProviderNo;
        private Elsavel.Client.Common.UserControls.IM.BorderCombobox cmbCallerType;
        private Elsavel.Client.Common.UserControls.IM.ImLabel lblCallerType;
        private Elsavel.Client.Common.UserControls.IM.ImCheckBox btnFlagToSupervisor;
        private Elsavel.Client.Common.UserControls.IM.BorderCombobox cmbResolution;
        private Elsavel.Client.Common.UserControls.IM.ImLabel lblResolution;
        private Elsavel.Client.Common.UserControls.IM.BorderCombobox cmbFlagToSupervisor;
        private Elsavel.Client.Common.UserControls.IM.BorderCombobox cmbFlagToElsavel;
        private Elsavel.Client.Common.UserControls.IM.ImCheckBox btnFlagToElsavel;
        private System.Windows.Forms.Timer tmrAutoClose;
        private Elsavel.Client.Common.UserControls.IM.DialogPanel dialogPanel;
    }
}
