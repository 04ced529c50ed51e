using System.Windows.Forms.Design;

namespace Bramelor.UI.ExpandPanel
{
    /// <summary>
    /// Design-time support for the containers of group panels (ExpandableGroupsContainer and the
    /// older CFilterGroupsContainer): a parent designer, so panels can be dropped on them.
    /// </summary>
    internal class ExpandableGroupsContainerDesiner : ParentControlDesigner
    {
    }

    /// <summary>
    /// Design-time support for a group's body. The body fills its group, so it offers no grab
    /// handles.
    /// </summary>
    internal class BodyPanelDesigner : ParentControlDesigner
    {
        public override SelectionRules SelectionRules
        {
            get { return SelectionRules.Visible; }
        }
    }
}
