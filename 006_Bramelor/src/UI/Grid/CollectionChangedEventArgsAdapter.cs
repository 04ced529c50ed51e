/*
 * Brings collection-change notifications and binding-list change notifications into one shape, a
 * ListChangedType with an old and a new index, so one handler can process both.
 */
#region Using directives

using System;
using System.Data.OleDb;
using System.Windows.Forms;

#endregion

namespace Bramelor.UI.Grid
{
    internal sealed class CollectionChangedEventArgsAdapter
    {
        public System.ComponentModel.ListChangedType Action { get; set; }
        public int OldStartingIndex { get; set; }
        public int NewStartingIndex { get; set; }

        public CollectionChangedEventArgsAdapter(
            System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Each of the five collection actions maps to one list change type; Replace becomes
            // ItemChanged.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    Action = System.ComponentModel.ListChangedType.ItemAdded;
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    Action = System.ComponentModel.ListChangedType.ItemDeleted;
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    Action = System.ComponentModel.ListChangedType.ItemMoved;
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    Action = System.ComponentModel.ListChangedType.Reset;
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    Action = System.ComponentModel.ListChangedType.ItemChanged;
                    break;
            }
            // OldStartingIndex is copied as is, so it is -1 where the action has no old position.
            OldStartingIndex = e.OldStartingIndex;
            // A removal gives its index in NewStartingIndex, as a binding list's ItemDeleted does
            // in NewIndex.
            NewStartingIndex = e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove ? e.OldStartingIndex : e.NewStartingIndex;
        }
        /// <summary>
        /// List change events already use ListChangedType, so the type and both indexes are copied
        /// unchanged.
        /// </summary>
        public CollectionChangedEventArgsAdapter(
            System.ComponentModel.ListChangedEventArgs e)
        {
            Action = e.ListChangedType;
            OldStartingIndex = e.OldIndex;
            NewStartingIndex = e.NewIndex;
        }
    }
}
