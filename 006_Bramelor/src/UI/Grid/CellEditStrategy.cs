using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Defines the grid behavior as cell editing: each cell that is not read-only is edited in
    /// place, and the grid moves from cell to cell.
    /// </summary>
    internal class CellEditStrategy : GridStrategyBase
    {
        protected override void CustomInitialize(BramelorGrid grid)
        {
            base.CustomInitialize(grid);
            // Tab moves between cells; the edit column is not used, cells are edited in place.
            grid.StandardTab = false;
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.EditColumn.Visible = false;
            grid.SetDataGridViewReadOnly(false);
        }

        internal override bool ShowFocusCues()
        {
            return true;
        }
    }
}
