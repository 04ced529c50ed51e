/*
 * Event data that carries the filter form it was built from, plus a settable filter name and a
 * Hashtable of filters for handlers.
 */
using System;
using System.Collections;
using Bramelor.Data;

namespace Bramelor.UI.Grid
{
    public class FilterEventsArgs : EventArgs
    {
        private FilterFormBase ffb;

        public string FilterName { get; set; }
        public Hashtable Filters { get; set; }

        public FilterEventsArgs(FilterFormBase filter)
        {
            ffb = filter;
           
        }

        public FilterFormBase FilterForm { get { return ffb; } }
    }
}
