using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Draws the tree glyph of a cell in the grid's expand column and turns a click on it into
    /// Expand or Collapse. Rows are indented by their depth; a row with children gets the glyph.
    /// </summary>
    public class ExpandableCellController
    {
        /// <summary>
        /// Width of one tree level and of the glyph area.
        /// </summary>
        private const int LevelWidth = 16;

        /// <summary>
        /// Row whose glyph is under the mouse, -1 for none.
        /// </summary>
        private int _hoveredRow = -1;

        /// <summary>
        /// Draws the glyph and returns the left edge left over for the text.
        /// </summary>
        public int DrawImage(ControllerBase controller, Graphics graphics, Rectangle cellBounds, int rowIndex)
        {
            if (controller == null || rowIndex < 0 || rowIndex >= controller.Count)
                return cellBounds.Left;

            RowContext row = controller[rowIndex];
            int left = cellBounds.Left + row.GetDepth() * LevelWidth;
            if (row.Expandable)
            {
                bool hovered = rowIndex == _hoveredRow;
                Bitmap glyph = row.Expanded
                    ? (hovered ? Properties.Resources.ElementGroupIcoOpened_hovered : Properties.Resources.ElementGroupIcoOpened_idle)
                    : (hovered ? Properties.Resources.ElementGroupIcoClosed_hovered : Properties.Resources.ElementGroupIcoClosed_idle);
                graphics.DrawImageUnscaled(glyph, left + (LevelWidth - glyph.Width) / 2, cellBounds.Top + (cellBounds.Height - glyph.Height) / 2);
            }
            // Leaves line up with their expandable siblings.
            if (row.Expandable || row.Parent != null)
                left += LevelWidth;
            return left;
        }

        /// <summary>
        /// Expands or collapses the row when the click falls on its glyph; returns whether it did.
        /// </summary>
        public bool MouseClick(ControllerBase controller, DataGridViewCellMouseEventArgs e, Rectangle contentBounds)
        {
            if (!OnGlyph(controller, e))
                return false;

            if (controller[e.RowIndex].Expanded)
                controller.Collapse(e.RowIndex);
            else
                controller.Expand(e.RowIndex);
            return true;
        }

        public void MouseMove(ControllerBase controller, DataGridViewCellMouseEventArgs e, Rectangle contentBounds)
        {
            _hoveredRow = OnGlyph(controller, e) ? e.RowIndex : -1;
        }

        public void MouseLeave(ControllerBase controller, int rowIndex)
        {
            if (_hoveredRow == rowIndex)
                _hoveredRow = -1;
        }

        /// <summary>
        /// The event location is relative to the cell.
        /// </summary>
        private static bool OnGlyph(ControllerBase controller, DataGridViewCellMouseEventArgs e)
        {
            if (controller == null || e.RowIndex < 0 || e.RowIndex >= controller.Count)
                return false;

            RowContext row = controller[e.RowIndex];
            int left = row.GetDepth() * LevelWidth;
            return row.Expandable && e.X >= left && e.X < left + LevelWidth;
        }
    }
}
