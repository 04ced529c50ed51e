/*
 * Base class for the grid's editing modes. A GridMode is mapped to a strategy type that is built
 * by reflection. InitializeStrategy binds the strategy to a grid, records which user columns are
 * read-only, syncs the source controller's current row and runs the subclass hook. The grid then
 * forwards focus, key, paint, column and mouse events to the virtual handlers, and Restore puts
 * the recorded read-only flags back.
 */
using System;
using System.Collections.Generic;
using Bramelor.UI;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;

namespace Bramelor.UI.Grid
{
    // when implementing a  new strategy just derive from this class and register it 
    // on the strategies dictionary in the static constructor below 
    internal abstract class GridStrategyBase
    {
        static GridStrategyBase()
        {
            // The four modes are registered once for the lifetime of the application domain.
            _strategies = new Hashtable(10);
            _strategies.Add(GridMode.ReadOnly, typeof(ReadOnlyStrategy));
            _strategies.Add(GridMode.CellEdit, typeof(CellEditStrategy));
            _strategies.Add(GridMode.FullRowEdit, typeof(RowEditStrategyFullRow));
            _strategies.Add(GridMode.FullRowEditInForm, typeof(RowEditStrategyInForm));
        }
        /// <summary>
        /// Each call builds a new instance through the type's public parameterless constructor. A
        /// mode missing from the table, or a type without such a constructor, ends in a
        /// NullReferenceException.
        /// </summary>
        internal static GridStrategyBase GetStrategy(GridMode mode)
        {
            Type type = (Type)_strategies[mode];
            ConstructorInfo ci = type.GetConstructor(Type.EmptyTypes);
            return (GridStrategyBase)ci.Invoke(null);
        }

        private static Hashtable _strategies = null;
        private bool _inInitialize = false;
        private BramelorGrid _grid = null;
        private List<BramelorGridColumnBase> _readOnlyColumns = null;

        internal BramelorGrid Grid { get { return _grid; } }

        internal void InitializeStrategy(BramelorGrid grid)
        {
            // The flag also mutes NotifyColumnChanged, so read-only changes a subclass makes in
            // CustomInitialize are not added to the recorded baseline.
            if (_inInitialize)
                throw new System.InvalidOperationException("InitializeStrategy called before previous operation finished");
            _inInitialize = true;

            _grid = grid;
            // The baseline is captured before CustomInitialize, so it reflects the grid as it was
            // before this strategy changed anything.
            ManageReadOnly();
            ManageCurrentRow();
            CustomInitialize(grid);

            _inInitialize = false;

        }

        /// <summary>
        /// Records which user columns are read-only before the strategy changes them, and Restore
        /// returns to this set. Every column from FirstUserColumnIndex onwards must be a
        /// BramelorGridColumnBase, or the cast yields null.
        /// </summary>
        private void ManageReadOnly()
        {
            _readOnlyColumns = new List<BramelorGridColumnBase>();
            for (int i = Grid.FirstUserColumnIndex; i < Grid.Columns.Count; i++)
            {
                BramelorGridColumnBase tgcb = Grid.Columns[i];
                if (tgcb.ReadOnly)
                    _readOnlyColumns.Add(tgcb);
            }
        }
        protected virtual void CustomInitialize(BramelorGrid grid)
        { }

        internal virtual void OnCurrentCellChanged(EventArgs e)
        {
            ManageCurrentRow();
        }

        private void ManageCurrentRow()
        {
            // Without a source controller there is no row index to sync.
            if (Grid.SourceController == null)
                return;
            // A missing current row or one rejected by AssertRow maps to -1; a valid current row
            // at index 3 maps to 3.
            if (Grid.GetCurrentRow() == null ||
                !Grid.AssertRow(Grid.GetCurrentRow().Index))
                Grid.SourceController.CurrentRowIndex = -1;
            else
                Grid.SourceController.CurrentRowIndex = Grid.GetCurrentRow().Index;
       }

        internal virtual void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            if (Grid.AssertRow(e.RowIndex))
            {
                RowContext rd = Grid.SourceController[e.RowIndex];
                rd.MouseEnter();
            }
        }

