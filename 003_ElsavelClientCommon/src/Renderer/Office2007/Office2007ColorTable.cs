using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.Renderer.Office2007
{
    /// <summary>
    /// Professional colour table in the blue Office 2007 scheme: light blue tool strip gradients
    /// with a mid-blue border, and amber highlights for hovered and pressed buttons and menu items.
    /// </summary>
    public class Office2007ColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// Tool strip gradients run from LightBlue to DarkBlue, with MidBlue in the middle, and
        /// BorderBlue outlines strips, menus, grips and separators.
        /// </summary>
        private static readonly Color LightBlue = Color.FromArgb(227, 239, 255);
        private static readonly Color MidBlue = Color.FromArgb(191, 219, 255);
        private static readonly Color DarkBlue = Color.FromArgb(152, 186, 230);
        private static readonly Color BorderBlue = Color.FromArgb(111, 157, 217);
        /// <summary>
        /// Hovered buttons run light to dark to light amber, pale at the edges and deeper in the
        /// middle. Pressed buttons repeat this with the darker PressedLight and PressedDark.
        /// </summary>
        private static readonly Color HoverLight = Color.FromArgb(255, 252, 217);
        private static readonly Color HoverDark = Color.FromArgb(255, 215, 117);
        private static readonly Color PressedLight = Color.FromArgb(252, 177, 101);
        private static readonly Color PressedDark = Color.FromArgb(250, 149, 76);
        /// <summary>
        /// One border colour serves hovered and pressed buttons and selected menu items alike.
        /// </summary>
        private static readonly Color HighlightBorder = Color.FromArgb(194, 169, 121);

        public Office2007ColorTable()
        {
            // The scheme is fixed, so the system colours are never used in its place.
            UseSystemColors = false;
        }

        public override Color ToolStripBorder { get { return BorderBlue; } }
        public override Color ToolStripContentPanelGradientBegin { get { return LightBlue; } }
        public override Color ToolStripContentPanelGradientEnd { get { return DarkBlue; } }
        /// <summary>
        /// Drop-downs are near white rather than blue, so menu text sits on a light ground.
        /// </summary>
        public override Color ToolStripDropDownBackground { get { return Color.FromArgb(250, 250, 250); } }
        public override Color ToolStripGradientBegin { get { return LightBlue; } }
        public override Color ToolStripGradientMiddle { get { return MidBlue; } }
        public override Color ToolStripGradientEnd { get { return DarkBlue; } }
        public override Color ToolStripPanelGradientBegin { get { return LightBlue; } }
        public override Color ToolStripPanelGradientEnd { get { return DarkBlue; } }
        public override Color GripDark { get { return BorderBlue; } }
        /// <summary>
        /// White grip and separator highlights stand out against the blue.
        /// </summary>
        public override Color GripLight { get { return Color.White; } }
        public override Color OverflowButtonGradientBegin { get { return MidBlue; } }
        public override Color OverflowButtonGradientMiddle { get { return DarkBlue; } }
        public override Color OverflowButtonGradientEnd { get { return BorderBlue; } }
        public override Color SeparatorDark { get { return BorderBlue; } }
        public override Color SeparatorLight { get { return Color.White; } }

        public override Color ButtonSelectedBorder { get { return HighlightBorder; } }
        public override Color ButtonSelectedGradientBegin { get { return HoverLight; } }
        public override Color ButtonSelectedGradientMiddle { get { return HoverDark; } }
        public override Color ButtonSelectedGradientEnd { get { return HoverLight; } }
        public override Color ButtonPressedBorder { get { return HighlightBorder; } }
        public override Color ButtonPressedGradientBegin { get { return PressedLight; } }
        public override Color ButtonPressedGradientMiddle { get { return PressedDark; } }
        public override Color ButtonPressedGradientEnd { get { return PressedLight; } }
        /// <summary>
        /// Checked buttons reverse the pattern, with darker edges around PressedLight, so they read
        /// differently from hovered and pressed ones.
        /// </summary>
        public override Color ButtonCheckedGradientBegin { get { return HoverDark; } }
        public override Color ButtonCheckedGradientMiddle { get { return PressedLight; } }
        public override Color ButtonCheckedGradientEnd { get { return HoverDark; } }

        public override Color MenuBorder { get { return BorderBlue; } }
        public override Color MenuItemBorder { get { return HighlightBorder; } }
        /// <summary>
        /// The solid selected colour matches the end of the selected gradient.
        /// </summary>
        public override Color MenuItemSelected { get { return HoverDark; } }
        public override Color MenuItemSelectedGradientBegin { get { return HoverLight; } }
        public override Color MenuItemSelectedGradientEnd { get { return HoverDark; } }
        /// <summary>
        /// A pressed menu item takes the blue strip gradient, not amber.
        /// </summary>
        public override Color MenuItemPressedGradientBegin { get { return LightBlue; } }
        public override Color MenuItemPressedGradientEnd { get { return DarkBlue; } }
        public override Color MenuStripGradientBegin { get { return LightBlue; } }
        public override Color MenuStripGradientEnd { get { return MidBlue; } }
        /// <summary>
        /// All three stops are the same grey, so the image margin is a flat band.
        /// </summary>
        public override Color ImageMarginGradientBegin { get { return Color.FromArgb(233, 238, 238); } }
        public override Color ImageMarginGradientMiddle { get { return Color.FromArgb(233, 238, 238); } }
        public override Color ImageMarginGradientEnd { get { return Color.FromArgb(233, 238, 238); } }
    }
}
