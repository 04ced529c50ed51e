/*
 * Header cell for a selection column that toggles select-all on a left click. It shows one of four
 * bitmaps, chosen by the checked state and by whether the pointer is over the cell. A click flips
 * SelectAll, which swaps the image and repaints, and then tells the owning grid's SourceController
 * to select or unselect all rows. Mouse enter and leave only swap the image for the current
 * checked state. The bitmaps are loaded once from resources and shared by every instance.
 */
using System.Windows.Forms;
using System.Drawing;
using Bramelor.UI.Grid;

namespace Bramelor.UI.Grid
{
    public class SelectColumnHeader : DataGridViewColumnHeaderCell
    {
        #region Fields

        static SelectColumnHeader()
        {
            _selectHeaderColumnHoveredChecked = Properties.Resources.SelectColumnHeaderHoveredChecked;
            _selectHeaderColumnHoveredUnChecked = Properties.Resources.SelectColumnHeaderHoveredUnChecked;
            _selectHeaderColumnIdleChecked = Properties.Resources.SelectColumnHeaderIdleChecked;
            _selectHeaderColumnIdleUnChecked = Properties.Resources.SelectColumnHeaderIdleUnChecked;
        }

        /// <summary>
        /// Instance initializers run after the static constructor, so this starts with the
        /// idle-unchecked bitmap, matching _selectAll being false.
        /// </summary>
        Bitmap _image = _selectHeaderColumnIdleUnChecked;

        bool _selectAll = false;

        static private System.Drawing.Bitmap _selectHeaderColumnIdleUnChecked;
        static private System.Drawing.Bitmap _selectHeaderColumnIdleChecked;
        static private System.Drawing.Bitmap _selectHeaderColumnHoveredUnChecked;
        static private System.Drawing.Bitmap _selectHeaderColumnHoveredChecked;

        #endregion

        internal bool SelectAll
        {
            get
            {
                return _selectAll;
            }

            set
            {
                bool previousValue = _selectAll;

                // If the cell is not attached to a grid, the assignment is dropped and the flag
                // keeps its old value.
                if (DataGridView == null)
                    return;

                Rectangle rect = DataGridView.GetCellDisplayRectangle(ColumnIndex, RowIndex, false);
                // The hover test checks the cursor, converted to grid client coordinates, against
                // the cell's display rectangle.
                bool isHovered = rect.Contains(DataGridView.PointToClient(Cursor.Position));

                if (previousValue != value)
                {
                    _selectAll = value;

                    if (SelectAll)
                    {
                        if (isHovered)
                            _image = _selectHeaderColumnHoveredChecked;
                        else
                            _image = _selectHeaderColumnIdleChecked;
                    }
                    else
                    {
                        if (isHovered)
                            _image = _selectHeaderColumnHoveredUnChecked;
                        else
                            _image = _selectHeaderColumnIdleUnChecked;
                    }

                    DataGridView.InvalidateCell(this);
                }
            }
        }

        internal Bitmap Image
        {
            get
            {
                return _image;
            }
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                SelectAll = !SelectAll;

                // The owning column must be a BramelorGridColumnBase. The grid is reached through
                // its owner's owner.
                BramelorGridColumnBase col = (BramelorGridColumnBase)OwningColumn;

                BramelorGrid grd = col.Owner.Owner;

                // When the grid has no SourceController, the image has already flipped but
                // base.OnMouseClick is not called.
                if (grd.SourceController == null)
                    return;

                if (_selectAll)                    
                    grd.SourceController.SelectAll();
                else
                    grd.SourceController.UnSelectAll();
                
            }

            base.OnMouseClick(e);
        }

        protected override void OnMouseLeave(int rowIndex)
        {
            if (SelectAll)
            {
                _image = _selectHeaderColumnIdleChecked;
            }
            else
            {
                _image = _selectHeaderColumnIdleUnChecked;
            }
            DataGridView.InvalidateCell(this);
            base.OnMouseLeave(rowIndex);
        }

        protected override void OnMouseEnter(int rowIndex)
        {
            if (SelectAll)
            {
                _image = _selectHeaderColumnHoveredChecked;
            }
            else
            {
                _image = _selectHeaderColumnHoveredUnChecked;
            }
            DataGridView.InvalidateCell(this);
            base.OnMouseEnter(rowIndex);
        }

    }
}
