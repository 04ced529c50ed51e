/*
 * A panel with a fixed light gray background whose AutoScroll always reads true; it is hidden from
 * the toolbox and uses the expandable-groups designer at design time.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
using Bramelor.UI;

namespace Bramelor.UI.FilterGroupsContainer
{
    [Designer(typeof(Bramelor.UI.ExpandPanel.ExpandableGroupsContainerDesiner))]
    [ToolboxItem(false)]
    [Obsolete]
    sealed class CFilterGroupsContainer : System.Windows.Forms.Panel
    {
        public CFilterGroupsContainer()
        {
            BackColor = Color.FromArgb(237, 237, 237);
        }

        public override bool AutoScroll
        {
            get
            {
                return true;
            }
            // Assignments are discarded, so scrolling stays enabled whatever the designer or
            // calling code sets.
            set
            {
            }
        }

    }
}
