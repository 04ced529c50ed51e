/*
 * Stops a double-click on a ListView item from toggling its check box. Each mouse press is timed
 * against the system double-click interval, and an ItemCheck raised during a double-click keeps
 * the item's current value.
 */
using System;
using System.Windows.Forms;

namespace Bramelor.Admin
{
    class ListViewDblClickHack
    {
        private ListView lv;
        private long m_FirstMouseDownTime;
        private bool blnDoubleClick = false;

        public ListViewDblClickHack(ListView lv)
        {
            this.lv = lv;

            lv.ItemCheck += new ItemCheckEventHandler(lv_ItemCheck);
            lv.MouseDown += new MouseEventHandler(lv_MouseDown);
        }

        void lv_MouseDown(object sender, MouseEventArgs e)
        {
            // DoubleClickTime is in milliseconds and a tick is 100 ns, so it is multiplied by
            // 10000: 500 ms becomes 5,000,000 ticks.
            bool MS = DateTime.Now.Ticks - m_FirstMouseDownTime >
                     SystemInformation.DoubleClickTime * 10000L;

            if (!MS)
            {
                blnDoubleClick = true;
            }
            else
            {
                blnDoubleClick = false;
            }

            m_FirstMouseDownTime = DateTime.Now.Ticks;
        }
        void lv_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (blnDoubleClick)
            {
                e.NewValue = e.CurrentValue;
                return;
            }
            blnDoubleClick = false;
            // Resetting the time to 0 makes the next press count as a first click.
            m_FirstMouseDownTime = 0;
        }
    }
}
