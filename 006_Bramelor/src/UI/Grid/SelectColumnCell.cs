/*
 * Draws a checkbox-like image in a grid cell that mirrors the Selected flag of the row held by the
 * grid's SourceController, and flips that flag on click. The cell's own value and formatted value
 * are never read. Paint and OnClick both reach the grid through OwningColumn.Owner.Owner. Paint
 * picks one of four shared bitmaps from the row's Selected flag and whether the mouse is over the
 * cell.
 */
namespace Bramelor.UI.Grid
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    /// <summary>
    /// Cell styled as checkbox.
    /// </summary>
    public class SelectColumnCell : DataGridViewCell
    {
        /// <summary>
        /// Shared by all instances and assigned once in the static constructor.
        /// </summary>
        private static Bitmap _selectColumnIdleUnChecked;
        private static Bitmap _selectColumnIdleChecked;
        private static Bitmap _selectColumnHoveredUnChecked;
        private static Bitmap _selectColumnHoveredChecked;

        static SelectColumnCell()
        {
            _selectColumnHoveredChecked = Properties.Resources.SelectColumnHoveredChecked;
            _selectColumnHoveredUnChecked = Properties.Resources.SelectColumnHoveredUnChecked;
            _selectColumnIdleChecked = Properties.Resources.SelectColumnIdleChecked;
            _selectColumnIdleUnChecked = Properties.Resources.SelectColumnIdleUnChecked;
        }
        /// <summary>
        /// <see cref="DataGridViewCell.EditType"/>
        /// </summary>
        public override Type EditType
        {
            // With no editing control type, the grid never opens an in-place editor for this cell.
            get { return null; }
        }

        /// <summary>
        /// <see cref="DataGridViewCell.FormattedValueType"/>
        /// </summary>
        public override Type FormattedValueType
        {
            get { return typeof (object); }
        }

        /// <summary>
        /// <see cref="DataGridViewCell.Paint(Graphics,Rectangle,Rectangle,int,DataGridViewElementStates,object,object,string,DataGridViewCellStyle,DataGridViewAdvancedBorderStyle,DataGridViewPaintParts)"/>
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The cast requires the owning column to derive from BramelorGridColumnBase; any other
            // column throws InvalidCastException here.
            var gridColumn = (BramelorGridColumnBase)OwningColumn;
            var grid = gridColumn.Owner.Owner;
            // Rows that AssertRow rejects are drawn idle and unchecked without touching
            // SourceController.
            if (!grid.AssertRow(rowIndex))
            {
                // Each image is drawn at its own size, 2 pixels in from the cell's left edge and
                // flush with its top; paintParts is not consulted, so no background or border is
                // painted here.
                graphics.DrawImageUnscaled(_selectColumnIdleUnChecked, cellBounds.X + 2, cellBounds.Y);
                return;
            }
            var gridRow = grid.SourceController[rowIndex];
            // Cursor.Position is in screen coordinates; converting it to grid client coordinates
            // makes it comparable with cellBounds, so hover is judged at paint time.
            var hover = cellBounds.Contains(DataGridView.PointToClient(Cursor.Position));
            
            if (gridRow.Selected)
            {
                if (hover) graphics.DrawImageUnscaled(_selectColumnHoveredChecked, cellBounds.X + 2, cellBounds.Y);
                else graphics.DrawImageUnscaled(_selectColumnIdleChecked, cellBounds.X + 2, cellBounds.Y);
            }
            else
            {
                if (hover) graphics.DrawImageUnscaled(_selectColumnHoveredUnChecked, cellBounds.X + 2,  cellBounds.Y);
                else  graphics.DrawImageUnscaled(_selectColumnIdleUnChecked, cellBounds.X + 2, cellBounds.Y);
            }
        }

        /// <summary>
        /// <see cref="DataGridViewCell.OnClick"/>
        /// </summary>
        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            var gridColumn = (BramelorGridColumnBase)OwningColumn;
            var grid = gridColumn.Owner.Owner;
            // Clicks on rows that AssertRow rejects change nothing.
            if (!grid.AssertRow(e.RowIndex)) return;
            var gridRow = grid.SourceController[e.RowIndex];
            // The toggle goes through SourceController rather than the cell value, so the next
            // Paint reads the new state from gridRow.Selected.
            if (gridRow.Selected)
            {
                grid.SourceController.UnSelectRow(e.RowIndex);
            }
            else
            {
                grid.SourceController.SelectRow(e.RowIndex);
            }
            base.OnClick(e);
        }
    }
}
