/*
 * Orders grid rows: null rows go last, total rows come before all others, and the remaining rows
 * follow the sort keys in list order, each ascending or descending.
 */
using System;
using System.Collections.Generic;

namespace Bramelor.UI.Grid
{
    public class SortComparer : IComparer<RowContext>
    {
        List<SortDescription> _sortList;
        List<RowContext> _totalRows;
        /// <summary>
        /// Keeps the given lists themselves, so later changes to them affect the comparisons that
        /// follow.
        /// </summary>
        public SortComparer(List<SortDescription> list,List<RowContext> totals)
        {
            _sortList = list;
            _totalRows = totals;
        }

        #region IComparer<RowContext> Members

        public int Compare(RowContext x, RowContext y)
        {
            int result = CompareNullValues(x, y);
            // CompareNullValues returns 2 when both rows are set; 0, 1 and -1 settle the order at
            // once.
            if (result < 2) return result;
            // Total rows are found by list lookup, so every comparison scans the totals list
            // twice; two totals, or two other rows, go on to the keys.
            bool xTotal = _totalRows.Contains(x);
            bool yTotal = _totalRows.Contains(y);
            if (xTotal && !yTotal) return -1;
            if (!xTotal && yTotal) return 1;
            result = SimpleCompare(x, y);
            return result;
        }

        /// <summary>
        /// Null and DBNull count as equal and sort after any set value; 2 marks that both are set.
        /// </summary>
        private int CompareNullValues(object x, object y)
        {
            if (IsNull(x) && IsNull(y)) return 0;
            if (IsNull(x)) return 1;
            if (IsNull(y)) return -1;
            return 2;
        }

        private static bool IsNull(object o)
        {
            return (o == null || o.Equals(DBNull.Value) );
        }

        /// <summary>
        /// The first key that tells the rows apart decides the order; later keys only break ties. A
        /// key whose x value is set but not IComparable is skipped unless the y value is null.
        /// </summary>
        private int SimpleCompare(RowContext x, RowContext y)
        {
            foreach (SortDescription sort in _sortList)
            {
                object xValue = x.Controller.GetValue(x, sort.SortDataProperty);
                object yValue = y.Controller.GetValue(y, sort.SortDataProperty);
                IComparable cmpx = xValue as IComparable;
                if (cmpx != null || IsNull(xValue) || IsNull(yValue))
                {
                    int temp = CompareNullValues(xValue, yValue);
                    if (temp == 2)
                        temp = cmpx.CompareTo(yValue);
                    if (temp != 0)
                    {
                        // Descending flips the sign, so nulls then sort before set values too.
                        if (sort.SortDirection == System.ComponentModel.ListSortDirection.Descending)
                            temp *= -1;
                        return temp;
                    }
                }
            }
            return 0;
        }

        #endregion

        public System.Collections.ObjectModel.ReadOnlyCollection<SortDescription> SortList
        {
            get { return _sortList.AsReadOnly(); }
        }
    }
}
