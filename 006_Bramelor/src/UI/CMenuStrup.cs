/*
 * Gives the menu strip a fixed look when constructed: light grey background, dark grey 9-point
 * Arial text, and rendering through the shared ToolStripManager renderer.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Bramelor.UI
{
    public class CMenuStrup : MenuStrip
    {
        public CMenuStrup()
        {
            BackColor = Color.FromArgb(237, 237, 237);
            Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));

            ForeColor = Color.FromArgb(70, 70, 70);
            RenderMode = ToolStripRenderMode.ManagerRenderMode;
        }
    }
}
