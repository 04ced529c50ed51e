using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Link colours and fonts for the link cell, as a web browser draws links.
    /// </summary>
    internal static class LinkUtilities
    {
        public static Color IELinkColor
        {
            get { return Color.Blue; }
        }

        public static Color IEActiveLinkColor
        {
            get { return Color.Red; }
        }

        public static Color IEVisitedLinkColor
        {
            get { return Color.Purple; }
        }

        /// <summary>
        /// Makes the fonts for a link and for a hovered link from the cell font; fonts passed in
        /// are kept. The caller disposes both.
        /// </summary>
        public static void EnsureLinkFonts(Font baseFont, LinkBehavior link, ref Font linkFont, ref Font hoverLinkFont)
        {
            if (linkFont != null && hoverLinkFont != null)
                return;

            bool underlineLink = link == LinkBehavior.AlwaysUnderline || link == LinkBehavior.SystemDefault;
            bool underlineHover = link != LinkBehavior.NeverUnderline;
            if (linkFont == null)
                linkFont = new Font(baseFont, underlineLink ? baseFont.Style | FontStyle.Underline : baseFont.Style);
            if (hoverLinkFont == null)
                hoverLinkFont = new Font(baseFont, underlineHover ? baseFont.Style | FontStyle.Underline : baseFont.Style);
        }
    }
}
