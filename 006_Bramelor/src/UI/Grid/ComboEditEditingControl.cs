using System;
using System.Windows.Forms;
using Bramelor.UI.Editors;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// The ComboEdit that edits a cell of a BramelorGrigComboEditColumn; the cell gives it the
    /// row's behaviour and value. Each value change marks the cell dirty, so ending the edit
    /// writes the value back.
    /// </summary>
    public class ComboEditEditingControl : ComboEdit, IDataGridViewEditingControl
    {
        private DataGridView _editingControlDataGridView = null;
        private int _editingControlRowIndex = -1;
        private bool _editingControlValueChanged = false;

        public ComboEditEditingControl()
            : base()
        {
            ValueChanged += ComboEditEditingControl_ValueChanged;
            TextChanged += ComboEditEditingControl_ValueChanged;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public DataGridView EditingControlDataGridView
        {
            get { return _editingControlDataGridView; }
            set { _editingControlDataGridView = value; }
        }

        public object EditingControlFormattedValue
        {
            get { return Text; }
            set { }
        }

        public int EditingControlRowIndex
        {
            get { return _editingControlRowIndex; }
            set { _editingControlRowIndex = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return _editingControlValueChanged; }
            set { _editingControlValueChanged = value; }
        }

        /// <summary>
        /// Moving the caret stays in the editor; the keys that leave or end the edit go to the
        /// grid when it wants them.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Delete:
                    return true;
                case Keys.Up:
                case Keys.Down:
                    // Open drop-downs take Up and Down for their lists.
                    return PopUpManager != null || !dataGridViewWantsInputKey;
            }
            return !dataGridViewWantsInputKey;
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursor; }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return Text;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
                GetTextBox().SelectAll();
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        private void ComboEditEditingControl_ValueChanged(object sender, EventArgs e)
        {
            if (_editingControlDataGridView != null && !_editingControlValueChanged)
            {
                _editingControlValueChanged = true;
                _editingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }
    }
}
