/*
 * Grid commands for menus and the grid toolbar, each acting on the grid exposed as Context. Every
 * class has the same shape. The one-argument constructor sets Caption, and the two-argument one
 * also sets ShowInGridToolbar. PerformExecute acts on the grid, mostly at the position in
 * Context.MouseHit, and Visible decides from that hit whether the command applies there. Enabled
 * mirrors Context.Enabled. The select column is excluded from the value-copy and width commands,
 * and it is the only column where the select-all and unselect-all commands appear.
 */
using System;
using System.Windows.Forms;
using Bramelor.Application;

namespace Bramelor.UI.Grid
{
    public sealed class GridCopyCellValue : BramelorGridCommand
    {
        #region .ctor

        /// <summary>
        /// Chains to the one-argument constructor for the caption, then sets the toolbar flag;
        /// every command below repeats this pair.
        /// </summary>
        public GridCopyCellValue(ITypedServiceProvider receiver, bool showInGridToolBar)
            : this(receiver)
        {
            ShowInGridToolbar = showInGridToolBar;
        }

        public GridCopyCellValue(ITypedServiceProvider receiver)
            : base(receiver)
        {
            Caption = "Copy value";
        }



        #endregion

        #region method overrides

        protected override void PerformExecute()
        {
            // Does nothing when there is no grid context.
            if (Context == null) return;
            DataGridView.HitTestInfo hitTestInfo = Context.MouseHit;
            // DataGridView reports -1 for the row or column index on header and empty-area hits,
            // so this copies only a real cell.
            if (hitTestInfo.RowIndex >= 0 && hitTestInfo.ColumnIndex >= 0)
                Context.CopyCellValueToClipboard(hitTestInfo.RowIndex, hitTestInfo.ColumnIndex);
        }

        public override bool Visible
        {
            get
            {                
                // Shown only for a hit on a data cell outside the select column.
                return Context.MouseHit.Type == DataGridViewHitTestType.Cell 
                    && Context.Columns.IndexOf(Context.SelectColumn) != Context.MouseHit.ColumnIndex;
            }
        }

        public override bool Enabled
        {
            get { return Context.Enabled; }
        }

        #endregion
    }

    public sealed class GridCopyRecordValues : BramelorGridCommand
    {
        #region .ctor

        public GridCopyRecordValues(ITypedServiceProvider receiver, bool showInGridToolBar)
            : this(receiver)
        {
            ShowInGridToolbar = showInGridToolBar;
        }

        public GridCopyRecordValues(ITypedServiceProvider receiver)
            : base(receiver)
        {
            Caption = "Copy record values";
        }

        #endregion

        #region method overrides

        protected override void PerformExecute()
        {
            // Needs only a row index, so a row header hit, whose column index is -1, copies the
            // whole record as well.
            DataGridView.HitTestInfo hitTestInfo = Context.MouseHit;
            if (hitTestInfo.RowIndex >= 0)
                Context.CopyRecordValuesToClipboard(hitTestInfo.RowIndex);
        }

        public override bool Visible
        {
            get
            {
                DataGridViewHitTestType hitTestType = Context.MouseHit.Type;
                // These are the two hit types that carry a row index.
                return hitTestType == DataGridViewHitTestType.Cell || hitTestType == DataGridViewHitTestType.RowHeader;
            }
        }

        public override bool Enabled
        {
            get
            {
                return Context.Enabled;
            }
        }

        #endregion
    }

    public sealed class GridCopyColumn : BramelorGridCommand
        {
            #region .ctor

            public GridCopyColumn(ITypedServiceProvider receiver, bool showInGridToolBar)
                : this(receiver)
            {
                ShowInGridToolbar = showInGridToolBar;
            }

            public GridCopyColumn(ITypedServiceProvider receiver)
                : base(receiver)
            {
                Caption = "Copy column";
            }
            #endregion

            #region method overrides

            protected override void PerformExecute()
            {
                // A column header hit has row index -1 but a valid column index, so it copies the
                // column just as a cell hit does.
                if (Context.MouseHit.ColumnIndex >= 0)
                    Context.CopyColumnValuesToClipboard(Context.MouseHit.ColumnIndex);
            }

