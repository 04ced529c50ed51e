/*
 * Hosts a ComboEdit on a tool strip, with an optional fixed width.
 */
#region Using directives

using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;

using DesignerAvailability = System.Windows.Forms.Design.ToolStripItemDesignerAvailability;
using Bramelor.UI.Editors;

#endregion

namespace Bramelor.UI
{
    public class CToolStripComboEdit : CToolStripControlHost<ComboEdit>
    {
        public CToolStripComboEdit()
        {
            PreferedWidth = 0;
        }

        public int PreferedWidth { get; set;}

        /// <summary>
        /// A PreferedWidth of 0 keeps the base size; any other value replaces only the width, so
        /// 150 gives 150 by the base height.
        /// </summary>
        public override Size GetPreferredSize(Size constrainingSize)
        {
            if (PreferedWidth == 0)
                return base.GetPreferredSize(constrainingSize);
            return new Size(PreferedWidth, base.GetPreferredSize(constrainingSize).Height);


        }
    }
}
