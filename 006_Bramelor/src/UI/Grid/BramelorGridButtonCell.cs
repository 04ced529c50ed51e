using System;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Cell of a BramelorGridButtonColumn: draws a button whose style, image and visibility the
    /// column gives for each row. A click reaches the grid as an ordinary cell click.
    /// </summary>
    public class BramelorGridButtonCell : DataGridViewCell
    {
        /// <summary>
        /// Row whose button is held down, -1 for none; rows share one cell in virtual mode.
        /// </summary>
        private int _pressedRow = -1;

        public override Type EditType
        {
            get { return null; }
        }

        public override Type FormattedValueType
        {
            get { return typeof(object); }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            NeedButtonStyleEventArgs style = ((BramelorGridButtonColumn)OwningColumn).GetButtonStyleForRow(rowIndex);
            if (!style.Visible)
                return;

            Rectangle button = Rectangle.Inflate(cellBounds, -1, -1);
            bool hovered = button.Contains(DataGridView.PointToClient(Cursor.Position));
            bool pressed = rowIndex == _pressedRow;
            // A flat button shows its frame only under the mouse, as CButton does.
            if (style.ButtonStyle != ButtonStyle.None && (style.ButtonStyle != ButtonStyle.Flat || hovered || pressed))
            {
                Bitmap frame = pressed ? (hovered ? Properties.Resources.BtnPushedHovered : Properties.Resources.BtnPushed)
                    : (hovered ? Properties.Resources.BtnHovered : Properties.Resources.BtnIdle);
                using (Image image = frame.Resize(button.Size, 8, 8, 8, 8))
                    graphics.DrawImageUnscaled(image, button.Location);
            }
            if (style.Image != null)
                graphics.DrawImage(style.Image, button.X + (button.Width - style.Image.Width) / 2,
                    button.Y + (button.Height - style.Image.Height) / 2, style.Image.Width, style.Image.Height);
        }

        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _pressedRow = e.RowIndex;
                DataGridView.InvalidateCell(ColumnIndex, e.RowIndex);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            _pressedRow = -1;
            DataGridView.InvalidateCell(ColumnIndex, e.RowIndex);
            base.OnMouseUp(e);
        }

        protected override void OnMouseEnter(int rowIndex)
        {
            DataGridView.InvalidateCell(ColumnIndex, rowIndex);
            base.OnMouseEnter(rowIndex);
        }

        protected override void OnMouseLeave(int rowIndex)
        {
            DataGridView.InvalidateCell(ColumnIndex, rowIndex);
            base.OnMouseLeave(rowIndex);
        }
    }
}
