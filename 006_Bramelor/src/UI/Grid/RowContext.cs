/*
 * Each instance is one node in a tree of grid rows: it holds the bound value, its child rows, its
 * parent, a selection flag, an expansion flag and a RowState object that supplies BackColor and
 * EditBackImage. MouseEnter, MouseLeave, SetCurrent and RemoveCurrent pass each event to the
 * current state and store the state it returns. StateChanged is raised only when that returned
 * state is a different instance. Expand and Collapse toggle the flag and return the flattened list
 * of descendants that are visible through expanded nodes, so a caller can insert or remove exactly
 * those rows from a flat display.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

namespace Bramelor.UI.Grid
{
    public class RowContext
    {
        private object _rowValue;
        /// <summary>
        /// Replaced by whatever the state's transition method returns; ClearState also resets it,
        /// and that reset raises no event.
        /// </summary>
        private RowState _rowState;
        private List<RowContext> _nodes;
        private bool _expanded = false;
        private RowContext _parent = null;
        private bool _selected = false;
        private ControllerBase _controller;
        /// <summary>
        /// Set only through the internal constructor; a fake row ignores all four state transitions
        /// and keeps IdleState unless ClearState is called.
        /// </summary>
        private bool _isFake = false;

        public RowContext(object value, ControllerBase controller) : this(value, controller, null)
        {

        }

        /// <summary>
        /// Passing a parent appends this row to the end of the parent's Nodes, so children keep
        /// their construction order until a sort reorders them.
        /// </summary>
        public RowContext(object value, ControllerBase controller, RowContext parent)
        {
            _controller = controller;
            _rowValue = value;
            _rowState = new IdleState();
            _nodes = new List<RowContext>();
            _parent = parent;
            if (_parent != null)
                parent.Nodes.Add(this);
        }

        /// <summary>
        /// Chains to the two-argument constructor, so a fake row never has a parent.
        /// </summary>
        internal RowContext(object value, ControllerBase controller, bool isFake) : this(value, controller)
        {
            _isFake = isFake;
        }

        public event EventHandler SelectedChanged;
        protected void OnSelectedChanged( object sender,EventArgs e)
        {
            if(SelectedChanged !=null)
            {
                SelectedChanged(sender, e);
            }
        }

        public event EventHandler<RowStateChangedArgs> StateChanged;
        protected void OnStateChanged(object sender, RowStateChangedArgs a)
        {
            if (StateChanged != null)
            {
                StateChanged(sender, a);
            }
        }

        /// <summary>
        /// This and the three methods below follow the same pattern. They keep the old state, ask
        /// it for the next one, and raise StateChanged only if a different instance came back, so a
        /// state that returns itself means no change.
        /// </summary>
        internal void MouseEnter()
        {
            if (_isFake) return;
            RowState rowState = _rowState;
            _rowState = _rowState.MouseEnter();
            if (!Object.ReferenceEquals(_rowState, rowState)) OnStateChanged(this, new RowStateChangedArgs(this));
        }

        internal void MouseLeave()
        {
            if (_isFake) return;
            RowState rowState = _rowState;
            _rowState = _rowState.MouseLeave();
            if (!Object.ReferenceEquals(_rowState, rowState)) OnStateChanged(this, new RowStateChangedArgs(this));
        }

        internal void SetCurrent()
        {
            if (_isFake) return;
            RowState rowState = _rowState;
            _rowState = _rowState.SetCurrent();
            if (!Object.ReferenceEquals(_rowState, rowState)) OnStateChanged(this, new RowStateChangedArgs(this));
        }

        internal void RemoveCurrent()
        {
            if (_isFake) return;
            RowState rowState = _rowState;
            _rowState = _rowState.RemoveCurrent();
            if (!Object.ReferenceEquals(_rowState, rowState)) OnStateChanged(this, new RowStateChangedArgs(this));
        }

        public Color BackColor
        {
            get
            {
                return _rowState.BackColor;
            }
        }

        public Bitmap EditBackImage
        {
            get
            {
                return _rowState.EditBackImage;
            }
        }

        /// <summary>
        /// Assigns a fresh IdleState directly, so listeners get no StateChanged and a fake row can
        /// be reset this way too.
        /// </summary>
        public void ClearState()
        {
            _rowState = new IdleState();
        }

        /// <summary>
        /// Counts parent links up to the root: a root row is 0, its child is 1, and a grandchild is
        /// 2.
        /// </summary>
        public int GetDepth()
        {
            int depth = 0;
            RowContext parent = this.Parent;
            while(parent!=null)
            {
                depth++;
                parent = parent.Parent;
            }
            return depth;
        }

        /// <summary>
        /// Builds a pre-order list of the descendants of this row, not including the row itself,
        /// and descends only into expanded nodes. If this row is collapsed the list is empty.
        /// Example: this row is expanded with children A (expanded, child A1) and B, which gives
        /// [A, A1, B].
        /// </summary>
        public List<RowContext> GetFlattenView(SortComparer sc)
        {
            bool needSort = sc!= null && sc.SortList.Count !=0;
            List<RowContext> result = new List<RowContext>();
            if(!Expanded) return result;
            // When the comparer has any sort entries, each visited child list is sorted in place,
            // so the tree itself is reordered, not just the returned list.
            if(needSort) Nodes.Sort(sc);
            for (int i = 0; i < Nodes.Count; i++)
            {
                RowContext node = Nodes[i];
                result.Add(node);
                if (!node.Expanded)continue;
                if (needSort) node.Nodes.Sort(sc);
                // Walks deeper levels without recursion. Entering an expanded row pushes the
                // parent's enumerator; when a child list runs out, enumerators are popped until
                // one can advance. An expanded row with no children is pushed and popped right
                // away.
                IEnumerator<RowContext> eo = node.Nodes.GetEnumerator();
                Stack<IEnumerator<RowContext>> stack = new Stack<IEnumerator<RowContext>>();
                bool moveNext = eo.MoveNext();
                while (moveNext)
                {
                    RowContext row = eo.Current;
                    result.Add(row);
                    if (row.Expanded)
                    {
                        if (needSort) row.Nodes.Sort(sc);
                        stack.Push(eo);
                        eo = row.Nodes.GetEnumerator();
                    }
                    moveNext = eo.MoveNext();
                    if (moveNext) continue;
                    // Resumes the nearest enclosing level after the row that was descended into.
                    // Once the stack is empty and nothing advances, the outer loop moves on to the
                    // next direct child.
                    while (!moveNext && stack.Count != 0)
                    {
                        eo = stack.Pop();
                        moveNext = eo.MoveNext();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sets Expanded before flattening, because GetFlattenView returns nothing for a collapsed
        /// row. Returns null for a leaf.
        /// </summary>
        internal List<RowContext> Expand(SortComparer sc)
        {
            if(!this.Expandable)
            {
                Debug.WriteLine("trying to expand unexpandable");
                return null;
            }
            this.Expanded = true;
            return GetFlattenView(sc);
        }

        internal List<RowContext> Collapse()
        {
            if (!this.Expandable)
            {
                Debug.WriteLine("trying to collapse unexpandable");
                return null;
            }
            // Collects the visible descendants while still expanded, because flattening after
            // clearing the flag would return an empty list. No comparer is passed, so the lists
            // keep whatever order earlier sorts left.
            List<RowContext> contextToRemove = GetFlattenView(null);
            this.Expanded = false;
            return contextToRemove;
        }

        public bool Selected
        {
            get
            {
                return _selected;
            }
            // Raises SelectedChanged only when the value actually changes; assigning the same
            // value again is silent.
            internal set
            {
                bool currValue = this.Selected;
                if (currValue != value)
                {
                    _selected = value;
                    OnSelectedChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Changes the flag without raising SelectedChanged, even when the value differs.
        /// </summary>
        public void SetSelectedSilent(bool selected)
        {
            _selected = selected;
        }

        public ControllerBase Controller
        {
            get { return _controller; }
        }

        public object RowValue
        {
            get
            {
                return _rowValue;
            }
        }

        /// <summary>
        /// The data row this row shows, or null when the value is not a DataRow.
        /// </summary>
        public System.Data.DataRow Row
        {
            get { return _rowValue as System.Data.DataRow; }
        }

        /// <summary>
        /// The item the row is bound to: for a data row, its DataRowView in the table's default
        /// view (the view a DataTableSource shows); otherwise the value itself.
        /// </summary>
        public object DataBoundItem
        {
            // Each access scans the table's default view linearly. A row that the view's filter
            // excludes falls back to the raw value.
            get
            {
                System.Data.DataRow row = Row;
                if (row == null || row.Table == null)
                    return _rowValue;
                foreach (System.Data.DataRowView view in row.Table.DefaultView)
                    if (view.Row == row)
                        return view;
                return _rowValue;
            }
        }

        /// <summary>
        /// True only when the row has at least one child, so Expand and Collapse on a leaf log a
        /// message and return null.
        /// </summary>
        public bool Expandable
        {
            get
            {
                return Nodes.Count > 0;
            }
        }

        public bool Expanded
        {
            get
            {
                return _expanded;
            }
            internal set
            {
                _expanded = value;
            }
        }

        internal List<RowContext> Nodes
        {
            get { return _nodes; }
        }

        /// <summary>
        /// ToArray gives a copy; changing the array does not add or remove child rows.
        /// </summary>
        public RowContext[] NodesArray
        {
            get { return _nodes.ToArray(); }
        }

        public RowContext Parent
        {
            get
            {
                return _parent;
            }
            // Changes only the link upward; neither the old nor the new parent's Nodes list is
            // updated.
            internal set
            {
                _parent = value;
            }
        }
    }
}
