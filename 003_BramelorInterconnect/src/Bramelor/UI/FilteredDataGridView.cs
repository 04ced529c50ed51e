/*
 * A DataGridView that draws filter icons in its column headers, tracks mouse hover over each
 * header, and opens a filter pop-up when an icon is clicked. Mouse events go through
 * RefrechMouseStatus, which records a per-column state in _mouseHeaderStateList and invalidates
 * that header. OnCellPainting reads that state together with _currentFilter to choose an icon. A
 * timer keeps _currentFilter in step with the bound source's filter and swaps a plain Timeframes
 * text column for a DataGridViewTimeFramesColumn. The last pop-up anchor and target column are
 * exposed through PoUpPoint and FilterTargetColumn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace Bramelor.UI
{
    using Bramelor.Interconnect.Properties;

    public class FilteredDataGridView : DataGridView , IFilterNotify
    {
        /// <summary>
        /// The timer polls the data source's filter and swaps in the Timeframes column. It stops
        /// once _filterPopUp is false, and goes when the grid is disposed.
        /// </summary>
        private Timer _timer = new Timer();
        /// <summary>
        /// The last filter string read from the data source; a column counts as filtered when this
        /// contains its DataPropertyName in square brackets.
        /// </summary>
        private string _currentFilter = string.Empty;
        /// <summary>
        /// When false, OnCellPainting leaves headers to the base painting, and the next tick stops
        /// the timer.
        /// </summary>
        private bool _filterPopUp = true;
        /// <summary>
        /// Hover state keyed by column Index; an entry is added on the first mouse event over that
        /// header and is not removed afterwards.
        /// </summary>
        private Dictionary<Int32, MouseHeaderState> _mouseHeaderStateList = new Dictionary<Int32, MouseHeaderState>();
        /// <summary>
        /// One list instance that FilterColumnList clears and refills on every read.
        /// </summary>
        private List<DataGridViewColumn> _columnList= new List<DataGridViewColumn>();
        /// <summary>
        /// Set by an icon click or by a selection change, whichever happened last.
        /// </summary>
        private DataGridViewColumn _filterTargetColumn = null;
        private Point _poUpPoint = Point.Empty;

        #region Event for DataGridViewFilterColumn

        public event EventHandler<EventArgs> ShowFilterDialog;

        /// <summary>
        /// Declared protected internal so that other code in the same assembly can raise the event;
        /// the null check skips raising it when nobody is subscribed.
        /// </summary>
        protected internal void OnShowFilterDialog()
        {
            if (ShowFilterDialog != null)
               ShowFilterDialog(this, EventArgs.Empty);
        }

        public event EventHandler<CallFilterEventArgs> AddFilterItem;

        protected internal void OnAddFilterItem(CallFilterEventArgs args)
        {
            if (AddFilterItem != null)
                AddFilterItem(this, args);
        }

        #endregion Event for DataGridViewFilterColumn

        /// <summary>
        /// The timer starts at construction, before any data source is bound, so early ticks find
        /// no filter and leave _currentFilter empty.
        /// </summary>
        public FilteredDataGridView()
        {
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _timer.Dispose();
            base.Dispose(disposing);
        }

        protected override void  OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // Only header cells of real columns are handled; RowIndex -1 picks the header row, and
            // ColumnIndex -1 is the top-left corner cell, which is skipped.
            if ((e.RowIndex == -1) && (e.ColumnIndex > -1) && _filterPopUp)
            {
                DataGridViewColumn column = Columns[e.ColumnIndex];
                Image icon;

                // Substring test: a filter "[Price] > 5" marks the column whose DataPropertyName
                // is "Price" and gives it the filled icon.
                if (!string.IsNullOrEmpty(_currentFilter) && !string.IsNullOrEmpty(column.DataPropertyName) && _currentFilter.Contains("[" + column.DataPropertyName + "]"))
                {
                    icon = null;
                    if (_mouseHeaderStateList.ContainsKey(e.ColumnIndex) && _mouseHeaderStateList[e.ColumnIndex]==MouseHeaderState.OverPicture)
                        icon = Resources.filterFullOver;
                    else
                        icon = Resources.filterFull;

                    // The cell's background and text are painted first, then the icon is drawn
                    // over them, and Handled stops the default painting from covering it.
                    e.Paint(e.ClipBounds, e.PaintParts);
                    // The icon sits 15 px inside the right edge and 3 px from the top; with a cell
                    // at X 100, width 120 and a 16 px icon, it is drawn at x 189.
                    e.Graphics.DrawImage(
                        icon,
                        e.CellBounds.X + e.CellBounds.Width - icon.Width - 15,
                        e.CellBounds.Y + 3,
                        icon.Width,
                        icon.Height);
                    e.Handled = true;
                }
                // Unfiltered columns show an icon only while hovered: GetFilterImage returns null
                // for None, so nothing is drawn once the mouse has left.
                if (!e.Handled && _mouseHeaderStateList.ContainsKey(e.ColumnIndex))
                {
                    icon = GetFilterImage(_mouseHeaderStateList[e.ColumnIndex], false);
                    if (icon != null)
                    {
                        e.Paint(e.ClipBounds, e.PaintParts);
                        e.Graphics.DrawImage(
                            icon,
                            e.CellBounds.X + e.CellBounds.Width - icon.Width - 15,
                            e.CellBounds.Y + 3,
                            icon.Width,
                            icon.Height);
                        e.Handled = true;
                    }
                }
            }

            // The base method still runs, so CellPainting subscribers are raised, and they see
            // Handled as already set.
            base.OnCellPainting(e);
        }

        private enum MouseHeaderState {None,OverHeader,OverPicture}

        /// <summary>
        /// Maps the hover state and filtered flag to an icon; for an unfiltered column with no
        /// hover it returns null, meaning no icon.
        /// </summary>
        private Image GetFilterImage(MouseHeaderState status,bool filteredColumn)
        {
            if (status == MouseHeaderState.None)
            {
                if (filteredColumn)
                    return Resources.filterFull;
                else
                    return null;
            }
            else if (status == MouseHeaderState.OverHeader)
            {
                if (filteredColumn)
                    return Resources.filterFull;
                else
                    return Resources.filterEmpty;
            }
            else if (status == MouseHeaderState.OverPicture)
            {
                if (filteredColumn)
                    return Resources.filterFullOver;
                else
                    return Resources.filterEmptyOver;
            }

            return null;
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Only a click on the icon opens the pop-up; clicks elsewhere on the header go to the
            // base handler, so its default header-click behaviour still applies.
            if ((e.RowIndex == -1) && (e.ColumnIndex != -1) && _mouseHeaderStateList.ContainsKey(e.ColumnIndex) && _mouseHeaderStateList[e.ColumnIndex]==MouseHeaderState.OverPicture)
            {
                Int32 left = RowHeadersWidth;

                for (Int32 i = 0; i < Columns.Count; i++)
                    if ((Columns[i].Visible) && Columns[i].DisplayIndex < Columns[e.ColumnIndex].DisplayIndex)
                        left += Columns[i].Width;

                Rectangle cellHeader = GetCellDisplayRectangle(e.ColumnIndex, -1, true);

                // The pop-up is anchored at the header's bottom-left corner in grid client
                // coordinates, so a header at (150, 0) with height 23 anchors it at (150, 23).
                Point p = new Point( cellHeader.X, cellHeader.Y + cellHeader.Height);
                _filterTargetColumn = Columns[e.ColumnIndex];
                _poUpPoint = p;

                PopUpManager<DataGridViewFilterHeaderPopUp> pop = PopUpManager<DataGridViewFilterHeaderPopUp>.GetInstance(this, true, p);

                // The pop-up is widened to the column width when the column is wider, and it is
                // never narrowed.
                if (Columns[e.ColumnIndex].Width > pop.ChildControl.Width)
                    pop.ChildControl.Width = Columns[e.ColumnIndex].Width;

                pop.ChildControl.PopUpManager = pop;

                // The cast yields null when the data source is not an IBindingList.
                pop.ChildControl.InitializeValueList(DataSource as IBindingList, Columns[e.ColumnIndex].DataPropertyName);
            }
            else
                base.OnColumnHeaderMouseClick(e);
        }

        protected override void OnCellMouseMove(DataGridViewCellMouseEventArgs e)
        {
            if ((e.ColumnIndex > -1) && (e.RowIndex == -1) )
            {
                Size sizeHeader = Columns[e.ColumnIndex].HeaderCell.Size;

                Boolean overScreen = false;

                // Hit test in header-cell coordinates, using the empty icon's size: with a header
                // 120 wide and a 16 px icon, X must fall between 89 and 105 and Y between 5 and
                // 21.
                if ((e.X > sizeHeader.Width - Resources.filterEmpty.Width - 15) 
                    && (e.X < sizeHeader.Width - 15) && (e.Y > 5) 
                    && (e.Y < 5 + Resources.filterEmpty.Height))
                    overScreen = true;                

                if (overScreen)
                    RefrechMouseStatus(e.ColumnIndex, MouseHeaderState.OverPicture);
                else
                    RefrechMouseStatus(e.ColumnIndex, MouseHeaderState.OverHeader);
            }
            base.OnCellMouseMove(e);
        }

        /// <summary>
        /// Leaving a header resets it to None, which removes the hover icon from an unfiltered
        /// column.
        /// </summary>
        protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex > -1) && (e.RowIndex == -1))
                RefrechMouseStatus(e.ColumnIndex, MouseHeaderState.None);

            base.OnCellMouseLeave(e);
        }

        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex > -1) && (e.RowIndex == -1))
                RefrechMouseStatus(e.ColumnIndex, MouseHeaderState.OverHeader);

            base.OnCellMouseEnter(e);
        }

        /// <summary>
        /// The header is invalidated only when the state actually changes, so repeated mouse moves
        /// over the same area cause no repaint.
        /// </summary>
        private void RefrechMouseStatus(Int32 columnIndex, MouseHeaderState status)
        {

            if (!_mouseHeaderStateList.ContainsKey(columnIndex))
            {
                _mouseHeaderStateList.Add(columnIndex, status);
                InvalidateCell(columnIndex, -1);
            }
            else
                if (_mouseHeaderStateList[columnIndex] != status)
            {
                _mouseHeaderStateList[columnIndex] = status;
                InvalidateCell(columnIndex, -1);
            }                
        }

        /// <summary>
        /// Null when the grid is not bound directly to a BindingSource.
        /// </summary>
        public BindingSource BindingSource
        {
            get
            {
                return DataSource as BindingSource;
            }
        }


        /// <summary>
        /// Only two bindings yield a filter: a BindingSource over a DataSet with a DataMember gives
        /// its Filter, and a BindingSource over a DataView gives the view's RowFilter. Any other
        /// binding, including a DataView bound directly, gives an empty string.
        /// </summary>
        private void VerifyFilterString()
        {
            String newFilter = String.Empty;

            DataView dataView = DataSource as DataView;
            if (dataView == null)
            {
                BindingSource bindingSource = DataSource as BindingSource;
                if ((bindingSource != null) && (bindingSource.DataSource is DataSet) && !String.IsNullOrEmpty(bindingSource.DataMember))
                {
                    newFilter = bindingSource.Filter;
                }
                else
                    if ((bindingSource != null) && (bindingSource.DataSource as DataView)!=null)
                        newFilter = (bindingSource.DataSource as DataView).RowFilter;
            }

            // All headers are repainted only when the filter text changes, so icons follow filters
            // that are set outside the grid.
            if (_currentFilter != newFilter)
            {
                _currentFilter = newFilter;

                foreach (DataGridViewColumn column in Columns)
                    InvalidateCell(column.HeaderCell);
            }
        }

        /// <summary>
        /// Returns the same list each time, refilled with every column including hidden ones, so a
        /// reference kept from an earlier read changes as well.
        /// </summary>
        public List<DataGridViewColumn> FilterColumnList
        {
            get
            {
                _columnList.Clear();
                foreach (DataGridViewColumn column in Columns)
                    _columnList.Add(column);

                return _columnList;
            }
        }

        public DataGridViewColumn FilterTargetColumn
        {
            get
            {
                return _filterTargetColumn;
            }
        }

        void _timer_Tick(object sender, EventArgs e)
        {
            if (!_filterPopUp)
            {
                _timer.Stop();
                return;
            }

            VerifyFilterString();

            foreach (DataGridViewColumn column in Columns)
            {
                // The exact type comparison skips subclasses of DataGridViewTextBoxColumn, so only
                // a plain string column bound to "Timeframes" is replaced.
                if (
                    (column.GetType() == typeof(DataGridViewTextBoxColumn))
                    && (column.GetType() != typeof(DataGridViewTimeFramesColumn))
                    && (column.ValueType == typeof(string))
                    && (column.DataPropertyName == "Timeframes")
                    )
                {
                    Int32 colIndex =column.Index;
                    Int32 colDIndex = column.DisplayIndex;
                    DataGridViewTimeFramesColumn newColumn = new DataGridViewTimeFramesColumn();

                    // Inserting at the old index pushes the old column one place right. The
                    // display index, binding, sizing, header and sort mode are copied before the
                    // old column is removed.
                    Columns.Insert(colIndex, newColumn);

                    newColumn.DisplayIndex = colDIndex;
                    newColumn.DataPropertyName = column.DataPropertyName;
                    newColumn.AutoSizeMode = column.AutoSizeMode;
                    newColumn.HeaderCell = (DataGridViewColumnHeaderCell)column.HeaderCell.Clone();
                    newColumn.HeaderText = column.HeaderText;
                    newColumn.SortMode = column.SortMode;
                    Columns.Remove(column);

                    newColumn.Name = column.Name;
                    // Columns was changed inside the foreach, so the loop must end here; at most
                    // one column is replaced per tick.
                    break;
                }
            } 
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);

            // The filter target follows the column of the first selected cell, so a target is set
            // even without an icon click.
            if ((SelectedCells.Count > 0) && (SelectedCells[0].ColumnIndex > -1))
                _filterTargetColumn = Columns[SelectedCells[0].ColumnIndex];
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
        }

        /// <summary>
        /// The anchor of the last pop-up; it stays Point.Empty until the first icon click.
        /// </summary>
        public Point PoUpPoint
        {
            get
            {
                return _poUpPoint;
            }
        }
    }
}
