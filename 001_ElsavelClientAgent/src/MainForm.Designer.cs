using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Elsavel.Client.Common.Controls;
using Elsavel.Client.Agent.Properties;

namespace Elsavel.Client.Agent
{
	#region MainForm: LocalizableForm
	internal partial class MainForm : LocalizableForm
	{
		#region InitializeComponent
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			Elsavel.Client.Common.Controls.GLColumn col_Name = new Elsavel.Client.Common.Controls.GLColumn();
			Elsavel.Client.Common.Controls.GLColumn col_Type = new Elsavel.Client.Common.Controls.GLColumn();
			Elsavel.Client.Common.Controls.GLColumn col_Items = new Elsavel.Client.Common.Controls.GLColumn();
			Elsavel.Client.Common.Controls.GLColumn col_WaitTime = new Elsavel.Client.Common.Controls.GLColumn();
			Elsavel.Client.Common.Controls.GLColumn col_AgentsOn = new Elsavel.Client.Common.Controls.GLColumn();
			Elsavel.Client.Common.Controls.GLColumn col_AgentsAvail = new Elsavel.Client.Common.Controls.GLColumn();
			Elsavel.Client.Common.Controls.GLColumn col_StatsName = new Elsavel.Client.Common.Controls.GLColumn();
			Elsavel.Client.Common.Controls.GLColumn col_StatsValue = new Elsavel.Client.Common.Controls.GLColumn();
			this.mnuInCallStatus = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuInCallStatusNotSet = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuInCallStatusAvailable = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInCallStatusAcceptInternalCalls = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuInCallStatusNotAvailable = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInCallStatusBusyOnCall = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInCallStatusBusyChatting = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInCallStatusBusyWrappingUp = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInCallStatusAfterCallWork = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuInCallStatusBusyOnBreak = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInCallStatusBusyDialingOut = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuInCallStatusBusyOther = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlSplash = new System.Windows.Forms.Panel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pnlCallInformation = new System.Windows.Forms.Panel();
			this.pnlCurrentCallInfo = new System.Windows.Forms.Panel();
			this.txtCurrentCallInfo = new System.Windows.Forms.RichTextBox();
			this.tsLiveCallControls = new System.Windows.Forms.ToolStrip();
			this.imageListActions = new System.Windows.Forms.ImageList(this.components);
			this.lblCurrentCall = new System.Windows.Forms.ToolStripLabel();
			this.btnEndCall = new System.Windows.Forms.ToolStripButton();
			this.btnTransferToOam = new System.Windows.Forms.ToolStripButton();
			this.btnPARouting = new System.Windows.Forms.ToolStripButton();
			this.btnClassifyCall = new System.Windows.Forms.ToolStripButton();
			this.btnCopyRecUrl = new System.Windows.Forms.ToolStripButton();
			this.btnCustomerJourney = new System.Windows.Forms.ToolStripButton();
			this.btnRecordCall = new System.Windows.Forms.ToolStripButton();
			this.btnAdd3WayCall = new System.Windows.Forms.ToolStripSplitButton();
			this.btnTransferCall = new System.Windows.Forms.ToolStripButton();
			this.btnMuteCall = new System.Windows.Forms.ToolStripButton();
			this.btnHoldCall = new System.Windows.Forms.ToolStripButton();
			this.pnlQueuesStatus = new System.Windows.Forms.Panel();
			this.lvQueues = new Elsavel.Client.Common.Controls.ListViewEx();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
			this.pnlMainSurface = new System.Windows.Forms.Panel();
			this.sptQueuesStatus = new System.Windows.Forms.Splitter();
			this.pnlSignedInView = new System.Windows.Forms.Panel();
			this.pnlWorkSurface = new System.Windows.Forms.Panel();
			this.sptGlobalStats = new System.Windows.Forms.Splitter();
			this.lvGlobalStats = new Elsavel.Client.Common.Controls.ListViewEx();
			this.tsTabs = new System.Windows.Forms.ToolStrip();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
			this.tsInCallStatus = new System.Windows.Forms.ToolStrip();
			this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
			this.btnInCallStatus = new System.Windows.Forms.ToolStripSplitButton();
			this.btnInCallStatusNotReady = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnInCallStatusAvailable = new System.Windows.Forms.ToolStripMenuItem();
			this.btnInCallStatusAcceptInternalCalls = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.btnInCallStatusNotAvailable = new System.Windows.Forms.ToolStripMenuItem();
			this.btnInCallStatusBusyOnCall = new System.Windows.Forms.ToolStripMenuItem();
			this.btnInCallStatusBusyChatting = new System.Windows.Forms.ToolStripMenuItem();
			this.btnInCallStatusBusyOnEmail = new System.Windows.Forms.ToolStripMenuItem();
			this.btnInCallStatusBusyWrappingUp = new System.Windows.Forms.ToolStripMenuItem();
			this.btnInCallStatusAfterCallWork = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
			this.btnInCallStatusBusyOnBreak = new System.Windows.Forms.ToolStripMenuItem();
			this.btnInCallStatusBusyDialingOut = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
			this.btnInCallStatusBusyOther = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.lblClock = new System.Windows.Forms.ToolStripLabel();
			this.btnBeginChat = new System.Windows.Forms.ToolStripSplitButton();
			this.btnChatJoin = new System.Windows.Forms.ToolStripMenuItem();
			this.btnDialout = new System.Windows.Forms.ToolStripButton();
			this.btnPhonebook = new System.Windows.Forms.ToolStripButton();
			this.tsUserName = new System.Windows.Forms.ToolStrip();
			this.btnMainMenu = new System.Windows.Forms.ToolStripSplitButton();
			this.mnuSignOut = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuStatistics = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGlobalStats = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMyStats = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSessionInboundCallHistory = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSessionOutboundCallHistory = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuChat = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuChatStartSession = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuChatJoinSession = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuChatBroadcastMessage = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuChatSessionsSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.menuSessionCreateEmail = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSessionCreateTask = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSendNotification = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSuspendedEmails = new System.Windows.Forms.ToolStripMenuItem();
			this.oamToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.oamTryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.oamChangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSessionChangePassword = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSessionPreferences = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSessionExit = new System.Windows.Forms.ToolStripMenuItem();
			this.lblUserName = new System.Windows.Forms.ToolStripLabel();
			this.grdGlobalStats = new System.Windows.Forms.DataGridView();
			this.grdGlobalStatsColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.grdGlobalStatsColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.toolTipControl = new System.Windows.Forms.ToolTip(this.components);
			this.tsScreenRecording = new System.Windows.Forms.ToolStrip();
			this.imageListScreenRecording = new System.Windows.Forms.ImageList(this.components);
			this.lblScreenActivityRecordingState = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
			this.btnPauseResumeScreenActivityRecording = new System.Windows.Forms.ToolStripButton();
			this.mnuInCallStatus.SuspendLayout();
			this.pnlSplash.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.pnlCallInformation.SuspendLayout();
			this.pnlCurrentCallInfo.SuspendLayout();
			this.tsLiveCallControls.SuspendLayout();
			this.pnlQueuesStatus.SuspendLayout();
			this.pnlMainSurface.SuspendLayout();
			this.pnlSignedInView.SuspendLayout();
			this.pnlWorkSurface.SuspendLayout();
			this.tsTabs.SuspendLayout();
			this.tsInCallStatus.SuspendLayout();
			this.tsUserName.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdGlobalStats)).BeginInit();
			this.tsScreenRecording.SuspendLayout();
			this.SuspendLayout();
			// 
			// mnuInCallStatus
			// 
			this.mnuInCallStatus.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.mnuInCallStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInCallStatusNotSet,
            this.toolStripMenuItem1,
            this.mnuInCallStatusAvailable,
            this.mnuInCallStatusAcceptInternalCalls,
            this.toolStripMenuItem13,
            this.mnuInCallStatusNotAvailable,
            this.mnuInCallStatusBusyOnCall,
            this.mnuInCallStatusBusyChatting,
            this.mnuInCallStatusBusyWrappingUp,
            this.mnuInCallStatusAfterCallWork,
            this.toolStripMenuItem14,
            this.mnuInCallStatusBusyOnBreak,
            this.mnuInCallStatusBusyDialingOut,
            this.toolStripMenuItem15,
            this.mnuInCallStatusBusyOther});
			this.mnuInCallStatus.Name = "cmnuCallTransferStatus";
			this.mnuInCallStatus.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.mnuInCallStatus.Size = new System.Drawing.Size(68, 270);
			this.mnuInCallStatus.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuCallTransferStatus_Opening);
			// 
			// mnuInCallStatusNotSet
			// 
			this.mnuInCallStatusNotSet.Checked = true;
			this.mnuInCallStatusNotSet.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuInCallStatusNotSet.Enabled = false;
			this.mnuInCallStatusNotSet.Name = "mnuInCallStatusNotSet";
			this.mnuInCallStatusNotSet.Size = new System.Drawing.Size(67, 22);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(64, 6);
			// 
			// mnuInCallStatusAvailable
			// 
			this.mnuInCallStatusAvailable.Name = "mnuInCallStatusAvailable";
			this.mnuInCallStatusAvailable.Size = new System.Drawing.Size(67, 22);
			this.mnuInCallStatusAvailable.Click += new System.EventHandler(this.mnuCallTransferStatusAvailable_Click);
			// 
			// mnuInCallStatusAcceptInternalCalls
			// 
			this.mnuInCallStatusAcceptInternalCalls.Name = "mnuInCallStatusAcceptInternalCalls";
			this.mnuInCallStatusAcceptInternalCalls.Size = new System.Drawing.Size(67, 22);
			this.mnuInCallStatusAcceptInternalCalls.Click += new System.EventHandler(this.mnuCallTransferStatusAcceptInternalCalls_Click);
			// 
			// toolStripMenuItem13
			// 
			this.toolStripMenuItem13.Name = "toolStripMenuItem13";
			this.toolStripMenuItem13.Size = new System.Drawing.Size(64, 6);
			// 
			// mnuInCallStatusNotAvailable
			// 
			this.mnuInCallStatusNotAvailable.Enabled = false;
			this.mnuInCallStatusNotAvailable.Name = "mnuInCallStatusNotAvailable";
			this.mnuInCallStatusNotAvailable.Size = new System.Drawing.Size(67, 22);
			// 
			// mnuInCallStatusBusyOnCall
			// 
			this.mnuInCallStatusBusyOnCall.Enabled = false;
			this.mnuInCallStatusBusyOnCall.Name = "mnuInCallStatusBusyOnCall";
			this.mnuInCallStatusBusyOnCall.Size = new System.Drawing.Size(67, 22);
			// 
			// mnuInCallStatusBusyChatting
			// 
			this.mnuInCallStatusBusyChatting.Enabled = false;
			this.mnuInCallStatusBusyChatting.Name = "mnuInCallStatusBusyChatting";
			this.mnuInCallStatusBusyChatting.Size = new System.Drawing.Size(67, 22);
			// 
			// mnuInCallStatusBusyWrappingUp
			// 
			this.mnuInCallStatusBusyWrappingUp.Enabled = false;
			this.mnuInCallStatusBusyWrappingUp.Name = "mnuInCallStatusBusyWrappingUp";
			this.mnuInCallStatusBusyWrappingUp.Size = new System.Drawing.Size(67, 22);
			// 
			// mnuInCallStatusAfterCallWork
			// 
			this.mnuInCallStatusAfterCallWork.Enabled = false;
			this.mnuInCallStatusAfterCallWork.Name = "mnuInCallStatusAfterCallWork";
			this.mnuInCallStatusAfterCallWork.Size = new System.Drawing.Size(67, 22);
			// 
			// toolStripMenuItem14
			// 
			this.toolStripMenuItem14.Name = "toolStripMenuItem14";
			this.toolStripMenuItem14.Size = new System.Drawing.Size(64, 6);
			// 
			// mnuInCallStatusBusyOnBreak
			// 
			this.mnuInCallStatusBusyOnBreak.Name = "mnuInCallStatusBusyOnBreak";
			this.mnuInCallStatusBusyOnBreak.Size = new System.Drawing.Size(67, 22);
			this.mnuInCallStatusBusyOnBreak.Click += new System.EventHandler(this.mnuCallTransferStatusBusyOnBreak_Click);
			// 
			// mnuInCallStatusBusyDialingOut
			// 
			this.mnuInCallStatusBusyDialingOut.Name = "mnuInCallStatusBusyDialingOut";
			this.mnuInCallStatusBusyDialingOut.Size = new System.Drawing.Size(67, 22);
			this.mnuInCallStatusBusyDialingOut.Click += new System.EventHandler(this.mnuCallTransferStatusBusyDialingOut_Click);
			// 
			// toolStripMenuItem15
			// 
			this.toolStripMenuItem15.Name = "toolStripMenuItem15";
			this.toolStripMenuItem15.Size = new System.Drawing.Size(64, 6);
			// 
			// mnuInCallStatusBusyOther
			// 
			this.mnuInCallStatusBusyOther.Name = "mnuInCallStatusBusyOther";
			this.mnuInCallStatusBusyOther.Size = new System.Drawing.Size(67, 22);
			// 
			// pnlSplash
			// 
			this.pnlSplash.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlSplash.AutoSize = true;
			this.pnlSplash.Controls.Add(this.pictureBox2);
			this.pnlSplash.Location = new System.Drawing.Point(0, 0);
			this.pnlSplash.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.pnlSplash.Name = "pnlSplash";
			this.pnlSplash.Size = new System.Drawing.Size(635, 588);
			this.pnlSplash.TabIndex = 34;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pictureBox2.Image = Elsavel.Client.Agent.Properties.Resources.animated_loading;
			this.pictureBox2.InitialImage = Elsavel.Client.Agent.Properties.Resources.animated_loading;
			this.pictureBox2.Location = new System.Drawing.Point(262, 243);
			this.pictureBox2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(95, 66);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox2.TabIndex = 3;
			this.pictureBox2.TabStop = false;
			// 
			// pnlCallInformation
			// 
			this.pnlCallInformation.Controls.Add(this.pnlCurrentCallInfo);
			this.pnlCallInformation.Controls.Add(this.tsLiveCallControls);
			this.pnlCallInformation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCallInformation.Location = new System.Drawing.Point(0, 183);
			this.pnlCallInformation.Margin = new System.Windows.Forms.Padding(0);
			this.pnlCallInformation.Name = "pnlCallInformation";
			this.pnlCallInformation.Size = new System.Drawing.Size(635, 236);
			this.pnlCallInformation.TabIndex = 13;
			this.pnlCallInformation.Visible = false;
			// 
			// pnlCurrentCallInfo
			// 
			this.pnlCurrentCallInfo.Controls.Add(this.txtCurrentCallInfo);
			this.pnlCurrentCallInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCurrentCallInfo.Location = new System.Drawing.Point(0, 48);
			this.pnlCurrentCallInfo.Margin = new System.Windows.Forms.Padding(0);
			this.pnlCurrentCallInfo.Name = "pnlCurrentCallInfo";
			this.pnlCurrentCallInfo.Padding = new System.Windows.Forms.Padding(16, 16, 16, 0);
			this.pnlCurrentCallInfo.Size = new System.Drawing.Size(635, 188);
			this.pnlCurrentCallInfo.TabIndex = 13;
			// 
			// txtCurrentCallInfo
			// 
			this.txtCurrentCallInfo.BackColor = System.Drawing.SystemColors.Window;
			this.txtCurrentCallInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtCurrentCallInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtCurrentCallInfo.Location = new System.Drawing.Point(16, 16);
			this.txtCurrentCallInfo.Margin = new System.Windows.Forms.Padding(16, 16, 16, 10);
			this.txtCurrentCallInfo.Name = "txtCurrentCallInfo";
			this.txtCurrentCallInfo.ReadOnly = true;
			this.txtCurrentCallInfo.Size = new System.Drawing.Size(603, 172);
			this.txtCurrentCallInfo.TabIndex = 10;
			this.txtCurrentCallInfo.Text = "";
			this.txtCurrentCallInfo.WordWrap = false;
			this.txtCurrentCallInfo.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.txtCurrentCallInfo_LinkClicked);
			// 
			// tsLiveCallControls
			// 
			this.tsLiveCallControls.BackColor = System.Drawing.Color.Transparent;
			this.tsLiveCallControls.GripMargin = new System.Windows.Forms.Padding(0);
			this.tsLiveCallControls.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsLiveCallControls.ImageList = this.imageListActions;
			this.tsLiveCallControls.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.tsLiveCallControls.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCurrentCall,
            this.btnEndCall,
            this.btnTransferToOam,
            this.btnPARouting,
            this.btnClassifyCall,
            this.btnCopyRecUrl,
            this.btnCustomerJourney,
            this.btnRecordCall,
            this.btnAdd3WayCall,
            this.btnTransferCall,
            this.btnMuteCall,
            this.btnHoldCall});
			this.tsLiveCallControls.Location = new System.Drawing.Point(0, 0);
			this.tsLiveCallControls.MinimumSize = new System.Drawing.Size(0, 48);
			this.tsLiveCallControls.Name = "tsLiveCallControls";
			this.tsLiveCallControls.Padding = new System.Windows.Forms.Padding(16, 8, 6, 4);
			this.tsLiveCallControls.Size = new System.Drawing.Size(635, 48);
			this.tsLiveCallControls.TabIndex = 21;
			this.tsLiveCallControls.TabStop = true;
			// 
			// imageListActions
			// 
			this.imageListActions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListActions.ImageStream")));
			this.imageListActions.TransparentColor = System.Drawing.Color.White;
			this.imageListActions.Images.SetKeyName(0, "add_call_hover.png");
			this.imageListActions.Images.SetKeyName(1, "add_call_pressed.png");
			this.imageListActions.Images.SetKeyName(2, "add_call_regular.png");
			this.imageListActions.Images.SetKeyName(3, "calssify_hover.png");
			this.imageListActions.Images.SetKeyName(4, "calssify_pressed.png");
			this.imageListActions.Images.SetKeyName(5, "calssify_regular.png");
			this.imageListActions.Images.SetKeyName(6, "copy_rec_url_hover.png");
			this.imageListActions.Images.SetKeyName(7, "copy_rec_url_pressed.png");
			this.imageListActions.Images.SetKeyName(8, "copy_rec_url_regular.png");
			this.imageListActions.Images.SetKeyName(9, "customer_info_hover.png");
			this.imageListActions.Images.SetKeyName(10, "customer_info_pressed.png");
			this.imageListActions.Images.SetKeyName(11, "customer_info_regular.png");
			this.imageListActions.Images.SetKeyName(12, "end_call_hover.png");
			this.imageListActions.Images.SetKeyName(13, "end_call_pressed.png");
			this.imageListActions.Images.SetKeyName(14, "end_call_regular.png");
			this.imageListActions.Images.SetKeyName(15, "hold_hover.png");
			this.imageListActions.Images.SetKeyName(16, "hold_pressed.png");
			this.imageListActions.Images.SetKeyName(17, "hold_regular.png");
			this.imageListActions.Images.SetKeyName(18, "more_hover.png");
			this.imageListActions.Images.SetKeyName(19, "more_pressed.png");
			this.imageListActions.Images.SetKeyName(20, "more_regular.png");
			this.imageListActions.Images.SetKeyName(21, "mute_hover.png");
			this.imageListActions.Images.SetKeyName(22, "mute_pressed.png");
			this.imageListActions.Images.SetKeyName(23, "mute_regular.png");
			this.imageListActions.Images.SetKeyName(24, "mute_unmute_hover.png");
			this.imageListActions.Images.SetKeyName(25, "mute_unmute_pressed.png");
			this.imageListActions.Images.SetKeyName(26, "mute_unmute_regular.png");
			this.imageListActions.Images.SetKeyName(27, "OAM_transfer_hover.png");
			this.imageListActions.Images.SetKeyName(28, "OAM_transfer_pressed.png");
			this.imageListActions.Images.SetKeyName(29, "OAM_transfer_regular.png");
			this.imageListActions.Images.SetKeyName(30, "PA_routing_hover.png");
			this.imageListActions.Images.SetKeyName(31, "PA_routing_pressed.png");
			this.imageListActions.Images.SetKeyName(32, "PA_routing_regular.png");
			this.imageListActions.Images.SetKeyName(33, "play_hover.png");
			this.imageListActions.Images.SetKeyName(34, "play_pressed.png");
			this.imageListActions.Images.SetKeyName(35, "play_regular.png");
			this.imageListActions.Images.SetKeyName(36, "record_active_hover.png");
			this.imageListActions.Images.SetKeyName(37, "record_active_pressed.png");
			this.imageListActions.Images.SetKeyName(38, "record_active_regular.png");
			this.imageListActions.Images.SetKeyName(39, "record_hover.png");
			this.imageListActions.Images.SetKeyName(40, "record_pressed.png");
			this.imageListActions.Images.SetKeyName(41, "record_regular.png");
			this.imageListActions.Images.SetKeyName(42, "transfer_end_hover.png");
			this.imageListActions.Images.SetKeyName(43, "transfer_end_pressed.png");
			this.imageListActions.Images.SetKeyName(44, "transfer_end_regular.png");
			this.imageListActions.Images.SetKeyName(45, "transfer_hover.png");
			this.imageListActions.Images.SetKeyName(46, "transfer_pressed.png");
			this.imageListActions.Images.SetKeyName(47, "transfer_regular.png");
			this.imageListActions.Images.SetKeyName(48, "play_regular-orange.png");
			this.imageListActions.Images.SetKeyName(49, "play_regular-red.png");
			// 
			// lblCurrentCall
			// 
			this.lblCurrentCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.lblCurrentCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.lblCurrentCall.Margin = new System.Windows.Forms.Padding(0);
			this.lblCurrentCall.Name = "lblCurrentCall";
			this.lblCurrentCall.Size = new System.Drawing.Size(19, 36);
			this.lblCurrentCall.Text = "    ";
			this.lblCurrentCall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnEndCall
			// 
			this.btnEndCall.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnEndCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnEndCall.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btnEndCall.ImageIndex = 14;
			this.btnEndCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnEndCall.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnEndCall.Margin = new System.Windows.Forms.Padding(8, 0, 10, 0);
			this.btnEndCall.Name = "btnEndCall";
			this.btnEndCall.Size = new System.Drawing.Size(36, 36);
			this.btnEndCall.Text = "End Call";
			this.btnEndCall.Click += new System.EventHandler(this.btnEndCall_Click);
			// 
			// btnTransferToOam
			// 
			this.btnTransferToOam.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnTransferToOam.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnTransferToOam.ImageIndex = 29;
			this.btnTransferToOam.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnTransferToOam.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnTransferToOam.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.btnTransferToOam.Name = "btnTransferToOam";
			this.btnTransferToOam.Size = new System.Drawing.Size(36, 36);
			this.btnTransferToOam.Text = "OAM Transfer";
			this.btnTransferToOam.Click += new System.EventHandler(this.btnTransferToOam_Click);
			// 
			// btnPARouting
			// 
			this.btnPARouting.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnPARouting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnPARouting.ImageIndex = 32;
			this.btnPARouting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnPARouting.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPARouting.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.btnPARouting.Name = "btnPARouting";
			this.btnPARouting.Size = new System.Drawing.Size(36, 36);
			this.btnPARouting.Text = "PA Routing";
			this.btnPARouting.Click += new System.EventHandler(this.btnPARouting_Click);
			// 
			// btnClassifyCall
			// 
			this.btnClassifyCall.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnClassifyCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnClassifyCall.ImageIndex = 5;
			this.btnClassifyCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnClassifyCall.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClassifyCall.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.btnClassifyCall.Name = "btnClassifyCall";
			this.btnClassifyCall.Size = new System.Drawing.Size(36, 36);
			this.btnClassifyCall.Text = "Classify";
			this.btnClassifyCall.Click += new System.EventHandler(this.btnTrackPhoneCall_Click);
			// 
			// btnCopyRecUrl
			// 
			this.btnCopyRecUrl.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnCopyRecUrl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnCopyRecUrl.ImageIndex = 8;
			this.btnCopyRecUrl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnCopyRecUrl.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCopyRecUrl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.btnCopyRecUrl.Name = "btnCopyRecUrl";
			this.btnCopyRecUrl.Size = new System.Drawing.Size(36, 36);
			this.btnCopyRecUrl.Text = "Copy Rec-Url";
			this.btnCopyRecUrl.Visible = false;
			this.btnCopyRecUrl.Click += new System.EventHandler(this.btnCopyRecUrl_Click);
			// 
			// btnCustomerJourney
			// 
			this.btnCustomerJourney.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnCustomerJourney.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnCustomerJourney.ImageIndex = 11;
			this.btnCustomerJourney.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnCustomerJourney.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCustomerJourney.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.btnCustomerJourney.Name = "btnCustomerJourney";
			this.btnCustomerJourney.Size = new System.Drawing.Size(36, 36);
			this.btnCustomerJourney.Text = "Customer Info";
			this.btnCustomerJourney.Visible = false;
			this.btnCustomerJourney.Click += new System.EventHandler(this.btnCustomerJourney_Click);
			// 
			// btnRecordCall
			// 
			this.btnRecordCall.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnRecordCall.BackColor = System.Drawing.Color.Transparent;
			this.btnRecordCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnRecordCall.ImageIndex = 38;
			this.btnRecordCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnRecordCall.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRecordCall.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.btnRecordCall.Name = "btnRecordCall";
			this.btnRecordCall.Size = new System.Drawing.Size(36, 36);
			this.btnRecordCall.Text = "Record";
			this.btnRecordCall.Click += new System.EventHandler(this.btnRecordCall_Click);
			// 
			// btnAdd3WayCall
			// 
			this.btnAdd3WayCall.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnAdd3WayCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnAdd3WayCall.ImageIndex = 2;
			this.btnAdd3WayCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnAdd3WayCall.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnAdd3WayCall.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.btnAdd3WayCall.Name = "btnAdd3WayCall";
			this.btnAdd3WayCall.Size = new System.Drawing.Size(48, 36);
			this.btnAdd3WayCall.Text = "Add Call";
			this.btnAdd3WayCall.ButtonClick += new System.EventHandler(this.btnAdd3WayCall_Click);
			// 
			// btnTransferCall
			// 
			this.btnTransferCall.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnTransferCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnTransferCall.ImageIndex = 47;
			this.btnTransferCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnTransferCall.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnTransferCall.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.btnTransferCall.Name = "btnTransferCall";
			this.btnTransferCall.Size = new System.Drawing.Size(36, 36);
			this.btnTransferCall.Text = "Transfer";
			this.btnTransferCall.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.btnTransferCall.Click += new System.EventHandler(this.btnTransferPhoneCall_Click);
			// 
			// btnMuteCall
			// 
			this.btnMuteCall.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnMuteCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnMuteCall.ImageIndex = 23;
			this.btnMuteCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnMuteCall.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnMuteCall.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.btnMuteCall.Name = "btnMuteCall";
			this.btnMuteCall.Size = new System.Drawing.Size(36, 36);
			this.btnMuteCall.Text = "Mute";
			this.btnMuteCall.Click += new System.EventHandler(this.btnMutePhoneCall_Click);
			// 
			// btnHoldCall
			// 
			this.btnHoldCall.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnHoldCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnHoldCall.ImageIndex = 17;
			this.btnHoldCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnHoldCall.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.btnHoldCall.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.btnHoldCall.Name = "btnHoldCall";
			this.btnHoldCall.Size = new System.Drawing.Size(36, 36);
			this.btnHoldCall.Text = "Hold";
			this.btnHoldCall.Click += new System.EventHandler(this.btnHoldPhoneCall_Click);
			// 
			// pnlQueuesStatus
			// 
			this.pnlQueuesStatus.Controls.Add(this.lvQueues);
			this.pnlQueuesStatus.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlQueuesStatus.Location = new System.Drawing.Point(0, 0);
			this.pnlQueuesStatus.Margin = new System.Windows.Forms.Padding(0);
			this.pnlQueuesStatus.Name = "pnlQueuesStatus";
			this.pnlQueuesStatus.Size = new System.Drawing.Size(635, 180);
			this.pnlQueuesStatus.TabIndex = 15;
			// 
			// lvQueues
			// 
			this.lvQueues.AllowColumnResize = true;
			this.lvQueues.AllowMultiselect = false;
			this.lvQueues.AlternateBackground = System.Drawing.Color.White;
			this.lvQueues.AlternatingColors = false;
			this.lvQueues.AutoHeight = true;
			this.lvQueues.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lvQueues.BackgroundStretchToFit = true;
			col_Name.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
			col_Name.CheckBoxes = false;
			col_Name.ImageIndex = -1;
			col_Name.Margin = new System.Windows.Forms.Padding(16, 0, 0, 0);
			col_Name.MinWidth = 150;
			col_Name.Name = "Name";
			col_Name.NumericSort = false;
			col_Name.Text = "Queues";
			col_Name.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			col_Name.Width = 150;
			col_Type.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
			col_Type.CheckBoxes = false;
			col_Type.ImageIndex = -1;
			col_Type.Margin = new System.Windows.Forms.Padding(20, 0, 0, 0);
			col_Type.MinWidth = 90;
			col_Type.Name = "Type";
			col_Type.NumericSort = false;
			col_Type.Text = "Type";
			col_Type.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			col_Type.Width = 96;
			col_Items.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
			col_Items.CheckBoxes = false;
			col_Items.ImageIndex = -1;
			col_Items.Margin = new System.Windows.Forms.Padding(0, 0, 15, 0);
			col_Items.MinWidth = 50;
			col_Items.Name = "Items";
			col_Items.NumericSort = true;
			col_Items.Text = "Calls";
			col_Items.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			col_Items.Width = 80;
			col_WaitTime.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
			col_WaitTime.CheckBoxes = false;
			col_WaitTime.ImageIndex = -1;
			col_WaitTime.Margin = new System.Windows.Forms.Padding(24, 0, 0, 0);
			col_WaitTime.MinWidth = 90;
			col_WaitTime.Name = "WaitTime";
			col_WaitTime.NumericSort = false;
			col_WaitTime.Text = "Column";
			col_WaitTime.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			col_WaitTime.Width = 96;
			col_AgentsOn.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
			col_AgentsOn.CheckBoxes = false;
			col_AgentsOn.ImageIndex = -1;
			col_AgentsOn.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
			col_AgentsOn.MinWidth = 50;
			col_AgentsOn.Name = "AgentsOn";
			col_AgentsOn.NumericSort = true;
			col_AgentsOn.Text = "Agents";
			col_AgentsOn.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			col_AgentsOn.Width = 64;
			col_AgentsAvail.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
			col_AgentsAvail.CheckBoxes = false;
			col_AgentsAvail.ImageIndex = -1;
			col_AgentsAvail.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
			col_AgentsAvail.MinWidth = 50;
			col_AgentsAvail.Name = "AgentsAvail";
			col_AgentsAvail.NumericSort = true;
			col_AgentsAvail.Text = "Available";
			col_AgentsAvail.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			col_AgentsAvail.Width = 64;
			this.lvQueues.Columns.AddRange(new Elsavel.Client.Common.Controls.GLColumn[] {
            col_Name,
            col_Type,
            col_Items,
            col_WaitTime,
            col_AgentsOn,
            col_AgentsAvail});
			this.lvQueues.ControlStyle = Elsavel.Client.Common.Controls.GLControlStyles.MetroCheck;
			this.lvQueues.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvQueues.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
			this.lvQueues.FullRowSelect = true;
			this.lvQueues.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(157)))), ((int)(((byte)(217)))));
			this.lvQueues.GridLines = Elsavel.Client.Common.Controls.GLGridLines.None;
			this.lvQueues.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.lvQueues.GridTypes = Elsavel.Client.Common.Controls.GLGridTypes.Horizontal;
			this.lvQueues.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.lvQueues.HeaderHeight = 28;
			this.lvQueues.HeaderVisible = true;
			this.lvQueues.HeaderWordWrap = false;
			this.lvQueues.HotColumnTracking = true;
			this.lvQueues.HotItemTracking = true;
			this.lvQueues.HotTrackingColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
			this.lvQueues.HoverEvents = true;
			this.lvQueues.HoverTime = 1;
			this.lvQueues.ImageList = null;
			this.lvQueues.ItemHeight = 20;
			this.lvQueues.ItemWordWrap = false;
			this.lvQueues.Location = new System.Drawing.Point(0, 0);
			this.lvQueues.Margin = new System.Windows.Forms.Padding(0);
			this.lvQueues.Name = "lvQueues";
			this.lvQueues.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
			this.lvQueues.Selectable = true;
			this.lvQueues.SelectedTextColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lvQueues.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
			this.lvQueues.ShowBorder = false;
			this.lvQueues.ShowFocusRect = false;
			this.lvQueues.Size = new System.Drawing.Size(635, 180);
			this.lvQueues.SortType = Elsavel.Client.Common.Controls.SortTypes.OwnerDrawEvent;
			this.lvQueues.SuperFlatHeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(147)))), ((int)(((byte)(153)))));
			this.lvQueues.SuperFlatHeaderForeColor = System.Drawing.Color.White;
			this.lvQueues.TabIndex = 26;
			this.lvQueues.ColumnClickedEvent += new Elsavel.Client.Common.Controls.ListViewEx.ClickedEventHandler(this.lvQueues_ColumnClickedEvent);
			this.lvQueues.DoubleClick += new System.EventHandler(this.lvQueues_DoubleClick);
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(109, 17);
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(109, 17);
			// 
			// toolStripStatusLabel3
			// 
			this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
			this.toolStripStatusLabel3.Size = new System.Drawing.Size(109, 17);
			// 
			// pnlMainSurface
			// 
			this.pnlMainSurface.Controls.Add(this.pnlCallInformation);
			this.pnlMainSurface.Controls.Add(this.sptQueuesStatus);
			this.pnlMainSurface.Controls.Add(this.pnlQueuesStatus);
			this.pnlMainSurface.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMainSurface.Location = new System.Drawing.Point(0, 0);
			this.pnlMainSurface.Margin = new System.Windows.Forms.Padding(0);
			this.pnlMainSurface.Name = "pnlMainSurface";
			this.pnlMainSurface.Size = new System.Drawing.Size(635, 419);
			this.pnlMainSurface.TabIndex = 23;
			// 
			// sptQueuesStatus
			// 
			this.sptQueuesStatus.BackColor = System.Drawing.Color.White;
			this.sptQueuesStatus.Dock = System.Windows.Forms.DockStyle.Top;
			this.sptQueuesStatus.Location = new System.Drawing.Point(0, 180);
			this.sptQueuesStatus.Margin = new System.Windows.Forms.Padding(0);
			this.sptQueuesStatus.Name = "sptQueuesStatus";
			this.sptQueuesStatus.Size = new System.Drawing.Size(635, 3);
			this.sptQueuesStatus.TabIndex = 18;
			this.sptQueuesStatus.TabStop = false;
			// 
			// pnlSignedInView
			// 
			this.pnlSignedInView.BackColor = System.Drawing.Color.Transparent;
			this.pnlSignedInView.Controls.Add(this.pnlWorkSurface);
			this.pnlSignedInView.Controls.Add(this.tsTabs);
			this.pnlSignedInView.Controls.Add(this.tsInCallStatus);
			this.pnlSignedInView.Controls.Add(this.tsUserName);
			this.pnlSignedInView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSignedInView.Location = new System.Drawing.Point(0, 1);
			this.pnlSignedInView.Margin = new System.Windows.Forms.Padding(0);
			this.pnlSignedInView.Name = "pnlSignedInView";
			this.pnlSignedInView.Size = new System.Drawing.Size(635, 589);
			this.pnlSignedInView.TabIndex = 25;
			// 
			// pnlWorkSurface
			// 
			this.pnlWorkSurface.Controls.Add(this.sptGlobalStats);
			this.pnlWorkSurface.Controls.Add(this.pnlMainSurface);
			this.pnlWorkSurface.Controls.Add(this.lvGlobalStats);
			this.pnlWorkSurface.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWorkSurface.Location = new System.Drawing.Point(0, 98);
			this.pnlWorkSurface.Margin = new System.Windows.Forms.Padding(0);
			this.pnlWorkSurface.Name = "pnlWorkSurface";
			this.pnlWorkSurface.Size = new System.Drawing.Size(635, 491);
			this.pnlWorkSurface.TabIndex = 6;
			// 
			// sptGlobalStats
			// 
			this.sptGlobalStats.BackColor = System.Drawing.Color.White;
			this.sptGlobalStats.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.sptGlobalStats.Location = new System.Drawing.Point(0, 416);
			this.sptGlobalStats.Margin = new System.Windows.Forms.Padding(0);
			this.sptGlobalStats.Name = "sptGlobalStats";
			this.sptGlobalStats.Size = new System.Drawing.Size(635, 3);
			this.sptGlobalStats.TabIndex = 30;
			this.sptGlobalStats.TabStop = false;
			this.sptGlobalStats.Visible = false;
			// 
			// lvGlobalStats
			// 
			this.lvGlobalStats.AllowColumnResize = true;
			this.lvGlobalStats.AllowMultiselect = false;
			this.lvGlobalStats.AlternateBackground = System.Drawing.Color.White;
			this.lvGlobalStats.AlternatingColors = false;
			this.lvGlobalStats.AutoHeight = true;
			this.lvGlobalStats.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lvGlobalStats.BackgroundStretchToFit = true;
			col_StatsName.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
			col_StatsName.CheckBoxes = false;
			col_StatsName.ImageIndex = -1;
			col_StatsName.Margin = new System.Windows.Forms.Padding(0);
			col_StatsName.MinWidth = 10;
			col_StatsName.Name = "Name";
			col_StatsName.NumericSort = false;
			col_StatsName.Text = "Global Stats";
			col_StatsName.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			col_StatsName.Width = 70;
			col_StatsValue.ActivatedEmbeddedType = Elsavel.Client.Common.Controls.GLActivatedEmbeddedTypes.None;
			col_StatsValue.CheckBoxes = false;
			col_StatsValue.ImageIndex = -1;
			col_StatsValue.Margin = new System.Windows.Forms.Padding(0);
			col_StatsValue.MinWidth = 10;
			col_StatsValue.Name = "Value";
			col_StatsValue.NumericSort = false;
			col_StatsValue.Text = "Column";
			col_StatsValue.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			col_StatsValue.Width = 40;
			this.lvGlobalStats.Columns.AddRange(new Elsavel.Client.Common.Controls.GLColumn[] {
            col_StatsName,
            col_StatsValue});
			this.lvGlobalStats.ControlStyle = Elsavel.Client.Common.Controls.GLControlStyles.MetroCheck;
			this.lvGlobalStats.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lvGlobalStats.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
			this.lvGlobalStats.FullRowSelect = true;
			this.lvGlobalStats.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(157)))), ((int)(((byte)(217)))));
			this.lvGlobalStats.GridLines = Elsavel.Client.Common.Controls.GLGridLines.None;
			this.lvGlobalStats.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.lvGlobalStats.GridTypes = Elsavel.Client.Common.Controls.GLGridTypes.Horizontal;
			this.lvGlobalStats.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.lvGlobalStats.HeaderHeight = 28;
			this.lvGlobalStats.HeaderVisible = true;
			this.lvGlobalStats.HeaderWordWrap = false;
			this.lvGlobalStats.HotColumnTracking = true;
			this.lvGlobalStats.HotItemTracking = true;
			this.lvGlobalStats.HotTrackingColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(181)))), ((int)(((byte)(106)))));
			this.lvGlobalStats.HoverEvents = false;
			this.lvGlobalStats.HoverTime = 1;
			this.lvGlobalStats.ImageList = null;
			this.lvGlobalStats.ItemHeight = 20;
			this.lvGlobalStats.ItemWordWrap = false;
			this.lvGlobalStats.Location = new System.Drawing.Point(0, 419);
			this.lvGlobalStats.Margin = new System.Windows.Forms.Padding(0);
			this.lvGlobalStats.MinimumSize = new System.Drawing.Size(0, 47);
			this.lvGlobalStats.Name = "lvGlobalStats";
			this.lvGlobalStats.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
			this.lvGlobalStats.Selectable = true;
			this.lvGlobalStats.SelectedTextColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lvGlobalStats.SelectionColor = System.Drawing.SystemColors.ActiveCaption;
			this.lvGlobalStats.ShowBorder = false;
			this.lvGlobalStats.ShowFocusRect = false;
			this.lvGlobalStats.Size = new System.Drawing.Size(635, 72);
			this.lvGlobalStats.SortType = Elsavel.Client.Common.Controls.SortTypes.OwnerDrawEvent;
			this.lvGlobalStats.SuperFlatHeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(147)))), ((int)(((byte)(153)))));
			this.lvGlobalStats.SuperFlatHeaderForeColor = System.Drawing.Color.White;
			this.lvGlobalStats.TabIndex = 27;
			// 
			// tsTabs
			// 
			this.tsTabs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsTabs.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.tsTabs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton3,
            this.toolStripButton4});
			this.tsTabs.Location = new System.Drawing.Point(0, 98);
			this.tsTabs.Name = "tsTabs";
			this.tsTabs.Padding = new System.Windows.Forms.Padding(0);
			this.tsTabs.Size = new System.Drawing.Size(635, 25);
			this.tsTabs.TabIndex = 5;
			this.tsTabs.Text = "toolStrip3";
			this.tsTabs.Visible = false;
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(51, 22);
			this.toolStripButton1.Text = "Queues";
			// 
			// toolStripButton3
			// 
			this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
			this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton3.Name = "toolStripButton3";
			this.toolStripButton3.Size = new System.Drawing.Size(48, 22);
			this.toolStripButton3.Text = "Agents";
			// 
			// toolStripButton4
			// 
			this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
			this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton4.Name = "toolStripButton4";
			this.toolStripButton4.Size = new System.Drawing.Size(73, 22);
			this.toolStripButton4.Text = "Global Stats";
			// 
			// tsInCallStatus
			// 
			this.tsInCallStatus.BackColor = System.Drawing.Color.Transparent;
			this.tsInCallStatus.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsInCallStatus.ImageList = this.imageListButtons;
			this.tsInCallStatus.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.tsInCallStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnInCallStatus,
            this.toolStripLabel1,
            this.lblClock,
            this.btnBeginChat,
            this.btnDialout,
            this.btnPhonebook});
			this.tsInCallStatus.Location = new System.Drawing.Point(0, 49);
			this.tsInCallStatus.Name = "tsInCallStatus";
			this.tsInCallStatus.Padding = new System.Windows.Forms.Padding(20, 9, 10, 9);
			this.tsInCallStatus.Size = new System.Drawing.Size(635, 49);
			this.tsInCallStatus.TabIndex = 28;
			this.tsInCallStatus.TabStop = true;
			// 
			// imageListButtons
			// 
			this.imageListButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtons.ImageStream")));
			this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListButtons.Images.SetKeyName(0, "chat_hover.png");
			this.imageListButtons.Images.SetKeyName(1, "chat_pressed.png");
			this.imageListButtons.Images.SetKeyName(2, "chat_regular.png");
			this.imageListButtons.Images.SetKeyName(3, "contacts_hover.png");
			this.imageListButtons.Images.SetKeyName(4, "contacts_pressed.png");
			this.imageListButtons.Images.SetKeyName(5, "contacts_regular.png");
			this.imageListButtons.Images.SetKeyName(6, "dial_hover.png");
			this.imageListButtons.Images.SetKeyName(7, "dial_pressed.png");
			this.imageListButtons.Images.SetKeyName(8, "dial_regular.png");
			this.imageListButtons.Images.SetKeyName(9, "menu_hover.png");
			this.imageListButtons.Images.SetKeyName(10, "menu_pressed.png");
			this.imageListButtons.Images.SetKeyName(11, "menu_regular.png");
			// 
			// btnInCallStatus
			// 
			this.btnInCallStatus.BackColor = System.Drawing.Color.White;
			this.btnInCallStatus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnInCallStatusNotReady,
            this.toolStripSeparator1,
            this.btnInCallStatusAvailable,
            this.btnInCallStatusAcceptInternalCalls,
            this.toolStripMenuItem9,
            this.btnInCallStatusNotAvailable,
            this.btnInCallStatusBusyOnCall,
            this.btnInCallStatusBusyChatting,
            this.btnInCallStatusBusyOnEmail,
            this.btnInCallStatusBusyWrappingUp,
            this.btnInCallStatusAfterCallWork,
            this.toolStripMenuItem12,
            this.btnInCallStatusBusyOnBreak,
            this.btnInCallStatusBusyDialingOut,
            this.toolStripMenuItem10,
            this.btnInCallStatusBusyOther});
			this.btnInCallStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.btnInCallStatus.Image = Elsavel.Client.Agent.Properties.Resources.ts_state_busy_oncall;
			this.btnInCallStatus.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnInCallStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnInCallStatus.Name = "btnInCallStatus";
			this.btnInCallStatus.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.btnInCallStatus.Size = new System.Drawing.Size(34, 28);
			this.btnInCallStatus.ButtonClick += new System.EventHandler(this.btnInCallStatus_ButtonClick);
			// 
			// btnInCallStatusNotReady
			// 
			this.btnInCallStatusNotReady.BackColor = System.Drawing.Color.White;
			this.btnInCallStatusNotReady.Checked = true;
			this.btnInCallStatusNotReady.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btnInCallStatusNotReady.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnInCallStatusNotReady.Enabled = false;
			this.btnInCallStatusNotReady.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.btnInCallStatusNotReady.Image = Elsavel.Client.Agent.Properties.Resources.ts_state_not_ready;
			this.btnInCallStatusNotReady.Name = "btnInCallStatusNotReady";
			this.btnInCallStatusNotReady.Size = new System.Drawing.Size(71, 26);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.BackColor = System.Drawing.Color.White;
			this.toolStripSeparator1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(68, 6);
			// 
			// btnInCallStatusAvailable
			// 
			this.btnInCallStatusAvailable.BackColor = System.Drawing.Color.White;
			this.btnInCallStatusAvailable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnInCallStatusAvailable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.btnInCallStatusAvailable.Image = Elsavel.Client.Agent.Properties.Resources.ts_state_available;
			this.btnInCallStatusAvailable.Name = "btnInCallStatusAvailable";
			this.btnInCallStatusAvailable.Size = new System.Drawing.Size(71, 26);
			this.btnInCallStatusAvailable.Click += new System.EventHandler(this.mnuCallTransferStatusAvailable_Click);
			// 
			// btnInCallStatusAcceptInternalCalls
			// 
			this.btnInCallStatusAcceptInternalCalls.BackColor = System.Drawing.Color.White;
			this.btnInCallStatusAcceptInternalCalls.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnInCallStatusAcceptInternalCalls.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.btnInCallStatusAcceptInternalCalls.Image = Elsavel.Client.Agent.Properties.Resources.ts_state_internal_calls;
			this.btnInCallStatusAcceptInternalCalls.Name = "btnInCallStatusAcceptInternalCalls";
			this.btnInCallStatusAcceptInternalCalls.Size = new System.Drawing.Size(71, 26);
			this.btnInCallStatusAcceptInternalCalls.Click += new System.EventHandler(this.mnuCallTransferStatusAcceptInternalCalls_Click);
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.BackColor = System.Drawing.Color.White;
			this.toolStripMenuItem9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new System.Drawing.Size(68, 6);
			// 
			// btnInCallStatusNotAvailable
			// 
			this.btnInCallStatusNotAvailable.BackColor = System.Drawing.Color.White;
			this.btnInCallStatusNotAvailable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnInCallStatusNotAvailable.Enabled = false;
			this.btnInCallStatusNotAvailable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.btnInCallStatusNotAvailable.Image = Elsavel.Client.Agent.Properties.Resources.ts_state_not_available;
			this.btnInCallStatusNotAvailable.Name = "btnInCallStatusNotAvailable";
			this.btnInCallStatusNotAvailable.Size = new System.Drawing.Size(71, 26);
			// 
			// btnInCallStatusBusyOnCall
			// 
			this.btnInCallStatusBusyOnCall.BackColor = System.Drawing.Color.White;
			this.btnInCallStatusBusyOnCall.Checked = true;
			this.btnInCallStatusBusyOnCall.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btnInCallStatusBusyOnCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnInCallStatusBusyOnCall.Enabled = false;
			this.btnInCallStatusBusyOnCall.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.btnInCallStatusBusyOnCall.Image = Elsavel.Client.Agent.Properties.Resources.ts_state_busy_oncall;
			this.btnInCallStatusBusyOnCall.Name = "btnInCallStatusBusyOnCall";
			this.btnInCallStatusBusyOnCall.Size = new System.Drawing.Size(71, 26);
			// 
			// btnInCallStatusBusyChatting
			// 
			this.btnInCallStatusBusyChatting.BackColor = System.Drawing.Color.White;
			this.btnInCallStatusBusyChatting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnInCallStatusBusyChatting.Enabled = false;
			this.btnInCallStatusBusyChatting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.btnInCallStatusBusyChatting.Image = Elsavel.Client.Agent.Properties.Resources.ts_state_busy_chatting;
			this.btnInCallStatusBusyChatting.Name = "btnInCallStatusBusyChatting";
			this.btnInCallStatusBusyChatting.Size = new System.Drawing.Size(71, 26);
			// 
			// btnInCallStatusBusyOnEmail
			// 
			this.btnInCallStatusBusyOnEmail.BackColor = System.Drawing.Color.White;
			this.btnInCallStatusBusyOnEmail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnInCallStatusBusyOnEmail.Enabled = false;
			this.btnInCallStatusBusyOnEmail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.btnInCallStatusBusyOnEmail.Image = Elsavel.Client.Agent.Properties.Resources.ts_state_busy_email;
			this.btnInCallStatusBusyOnEmail.Name = "btnInCallStatusBusyOnEmail";
			this.btnInCallStatusBusyOnEmail.Size = new System.Drawing.Size(71, 26);
			// 
			// btnInCallStatusBusyWrappingUp
			// 
			this.btnInCallStatusBusyWrappingUp.BackColor = System.Drawing.Color.White;
			this.btnInCallStatusBusyWrappingUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnInCallStatusBusyWrappingUp.Enabled = false;
			this.btnInCallStatusBusyWrappingUp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.btnInCallStatusBusyWrappingUp.Image = Elsavel.Client.Agent.Properties.Resources.ts_state_busy_wrap_up;
			this.btnInCallStatusBusyWrappingUp.Name = "btnInCallStatusBusyWrappingUp";
			this.btnInCallStatusBusyWrappingUp.Size = new System.Drawing.Size(71, 26);
			// 
			// btnInCallStatusAfterCallWork
			// 
			this.btnInCallStatusAfterCallWork.BackColor = System.Drawing.Color.White;
			this.btnInCallStatusAfterCallWork.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnInCallStatusAfterCallWork.Enabled = false;
			this.btnInCallStatusAfterCallWork.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.btnInCallStatusAfterCallWork.Image = Elsavel.Client.Agent.Properties.Resources.ts_state_busy_wrap_up;
			this.btnInCallStatusAfterCallWork.Name = "btnInCallStatusAfterCallWork";
			this.btnInCallStatusAfterCallWork.Size = new System.Drawing.Size(71, 26);
			// 
			// toolStripMenuItem12
			// 
			this.toolStripMenuItem12.BackColor = System.Drawing.Color.White;
			this.toolStripMenuItem12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.toolStripMenuItem12.Name = "toolStripMenuItem12";
			this.toolStripMenuItem12.Size = new System.Drawing.Size(68, 6);
			// 
			// btnInCallStatusBusyOnBreak
			// 
			this.btnInCallStatusBusyOnBreak.BackColor = System.Drawing.Color.White;
			this.btnInCallStatusBusyOnBreak.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnInCallStatusBusyOnBreak.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.btnInCallStatusBusyOnBreak.Image = Elsavel.Client.Agent.Properties.Resources.ts_state_busy_break;
			this.btnInCallStatusBusyOnBreak.Name = "btnInCallStatusBusyOnBreak";
			this.btnInCallStatusBusyOnBreak.Size = new System.Drawing.Size(71, 26);
			this.btnInCallStatusBusyOnBreak.Click += new System.EventHandler(this.mnuCallTransferStatusBusyOnBreak_Click);
			// 
			// btnInCallStatusBusyDialingOut
			// 
			this.btnInCallStatusBusyDialingOut.BackColor = System.Drawing.Color.White;
			this.btnInCallStatusBusyDialingOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnInCallStatusBusyDialingOut.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.btnInCallStatusBusyDialingOut.Image = Elsavel.Client.Agent.Properties.Resources.ts_state_busy_dialing_out;
			this.btnInCallStatusBusyDialingOut.Name = "btnInCallStatusBusyDialingOut";
			this.btnInCallStatusBusyDialingOut.Size = new System.Drawing.Size(71, 26);
			this.btnInCallStatusBusyDialingOut.Click += new System.EventHandler(this.mnuCallTransferStatusBusyDialingOut_Click);
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.BackColor = System.Drawing.Color.White;
			this.toolStripMenuItem10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			this.toolStripMenuItem10.Size = new System.Drawing.Size(68, 6);
			// 
			// btnInCallStatusBusyOther
			// 
			this.btnInCallStatusBusyOther.BackColor = System.Drawing.Color.White;
			this.btnInCallStatusBusyOther.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnInCallStatusBusyOther.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.btnInCallStatusBusyOther.Name = "btnInCallStatusBusyOther";
			this.btnInCallStatusBusyOther.Size = new System.Drawing.Size(71, 26);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(16, 28);
			this.toolStripLabel1.Text = "   ";
			// 
			// lblClock
			// 
			this.lblClock.ActiveLinkColor = System.Drawing.Color.Red;
			this.lblClock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.lblClock.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(187)))), ((int)(((byte)(189)))));
			this.lblClock.Name = "lblClock";
			this.lblClock.Size = new System.Drawing.Size(49, 28);
			this.lblClock.Text = "00:00:00";
			// 
			// btnBeginChat
			// 
			this.btnBeginChat.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnBeginChat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnBeginChat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnChatJoin});
			this.btnBeginChat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(147)))), ((int)(((byte)(153)))));
			this.btnBeginChat.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnBeginChat.ImageIndex = 2;
			this.btnBeginChat.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnBeginChat.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnBeginChat.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
			this.btnBeginChat.Name = "btnBeginChat";
			this.btnBeginChat.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
			this.btnBeginChat.Size = new System.Drawing.Size(47, 28);
			this.btnBeginChat.ButtonClick += new System.EventHandler(this.btnChatStartSession_Click);
			// 
			// btnChatJoin
			// 
			this.btnChatJoin.Image = Elsavel.Client.Agent.Properties.Resources.ts_action_joinchat;
			this.btnChatJoin.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnChatJoin.Name = "btnChatJoin";
			this.btnChatJoin.Size = new System.Drawing.Size(75, 30);
			this.btnChatJoin.Click += new System.EventHandler(this.btnChatJoinSession_Click);
			// 
			// btnDialout
			// 
			this.btnDialout.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnDialout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnDialout.ImageIndex = 8;
			this.btnDialout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnDialout.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDialout.Name = "btnDialout";
			this.btnDialout.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.btnDialout.Size = new System.Drawing.Size(48, 28);
			this.btnDialout.Click += new System.EventHandler(this.mnuCallTransferStatusBusyDialingOut_Click);
			// 
			// btnPhonebook
			// 
			this.btnPhonebook.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnPhonebook.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnPhonebook.ImageIndex = 5;
			this.btnPhonebook.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnPhonebook.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPhonebook.Name = "btnPhonebook";
			this.btnPhonebook.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.btnPhonebook.Size = new System.Drawing.Size(48, 28);
			this.btnPhonebook.Click += new System.EventHandler(this.toolStripPhoneBookButton_Click);
			// 
			// tsUserName
			// 
			this.tsUserName.BackColor = System.Drawing.Color.Transparent;
			this.tsUserName.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsUserName.ImageList = this.imageListButtons;
			this.tsUserName.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.tsUserName.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnMainMenu,
            this.lblUserName});
			this.tsUserName.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.tsUserName.Location = new System.Drawing.Point(0, 0);
			this.tsUserName.Name = "tsUserName";
			this.tsUserName.Padding = new System.Windows.Forms.Padding(20, 9, 20, 9);
			this.tsUserName.Size = new System.Drawing.Size(635, 49);
			this.tsUserName.TabIndex = 27;
			// 
			// btnMainMenu
			// 
			this.btnMainMenu.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnMainMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnMainMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSignOut,
            this.mnuStatistics,
            this.mnuChat,
            this.menuSessionCreateEmail,
            this.menuSessionCreateTask,
            this.mnuSendNotification,
            this.mnuSuspendedEmails,
            this.oamToolStripMenuItem,
            this.mnuSessionChangePassword,
            this.mnuSessionPreferences,
            this.mnuHelpAbout,
            this.toolStripMenuItem2,
            this.mnuSessionExit});
			this.btnMainMenu.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(147)))), ((int)(((byte)(153)))));
			this.btnMainMenu.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnMainMenu.ImageIndex = 11;
			this.btnMainMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnMainMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnMainMenu.Name = "btnMainMenu";
			this.btnMainMenu.Padding = new System.Windows.Forms.Padding(0, 0, 16, 0);
			this.btnMainMenu.Size = new System.Drawing.Size(56, 28);
			this.btnMainMenu.Text = "&Menu";
			this.btnMainMenu.ButtonClick += new System.EventHandler(this.btnMainMenu_ButtonClick);
			// 
			// mnuSignOut
			// 
			this.mnuSignOut.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
			this.mnuSignOut.Name = "mnuSignOut";
			this.mnuSignOut.Size = new System.Drawing.Size(178, 22);
			this.mnuSignOut.Text = "Sig&n out";
			this.mnuSignOut.Click += new System.EventHandler(this.mnuSignOut_Click);
			// 
			// mnuStatistics
			// 
			this.mnuStatistics.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGlobalStats,
            this.mnuMyStats,
            this.mnuSessionInboundCallHistory,
            this.mnuSessionOutboundCallHistory});
			this.mnuStatistics.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
			this.mnuStatistics.Name = "mnuStatistics";
			this.mnuStatistics.Size = new System.Drawing.Size(178, 22);
			this.mnuStatistics.Text = "Statistics";
			// 
			// mnuGlobalStats
			// 
			this.mnuGlobalStats.Name = "mnuGlobalStats";
			this.mnuGlobalStats.Size = new System.Drawing.Size(136, 22);
			this.mnuGlobalStats.Text = "Global Stats";
			this.mnuGlobalStats.Click += new System.EventHandler(this.mnuViewGlobalStats_Click);
			// 
			// mnuMyStats
			// 
			this.mnuMyStats.Name = "mnuMyStats";
			this.mnuMyStats.Size = new System.Drawing.Size(136, 22);
			this.mnuMyStats.Text = "My Stats";
			this.mnuMyStats.Click += new System.EventHandler(this.statisticsMenuItem_Click);
			// 
			// mnuSessionInboundCallHistory
			// 
			this.mnuSessionInboundCallHistory.Name = "mnuSessionInboundCallHistory";
			this.mnuSessionInboundCallHistory.Size = new System.Drawing.Size(136, 22);
			this.mnuSessionInboundCallHistory.Text = "In History";
			this.mnuSessionInboundCallHistory.Click += new System.EventHandler(this.inboundCallsHistoryToolStripMenuItem_Click);
			// 
			// mnuSessionOutboundCallHistory
			// 
			this.mnuSessionOutboundCallHistory.Name = "mnuSessionOutboundCallHistory";
			this.mnuSessionOutboundCallHistory.Size = new System.Drawing.Size(136, 22);
			this.mnuSessionOutboundCallHistory.Text = "Out History";
			this.mnuSessionOutboundCallHistory.Click += new System.EventHandler(this.outboundCallsHistoryToolStripMenuItem_Click);
			// 
			// mnuChat
			// 
			this.mnuChat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuChatStartSession,
            this.mnuChatJoinSession,
            this.toolStripMenuItem21,
            this.mnuChatBroadcastMessage,
            this.mnuChatSessionsSeparator});
			this.mnuChat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
			this.mnuChat.Name = "mnuChat";
			this.mnuChat.Size = new System.Drawing.Size(178, 22);
			this.mnuChat.Text = "Chat";
			// 
			// mnuChatStartSession
			// 
			this.mnuChatStartSession.Name = "mnuChatStartSession";
			this.mnuChatStartSession.Size = new System.Drawing.Size(173, 22);
			this.mnuChatStartSession.Text = "Start";
			this.mnuChatStartSession.Click += new System.EventHandler(this.btnChatStartSession_Click);
			// 
			// mnuChatJoinSession
			// 
			this.mnuChatJoinSession.Name = "mnuChatJoinSession";
			this.mnuChatJoinSession.Size = new System.Drawing.Size(173, 22);
			this.mnuChatJoinSession.Text = "Join";
			this.mnuChatJoinSession.Click += new System.EventHandler(this.btnChatJoinSession_Click);
			// 
			// toolStripMenuItem21
			// 
			this.toolStripMenuItem21.Name = "toolStripMenuItem21";
			this.toolStripMenuItem21.Size = new System.Drawing.Size(170, 6);
			// 
			// mnuChatBroadcastMessage
			// 
			this.mnuChatBroadcastMessage.Name = "mnuChatBroadcastMessage";
			this.mnuChatBroadcastMessage.Size = new System.Drawing.Size(173, 22);
			this.mnuChatBroadcastMessage.Text = "Send Text Message";
			this.mnuChatBroadcastMessage.Click += new System.EventHandler(this.mnuSessionSendMessage_Click);
			// 
			// mnuChatSessionsSeparator
			// 
			this.mnuChatSessionsSeparator.Name = "mnuChatSessionsSeparator";
			this.mnuChatSessionsSeparator.Size = new System.Drawing.Size(170, 6);
			this.mnuChatSessionsSeparator.Visible = false;
			// 
			// menuSessionCreateEmail
			// 
			this.menuSessionCreateEmail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
			this.menuSessionCreateEmail.Name = "menuSessionCreateEmail";
			this.menuSessionCreateEmail.Size = new System.Drawing.Size(178, 22);
			this.menuSessionCreateEmail.Text = "Create Email";
			this.menuSessionCreateEmail.Click += new System.EventHandler(this.menuSessionCreateEmail_Click);
			// 
			// menuSessionCreateTask
			// 
			this.menuSessionCreateTask.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
			this.menuSessionCreateTask.Name = "menuSessionCreateTask";
			this.menuSessionCreateTask.Size = new System.Drawing.Size(178, 22);
			this.menuSessionCreateTask.Text = "Create Task";
			this.menuSessionCreateTask.Visible = false;
			this.menuSessionCreateTask.Click += new System.EventHandler(this.menuSessionCreateTask_Click);
			// 
			// mnuSendNotification
			// 
			this.mnuSendNotification.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
			this.mnuSendNotification.Name = "mnuSendNotification";
			this.mnuSendNotification.Size = new System.Drawing.Size(178, 22);
			this.mnuSendNotification.Text = "Send Notification";
			this.mnuSendNotification.Visible = false;
			this.mnuSendNotification.Click += new System.EventHandler(this.mnuSendNotification_Click);
			// 
			// mnuSuspendedEmails
			// 
			this.mnuSuspendedEmails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
			this.mnuSuspendedEmails.Name = "mnuSuspendedEmails";
			this.mnuSuspendedEmails.Size = new System.Drawing.Size(178, 22);
			this.mnuSuspendedEmails.Text = "Suspended Emails";
			this.mnuSuspendedEmails.Visible = false;
			this.mnuSuspendedEmails.Click += new System.EventHandler(this.mnuSuspendedEmails_Click);
			// 
			// oamToolStripMenuItem
			// 
			this.oamToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oamTryToolStripMenuItem,
            this.oamChangeToolStripMenuItem});
			this.oamToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
			this.oamToolStripMenuItem.Name = "oamToolStripMenuItem";
			this.oamToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.oamToolStripMenuItem.Text = "Outbound Message";
			// 
			// oamTryToolStripMenuItem
			// 
			this.oamTryToolStripMenuItem.Name = "oamTryToolStripMenuItem";
			this.oamTryToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
			this.oamTryToolStripMenuItem.Text = "Try";
			this.oamTryToolStripMenuItem.Click += new System.EventHandler(this.oamTryToolStripMenuItem_Click);
			// 
			// oamChangeToolStripMenuItem
			// 
			this.oamChangeToolStripMenuItem.Name = "oamChangeToolStripMenuItem";
			this.oamChangeToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
			this.oamChangeToolStripMenuItem.Text = "Change";
			this.oamChangeToolStripMenuItem.Click += new System.EventHandler(this.oamChangeToolStripMenuItem_Click);
			// 
			// mnuSessionChangePassword
			// 
			this.mnuSessionChangePassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
			this.mnuSessionChangePassword.Name = "mnuSessionChangePassword";
			this.mnuSessionChangePassword.Size = new System.Drawing.Size(178, 22);
			this.mnuSessionChangePassword.Text = "Password";
			this.mnuSessionChangePassword.Click += new System.EventHandler(this.mnuSessionChangePassword_Click);
			// 
			// mnuSessionPreferences
			// 
			this.mnuSessionPreferences.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
			this.mnuSessionPreferences.Name = "mnuSessionPreferences";
			this.mnuSessionPreferences.Size = new System.Drawing.Size(178, 22);
			this.mnuSessionPreferences.Text = "Preferences";
			this.mnuSessionPreferences.Click += new System.EventHandler(this.mnuOptions_Click);
			// 
			// mnuHelpAbout
			// 
			this.mnuHelpAbout.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
			this.mnuHelpAbout.Name = "mnuHelpAbout";
			this.mnuHelpAbout.Size = new System.Drawing.Size(178, 22);
			this.mnuHelpAbout.Text = "About";
			this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(175, 6);
			// 
			// mnuSessionExit
			// 
			this.mnuSessionExit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
			this.mnuSessionExit.Name = "mnuSessionExit";
			this.mnuSessionExit.Size = new System.Drawing.Size(178, 22);
			this.mnuSessionExit.Text = "Exit";
			this.mnuSessionExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// lblUserName
			// 
			this.lblUserName.ForeColor = System.Drawing.Color.Silver;
			this.lblUserName.Image = Elsavel.Client.Agent.Properties.Resources.ts_btn_user;
			this.lblUserName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblUserName.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(94, 28);
			this.lblUserName.Text = "{UserName}";
			// 
			// grdGlobalStats
			// 
			this.grdGlobalStats.Location = new System.Drawing.Point(0, 0);
			this.grdGlobalStats.Name = "grdGlobalStats";
			this.grdGlobalStats.Size = new System.Drawing.Size(240, 150);
			this.grdGlobalStats.TabIndex = 0;
			this.grdGlobalStatsColumnName.Name = "grdGlobalStatsColumnName";
			this.grdGlobalStatsColumnValue.Name = "grdGlobalStatsColumnValue";
			this.toolTipControl.StripAmpersands = true;
			// 
			// tsScreenRecording
			// 
			this.tsScreenRecording.BackColor = System.Drawing.Color.Transparent;
			this.tsScreenRecording.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tsScreenRecording.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsScreenRecording.ImageList = this.imageListScreenRecording;
			this.tsScreenRecording.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.tsScreenRecording.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblScreenActivityRecordingState,
            this.toolStripLabel4,
            this.btnPauseResumeScreenActivityRecording});
			this.tsScreenRecording.Location = new System.Drawing.Point(0, 557);
			this.tsScreenRecording.Name = "tsScreenRecording";
			this.tsScreenRecording.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.tsScreenRecording.Size = new System.Drawing.Size(635, 33);
			this.tsScreenRecording.TabIndex = 33;
			this.tsScreenRecording.Visible = false;
			// 
			// imageListScreenRecording
			// 
			this.imageListScreenRecording.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListScreenRecording.ImageStream")));
			this.imageListScreenRecording.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListScreenRecording.Images.SetKeyName(0, "pause_small_hover.png");
			this.imageListScreenRecording.Images.SetKeyName(1, "pause_small_pressed.png");
			this.imageListScreenRecording.Images.SetKeyName(2, "pause_small_regular.png");
			this.imageListScreenRecording.Images.SetKeyName(3, "play_small_hover.png");
			this.imageListScreenRecording.Images.SetKeyName(4, "play_small_pressed.png");
			this.imageListScreenRecording.Images.SetKeyName(5, "play_small_regular.png");
			this.imageListScreenRecording.Images.SetKeyName(6, "screencapture_on.png");
			this.imageListScreenRecording.Images.SetKeyName(7, "screencapture_paused.png");
			// 
			// lblScreenActivityRecordingState
			// 
			this.lblScreenActivityRecordingState.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(58)))));
			this.lblScreenActivityRecordingState.ImageIndex = 6;
			this.lblScreenActivityRecordingState.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.lblScreenActivityRecordingState.Margin = new System.Windows.Forms.Padding(16, 0, 13, 0);
			this.lblScreenActivityRecordingState.Name = "lblScreenActivityRecordingState";
			this.lblScreenActivityRecordingState.Size = new System.Drawing.Size(201, 28);
			this.lblScreenActivityRecordingState.Text = "Screen activity is being recorded";
			// 
			// toolStripLabel4
			// 
			this.toolStripLabel4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
			this.toolStripLabel4.Name = "toolStripLabel4";
			this.toolStripLabel4.Size = new System.Drawing.Size(0, 25);
			// 
			// btnPauseResumeScreenActivityRecording
			// 
			this.btnPauseResumeScreenActivityRecording.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
			this.btnPauseResumeScreenActivityRecording.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnPauseResumeScreenActivityRecording.ImageIndex = 2;
			this.btnPauseResumeScreenActivityRecording.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnPauseResumeScreenActivityRecording.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPauseResumeScreenActivityRecording.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
			this.btnPauseResumeScreenActivityRecording.Name = "btnPauseResumeScreenActivityRecording";
			this.btnPauseResumeScreenActivityRecording.Size = new System.Drawing.Size(66, 28);
			this.btnPauseResumeScreenActivityRecording.Text = "Pause";
			this.btnPauseResumeScreenActivityRecording.Click += new System.EventHandler(this.btnPauseResumeScreenActivityRecording_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(635, 590);
			this.Controls.Add(this.pnlSignedInView);
			this.Controls.Add(this.tsScreenRecording);
			this.Controls.Add(this.pnlSplash);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Controls.SetChildIndex(this.pnlSplash, 0);
			this.Controls.SetChildIndex(this.tsScreenRecording, 0);
			this.Controls.SetChildIndex(this.pnlSignedInView, 0);
			this.mnuInCallStatus.ResumeLayout(false);
			this.pnlSplash.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.pnlCallInformation.ResumeLayout(false);
			this.pnlCallInformation.PerformLayout();
			this.pnlCurrentCallInfo.ResumeLayout(false);
			this.tsLiveCallControls.ResumeLayout(false);
			this.tsLiveCallControls.PerformLayout();
			this.pnlQueuesStatus.ResumeLayout(false);
			this.pnlMainSurface.ResumeLayout(false);
			this.pnlSignedInView.ResumeLayout(false);
			this.pnlSignedInView.PerformLayout();
			this.pnlWorkSurface.ResumeLayout(false);
			this.tsTabs.ResumeLayout(false);
			this.tsTabs.PerformLayout();
			this.tsInCallStatus.ResumeLayout(false);
			this.tsInCallStatus.PerformLayout();
			this.tsUserName.ResumeLayout(false);
			this.tsUserName.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdGlobalStats)).EndInit();
			this.tsScreenRecording.ResumeLayout(false);
			this.tsScreenRecording.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
	#endregion
}
