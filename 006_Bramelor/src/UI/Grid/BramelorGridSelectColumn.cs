using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// The grid's built-in check-box column: its cells select rows in the source controller and
    /// its header selects or clears them all. It stays frozen at the left and is hidden until the
    /// grid is made Selectable.
    /// </summary>
    public class BramelorGridSelectColumn : BramelorGridColumnBase
    {
        private const int ColumnWidth = 20;

        public BramelorGridSelectColumn()
            : base(new SelectColumnCell())
        {
            HeaderCell = new SelectColumnHeader();
            Width = ColumnWidth;
            MinimumWidth = ColumnWidth;
            HeaderText = "";
            Resizable = DataGridViewTriState.False;
            FrozenState = true;
            Sortable = false;
            ReadOnly = true;
            Visible = false;
        }

        public override bool CanContainTree
        {
            get { return false; }
        }

        public override bool Filtrable
        {
            get { return false; }
        }

        public override string GetToolTipText(object value, int rowIndex)
        {
            return "Select";
        }

        /// <summary>
        /// Draws the header's select-all box in place of a caption.
        /// </summary>
        protected override void DrawHeaderCellContent(DataGridViewCellPaintingEventArgs e, DataGridViewColumnCollection Columns, Rectangle contRect)
        {
            Bitmap image = ((SelectColumnHeader)HeaderCell).Image;
            e.Graphics.DrawImageUnscaled(image, contRect.X + 2, contRect.Y + (contRect.Height - image.Height) / 2);
        }
    }
}
