/*
 * Adds a TreeView extension that clears the check box of every node at every depth, recursing
 * through each node's children.
 */
using System.Windows.Forms;

namespace Bramelor.Admin
{
    public static class TreeViewExtensions
    {
        public static void UncheckAllNodes(this TreeView tv)
        {
            UncheckNodes(tv.Nodes);
        }

        private static void UncheckNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode tn in nodes)
            {
                tn.Checked = false;
                UncheckNodes(tn.Nodes);
            }
        }
    }
}
