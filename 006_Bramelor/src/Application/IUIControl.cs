/*
 * Gives the main form and its window trees, and prepares a tree of a given type through an init
 * callback.
 */
using System;
using System.Windows.Forms;

namespace Bramelor.Application
{
    public delegate void InitTree(ApplicationWindowsTree tree);

    public interface IUIControl
    {
        Form MainWindow { get; }
        IApplicationWindowsTrees WindowsTrees { get; }

        ApplicationWindowsTree PrepareApplicationWindowsTree(Type treeType, InitTree tree);

    }
}
