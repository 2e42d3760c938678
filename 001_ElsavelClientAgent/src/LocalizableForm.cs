/*
 * Base Windows Forms form that adds shared load-time behaviour and a set of static styling helpers
 * for grids, tool strips, status bars, tree views and image buttons. On load it may switch
 * AutoSize on from the settings manager, then calls the overridable ApplyLocalizationSettings
 * inside a try/catch that logs failures. Toolbar styling installs a custom renderer built from a
 * preset of back color, height and per-state fore colors. When a toolbar or button has an
 * ImageList, ArrangeImagesByConvention first tags it with a map from image index to per-state
 * indices parsed from key names; the renderer and button mouse handlers then read that tag to swap
 * ImageIndex as the hover, pressed or normal state changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;

using Elsavel.Client.Agent.Branding;
using Elsavel.Client.Common.Controls;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Common;

namespace Elsavel.Client.Agent
{
	public class LocalizableForm : Form
	{
		/// <summary>
		/// When a subclass sets this to false before the form loads, SafeApplyLocalizationSettings
		/// returns at once and ApplyLocalizationSettings is never called.
		/// </summary>
		protected bool LocalizationSettingsEnabled {get;set;} = true;

		public LocalizableForm ()
		{
			// Adds a one-pixel bevel docked to the top edge, so every derived form starts with
			// that control already in its Controls collection.
			InitializeComponent();
		}

		protected override void OnDeactivate (EventArgs e)
		{
			// Workaround for WF focus highlighting bug

			if(FindFocusedControl() is Button)
			{
				// Finds the first Label in a depth-first walk of the whole control tree and asks
				// it to take focus; with no Label anywhere the null-conditional call does nothing
				// and focus stays on the button.
				GetAllControls(this).OfType<Label>().FirstOrDefault()?.Focus();
		 	}

			base.OnDeactivate(e);
		}

		/// <summary>
		/// Follows the ActiveControl chain down through nested containers until it reaches a
		/// control that is not a container. If some container has no active control, the loop ends
		/// on null and null is returned, so callers must handle null.
		/// </summary>
		protected Control FindFocusedControl()
		{
			var container = this as Control;

			while(container is IContainerControl)
			{
				container = ((IContainerControl)container).ActiveControl;
			}

			return container;
	    }

		/// <summary>
		/// This property is exposed for UI testing purposes only.
		/// </summary>
		internal DistributorPlatform CurrentDistributorPlatform { get { return Globals.SettingsManager?.DistributorPlatform ?? DistributorPlatform.Unknown; } }

		/// <summary>
		/// This property is exposed for UI testing purposes only.
		/// </summary>
		internal BrandingPlatform CurrentBrandingPlatform { get { return Globals.SettingsManager?.BrandingPlatform ?? BrandingPlatform.Unknown; } }

		/// <summary>
		/// Empty hook for subclasses. It runs once per load, after the Load event, and any
		/// exception it throws is logged rather than passed on.
		/// </summary>
		protected virtual void ApplyLocalizationSettings()
		{}

		protected override void OnLoad (EventArgs e)
		{
			base.OnLoad (e);
			if(Globals.SettingsManager != null)
			{
				// AutoSize is only ever switched on here, never off. It needs a settings manager,
				// a non-default font and auto-size enabled all at once.
				if (!Globals.SettingsManager.IsDefaultFont && Globals.SettingsManager.AutoSizeEnabled)
				{
					this.AutoSize = true;
				}
			}
			// Runs after base.OnLoad, so Load event handlers have already run by the time
			// localization is applied.
			SafeApplyLocalizationSettings();
		}

		protected void SetFormIcon()
		{
			this.Icon = BrandingPlatformData.GetDialogBoxIcon();
		}

		protected void SetFormTitle()
		{
			// Without a settings manager, the title is looked up for DistributorPlatform.Unknown.
			SetFormTitle(Globals.SettingsManager != null ? Globals.SettingsManager.DistributorPlatform : DistributorPlatform.Unknown);
		}

		internal void SetFormTitle(DistributorPlatform platform)
		{
			this.Text = GetPreferredFormTitle(platform);
		}

		internal string GetPreferredFormTitle(DistributorPlatform platform)
		{
			// A null branding title falls back to the "AppTitle" resource string.
			return BrandingPlatformData.GetPreferredAppTitle(platform) ?? Globals.ResourceManager.GetString("AppTitle");
		}

		/// <summary>
		/// Lazy pre-order walk: each control is yielded before all of its descendants, recursing
		/// through every nested Controls collection.
		/// </summary>
		private IEnumerable<Control> GetAllControls(Control container)
		{
			foreach(Control item in container.Controls)
			{
				yield return item;

				foreach(var child in GetAllControls(item))
				{
					yield return child;
				}
			}
		}

		private void SafeApplyLocalizationSettings()
		{
			if (!LocalizationSettingsEnabled) { return; }
			try
			{
				ApplyLocalizationSettings();
			}
			catch (Exception ex)
			{
				// Swallowing the exception here lets a failure in localization leave the form
				// loaded and usable instead of aborting OnLoad.
				Logging.LogEvent("Error applying localization settings", ex);
			}
		}

		protected string FormatInterval(int secondsInterval)
		{
			// DivRem writes each remainder back into secondsInterval for the next step. For
			// example, 3725 gives 1 hour with 125 left, then 2 minutes with 5 left, so the result
			// is "01:02:05". Hours are not capped, so 90000 gives "25:00:00".
			var hours = Math.DivRem(secondsInterval, 60 * 60, out secondsInterval);
			var minutes = Math.DivRem(secondsInterval, 60, out secondsInterval);
			var seconds = secondsInterval;

			return $"{hours.ToString("00")}:{minutes.ToString("00")}:{seconds.ToString("00")}";
		}

		private Bevel captionBevel;

		#region GUI

		private void InitializeComponent()
		{
			captionBevel = new Elsavel.Client.Common.UserControls.IM.Bevel();
			this.SuspendLayout();
			// 
			// captionBevel
			// 
			captionBevel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			captionBevel.Dock = System.Windows.Forms.DockStyle.Top;
			captionBevel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			captionBevel.Location = new System.Drawing.Point(0, 0);
			captionBevel.Name = "captionBevel";
			captionBevel.Size = new System.Drawing.Size(284, 1);
			captionBevel.TabIndex = 0;
			captionBevel.Text = "bevel1";
			// 
			// LocalizableForm
			// 
			this.ClientSize = new System.Drawing.Size(284, 261);
			this.Controls.Add(captionBevel);
			this.Name = "LocalizableForm";
			this.ResumeLayout(false);

		}

		protected const int GridHeaderHeight = 28;

		protected const int GridItemHeight = 27;

		protected const float GridTextEmSizeInPoints = 9;

		private const int GridLeftColumnPadding = 16;

		/// <summary>
		/// Applies the shared colors, fixed header and row heights, hot tracking, a 16-pixel left
		/// padding and a 9-point font that keeps the grid's current font family.
		/// </summary>
		protected static void AdjustGridStyle(ListViewEx grid)
		{
			grid.SuperFlatHeaderColor = IMColors.GridTitleBackgroundColor;
			grid.SuperFlatHeaderForeColor = IMColors.GridTitleTextColor;
			grid.HotTrackingColor = IMColors.GridItemHoverColor;
			grid.SelectionColor = IMColors.GridItemHoverColor;
			grid.SelectedTextColor = IMColors.CharcoalGrey;
			grid.AutoHeight = false;
			grid.HeaderHeight = GridHeaderHeight;
			grid.ItemHeight = GridItemHeight;
			grid.HotItemTracking = true;
			grid.HotColumnTracking = false;
			grid.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
			grid.Font = new Font(grid.Font.FontFamily, GridTextEmSizeInPoints, GraphicsUnit.Point);
		}

		/// <summary>
		/// Styles a DataGridView and keeps two layout rules as columns are reordered: the column
		/// shown first gets 16 pixels of left padding, and the column with the highest collection
		/// index gets Fill width. The grid must already have at least one column, because the
		/// initial update indexes Columns[0].
		/// </summary>
		protected static void AdjustGridStyle(DataGridView grid)
		{
			// Scans columns in collection order and returns the first one in Fill mode, or null if
			// none.
			DataGridViewColumn FindAutoSizedColumn(DataGridView g)
			{
				for (int columnIndex = 0; columnIndex < g.ColumnCount; ++columnIndex)
				{
					var column = g.Columns[columnIndex];
					if (column.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
					{
						return column;
					}
				}

				return null;
			};

			void OnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
			{
				var grid = (DataGridView)sender;
				var column = e.Column;
				var original = column.HeaderCell.Style.Padding;
				// Keeps the top, right and bottom padding and replaces only the left side: 16 for
				// display position 0 and 0 for every other position, on both the header and the
				// body cells.
				var padding = new System.Windows.Forms.Padding(column.DisplayIndex == 0 ? 16 : 0, original.Top, original.Right, original.Bottom);
				column.HeaderCell.Style.Padding = padding;
				column.DefaultCellStyle.Padding = padding;
				// Index is the position in the Columns collection, not DisplayIndex, so Fill
				// always goes to the last-added column wherever it is displayed. Any earlier Fill
				// column is reset to NotSet first, so only one column fills.
				if (column.Index == grid.ColumnCount - 1)
				{
					// Reset the current "Fill" column
					var autoSizedColumn = FindAutoSizedColumn(grid);
					if (autoSizedColumn != null)
					{
						autoSizedColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
					}
					column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				}
			}

			grid.BackColor = Color.White;
			grid.ColumnHeadersHeight = GridHeaderHeight;
			grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			grid.RowsDefaultCellStyle = new DataGridViewCellStyle
			{
				BackColor = Color.White,
				ForeColor = IMColors.CharcoalGrey,
				SelectionBackColor = IMColors.GridItemHoverColor,
				SelectionForeColor = IMColors.CharcoalGrey,
				Alignment = DataGridViewContentAlignment.MiddleLeft,
				Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point),
				WrapMode = DataGridViewTriState.False
			};
			grid.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle
			{
				Alignment = DataGridViewContentAlignment.MiddleLeft,
				BackColor = IMColors.GridTitleBackgroundColor,
				Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point),
				ForeColor = IMColors.GridTitleTextColor,
				SelectionBackColor = IMColors.GridItemHoverColor,
				SelectionForeColor = IMColors.GridTitleTextColor,
				WrapMode = DataGridViewTriState.False
			};
			grid.ColumnDisplayIndexChanged += OnDisplayIndexChanged;
			// Provide an initial update
			OnDisplayIndexChanged(grid, new DataGridViewColumnEventArgs(grid.Columns[0]));
			// Only the first and last columns are updated up front; the padding of other columns
			// changes only once their display index changes. With a single column, both calls hit
			// that same column.
			OnDisplayIndexChanged(grid, new DataGridViewColumnEventArgs(grid.Columns[grid.ColumnCount - 1]));
		}

		/// <summary>
		/// Renderer shared by all toolbar presets. It swaps state images, lets the style's updater
		/// recolor items, and draws hosted text and combo boxes with a flat background and a
		/// one-pixel border.
		/// </summary>
		private class BradevexToolbarStyleRenderer : ToolStripSystemRenderer
		{
			public BradevexToolbarStyleRenderer(BradevexToolbarStyle style, StyleFlags styleFlags)
			{
				this.style = style;
				this.styleFlags = styleFlags;
			}

			protected bool NoHostBorder => (this.styleFlags & StyleFlags.NoHostBorder) == StyleFlags.NoHostBorder;

			protected override void InitializeItem(ToolStripItem item)
			{
				base.InitializeItem(item);
				// With NoHostBorder set, text and combo boxes get no focus hooks and no padding
				// change, matching the missing border in RenderControlHostBackground.
				if (NoHostBorder) { return; }
				switch (item)
				{
					case ToolStripTextBox b:
						InitializeToolStripTextBox(b);
						break;
					case ToolStripComboBox b:
						InitializeTooStripCombobox(b);
						break;
				}
			}

			protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
			{
				base.OnRenderToolStripBackground(e);
				// Hosted controls are painted after the strip background so their fill and border
				// sit on top of it.
				RenderHostedControlsBackground(e);
			}

			protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e) 
			{
			}

			/// <summary>
			/// Works out the item's state, swaps its image to the matching state image, and lets
			/// the style updater change colors. The background is filled with the item's BackColor
			/// only when an updater sets ApplyBackgroundFill; the default SubstituteForeColor never
			/// sets it.
			/// </summary>
			protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
			{
				var item = e.Item;
				var toolBarState = GetSplitButtonToolBarState(item);
				UpdateImageIndex(item, toolBarState);
				var context = new ToolStripItemUpdatingContext(e.Item, toolBarState);
				this.style.UpdateItemForState(context);
				if (context.ApplyBackgroundFill)
				{
					FillBackground(e.Graphics, new Rectangle(Point.Empty, item.Size), item.BackColor);
				}
			}

			protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
			{
				// Menu items get Cerulean arrows; every other item uses its own fore color.
				e.ArrowColor = e.Item is ToolStripMenuItem ? IMColors.Cerulean : e.Item.ForeColor;
				base.OnRenderArrow(e);
			}

			/// <summary>
			/// Same steps as the plain button path, then draws the drop-down arrow itself inside
			/// DropDownButtonBounds, pointing down.
			/// </summary>
			protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
			{
				var toolStripSplitButton = e.Item as ToolStripSplitButton;
				var toolBarState = GetSplitButtonToolBarState(toolStripSplitButton);
				UpdateImageIndex(toolStripSplitButton, toolBarState);
				var context = new ToolStripItemUpdatingContext(e.Item, toolBarState);
				this.style.UpdateItemForState(context);
				if (context.ApplyBackgroundFill)
				{
					FillBackground(e.Graphics, new Rectangle(Point.Empty, toolStripSplitButton.Size),
						toolStripSplitButton.BackColor);
				}

				this.DrawArrow(new ToolStripArrowRenderEventArgs(e.Graphics, toolStripSplitButton,
					toolStripSplitButton.DropDownButtonBounds, toolStripSplitButton.ForeColor, ArrowDirection.Down));
			}

			/// <summary>
			/// Left empty, so drop-down buttons get no background painted by this renderer.
			/// </summary>
			protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
			{
			}

			/// <summary>
			/// Forces white and charcoal colors on every menu item. Top-level items fall back to
			/// the base renderer when visual styles are off. Items on a drop-down are inset by 2
			/// pixels on the left and narrowed by 3 before the state color is filled.
			/// </summary>
			protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
			{
				var item = e.Item as ToolStripMenuItem;
				if (item == null) { return; }

				// Workaround for .NET bug in the Close and Max "buttons"
				if (item.GetType().FullName.Contains("MdiControlStrip.SystemMenuItem")) { return; }

				item.BackColor = Color.White;
				item.ForeColor = IMColors.CharcoalGrey;
				if (IsTopLevel(item) && System.Windows.Forms.ToolStripManager.VisualStylesEnabled == false)
				{
					base.OnRenderMenuItemBackground(e);
					return;
				}

				var g = e.Graphics;
				var bounds = new Rectangle(Point.Empty, item.Size);
				if (item.IsOnDropDown)
				{
					bounds.X += 2;
					bounds.Width -= 3;
				}

				FillBackground(g, bounds, GetMenuItemColorByState(item));
			}

			/// <summary>
			/// Vertical separators use the base drawing. Horizontal ones get a white fill and a
			/// one-pixel grey line at half the item height, for example y = 3 on a 7-pixel-high
			/// item.
			/// </summary>
			protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
			{
				if (e.Vertical)
				{
					base.OnRenderSeparator(e);
					return;
				}

				var g = e.Graphics;
				var back = Color.White;
				var line = IMColors.SimplyGrey;

				var bounds = new Rectangle(Point.Empty, e.Item.Size);

				FillBackground(g, bounds, back);
				using (var pen = new Pen(line))
				{
					var mid = bounds.Height / 2;
					g.DrawLine(pen, bounds.Left, mid, bounds.Right, mid);
				}
			}

			/// <summary>
			/// Replaces the check glyph with the embedded "selected" image and moves it to x = 10,
			/// keeping its vertical position and size.
			/// </summary>
			protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
			{
				var img = SelectedImage;
				var bounds = e.ImageRectangle;
				bounds.Location = new Point(MenuItemPaddingLeft, bounds.Y);
				base.OnRenderItemCheck(new ToolStripItemImageRenderEventArgs(e.Graphics, e.Item, img, bounds));
			}

			/// <summary>
			/// An item counts as top-level when its parent is not a drop-down; a null parent also
			/// counts as top-level.
			/// </summary>
			private static bool IsTopLevel(ToolStripMenuItem item)
			{
				return (item.GetCurrentParent() is ToolStripDropDown) == false;
			}

			/// <summary>
			/// Pressed is checked before Selected, so an item that is both gets the pressed color;
			/// an item that is neither keeps its own BackColor.
			/// </summary>
			private static Color GetMenuItemColorByState(ToolStripMenuItem item)
			{
				// IM defines hover and selected states identically
				if (item.Pressed) { return IMColors.MenuItemPressed; }
				if (item.Selected) { return IMColors.MenuItemHover; }
				return item.BackColor;
			}

			/// <summary>
			/// System colors use the shared system brushes, which must not be disposed; any other
			/// color gets a temporary brush that is disposed after the fill.
			/// </summary>
			static void FillBackground(Graphics g, Rectangle bounds, Color color)
			{
				if (color.IsSystemColor)
				{
					g.FillRectangle(SystemBrushes.FromSystemColor(color), bounds);
				}
				else
				{
					using (var brush = new SolidBrush(color))
					{
						g.FillRectangle(brush, bounds);
					}
				}
			}

			static void DrawBorder(Graphics graphics, Rectangle bounds, Color color)
			{
				if (color.IsSystemColor)
				{
					graphics.DrawRectangle(SystemPens.FromSystemColor(color), bounds);
				}
				else
				{
					using (var pen = new Pen(color))
					{
						graphics.DrawRectangle(pen, bounds);
					}
				}
			}

			static readonly Image SelectedImage = Properties.Resources.selected;
			readonly BradevexToolbarStyle style;
			readonly StyleFlags styleFlags;

			private const int MenuItemPaddingLeft = 10;

			/// <summary>
			/// Does nothing unless the item has an image index and its owner's ImageList was tagged
			/// by ArrangeImagesByConvention. The map holds every index of a complete group, so the
			/// lookup succeeds whichever state image is showing at the moment.
			/// </summary>
			static void UpdateImageIndex(ToolStripItem splitButton, ToolBarState state)
			{
				if (splitButton.ImageIndex < 0) { return; }

				if (!(splitButton.Owner.ImageList.Tag is IDictionary<int, ImageDescriptor> d) ||
					!d.TryGetValue(splitButton.ImageIndex, out var descriptor)) { return; }

				var newIndex = descriptor.GetIndexByState(state);
				if (newIndex != splitButton.ImageIndex)
				{
					splitButton.ImageIndex = newIndex;
				}
			}

			/// <summary>
			/// Null gives Normal and a disabled item gives Disabled before any pressed or selected
			/// check. Items that are neither split buttons nor plain buttons end up Normal.
			/// </summary>
			static ToolBarState GetSplitButtonToolBarState(ToolStripItem item)
			{
				if (item == null) { return ToolBarState.Normal; }

				if (!item.Enabled) { return ToolBarState.Disabled; }

				return GetToolBarState(item as ToolStripSplitButton) ??
					GetToolBarState(item as ToolStripButton) ??
					ToolBarState.Normal;
			}

			/// <summary>
			/// Selected is tested after pressed, so when both are true the result is Hot, not
			/// Pressed.
			/// </summary>
			static ToolBarState? GetToolBarState(ToolStripSplitButton button)
			{
				var s = ToolBarState.Normal;
				if (button == null) { return null; }

				if (button.DropDownButtonPressed || button.ButtonPressed) { s = ToolBarState.Pressed; }
				if (button.DropDownButtonSelected || button.ButtonSelected) { s = ToolBarState.Hot; }

				return s;
			}

			static ToolBarState? GetToolBarState(ToolStripButton button)
			{
				var s = ToolBarState.Normal;
				if (button == null) { return null; }

				if (button.Pressed) { s = ToolBarState.Pressed; }
				if (button.Selected) { s = ToolBarState.Hot; }
				return s;
			}

			/// <summary>
			/// Shrinks a rectangle by a padding. For example, (10, 5, 100, 30) with top 3 and
			/// bottom 4 becomes (10, 8, 100, 23).
			/// </summary>
			static Rectangle ApplyPadding(Rectangle rect, System.Windows.Forms.Padding padding)
			{
				rect.X += padding.Left;
				rect.Y += padding.Top;
				rect.Width -= padding.Horizontal;
				rect.Height -= padding.Vertical;
				return rect;
			}

			/// <summary>
			/// Only the vertical padding is removed, so the painted box spans the host's full
			/// bounds width.
			/// </summary>
			static Rectangle GetInnerBounds(ToolStripControlHost item)
			{
				var customPadding = new System.Windows.Forms.Padding(0, item.Padding.Top, 0, item.Padding.Bottom);
				return ApplyPadding(item.Bounds, customPadding);
			}

			private static void InitializeTooStripCombobox(ToolStripComboBox item)
			{
				// Provides a border
				item.Padding = new System.Windows.Forms.Padding(Math.Max(1,item.Padding.Left), item.Padding.Top, Math.Max(2, item.Padding.Right), item.Padding.Bottom);
				item.Enter += OnToolStripContainedItemFocusedChanged;
				item.Leave += OnToolStripContainedItemFocusedChanged;
			}

			private static void InitializeToolStripTextBox(ToolStripTextBox item)
			{
				item.Enter += OnToolStripContainedItemFocusedChanged;
				item.Leave += OnToolStripContainedItemFocusedChanged;
			}

			/// <summary>
			/// Repaints only the host's bounds on its parent, so the border is redrawn in the
			/// focused or unfocused color when focus enters or leaves.
			/// </summary>
			static void OnToolStripContainedItemFocusedChanged(object sender, EventArgs e)
			{
				var cbo = (ToolStripItem)sender;
				var ts = cbo.GetCurrentParent();
				ts.Invalidate(cbo.Bounds);
			}

			/// <summary>
			/// Only combo boxes and text boxes among the hosted controls get the custom background
			/// and border.
			/// </summary>
			private void RenderHostedControlsBackground(ToolStripRenderEventArgs e)
			{
				var controlHosts = e.ToolStrip.Items.OfType<ToolStripControlHost>();
				foreach (var item in controlHosts)
				{
					switch (item)
					{
						case ToolStripComboBox: 
						case ToolStripTextBox:
							RenderControlHostBackground(new ToolStripControlHostRenderEventArgs(e.Graphics, item));
							break;
					}
				}
			}

			private void RenderControlHostBackground(ToolStripControlHostRenderEventArgs e)
			{
				if (!e.Item.Visible) { return; }

				var g = e.Graphics;
				var bounds = GetInnerBounds(e.Item);
				// Fills with the style's back color, not the control's own color.
				FillBackground(g, bounds, this.style.BackColor);
				
				// Decreasing the border width by one pixel to make it visible (otherwise we experience issues with border drawing)
				if (!NoHostBorder)
				{
					bounds.Width -= 1;

					// The border is Cerulean while the hosted control has focus and Silver
					// otherwise.
					DrawBorder(g, bounds, e.Item.Focused ? IMColors.Cerulean : IMColors.Silver);
				}
			}

			sealed class ToolStripControlHostRenderEventArgs : EventArgs
			{
				public ToolStripControlHostRenderEventArgs(Graphics graphics, ToolStripControlHost item)
				{
					this.Graphics = graphics;
					this.Item = item;
				}

				public Graphics Graphics { get; }
				public ToolStripControlHost Item { get; }
			}
		}

		/// <summary>
		/// Passed to UpdateItemForState for each painted button. An updater reads Item and State,
		/// may change the item, and sets ApplyBackgroundFill to make the renderer fill the button
		/// with the item's BackColor.
		/// </summary>
		protected class ToolStripItemUpdatingContext
		{
			public ToolStripItemUpdatingContext(ToolStripItem item, ToolBarState state)
			{
				this.Item = item;
				this.State = state;
			}

			public ToolStripItem Item { get; }
			public ToolBarState State { get; }
			public bool ApplyBackgroundFill { get; set; }
		}

		/// <summary>
		/// Toolbar presets: back color, toolbar height and button fore color per state. The static
		/// instances are shared, so variants are made with Clone before UpdateItemForState is
		/// replaced.
		/// </summary>
		class BradevexToolbarStyle
		{
			public static readonly BradevexToolbarStyle Dark = new BradevexToolbarStyle
																 {
																	 BackColor = IMColors.CharcoalGrey,
																	 ToolbarHeight = 47,
																	 ButtonsForeColor = new Dictionary<ToolBarState, Color>
																						{
																							{ ToolBarState.Normal, IMColors.Silver },
																							{ ToolBarState.Pressed, Color.White },
																							{ ToolBarState.Hot, IMColors.SimplyGrey }
																						}
																 };

			public static readonly BradevexToolbarStyle ChatBlueButtonsOnGrey = new BradevexToolbarStyle
																				  {
																					  BackColor = IMColors.SimplyGrey,
																					  ToolbarHeight = 48,
																					  ButtonsForeColor = new Dictionary<ToolBarState, Color>
																										 {
																											 { ToolBarState.Normal, IMColors.Cerulean },
																											 { ToolBarState.Pressed, IMColors.NiceBlue },
																											 { ToolBarState.Hot, IMColors.CeruleanTwo }
																										 }
																				  };

			/// <summary>
			/// Only a Normal color is given, so SubstituteForeColor uses black for every state.
			/// </summary>
			public static readonly BradevexToolbarStyle Light = new BradevexToolbarStyle
																  {
																	  BackColor = IMColors.PaleGrey,
																	  ToolbarHeight = 48,
																	  ButtonsForeColor = new Dictionary<ToolBarState, Color>
																						 {
																							 {ToolBarState.Normal, Color.Black}
																						 }
																  };

			public static readonly BradevexToolbarStyle DialogPanelLike = new BradevexToolbarStyle
																			{
																				BackColor = Color.White,
																				ToolbarHeight = 48,
																				ButtonsForeColor = new Dictionary<ToolBarState, Color>
																								   {
																									   {ToolBarState.Normal, IMColors.Cerulean},
																									   {ToolBarState.Pressed, IMColors.NiceBlue},
																									   {ToolBarState.Hot, IMColors.CeruleanTwo},
																								   }
																			};

			public static readonly BradevexToolbarStyle BlueButtonsOnGrey = new BradevexToolbarStyle
			{
				BackColor = IMColors.WhiteThree,
				ToolbarHeight = 47,
				ButtonsForeColor = new Dictionary<ToolBarState, Color>
								   {
									   {ToolBarState.Normal, IMColors.Cerulean},
									   {ToolBarState.Pressed, IMColors.NiceBlue},
									   {ToolBarState.Hot, IMColors.CeruleanTwo}
								   }
			};

			private BradevexToolbarStyle()
			{
				// The default updater is bound to this instance. Clone is a shallow
				// MemberwiseClone, so a clone shares the ButtonsForeColor dictionary and its
				// copied delegate still targets the source instance.
				UpdateItemForState = SubstituteForeColor;
			}

			public Action<ToolStripItemUpdatingContext> UpdateItemForState { get; set; }
			public Color BackColor { get; private set; }
			public IDictionary<ToolBarState, Color> ButtonsForeColor { get; private set; }

			public int ToolbarHeight { get; private set; }

			public BradevexToolbarStyle Clone() { return (BradevexToolbarStyle)this.MemberwiseClone(); }

			/// <summary>
			/// Builds a style from the control's current back color, height and fore color. The
			/// fore color is stored only for Normal and therefore applies to every state.
			/// </summary>
			public static BradevexToolbarStyle ByDesign(Control control)
			{
				return new BradevexToolbarStyle
					   {
						   BackColor = control.BackColor,
						   ToolbarHeight = control.Height,
						   ButtonsForeColor = new Dictionary<ToolBarState, Color>
											  {
												  { ToolBarState.Normal, control.ForeColor }
											  }
					   };
			}

			private void SubstituteForeColor(ToolStripItemUpdatingContext context)
			{
				// A state missing from the map falls back to Normal; for example, Hot on the Light
				// preset gives black. The color is assigned only when it differs, which avoids
				// needless property changes while painting.
				var textColor = this.ButtonsForeColor.TryGetValue(context.State, out var c) ? c : ButtonsForeColor[ToolBarState.Normal];
				if (context.Item.ForeColor != textColor)
				{
					context.Item.ForeColor = textColor;
				}
			}
		}

		[Flags]
		public enum StyleFlags
		{
			None = 0,
			NoHostBorder = 1
		}

		/// <summary>
		/// The AdjustToolbar and AdjustToolstrip helpers below each choose a preset and pass it,
		/// with the flags, to AdjustToolbarStyle.
		/// </summary>
		protected static void AdjustToolbarDarkStyle(ToolStrip toolbar, StyleFlags styleFlags = StyleFlags.None)
		{
			AdjustToolbarStyle(toolbar, BradevexToolbarStyle.Dark, styleFlags);
		}

		protected static void AdjustToolbarLightStyle(ToolStrip toolbar, StyleFlags styleFlags = StyleFlags.None)
		{
			AdjustToolbarStyle(toolbar, BradevexToolbarStyle.Light, styleFlags);
		}

		protected static void AdjustToolbarFlatStyle(ToolStrip toolbar, StyleFlags styleFlags = StyleFlags.None)
		{
			AdjustToolbarStyle(toolbar, BradevexToolbarStyle.ByDesign(toolbar), styleFlags);
		}

		protected static void AdjustToolbarDialogPanelLikeStyle(ToolStrip toolbar, StyleFlags styleFlags = StyleFlags.None)
		{
			AdjustToolbarStyle(toolbar, BradevexToolbarStyle.DialogPanelLike, styleFlags);
			// The dialog-panel look also makes the toolbar font bold, keeping its family and size.
			toolbar.Font = new Font(toolbar.Font, FontStyle.Bold);
		}

		protected static void AdjustToolstripBlueButtonsOnGreyStyle(ToolStrip toolbar, StyleFlags styleFlags = StyleFlags.None)
		{
			AdjustToolbarStyle(toolbar, BradevexToolbarStyle.BlueButtonsOnGrey, styleFlags);
		}

		protected static void AdjustToolstripChatBlueButtonsOnGreyStyle(ToolStrip toolbar, StyleFlags styleFlags = StyleFlags.None)
		{
			AdjustToolbarStyle(toolbar, BradevexToolbarStyle.ChatBlueButtonsOnGrey, styleFlags);
		}

		/// <summary>
		/// Items found in buttonUpdaters use their own updater; every other item keeps the preset's
		/// color substitution. Working on a clone leaves the shared static preset untouched.
		/// </summary>
		protected static void AdjustToolstripChatBlueButtonsOnGreyStyle(ToolStrip toolbar, IDictionary<ToolStripItem, Action<ToolStripItemUpdatingContext>> buttonUpdaters, StyleFlags styleFlags = StyleFlags.None)
		{
			var s = BradevexToolbarStyle.ChatBlueButtonsOnGrey.Clone();
			var defaultUpdater = s.UpdateItemForState;
			s.UpdateItemForState = context =>
			{
				if (buttonUpdaters.TryGetValue(context.Item, out var updater))
				{
					updater(context);
				}
				else
				{
					defaultUpdater(context);
				}
			};
			AdjustToolbarStyle(toolbar, s, styleFlags);
		}

		protected static void AdjustToolstripChatButtonsOnDarkStyle(ToolStrip toolbar, IDictionary<ToolStripItem, Action<ToolStripItemUpdatingContext>> buttonUpdaters, StyleFlags styleFlags = StyleFlags.None)
		{
			var s = BradevexToolbarStyle.Dark.Clone();
			var defaultUpdater = s.UpdateItemForState;
			s.UpdateItemForState = context =>
								   {
									   if (buttonUpdaters.TryGetValue(context.Item, out var updater))
									   {
										   updater(context);
									   }
									   else
									   {
										   defaultUpdater(context);
									   }
								   };
			AdjustToolbarStyle(toolbar, s, styleFlags);
		}

		private static void AdjustToolbarStyle(ToolStrip toolbar, BradevexToolbarStyle style, StyleFlags styleFlags)
		{
			toolbar.RenderMode = ToolStripRenderMode.System;
			// A new renderer is created on each call, carrying the chosen style and flags.
			toolbar.Renderer = new BradevexToolbarStyleRenderer(style, styleFlags);
			if (toolbar.ImageList != null)
			{
				// The image map is built before any painting so the renderer can swap state
				// images. A list that is already tagged is left as it is.
				ArrangeImagesByConvention(toolbar.ImageList);
			}

			toolbar.BackColor = style.BackColor;
			// The toolbar's height is taken from the preset, for example 47 for Dark and 48 for
			// Light.
			toolbar.Height = style.ToolbarHeight;
		}

		/// <summary>
		/// Sets the status bar's colors, a 10-point font and fixed padding. It then gives each
		/// status label the same font and fore color, a transparent background and Spring off, so
		/// labels keep their natural width.
		/// </summary>
		protected static void AdjustStatusBarStyle(StatusStrip statusBar)
		{
			statusBar.BackColor = IMColors.WhiteThree;
			statusBar.ForeColor = IMColors.GreyishBrown;
			statusBar.Font = new Font(statusBar.Font.FontFamily, StatusBarTextEmSizeInPoints, FontStyle.Regular, GraphicsUnit.Point);
			statusBar.Padding = new System.Windows.Forms.Padding(14, 9, 14, 8);
			foreach (var item in statusBar.Items.OfType<ToolStripStatusLabel>().ToArray())
			{
				item.Font = statusBar.Font;
				item.BackColor = Color.Transparent;
				item.ForeColor = statusBar.ForeColor;
				item.Spring = false;
			}
		}

		protected const float StatusBarTextEmSizeInPoints = 10;

		private struct ImageNameConvention
		{
			public Regex pattern;
			public Dictionary<string, ToolBarState> cast;
		}

		/// <summary>
		/// Returns early if the list is already tagged, so the first mapping stays. Keys must end
		/// in _hover, _pressed or _regular plus an extension. For example, "call_hover.png" gives
		/// key "call" and state Hot, and because the key group is greedy "a_b_pressed.png" gives
		/// key "a_b". Keys that do not match are left out of the map, so their buttons never change
		/// image.
		/// </summary>
		private static void ArrangeImagesByConvention(ImageList imageList)
		{
			if (imageList.Tag is IDictionary<int, ImageDescriptor>)
			{
				return;
			}

			ImageNameConvention convention;
			convention.pattern = new Regex(@"(?<key>.*)_(?<state>hover|pressed|regular)\.\w+$");
			convention.cast = new Dictionary<string, ToolBarState>(StringComparer.OrdinalIgnoreCase)
					  {
						  {"hover", ToolBarState.Hot},
						  {"pressed", ToolBarState.Pressed},
						  {"regular", ToolBarState.Normal},
					  };

			var parsedImageNames = new Dictionary<string, ImageDescriptorParsedValue>(StringComparer.OrdinalIgnoreCase);
			var result = new Dictionary<int, ImageDescriptor>();
			var keys = imageList.Images.Keys;
			for (var i = 0; i < keys.Count; i++)
			{
				if (TryParseNameToLikelyStateImage(keys[i], i, out var parsedValue, ref convention))
				{
					parsedImageNames.Add(keys[i], parsedValue);
				}
			}

			var requiredStates = convention.cast.Values.ToArray();

			// Keys are grouped case-insensitively. A group missing any of the three states is
			// skipped, so every descriptor has a Normal entry. Two images with the same key and
			// state make ImageDescriptor.Add throw.
			foreach (var group in parsedImageNames.Values.ToLookup(x=> x.Key, StringComparer.OrdinalIgnoreCase))
			{
				if (requiredStates.Except(group.Select(l => l.State)).Any()) { continue; }

				var descriptor = new ImageDescriptor(group);
				foreach (var imageIndex in descriptor.Values)
				{
					// Every index in the group maps to the same descriptor, so a lookup works from
					// any state image currently shown.
					result.Add(imageIndex, descriptor);
				}
			}

			imageList.Tag = result;
		}

		/// <summary>
		/// Maps each state to its image index. GetIndexByState falls back to Normal, which complete
		/// groups always contain.
		/// </summary>
		private class ImageDescriptor : Dictionary<ToolBarState, int>
		{
			public ImageDescriptor(IEnumerable<ImageDescriptorParsedValue> values)
			{
				foreach (var value in values)
				{
					Add(value.State, value.Index);
				}
			}

			public int GetIndexByState(ToolBarState state)
			{
				if (!TryGetValue(state, out var value))
				{
					value = this[ToolBarState.Normal];
				}

				return value;
			}
		}

		private class ImageDescriptorParsedValue
		{
			public int Index;
			public string Key;
			public ToolBarState State;
		}

		/// <summary>
		/// Same swap as the renderer's version but for a Button. It exits when the button has no
		/// ImageList, when the list is untagged, or when the current index is not part of a
		/// complete group.
		/// </summary>
		internal static void UpdateImageIndex(Button b, ToolBarState state)
		{
			if (b.ImageList == null) { return; }

			if (!(b.ImageList.Tag is IDictionary<int, ImageDescriptor> d) ||
				!d.TryGetValue(b.ImageIndex, out var descriptor))
				{ return; }

			var newIndex = descriptor.GetIndexByState(state);
			if (newIndex != b.ImageIndex)
			{
				b.ImageIndex = newIndex;
			}
		}

		private static bool TryParseNameToLikelyStateImage(string name, int index, out ImageDescriptorParsedValue value, ref ImageNameConvention convention)
		{
			var m = convention.pattern.Match(name);
			if (m.Success)
			{
				value = new ImageDescriptorParsedValue
						{
							Index = index,
							Key = m.Groups["key"].Value,
							State = convention.cast[m.Groups["state"].Value]
						};
				return true;
			}

			value = null;
			return false;
		}

		/// <summary>
		/// Wires image swapping only when the button has an ImageList: hover on enter, regular on
		/// leave, and pressed on click. The pressed image stays until the mouse next enters or
		/// leaves.
		/// </summary>
		protected static void AdjustButtonStyle(Button button)
		{
			void ApplyState(Button b, ToolBarState state)
			{
				if (b.ImageList == null) { return; }

				if (!(b.ImageList.Tag is IDictionary<int, ImageDescriptor> d) ||
					!d.TryGetValue(b.ImageIndex, out var descriptor))
				{	return; }

				var newIndex = descriptor.GetIndexByState(state);
				if (newIndex != b.ImageIndex)
				{
					b.ImageIndex = newIndex;
				}
			}

			void ButtonMouseEnter(object sender, EventArgs e) { ApplyState((Button)sender, ToolBarState.Hot); }

			void ButtonMouseLeave(object sender, EventArgs e) { ApplyState((Button)sender, ToolBarState.Normal); }

			void ButtonClick(object sender, EventArgs e) { ApplyState((Button)sender, ToolBarState.Pressed); }

			if (button.ImageList != null)
			{
				ArrangeImagesByConvention(button.ImageList);
				button.MouseEnter += ButtonMouseEnter;
				button.MouseLeave += ButtonMouseLeave;
				button.Click += ButtonClick;
			}
		}

		protected static void AdjustTreeViewStyle(TreeView treeView)
		{
			treeView.BackColor = Color.White;
			treeView.BorderStyle = BorderStyle.None;
			// Tree views use the 10-point status bar size rather than the 9-point grid size, with
			// 24-pixel rows and indent.
			treeView.Font = new Font(treeView.Font.FontFamily, StatusBarTextEmSizeInPoints, FontStyle.Regular, GraphicsUnit.Point);
			treeView.ForeColor = IMColors.Dark;
			treeView.FullRowSelect = true;
			treeView.HideSelection = false;
			treeView.HotTracking = true;
			treeView.Indent = 24;
			treeView.ItemHeight = 24;
			treeView.LineColor = IMColors.WarmGrey;
		}

		#endregion
	}
}
