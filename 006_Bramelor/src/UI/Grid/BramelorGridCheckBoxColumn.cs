using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Grid column that shows a bool value as a check box; with ThreeState it also shows the mixed
    /// state.
    /// </summary>
    public class BramelorGridCheckBoxColumn : BramelorGridColumnBase
    {
        public BramelorGridCheckBoxColumn()
            : base(new DataGridViewCheckBoxCell())
        {
        }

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

        public override bool CanContainTree
        {
            get { return false; }
        }
    }
}
