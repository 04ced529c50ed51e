/*
 * Base behaviour for grids edited one whole row at a time. CustomInitialize switches to full-row
 * selection, shows the edit column and makes every user column read-only, so cells are not edited
 * in place. F2 or Return, a click on the edit column, and a double-click on a valid row all funnel
 * into the abstract Edit(rowIndex), which subclasses implement. A focus rectangle surrounds the
 * controller's current row, and focus changes repaint that row so the rectangle appears and
 * disappears.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Redirects responsibility to a concrete custom-behavior object.
    /// </summary>
    internal abstract class RowEditStrategy : GridStrategyBase
    {
        protected RowEditStrategy()
        {
        }
        /// <summary>
        /// Base setup runs first; EditInForm is set false here, and RowEditStrategyInForm sets it
        /// back to true after calling this.
        /// </summary>
        protected override void CustomInitialize(BramelorGrid grid)
        {
            base.CustomInitialize(grid);

            //other standards
            grid.StandardTab = true;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.EditColumn.Visible = true;
            grid.EditColumn.EditInForm = false;

            //set custom columns read only
            for (int i = this.Grid.FirstUserColumnIndex; i < grid.Columns.Count; i++)
            {
                // Only columns from FirstUserColumnIndex onward become read-only; earlier columns
                // keep their setting.
                BramelorGridColumnBase col = grid.Columns[i];
                col.ReadOnly = true;
            }
        }

        #region Focus Cues

        /// <summary>
        /// Fix focus rectangle draw.
        /// </summary>
        internal override bool ShowFocusCues()
        {
            // Always true, so the drawing in OnRowPostPaint depends only on AssertFocusRectangle
            // and the current row.
            return true;
        }

        /// <summary>
        /// Fix focus rectangle draw.
        /// </summary>
        internal override void OnLostFocus(EventArgs e)
        {
            // Repainting the current row redraws or removes its focus rectangle; the CurrentCell
            // check skips this when there is no current cell.
            if (this.Grid.CurrentCell != null)
                this.Grid.InvalidateRow(this.Grid.SourceController.CurrentRowIndex);
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Fix focus rectangle draw.
        /// </summary>
        internal override void OnGotFocus(EventArgs e)
        {
            if (this.Grid.CurrentCell != null)
                this.Grid.InvalidateRow(this.Grid.SourceController.CurrentRowIndex);
            base.OnGotFocus(e);
        }

        /// <summary>
        /// Draw row focus rectangle.
        /// </summary>
        internal override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            // Leaves without calling base when cues are off, the grid rejects the rectangle, or
            // the row is not the controller's current row.
            if (!ShowFocusCues() || !this.Grid.AssertFocusRectangle())
                return;
            if (e.RowIndex != this.Grid.SourceController.CurrentRowIndex) 
                return;

            // base on grid paints outside
            //
            Rectangle rect = new Rectangle
                (
                0, 
                e.RowBounds.Top,  
                Grid.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) + 1,
                e.RowBounds.Height
                );

            // The rectangle starts at x 0 and spans all visible columns plus one pixel; for
            // columns 100, 80 and 60 wide, it is 241 pixels.
            e.DrawFocus(rect, false);
            base.OnRowPostPaint(e);
        }

        #endregion

        #region Keyboard and Mouse

        /// <summary>
        /// Override return key, - enables full keyboard support for editable controls.
        /// </summary>
        internal override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // KeyData includes modifiers, so Shift+Right or Ctrl+Return do not match these cases.
            switch (e.KeyData)
            {
                // Arrowing on whole row, - control arrowing on edit cells.
                case Keys.Right:
                case Keys.Left:
                    // Returns true immediately, skipping the base, so Left and Right do not move
                    // between cells of the selected row.
                    return true;

                case Keys.F2:
                case Keys.Return:
                    // Edits only a valid current row; the key then still reaches the base
                    // handling.
                    if (this.Grid.AssertRow(this.Grid.SourceController.CurrentRowIndex))
                        Edit(this.Grid.SourceController.CurrentRowIndex);
                    break;
            }
            return base.ProcessDataGridViewKey(e);
        }

        internal override bool OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Edit opens only for a click on the edit column; the base sees every click.
            if (this.Grid.AssertRow(e.RowIndex))
            {
                BramelorGridColumnBase sender = this.Grid.Columns[e.ColumnIndex];
                if (sender == this.Grid.EditColumn)
                {
                    Edit(e.RowIndex);

                }
            }

            return base.OnCellMouseClick(e);
        }

        internal override void OnCellMouseDoubleClick(DataGridViewCellMouseEventArgs e)
        {
            // Double-clicks outside valid rows, such as on headers, neither edit nor reach the
            // base.
            if (!this.Grid.AssertRow(e.RowIndex)) 
                return;

            Edit(e.RowIndex);
            base.OnCellMouseDoubleClick(e);
        }
 
        #endregion

        /// <summary>
        /// Perform actual edit show/hide.
        /// </summary>
        protected abstract void Edit(int RowIndex);

    }
}
