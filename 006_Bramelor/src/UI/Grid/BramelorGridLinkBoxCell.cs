/*
 * Shows a grid value as hyperlink-styled text that the user can edit in a text box. The column
 * uses the cell as its template and gives the raw value, converted to a string, as the tooltip.
 * The cell paints its border, background and link text itself. It picks the text color from the
 * active, visited or normal state and the font from the hover state. Mouse move and mouse down set
 * Hover and Active flags when the pointer is inside the content bounds and invalidate the cell so
 * Paint redraws it. A click on the current cell starts editing unless that same click is the one
 * that entered the cell.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    public class BramelorGridLinkBoxColumn : BramelorGridColumnBase
    {
        /// <summary>
        /// The cell passed to the base constructor is the template for new cells in this column.
        /// The divider width is set to zero so no extra divider is drawn after the column.
        /// </summary>
        public BramelorGridLinkBoxColumn() :
            base(new BramelorGridLinkBoxCell())
        {
            DividerWidth = 0;
        }

        public override bool CanContainTree
        {
            get { return false; }
        }
        
        /// <summary>
        /// Converts the value with Convert.ToString, so a null value gives an empty tooltip.
        /// </summary>
        public override string GetToolTipText(object value, int rowIndex)
        {
            return Convert.ToString(value);
        }
    }

    public class BramelorGridLinkBoxCell : DataGridViewCell
    {
        /// <summary>
        /// This is static, so every link cell in the process shares it. It holds the cursor the
        /// grid had before a hover turned it into a hand, so that cursor can be put back later.
        /// </summary>
        private static Cursor dataGridViewCursor = null;
        private Color activeLinkColor = LinkUtilities.IEActiveLinkColor;
        private Color linkColor = LinkUtilities.IELinkColor;
        private LinkBehavior linkBehavior = LinkBehavior.SystemDefault;
        private LinkState linkState = LinkState.Normal;
        private Rectangle linkRect = Rectangle.Empty;

        /// <summary>
        /// This is read only when linkVisitedSet is true, so a cell whose LinkVisited was never
        /// assigned always reports false.
        /// </summary>
        private bool linkVisited;
        private bool linkVisitedSet;
        private Color visitedLinkColor = LinkUtilities.IEVisitedLinkColor;
        /// <summary>
        /// Only bit 1 is used. It is set when the cell is entered by a mouse click, and it makes
        /// the next click on the cell be ignored instead of starting an edit.
        /// </summary>
        private byte _flagsState;

        /// <summary>
        /// Holds the Hover and Active flags. OnMouseMove and OnMouseDown set them, OnMouseLeave
        /// clears them, and PaintPrivate reads them to pick the color and font.
        /// </summary>
        private LinkState LinkState
        {
            get
            {
                return linkState;
            }

            set
            {
                linkState = value;
            }
        }


        public override object DefaultNewRowValue
        {
            get { return string.Empty; }
        }

        public override Type EditType
        {
            get
            {
                return typeof(DataGridViewTextBoxEditingControl);
            }
        }

        public override Type FormattedValueType
        {
            get
            {
                return typeof(object);
            }
        }

        /// <summary>
        /// Falls back to object when the base cell has no value type, so ValueType is never null.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                Type cellValueType = base.ValueType;
                return cellValueType ?? typeof(object);
            }
        }

        // Determines the visual appearance of the link.
        [DefaultValue(LinkBehavior.SystemDefault)]
        public LinkBehavior LinkBehavior
        {
            get
            {
                return linkBehavior;
            }
            // Each of these setters returns early when the value is unchanged, so a repeated
            // assignment does not trigger a repaint.
            set
            {
                if (value == LinkBehavior)
                {
                    return;
                }

                linkBehavior = value;
                TryToInvalidateCell();
            }
        }

        // Determines the color of the hyperlink while it is pressed.
        public Color ActiveLinkColor
        {
            get
            {
                return activeLinkColor;
            }
            set
            {
                if (value.Equals(ActiveLinkColor))
                {
                    return;
                }

                activeLinkColor = value;
                TryToInvalidateCell();
            }
        }

        // Determines the color of the hyperlink.
        public Color LinkColor
        {
            get
            {
                return linkColor;
            }
            set
            {
                if (value.Equals(LinkColor))
                {
                    return;
                }

                linkColor = value;
                TryToInvalidateCell();
            }
        }

        public bool LinkVisited
        {
            get
            {
                return linkVisitedSet && linkVisited;
            }
            set
            {
                // The flag is set before the comparison. After any assignment, even of false, the
                // getter depends on linkVisited alone.
                linkVisitedSet = true;
                if (value == LinkVisited)
                {
                    return;
                }

                linkVisited = value;
                TryToInvalidateCell();
            }
        }

        public Color VisitedLinkColor
        {
            get
            {
                return visitedLinkColor;
            }
            set
            {
                if (value.Equals(VisitedLinkColor))
                {
                    return;
                }

                visitedLinkColor = value;
                TryToInvalidateCell();
            }
        }

        /// <summary>
        /// Returns the whole clip area of the graphics, rounded up to whole pixels, rather than the
        /// text rectangle. Hit tests therefore cover that entire area, not just the text.
        /// </summary>
        protected override Rectangle GetContentBounds(
        Graphics graphics,
        DataGridViewCellStyle cellStyle,
        int rowIndex)
        {
            return Rectangle.Ceiling(graphics.ClipBounds);
        }

        protected override object GetFormattedValue(
        object value,
        int rowIndex,
        ref DataGridViewCellStyle cellStyle,
        TypeConverter valueTypeConverter,
        TypeConverter formattedValueTypeConverter,
        DataGridViewDataErrorContexts context)
        {
            // Converts the value to a string first, so PaintPrivate always gets a string to draw.
            // A null value becomes an empty string.
            return base.GetFormattedValue(Convert.ToString(value), rowIndex, ref cellStyle,
                valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override void InitializeEditingControl(
        int rowIndex,
        object initialFormattedValue,
        DataGridViewCellStyle dataGridViewCellStyle)
        {
            DataGridViewTextBoxEditingControl dgvtbec;
            // If the grid's editing control is not a text box, this method returns early and the
            // base initialization is skipped.
            dgvtbec = this.DataGridView.EditingControl as DataGridViewTextBoxEditingControl;
            if (dgvtbec == null) return;
            dgvtbec.Text = Convert.ToString(initialFormattedValue);
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        }

        protected override void Paint(
        Graphics graphics,
        Rectangle clipBounds,
        Rectangle cellBounds,
        int rowIndex,
        DataGridViewElementStates cellState,
        object value,
        object formattedValue,
        string errorText,
        DataGridViewCellStyle cellStyle,
        DataGridViewAdvancedBorderStyle advancedBorderStyle,
        DataGridViewPaintParts paintParts)
        {
            // The flags ask only for painting; content bounds and error icon bounds are not
            // computed here.
            PaintPrivate(graphics, clipBounds, cellBounds, rowIndex, cellState, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, /*computeContentBounds*/false, /*computeErrorIconBounds*/false, /*paint*/true);
        }

        protected override void OnEnter(int rowIndex, bool throughMouseClick)
        {
            // Only entry by mouse click sets the flag. Keyboard entry leaves it clear, so the
            // first click after a keyboard entry can start editing.
            if (this.DataGridView != null && throughMouseClick)
            {
                this._flagsState = (byte)((int)this._flagsState | 1);
            }
        }

        protected override void OnLeave(int rowIndex, bool throughMouseClick)
        {
            if (this.DataGridView != null)
            {
                this._flagsState = (byte)((int)this._flagsState & ~1);
            }
        }

        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (this.DataGridView == null) return;
            if (LinkBoundsContainPoint(e.X, e.Y, e.RowIndex))
            {
                LinkState |= LinkState.Active;
                this.DataGridView.InvalidateCell(base.ColumnIndex, e.RowIndex);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (this.DataGridView == null) return;
            Point point = this.DataGridView.CurrentCellAddress;
            // The method acts only on a left click on the grid's current cell.
            if (point.X != e.ColumnIndex || point.Y != e.RowIndex || e.Button != MouseButtons.Left) return;
            // The first click after a mouse entry only clears the flag. This stops the click that
            // selected the cell from also opening the editor; a second click does open it.
            if ((int)(this._flagsState & 1) == 1)
            {
                this._flagsState = (byte)((int)this._flagsState & ~1);
                return;
            }
            if (this.DataGridView.EditMode == DataGridViewEditMode.EditProgrammatically) return;
            // Passing true makes the editor select all of its text.
            this.DataGridView.BeginEdit(true);
        }

        protected override void OnMouseLeave(int rowIndex)
        {
            if (this.DataGridView == null) return;
            // Puts back the cursor saved on hover and clears the shared field, so the next hover
            // saves a fresh one.
            if (dataGridViewCursor != null)
            {
                this.DataGridView.Cursor = dataGridViewCursor;
                dataGridViewCursor = null;
            }
            if (linkState != LinkState.Normal)
            {
                linkState = LinkState.Normal;
                this.DataGridView.InvalidateCell(base.ColumnIndex, rowIndex);
            }
            base.OnMouseLeave(rowIndex);
        }

        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            if (this.DataGridView == null) return;
            if (LinkBoundsContainPoint(e.X, e.Y, e.RowIndex))
            {
                // Invalidates the cell only when the Hover flag actually changes. This avoids a
                // repaint on every mouse move inside the link.
                if ((LinkState & LinkState.Hover) != LinkState.Hover)
                {
                    LinkState |= LinkState.Hover;
                    this.DataGridView.InvalidateCell(base.ColumnIndex, e.RowIndex);
                }
                if (dataGridViewCursor == null)
                {
                    // Saves the user-set cursor only once per hover. If it were saved again while
                    // the hand is showing, the hand itself would be stored.
                    dataGridViewCursor = this.DataGridView.UserSetCursor;
                }
                if (this.DataGridView.Cursor != System.Windows.Forms.Cursors.Hand)
                {
                    this.DataGridView.Cursor = System.Windows.Forms.Cursors.Hand;
                }
            }
            else if ((LinkState & LinkState.Hover) == LinkState.Hover)
            {
                LinkState &= ~LinkState.Hover;
                this.DataGridView.Cursor = dataGridViewCursor;
                this.DataGridView.InvalidateCell(base.ColumnIndex, e.RowIndex);
            }
            base.OnMouseMove(e);
        }

        private void PaintPrivate(Graphics g, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts, bool computeContentBounds, bool computeErrorIconBounds, bool paint)
        {
            if (paint)
            {
                // The border style comes from the grid rather than from advancedBorderStyle, and
                // the cast requires the cell to sit in a BramelorGridView.
                PaintBorder(
                    g,
                    clipBounds,
                    cellBounds,
                    cellStyle,
                    ((BramelorGridView)this.DataGridView).GetBorderStyle(rowIndex, this.ColumnIndex));
            }

            // BorderWidths stores the left and top widths in X and Y and the right and bottom
            // widths in Width and Height. Right and Bottom are therefore the horizontal and
            // vertical sums. For example, one-pixel borders on both sides shrink the width by 2.
            Rectangle borderWidths = BorderWidths(advancedBorderStyle);
            Rectangle valBounds = cellBounds;
            valBounds.Offset(borderWidths.X, borderWidths.Y);
            valBounds.Width -= borderWidths.Right;
            valBounds.Height -= borderWidths.Bottom;

            Point currentCell = this.DataGridView.CurrentCellAddress;
            SolidBrush cachedBrush = BramelorGridColumnBase.GetCachedBrush(cellStyle.BackColor);
            // The background is filled only when its color is fully opaque; a color with any
            // transparency is left unpainted.
            if (paint && cachedBrush.Color.A == 0xff)
            {
                g.FillRectangle(cachedBrush, valBounds);
            }

            if (cellStyle.Padding != Padding.Empty)
            {
                // In right-to-left layout the right padding becomes the leading inset, so the
                // rectangle is shifted by Padding.Right instead of Padding.Left.
                if (this.DataGridView.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
                {
                    valBounds.Offset(cellStyle.Padding.Right, cellStyle.Padding.Top);
                }
                else
                {
                    valBounds.Offset(cellStyle.Padding.Left, cellStyle.Padding.Top);
                }

                valBounds.Width = valBounds.Width - cellStyle.Padding.Horizontal;
                valBounds.Height = valBounds.Height - cellStyle.Padding.Vertical;
            }

            object tempFormattedValue = formattedValue;
            if (tempFormattedValue is string)
            {
                if (paint || computeContentBounds)
                {
                    // offset by 1 pixel so the text does not overlay the selection rectangle
                    valBounds.Offset(1, 1);
                    valBounds.Width -= 3;

                    // need to offset height on multi-lined row or text does not aligned correctly with multi-lined row
                    valBounds.Height -= 2;
                    // When an alignment is set, one more pixel is taken off. With alignment set
                    // the total height loss is 3 pixels; with NotSet it is 2.
                    if (cellStyle.Alignment != DataGridViewContentAlignment.NotSet)
                    {
                        valBounds.Height -= 1;
                    }
                    Font font2 = null, font3 = null;
                    // This fills font2 with the normal link font and font3 with the hover font for
                    // the current LinkBehavior. Both are disposed at the end of this block, so
                    // fresh fonts are made on every call.
                    LinkUtilities.EnsureLinkFonts(cellStyle.Font, this.LinkBehavior, ref font2, ref font3);
                    TextFormatFlags flags = BramelorGridColumnBase.ComputeTextFormatFlagsForCellStyleAlignment(this.DataGridView.RightToLeft == System.Windows.Forms.RightToLeft.Yes, cellStyle.Alignment, cellStyle.WrapMode);
                    if (paint)
                    {
                        // Padding and insets can leave a zero or negative size on narrow cells; in
                        // that case nothing is drawn.
                        if ((valBounds.Width > 0) && (valBounds.Height > 0))
                        {
                            Color color;
                            // The Active state takes priority over the visited state when choosing
                            // the color.
                            if ((linkState & System.Windows.Forms.LinkState.Active) == System.Windows.Forms.LinkState.Active)
                            {
                                color = this.ActiveLinkColor;
                            }
                            else
                                color = this.LinkVisited ? VisitedLinkColor : LinkColor;

                            // The hover font is used only when the state is exactly Hover. With
                            // Hover and Active both set, as during a press, the normal font is
                            // drawn in ActiveLinkColor.
                            TextRenderer.DrawText(g, (string)tempFormattedValue, (LinkState == LinkState.Hover) ? font3 : font2, valBounds, color, flags);
                            linkRect = valBounds;
                        }
                    }
                    font2.Dispose();
                    font3.Dispose();
                }
            }
        }

        private bool LinkBoundsContainPoint(int x, int y, int rowIndex)
        {
            // The base overload taking only a row index reaches the override above. The point is
            // tested against the rectangle that override returns.
            Rectangle content = GetContentBounds(rowIndex);
            return content.Contains(x, y);
        }

        private void TryToInvalidateCell()
        {
            if (this.DataGridView == null)
            {
                return;
            }
            // A row index of -1 means the cell is not tied to a single row, such as a shared or
            // template cell. In that case the whole column is repainted.
            if (RowIndex == -1)
            {
                this.DataGridView.InvalidateColumn(ColumnIndex);
                return;
            }
            this.DataGridView.InvalidateCell(this);
        }
    }
}
