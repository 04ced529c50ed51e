using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bramelor.UI.Editors;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// The DataGridView inside a BramelorGrid. It runs in virtual mode: its rows are the rows of
    /// the owner's ControllerBase, read and written through the controller, and coloured by their
    /// row state, importance and total flag. Mouse, key and focus events go to the current
    /// GridStrategyBase. It also opens the header's filter pop-up and the quick search editor.
    /// </summary>
    [ToolboxItem(false)]
    internal class BramelorGridView : DataGridView, IFilterNotify
    {
        private readonly BramelorGrid _owner;
        private readonly BramelorGridEditColumn _editColumn;
        private readonly BramelorGridSelectColumn _selectColumn;
        private readonly SelectColumnUpdateListener _selectColumnUpdateListener;
        private readonly FilterController _filterController;
        private ControllerBase _controller;
        private GridStrategyBase _strategy;
        private GridMode _gridMode = GridMode.ReadOnly;
        private int _frozenColumnsCount;
        private bool _frozenTotals;
        private bool _showHorizontalFrames = true;
        private bool _showVerticalFrames = true;
        private HitTestInfo _mouseHit = HitTestInfo.Nowhere;
        private bool _syncingCurrentCell;

        private BindingSource _bindingSource;
        private ToolStripDropDown _filterPopUp;
        private DataGridViewColumn _filterTargetColumn;
        private Point _poUpPoint = Point.Empty;

        public BramelorGridView(BramelorGrid owner)
        {
            _owner = owner;
            _editColumn = new BramelorGridEditColumn();
            _selectColumn = new BramelorGridSelectColumn();
            _selectColumnUpdateListener = new BramelorSelectColumnUpdateListener { controller = this };
            _filterController = new FilterController(this);
            _filterController.NeedFilter += FilterController_NeedFilter;

            VirtualMode = true;
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            MultiSelect = false;
            RowHeadersVisible = false;
            BorderStyle = BorderStyle.None;
            CellBorderStyle = DataGridViewCellBorderStyle.None;
            ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            EnableHeadersVisualStyles = false;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ColumnHeadersHeight = GridViewStyle.HeaderHeight;
            RowTemplate.Height = GridViewStyle.RowHeight;
            BackgroundColor = GridViewStyle.BackColor;
            GridColor = GridViewStyle.FrameColor;
            DefaultCellStyle.Font = GridViewStyle.GridFont;
            DefaultCellStyle.ForeColor = GridViewStyle.ForeColorNormal;
            DefaultCellStyle.BackColor = GridViewStyle.BackColor;
            DoubleBuffered = true;
        }

        #region Properties

        internal BramelorGrid Owner
        {
            get { return _owner; }
        }

        internal BramelorGridEditColumn EditColumn
        {
            get { return _editColumn; }
        }

        internal BramelorGridSelectColumn SelectColumn
        {
            get { return _selectColumn; }
        }

        /// <summary>
        /// Setting a controller rebuilds the rows from it; later the rows follow its events.
        /// </summary>
        internal ControllerBase Controller
        {
            get { return _controller; }
            set
            {
                if (_controller == value)
                    return;
                if (_controller != null)
                {
                    _controller.DataSourceChanged -= Controller_DataSourceChanged;
                    _controller.RowCollectionChanged -= Controller_RowCollectionChanged;
                    _controller.SelectedRowsChanged -= Controller_SelectedRowsChanged;
                    _controller.Sorted -= Controller_Sorted;
                    _controller.CurrentRowChanged -= Controller_CurrentRowChanged;
                }
                _controller = value;
                if (_controller != null)
                {
                    _controller.DataSourceChanged += Controller_DataSourceChanged;
                    _controller.RowCollectionChanged += Controller_RowCollectionChanged;
                    _controller.SelectedRowsChanged += Controller_SelectedRowsChanged;
                    _controller.Sorted += Controller_Sorted;
                    _controller.CurrentRowChanged += Controller_CurrentRowChanged;
                }
                RebuildRows();
            }
        }

        /// <summary>
        /// A new strategy is initialized on the owner at once; the owner restores the old one.
        /// </summary>
        internal GridStrategyBase Strategy
        {
            get { return _strategy; }
            set
            {
                _strategy = value;
                if (_strategy != null)
                    _strategy.InitializeStrategy(_owner);
            }
        }

        internal GridMode GridMode
        {
            get { return _gridMode; }
            set { _gridMode = value; }
        }

        /// <summary>
        /// Index of the first column after the built-in edit and select columns.
        /// </summary>
        internal int FirstUserColumnIndex
        {
            get { return (Columns.Contains(_editColumn) ? 1 : 0) + (Columns.Contains(_selectColumn) ? 1 : 0); }
        }

        internal int FrozenColumnsCount
        {
            get { return _frozenColumnsCount; }
            set { _frozenColumnsCount = value; }
        }

        internal bool FrozenTotals
        {
            get { return _frozenTotals; }
            set { _frozenTotals = value; }
        }

        internal bool ShowHorizontalFrames
        {
            get { return _showHorizontalFrames; }
            set { _showHorizontalFrames = value; }
        }

        internal bool ShowVerticalFrames
        {
            get { return _showVerticalFrames; }
            set { _showVerticalFrames = value; }
        }

        /// <summary>
        /// Where the last mouse button went down.
        /// </summary>
        internal HitTestInfo MouseHit
        {
            get { return _mouseHit; }
        }

        #endregion

        #region Rows

        internal bool AssertRow(int rowIndex)
        {
            return _controller != null && rowIndex >= 0 && rowIndex < _controller.Count && rowIndex < RowCount;
        }

        /// <summary>
        /// Rebuilds the controller's rows, sorts them again by the sort in force and shows them.
        /// </summary>
        private void RebuildRows()
        {
            if (_controller == null)
            {
                RowCount = 0;
                return;
            }
            if (IsCurrentCellInEditMode)
                CancelEdit();
            _controller.Build(_controller.TotalProperty);
            // A current row past the new rows is dropped before the sort looks for it.
            if (_controller.CurrentRowIndex >= _controller.Count)
                _controller.CurrentRowIndex = -1;
            _controller.Sort();
            ShowRows();
        }

        private void ShowRows()
        {
            RowCount = _controller.Count;
            ManageTotals(_frozenTotals);
            int current = _controller.CurrentRowIndex;
            if (current >= 0 && current < _controller.Count)
                _controller[current].SetCurrent();
            SyncCurrentCell();
            UpdateSelectAll();
            Invalidate();
        }

        /// <summary>
        /// Freezes the total rows, which the controller keeps at the top, or lets them scroll.
        /// </summary>
        internal void ManageTotals(bool frozen)
        {
            if (_controller == null)
                return;
            for (int i = 0; i < _controller.TotalRows.Count && i < RowCount; i++)
                Rows[i].Frozen = frozen;
        }

        /// <summary>
        /// Freezes the first newCount user columns in display order; the edit and select columns
        /// stay frozen.
        /// </summary>
        internal void ManageFrozenColumns(int oldCount, int newCount)
        {
            List<BramelorGridColumnBase> columns = _owner.Columns.Skip(FirstUserColumnIndex).OrderBy(x => x.DisplayIndex).ToList();
            for (int i = columns.Count - 1; i >= 0; i--)
                columns[i].FrozenState = i < newCount;
            Invalidate();
        }

        /// <summary>
        /// Moves the grid's current cell to the controller's current row.
        /// </summary>
        private void SyncCurrentCell()
        {
            int index = _controller.CurrentRowIndex;
            if (_syncingCurrentCell || index < 0 || index >= RowCount)
                return;
            if (CurrentCell != null && CurrentCell.RowIndex == index)
                return;
            DataGridViewColumn column = CurrentCell != null ? Columns[CurrentCell.ColumnIndex]
                : Columns.Cast<DataGridViewColumn>().Where(x => x.Visible).OrderBy(x => x.DisplayIndex).FirstOrDefault();
            if (column == null)
                return;
            _syncingCurrentCell = true;
            try
            {
                CurrentCell = this[column.Index, index];
            }
            finally
            {
                _syncingCurrentCell = false;
            }
        }

        /// <summary>
        /// The select-all box of the header is ticked while every row is selected.
        /// </summary>
        private void UpdateSelectAll()
        {
            ((SelectColumnHeader)_selectColumn.HeaderCell).SelectAll = _controller != null && _controller.Count > 0
                && _controller.SelectedRows.Count == _controller.Count;
        }

        private void Controller_DataSourceChanged(object sender, EventArgs e)
        {
            RebuildRows();
        }

        /// <summary>
        /// A changed value only repaints; rows added, removed or moved are shown again.
        /// </summary>
        private void Controller_RowCollectionChanged(object sender, CollectionChangedEventArgs e)
        {
            if (e.Actions.All(x => x == ChangedActions.ItemChanged))
                Invalidate();
            else
                ShowRows();
        }

        private void Controller_SelectedRowsChanged(object sender, SelectedRowsChangedEventArgs e)
        {
            UpdateSelectAll();
            Invalidate();
        }

        private void Controller_Sorted(object sender, EventArgs e)
        {
            SyncCurrentCell();
            Invalidate();
        }

        private void Controller_CurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            SyncCurrentCell();
            if (AssertRow(e.OldRowIndex))
                InvalidateRow(e.OldRowIndex);
            if (AssertRow(e.NewRowIndex))
                InvalidateRow(e.NewRowIndex);
            // The grid's handlers read the current cell's row from the controller: a current row
            // it no longer holds (-1 once its rows are cleared) is not handed on to them.
            if (AssertRow(e.NewRowIndex))
                _selectColumnUpdateListener.OnCurrentRowChanged(e);
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            if (AssertRow(e.RowIndex))
                e.Value = _controller.GetValue(_controller[e.RowIndex], Columns[e.ColumnIndex].DataPropertyName);
            base.OnCellValueNeeded(e);
        }

        /// <summary>
        /// An edited value goes straight to the controller's row.
        /// </summary>
        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            if (AssertRow(e.RowIndex))
                _controller.SetValue(_controller[e.RowIndex], Columns[e.ColumnIndex].DataPropertyName, e.Value);
            base.OnCellValuePushed(e);
        }

        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            BramelorGridColumnBase column = Columns[e.ColumnIndex] as BramelorGridColumnBase;
            if (column != null)
                column.OnCellValidating(EditingControl, e);
            base.OnCellValidating(e);
        }

        protected override void OnCellToolTipTextNeeded(DataGridViewCellToolTipTextNeededEventArgs e)
        {
            BramelorGridColumnBase column = e.ColumnIndex >= 0 ? Columns[e.ColumnIndex] as BramelorGridColumnBase : null;
            if (column != null && AssertRow(e.RowIndex))
                e.ToolTipText = column.GetToolTipText(this[e.ColumnIndex, e.RowIndex].Value, e.RowIndex);
            base.OnCellToolTipTextNeeded(e);
        }

        #endregion

        #region Painting

        /// <summary>
        /// Row colours come from the row state; totals are bold, importance sets the text colour.
        /// </summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (AssertRow(e.RowIndex))
            {
                RowContext row = _controller[e.RowIndex];
                Color back = row.BackColor;
                Color fore = GridViewStyle.ForeColorNormal;
                Font font = GridViewStyle.GridFont;
                if (_controller.TotalRows.Contains(row))
                {
                    fore = GridViewStyle.ForeColorTotal;
                    font = GridViewStyle.GridTotalFont;
                }
                else
                {
                    switch (_controller.GetRowImportance(row, _controller.ImportanceProperty))
                    {
                        case Importance.Important:
                            fore = GridViewStyle.ForeColorImportant;
                            font = GridViewStyle.GridImportantFont;
                            break;
                        case Importance.UnImportant:
                            fore = GridViewStyle.ForeColorUnimportant;
                            font = GridViewStyle.GridUnimportantFont;
                            break;
                        case Importance.Significant:
                            if (back == GridViewStyle.BackColor)
                                back = GridViewStyle.BackColorSignificant;
                            break;
                    }
                }
                e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = back;
                e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = fore;
                e.CellStyle.Font = font;
            }
            base.OnCellFormatting(e);
        }

        /// <summary>
        /// Headers are drawn by their columns. Cells get the row colour, their content and the
        /// frames the grid shows, with a wider line after the frozen columns.
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            // Mono may still paint a column that was just removed; it is skipped.
            if (e.ColumnIndex >= Columns.Count)
                e.Handled = true;
            if (e.Handled || e.ColumnIndex < 0)
                return;

            BramelorGridColumnBase column = Columns[e.ColumnIndex] as BramelorGridColumnBase;
            if (e.RowIndex == -1)
            {
                if (column != null)
                    column.DrawHeaderCell(e, Columns);
                return;
            }

            using (SolidBrush back = new SolidBrush(e.CellStyle.BackColor))
                e.Graphics.FillRectangle(back, e.CellBounds);
            e.PaintContent(e.ClipBounds);
            using (Pen frame = new Pen(GridViewStyle.FrameColor, GridViewStyle.CellBorderWidth))
            {
                if (_showHorizontalFrames)
                    e.Graphics.DrawLine(frame, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                if (_showVerticalFrames)
                    e.Graphics.DrawLine(frame, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            }
            if (_frozenColumnsCount > 0 && Columns[e.ColumnIndex] == _owner.Columns.GetLastColumn(DataGridViewElementStates.Visible | DataGridViewElementStates.Frozen, DataGridViewElementStates.None))
                using (Pen frozen = new Pen(GridViewStyle.SpecificFrameColor, GridViewStyle.FrozenBorderWidth))
                    e.Graphics.DrawLine(frozen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);
            e.Handled = true;
        }

        /// <summary>
        /// The border a cell of the given row and column draws: the frames the grid shows.
        /// </summary>
        internal DataGridViewAdvancedBorderStyle GetBorderStyle(int rowIndex, int columnIndex)
        {
            DataGridViewAdvancedBorderStyle style = new DataGridViewAdvancedBorderStyle();
            style.Left = DataGridViewAdvancedCellBorderStyle.None;
            style.Top = DataGridViewAdvancedCellBorderStyle.None;
            style.Right = _showVerticalFrames ? DataGridViewAdvancedCellBorderStyle.Single : DataGridViewAdvancedCellBorderStyle.None;
            style.Bottom = _showHorizontalFrames ? DataGridViewAdvancedCellBorderStyle.Single : DataGridViewAdvancedCellBorderStyle.None;
            return style;
        }

        /// <summary>
        /// The part of the client area that shows cells, without the scroll bars.
        /// </summary>
        internal Rectangle GetVisibleRectnagle()
        {
            return DisplayRectangle;
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            if (_strategy != null)
                _strategy.OnRowPostPaint(e);
        }

        protected override bool ShowFocusCues
        {
            get { return _strategy != null ? _strategy.ShowFocusCues() : base.ShowFocusCues; }
        }

        #endregion

        #region Strategy routing

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            // Sorting is the controller's; the grid itself never sorts virtual rows.
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
            base.OnColumnAdded(e);
        }

        protected override void OnColumnStateChanged(DataGridViewColumnStateChangedEventArgs e)
        {
            base.OnColumnStateChanged(e);
            if (_strategy != null && e.Column is BramelorGridColumnBase)
                _strategy.NotifyColumnChanged(e);
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (_strategy != null)
                _strategy.OnCurrentCellChanged(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _mouseHit = HitTest(e.X, e.Y);
            base.OnMouseDown(e);
        }

        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseEnter(e);
            if (_strategy != null)
                _strategy.OnCellMouseEnter(e);
            if (AssertRow(e.RowIndex))
                InvalidateRow(e.RowIndex);
        }

        protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseLeave(e);
            if (_strategy != null)
                _strategy.OnCellMouseLeave(e);
            if (AssertRow(e.RowIndex))
                InvalidateRow(e.RowIndex);
        }

        protected override void OnCellMouseMove(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseMove(e);
            if (_strategy != null && e.ColumnIndex >= 0)
                _strategy.OnCellMouseMove(e);
        }

        /// <summary>
        /// A header click goes to its column: the sort region sorts, the search icon opens the
        /// quick search, and a left click elsewhere opens the filter pop-up.
        /// </summary>
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            BramelorGridColumnBase column = Columns[e.ColumnIndex] as BramelorGridColumnBase;
            if (column != null && !column.HeaderCellClick(_owner, e) && e.Button == MouseButtons.Left && column.Filtrable)
                ShowFilterPopUp(column);
            base.OnColumnHeaderMouseClick(e);
        }

        /// <summary>
        /// A click on a tree glyph expands or collapses the row and goes no further.
        /// </summary>
        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && _strategy != null && _strategy.OnCellMouseClick(e))
                return;
            base.OnCellMouseClick(e);
        }

        protected override void OnCellMouseDoubleClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseDoubleClick(e);
            if (_strategy != null)
                _strategy.OnCellMouseDoubleClick(e);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (_strategy != null && _strategy.ProcessDataGridViewKey(e))
                return true;
            return base.ProcessDataGridViewKey(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (_strategy != null)
                _strategy.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (_strategy != null)
                _strategy.OnLostFocus(e);
        }

        #endregion

        #region Quick search

        /// <summary>
        /// Lays the column's search editor over its header and gives it the focus.
        /// </summary>
        internal void QuickSearch(BramelorGridColumnBase searchColumn)
        {
            ComboEdit search = searchColumn.GetQuickSearch();
            if (search == null || _controller == null)
                return;
            ((GridSearchBehavior)search.Behavior).Start(_owner, searchColumn);
            if (search.Parent != this)
            {
                Controls.Add(search);
                search.Leave += QuickSearch_Leave;
            }
            Rectangle header = GetCellDisplayRectangle(searchColumn.Index, -1, false);
            search.Bounds = new Rectangle(header.X, header.Y + (header.Height - search.Height) / 2, header.Width, search.Height);
            search.Visible = true;
            search.BringToFront();
            search.Focus();
        }

        private void QuickSearch_Leave(object sender, EventArgs e)
        {
            ComboEdit search = (ComboEdit)sender;
            if (search.PopUpManager == null)
                search.Visible = false;
        }

        #endregion

        #region IFilterNotify

        public event EventHandler<EventArgs> ShowFilterDialog;
        public event EventHandler<CallFilterEventArgs> AddFilterItem;

        /// <summary>
        /// A binding source over the controller's data source, which the filter pane filters.
        /// </summary>
        public BindingSource BindingSource
        {
            get
            {
                object source = _controller == null ? null : _controller.DataSource;
                if (_bindingSource == null || _bindingSource.DataSource != source)
                    _bindingSource = new BindingSource(source, string.Empty);
                return _bindingSource;
            }
        }

        public List<DataGridViewColumn> FilterColumnList
        {
            get { return Columns.Cast<DataGridViewColumn>().ToList(); }
        }

        /// <summary>
        /// The column whose header pop-up was opened last; before any, the current cell's column,
        /// or the first column of the grid's own.
        /// </summary>
        public DataGridViewColumn FilterTargetColumn
        {
            get
            {
                if (_filterTargetColumn != null)
                    return _filterTargetColumn;
                if (CurrentCell != null)
                    return CurrentCell.OwningColumn;
                return Columns.Count > FirstUserColumnIndex ? Columns[FirstUserColumnIndex] : null;
            }
        }

        public Point PoUpPoint
        {
            get { return _poUpPoint; }
        }

        internal void OnShowFilterDialog()
        {
            if (ShowFilterDialog != null)
                ShowFilterDialog(this, EventArgs.Empty);
        }

        internal void OnAddFilterItem(CallFilterEventArgs args)
        {
            if (AddFilterItem != null)
                AddFilterItem(this, args);
        }

        /// <summary>
        /// Lists the column's values under its header. Only a source that can filter itself
        /// (IBindingListView) is offered the pop-up.
        /// </summary>
        private void ShowFilterPopUp(BramelorGridColumnBase column)
        {
            if (_controller == null || !(_controller.DataSource is IBindingListView) || string.IsNullOrEmpty(column.DataPropertyName))
                return;
            Rectangle header = GetCellDisplayRectangle(column.Index, -1, true);
            _poUpPoint = new Point(header.X, header.Bottom);
            _filterTargetColumn = column;
            // The pop-up before is gone from the screen by now; it is let go with its controls.
            if (_filterPopUp != null)
                _filterPopUp.Dispose();
            PopUpManager<BramelorGridFilterHeaderPopUp> popUp = PopUpManager<BramelorGridFilterHeaderPopUp>.GetInstance(this, true, _poUpPoint);
            _filterPopUp = popUp.ToolStripDropDown;
            if (column.Width > popUp.ChildControl.Width)
                popUp.ChildControl.Width = column.Width;
            popUp.ChildControl.PopUpManager = popUp;
            popUp.ChildControl.InitializeValueList(_controller, column.DataPropertyName);
        }

        /// <summary>
        /// The header pop-up goes with the grid, even when it is still open.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _filterPopUp != null)
            {
                _filterPopUp.Dispose();
                _filterPopUp = null;
            }
            base.Dispose(disposing);
        }

        private void FilterController_NeedFilter(object sender, NeedFilterEventArgs e)
        {
            if (_controller != null)
                _controller.NeedFilterNotify(sender, e);
        }

        #endregion
    }
}
