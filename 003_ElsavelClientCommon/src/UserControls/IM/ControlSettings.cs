/*
 * Holds the shared palette, border widths, item height and a 7x7 image list for the IM controls,
 * and offers extension methods that apply them. AdjustDefaultAppearance is the entry point: it
 * calls AdjustColorAppearance, then fills border colors and width on IBorderControl implementers,
 * then switches IOwnerDrawerControl implementers to fixed-height owner drawing. Paint code later
 * reads those values back through GetBorderColor and GetOwnerDrawBackForeColors.
 * CreateStringFormat turns a control's alignment, direction, ellipsis and auto-size settings into
 * a StringFormat, and SendMessage and InvalidateBorder send window messages through
 * UnsafeWinNativeMethods. All static state is built once in the static constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    internal static class ControlSettings
    {
        /// <summary>
        /// Hex strings for the colors below, kept as constants so they can appear in DefaultValue
        /// attributes, which need compile-time values; ControlWithBorder uses
        /// DefaultBorderColorValue and FocusedBorderColorValue this way. Each string must stay
        /// equal to the matching color set in the static constructor, or the designer will see the
        /// real default as a changed value.
        /// </summary>
        public const string DefaultBorderColorValue = "#babbbd";
        public const string FocusedBorderColorValue = "#0098db";
        public const string HighlightColorValue = "#b5e6ff";
        public const string TextColorValue = "#2d313a";
        public const string BackColorValue = "#ffffff";
        public const string DisabledLabelForeColorValue = "#8f9399";
        public const string EnabledLabelForeColorValue = "#2D313A";
        public const string DefaultItemHeightValue = "20";
        public const string DisabledTextColorValue = "#babbbd";
        public const string DisabledBorderColorValue = "#dddddd";
        public const string BevelColorValue = "#dddddd";
        public const string DisabledBackColorValue = "#f7f7f7";
        public const string RadioCheckBackColorValue = "#f7f7f7";
        public const string DisabledButtonForeColorValue = "#8f9399";

        /// <summary>
        /// Width that AdjustDefaultBorderAppearance writes into IBorderControl.BorderWidth.
        /// </summary>
        public const float DefaultBorderWidth = 1f;
        public const float DefaultBevelWidth = 0f;

        /// <summary>
        /// Row height that AdjustDefaultAppearance gives owner-drawn controls; the same number
        /// appears as the string DefaultItemHeightValue.
        /// </summary>
        public const int DefaultItemHeight = 20;

        /// <summary>
        /// Filled once in the static constructor and readonly afterwards, so every control reads
        /// the same values.
        /// </summary>
        public static readonly Color DefaultBorderColor;
        public static readonly Color FocusedBorderColor;
        public static readonly Color DisabledBorderColor;
        public static readonly Color BevelColor;
        public static readonly Color HighlightColor;
        public static readonly Color TextColor;
        public static readonly Color DisabledTextColor;
        public static readonly Color DisabledBackColor;
        public static readonly Color RadioCheckBackColor;
        public static readonly Color HotTrackingColor;
        public static readonly Color SuperFlatHeaderColor;
        public static readonly Color DisabledLabelForeColor;
        public static readonly Color DisabledButtonForeColor;
        public static readonly Color EnabledLabelForeColor;

        #region Images

        /// <summary>
        /// Positions of the four up/down arrow images in ImageList, matching the key names set in
        /// the static constructor: 0 disabled, 1 hover, 2 pressed, 3 regular.
        /// </summary>
        internal const int DisabledIndex = 0;
        internal const int HoverIndex = 1;
        internal const int PressedIndex = 2;
        internal const int RegularIndex = 3;

        /// <summary>
        /// One image list shared by every control that reads it.
        /// </summary>
        internal static readonly ImageList ImageList;

        #endregion

        /// <summary>
        /// Runs once, before the first access to any static member, so colors and images are ready
        /// for every caller. Color.FromArgb with three arguments gives fully opaque colors.
        /// </summary>
        static ControlSettings()
        {
            DefaultBorderColor = Color.FromArgb(186, 187, 189); //#BABBBD
            FocusedBorderColor = Color.FromArgb(0, 152, 219); //#0098DB
            DisabledBorderColor = Color.FromArgb(0xDD, 0xDD, 0xDD); //#DDDDDD

            BevelColor = Color.FromArgb(0xDD, 0xDD, 0xDD); //#DDDDDD
            HighlightColor = Color.FromArgb(181, 230, 255); //#B5E6FF
            TextColor = Color.FromArgb(45, 49, 58); //#2d313a
            DisabledTextColor = Color.FromArgb(186, 187, 189); //#BABBBD
            DisabledBackColor = Color.FromArgb(247, 247, 247); //#F7F7F7
            RadioCheckBackColor = Color.FromArgb(247, 247, 247); //#F7F7F7
            HotTrackingColor = Color.FromArgb(212, 242, 255);
            SuperFlatHeaderColor = Color.FromArgb(143, 147, 153); //#8F9399
            DisabledLabelForeColor = Color.FromArgb(143, 147, 153); //#8F9399
            DisabledButtonForeColor = Color.FromArgb(143, 147, 153); //#8F9399
            EnabledLabelForeColor = Color.FromArgb(45, 49, 58); //#2D313A

            // The arrow images come from the resources of BorderNumericUpDown under the key
            // imageList.ImageStream, so that type's resource file must keep that entry.
            var resources = new ComponentResourceManager(typeof(BorderNumericUpDown));

            #region ImageList setup
            // White pixels in the 7x7 images are drawn as transparent.
            // The stream is set last: Mono empties the list when ColorDepth changes after it.
            ImageList = new ImageList
            {
                TransparentColor = Color.White,
                ColorDepth = ColorDepth.Depth24Bit,
                ImageSize = new Size(7, 7),
                ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream")
            };

            // Key names are set by index after the stream is loaded; their order must match
            // DisabledIndex through RegularIndex.
            ImageList.Images.SetKeyName(0, "up_down_disabled.png");
            ImageList.Images.SetKeyName(1, "up_down_hover.png");
            ImageList.Images.SetKeyName(2, "up_down_pressed.png");
            ImageList.Images.SetKeyName(3, "up_down_regular.png");

            #endregion
        }

        /// <summary>
        /// Styles a control in three steps: colors first, then border settings if the control has a
        /// border, then owner-draw settings if it draws its own items. Throws ArgumentNullException
        /// on null.
        /// </summary>
        public static void AdjustDefaultAppearance(this Control control)
        {
            if (control == null)
            {
                throw new System.ArgumentNullException("control");
            }

            AdjustColorAppearance(control);

            var borderControl = control as IBorderControl;
            if (borderControl != null)
            {
                AdjustDefaultBorderAppearance(borderControl);
            }

            // Owner-drawn lists get the highlight color for selected rows, OwnerDrawFixed so every
            // row has the same height, and rows DefaultItemHeight (20) pixels high.
            var drawerControl = control as IOwnerDrawerControl;
            if (drawerControl != null)
            {
                drawerControl.HighlightColor = HighlightColor;
                drawerControl.DrawMode = DrawMode.OwnerDrawFixed;
                drawerControl.ItemHeight = DefaultItemHeight;
            }
        }

        /// <summary>
        /// Colors are chosen from Enabled as it is at the moment of the call; they do not follow
        /// later changes on their own.
        /// </summary>
        public static void AdjustColorAppearance(this Control control)
        {
            if (control == null)
            {
                throw new System.ArgumentNullException("control");
            }

            // Labels only get a fore color and keep their back color. Any other control gets white
            // or DisabledBackColor behind TextColor or DisabledTextColor; a disabled text box, for
            // example, ends with back F7F7F7 and fore BABBBD.
            var labelControl = control as ILabelControl;
            if (labelControl != null)
            {
                labelControl.ForeColor = labelControl.Enabled ? EnabledLabelForeColor : DisabledLabelForeColor;
            }
            else
            {
                control.BackColor = control.Enabled ? Color.White : DisabledBackColor;
                control.ForeColor = control.Enabled ? TextColor : DisabledTextColor;
            }
            // Invalidate makes the new colors show on the next paint.
            control.Invalidate();
        }

        /// <summary>
        /// Focus is tested before Enabled, so a focused control gets its FocusedBorderColor; an
        /// unfocused disabled one gets DisabledBorderColor, and anything else DefaultBorderColor.
        /// The colors come from the control's own properties, which AdjustDefaultAppearance fills
        /// with the shared defaults.
        /// </summary>
        public static Color GetBorderColor(this IBorderControl borderControl)
        {
            if (borderControl == null)
            {
                throw new System.ArgumentNullException("borderControl");
            }

            if (borderControl.Focused)
            {
                return borderControl.FocusedBorderColor;
            }

            if (!borderControl.Enabled)
            {
                return borderControl.DisabledBorderColor;
            }

            return borderControl.DefaultBorderColor;
        }

        /// <summary>
        /// Returns the back color and passes the fore color out for one item of an owner-drawn
        /// list. The control's own colors are the start; an enabled, selectable control with the
        /// Selected bit in state gets HighlightColor behind its ForeColor. Disabled overrides
        /// everything, even a selected item. Example: enabled, SelectionMode.One, state
        /// Selected|Focus gives HighlightColor and ForeColor; the same with Enabled false gives
        /// F7F7F7 and BABBBD.
        /// </summary>
        public static Color GetOwnerDrawBackForeColors(this IOwnerDrawerControl control, DrawItemState state, out Color foreColor)
        {
            if (control == null)
            {
                throw new System.ArgumentNullException("control");
            }

            var backColor = control.BackColor;
            foreColor = control.ForeColor;

            if (control.Enabled && control.SelectionMode != SelectionMode.None && (state & DrawItemState.Selected) == DrawItemState.Selected)
            {
                backColor = control.HighlightColor;
                foreColor = control.ForeColor;
            }

            if (!control.Enabled)
            {
                backColor = DisabledBackColor;
                foreColor = DisabledTextColor;
            }

            return backColor;
        }

        /// <summary>
        /// Sends a window message straight to the control's window. Reading Handle creates the
        /// window if it does not exist yet, and the HandleRef keeps the control from being
        /// collected until the native call returns.
        /// </summary>
        public static IntPtr SendMessage(this Control control, int msg, int wparam, int lparam)
        {
            return UnsafeWinNativeMethods.SendMessage(new HandleRef(control, control.Handle), msg, wparam, lparam);
        }

        /// <summary>
        /// Repaints the non-client area (the border) by sending WM_NCPAINT with the window's device
        /// context as wparam. The DC is released in finally, so it is returned even if sending
        /// throws.
        /// </summary>
        public static void InvalidateBorder(this Control control)
        {
            var windowDC = UnsafeWinNativeMethods.GetWindowDC(control.Handle);
            try
            {
                control.SendMessage(UnsafeWinNativeMethods.WM_NCPAINT, (int)windowDC, 1);
            }
            finally
            {
                UnsafeWinNativeMethods.ReleaseDC(control.Handle, windowDC);
            }
        }

        /// <summary>
        /// Builds a new StringFormat, owned by the caller, for painting the control's text:
        /// alignment from TextAlign, then right-to-left direction, ellipsis trimming limited to
        /// whole lines when AutoEllipsis is on, shown hotkey underlines, and trailing spaces
        /// counted in measurement when AutoSize is on.
        /// </summary>
        public static StringFormat CreateStringFormat(this IStringFormatedControl ctrl)
        {
            StringFormat format = StringFormatForAlignment(ctrl.TextAlign);

            if (ctrl.RightToLeft == RightToLeft.Yes)
            {
                format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            }

            if (ctrl.AutoEllipsis)
            {
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.FormatFlags |= StringFormatFlags.LineLimit;
            }

            format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

            if (ctrl.AutoSize)
            {
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            }

            return format;
        }

        /// <summary>
        /// Masks that group the nine ContentAlignment flags by column or by row, so one AND tells
        /// which column or row a value lies in.
        /// </summary>
        const ContentAlignment anyRight = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
        const ContentAlignment anyBottom = ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight;
        const ContentAlignment anyCenter = ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter;
        const ContentAlignment anyMiddle = ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight;

        static StringFormat StringFormatForAlignment(ContentAlignment align)
        {
            return new StringFormat()
            {
                Alignment = TranslateAlignment(align),
                LineAlignment = TranslateLineAlignment(align)
            };
        }

        /// <summary>
        /// Maps the column to horizontal alignment: right to Far, center to Center, left to Near.
        /// For MiddleRight the anyRight mask matches, giving Far.
        /// </summary>
        static StringAlignment TranslateAlignment(ContentAlignment align)
        {
            if ((align & anyRight) != 0)
            {
                return StringAlignment.Far;
            }
            if ((align & anyCenter) != 0)
            {
                return StringAlignment.Center;
            }
            return StringAlignment.Near;
        }

        /// <summary>
        /// Maps the row to line alignment: bottom to Far, middle to Center, top to Near.
        /// MiddleRight hits anyMiddle and gives Center, so with the method above the text is
        /// centered vertically against the right edge.
        /// </summary>
        static StringAlignment TranslateLineAlignment(ContentAlignment align)
        {
            if ((align & anyBottom) != 0)
            {
                return StringAlignment.Far;
            }
            if ((align & anyMiddle) != 0)
            {
                return StringAlignment.Center;
            }
            return StringAlignment.Near;
        }

        #region Other private methods
        /// <summary>
        /// Copies the shared border colors and width into the control so that GetBorderColor later
        /// picks among them.
        /// </summary>
        static private void AdjustDefaultBorderAppearance(IBorderControl borderControl)
        {
            if (borderControl == null)
            {
                throw new System.ArgumentNullException("borderControl");
            }

            borderControl.DefaultBorderColor = DefaultBorderColor;
            borderControl.BorderWidth = DefaultBorderWidth;
            borderControl.FocusedBorderColor = FocusedBorderColor;
            borderControl.DisabledBorderColor = DisabledBorderColor;
        }
        #endregion
    }
}
