/*
 * Extension methods that set or test the Checked state of every item in a WinForms ListView;
 * IsCheckedAll stops at the first unchecked item and returns true for an empty list.
 */
using System.Windows.Forms;

namespace Bramelor.Admin
{
    public static class ListViewExtensions
    {
        public static void UncheckAllItems(this ListView lv)
        {
            foreach (ListViewItem lvi in lv.Items)
                lvi.Checked = false;
        }

        public static void CheckAllItems(this ListView lv)
        {
            foreach (ListViewItem lvi in lv.Items)
                lvi.Checked = true;
        }

        public static bool IsCheckedAll(this ListView lv)
        {
            foreach (ListViewItem lvi in lv.Items)
                if (!lvi.Checked)
                    return false;
            return true;
        }
    }
}
