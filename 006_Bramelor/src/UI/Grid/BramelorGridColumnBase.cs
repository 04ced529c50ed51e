using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.UI.Editors;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Base class for all columns for the Grid User Control.
    /// </summary>
    /// <remarks>
    /// Note: any subclass should override Clone() or its own properties will not be copied.
    /// </remarks>
    public abstract class BramelorGridColumnBase : System.Windows.Forms.DataGridViewColumn
    {
        /// <summary>
        /// Returns the tool tip text of the column for the given value and row.
        /// </summary>
        public abstract string GetToolTipText(object value, int rowIndex);

        /// <summary>
        /// Occurs when this columns display index change.
        /// </summary>
        public event EventHandler<EventArgs> DisplayIndexChanged;

        /// <summary>
        /// Notify that this columns <see cref="Visible"/> state has been changed.
        /// </summary>
        public event EventHandler<EventArgs> VisibilityChanged;

        /// <summary>
        /// Returns a value indicating whether this column can contain a Tree.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool CanContainTree
        {
            get { return true; }
        }

        /// <summary>
        /// Returns a value indicating whether this column can use filter or not.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool Filtrable
        {
            get { return true; }
        }

        /// <summary>
        /// new only hides the base member for callers that see this type. Code that holds a
        /// DataGridViewColumn still reaches the base property.
        /// </summary>
        [DefaultValue(null), Browsable(false), Obsolete]
        public new DataGridViewCellStyle DefaultCellStyle { get; set; }

        /// <summary>
        /// Gets or sets the display index.
        /// </summary>
        public new int DisplayIndex
        {
            get { return base.DisplayIndex; }
            set
            {
                // Do nothing if the column is currently at that value
                if (value == DisplayIndex) return;
                // The event below fires only after base has accepted the new index.
                base.DisplayIndex = value;
                    
                // The Grid will be order its columns itself thanks to the event
                if (DisplayIndexChanged != null) 
                    DisplayIndexChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the font in which the column contents is displayed.
        /// </summary>
        [DefaultValue(null)]
        public Font Font { get; set; }

        /// <summary>
        /// Gets or sets the format string that is applied to the column's displayed content.
        /// </summary>
        [DefaultValue(null)]
        public new string Format { get; set; }

        /// <summary>
        /// Owner of this column.
        /// </summary>
        [Browsable(false)]
        public BramelorGridViewColumnCollection Owner { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the column is visible.
        /// </summary>
        public override bool Visible
        {
            get { return base.Visible; }
            set
            {
                // The event fires only on a real change, and after base is updated, so handlers
                // see the new state.
                if (value == Visible) return;
                base.Visible = value;
                if (VisibilityChanged != null) VisibilityChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether column sorting is enable or not.
        /// </summary>
        [Browsable(false), Obsolete]
        public new DataGridViewColumnSortMode SortMode { get; set; }

        /// <summary>
        /// Gets a value indicating whether the column's cell are frozen.
        /// </summary>
        [Browsable(false), Obsolete]
        public new bool Frozen { get; set; }

        // 'hide' the new behaviour to the end user, the GridFrozenColumn will obtain frozen state
        // there is another behaviour that need frozen the column out of the "Frozen" Business (the picture column)
        internal bool FrozenState
        {
            // The public Frozen here is an unrelated auto-property; only this member reads and
            // writes the grid's real frozen state.
            get { return base.Frozen; }
            set { base.Frozen = value; }
        }

        ///<summary> Gets the sort context of this column </summary>
        [Browsable(false)]
        public ColumnSortContext? SortContext { get; internal set; }

        /// <summary> Gets or sets a boolean indicating if the column is searchable or not.</summary>
        [DefaultValue(false)]
        public bool Searchable
        {
            get { return _searchable; }
            set
            {
                // do nothing if the new value does not change
                var oldValue = _searchable;

                _searchable = value;

                // Max keeps any larger minimum the caller has set. If the icon is 16 wide and
                // SortRegionWidth is 16, a searchable and sortable column needs at least 32.
                // Turning a flag off never lowers the minimum.
                MinimumWidth = Math.Max(MinimumWidth, GetMinWidth());

                if (oldValue != _searchable)
                {
                    // The editor is kept after Searchable is turned off, so it is reused if search
                    // is turned back on.
                    if (_searchable && _quickSearch == null)
                    {
                        // We create the column search editor only once
                        _quickSearch = new ComboEdit();
                        var sb = new GridSearchBehavior();
                        _quickSearch.Behavior = sb;
                    }

                    // update the header cell rendering with the icon
                    if (DataGridView != null)
                        DataGridView.InvalidateCell(HeaderCell.ColumnIndex, HeaderCell.RowIndex);
                }
            }
        }

        /// <summary>
        /// The same icon width drives the minimum width, the drawing and the click test, which
        /// keeps all three in step.
        /// </summary>
        private static Bitmap _searchIco = Properties.Resources.search_idle;

        internal ComboEdit GetQuickSearch()
        {
            // Null until Searchable has been set to true at least once.
            return _quickSearch;
        }

        private bool _searchable;


        protected BramelorGridColumnBase(DataGridViewCell cellTemplate)
            : base(cellTemplate)
        {
            this.HeaderCell.Style.ForeColor = GridViewStyle.ForeColorHeader;
            this.HeaderCell.Style.Font = GridViewStyle.GridHeaderFont;
        }

        ///<summary> Quick search manager </summary>
        private ComboEdit _quickSearch = null;

        private int GetMinWidth()
        {
            var w = 0;
            if (_searchable) w += _searchIco.Width;
            if (_sortable) w += GridViewStyle.SortRegionWidth;
            return w;
        }

        internal void DrawHeaderCell(DataGridViewCellPaintingEventArgs e, DataGridViewColumnCollection Columns)
        {
            // The background goes first so the icons and text are painted on top of it.
            DrawHeaderCellBackGround(e, Columns);
            
            // we rember the sort icon rectangle location to draw the quicksearch icon on left
            var sortRect = Rectangle.Empty;

            DrawHeaderSortIco(e, Columns, ref sortRect);

            DrawHeaderCellSearch(e, Columns, ref sortRect);

            DrawHeaderCellContent(e, Columns, sortRect);

            // Stops the grid from painting its default header over this drawing.
            e.Handled = true;
        }

        private void DrawHeaderCellSearch(DataGridViewCellPaintingEventArgs e, DataGridViewColumnCollection Columns, ref Rectangle contRect)
        {
            if (!Searchable) return;

            // Width shrinks and Left moves right by the same amount, so the right edge stays put.
            // With X=0, W=84 and a 16px icon, the text gets X=16, W=68.
            contRect.Width -= _searchIco.Width;

            // draw search ico
            e.Graphics.DrawImageUnscaled(_searchIco, contRect.Left, contRect.Top + 3);

            // Translate the header content rect
            contRect.Location = new Point(contRect.Left + _searchIco.Width, contRect.Top);
        }

        private void DrawHeaderSortIco(DataGridViewCellPaintingEventArgs e, DataGridViewColumnCollection Columns, ref Rectangle contentRect)
        {
            // This must run first: it sets the shared rectangle to the cell bounds, and the search
            // icon and the text then shrink it in turn.
            contentRect = e.CellBounds;
           
            if (!Sortable) return;

            // Reserves a strip on the right for the sort icon, which is drawn at the new Right
            // edge. If the cell is at X=0, 100 wide, and SortRegionWidth is 16, the text area
            // becomes 84 wide and the icon is drawn at x=84.
            contentRect.Width -= GridViewStyle.SortRegionWidth;

            // here, select the ico according to the sort direction and level
            Bitmap sortBmp = null;
            // With no context, or a SortOrder outside 1 to 4, the default icon is drawn.
            if (SortContext.HasValue)
            {
                if (SortContext.Value.SortDirection == ListSortDirection.Descending)
                {
                    switch (SortContext.Value.SortOrder)
                    {
                        case 1: sortBmp = Properties.Resources.GridSortingIco1down; break;
                        case 2: sortBmp = Properties.Resources.GridSortingIco2down; break;
                        case 3: sortBmp = Properties.Resources.GridSortingIco3down; break;
                        case 4: sortBmp = Properties.Resources.GridSortingIco4down; break;
                    }
                }
                else
                {
                    switch (SortContext.Value.SortOrder)
                    {
                        case 1: sortBmp = Properties.Resources.GridSortingIco1up; break;
                        case 2: sortBmp = Properties.Resources.GridSortingIco2up; break;
                        case 3: sortBmp = Properties.Resources.GridSortingIco3up; break;
                        case 4: sortBmp = Properties.Resources.GridSortingIco4up; break;
                    }
                }
            }
            
            // draw sort ico in the sort region
            using (Bitmap icon = sortBmp ?? Properties.Resources.GridSortingIcoDefault)
                e.Graphics.DrawImageUnscaled(icon, contentRect.Right, contentRect.Top);
        }

        /// <summary>
        /// Draw HeaderCell BackGround for the specified cell.
        /// </summary>
        /// <remarks>
        /// Doesn't draw the Bottom Line.
        /// </remarks>
        /// <param name="e"></param>
        /// <param name="Columns"></param>
        protected virtual void DrawHeaderCellBackGround(DataGridViewCellPaintingEventArgs e, DataGridViewColumnCollection Columns)
        {
            var oImg = Properties.Resources.GridHeadPanel;
            // The cell border are translate by 1 to the left and to the bottom, we must handle that.
            var w = Owner.GetColumnsWidth(DataGridViewElementStates.Visible) + 1;
            var nwSize = new Size(w, GridViewStyle.HeaderHeight);
            // The header image is stretched across the width of all visible columns, and only the
            // slice under this cell is drawn (source rect equals destination rect). This keeps the
            // background continuous from one header to the next.
            var destRect = e.CellBounds;
            using (oImg)
            using (var nwImg = ImageExtension.Resize(oImg, nwSize, 3, 0, 3, 0))
                e.Graphics.DrawImage(nwImg, destRect, destRect, GraphicsUnit.Pixel);
            // Every visible column but the last gets a separator, drawn just inside its right
            // edge.
            if (e.ColumnIndex != Owner.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None).Index)
            {
                using (var oBmp = Properties.Resources.VerticalSeparator)
                    e.Graphics.DrawImageUnscaled(oBmp, new Point(e.CellBounds.Right - 2, e.CellBounds.Top));
            }
        }

        /// <summary>
        /// Draw HeaderCell for the given cell.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="Columns"></param>
        /// <param name="contRect"></param>
        protected virtual void DrawHeaderCellContent(DataGridViewCellPaintingEventArgs e, DataGridViewColumnCollection Columns, Rectangle contRect)
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.FormatFlags = StringFormatFlags.NoWrap;
            using (SolidBrush brush = new SolidBrush(GridViewStyle.ForeColorHeader))
                e.Graphics.DrawString(HeaderText, GridViewStyle.GridHeaderFont, brush, contRect, sf);
        }

        /// <summary> Gets or sets a boolean indicating if a sorting context can be applied to the column. </summary>
        [DefaultValue(true)]
        public bool Sortable
        {
            get { return _sortable; }
            set
            {
                _sortable = value;
                MinimumWidth = Math.Max(MinimumWidth, GetMinWidth());
            }
        }

        private bool _sortable = true;

        internal bool HeaderCellClick(BramelorGrid grid, DataGridViewCellMouseEventArgs e)
        {
            
            // if sortable, a click on the sort region is handled as a sort
            if (Sortable)
            {
                // GetCellDisplayRectangle is in grid coordinates but e.Location is relative to the
                // cell, so the rectangle is moved to the origin. A click in the rightmost
                // SortRegionWidth pixels counts as a sort.
                var contRect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                contRect.Location = new Point(0, 0);
                contRect.Width -= GridViewStyle.SortRegionWidth;

                // if the click occurs on the sort ico, handle it as sort
                if (!contRect.Contains(e.Location))
                {
                    ManageSort(grid, e);
                    return true;
                }
            }

            if (_searchable)
            {
                var bx = HeaderCell.ContentBounds;
                // Only a strip as wide as the search icon, on the left of the content bounds,
                // opens the quick search.
                bx.Width = _searchIco.Width;
                if (bx.Contains(e.Location))
                {
                    // display the QuickSearch ToolBar
                    grid.QuickSearch(this);
                    return true;
                }
            }

            // Otherwise the click is not handled
            return false;
        }

        /// <summary>
        ///  Occurs when the column sort order changed by user action events.
        /// </summary>
        internal event EventHandler<SortColumnEventArgs> ColumnSortChanged;

        /// <summary> Manage the sort of the column according to the clicked button </summary>
        private void ManageSort(BramelorGrid grid, DataGridViewCellMouseEventArgs e)
        {
            SortColumnEventArgs sortColumnEventArgs;
            switch (e.Button)
            {
                // LeftButton clicked = forward sorting
                case MouseButtons.Left:
                    // A left click carries no new context, only the column's current one (or null
                    // if the column is unsorted).
                    sortColumnEventArgs = new SortColumnEventArgs(MouseButtons.Left, null, SortContext == null ? null : new ColumnSortContext?(SortContext.Value));
                    OnColumnSortChanged(sortColumnEventArgs);
                    break;

                // RightButton clicked = display the multi level sort pannel
                case MouseButtons.Right:
                    var cellr = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                    // The panel opens under the header cell, lined up with the click horizontally,
                    // in the coordinates of grid.Grid. Buttons other than left and right are
                    // ignored.
                    var loc = new Point(grid.Grid.Location.X + cellr.Location.X + e.Location.X, grid.Grid.Location.Y + cellr.Bottom);
                    var popup = grid.GetPopUpInstance<SortingPanel>(true, loc);
                    popup.ChildControl.Manager = popup;
                    popup.ChildControl.SortSelected += ChildControl_SortSelected;
                    break;
            }
        }

        private void ChildControl_SortSelected(object sender, SortSelectedEventArgs e)
        {
            // The context chosen in the panel comes first and the column's current context second,
            // the reverse of the left-click case.
            var sortContext = new SortColumnEventArgs(MouseButtons.Right, e.SortContext, SortContext);
            OnColumnSortChanged(sortContext);
        }

        /// <summary> Manage the ColumnSortChanged event</summary>
        private void OnColumnSortChanged(SortColumnEventArgs scea)
        {
            if (ColumnSortChanged != null)
            {
                ColumnSortChanged(this, scea);
            }
        }

        /// <summary> Handle the OnCellValidating event</summary>
        protected internal virtual void OnCellValidating(Control editingControl, DataGridViewCellValidatingEventArgs cea)
        {
            if (CellValidating != null)
            {
                CellValidating(editingControl, cea);
            }
        }

        /// <summary>
        /// Occurs when this cell is validating.
        /// </summary>
        /// <remarks>Also used by subclasses to propagate the event </remarks>
        public event DataGridViewCellValidatingEventHandler CellValidating;

        #region PaintHelpers

        /// <summary>
        /// Brushes are shared per color and kept for the life of the process. Callers must not
        /// dispose them.
        /// </summary>
        internal static SolidBrush GetCachedBrush(Color color)
        {
            var brush = (SolidBrush)brushes[color];
            if (brush == null)
            {
                brush = new SolidBrush(color);
                brushes.Add(color, brush);
            }

            return brush;
        }

        /// <summary>
        /// With rightToLeft set, the Left and Right alignments swap and centered ones are
        /// unchanged. NotSet and any other value fall back to middle-center.
        /// </summary>
        internal static TextFormatFlags ComputeTextFormatFlagsForCellStyleAlignment(bool rightToLeft, DataGridViewContentAlignment alignment, DataGridViewTriState wrapMode)
        {
            TextFormatFlags d;
            switch (alignment)
            {
                case DataGridViewContentAlignment.TopLeft:
                    d = TextFormatFlags.Default;
                    d |= (rightToLeft ? TextFormatFlags.Right : TextFormatFlags.Default);
                    break;
                case DataGridViewContentAlignment.TopCenter:
                    d = TextFormatFlags.HorizontalCenter;
                    break;
                case DataGridViewContentAlignment.TopRight:
                    d = TextFormatFlags.Default;
                    d |= rightToLeft ? TextFormatFlags.Default : TextFormatFlags.Right;
                    break;
                case DataGridViewContentAlignment.MiddleLeft:
                    d = TextFormatFlags.VerticalCenter;
                    d |= rightToLeft ? TextFormatFlags.Right : TextFormatFlags.Default;
                    break;
                case DataGridViewContentAlignment.MiddleCenter:
                    d = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    break;
                case DataGridViewContentAlignment.BottomCenter:
                    d = TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                    break;
                case DataGridViewContentAlignment.BottomRight:
                    d = TextFormatFlags.Bottom;
                    d |= rightToLeft ? TextFormatFlags.Default : TextFormatFlags.Right;
                    break;
                case DataGridViewContentAlignment.MiddleRight:
                    d = TextFormatFlags.VerticalCenter;
                    d |= rightToLeft ? TextFormatFlags.Default : TextFormatFlags.Right;
                    break;
                case DataGridViewContentAlignment.BottomLeft:
                    d = TextFormatFlags.Bottom;
                    d |= rightToLeft ? TextFormatFlags.Right : TextFormatFlags.Default;
                    break;
                default:
                    d = TextFormatFlags.HorizontalCenter;
                    d |= TextFormatFlags.VerticalCenter;
                    break;
            }

            // Determine additional flags thanks to the Style WrapMode property
            if (wrapMode == DataGridViewTriState.False)
                d |= TextFormatFlags.SingleLine;
            else
                d |= TextFormatFlags.WordBreak;

            // NoPrefix draws '&' literally instead of as a mnemonic underline.
            d |= TextFormatFlags.NoPrefix;
            d |= TextFormatFlags.PreserveGraphicsClipping;  

            if (rightToLeft)
                d |= TextFormatFlags.RightToLeft;

            return d;
        }

        /// <summary>
        /// An hashtable that maps colors to SolidBrush.
        /// </summary>
        private static readonly System.Collections.Hashtable brushes = new System.Collections.Hashtable();

        #endregion
    }
}
