/*
 * Wraps a List of TaskItem children for one owning TaskItem and exposes it as IList<TaskItem>,
 * with a collection editor for the designer. Adding, inserting and replacing set the item's Parent
 * to the owner, while removing and clearing set it to null. After Add, Insert, RemoveAt and Clear,
 * the owner's MainContainer, if it has one, refreshes its scroll buttons because the item count
 * changed.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Design;
using System.Windows.Forms.Design.Behavior;

namespace Bramelor.UI
{
    [System.ComponentModel.Editor(typeof(TaskItemCollectionEditor), typeof(UITypeEditor))]
    public class TaskItemCollection : System.Collections.Generic.IList<TaskItem>
    {
        private TaskItem _owner;
        private List<TaskItem> _baseList = new List<TaskItem>();

        /// <summary>
        /// Internal, so only this assembly creates collections. Each one stays bound to the owner
        /// passed here, because _owner is never reassigned.
        /// </summary>
        internal TaskItemCollection(TaskItem owner)
        {
            this._owner = owner;
        }

        public int IndexOf(TaskItem item)
        {
            return _baseList.IndexOf(item);
        }

        public void Insert(int index, TaskItem item)
        {
            item.Parent = _owner;
            _baseList.Insert(index, item);
            if (_owner.MainContainer != null) _owner.MainContainer.RefreshScrollButtons();
        }

        public void RemoveAt(int index)
        {
            // The Parent is cleared while the item can still be reached by index. An out-of-range
            // index throws here, before the list changes.
            _baseList[index].Parent = null;
            _baseList.RemoveAt(index);
            if (_owner.MainContainer != null) _owner.MainContainer.RefreshScrollButtons();
        }

        public TaskItem this[int index]
        {
            get
            {
                return _baseList[index];
            }
            set
            {
                // The new item is given the owner as Parent before it takes the slot.
                value.Parent = _owner;
                _baseList[index] = value;
            }
        }

        public void Add(TaskItem item)
        {
            item.Parent = _owner;
            _baseList.Add(item);
            if (_owner.MainContainer != null) _owner.MainContainer.RefreshScrollButtons();
        }

        public void Clear()
        {
            // Every child is detached first, so that no item still refers to the owner once the
            // list is emptied.
            foreach (TaskItem t in _baseList) t.Parent = null;
            _baseList.Clear();
            if (_owner.MainContainer != null) _owner.MainContainer.RefreshScrollButtons();
        }

        public bool Contains(TaskItem item)
        {
            return _baseList.Contains(item);
        }

        public void CopyTo(TaskItem[] array, int arrayIndex)
        {
            _baseList.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _baseList.Count; }
        }

        public bool Remove(TaskItem item)
        {
            item.Parent = null;
            return _baseList.Remove(item);
        }

        bool System.Collections.Generic.ICollection<TaskItem>.IsReadOnly
        {
            // Reports the inner List's flag, which is false, so callers see a writable collection
            // through the interface.
            get { return ((ICollection<TaskItem>)_baseList).IsReadOnly; }
        }

        public IEnumerator<TaskItem> GetEnumerator()
        {
            return _baseList.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((ICollection<TaskItem>)_baseList).GetEnumerator();
        }

    }

}
