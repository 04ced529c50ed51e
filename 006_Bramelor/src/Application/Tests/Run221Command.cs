/*
 * Task command that uses Tool2NTree with caption "Run221". After the base has handled the new
 * tree, it walks two levels, "Page 22" and then its child "Page 221", and activates that
 * grandchild.
 */
using System;
using System.Linq;


namespace Bramelor.Application.Tests
{
    public class Run221Command : ActivateTaskBase
    {
        public Run221Command(ITypedServiceProvider serviceProvider)
            : base(serviceProvider)
        {
            _treeType = typeof(Tool2NTree);
            this.Caption = "Run221";
        }

        protected override void OnTreeCreated(ApplicationWindowsTree tree)
        {
            base.OnTreeCreated(tree);
            // Either Single call throws InvalidOperationException unless exactly one child matches
            // at that level.
            tree.RootWindow.Childs.Single(x => x.Name == "Page 22").Childs.Single(x => x.Name == "Page 221").Activate();
        }
    }
}
