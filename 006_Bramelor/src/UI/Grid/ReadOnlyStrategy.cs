using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Defines the grid behavior as ReadOnly. No data entry or selection is allowed.
    /// Only grid navigation within the displayed records is available.
    /// </summary>
    internal class ReadOnlyStrategy: GridStrategyBase
    {
        #region GridStrategyBase overrides

        protected override void CustomInitialize( BramelorGrid grid )
        {
            base.CustomInitialize(grid);
            // Read-only grids should be FullRowSelect and always has Standard tabbing. 
            grid.StandardTab = true;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // The editing column is not relevant
            grid.EditColumn.Visible = false;

            // Columns below FirstUserColumnIndex are left as they are; the index comes from Grid,
            // but the columns come from the grid argument.
            for ( int index = Grid.FirstUserColumnIndex; index < grid.Columns.Count; index++ )
            {
                BramelorGridColumnBase column = grid.Columns[ index ]; 
                // Set all columns to readonly.
                column.ReadOnly = true;
            }

            grid.SetDataGridViewReadOnly( true );
        }

        /// <summary>
        /// Restores grid editablility after completion of read-only operation.
        /// </summary>
        internal override void Restore()
        {// The opposite of the initializer
            // Undone before base.Restore, in the reverse order of CustomInitialize.
            Grid.SetDataGridViewReadOnly( false );
            base.Restore();
        }

        internal override bool ShowFocusCues()
        {
            return false;
        }

        internal override bool ProcessDataGridViewKey( KeyEventArgs e )
        {
            if ( e.KeyData == Keys.Right || e.KeyData == Keys.Left )
            {// BramelorGrid does not allow sideways navigation when grid is read-only.
                // Returning true marks the key as handled, so Left and Right are ignored.
                return true;
            }
            return base.ProcessDataGridViewKey( e );
        }

        #endregion GridStrategyBase overrides
    }
}
