/*
 * Paints a grid cell whose value is a KeyValuePair<Color, object>: a filled, inset-bordered colour
 * swatch at the left edge, then the pair's value as text in the space to its right. The swatch
 * width is read from the owning BramelorGridColorTextColumn on every paint. The cell hosts no
 * editor and reports the whole clip area as its content bounds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Bramelor.UI.Grid
{
    public class BramelorGridColorTextCell : DataGridViewCell
    {
        public override Type EditType
        {
            // A null edit type means the grid hosts no editing control, so the cell is display
            // only.
            get { return null; }
        }

        public override Type FormattedValueType
        {
            get { return typeof (object); }
        }

        protected override Rectangle GetContentBounds(Graphics graphics,
                                                      DataGridViewCellStyle cellStyle, int rowIndex)
        {
            // Content bounds come from the graphics clip area rounded outward, not from the style
            // or row.
            return Rectangle.Ceiling(graphics.ClipBounds);
        }

        /// <summary>
        /// Pixel gap between the cell edge, the swatch and the text.
        /// </summary>
        const int pad = 2;

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds,
                                      int rowIndex,
                                      DataGridViewElementStates
                                          cellState, object value,
                                      object formattedValue, string errorText,
                                      DataGridViewCellStyle cellStyle,
                                      DataGridViewAdvancedBorderStyle
                                          advancedBorderStyle,
                                      DataGridViewPaintParts paintParts)
        {
            // The cast throws if the cell sits in any other column type.
            BramelorGridColorTextColumn col = (BramelorGridColorTextColumn) OwningColumn;
            // A null value paints nothing, not even the background.
            if (value == null) return;
            var kv = (KeyValuePair<Color, object>) value;
            // Example: a cell at (100, 20) with height 22 gets a swatch at (102, 22), width 15 and
            // height 22 - 3 - 2 = 17.
            Rectangle colorWell = new Rectangle(cellBounds.Left + pad, cellBounds.Top + pad,
                                                col.ColorWidth, cellBounds.Height - 3 - pad);
            Brush brush = new SolidBrush(kv.Key);
            graphics.FillRectangle(brush, colorWell);
            graphics.DrawBorderInset(colorWell);
            int textLeft = colorWell.Right + pad;
            // When the swatch reaches the cell's right edge there is no room left, so the text is
            // skipped.
            if (textLeft >= cellBounds.Right) return;
            var format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            var textRect = new Rectangle(
                textLeft, cellBounds.Y, cellBounds.Right - textLeft,
                cellBounds.Height);
            // The text is left aligned, vertically centred and laid out in the width left after
            // the swatch.
            graphics.DrawString(kv.Value.ToString(), cellStyle.Font,
                                new SolidBrush(cellStyle.ForeColor),
                                textRect, format);
        }
    }
}
