/*
 * Event data carrying the RowContext passed to the constructor, exposed read-only through Row.
 */
using System;

namespace Bramelor.UI.Grid
{
    public class RowStateChangedArgs : EventArgs
    {
        private RowContext _row;

        public RowStateChangedArgs( RowContext row )
        {
            _row = row;
        }

        public RowContext Row
        {
            get
            {
                return _row;
            }
        }
    }
}
