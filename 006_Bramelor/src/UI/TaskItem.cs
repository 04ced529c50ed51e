using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI
{
    /// <summary>
    /// One entry of a MainContainer's task tree. Each container owns an invisible root entry; the
    /// root's children are the container's TaskItems, and an entry belongs to the container of its
    /// root.
    /// </summary>
    public class TaskItem
    {
        private MainContainer _mainContainer;
        private TaskItemCollection _taskItems;
        private bool _isExpanded = false;

        public TaskItem(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The root entry of mainContainer.
        /// </summary>
        internal TaskItem(MainContainer mainContainer)
        {
            _mainContainer = mainContainer;
        }

        public string Name { get; set; }

        /// <summary>
        /// Set by the collection the entry is added to; null for a root or a detached entry.
        /// </summary>
        public TaskItem Parent { get; internal set; }

        public TaskItemCollection TaskItems
        {
            get
            {
                if (_taskItems == null)
                    _taskItems = _mainContainer != null ? _mainContainer.TaskItems : new TaskItemCollection(this);
                return _taskItems;
            }
        }

        public MainContainer MainContainer
        {
            get { return Parent != null ? Parent.MainContainer : _mainContainer; }
        }

        public ContextMenuStrip ContextMenuStrip { get; set; }

        public bool IsExpanded
        {
            get { return _isExpanded; }
        }

        public void Expand()
        {
            _isExpanded = true;
            if (MainContainer != null) MainContainer.RefreshScrollButtons();
        }

        public void Collapse()
        {
            _isExpanded = false;
            if (MainContainer != null) MainContainer.RefreshScrollButtons();
        }

        /// <summary>
        /// Counts the direct children, or with includeSubTrees every entry below this one.
        /// </summary>
        public int GetTaskItemCount(bool includeSubTrees)
        {
            int count = TaskItems.Count;
            if (includeSubTrees)
                foreach (TaskItem item in TaskItems)
                    count += item.GetTaskItemCount(true);
            return count;
        }

        /// <summary>
        /// The entry's icon; a plain entry has none.
        /// </summary>
        public virtual Image GetImage()
        {
            return null;
        }
    }
}
