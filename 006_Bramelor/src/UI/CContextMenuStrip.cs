using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI
{
    /// <summary>
    /// Context menu with the same grey palette and font as the other strips.
    /// </summary>
    public class CContextMenuStrip : ContextMenuStrip
    {
        public CContextMenuStrip()
        {
            BackColor = Color.FromArgb(237, 237, 237);
            Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            ForeColor = Color.FromArgb(70, 70, 70);
            RenderMode = ToolStripRenderMode.ManagerRenderMode;
        }
    }
}
