using System;
using System.Windows.Forms;

namespace Bramelor.Application.Tests.TreeWindows
{
    /// <summary>
    /// Developer Tools > Navigation Manager: the open tabs of the main window with their windows,
    /// as trees; a double click on one activates its tab and the window.
    /// </summary>
    public class NavigationManagerWindow : ApplicationWindow
    {
        private readonly TreeView treeView = new TreeView { Dock = DockStyle.Fill };

        protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
        {
            base.InitializeWindowInfrastructure(infrastructure);
            treeView.NodeMouseDoubleClick += delegate(object sender, TreeNodeMouseClickEventArgs e)
            {
                IApplicationWindowInfrastructure window = e.Node.Tag as IApplicationWindowInfrastructure;
                if (window != null && window.Tree.Activate())
                    window.Activate();
            };
            BasePanel.Controls.Add(treeView);
        }

        protected internal override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            Infrastructure.Refresh();
        }

        protected internal override void OnRefresh(EventArgs e)
        {
            base.OnRefresh(e);
            treeView.Nodes.Clear();
            foreach (ApplicationWindowsTree tree in Infrastructure.Tree.ServiceProvider.GetService<IUIControl>().WindowsTrees)
            {
                TreeNode node = treeView.Nodes.Add(tree.Caption);
                node.Nodes.Add(Node(tree.RootWindow));
            }
            treeView.ExpandAll();
        }

        private static TreeNode Node(IApplicationWindowInfrastructure window)
        {
            TreeNode node = new TreeNode(window.Name) { Tag = window };
            foreach (IApplicationWindowInfrastructure child in window.Childs)
                node.Nodes.Add(Node(child));
            return node;
        }
    }
}
