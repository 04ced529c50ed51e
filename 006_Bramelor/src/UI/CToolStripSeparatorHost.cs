/*
 * Hosts a CSeparator that is a vertical divider on a status strip and a horizontal rule anywhere
 * else, with its own bounds, margin and padding outside context menus.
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
    [ToolStripItemDesignerAvailability(DesignerAvailability.StatusStrip)]
    public class CToolStripSeparatorHost : CToolStripControlHost<CSeparator>
    {
        public CToolStripSeparatorHost()
        {
            Target.AutoSize = false;
            AutoSize = false;            
        }

        public override Rectangle Bounds
        {
            get { 
                if(Owner == null || Target.Orientation == Orientation.Vertical)
                    return base.Bounds;
                var r = base.Bounds;
                if (r.IsEmpty) return r;
                return new Rectangle(1, r.Top, 400, 3);
            }            
        }

        protected override Padding DefaultMargin
        {
            get
            {
                // Outside a context menu the item gets 3 pixels above, 2 below and no side margin.
                if (Parent is ContextMenuStrip)
                {
                    return base.DefaultMargin;
                }
                else
                {
                    return new Padding(0, 3, 0,2);
                }
            }
        }

        protected override Padding DefaultPadding
        {
            get
            {
                if (Parent is ContextMenuStrip)
                {
                    return base.DefaultPadding;
                }
                else
                {
                    return new Padding(0, 0, 0, 0);
                }
            }
        }

        /// <summary>
        /// Orientation follows the new parent, and the size is reset to 20 by 20 on every move.
        /// </summary>
        protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
        {
            base.OnParentChanged(oldParent, newParent);
            Target.Orientation = newParent is StatusStrip ? Orientation.Vertical : Orientation.Horizontal;

            Size = new Size(20, 20);          
        }

       
    }
}
