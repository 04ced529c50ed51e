/*
 * Carries the previous and the new current row index of a grid; both are fixed when the event data
 * is created.
 */
using System;

namespace Bramelor.UI.Grid
{
    public class CurrentRowChangedEventArgs : EventArgs
    {
        int _oldRowIndex;
        int _newRowIndex;
        public CurrentRowChangedEventArgs(int oldRowIndex, int newRowIndex)
        {
            _oldRowIndex = oldRowIndex;
            _newRowIndex = newRowIndex;
        }
        public int NewRowIndex
        {
            get { return _newRowIndex; }
        }
        public int OldRowIndex
        {
            get { return _oldRowIndex; }
        }
    }
}
