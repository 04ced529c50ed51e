using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Strategy for BramelorGrid, - instruct grid to spawn inner grid as row editor.
    /// </summary>
    /// <remarks>
    /// Editor sticks to parent grid user interaction, but to well-fit in layout (!), <br/>
    /// - it must be merged in the same owning panel.<br/>
    /// This surface requirement is a biggest reason to use current strategy class together with inner grid.<br/>
    /// </remarks>
    internal class RowEditStrategyFullRow : RowEditStrategy
    {
        /// <summary>
        /// The inner grid shows exactly one row, the row being edited, inside an edit panel that is
        /// laid over the parent grid.
        /// </summary>
        private BramelorGrid _innerGrid;
        private EditPanel _editPanel;
        private RowContext _sourceRow;

        /// <summary>
        /// Constructor
        /// </summary>
        public RowEditStrategyFullRow()
        {
            //Create gridview and initialize it in special manner.
            _innerGrid = new BramelorGrid();
            // The inner grid has no headers, scroll bars, filter or header panel, so it looks like
            // the row it covers. EditOnEnter opens a cell editor as soon as a cell is entered.
            _innerGrid.SetBramelorGridViewStrategyCore(new EditCellFullRowStrategy());
            _innerGrid.ShowHeaders = false;
            _innerGrid.Dock = DockStyle.Fill;
            _innerGrid.SourceController = new RowEditController();
            _innerGrid.ScrollBars = ScrollBars.None;
            _innerGrid.Grid.EditMode = DataGridViewEditMode.EditOnEnter;
            _innerGrid.ShowFilterPanel = false;
            _innerGrid.ShowHeaderPanel = false;
            _editPanel = new EditPanel();

            _editPanel.Controls.Add(_innerGrid);
            _innerGrid.BringToFront();
            _editPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            //
            // Actions interface is custom (!),
            //

            _editPanel.btnApply.Click += new EventHandler(btnApply_Click);
            _editPanel.btnCancel.Click += new EventHandler(btnCancel_Click);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            //reset view, and grid mode
            RestoreGridColumnsAndState();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            //create updates DataRowView
            Dictionary<string, object> result = new Dictionary<string, object>(_innerGrid.Columns.Count);
            // The inner grid's only row is index 0. Each user column's value is collected by its
            // DataPropertyName. Two columns bound to the same property would throw on Add.
            RowContext row = _innerGrid.SourceController[0];
            for (int i = _innerGrid.FirstUserColumnIndex; i < _innerGrid.Columns.Count; i++)
            {
                string property = _innerGrid.Columns[i].DataPropertyName;
                result.Add(property, _innerGrid.SourceController.GetValue(row, property));
            }

            // The parent controller commits the collected values to the source row. Sort then
            // moves the row to its new place after the edit.
            this.Grid.SourceController.CommitRow(_sourceRow, result, _innerGrid.SourceController[0].Selected);

            //reset view, and grid mode
            RestoreGridColumnsAndState();

            //positioning data-editor
            this.Grid.SourceController.Sort();
        }

        /// <summary>
        /// Undoes Edit: it unhooks the sync handlers, removes the cloned columns, hides and
        /// detaches the panel, and re-enables the grid. Apply and Cancel both go through here.
        /// </summary>
        internal void RestoreGridColumnsAndState()
        {
            _innerGrid.ColumnWidthChanged -= new DataGridViewColumnEventHandler(innerGrid_ColumnWidthChanged);
            _innerGrid.GridScroll -= new ScrollEventHandler(innerGrid_GridScroll);

            //unproxy colums
            for (int i = this.Grid.FirstUserColumnIndex; i < this.Grid.Columns.Count; i++)
            {
                // Always removes at FirstUserColumnIndex, so the clone columns shift down. The
                // loop runs once for each user column in the parent grid.
                _innerGrid.Columns.RemoveAt(this.Grid.FirstUserColumnIndex);
            }
            _editPanel.Visible = false;
            this.Grid.Controls.Remove(_editPanel);
            this.Grid.SetEnabledCore(true);
            this.Grid.SizeChanged -= new EventHandler(Grid_SizeChanged);
        }

        /// <summary>
        /// Disables the parent grid while the overlay is open, so the only input goes to the edit
        /// panel.
        /// </summary>
        protected override void Edit(int rowIndex)
        {
            //self initialize
            this.Grid.Controls.Add(_editPanel);
            this.Grid.SetEnabledCore(false);
            this.Grid.SizeChanged += Grid_SizeChanged;

            //clone and place new desired (actually empty) columns sets
            int i = this.Grid.FirstUserColumnIndex;
            for (; i < this.Grid.Columns.Count; i++)
            {
                BramelorGridColumnBase col = this.Grid.Columns[i];
                BramelorGridColumnBase newcol = (BramelorGridColumnBase)col.Clone();
                // Columns in ReadOnlyColumns stay read-only in the editor. All the other clones
                // become editable, even though the parent columns are read-only.
                if (this.ReadOnlyColumns.Contains(col))
                    newcol.ReadOnly = true;
                else
                    newcol.ReadOnly = false;
                _innerGrid.Columns.Add(newcol);
            }
            _innerGrid.FrozenColumnsCount = this.Grid.FrozenColumnsCount;
            _innerGrid.Selectable = this.Grid.Selectable;
            _sourceRow = this.Grid.SourceController[rowIndex];
            _innerGrid.SourceController.DataSource = this._sourceRow;
            _innerGrid.SourceController.Build("");
            // Handlers are added after the columns and data are set up, so the build does not push
            // widths or scroll back to the parent.
            _innerGrid.ColumnWidthChanged += new DataGridViewColumnEventHandler(innerGrid_ColumnWidthChanged);
            _innerGrid.GridScroll += new ScrollEventHandler(innerGrid_GridScroll);

            //place and relocate edit area
            Rectangle r = this.Grid.GetRowDisplayRectangle(rowIndex, true);
            // The row rectangle is relative to the inner DataGridView. Adding its Y offset places
            // the panel in the owner's coordinates. The height gets one extra pixel so the panel
            // covers the row border.
            r.Location = new Point(r.Location.X, this.Grid.Grid.Location.Y + r.Location.Y);

            //move own control in parent area, and make row visible for editing

            // Using onwers surface for 100% positioning
            _editPanel.Location = r.Location;
            _editPanel.Size = new Size(r.Size.Width, r.Size.Height + 1);
            _editPanel.Visible = true;
            _editPanel.BringToFront();
        }

        void innerGrid_GridScroll(object sender, ScrollEventArgs e)
        {
            switch (e.ScrollOrientation)
            {
                case ScrollOrientation.HorizontalScroll:
                    // Horizontal scrolling in the editor is mirrored to the parent so the columns
                    // stay aligned. Vertical scrolling is ignored.
                    this.Grid.FirstDisplayedScrollingColumnIndex = _innerGrid.FirstDisplayedScrollingColumnIndex;
                    this.Grid.HorizontalScrollingOffset = _innerGrid.HorizontalScrollingOffset;
                    break;
                case ScrollOrientation.VerticalScroll:
                    break;
            }
        }

        void innerGrid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Indexes match because the inner columns are clones added in the parent's order.
            this.Grid.Columns[e.Column.Index].Width = e.Column.Width;
        }

        void Grid_SizeChanged(object sender, EventArgs e)
        {
            // The panel width is capped at the smaller of the client width and the displayed
            // columns' width.
            _editPanel.Width = Math.Min(this.Grid.InnerClientRectangle.Width, this.Grid.Columns.GetColumnsWidth(DataGridViewElementStates.Displayed));
        }
    }
}
