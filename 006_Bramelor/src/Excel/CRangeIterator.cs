using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Bramelor.Excel.Interop;

namespace Bramelor.Excel
{
    /// <summary> Enumerator for Excel range objects.</summary>
    /// <remarks>
    /// <para>You do not instantiate CEnumeratorEx directly. Instead, you use the 
    /// CRange:GetEnumerator method to return an enumerator for a specified range 
    /// of cells.</para>
    /// <para>Range objects can only be enumerated by rows, where the BOF and EOF 
    /// functions refer to the rows.  If you want to enumerate columns then you 
    /// should use the method CRange::Transpose to generate a range object where 
    /// the rows and columns are swapped.</para>
    /// <para>This class is a managed interface to the CEnumeratorEx object.</para>
    /// </remarks>
    public sealed class CRangeIterator : IEnumerator
    {
        #region Members

        private object[,] m_objRange;
        private int m_iRow;
        private int m_iRowNum;
        private int m_iMaxCol;


        #endregion

        #region Constructor

        /// <summary> Enumerator for Excel range objects.</summary>
        /// <param name="objRange">
        /// A collection of items represented by a two dimensional array.</param>
        /// <remarks>
        /// Constructs a managed object initializing its properites.
        /// </remarks>
        public CRangeIterator(object[,] objRange)
        {
            // The array reference is stored, not copied, so later changes to the array show
            // through this iterator.
            m_objRange = objRange;
            m_iRow = m_objRange.GetLowerBound(0) - 1;
            m_iRowNum = m_objRange.GetUpperBound(0);
            m_iMaxCol = m_objRange.GetLength(1) - 1;
        }
        #endregion

        #region Implement IEnumerator
        /// <summary> sets iterator to beginning of range</summary>
        public void Reset()
        {
            // Restores the row index the constructor starts from.
            m_iRow = m_objRange.GetLowerBound(0) - 1;
        }

        /// <summary> moves to the next row in the range</summary>
        /// <returns> true if there are additional rows, false otherwise </returns>
        public bool MoveNext()
        {
            // check if at the end of range
            if (m_iRow >= m_iRowNum) return false;
            // sets it to the next row
            m_iRow = m_iRow + 1;
            return true;
        }

        /// <summary> the current range object</summary>
        /// <value> Returns an IEnumerable object representing the current row</value>
        public object Current
        {
            // returns the current row for this range object
            get
            {
                // Each read of Current builds a new CRowIterator for the current row. The array is
                // passed by ref.
                return new CRowIterator(ref m_objRange, m_iRow);
            }
        }

        #endregion	// Implement IEnumerator
    }
}
