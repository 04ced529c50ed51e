/*
 * Paints a grid cell as one image from its column's Images list, picked by the cell's value as an
 * index. With ImageAlignment NotSet the image is stretched over the whole cell; otherwise it is
 * drawn at a point found from the alignment, at its own width and four pixels less than the grid's
 * row template height. The cell has no editing control and takes any object as its formatted
 * value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Bramelor.UI.Grid
{
    public class BramelorGridImageCell : DataGridViewCell
    {
        public override Type EditType
        {
            get
            {
                return null;
            }
        }

        public override Type FormattedValueType
        {
            get
            {
                return typeof(object);
            }
        }

        protected override Rectangle GetContentBounds(
            Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex)
        {
            // Content bounds are the ceiling of the current clip bounds of the given Graphics, not
            // a rectangle worked out from the cell.
            return Rectangle.Ceiling(graphics.ClipBounds);
        }

        protected override void Paint(
            Graphics graphics,
            Rectangle clipBounds,
            Rectangle cellBounds,
            int rowIndex,
            DataGridViewElementStates cellState,
            object value, object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            var dataGridViewColumn = (BramelorGridImageColumn)OwningColumn;

            // The cell paints only the image; with no images nothing is drawn, whatever the value.
            if (dataGridViewColumn.Images == null || dataGridViewColumn.Images.Count == 0)
                return;

            // The value is an index into Images; -1, or no value (a row being filled while its
            // table's expressions are off), means no image. Other values must be in range of the
            // list.
            if (value == null || value is DBNull) return;
            var intValue = Convert.ToInt32(value);
            if (intValue == -1) return;

            var image = ((BramelorGridImageColumn)OwningColumn).Images[intValue];
            Point imagePoint = GetImagePointFromRect(cellBounds, dataGridViewColumn.ImageAlignment, image.Width);
            // For a set alignment the height comes from the row template, not from the image, so a
            // 22-pixel template draws each image 18 pixels tall.
            if (dataGridViewColumn.ImageAlignment != DataGridViewContentAlignment.NotSet)
                graphics.DrawImage(image, imagePoint.X, imagePoint.Y, image.Width, DataGridView.RowTemplate.Height - 4);
            else
                graphics.DrawImage(image, cellBounds);
        }

        /// <summary>
        /// X depends on the column part of the alignment: 2 pixels in from the left, centred with
        /// one pixel added, or 2 pixels in from the right plus one. For a cell at Left 100, Width
        /// 40 and a 16-pixel image this gives 102, 113 or 123; NotSet leaves X at 0.
        /// </summary>
        private static Point GetImagePointFromRect(Rectangle rectangle, DataGridViewContentAlignment imageAlign, int imageWidth)
        {
            var result = Point.Empty;
            switch (imageAlign)
            {
                case DataGridViewContentAlignment.TopLeft:
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.BottomLeft:
                    result.X = rectangle.Left + 2;
                    break;
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    result.X = rectangle.Left + (rectangle.Width / 2) - (imageWidth / 2) + 1;
                    break;
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    result.X = rectangle.Right - 2 - imageWidth + 1;
                    break;
            }
            switch (imageAlign)
            {
                case DataGridViewContentAlignment.TopLeft:
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.TopRight:
                    result.Y = rectangle.Top + 2;
                    break;
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.MiddleRight:
                    result.Y = rectangle.Top + (rectangle.Height / 2) - (16 / 2) + 1;
                    break;
                case DataGridViewContentAlignment.BottomLeft:
                case DataGridViewContentAlignment.BottomCenter:
                case DataGridViewContentAlignment.BottomRight:
                    result.Y = rectangle.Bottom - 2 - 16 + 1;
                    break;
            }
            result.Y = rectangle.Top;


            return result;
        }
    }
}
