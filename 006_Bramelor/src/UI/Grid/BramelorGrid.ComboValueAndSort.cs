/*
 * Holds two data carriers for the grid. One is an event-argument object that passes a grid, row
 * index and combo value to handlers. The other pairs a sort order with a direction. Handlers may
 * replace Value and set Result, while Grid and RowIndex are fixed when the object is built.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Event data for a combo column value; only Value and Result can be changed after
    /// construction.
    /// </summary>
    public sealed class ComboEditColumnValueEventArgs : EventArgs
    {
        private BramelorGrid _grid;
        private object _value;
        private int _rowIndex;
        private bool _result;

        public BramelorGrid Grid
        {
            get
            {
                return this._grid;
            }
            private set
            {
                this._grid = value;
            }
        }

        public object Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }

        public int RowIndex
        {
            get
            {
                return this._rowIndex;
            }
            private set
            {
                this._rowIndex = value;
            }
        }

        public bool Result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }

        public ComboEditColumnValueEventArgs(BramelorGrid grid, int rowIndex, object value)
        {
            this.Grid = grid;
            this.RowIndex = rowIndex;
            // Result starts as true, so a handler that leaves it untouched keeps that outcome.
            this.Result = true;
            this.Value = value;
        }
    }

    /// <summary>
    /// As a value type, copies are independent, and a default instance has order 0 and Ascending
    /// direction, since Ascending is the enum's zero value.
    /// </summary>
    public struct ColumnSortContext
    {
        private System.ComponentModel.ListSortDirection _sortDirection;
        private int _sortOrder;

        public ColumnSortContext(int order, System.ComponentModel.ListSortDirection direction)
        {
            _sortDirection = direction;
            _sortOrder = order;
        }

        public System.ComponentModel.ListSortDirection SortDirection
        {
            get { return _sortDirection; }
            set { _sortDirection = value; }
        }

        public int SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }

        /// <summary>
        /// Both fields must match, so order 1 Ascending and order 1 Descending are unequal.
        /// </summary>
        public static Boolean operator == (ColumnSortContext sc1, ColumnSortContext sc2)
        {
            if (sc1.SortDirection == sc2.SortDirection && sc1.SortOrder == sc2.SortOrder )
                return true;
            else
                return false;
        }

        public static Boolean operator !=(ColumnSortContext sc1, ColumnSortContext sc2)
        {
            // Defined as the negation of == so the two operators always agree.
            return !(sc1 == sc2);
        }
    }
}
