using System;
using System.Collections.Generic;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Sort direction and sorted property of a list
    /// </summary>
    public struct SortDescription
    {
        /// <summary>
        /// Immutable value; set only by the constructor.
        /// </summary>
        private System.ComponentModel.ListSortDirection _sortDirection;
        private string _sortDataProperty;

        /// <summary>
        /// Construct a SortDescription
        /// </summary>
        /// <param name="direction">
        /// Ascending or Descending
        /// </param>
        /// <param name="dataProperty">
        /// property for sort
        /// </param>
        public SortDescription(System.ComponentModel.ListSortDirection direction, string dataProperty)
        {
            _sortDataProperty = dataProperty;
            _sortDirection = direction;
        }

        /// <summary>
        /// Ascending or Descending
        /// </summary>
        public System.ComponentModel.ListSortDirection SortDirection
        {
            get { return _sortDirection; }
        }

        /// <summary>
        /// property for sort
        /// </summary>
        public string SortDataProperty
        {
            get { return _sortDataProperty; }
        }
    }

    /// <summary>
    /// EventArgs for ListChanged event
    /// </summary>
    public class CollectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Stores the lists passed in without copying, so later changes by the caller show through.
        /// </summary>
        private List<RowContext> _changedRows;

        private List<ChangedActions> _actions;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="changedRows"></param>
        /// <param name="actions"></param>
        public CollectionChangedEventArgs(List<RowContext> changedRows, List<ChangedActions> actions)
        {
            // Rows and actions are kept as two separate lists; their pairing is left to the
            // caller.
            _changedRows = changedRows;
            _actions = actions;
        }

        /// <summary>
        /// Strategy: what should we do to list
        /// </summary>
        public List<ChangedActions> Actions
        {
            get { return _actions; }
        }

        /// <summary>
        /// Rows with changed elements
        /// </summary>
        public List<RowContext> ChangedRows
        {
            get { return _changedRows; }
        }
    }
}
