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
