/*
 * Wraps a view of a DataTable so binding code can treat it as a typed list of rows of type T while
 * keeping the view's sorting, filtering, searching and change notifications. The constructor picks
 * either the table's default view or a new DataView, and nearly every member forwards to that one
 * view. Typed members translate between the view's DataRowView items and their underlying DataRow,
 * while most object-based IList members pass values through unchanged. GroupBy2 can install a row
 * snapshot that replaces the view for enumeration only, and the view's change events reach
 * subscribers only while EnableEvents is true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ComponentModel;

namespace Bramelor.Application
{
    /// <summary>
    /// T should be the DataRow subclass the table's rows actually are; rows are converted with as,
    /// so a row of another type comes back as null from the typed indexer and enumerator.
    /// </summary>
    public class DataTableSource<T> : IList<T>, IListSource, IBindingListView where T : DataRow
    {
        /// <summary>
        /// The single view every member delegates to; members that cast it to DataView rely on it
        /// being one, which holds both for a table's default view and for a new DataView.
        /// </summary>
        IBindingListView _list;

        /// <summary>
        /// Uses the table's default view, so sort and filter changes made here are shared with
        /// anything else bound to that default view.
        /// </summary>
        public DataTableSource(DataTable table) : this(table, true) { }

        public DataTableSource(DataTable table, bool useDefault)
        {
            _list = ((IListSource)table).GetList() as IBindingListView;
            // With useDefault false, a separate DataView is created, so this source's sort and
            // filter stay independent of other bindings of the table.
            if (!useDefault)
                _list = new DataView(table);
            // The handler forwards the view's own sender and arguments, so subscribers see the
            // view, not this wrapper, as the sender, and events are dropped while EnableEvents is
            // false.
            _list.ListChanged += new ListChangedEventHandler((x, y) =>
            { if (_enableEvents)
                ListChanged?.Invoke(x, y); 
            });
        }

        #region IListSource Members
        bool IListSource.ContainsListCollection { get { return false; } }

        IList IListSource.GetList()
        {
            return _list;
        }
        #endregion

        public string Sort
        {
            get
            {
                // A DataView sort string, such as a column name followed by ASC or DESC.
                return (_list as DataView).Sort;
            }
            set
            {
                (_list as DataView).Sort = value;
            }
        }

        /// <summary>
        /// Accepts the pending changes of the rows behind the view (its table's rows).
        /// </summary>
        public void AcceptChanges()
        {
            (_list as DataView).Table.AcceptChanges();
        }

        /// <summary>
        /// Once set, the snapshot replaces the view for enumeration only; Count, the indexer and
        /// IndexOf keep reading the live view, and only a later GroupBy2 whose callback returns
        /// null clears it.
        /// </summary>
        IList<T> _groupBySnapshot;
        public void GroupBy2(Func<IBindingListView, IList<T>> getSnapshot, bool generateEvent)
        {
            _groupBySnapshot = getSnapshot(_list);
            // The Reset event is raised directly rather than through the constructor's handler, so
            // it goes out even while EnableEvents is false, with the view as sender and index -1.
            if (generateEvent)
                ListChanged?.Invoke(_list, new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        #region IList<T> Members

        public int IndexOf(T item)
        {
            // Linear scan comparing rows by reference, so the result is the position under the
            // view's current sort and filter, and a row filtered out of the view gives -1.
            for (int i = 0; i < _list.Count; i++)
                if ((_list[i] as DataRowView).Row == item)
                    return i;
            return -1;
        }

        public void Insert(int index, T item)
        {
            _list.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _list.RemoveAt(index);
        }

        public T this[int index]
        {
            get
            {
                // Each view item is a DataRowView, and its Row is returned.
                return (_list[index] as DataRowView).Row as T;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion

        #region ICollection<T> Members

        public void Add(T item)
        {
            // The view's IList.Add accepts no DataRow, so the row is added to the view's table.
            (_list as DataView).Table.Rows.Add(item);
        }

        public void Clear()
        {
            _list.Clear();
        }

        public bool Contains(T item)
        {
            return IndexOf(item) >= 0;
        }

        /// <summary>
        /// Rows are taken in view order into a temporary array and then copied, so the target needs
        /// room for Count rows from arrayIndex.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
            (from DataRowView x in _list select x.Row).ToArray().CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public bool IsReadOnly
        {
            get { return _list.IsReadOnly; }
        }

        public bool Remove(T item)
        {
            int index = IndexOf(item);
            if (index >= 0)
                _list.RemoveAt(index);
            // False is returned when the row is not present in the view.
            return index >= 0;
        }

        #endregion

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            // Once GroupBy2 has installed a snapshot, enumeration yields its rows instead of the
            // view's.
            if (_groupBySnapshot != null)
            {
                return _groupBySnapshot.GetEnumerator();
            }
            else
                return new DataRowViewEnumerator<T>(_list.GetEnumerator());
        }

        /// <summary>
        /// Adapts the view's non-generic enumerator, turning each DataRowView it yields into its
        /// DataRow typed as T1.
        /// </summary>
        class DataRowViewEnumerator<T1> : IEnumerator<T1> where T1: DataRow
        {
            IEnumerator _source;

            public DataRowViewEnumerator(IEnumerator source)
            {
                _source = source;
            }

            #region IEnumerator<T> Members

            T1 IEnumerator<T1>.Current
            {
                get { return (_source.Current as DataRowView).Row as T1;
                }
            }

            #endregion

            #region IDisposable Members

            public void Dispose()
            {
                // The wrapped enumerator is non-generic, so it is disposed only when it also
                // implements IEnumerator<T1>; the reference is released either way.
                if (_source is IEnumerator<T1>)
                    (_source as IEnumerator<T1>).Dispose();
                _source = null;
            }

            #endregion

            #region IEnumerator Members

            public object Current
            {
                get { return (this as IEnumerator<T1>).Current; }
            }

            public bool MoveNext()
            {
                return _source.MoveNext();
            }

            public void Reset()
            {
                _source.Reset();
            }

            #endregion
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IBindingListView Members

        public void AddIndex(PropertyDescriptor property)
        {
            _list.AddIndex(property);
        }

        /// <summary>
        /// Returns the new item as the view creates it, a DataRowView rather than a DataRow.
        /// </summary>
        public object AddNew()
        {
            return _list.AddNew();
        }

        public bool AllowEdit
        {
            get { return _list.AllowEdit; }
        }

        public bool AllowNew
        {
            get { return _list.AllowNew; }
        }

        public bool AllowRemove
        {
            get { return _list.AllowRemove; }
        }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            ((IBindingList)_list).ApplySort(property, direction);
        }

        public int Find(PropertyDescriptor property, object key)
        {
            return _list.Find(property, key);
        }

        public bool IsSorted
        {
            get { return _list.IsSorted; }
        }

        bool _enableEvents = true;
        /// <summary>
        /// When false, the view's change events are swallowed by the constructor's handler; the
        /// Reset raised by GroupBy2 is not affected.
        /// </summary>
        public bool EnableEvents { get { return _enableEvents; } set { _enableEvents = value; } }

        public event ListChangedEventHandler ListChanged;
        
        
        #endregion

        #region IBindingList Members


        public void RemoveIndex(PropertyDescriptor property)
        {
            _list.RemoveIndex(property);
        }

        public void RemoveSort()
        {
            _list.RemoveSort();
        }

        public ListSortDirection SortDirection
        {
            get { return _list.SortDirection; }
        }

        public PropertyDescriptor SortProperty
        {
            get { return _list.SortProperty; }
        }

        public bool SupportsChangeNotification
        {
            get { return _list.SupportsChangeNotification; }
        }

        public bool SupportsSearching
        {
            get { return _list.SupportsSearching; }
        }

        public bool SupportsSorting
        {
            get { return _list.SupportsSorting; }
        }

        #endregion

        #region IList Members

        /// <summary>
        /// These object overloads hand values to the view unchanged, so they work on the view's own
        /// items without the DataRow translation the typed overloads do.
        /// </summary>
        public int Add(object value)
        {
            return _list.Add(value);
        }

        public bool Contains(object value)
        {
            return _list.Contains(value);
        }

        public int IndexOf(object value)
        {
            return _list.IndexOf(value);
        }

        public void Insert(int index, object value)
        {
            _list.Insert(index, value);
        }

        public bool IsFixedSize
        {
            get { return _list.IsFixedSize; }
        }

        public void Remove(object value)
        {
            _list.Remove(value);
        }

        object IList.this[int index]
        {
            get
            {
                // Unlike the other object members, this indexer unwraps the DataRowView and
                // returns its DataRow.
                return (_list[index] as DataRowView).Row;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion

        #region ICollection Members

        public void CopyTo(Array array, int index)
        {
            // Copies the view's own items, not their rows as CopyTo(T[]) does.
            _list.CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            get { return _list.IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return _list.SyncRoot; }
        }

        #endregion

        #region IBindingListView Members

        public void ApplySort(ListSortDescriptionCollection sorts)
        {
            _list.ApplySort(sorts);
        }

        /// <summary>
        /// The filter is applied by the view, so it changes which rows Count, the indexer and
        /// IndexOf see, and enumeration too unless a GroupBy2 snapshot is set.
        /// </summary>
        public string Filter
        {
            get
            {
                return _list.Filter;
            }
            set
            {
                _list.Filter = value;
            }
        }

        public void RemoveFilter()
        {
            _list.RemoveFilter();
        }

        public ListSortDescriptionCollection SortDescriptions
        {
            get
            {
                return _list.SortDescriptions;
            }
        }

        public bool SupportsAdvancedSorting
        {
            get 
            {
                return _list.SupportsAdvancedSorting;
            }
        }

        public bool SupportsFiltering
        {
            get 
            {
                return _list.SupportsFiltering;
            }
        }

        #endregion
    }

}
