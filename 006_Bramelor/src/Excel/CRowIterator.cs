using System.Collections;

namespace Bramelor.Excel
{
    /// <summary> Enumerator for the cells of one row of an Excel range's value array.</summary>
    /// <remarks>CRangeIterator hands one out for each row; it enumerates itself.</remarks>
    public sealed class CRowIterator : IEnumerable, IEnumerator
    {
        private object[,] m_objRange;
        private int m_iRow;
        private int m_iCol;

        /// <param name="objRange">The range's values; the array itself is kept, not copied.</param>
        /// <param name="iRow">The row, as an index of the array's first dimension.</param>
        public CRowIterator(ref object[,] objRange, int iRow)
        {
            m_objRange = objRange;
            m_iRow = iRow;
            Reset();
        }

        public IEnumerator GetEnumerator()
        {
            return this;
        }

        /// <summary> sets iterator before the first cell of the row</summary>
        public void Reset()
        {
            m_iCol = m_objRange.GetLowerBound(1) - 1;
        }

        /// <summary> moves to the next cell of the row</summary>
        public bool MoveNext()
        {
            if (m_iCol >= m_objRange.GetUpperBound(1)) return false;
            m_iCol = m_iCol + 1;
            return true;
        }

        /// <summary> the value of the current cell</summary>
        public object Current
        {
            get { return m_objRange[m_iRow, m_iCol]; }
        }
    }
}