            public override bool Visible
            {
                get
                {
                    DataGridViewHitTestType hitTestType = Context.MouseHit.Type;
                    // Shown for a cell or column header, but not for the select column.
                    return (hitTestType == DataGridViewHitTestType.Cell ||
                        hitTestType == DataGridViewHitTestType.ColumnHeader) &&
                        Context.Columns.IndexOf(Context.SelectColumn) != Context.MouseHit.ColumnIndex;
                }
            }

            public override bool Enabled
            {
                get
                {
                    return Context.Enabled;
                }
            }
            #endregion
        }

    public sealed class GridCopySelectedRecords: BramelorGridCommand
    {

        #region .ctor

        public GridCopySelectedRecords(ITypedServiceProvider receiver, bool showInGridToolBar)
            : this(receiver)
        {
            ShowInGridToolbar = showInGridToolBar;
        }

        public GridCopySelectedRecords(ITypedServiceProvider receiver)
            : base(receiver)
        {
            Caption = "Copy selected rows";
        }
        #endregion

        #region method overrides

        protected override void PerformExecute()
        {
            // Copies the selected rows whatever cell was hit; the check only requires the hit to
            // carry a column index.
            if (Context.MouseHit.ColumnIndex >= 0)
                Context.CopySelectedRecordsToClipboard();
        }

        public override bool Visible
        {
            get
            {
                // Depends only on the selection, not on where the mouse was.
                return Context.SourceController.SelectedRows.Count > 0;
            }
        }

        public override bool Enabled
        {
            get
            {
                return Context.Enabled;
            }
        }
        #endregion
    }

    public sealed class GridSelectAllRows : BramelorGridCommand
    {
        #region .ctor

        public GridSelectAllRows(ITypedServiceProvider receiver, bool showInGridToolBar)
            : this(receiver)
        {
            ShowInGridToolbar = showInGridToolBar;
        }

        public GridSelectAllRows(ITypedServiceProvider receiver)
            : base(receiver)
        {
            Caption = "Select all rows";
        }
        #endregion

        #region method overrides

        protected override void PerformExecute()
        {
            // Selects every row through the source controller, not only the visible ones at the
            // hit.
            if (Context.MouseHit.ColumnIndex >= 0)
                Context.SourceController.SelectAll();
        }

        public override bool Visible
        {
            get
            {
                // Works together with GridUnSelectAllRows. With 10 rows and 3 selected, both
                // commands show on the select column. With all 10 selected, only unselect shows,
                // and with none selected only select-all shows. With no rows, 0 equals 0, so
                // neither shows.
                return Context.Columns.IndexOf(Context.SelectColumn) == Context.MouseHit.ColumnIndex &&
                    Context.SourceController.SelectedRows.Count != Context.SourceController.Rows.Count;
            }
        }

        public override bool Enabled
        {
            get
            {
                return Context.Enabled;
            }
        }
        #endregion
    }

    public sealed class GridUnSelectAllRows : BramelorGridCommand
    {
        #region .ctor

        public GridUnSelectAllRows(ITypedServiceProvider receiver, bool showInGridToolBar)
            : this(receiver)
        {
            ShowInGridToolbar = showInGridToolBar;
        }

        public GridUnSelectAllRows(ITypedServiceProvider receiver)
            : base(receiver)
        {
            Caption = "Unselect all rows";
        }
        #endregion

        #region method overrides

        protected override void PerformExecute()
        {
            if (Context.MouseHit.ColumnIndex >= 0)
                Context.SourceController.UnSelectAll();
        }

        public override bool Visible
        {
            get
            {
                // Shown on the select column whenever at least one row is selected.
                return Context.Columns.IndexOf(Context.SelectColumn) == Context.MouseHit.ColumnIndex &&
                    Context.SourceController.SelectedRows.Count > 0;
            }
        }

        public override bool Enabled
        {
            get
            {
                return Context.Enabled;
            }
        }
        #endregion
    }
    
    public sealed class GridMatchColumnWidth: BramelorGridCommand
    {
        #region .ctor

