/*
 * Task command that uses Tool2NTree as its tree type with caption "Run21". After the base has
 * handled the new tree, it activates the root child named "Page 21".
 */
using System;
using System.Linq;


namespace Bramelor.Application.Tests
{
    public class Run21Command : ActivateTaskBase
    {
        public Run21Command(ITypedServiceProvider serviceProvider)
            : base(serviceProvider)
        {
            _treeType = typeof(Tool2NTree);
            this.Caption = "Run21";
        }

        protected override void OnTreeCreated(ApplicationWindowsTree tree)
        {
            base.OnTreeCreated(tree);
            // Single throws InvalidOperationException unless exactly one root child has this name.
            tree.RootWindow.Childs.Single(x => x.Name == "Page 21").Activate();
        }
    }
}
