using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Grid column that shows a bool value as a check box (DataWorker.FillGridSchemaFromTable gives
    /// one to every bool column of a table).
    /// </summary>
    public class BramelorGridCheckBoxColumn : BramelorGridColumnBase
    {
        public BramelorGridCheckBoxColumn()
            : base(new DataGridViewCheckBoxCell())
        {
        }

        /// <summary>
        /// Whether the check box also has the indeterminate state (a null value).
        /// </summary>
        public bool ThreeState
        {
            get { return ((DataGridViewCheckBoxCell)CellTemplate).ThreeState; }
            set { ((DataGridViewCheckBoxCell)CellTemplate).ThreeState = value; }
        }

        /// <summary>
        /// An image the column's designer may give it; the check box cells draw none.
        /// </summary>
        public System.Drawing.Image Image { get; set; }

        public override string GetToolTipText(object value, int rowIndex)
        {
            return ToolTipText;
        }
    }
}
