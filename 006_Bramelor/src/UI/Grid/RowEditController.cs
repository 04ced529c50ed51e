/*
 * Two event-argument classes, each carrying one flag, ViewOnly or Cancel; both are false unless a
 * handler sets them.
 */
using System;

namespace Bramelor.UI.Grid
{
    public class EditEventArgs: EventArgs
    {
        private bool viewOnly = false;

        public bool ViewOnly
        {
            get { return viewOnly; }
            set { viewOnly = value; }
        }
    }

    public class NewEventArgs: EventArgs
    {
        private bool cancel = false;

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }                
}
