/*
 * Shows one user's statistics as a two-column name/value list read from the first row of
 * StatsData. OnShown rebuilds the list each time the form appears, so the caller assigns StatsData
 * beforehand. Count columns are shown as their string values, and second totals pass through
 * FormatInterval. Column captions are blanked during localization, so only the rows carry text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Globalization;
using Elsavel.Client.Common.Controls;
using Elsavel.Client.Common.UserControls.IM;

namespace Elsavel.Client.Agent
{
	public class UserStatsForm : LocalizableForm 
	{
		private IContainer components;
		private Panel panel1;
		private ImButton btnClose;
		private ListViewEx lvStats;

		public UserStatsForm() 
		{
			InitializeComponent();

            if (Globals.SettingsManager.AutoSizeEnabled)
            {
				this.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
			}
		}

		/// <summary>
		/// DataTable that contains stats data for current user.
		/// </summary>
		public DataTable StatsData { get; set; }

		#region [ LocalizableForm override ]

		protected override void ApplyLocalizationSettings()
		{
			this.Text = Globals.ResourceManager.GetString("Msg229");
			btnClose.Text = Globals.ResourceManager.GetString("CloseText");

			// Both column captions are cleared rather than localized, so the header row shows no
			// text.
			lvStats.Columns["StatName"].Text  = string.Empty;
			lvStats.Columns["StatValue"].Text = string.Empty;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// Runs on every show, so StatsData must be set before Show. A null table or one with
			// no rows throws ElsavelException from here.
			displayStatsData();
		}

		#endregion
		#region [ private functions ]

		/// <summary>
		/// Populates the UI with information taken from StatsData
		/// </summary>
		private void displayStatsData()
		{
			if (StatsData == null || StatsData.Rows.Count == 0)
			{
				throw new Elsavel.Common.ElsavelException(Elsavel.Common.ErrorCode.UserStatsFormStatsDataIsEmpty);
			}

			// Only the first row is read; any further rows are ignored.
			DataRow dr = StatsData.Rows[0];
			CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

			// Populate the data into the list view
			lvStats.BeginUpdate();

			// EndUpdate sits in finally so the list resumes drawing even if a cast or column
			// lookup below throws.
			try
			{
                // Clearing first keeps repeated shows from appending a second set of rows.
                lvStats.Items.Clear();

				// LastAccessDate must hold a DateTime. Only its time of day is shown, using the
				// current UI culture's short time pattern, such as 14:05 or 2:05 PM depending on
				// the culture.
				addStatRow(Globals.ResourceManager.GetString("LastAccessTimeText"),
					((DateTime) dr["LastAccessDate"]).ToString(culture.DateTimeFormat.ShortTimePattern, culture));

				// Count columns go through ToString, so a DBNull value shows as an empty string
				// instead of failing.
				addStatRow(Globals.ResourceManager.GetString("CallsHandledText"),
					dr["TotalCallsHandled"].ToString());
                
                addStatRow(Globals.ResourceManager.GetString("CallsMissedText"),
					dr["TotalCallsMissed"].ToString());
                
                addStatRow(Globals.ResourceManager.GetString("TransfersOutText"),
					dr["ThirdPartyTransferCount"].ToString());
                
                addStatRow(Globals.ResourceManager.GetString("TotalBreaksText"),
					dr["TotalBreakCount"].ToString());
                
				// The duration columns are unboxed as int, so each must hold a boxed Int32; a
				// DBNull or another numeric type throws InvalidCastException.
				addStatRow(Globals.ResourceManager.GetString("TotalBreakTimeText"),
					FormatInterval((int)dr["TotalSecondsOnBreak"]));
                
                addStatRow(Globals.ResourceManager.GetString("TotalNotReadyTimeText"),
					FormatInterval((int)dr["TotalSecondsNotSet"]));
                
                addStatRow(Globals.ResourceManager.GetString("TotalAvailTimeText"),
					FormatInterval((int)dr["TotalSecondsAvailable"]));
                
				addStatRow(Globals.ResourceManager.GetString("TotalOnCallTimeText"),
					FormatInterval((int)dr["TotalSecondsOnCall"]));
                
				addStatRow(Globals.ResourceManager.GetString("TotalWrapupTimeText"),
					FormatInterval((int)dr["TotalSecondsWrappingUp"]));
                
                addStatRow(Globals.ResourceManager.GetString("TotalDialingTimeText"),
					FormatInterval((int)dr["TotalSecondsDialingOut"]));
                
				addStatRow(Globals.ResourceManager.GetString("TotalOtherTimeText"),
					FormatInterval((int)dr["TotalSecondsBusy"]));
			}
			finally
			{
			    lvStats.EndUpdate();
			}
		}

		/// <summary>
		/// Convience function to add a row to the list view control.
		/// </summary>
		private void addStatRow(string statName, string statValue)
		{
			// Each row is a GLItem whose text is the stat name, with the value in one subitem for
			// the second column.
			GLItem item = new GLItem(lvStats);
			item.Text   = statName;

			item.SubItems.Add(new GLSubItem
			{
				Text = statValue,
				ForceText = true
			});

			lvStats.Items.Add(item);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			GLColumn glColumn1 = new GLColumn();
			GLColumn glColumn2 = new GLColumn();
			panel1 = new Panel();
			btnClose = new ImButton();
			lvStats = new ListViewEx();
			panel1.SuspendLayout();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.BackColor = Color.White;
			panel1.Controls.Add(btnClose);
			panel1.Dock = DockStyle.Bottom;
			panel1.Location = new Point(0, 304);
			panel1.Name = "panel1";
			panel1.Size = new Size(451, 48);
			panel1.TabIndex = 2;
			// 
			// btnClose
			// 
			btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnClose.BackColor = Color.FromArgb(0, 152, 219);
			btnClose.CapitalizeText = true;
			btnClose.DialogResult = DialogResult.Cancel;
			btnClose.FlatAppearance.BorderSize = 0;
			btnClose.FlatAppearance.MouseDownBackColor = Color.FromArgb(14, 110, 168);
			btnClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 133, 199);
			btnClose.FlatStyle = FlatStyle.Flat;
			btnClose.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 204);
			btnClose.ForeColor = Color.White;
			btnClose.HoverImage = null;
			btnClose.IsPrimary = true;
			btnClose.Location = new Point(356, 10);
			btnClose.Margin = new Padding(4);
			btnClose.Name = "btnClose";
			btnClose.PressedImage = null;
			btnClose.RegularImage = null;
			btnClose.Size = new Size(82, 28);
			btnClose.TabIndex = 3;
			btnClose.UseVisualStyleBackColor = false;
			// 
			// lvStats
			// 
			lvStats.AllowColumnResize = true;
			lvStats.AllowMultiselect = false;
			lvStats.AlternateBackground = Color.White;
			lvStats.AlternatingColors = false;
			lvStats.AutoHeight = true;
			lvStats.BackColor = SystemColors.ControlLightLight;
			lvStats.BackgroundStretchToFit = true;
			lvStats.CausesValidation = false;
			glColumn1.ActivatedEmbeddedType = GLActivatedEmbeddedTypes.None;
			glColumn1.CheckBoxes = false;
			glColumn1.ImageIndex = -1;
			glColumn1.Margin = new Padding(0);
			glColumn1.MinWidth = 200;
			glColumn1.Name = "StatName";
			glColumn1.NumericSort = false;
			glColumn1.Text = "";
			glColumn1.TextAlignment = ContentAlignment.MiddleLeft;
			glColumn1.Width = 200;
			glColumn2.ActivatedEmbeddedType = GLActivatedEmbeddedTypes.None;
			glColumn2.CheckBoxes = false;
			glColumn2.ImageIndex = -1;
			glColumn2.Margin = new Padding(0);
			glColumn2.MinWidth = 180;
			glColumn2.Name = "StatValue";
			glColumn2.NumericSort = false;
			glColumn2.Text = "";
			glColumn2.TextAlignment = ContentAlignment.MiddleLeft;
			glColumn2.Width = 180;
			lvStats.Columns.AddRange(new GLColumn[] { glColumn1, glColumn2 });
			lvStats.ControlStyle = GLControlStyles.SuperFlat;
			lvStats.Dock = DockStyle.Fill;
			lvStats.ForeColor = Color.FromArgb(45, 49, 58);
			lvStats.FullRowSelect = true;
			lvStats.GridColor = Color.FromArgb(111, 157, 217);
			lvStats.GridLines = GLGridLines.None;
			lvStats.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			lvStats.GridTypes = GLGridTypes.VerticalLines;
			lvStats.HeaderForeColor = SystemColors.ControlText;
			lvStats.HeaderHeight = 22;
			lvStats.HeaderVisible = true;
			lvStats.HeaderWordWrap = false;
			lvStats.HotColumnTracking = false;
			lvStats.HotItemTracking = true;
			lvStats.HotTrackingColor = Color.FromArgb(248, 181, 106);
			lvStats.HoverEvents = false;
			lvStats.HoverTime = 1;
			lvStats.ImageList = null;
			lvStats.ItemHeight = 4;
			lvStats.ItemWordWrap = false;
			lvStats.Location = new Point(0, 1);
			lvStats.Name = "lvStats";
			lvStats.Padding = new Padding(16, 0, 0, 0);
			lvStats.Selectable = true;
			lvStats.SelectedTextColor = Color.White;
			lvStats.SelectionColor = Color.DarkBlue;
			lvStats.ShowBorder = false;
			lvStats.ShowFocusRect = false;
			lvStats.Size = new Size(451, 303);
			lvStats.SortType = SortTypes.PrimaryColumnOnly;
			lvStats.SuperFlatHeaderColor = Color.FromArgb(227, 239, 255);
			lvStats.TabIndex = 1;
			// 
			// UserStatsForm
			// 
			AcceptButton = btnClose;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.FromArgb(247, 247, 247);
			CancelButton = btnClose;
			ClientSize = new Size(451, 352);
			Controls.Add(lvStats);
			Controls.Add(panel1);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "UserStatsForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Controls.SetChildIndex(panel1, 0);
			Controls.SetChildIndex(lvStats, 0);
			panel1.ResumeLayout(false);
			ResumeLayout(false);

		}
		#endregion	
	}
}
