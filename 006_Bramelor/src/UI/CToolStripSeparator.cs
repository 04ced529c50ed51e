/*
 * Hosts a CSeparator on a tool strip as a thin vertical line of fixed size.
 */
#region Using directives

using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

using DesignerAvailability = System.Windows.Forms.Design.ToolStripItemDesignerAvailability;

#endregion

namespace Bramelor.UI
{
    [ToolStripItemDesignerAvailability(DesignerAvailability.ToolStrip)]
    public class CToolStripSeparator : CToolStripControlHost<CSeparator>
    {
        public CToolStripSeparator()
        {
            Target.AutoSize = false;
        }

        /// <summary>
        /// The separator is turned vertical each time the item moves to another strip, whatever
        /// that strip is.
        /// </summary>
        protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
        {
            base.OnParentChanged(oldParent, newParent);
            Target.Orientation = Orientation.Vertical;
                
        }

        /// <summary>
        /// The size is always 3 by 20, whatever space the strip offers.
        /// </summary>
        public override Size GetPreferredSize(Size constrainingSize)
        {
            return new Size(3,20);
        }
    }
}
