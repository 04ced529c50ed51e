/*
 * Event data carrying one SelectedRowsChangedType value that describes a change to the selected
 * rows.
 */
using System;

namespace Bramelor.UI.Grid
{
    public class SelectedRowsChangedEventArgs : EventArgs
    {
        private SelectedRowsChangedType _type;

        public SelectedRowsChangedEventArgs(SelectedRowsChangedType t)
        {
            _type = t;
        }
        /// <summary>
        /// There is no setter, so handlers always read the value passed to the constructor.
        /// </summary>
        public SelectedRowsChangedType Type
        {
            get { return _type; }
        }
    }
}
