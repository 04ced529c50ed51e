/*
 * Copies a button's TextAlign onto a StringFormat in place, so text drawn with it matches the
 * button's alignment; only Alignment and LineAlignment change.
 */
using System.Drawing;
using System.Windows.Forms;
using Bramelor.UI;
using Bramelor.UI.Editors;
namespace Bramelor.UI {
    /// <summary>
    /// Represents the Extension to <see cref="System.Drawing.StringFormat"/>.
    /// </summary>
    public static class StringFormatExtension {
        /// <summary>
        /// Aligns the StringFormat.
        /// </summary>
        /// <param name="stringFormat">The System.Drawing.Text.StringFormat that specifies text layout.</param>
        /// <param name="control">The System.Windows.Forms.ButtonBase that represents Button.</param>
        public static void AlignFrom(this StringFormat stringFormat, ButtonBase control) {
            // Read once; the two switches split the nine-position value into its column and its
            // row. Every named ContentAlignment value appears in both switches; a value outside
            // them leaves both properties as they were.
            ContentAlignment textAlign = control.TextAlign;

            // Column: Left maps to Near, Center to Center, Right to Far; Near is the left edge for
            // left-to-right text.
            switch (textAlign) {
                case ContentAlignment.TopCenter:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.MiddleCenter:
                    stringFormat.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopLeft:
                case ContentAlignment.BottomLeft:
                case ContentAlignment.MiddleLeft:
                    stringFormat.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.BottomRight:
                case ContentAlignment.MiddleRight:
                    stringFormat.Alignment = StringAlignment.Far;
                    break;
            }

            // Row: Top maps to Near, Middle to Center, Bottom to Far. Example: BottomRight gives
            // Alignment Far and LineAlignment Far, the lower right corner.
            switch (textAlign) {
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    stringFormat.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.MiddleRight:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                    stringFormat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    stringFormat.LineAlignment = StringAlignment.Near;
                    break;
            }
        }
    }
}
