using System;
using System.ComponentModel;
using System.Linq;
using Bramelor.UI.Editors;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Behaviour of a column's quick search editor. Its list is the column's values in the grid;
    /// choosing one, or confirming typed text, makes the next row holding it current, searching
    /// down from the current row and round from the top.
    /// </summary>
    public class GridSearchBehavior : SearchSelectBehavior
    {
        private BramelorGrid _grid;
        private BramelorGridColumnBase _column;

        /// <summary>
        /// Starts a search on a column: the list becomes the column's distinct values.
        /// </summary>
        internal void Start(BramelorGrid grid, BramelorGridColumnBase column)
        {
            _grid = grid;
            _column = column;
            ControllerBase controller = grid.SourceController;
            SourceList = controller.Rows.Select(x => controller.GetValue(x, column.DataPropertyName))
                .Where(x => x != null && x != DBNull.Value).Distinct().ToList();
        }

        public override void OnTextChanging(ComboEdit comboEdit, TextChangingEventArgs args)
        {
            GridSearchPopupControl popup = comboEdit.PopUpManager == null
                ? comboEdit.ShowDropControl<GridSearchPopupControl>(true, false, CurrentCulture)
                : comboEdit.PopUpManager.ChildControl as GridSearchPopupControl;
            if (popup != null)
                popup.SetText(args.NewText);
        }

        protected internal override void OnClickDropDown(ComboEdit comboEdit)
        {
            GridSearchPopupControl popup = comboEdit.ShowDropControl<GridSearchPopupControl>(true, false, CurrentCulture);
            if (popup != null)
                popup.SetText(comboEdit.Text);
        }

        /// <summary>
        /// Any text may be searched for, so nothing is refused.
        /// </summary>
        public override void OnValidating(ComboEdit comboEdit, CancelEventArgs e)
        {
        }

        /// <summary>
        /// A listed value is matched whole; typed text is found inside the values, ignoring case.
        /// The editor goes away once the row is found.
        /// </summary>
        public override void OnValueChanged(ComboEdit comboEdit, EventArgs e)
        {
            object value = comboEdit.GetValueSilent();
            if (value == null || _grid == null)
                return;
            ControllerBase controller = _grid.SourceController;
            string text = value is GridSearchPopupControl.FakeText ? value.ToString() : null;
            int count = controller.Count;
            for (int i = 1; i <= count; i++)
            {
                int index = (controller.CurrentRowIndex + i) % count;
                object rowValue = controller.GetValue(controller[index], _column.DataPropertyName);
                bool found = text == null ? Equals(rowValue, value)
                    : Convert.ToString(rowValue).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
                if (found)
                {
                    _grid.CurrentRowIndex = index;
                    comboEdit.Visible = false;
                    _grid.Grid.Focus();
                    return;
                }
            }
            comboEdit.SetErrorString("Nothing found");
        }
    }
}
