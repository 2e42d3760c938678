/*
 * Builds a data-entry dialog at run time from a transfer information template and turns the
 * entered values back into transfer data. Setting TransferInfoTemplate lays out a label and an
 * input control for each template field. Each input is named after the field's Guid and carries a
 * non-null Tag. TransferInfoData, ReadOnly and the OK handler all find controls again through
 * those names and tags, so the template must be set first. Clicking OK validates required fields
 * and closes with OK only when getTransferInfoData returns data. A template that fails to build
 * leaves the form empty, and the form then cancels itself when shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Common;
using Elsavel.Client.Common.UserControls.IM;

namespace Elsavel.Client.Agent
{
	public class TransferInfoForm : LocalizableForm
	{
		#region [ defines ]

		/// <summary>
		/// Width in pixels applied to the whole form each time a template is set; inputs span the
		/// resulting client width less twice HorizontalMargin.
		/// </summary>
		private const int FormWidth          = 354;
		private const int HorizontalMargin   = 16;
		private const int VerticalMargin     = 13;
		private const int SpaceBetweenOKCancelButton = 10;

		private const int VerticalControlPadding = 10;
		/// <summary>
		/// Used only to derive the 8-pixel gap above the dialog panel (80 / 10).
		/// </summary>
		private const int OKCancelButtonWith = 80;

		#endregion

		/// <summary>
		/// Only controls that exist when ReadOnly is set are enabled or disabled; setting it before
		/// the template has no effect on controls created later.
		/// </summary>
		private bool _readOnly;

		private TransferInformationTemplate _transferInfoTemplate;
		/// <summary>
		/// Assigned only by the OK handler from getTransferInfoData, so it is null until a valid OK
		/// click; the TransferInfoData setter fills controls without storing its argument.
		/// </summary>
		private TransferInformationData     _transferInfoData;

		/// <summary>
		/// Characters already taken as access keys by labels on this form; the check is
		/// case-sensitive, so 'N' and 'n' count as different keys.
		/// </summary>
		private List<char> _mnemonicCharsInUse;

		private IContainer components;
		private ToolTip toolTipControl;
		private DialogPanel dialogPanel;

        public TransferInfoForm()
		{
			InitializeComponent();

            if (Globals.SettingsManager.AutoSizeEnabled)
            {
				this.Font = new Font(Globals.SettingsManager.FontName, Globals.SettingsManager.FontSize);
			}

			_readOnly = false;
			_mnemonicCharsInUse = new List<char>();
		}

		#region [ LocalizableForm override ]

		protected override void ApplyLocalizationSettings()
		{
			this.Text = Globals.ResourceManager.GetString("frmTransferInfo_Title");
			dialogPanel.AcceptButton.Text   = Globals.ResourceManager.GetString("OKText");
			dialogPanel.CancelButton.Text = Globals.ResourceManager.GetString("CancelText");

			// AutoSize lets the cancel button widen to fit its localized text.
			dialogPanel.CancelButton.AutoSize = true;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// Controls is empty only after createControlsFromTemplate failed and cleared it, which
			// also removes dialogPanel, so the dialog closes with Cancel as soon as it is shown.
			if (this.Controls.Count == 0)
			{
				DialogResult = DialogResult.Cancel;
			}
		}	
		
		#endregion
		#region [ public properties ]

		/// <summary>
		/// Gets/sets a transfer info template, based on which controls are generated on the form.
		/// !IMPORTANT! This property should be set before setting the TransferInfoData property.
		/// </summary>
		public TransferInformationTemplate TransferInfoTemplate
		{
			get
			{
				return _transferInfoTemplate;
			}
			set
			{
				_transferInfoTemplate = value;
				// Width is fixed before the controls are built because createControlsFromTemplate
				// derives the input width from ClientSize.
				Width = FormWidth;
				createControlsFromTemplate();
			}
		}

		/// <summary>
		/// Gets/sets the transfer info data related to the transfer info template.
		/// !IMPORTANT! Set the TransferInfoTemplate property before using this one.
		/// </summary>
		public TransferInformationData TransferInfoData
		{
			get
			{
				return _transferInfoData;
			}
			set
			{
				populateControlsFromValues(value);
			}
		}

		/// <summary>
		/// Sets controls on the form to Read-only.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return _readOnly;
			}
			set
			{
				_readOnly = value;
				enableControls(!_readOnly);
			}
		}

		#endregion

		
		#region [ private function ]

		/// <summary>
		/// Generates a data object related to the transfer info template, from the values in the UI controls.
		/// </summary>
		private TransferInformationData getTransferInfoData()
		{
			var data = new List<TransferInformationFieldData>();

			// Only input controls carry a Tag (the boxed IsRequired flag); labels and dialogPanel
			// have a null Tag and are skipped, so fields come out in Controls order.
			foreach (Control ctrl in this.Controls)
			{
				if (ctrl.Tag != null)
				{
					var fieldData = new TransferInformationFieldData();

					// Inputs are named with the field's Guid string, so Guid.Parse recovers the id
					// exactly.
					fieldData.FieldId     = Guid.Parse(ctrl.Name);
					fieldData.FieldTypeId = 1;
					// The trimmed text is what gets checked and sent, so a whitespace-only entry
					// fails the required check; for a drop-down list the text is the selected
					// item, or empty when nothing is chosen.
					fieldData.Data        = ctrl.Text.Trim();

					foreach (TransferInformationFieldDefinition def in _transferInfoTemplate.Fields)
					{
						if (def.Id == fieldData.FieldId)
						{
							fieldData.FieldName = def.ControlLabel;
							// Validate required control
							if (def.IsRequired && string.IsNullOrEmpty(fieldData.Data))
							{
								MessageBox.Show(
									this,
									string.Format(Globals.ResourceManager.GetString("Msg112"), def.ControlLabel),
									Globals.ResourceManager.GetString("ErrorText"),
									MessageBoxButtons.OK, MessageBoxIcon.Error);

								ctrl.Focus();
								// Returning null makes the OK handler keep the dialog open, with
								// focus on the first empty required input in Controls order.
								return null;
							}
							
							data.Add(fieldData);
							// Only the first definition with a matching Id is used; an input with
							// no matching definition is left out of the result.
							break;
						}
					}
				}
			}

			// Add additional, non-UI parameter 'TransferFrom' - should always be the first parameter
			var paramTransferFrom = new TransferInformationFieldData();
			paramTransferFrom.FieldName = "TransferFrom";
			paramTransferFrom.FieldId = Guid.Empty;
			// FieldTypeId 2 and Guid.Empty set this entry apart from the type-1 UI fields.
			paramTransferFrom.FieldTypeId = 2;
			// Data has the form Username@PhoneExt from the current session; for example, user
			// "agent1" on extension 204 gives "agent1@204".
			paramTransferFrom.Data = Globals.AgentWebServiceStub.CurrentSession.Username + "@" + Globals.AgentWebServiceStub.CurrentSession.PhoneExt;
			data.Insert(0, paramTransferFrom);

			return new TransferInformationData() { Fields = data.ToArray() };
		}

		/// <summary>
		/// Enable/disable all controls on the form.
		/// </summary>
		private void enableControls(bool enable)
		{
			if (_transferInfoTemplate != null)
			{
				foreach (TransferInformationFieldDefinition def in _transferInfoTemplate.Fields)
				{
					// Each field has two controls to toggle: the label named "lbl" plus the Guid,
					// and the input named with the Guid alone; the string indexer returns null for
					// either one that is missing.
					string ctrlName = def.Id.ToString();

					Control foundCtrl = Controls["lbl" + ctrlName];
					if (foundCtrl != null)
					{
						foundCtrl.Enabled = enable;
					}

					foundCtrl = Controls[ctrlName];
					if (foundCtrl != null)
					{
						foundCtrl.Enabled = enable;
					}
				}
			}
		}

		/// <summary>
		/// Fills the controls on the form with the values from the transfer info data.
		/// </summary>
		private void populateControlsFromValues(TransferInformationData tid)
		{
			if (tid != null && tid.Fields != null)
			{
				foreach (TransferInformationFieldData fieldData in tid.Fields)
				{
					string ctrlName = fieldData.FieldId.ToString();

					// Values are matched to inputs by the FieldId's Guid string; entries with no
					// control of that name are ignored.
					Control foundCtrl = Controls[ctrlName];
					if (foundCtrl != null)
					{
						foundCtrl.Text = fieldData.Data;
					}
				}
			}
		}

		/// <summary>
		/// Generate simple Windows Controls to represent all available UI elements from the current Transfer template.
		/// </summary>
		private void createControlsFromTemplate()
		{
			try 
			{ 

			// A null template or field list leaves the form with only dialogPanel, and no OK
			// handler is added here.
			if (_transferInfoTemplate == null || _transferInfoTemplate.Fields == null)
			{
				return;
			}

			int tabIndex = 1;
			// All inputs share one width: the client width less a 16-pixel margin on each side.
			int controlWidth = this.ClientSize.Width - 2 * HorizontalMargin;

			// nextLabelTop is a running y-position. It starts 13 pixels down, then for every field
			// advances by the label height plus 2 and then by the input height plus 10.
			int nextLabelTop = VerticalMargin;
			int nextLabelLeft = HorizontalMargin;

			// tabIndex advances twice per field, so each label directly precedes its input in tab
			// order, and a label's access key moves focus to that input.
			foreach (TransferInformationFieldDefinition fieldDef in _transferInfoTemplate.Fields)
			{
				UIControlType ctrlType = fieldDef.ControlType;

				switch (ctrlType)
				{
					case UIControlType.SingleLineTextBox:
					{
						Control label = createLabel("lbl" + fieldDef.Id.ToString(), nextLabelTop, nextLabelLeft, tabIndex++, fieldDef.ControlLabel, fieldDef.ControlTooltip);
									nextLabelTop += label.Height + 2; // simple line spacing

						Control textBox = createSingleLineTextBox(fieldDef.Id.ToString(), nextLabelTop, nextLabelLeft, controlWidth, tabIndex++, fieldDef.ControlTooltip);
								textBox.Tag = fieldDef.IsRequired;
								nextLabelTop += textBox.Height + VerticalControlPadding;
						break;
					}

					case UIControlType.MultiLineTextBox:
					{
						Control label = createLabel("lbl" + fieldDef.Id.ToString(), nextLabelTop, nextLabelLeft, tabIndex++, fieldDef.ControlLabel, fieldDef.ControlTooltip);
								nextLabelTop += label.Height + 2; // simple line spacing

						Control textBox = createMultiLineTextBox(fieldDef.Id.ToString(), nextLabelTop, nextLabelLeft, controlWidth, tabIndex++, fieldDef.ControlTooltip);
								textBox.Tag = fieldDef.IsRequired;
								nextLabelTop += textBox.Height + VerticalControlPadding;
						break;
					}

					case UIControlType.DropDownList:
					{
						Control label = createLabel("lbl" + fieldDef.Id.ToString(), nextLabelTop, nextLabelLeft, tabIndex++, fieldDef.ControlLabel, fieldDef.ControlTooltip);
								nextLabelTop += label.Height + 2; // simple line spacing

						Control ctrl = createComboBox(fieldDef.Id.ToString(), nextLabelTop, nextLabelLeft, controlWidth, tabIndex++, fieldDef.ControlTooltip, fieldDef.DropdownValues);
								ctrl.Tag = fieldDef.IsRequired;
								nextLabelTop += ctrl.Height + VerticalControlPadding;
						break;
					}
						
					default:
						// An unsupported type aborts the whole layout; the catch below logs it,
						// clears the controls and rethrows.
						throw new InvalidOperationException(string.Format("Control type {0} is not supported", (byte) fieldDef.ControlType));
				}
			}

			nextLabelTop += OKCancelButtonWith / 10; // 8px separator above the buttons

            // set up OK button to validate and set the result
			dialogPanel.AcceptButton.DialogResult = DialogResult.None;
			// With the button's DialogResult set to None, a click no longer closes the form by
			// itself; only valid data sets DialogResult to OK.
			dialogPanel.AcceptButton.Click += (o, e) =>
			{
				_transferInfoData = getTransferInfoData();

                if (_transferInfoData != null) // if TransferInfoData is invalid, getTransferInfoData shows an error message, and returns null
                {
                    DialogResult = DialogResult.OK;
                }
			};
			// Enter and Escape are routed to the panel's buttons.
			this.AcceptButton = dialogPanel.AcceptButton;
			this.CancelButton = dialogPanel.CancelButton;

			nextLabelTop += dialogPanel.Height;

			// The client height becomes the accumulated top plus dialogPanel's height; with one
			// single-line field and the designer panel height, that is 13 + label height + 2 +
			// textbox height + 10 + 8 + 48.
			Size s = base.ClientSize;
			s.Height = nextLabelTop;
			base.ClientSize = s;

			} catch (Exception ex) {
				Elsavel.Common.Logging.LogEvent(Globals.AgentWebServiceStub.GetCurrentSessionId() + " Error processing template", ex);
				// Clearing also removes dialogPanel, which leaves Controls empty so OnShown
				// cancels the dialog if the caller still shows it.
				this.Controls.Clear();
				throw;
			}
		}

		/// <summary>
		/// Creates a one-line text box
		/// </summary>
		private TextBox createSingleLineTextBox(string name, int top, int left, int width, int tabIndex, string tooltip)
		{
			TextBox textbox = new BorderTextbox();
			textbox.Parent   = this;
			textbox.Name     = name;
			textbox.TabIndex = tabIndex;
			textbox.Text     = string.Empty;
			// Single-line inputs accept up to 128 characters; multi-line ones accept up to 255.
			textbox.MaxLength = 128;

			textbox.Top  = top;
			textbox.Left = left;
			textbox.Width = width;

			toolTipControl.SetToolTip(textbox, tooltip);

			return textbox;
		}

		/// <summary>
		/// Creates a multi-line text box
		/// </summary>
		private TextBox createMultiLineTextBox(string name, int top, int left, int width, int tabIndex, string tooltip)
		{
			BorderTextbox textbox = new BorderTextbox();
			textbox.Parent     = this;
			textbox.Name       = name;
			textbox.TabIndex   = tabIndex;
			textbox.Text       = string.Empty;
			textbox.MaxLength  = 255;
			textbox.Top        = top;
			textbox.Left       = left;
			textbox.Width             = width;
			textbox.Multiline         = true;
			// The height is read after Multiline is set and then tripled, giving roughly three
			// lines of text.
			textbox.Height            = textbox.Height * 3;

			toolTipControl.SetToolTip(textbox, tooltip);

			return textbox;
		}

		/// <summary>
		/// Creates a combobox 
		/// </summary>
		private ComboBox createComboBox(string name, int top, int left, int width, int tabIndex, string tooltip, string[] values)
		{
			BorderCombobox combobox = new BorderCombobox();
			combobox.Parent     = this;
			combobox.Name       = name;
			combobox.TabIndex   = tabIndex;
			combobox.Top        = top;
			combobox.Left       = left;
			combobox.Width      = width;
			combobox.DrawMode          = DrawMode.OwnerDrawFixed;
			// DropDownList style restricts the choice to the supplied values, so Text is either a
			// listed value or empty.
			combobox.DropDownStyle     = ComboBoxStyle.DropDownList;
			combobox.FlatStyle         = FlatStyle.Flat;

			toolTipControl.SetToolTip(combobox, tooltip);

			// A null value list yields an empty drop-down.
			if (values != null)
			{
				foreach (string value in values)
				{
					combobox.Items.Add(value);
				}
			}

			return combobox;
		}

		/// <summary>
		/// Creates a label
		/// </summary>
		private Label createLabel(string name, int top, int left, int tabIndex, string text, string tooltip)
		{
            // A null label text stays empty and gets neither a colon nor an access key.
            if (text == null)
            {
                text = string.Empty;
            }
            else
            {
                if (!text.EndsWith(":"))
                {
                    text += ":";
                }

                // Text that already contains '&' keeps its own access key, and no character is
                // reserved for it.
                if (text.IndexOf('&') == -1)
                {
                    text = getMnemonicText(text);
                }
            }

            ImLabel label = new ImLabel
            {
                Parent = this,
                Name = name,
                TabIndex = tabIndex,
                Text = text,
                Top = top,
                Left = left,
                AutoSize = true,
                BackColor = Color.Transparent
            };

			toolTipControl.SetToolTip(label, tooltip);
			
			return label;
		}

		/// <summary>
		/// Inserts '&' in front of character to represent mnemonic prefix
		/// </summary>
		private string getMnemonicText(string text)
		{
			if (String.IsNullOrEmpty(text))
			{
				return text;
			}

			// The first character not yet in use gets the '&'. For example, "Name:" becomes
			// "&Name:", and a later "Number:" finds 'N' taken and becomes "N&umber:", reserving
			// 'u'. When every character is taken, the text is returned unchanged.
			for (int i = 0; i < text.Length; i++)
			{
				char ch = text[i];
				// use 1st char that is available for current form
				if (!_mnemonicCharsInUse.Contains(ch))
				{
					_mnemonicCharsInUse.Add(ch);
					return text.Substring(0, i) + "&" + text.Substring(i);
				}
			}

			return text;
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
            components = new Container();
			toolTipControl = new ToolTip(components);
			dialogPanel = new DialogPanel();
			SuspendLayout();
			// 
			// dialogPanel
			// 
			dialogPanel.BackColor = Color.White;
			dialogPanel.Dock = DockStyle.Bottom;
			dialogPanel.Location = new Point(0, 440);
			dialogPanel.Name = "dialogPanel";
			dialogPanel.ResultText = "OK";
			dialogPanel.Size = new Size(346, 48);
			dialogPanel.TabIndex = 1;
			// 
			// TransferInfoForm
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.FromArgb(247, 247, 247);
			ClientSize = new Size(346, 488);
			Controls.Add(dialogPanel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "TransferInfoForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Controls.SetChildIndex(dialogPanel, 0);
			ResumeLayout(false);

		}
		#endregion
	}	
}
