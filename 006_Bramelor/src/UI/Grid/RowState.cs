using System.Drawing;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Hover and current state of a row. Each change returns the state that follows, or the same
    /// instance when nothing changes, so RowContext can tell whether to raise StateChanged.
    /// </summary>
    internal class RowState
    {
        private readonly bool _hovered;
        private readonly bool _current;

        protected RowState(bool hovered, bool current)
        {
            _hovered = hovered;
            _current = current;
        }

        internal RowState MouseEnter()
        {
            return _hovered ? this : new RowState(true, _current);
        }

        internal RowState MouseLeave()
        {
            return !_hovered ? this : new RowState(false, _current);
        }

        internal RowState SetCurrent()
        {
            return _current ? this : new RowState(_hovered, true);
        }

        internal RowState RemoveCurrent()
        {
            return !_current ? this : new RowState(_hovered, false);
        }

        public Color BackColor
        {
            get
            {
                if (_current)
                    return _hovered ? GridViewStyle.BackColorCurrenHovered : GridViewStyle.BackColorCurrent;
                return _hovered ? GridViewStyle.BackColorHovered : GridViewStyle.BackColor;
            }
        }

        /// <summary>
        /// Background of the edit column's cell: the hovered frame while the mouse is on the row.
        /// </summary>
        public Bitmap EditBackImage
        {
            get { return _hovered ? Properties.Resources.EditHoveredBackground : Properties.Resources.GridEditFrame; }
        }
    }

    /// <summary>
    /// The state a row starts in: neither hovered nor current.
    /// </summary>
    internal class IdleState : RowState
    {
        public IdleState()
            : base(false, false)
        {
        }
    }
}
