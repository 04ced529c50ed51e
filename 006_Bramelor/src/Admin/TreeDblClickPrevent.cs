using System;
using System.Windows.Forms;

namespace Bramelor.Admin
{
    /// <summary>
    /// Cancels check box toggles made by a mouse click that comes within the system double-click
    /// time of the previous mouse-down; the TreeView counterpart of ListViewDblClickHack.
    /// </summary>
    class TreeDblClickPrevent
    {
        private TreeView tv;
        private long m_FirstMouseDownTime;
        private bool blnDoubleClick = false;

        public TreeDblClickPrevent(TreeView tv)
        {
            this.tv = tv;

            tv.BeforeCheck += new TreeViewCancelEventHandler(tv_BeforeCheck);
            tv.MouseDown += new MouseEventHandler(tv_MouseDown);
        }

        void tv_MouseDown(object sender, MouseEventArgs e)
        {
            // Ticks are 100 ns, so milliseconds times 10000 gives ticks.
            blnDoubleClick = DateTime.Now.Ticks - m_FirstMouseDownTime <=
                     SystemInformation.DoubleClickTime * 10000L;

            m_FirstMouseDownTime = DateTime.Now.Ticks;
        }

        void tv_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Checks set from code come with TreeViewAction.Unknown and always pass.
            if (e.Action != TreeViewAction.ByMouse)
                return;

            if (blnDoubleClick)
            {
                e.Cancel = true;
                return;
            }
            // Resetting the time makes the next mouse-down count as a first click.
            m_FirstMouseDownTime = 0;
        }
    }
}
