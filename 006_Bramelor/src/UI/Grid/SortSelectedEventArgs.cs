/*
 * Carries the nullable sort context of a sort-selection event, which may be null when no context
 * applies.
 */
using System;
using System.Windows.Forms;
using Bramelor.Properties;

namespace Bramelor.UI.Grid
{
    public class SortSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor, so it never changes afterwards.
        /// </summary>
        private ColumnSortContext? _sortContext;

        public SortSelectedEventArgs(ColumnSortContext? context)
        {
            _sortContext = context;
        }

        /// <summary>
        /// Context which called event
        /// </summary>
        public ColumnSortContext? SortContext
        {
            get
            {
                return _sortContext;
            }
        }
    }
}
