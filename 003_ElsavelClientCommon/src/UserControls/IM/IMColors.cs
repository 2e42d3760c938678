/*
 * Holds the shared palette for the IM controls as named opaque RGB colors, plus role-named entries
 * for menu items and grids that reuse palette members or add a shade of their own. All members are
 * static readonly, so the values are fixed once the class initializes.
 */
using System.Drawing;

namespace Elsavel.Client.Common.UserControls.IM
{
    public static class IMColors
    {
        /// <summary>
        /// The three-argument FromArgb sets alpha to 255, so every palette entry here is fully
        /// opaque.
        /// </summary>
        public static readonly Color SimplyGrey = Color.FromArgb(221, 221, 221);
        public static readonly Color PaleGrey = Color.FromArgb(241, 242, 243);
        public static readonly Color CharcoalGrey = Color.FromArgb(45, 49, 58);
        public static readonly Color CoolGrey = Color.FromArgb(143, 147, 153);
        public static readonly Color Cerulean = Color.FromArgb(0, 152, 219);
        public static readonly Color Avocado = Color.FromArgb(150, 188, 51);
        public static readonly Color Leaf = Color.FromArgb(113, 163, 47);
        public static readonly Color Silver = Color.FromArgb(186, 187, 189);
        public static readonly Color MossyGreen = Color.FromArgb(82, 137, 40);
        public static readonly Color CeruleanTwo = Color.FromArgb(0, 133, 199);
        public static readonly Color NiceBlue = Color.FromArgb(14, 110, 168);
        public static readonly Color WhiteThree = Color.FromArgb(247, 247, 247);
        public static readonly Color ReallyLightBlue = Color.FromArgb(212, 242, 255);
        public static readonly Color GreyishBrown = Color.FromArgb(72, 72, 72);
        public static readonly Color Dark = Color.FromArgb(27, 31, 40);
        public static readonly Color WarmGrey = Color.FromArgb(151, 151, 151);
        public static readonly Color Coral = Color.FromArgb(239, 78, 78);
        public static readonly Color HoverRed = Color.FromArgb(237, 28, 36);
        public static readonly Color PressedRed = Color.FromArgb(219, 22, 37);

        /// <summary>
        /// Static readonly fields initialize in textual order, so this alias gets ReallyLightBlue
        /// only because that field is declared above it; moving an alias above its source would
        /// leave it as the default empty Color.
        /// </summary>
        public static readonly Color MenuItemHover = ReallyLightBlue;
        /// <summary>
        /// A slightly darker blue than the hover shade (181,230,255 against 212,242,255), so a
        /// pressed item reads differently from a hovered one.
        /// </summary>
        public static readonly Color MenuItemPressed = Color.FromArgb(181, 230, 255);

        /// <summary>
        /// Grid titles pair the mid grey background with white text; item hover reuses the same
        /// light blue as menu hover.
        /// </summary>
        public static readonly Color GridTitleBackgroundColor = CoolGrey;
        public static readonly Color GridTitleTextColor = Color.White;
        public static readonly Color GridItemHoverColor = ReallyLightBlue;
    }
}
