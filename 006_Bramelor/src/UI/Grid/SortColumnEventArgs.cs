using System;
using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Carries a user's sort request on a column: the mouse button used, the sort context chosen
    /// (null for a left click, which only steps the column's own sort) and the column's current
    /// context (null when the column is not sorted).
    /// </summary>
    public class SortColumnEventArgs : EventArgs
    {
        private MouseButtons _button;
        private ColumnSortContext? _newSortContext;
        private ColumnSortContext? _currentSortContext;

        public SortColumnEventArgs(MouseButtons button, ColumnSortContext? newSortContext, ColumnSortContext? currentSortContext)
        {
            _button = button;
            _newSortContext = newSortContext;
            _currentSortContext = currentSortContext;
        }

        public MouseButtons Button
        {
            get { return _button; }
        }

        public ColumnSortContext? NewSortContext
        {
            get { return _newSortContext; }
        }

        public ColumnSortContext? CurrentSortContext
        {
            get { return _currentSortContext; }
        }
    }
}
