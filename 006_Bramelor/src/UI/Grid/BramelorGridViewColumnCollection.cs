using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// The columns of a BramelorGrid. It holds no list of its own: every call goes to the inner
    /// view's columns, so indexes here are the view's column indexes. Columns added here get this
    /// collection as Owner, and their sort requests are turned into the grid's sort.
    /// </summary>
    public class BramelorGridViewColumnCollection : IList, IEnumerable<BramelorGridColumnBase>
    {
        private readonly BramelorGrid _owner;

        public BramelorGridViewColumnCollection(BramelorGrid owner)
        {
            _owner = owner;
        }

        private DataGridViewColumnCollection ViewColumns
        {
            get { return _owner.Grid.Columns; }
        }

        public BramelorGrid Owner
        {
            get { return _owner; }
        }

        public BramelorGridColumnBase this[int index]
        {
            get { return (BramelorGridColumnBase)ViewColumns[index]; }
        }

        public int Count
        {
            get { return ViewColumns.Count; }
        }

        /// <summary>
        /// The first visible user column, in display order, that can hold the tree glyphs; null
        /// when there is none.
        /// </summary>
        public BramelorGridColumnBase ExpandColumn
        {
            get
            {
                return this.Skip(_owner.FirstUserColumnIndex)
                    .Where(x => x.Visible && x.CanContainTree)
                    .OrderBy(x => x.DisplayIndex)
                    .FirstOrDefault();
            }
        }

        public int Add(BramelorGridColumnBase column)
        {
            Attach(column);
            return ViewColumns.Add(column);
        }

        public void AddRange(params BramelorGridColumnBase[] columns)
        {
            foreach (BramelorGridColumnBase column in columns)
                Add(column);
        }

        public void Insert(int index, BramelorGridColumnBase column)
        {
            Attach(column);
            ViewColumns.Insert(index, column);
        }

        public void Remove(BramelorGridColumnBase column)
        {
            Detach(column);
            ViewColumns.Remove(column);
        }

        public void RemoveAt(int index)
        {
            Detach(this[index]);
            ViewColumns.RemoveAt(index);
        }

        /// <summary>
        /// Removes every column; the grid puts its edit and select columns back itself.
        /// </summary>
        public void Clear()
        {
            foreach (BramelorGridColumnBase column in this.ToArray())
                Detach(column);
            ViewColumns.Clear();
        }

        public bool Contains(BramelorGridColumnBase column)
        {
            return ViewColumns.Contains(column);
        }

        public int IndexOf(BramelorGridColumnBase column)
        {
            return column == null || column.DataGridView != _owner.Grid ? -1 : column.Index;
        }

        /// <summary>
        /// Total width of the columns in every state of includeFilter. Worked out here, as Mono's
        /// DataGridViewColumnCollection answers 0.
        /// </summary>
        public int GetColumnsWidth(DataGridViewElementStates includeFilter)
        {
            return this.Where(x => (x.State & includeFilter) == includeFilter).Sum(x => x.Width);
        }

        /// <summary>
        /// The last column in display order in every state of includeFilter and none of
        /// excludeFilter; null when there is none. Worked out here, as Mono's
        /// DataGridViewColumnCollection answers null.
        /// </summary>
        public BramelorGridColumnBase GetLastColumn(DataGridViewElementStates includeFilter, DataGridViewElementStates excludeFilter)
        {
            return this.Where(x => (x.State & includeFilter) == includeFilter && (x.State & excludeFilter) == 0)
                .OrderBy(x => x.DisplayIndex).LastOrDefault();
        }

        internal void OnCurrentRowChanged(CurrentRowChangedEventArgs args)
        {
            _owner.OnCurrentRowChanged(args);
        }

        private void Attach(BramelorGridColumnBase column)
        {
            column.Owner = this;
            column.ColumnSortChanged -= Column_ColumnSortChanged;
            column.ColumnSortChanged += Column_ColumnSortChanged;
        }

        /// <summary>
        /// A column leaving the grid first gives up the current cell, which Mono's grid would
        /// otherwise keep pointing at a column that is gone.
        /// </summary>
        private void Detach(BramelorGridColumnBase column)
        {
            column.ColumnSortChanged -= Column_ColumnSortChanged;
            DataGridViewCell current = _owner.Grid.CurrentCell;
            if (current != null && current.ColumnIndex == column.Index && column.DataGridView == _owner.Grid)
                _owner.Grid.CurrentCell = null;
        }

        /// <summary>
        /// A left click turns the direction of a sorted column and keeps the other levels; on an
        /// unsorted column it sorts by that column alone. A choice from the sorting panel puts
        /// the column at the chosen level, or takes it out of the sort. Levels are then numbered
        /// again from 1 and the grid sorts by them.
        /// </summary>
        private void Column_ColumnSortChanged(object sender, SortColumnEventArgs e)
        {
            BramelorGridColumnBase column = (BramelorGridColumnBase)sender;
            List<BramelorGridColumnBase> levels = this.Where(x => x.SortContext.HasValue && x != column)
                .OrderBy(x => x.SortContext.Value.SortOrder).ToList();
            Dictionary<BramelorGridColumnBase, ListSortDirection> directions = levels.ToDictionary(x => x, x => x.SortContext.Value.SortDirection);

            if (e.Button == MouseButtons.Left)
            {
                if (e.CurrentSortContext.HasValue)
                {
                    levels.Insert(Math.Min(e.CurrentSortContext.Value.SortOrder - 1, levels.Count), column);
                    directions[column] = e.CurrentSortContext.Value.SortDirection == ListSortDirection.Ascending
                        ? ListSortDirection.Descending : ListSortDirection.Ascending;
                }
                else
                {
                    levels.Clear();
                    levels.Add(column);
                    directions[column] = ListSortDirection.Ascending;
                }
            }
            else if (e.NewSortContext.HasValue)
            {
                levels.Insert(Math.Max(0, Math.Min(e.NewSortContext.Value.SortOrder - 1, levels.Count)), column);
                directions[column] = e.NewSortContext.Value.SortDirection;
            }

            List<SortDescription> sortList = new List<SortDescription>();
            foreach (BramelorGridColumnBase col in this)
                col.SortContext = null;
            for (int i = 0; i < levels.Count; i++)
            {
                levels[i].SortContext = new ColumnSortContext(i + 1, directions[levels[i]]);
                sortList.Add(new SortDescription(directions[levels[i]], levels[i].DataPropertyName));
            }

            _owner.Sort(sortList);
            _owner.Grid.Invalidate();
        }

        #region IList

        object IList.this[int index]
        {
            get { return this[index]; }
            set { throw new NotSupportedException(); }
        }

        bool IList.IsReadOnly
        {
            get { return false; }
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        int IList.Add(object value)
        {
            return Add((BramelorGridColumnBase)value);
        }

        bool IList.Contains(object value)
        {
            return Contains(value as BramelorGridColumnBase);
        }

        int IList.IndexOf(object value)
        {
            return IndexOf(value as BramelorGridColumnBase);
        }

        void IList.Insert(int index, object value)
        {
            Insert(index, (BramelorGridColumnBase)value);
        }

        void IList.Remove(object value)
        {
            Remove((BramelorGridColumnBase)value);
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)ViewColumns).CopyTo(array, index);
        }

        public IEnumerator<BramelorGridColumnBase> GetEnumerator()
        {
            return ViewColumns.Cast<BramelorGridColumnBase>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }

    /// <summary>
    /// Designer editor of BramelorGrid.Columns: offers the grid's column types.
    /// </summary>
    public class BramelorGridViewColumnCollectionEditor : CollectionEditor
    {
        public BramelorGridViewColumnCollectionEditor(Type type)
            : base(type)
        {
        }

        protected override Type CreateCollectionItemType()
        {
            return typeof(BramelorGridColumnBase);
        }

        protected override Type[] CreateNewItemTypes()
        {
            return new Type[] { typeof(BramelorGrigComboEditColumn), typeof(BramelorGridImageColumn), typeof(BramelorGridLinkBoxColumn),
                typeof(BramelorGridColorTextColumn), typeof(BramelorGridButtonColumn) };
        }
    }
}
