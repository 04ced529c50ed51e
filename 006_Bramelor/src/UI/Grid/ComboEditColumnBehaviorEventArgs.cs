using System;
using Bramelor.UI.Editors;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Event data for a grid combo-edit column choosing the behaviour of one row; Grid and
    /// RowIndex are fixed at construction, and handlers may replace Behavior.
    /// </summary>
    public sealed class ComboEditColumnBehaviorEventArgs : EventArgs
    {
        private BramelorGrid _grid;
        private int _rowIndex;
        private BehaviorBase _behavior;

        public ComboEditColumnBehaviorEventArgs(BramelorGrid grid, int rowIndex)
        {
            _grid = grid;
            _rowIndex = rowIndex;
        }

        public BramelorGrid Grid
        {
            get { return _grid; }
        }

        public int RowIndex
        {
            get { return _rowIndex; }
        }

        public BehaviorBase Behavior
        {
            get { return _behavior; }
            set { _behavior = value; }
        }
    }
}
