/*
 * Keeps one flat, ordered list of row contexts for a grid over a bound data source, along with the
 * selected rows and the index of the current row. Build asks a subclass for rows and totals and
 * puts the totals at the top. Sort, Expand, Collapse and RemoveRow then rearrange that same list
 * in place and raise RowCollectionChanged, SelectedRowsChanged or Sorted. Change notifications
 * from the source, through INotifyCollectionChanged or IBindingList, are mapped onto the same list
 * operations. Reading values, totals and importance is left to subclasses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Collections.Specialized;

namespace Bramelor.UI.Grid
{
	public abstract partial class ControllerBase : Component
	{
		private object _dataSource = null; // источник данных. Например список
		private List<RowContext> _selectedRows;
		/// <summary>
		/// The flat visible list that Rows, the indexer and CurrentRowIndex refer to; a child row
		/// is in it only while its ancestors are expanded.
		/// </summary>
		private List<RowContext> _allRows;
		/// <summary>
		/// Total rows in the same relative order as at the head of _allRows; expanding or
		/// collapsing a total also updates its descendants here, so the two lists stay aligned.
		/// </summary>
		private List<RowContext> _totalRows;

		/// <summary>
		/// The last non-empty order passed to Sort; Expand reuses it so newly shown children follow
		/// the same order.
		/// </summary>
		private List<SortDescription> _sortList;
#region row properties
		private string _importanceProperty;
		private string _totalProperty;
#endregion

		private string autoFilter;

		public event EventHandler<NeedFilterEventArgs> NeedFilter;
		/// <summary>
		/// Stores the filter first, which pushes it into the data source, and only then raises
		/// NeedFilter with this controller as sender.
		/// </summary>
		internal void NeedFilterNotify(object sender, NeedFilterEventArgs e)
		{
			AutoFilter = e.Filter;
			if (NeedFilter != null)
				NeedFilter(this, e);
		}

		/// <summary>
		/// -1 means no current row; since it indexes _allRows, every insert or removal before it
		/// has to shift it.
		/// </summary>
		private int _currentRowIndex = -1;

		public ControllerBase()
		{
			_allRows = new List<RowContext>();
			_totalRows = new List<RowContext>();
			_selectedRows = new List<RowContext>();
			_sortList = new List<SortDescription>();
		}

		/// <summary>
		/// A null source empties all lists instead. The current row index is not touched here.
		/// Selection is rebuilt only from rows in the new flat list that are already flagged
		/// Selected, followed by one Undefined selection event.
		/// </summary>
		public void Build(string totalProperty)
		{
			if (DataSource == null)
			{
				Clear();
				return;
			}

			List<RowContext> rows, totals;
			BuildRows(totalProperty, out rows, out totals);

			_allRows = rows;
			_totalRows = totals;

			AddTotals();

			_selectedRows = _allRows.FindAll(SelectedItem);

			OnSelectedRowsCollectionChanged(this, new SelectedRowsChangedEventArgs(SelectedRowsChangedType.Undefined));
		}

		/// <summary>
		/// Inserts at position 0 walking backwards so the totals keep their order: totals [A, B]
		/// over rows [x, y] give [B, x, y], then [A, B, x, y].
		/// </summary>
		private void AddTotals()
		{
			for (int i = _totalRows.Count - 1; i >= 0; i--)
			{
				RowContext rc = _totalRows[i];
				_allRows.Insert(0, rc);
			}
		}

		private void Clear()
		{
			_allRows.Clear();
			_totalRows.Clear();
			_selectedRows.Clear();

			CurrentRowIndex = -1;

			OnSelectedRowsCollectionChanged(this, 
				new SelectedRowsChangedEventArgs(SelectedRowsChangedType.Undefined));
		}

		protected abstract void BuildRows(string totalProperty, 
			out List<RowContext> rows, out List<RowContext> totals);

		public abstract Importance GetRowImportance(RowContext row, string importanceProperty);

		public abstract object GetValue(RowContext row, string dataProperty);

		public abstract void SetValue(RowContext row, string dataProperty, object value);

		public abstract bool IsTotal(RowContext row, string totalProperty);

		private bool TotalRow(RowContext r)
		{
			return _totalRows.Contains(r);
		}

		private bool SelectedItem(RowContext r)
		{
			return r.Selected;
		}

		/// <summary>
		/// Sort and the source-index mapping work only on these parentless rows.
		/// </summary>
		private bool RootElement(RowContext r)
		{
			return r.Parent == null;
		}

		/// <summary>
		/// Writes each given property through SetValue, then sets selection; SelectRow and
		/// UnSelectRow do nothing when the row already has that state.
		/// </summary>
		public virtual void CommitRow(RowContext row, Dictionary<string, object> values, bool selected)
		{
			foreach (string property in values.Keys)
			{
				var value = values[property];
				SetValue(row, property, value);
			}

			if (selected) SelectRow(row);
			else UnSelectRow(row);
		}

		public void Sort()
		{
			Sort(_sortList);
		}

		/// <summary>
		/// An empty list only raises Sorted, leaving both the order and the stored sort list as
		/// they were. Otherwise roots are sorted with a comparer that also receives the totals, and
		/// the flat list is rebuilt root by root, each followed by its flattened descendants.
		/// </summary>
		public void Sort(List<SortDescription> list)
		{
			if (list.Count == 0)
			{
				OnSorted(this, EventArgs.Empty);
				return;
			}

			// Kept as an object because its index changes with the new order.
			var curRow = CurrentRow;

			_sortList = list;

			var comparer = new SortComparer(_sortList, _totalRows);

			var items = _allRows.FindAll(RootElement);
			items.Sort(comparer);

			_allRows = new List<RowContext>();
			foreach (var item in items)
			{
				_allRows.Add(item);
				//если есть выделенные элементы, то они отсортировались сами так как имели ссылку на РоуКонтекст. 
				//Так что чилдов только добавляем в конец
				var list2 = item.GetFlattenView(comparer);
				_allRows.AddRange(list2);
			}

			// Written to the field, bypassing the setter: no CurrentRowChanged is raised and no
			// row's current mark changes. With no current row the index stays -1.
			this._currentRowIndex = Rows.IndexOf(curRow);
			OnSorted(this, EventArgs.Empty);
		}

		/// <summary>
		/// Выделить строку
		/// </summary>
		/// <param name="rowIndex">Порялковый номер строки</param>
		public void SelectRow(int rowIndex)
		{
			SelectRow(_allRows[rowIndex]);
		}

		/// <summary>
		/// Raises one event per row whose state changes, then recurses into every child node,
		/// collapsed or not: a parent with two unselected leaf children raises three events.
		/// </summary>
		public void SelectRow(RowContext row)
		{
			if (row.Selected) // уже выделена, ничего не делаем
				return;

			row.Selected = true;
			_selectedRows.Add(row);

			OnSelectedRowsCollectionChanged(this, 
				new SelectedRowsChangedEventArgs(SelectedRowsChangedType.One));

			foreach (var r in row.Nodes)
			{
				SelectRow(r);
			}
		}

		public void UnSelectRow(int rowIndex)
		{
			UnSelectRow(_allRows[rowIndex]);
		}

		private void UnSelectRow(RowContext row)
		{
			if (!row.Selected) // уже не выделена, ничего не делаем
				return;

			row.Selected = false;
			_selectedRows.Remove(row);

			OnSelectedRowsCollectionChanged(this, 
				new SelectedRowsChangedEventArgs(SelectedRowsChangedType.One));

			foreach (var r in row.Nodes)
			{
				UnSelectRow(r);
			}
		}

		/// <summary>
		/// Changes selection without per-row events and visits all child nodes even when this row
		/// already matched. manualRemove leaves _selectedRows alone because the caller clears it in
		/// one go.
		/// </summary>
		private void SetSelectedRowSilent(RowContext rc, bool selected, bool manualRemove)
		{
			if (rc.Selected != selected)
			{
				rc.SetSelectedSilent(selected);

				if (selected)
					_selectedRows.Add(rc);
				else
					if (!manualRemove)
						_selectedRows.Remove(rc);
			}

			foreach (var r in rc.Nodes)
				SetSelectedRowSilent(r, selected, manualRemove);
		}

		/// <summary>
		/// Выделить все строки
		/// </summary>
		public void SelectAll()
		{
			// Visible children are reached both here and through their parents; the state check
			// keeps them from being added twice.
			foreach (RowContext rc in _allRows)
				SetSelectedRowSilent(rc, true, false);

			OnSelectedRowsCollectionChanged(this, new SelectedRowsChangedEventArgs(SelectedRowsChangedType.Undefined));
		}

		/// <summary>
		/// Выделить указанные строки
		/// </summary>
		/// <param name="rows"></param>
		public void SelectRows(IEnumerable<RowContext> rows)
		{
			// A row of another controller throws; rows handled before it stay selected and no
			// event is raised.
			foreach (RowContext rc in rows)
			{
				if (!ReferenceEquals(rc.Controller, this))
					throw new InvalidOperationException();

				SetSelectedRowSilent(rc, true, false);
			}

			OnSelectedRowsCollectionChanged(this, new SelectedRowsChangedEventArgs(SelectedRowsChangedType.Undefined));
		}

		public void UnSelectAll()
		{
			foreach (RowContext rc in _allRows)
				SetSelectedRowSilent(rc, false, true);

			_selectedRows.Clear();

			OnSelectedRowsCollectionChanged(this, new SelectedRowsChangedEventArgs(SelectedRowsChangedType.Undefined));
		}

		/// <summary>
		/// Развернуть все строки, имеющие вложеннные
		/// </summary>
		public void ExpandAll()
		{
			// Count is re-read on every pass, so children inserted by Expand(i) are visited next
			// and expanded too, down the whole tree.
			for (int i = 0; i < _allRows.Count; i++)
				Expand(i);
		}

		/// <summary>
		/// Развернуть строку по указанному индексу
		/// </summary>
		/// <param name="index">Номер строки</param>
		public void Expand(int index)
		{
			RowContext row = _allRows[index];
			if (row.Expanded) return;

			// Gets the newly visible rows in display order, or null when there are none. They go
			// right after the row, and also right after it in _totalRows when it is a total;
			// expanding row 3 with two children puts them at 4 and 5.
			List<RowContext> flattened = row.Expand(new SortComparer(_sortList, _totalRows));

			if (flattened == null) return;

			bool isTotal = false;
			int totalIndex = -1;

			if (_totalRows.Contains(row))
			{
				totalIndex = _totalRows.IndexOf(row);
				isTotal = true;
			}

			List<ChangedActions> actions = new List<ChangedActions>(flattened.Count);

			for (int i = 0; i < flattened.Count; i++)
			{
				actions.Add(ChangedActions.Added);
				if (isTotal)
					_totalRows.Insert(totalIndex + i + 1, flattened[i]);
				_allRows.Insert(index + i + 1, flattened[i]);
			}

			OnSelectedRowsCollectionChanged(this, new SelectedRowsChangedEventArgs(SelectedRowsChangedType.Undefined));
			OnRowCollectionChanged(this, new CollectionChangedEventArgs(flattened, actions));
		}

		/// <summary>
		/// Свернуть все строки
		/// </summary>
		public void CollapseAll()
		{
			// After Collapse(i) the rows that followed i are gone, so the next pass lands on the
			// next sibling or root.
			for (int i = 0; i < _allRows.Count; i++)
				Collapse(i);
		}

		/// <summary>
		/// Свернуть строку по указанному индексу
		/// </summary>
		/// <param name="index">Номер строки</param>
		public void Collapse(int index)
		{
			RowContext row = _allRows[index];
			if (!row.Expanded) return;

			// The returned descendants sit right after the row, so removing at index + 1 once for
			// each of them takes them all out; each has its state cleared first.
			List<RowContext> flattened = row.Collapse();
			if (flattened == null)
				return;

			bool isTotal = false;
			int totalIndex = -1;

			if (_totalRows.Contains(row))
			{
				totalIndex = _totalRows.IndexOf(row);
				isTotal = true;
			}

			List<ChangedActions> actions = new List<ChangedActions>(flattened.Count);

			for (int i = 0; i < flattened.Count; i++)
			{
				flattened[i].ClearState();
				actions.Add(ChangedActions.Deleted);
				if (isTotal)
					_totalRows.RemoveAt(totalIndex + 1);
				_allRows.RemoveAt(index + 1);
			}


			OnSelectedRowsCollectionChanged(this, new SelectedRowsChangedEventArgs(SelectedRowsChangedType.Undefined));
			OnRowCollectionChanged(this, new CollectionChangedEventArgs(flattened, actions));
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string AutoFilter
		{
			get { return autoFilter; }
			set
			{
				// The source must implement IBindingListView; otherwise the cast throws after the
				// field is already set.
				autoFilter = value;
				((IBindingListView)DataSource).Filter = value;
			}
		}


		[Browsable(false)]
		public ReadOnlyCollection<RowContext> TotalRows
		{
			get { return _totalRows.AsReadOnly(); }
		}

		[Browsable(false)]
		public ReadOnlyCollection<RowContext> SelectedRows
		{
			get { return _selectedRows.AsReadOnly(); }
		}

		[Browsable(false)]
		public ReadOnlyCollection<RowContext> Rows
		{
			get { return _allRows.AsReadOnly(); }
		}

		[Browsable(false)]
		public object DataSource
		{
			get { return _dataSource; }
			set { SetDataSource(value, false, false); }
		}

		public void ReloadDataSource()
		{
			SetDataSource(_dataSource, false, true);
		}

		public void SetDataSourceSilent(object dataSource)
		{
			SetDataSource(dataSource, true, false);
		}

		/// <summary>
		/// The same object is a no-op unless reloading; silent suppresses DataSourceChanged. Rows
		/// are not rebuilt here.
		/// </summary>
		private void SetDataSource(object dataSource, bool silent, bool reloading)
		{
			object oldValue = _dataSource;

			if (oldValue == dataSource && !reloading)
				return;

			_dataSource = dataSource;

			// A reload of the same source keeps its subscription as it stands: subscribing again
			// would attach the handlers twice, and subscribing anew during the source's own change
			// event would put them after the source's other listeners.
			if (oldValue != dataSource)
			{
				UnsubscribeDataSource(oldValue);
				SubscribeDataSource(_dataSource);
			}

			if (!silent)
				OnDataSourceChanged(this, EventArgs.Empty);
		}

		public string ImportanceProperty
		{
			get { return _importanceProperty; }
			set
			{
				string oldValue = _importanceProperty;
				if (oldValue == value) return;
				_importanceProperty = value;
				OnImportancePropertyChanged(this, EventArgs.Empty);
			}
		}

		public string TotalProperty
		{
			get { return _totalProperty; }
			set
			{
				string oldValue = _totalProperty;
				if (oldValue == value) return;
				_totalProperty = value;
				OnTotalPropertyChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// A source implementing both interfaces gets both handlers.
		/// </summary>
		protected virtual void SubscribeDataSource(object newDataSource)
		{
			INotifyCollectionChanged notify = newDataSource as INotifyCollectionChanged;
			if (notify != null) notify.CollectionChanged += notify_CollectionChanged;

			IBindingList list = newDataSource as IBindingList;
			if (list != null) list.ListChanged += list_ListChanged;
		}

		private void notify_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			UnderlyingCollectionChanged(new CollectionChangedEventArgsAdapter(e));
		}

		private void list_ListChanged(object sender, ListChangedEventArgs e)
		{
			UnderlyingCollectionChanged(new CollectionChangedEventArgsAdapter(e));
		}

		protected virtual void UnsubscribeDataSource(object oldDataSource)
		{
			INotifyCollectionChanged notify = oldDataSource as INotifyCollectionChanged;
			if (notify != null) notify.CollectionChanged -= notify_CollectionChanged;

			IBindingList list = oldDataSource as IBindingList;
			if (list != null) list.ListChanged -= list_ListChanged;
		}

		/// <summary>
		/// Both notification styles arrive as a ListChangedType; other actions are ignored.
		/// </summary>
		private void UnderlyingCollectionChanged(CollectionChangedEventArgsAdapter e)
		{
			switch (e.Action)
			{
				case ListChangedType.ItemAdded:
					ManageAddNewRows(e);
					break;

				case ListChangedType.ItemDeleted:
					ManageRemoveRows(e);
					break;

				case ListChangedType.ItemMoved:
					ManageMoveRows(e);
					break;

				case ListChangedType.ItemChanged:
					ManageItemChanged(e);
					break;

				case ListChangedType.Reset:
					ManageRowsReset(e);
					break;
			}
		}

		private void ManageItemChanged(CollectionChangedEventArgsAdapter e)
		{
			// The changed record is found by reference, so totals, child rows and sorting don't shift it.
			object item = ((IList)DataSource)[e.NewStartingIndex];
			OnRowCollectionChanged(this, 
				new CollectionChangedEventArgs(new List<RowContext> { _allRows.Find(r => RootElement(r) && Equals(r.RowValue, item)) }, 
				new List<ChangedActions> { ChangedActions.ItemChanged }));
		}

		/// <summary>
		/// Maps a list index to the matching root row, skipping child rows and the totals, which
		/// are list items kept at the top of the rows.
		/// </summary>
		private int RowIndexOfSourceIndex(int sourceIndex)
		{
			IList source = (IList)DataSource;
			// Source items before this index that are totals are not counted. For source [T, a, b]
			// with T a total and _allRows [T, a, a1, b], where a1 is a child, index 2 gives
			// ordinal 1; the walk skips T and a1, counts a as 0 and b as 1, and returns 3.
			int ordinal = sourceIndex;
			for (int j = 0; j < sourceIndex; j++)
				if (_totalRows.Exists(t => RootElement(t) && Equals(t.RowValue, source[j])))
					ordinal--;
			int n = 0;
			for (int i = 0; i < _allRows.Count; i++)
			{
				RowContext r = _allRows[i];
				if (!RootElement(r) || TotalRow(r)) continue;
				if (n == ordinal) return i;
				n++;
			}
			// With fewer ordinary roots than the ordinal, the list end is returned, which the add
			// path treats as append.
			return _allRows.Count;
		}

		private void ManageRowReplace(CollectionChangedEventArgsAdapter e)
		{

		}

		/// <summary>
		/// A reset clears the current row and raises DataSourceChanged without rebuilding rows
		/// here.
		/// </summary>
		private void ManageRowsReset(CollectionChangedEventArgsAdapter e)
		{
			CurrentRowIndex = -1;
			OnDataSourceChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Removes a row
		/// </summary>
		/// <param name="rowIndex">A row's identifier </param>
		public void RemoveRow(int rowIndex)
		{
			// Collapse returns the visible descendants; they are taken out of _allRows and their
			// removal is reported.
			RowContext row = _allRows[rowIndex];
			List<RowContext> flattened = row.Collapse();

			_allRows.Remove(row);

			if (row.Selected) _selectedRows.Remove(row);

			RowContext rc;

			// A total also leaves _totalRows together with its shown descendants, matching what
			// Expand put there.
			if (_totalRows.Contains(row))
			{
				_totalRows.Remove(row);

				if (flattened != null)
				{
					foreach (RowContext cr in flattened)
					{
						rc = cr;
						_totalRows.Remove(rc);
					}
				}
			}

			List<RowContext> deletedRows = new List<RowContext>();
			List<ChangedActions> actions = new List<ChangedActions>();

			deletedRows.Add(row);
			actions.Add(ChangedActions.Deleted);

			if (flattened != null)
			{
				foreach (RowContext rc2 in flattened)
				{
					rc = rc2;
					_allRows.Remove(rc);
					deletedRows.Add(rc);
					actions.Add(ChangedActions.Deleted);
				}
			}

			// The current index is cleared if it fell in the removed block and shifted down if it
			// came after it: removing row 2 with two shown children removes 3 rows, so current 6
			// becomes 3 and current 3 becomes -1.
			int removedCount = deletedRows.Count;
			if (rowIndex <= CurrentRowIndex && CurrentRowIndex < rowIndex + removedCount)
				CurrentRowIndex = -1;
			if (rowIndex < CurrentRowIndex)
				CurrentRowIndex -= removedCount;

			OnSelectedRowsCollectionChanged(this, new SelectedRowsChangedEventArgs(SelectedRowsChangedType.Undefined));
			OnRowCollectionChanged(this, new CollectionChangedEventArgs(deletedRows, actions));
		}

		private void ManageRemoveRows(CollectionChangedEventArgsAdapter e)
		{
			RemoveRow(RowIndexOfSourceIndex(e.NewStartingIndex));
		}

		private void ManageAddNewRows(CollectionChangedEventArgsAdapter e)
		{
			// The new row is not tested against the total property and gets no child nodes, so it
			// always lands among ordinary roots.
			RowContext newItem = new RowContext(((IList)DataSource)[e.NewStartingIndex], this);

			int insertIdx = RowIndexOfSourceIndex(e.NewStartingIndex);

			if (insertIdx == _allRows.Count)
			{
				_allRows.Add(newItem);
			}
			else
			{
				_allRows.Insert(insertIdx, newItem);
			}

			// An insert at or before the current row pushes it down by one: current 4 with an
			// insert at 2 becomes 5.
			if (insertIdx <= CurrentRowIndex && CurrentRowIndex != -1)
				CurrentRowIndex += 1;

			List<RowContext> added = new List<RowContext> { newItem };
			List<ChangedActions> action = new List<ChangedActions> { ChangedActions.Added };

			OnSelectedRowsCollectionChanged(this, new SelectedRowsChangedEventArgs(SelectedRowsChangedType.Undefined));
			OnRowCollectionChanged(this, new CollectionChangedEventArgs(added, action));
		}

		private void DebugNotifyCollectionChangedEventArgs(NotifyCollectionChangedEventArgs e)
		{
			Debug.WriteLine(e.Action);
			if (e.NewItems != null)
				Debug.WriteLine(string.Join(" ", e.NewItems.Cast<object>().Select(x => x.ToString()).ToArray()));
			Debug.WriteLine(e.NewStartingIndex);
			if (e.OldItems != null)
				Debug.WriteLine(string.Join(" ", e.OldItems.Cast<object>().Select(x => x.ToString()).ToArray()));
			Debug.WriteLine(e.OldStartingIndex);
		}

		[Browsable(false)]
		public int Count
		{
			get
			{
				return _allRows.Count;
			}
		}

		public RowContext this[int index]
		{
			get { return _allRows[index]; }
		}

		[Browsable(false)]
		public int CurrentRowIndex
		{
			get { return _currentRowIndex; }
			set
			{
				// Accepts -1 through Rows.Count inclusive. The value is stored before the equality
				// check, and an unchanged value raises nothing.
				if (value < -1 || value > Rows.Count)
					throw new IndexOutOfRangeException("Index must be in range of collection");

				int oldIndex = _currentRowIndex;
				_currentRowIndex = value;

				if (oldIndex == _currentRowIndex)
					return;

				ManageCurrentRow(oldIndex, _currentRowIndex);

				CurrentRowChangedEventArgs crcea = new CurrentRowChangedEventArgs(oldIndex, _currentRowIndex);
				OnCurrentRowChanged(crcea);
			}
		}

		private void ManageCurrentRow(int old, int currentRowIndex)
		{
			// The old index is bounds-checked because rows may have been removed since it was set.
			if (old != -1 && old < Rows.Count)
			{
				Rows[old].RemoveCurrent();
			}
			if (currentRowIndex != -1 && Rows.Count > 0)
			{
				Rows[currentRowIndex].SetCurrent();
			}
		}

		[Browsable(false)]
		public RowContext CurrentRow
		{
			get
			{
				if (_currentRowIndex ==- 1)
					return null;
				else
					return Rows[_currentRowIndex];
			}
			set
			{
				if (value == null)
				{
					CurrentRowIndex = -1;
					return;
				}

				// A row that is not in Rows gives -1, which clears the current row.
				CurrentRowIndex = Rows.IndexOf(value);
			}
		}

		public event EventHandler DataSourceChanged;
		public event EventHandler<CollectionChangedEventArgs> RowCollectionChanged;
		public event EventHandler<SelectedRowsChangedEventArgs> SelectedRowsChanged;
		public event EventHandler Sorted;
		public event EventHandler<CurrentRowChangedEventArgs> CurrentRowChanged;

		protected virtual void OnDataSourceChanged(object sender, EventArgs e)
		{
			if (DataSourceChanged != null)
			{
				DataSourceChanged(sender, e);
			}
		}

		protected virtual void OnRowCollectionChanged(object sender, CollectionChangedEventArgs e)
		{
			if (RowCollectionChanged != null)
			{
				RowCollectionChanged(sender, e);
			}
		}

		protected virtual void OnSelectedRowsCollectionChanged(object sender, SelectedRowsChangedEventArgs e)
		{
			if (SelectedRowsChanged != null)
			{
				SelectedRowsChanged(sender, e);
			}
		}

		protected virtual void OnSorted(object sender, EventArgs e)
		{
			if (Sorted != null)
			{
				Sorted(sender, e);
			}
		}

        protected virtual void OnCurrentRowChanged(CurrentRowChangedEventArgs crcea)
		{
			if (CurrentRowChanged != null)
			{
				CurrentRowChanged(this, crcea);
			}
		}

		public event EventHandler TotalPropertyChanged;
		protected internal void OnTotalPropertyChanged(object sender, EventArgs e)
		{
			if (TotalPropertyChanged != null)
			{
				TotalPropertyChanged(sender, e);
			}
		}

		public event EventHandler ImportancePropertyChanged;
		protected internal void OnImportancePropertyChanged(object sender, EventArgs e)
		{
			if (ImportancePropertyChanged != null)
			{
				ImportancePropertyChanged(sender, e);
			}
		}
	}
}
