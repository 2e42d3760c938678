/*
 * Panel whose own bounds ignore automatic scaling, because its ScaleControl override does nothing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    public class ImFontIrrespectivePanel : Panel
    {
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified) {}
    }
}
