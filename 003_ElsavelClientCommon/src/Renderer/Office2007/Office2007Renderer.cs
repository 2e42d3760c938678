using System.Windows.Forms;

namespace Elsavel.Client.Common.Renderer.Office2007
{
    /// <summary>
    /// Professional tool strip renderer drawn from an Office 2007 colour table, with square
    /// corners so a borderless table leaves no rounded edge behind.
    /// </summary>
    public class Office2007Renderer : ToolStripProfessionalRenderer
    {
        public Office2007Renderer(Office2007ColorTable colorTable)
            : base(colorTable)
        {
            // Set after the base constructor, which turns rounded edges on by default.
            RoundedEdges = false;
        }
    }
}
