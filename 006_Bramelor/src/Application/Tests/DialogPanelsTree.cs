/*
 * Window tree whose root is built in the constructor around DialogPanelsWindow, receiving this
 * tree, then given its display name.
 */
using System.Windows.Forms;

namespace Bramelor.Application.Tests
{
    public class DialogPanelsTree : ApplicationWindowsTree
    {
        public DialogPanelsTree()
        {
            RootWindow = new ApplicationWindowInfrastructure<DialogPanelsWindow>(this);
            RootWindow.Name = "Dialog Constructor";
        }
    }
}