        internal virtual bool OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Returns the expand controller's result only for a click on the expand column whose
            // cell implements IExpandableCell; every other click returns false.
            bool retVal = false;
            if (Grid.AssertRow(e.RowIndex))
            {
                BramelorGridColumnBase gc = Grid.Columns[e.ColumnIndex];
                if (gc == Grid.Columns.ExpandColumn)
                {
                    DataGridViewCell cell = Grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    IExpandableCell ec = cell as IExpandableCell;
                    if (ec != null)
                    {
                        retVal = ec.Controller.MouseClick(Grid.SourceController, e, cell.ContentBounds);
                    }
                }

            }
            return retVal;
        }

        internal virtual void OnCellMouseLeave(DataGridViewCellEventArgs e)
        {
            if (Grid.AssertRow(e.RowIndex))
            {
                BramelorGridColumnBase gc = Grid.Columns[e.ColumnIndex];
                if (gc == Grid.Columns.ExpandColumn)
                {
                    DataGridViewCell cell = Grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    IExpandableCell ec = cell as IExpandableCell;
                    if (ec != null)
                    {
                        ec.Controller.MouseLeave(Grid.SourceController, e.RowIndex);
                    }
                }
                // The row's MouseLeave runs for any column, after the expand cell has had its own
                // leave call.
                RowContext rd = Grid.SourceController[e.RowIndex];
                rd.MouseLeave();
            }
        }

        internal void OnCellMouseMove(DataGridViewCellMouseEventArgs e)
        {
            if (Grid.AssertRow(e.RowIndex))
            {
                BramelorGridColumnBase gc = Grid.Columns[e.ColumnIndex];
                if (gc == Grid.Columns.ExpandColumn)
                {
                    DataGridViewCell cell = Grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    IExpandableCell ec = cell as IExpandableCell;
                    if (ec != null)
                    {
                        ec.Controller.MouseMove(Grid.SourceController, e, cell.ContentBounds);
                        // The cell is invalidated so it repaints after the controller has
                        // processed the move.
                        Grid.InvalidateCell(cell);
                    }
                }
            }
        }
        internal virtual void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
        }


        internal virtual void OnGotFocus(EventArgs e)
        {
        }
        internal virtual void OnLostFocus(EventArgs e)
        {
        }

        internal virtual void Restore()
        {
            // This makes the columns match the baseline. For example, if column A was read-only
            // and B was not, and the strategy swapped them, A becomes read-only again and B
            // editable.
            for (int i = Grid.FirstUserColumnIndex; i < Grid.Columns.Count; i++)
            {
                BramelorGridColumnBase gc = Grid.Columns[i];
                if (!gc.ReadOnly && _readOnlyColumns.Contains(gc))
                    gc.ReadOnly = true;
                if (gc.ReadOnly && !_readOnlyColumns.Contains(gc))
                    gc.ReadOnly = false;
            }
        }

        /// <summary>
        /// This returns the list itself rather than a copy, so a subclass that edits it changes
        /// what Restore applies.
        /// </summary>
        protected List<BramelorGridColumnBase> ReadOnlyColumns { get { return this._readOnlyColumns; } }

        internal abstract bool ShowFocusCues();

        internal virtual bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // By default no key is handled.
            return false;
        }


        internal void NotifyColumnChanged(DataGridViewColumnStateChangedEventArgs e)
        {
            if (_inInitialize)
                return;

            // Outside initialisation, read-only changes update the baseline, and the Contains
            // checks keep the list free of duplicates.
            if (e.StateChanged == DataGridViewElementStates.ReadOnly)
            {
                if (e.Column.ReadOnly)
                {
                    if (!_readOnlyColumns.Contains(e.Column as BramelorGridColumnBase))
                        _readOnlyColumns.Add(e.Column as BramelorGridColumnBase);
                }
                else
                {
                    if (_readOnlyColumns.Contains(e.Column as BramelorGridColumnBase))
                        _readOnlyColumns.Remove(e.Column as BramelorGridColumnBase);
                }
            }
        }

        internal virtual void OnCellMouseDoubleClick(DataGridViewCellMouseEventArgs e)
        {
        }
    }
}
