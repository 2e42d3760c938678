/*
 * Supplies a toolstrip color table in which the border, every background gradient, the dropdown
 * background, the grip shades and the overflow button gradients all return Color.Transparent, so a
 * renderer using it paints those surfaces invisibly. Any color not overridden here keeps whatever
 * the Office2007ColorTable base returns.
 */
using System.Drawing;

namespace Elsavel.Client.Common.Renderer.Office2007
{
    public class Office2007BorderlessColorTable : Office2007ColorTable
    {
        public Office2007BorderlessColorTable()
        {
        }
        /// <summary>
        /// Each getter returns the same constant on every call, so this table cannot be re-tinted
        /// at runtime; a different look needs another subclass.
        /// </summary>
        public override System.Drawing.Color ToolStripBorder { get { return Color.Transparent; } }
        public override System.Drawing.Color ToolStripContentPanelGradientBegin { get { return Color.Transparent; } }
        public override System.Drawing.Color ToolStripContentPanelGradientEnd { get { return Color.Transparent; } }
        public override System.Drawing.Color ToolStripDropDownBackground { get { return Color.Transparent; } }
        public override System.Drawing.Color ToolStripGradientBegin { get { return Color.Transparent; } }
        public override System.Drawing.Color ToolStripGradientEnd { get { return Color.Transparent; } }
        public override System.Drawing.Color ToolStripGradientMiddle { get { return Color.Transparent; } }
        public override System.Drawing.Color ToolStripPanelGradientBegin { get { return Color.Transparent; } }
        public override System.Drawing.Color ToolStripPanelGradientEnd { get { return Color.Transparent; } }
        /// <summary>
        /// The grip is hidden by making both shades transparent; a color table only affects
        /// painting, so the grip still takes its space in the layout.
        /// </summary>
        public override System.Drawing.Color GripDark { get { return Color.Transparent; } }
        public override System.Drawing.Color GripLight { get { return Color.Transparent; } }
        public override System.Drawing.Color OverflowButtonGradientBegin { get { return Color.Transparent; } }
        public override System.Drawing.Color OverflowButtonGradientEnd { get { return Color.Transparent; } }
        public override System.Drawing.Color OverflowButtonGradientMiddle { get { return Color.Transparent; } }

    }
}