        public GridMatchColumnWidth(ITypedServiceProvider receiver, bool showInGridToolBar)
            : this(receiver)
        {
            ShowInGridToolbar = showInGridToolBar;
        }

        public GridMatchColumnWidth(ITypedServiceProvider receiver)
            : base(receiver)
        {
            Caption = "Match column width";
        }
        #endregion

        #region method overrides

        protected override void PerformExecute()
        {
            // Autosizes the column under the mouse; a column header hit works as well, because its
            // column index is valid.
            if (Context.MouseHit.ColumnIndex >= 0)
                Context.AutoresizeColumn(Context.MouseHit.ColumnIndex);
        }

        public override bool Visible
        {
            get
            {
                DataGridViewHitTestType hitTestType = Context.MouseHit.Type;
                // The same rule as GridCopyColumn: a cell or column header outside the select
                // column.
                return (hitTestType == DataGridViewHitTestType.Cell ||
                    hitTestType == DataGridViewHitTestType.ColumnHeader) &&
                    Context.Columns.IndexOf(Context.SelectColumn) != Context.MouseHit.ColumnIndex;
            }
        }

        public override bool Enabled
        {
            get
            {
                return Context.Enabled;
            }
        }
        #endregion
    }

    public sealed class GridProperties : BramelorGridCommand
    {
        #region .ctor

        public GridProperties(ITypedServiceProvider receiver, bool showInGridToolBar)
            : this(receiver)
        {
            ShowInGridToolbar = showInGridToolBar;
        }

        public GridProperties(ITypedServiceProvider receiver)
            : base(receiver)
        {
            Caption = "Table properties";
        }
        #endregion

        #region method overrides

        protected override void PerformExecute()
        {
            // Ignores the hit position and opens the column settings for the whole grid.
            Context.EditColumnsProperties();
        }

        public override bool Visible
        {
            get
            {
                // Shown for every hit, including empty grid area.
                return true;
            }
        }

        public override bool Enabled
        {
            get
            {
                return Context.Enabled;
            }
        }
        #endregion
    }

    public sealed class GridCreateNewItem : BramelorGridCommand
    {
        #region .ctor

        public GridCreateNewItem(ITypedServiceProvider receiver, bool showInGridToolBar)
            : this(receiver)
        {
            ShowInGridToolbar = showInGridToolBar;
        }

        public GridCreateNewItem(ITypedServiceProvider receiver)
            : base(receiver)
        {
            Caption = "New";
        }
        #endregion

        #region method overrides

        /// <summary>
        /// The cast needs the source controller to implement IBaseControllerExtension, which is the
        /// test Visible makes.
        /// </summary>
        protected override void PerformExecute()
        {
            ((IBaseControllerExtension)Context.SourceController).CreateDataItem();
        }

        public override bool Visible
        {
            get
            {
                // Hides the command for controllers that cannot create items.
                return Context.SourceController is IBaseControllerExtension;
            }
        }

        public override bool Enabled
        {
            get
            {
                return Context.Enabled;
            }
        }
        #endregion
    }

    public sealed class GridDeleteItem : BramelorGridCommand
    {
        #region .ctor

        public GridDeleteItem(ITypedServiceProvider receiver, bool showInGridToolBar)
            : this(receiver)
        {
            ShowInGridToolbar = showInGridToolBar;
        }

        public GridDeleteItem(ITypedServiceProvider receiver)
            : base(receiver)
        {
            Caption = "Delete";
        }
        #endregion

        #region method overrides

        /// <summary>
        /// Deletes Context.CurrentRow rather than the row at MouseHit; the cast needs the same
        /// interface that Visible checks.
        /// </summary>
        protected override void PerformExecute()
        {
            ((IBaseControllerExtension)Context.SourceController).DeleteDataItem(Context.CurrentRow);
        }

        public override bool Visible
        {
            get
            {
                return Context.SourceController is IBaseControllerExtension;
            }
        }

        public override bool Enabled
        {
            get
            {
                return Context.Enabled;
            }
        }
        #endregion
    }

}
