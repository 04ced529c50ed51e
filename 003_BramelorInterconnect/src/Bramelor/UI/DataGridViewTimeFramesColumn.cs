/*
 * Lets a DataGridView column hold a weekly time schedule as a fixed-length string and edit it with
 * a ComboEdit driven by TimeScheduleBehavior. The column creates DataGridViewTimeFrameCell cells.
 * When editing starts, a cell parses its string into its own WeekDaysTimeTable and loads the
 * editor. While the editor is attached, SetValue stores the editor's string instead of the value
 * the grid passes in. On display the same parse turns the string into readable text, and the
 * editor marks the cell dirty when it loses focus.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Bramelor;
using Bramelor.UI.Editors;
using Bramelor.Interconnect;


namespace Bramelor.UI
{
    public class DataGridViewTimeFramesColumn : DataGridViewColumn
    {
        public DataGridViewTimeFramesColumn()
            : base(new DataGridViewTimeFrameCell())
        {

        }

        public static string DefaultEmptyValue
        {
            get
            {
                // 24 * 7 * 2 = 336 '0' characters, the same value the cell returns as
                // DefaultNewRowValue.
                return new string('0', (24 * 7) * 2);
            }
        }
    }

    public class DataGridViewTimeFrameCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Scratch table reused by every parse in this cell; TryParse writes into it, so it holds
        /// only the result of the latest parse.
        /// </summary>
        private WeekDaysTimeTable _tb = new WeekDaysTimeTable();
        /// <summary>
        /// The grid's editing control, set in InitializeEditingControl and cleared in
        /// DetachEditingControl; SetValue checks it to choose where the stored value comes from.
        /// </summary>
        private DataGridViewTimeFramesComboEdit _ctl = null;

        public DataGridViewTimeFrameCell()
        {
            _tb.CurrentCulture = WeekDaysTimeTable.RecommendCulture;
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return new string('0', (24 * 7) * 2);
            }
        }

        public override Type ValueType
        {
            get { return typeof(WeekDaysTimeTable); }
        }

        public override Type EditType
        {
            get
            {
                return typeof(DataGridViewTimeFramesComboEdit);
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            _ctl = this.DataGridView.EditingControl as DataGridViewTimeFramesComboEdit;
            // Only a string that parses as a schedule is pushed into the editor; any other value
            // resets the editor to the all-'0' default.
            if ((Value != null) && (Value.GetType() == typeof(string)) && WeekDaysTimeTable.TryParse(Value.ToString(), _tb))
            {
                // The editor receives the table's full string form rather than the raw cell value.
                _ctl.Value = _tb.WeekDaysTimeTableFullString;
            }
            else
            {
                _ctl.Value = DefaultNewRowValue;
            }
        }

        public override void DetachEditingControl()
        {
            base.DetachEditingControl();
            _ctl = null;
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            if (_ctl != null)
            {
                // While editing, the value argument is ignored and the editor's Value is stored
                // instead. A null, empty or non-string editor value becomes the 336-character
                // default.
                if (!string.IsNullOrEmpty(_ctl.Value as string))
                    return base.SetValue(rowIndex, _ctl.Value.ToString());
                else
                    return base.SetValue(rowIndex, DefaultNewRowValue);
            }
            else
                return base.SetValue(rowIndex, value);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // A table whose ToString gives two lines "A" and "B" is shown on one line as "A, B"
            // when the culture's list separator is a comma. Empty or unparsable values fall back
            // to base formatting.
            if(!string.IsNullOrEmpty(value as string) && WeekDaysTimeTable.TryParse(value.ToString(), _tb))
                return _tb.ToString().Replace(Environment.NewLine, _tb.CurrentCulture.TextInfo.ListSeparator+" ");
            else
                return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }
    }

    public class DataGridViewTimeFramesComboEdit : ComboEdit, IDataGridViewEditingControl
    {
        private DataGridView _editingControlDataGridView = null;
        private int _editingControlRowIndex = -1;
        /// <summary>
        /// Starts true, so a freshly attached editor already reports a change to the grid.
        /// </summary>
        private bool _editingControlValueChanged = true;

        public DataGridViewTimeFramesComboEdit()
        {
            this.Behavior = new Bramelor.Interconnect.TimeScheduleBehavior();
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
        }

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return _editingControlDataGridView;
            }
            set
            {
                _editingControlDataGridView = value;
            }
        }

        public object EditingControlFormattedValue
        {
            get
            {
                // Returns the control itself rather than a formatted value, and the setter
                // discards whatever the grid assigns.
                return this;
            }

            set
            {
            }
        }

        public int EditingControlRowIndex
        {
            get
            {
                return _editingControlRowIndex;
            }
            set
            {
                _editingControlRowIndex = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return _editingControlValueChanged;
            }
            set
            {
                _editingControlValueChanged = value;
            }
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Claiming every key keeps arrow and other keys inside the editor, so the grid does
            // not use them for navigation.
            return true;
        }

        public Cursor EditingPanelCursor
        {
            get { return this.Cursor; }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.Text;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // No preparation needs to be done.
        }


        public bool RepositionEditingControlOnValueChange
        {
            get { return true; }
        }

        protected virtual void NotifyDataGridViewOfValueChange()
        {
            if (_editingControlDataGridView != null)
            {
                _editingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }

        protected override void OnLeave(EventArgs eventargs)
        {
            base.OnLeave(eventargs);
            // Called after base.OnLeave; the grid is told of a pending change here, once focus
            // leaves the editor.
            NotifyDataGridViewOfValueChange();
        }
    }
}
