using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Strategy of the inner grid that RowEditStrategyFullRow lays over a row: its cells are
    /// edited in place, Return applies the row and Escape drops it through the edit panel.
    /// </summary>
    internal class EditCellFullRowStrategy : CellEditStrategy
    {
        /// <summary>
        /// The edit column stays, so the cells line up with the row they cover.
        /// </summary>
        protected override void CustomInitialize(BramelorGrid grid)
        {
            base.CustomInitialize(grid);
            grid.EditColumn.Visible = true;
        }

        internal override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            EditPanel panel = Grid.Parent as EditPanel;
            if (panel != null)
            {
                switch (e.KeyData)
                {
                    case Keys.Return:
                        Grid.Grid.EndEdit();
                        panel.btnApply.PerformClick();
                        return true;
                    case Keys.Escape:
                        Grid.Grid.CancelEdit();
                        panel.btnCancel.PerformClick();
                        return true;
                }
            }
            return base.ProcessDataGridViewKey(e);
        }
    }
}
