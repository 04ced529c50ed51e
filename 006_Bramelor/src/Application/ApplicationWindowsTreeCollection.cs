using System;
using System.Collections;
using System.Collections.Generic;

namespace Bramelor.Application
{
    /// <summary>
    /// The open trees (one a tab) of a main window and the one that is active.
    /// </summary>
    public class ApplicationWindowsTreeCollection : IApplicationWindowsTrees
    {
        private readonly List<ApplicationWindowsTree> _trees = new List<ApplicationWindowsTree>();
        private ApplicationWindowsTree _activeTree;

        public event EventHandler AfterSelect;
        public event EventHandler AfterSelectWindow;
        public event EventHandler CollectionChanged;

        public int Count
        {
            get { return _trees.Count; }
        }

        public ApplicationWindowsTree this[int index]
        {
            get { return _trees[index]; }
        }

        /// <summary>
        /// Only a tree of this collection, or none, can become the active one; any other value is
        /// ignored. AfterSelect follows every change.
        /// </summary>
        public ApplicationWindowsTree ActiveTree
        {
            get { return _activeTree; }
            set
            {
                if (_activeTree == value || (value != null && !_trees.Contains(value)))
                    return;

                _activeTree = value;

                if (AfterSelect != null)
                    AfterSelect(this, EventArgs.Empty);
            }
        }

        public void Add(ApplicationWindowsTree tree)
        {
            _trees.Add(tree);

            if (CollectionChanged != null)
                CollectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// A tree removed while active leaves no tree active.
        /// </summary>
        public void Remove(ApplicationWindowsTree tree)
        {
            if (!_trees.Remove(tree))
                return;

            if (_activeTree == tree)
                ActiveTree = null;

            if (CollectionChanged != null)
                CollectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised by a tree of this collection when its selected window has changed.
        /// </summary>
        internal void OnAfterSelectWindow(EventArgs e)
        {
            if (AfterSelectWindow != null)
                AfterSelectWindow(this, e);
        }

        public IEnumerator<ApplicationWindowsTree> GetEnumerator()
        {
            return _trees.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
