/*
 * Carries a filter item kind and its item object as event data, both fixed at construction in
 * read-only fields.
 */
using System;

namespace Bramelor.UI
{
    public class CallFilterEventArgs : EventArgs
    {
        public readonly FilterItemType FilterItemType;
        public readonly object Item;
        public CallFilterEventArgs(FilterItemType itemType, object opItem)
        {
            FilterItemType = itemType;
            Item = opItem;
        }
    }

}
