/*
 * Puts a CButton on a tool strip through the generic control host; the attribute offers it in the
 * designer for tool strips only.
 */
#region Using directives

using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

using DesignerAvailability = System.Windows.Forms.Design.ToolStripItemDesignerAvailability;

#endregion

namespace Bramelor.UI
{
    [ToolStripItemDesignerAvailability(DesignerAvailability.ToolStrip)]
    public class CToolStripButton : CToolStripControlHost<CButton>
    {
        public CToolStripButton()
        {
        }
    }
}
