/*
 * Shows and edits a week time table in a DataGridView column whose cell values are strings. To
 * draw a cell, the cell parses its string into a WeekDaysTimeTable and shows it on one line. When
 * editing starts, it gives the table's full string to a combo editor. While that editor is active
 * on this cell, a commit stores the editor's value and ignores the value the grid passes in. The
 * editor marks the cell dirty when it loses focus, so the grid then commits it.
 */
using RawDataManager.FilterForm.FilterControls;
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Bramelor.UI.Editors;

namespace Bramelor.UI.Grid
{
	public class BramelorGridTimeFramesColumn : DataGridViewColumn
	{
		public BramelorGridTimeFramesColumn() : base(new DataGridViewTimeFrameCell()) { }
		/// <summary>
		/// Same value as the cell's new-row default: 7 * 48 = 336 '0' characters.
		/// </summary>
		public static String DefaultEmptyValue { get { return new string('0', 7 * 48); } }
	}

	public class DataGridViewTimeFrameCell : DataGridViewTextBoxCell
	{
		/// <summary>
		/// One table per cell, refilled by every TryParse call here. Its content reflects only the
		/// string parsed last, whether that parse was for display or for editing.
		/// </summary>
		WeekDaysTimeTable _tb = new WeekDaysTimeTable();
		/// <summary>
		/// Set at each edit start and never cleared. The grid can reuse one editor instance across
		/// cells, so SetValue also checks the current cell address before trusting this reference.
		/// </summary>
		DataGridViewTimeFramesComboEdit _ctl = null;

		public DataGridViewTimeFrameCell() 
		{
			_tb.CurrentCulture = WeekDaysTimeTable.RecommendCulture;
		}
		public override Object DefaultNewRowValue { get { return new string('0', 7 * 48); } }

		public override Type ValueType { get { return typeof(WeekDaysTimeTable); } }
		public override Type EditType { get { return typeof(DataGridViewTimeFramesComboEdit); } }

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			
			_ctl = this.DataGridView.EditingControl as DataGridViewTimeFramesComboEdit;
            // Only string values are parsed; any other value, or one that does not parse, resets
            // the editor to the all-zero default.
            if (this.Value != null && this.Value.GetType() == typeof(string) && WeekDaysTimeTable.TryParse(this.Value.ToString(), _tb))
            {
                _ctl.Value = _tb.WeekDaysTimeTableFullString;
            }
            else
            {
                _ctl.Value = DefaultNewRowValue;
            }
		}

		protected override Boolean SetValue(Int32 rowIndex, Object value)
		{
			// While this cell's editor is active, the value passed in is ignored; an empty editor
			// value becomes the all-zero default string.
			if (_ctl != null && this.DataGridView != null && this.DataGridView.EditingControl == _ctl
				&& this.DataGridView.CurrentCellAddress.X == this.ColumnIndex && this.DataGridView.CurrentCellAddress.Y == rowIndex)
			{
				// Anything other than a non-empty string, null included, commits the 336-zero
				// default.
				if (!String.IsNullOrEmpty(_ctl.Value as String))	
					return base.SetValue(rowIndex, _ctl.Value.ToString());
				else 
					return base.SetValue(rowIndex, DefaultNewRowValue);
			}
			return base.SetValue(rowIndex, value);
		}

		protected override Object GetFormattedValue(Object value, Int32 rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
		{
            // A multi-line table text is joined into one line. For example, two lines with list
            // separator "," display as "first, second".
            if (!String.IsNullOrEmpty(value as String) && WeekDaysTimeTable.TryParse(value.ToString(), _tb))
				return _tb.ToString().Replace(Environment.NewLine, _tb.CurrentCulture.TextInfo.ListSeparator + " ");
			else 
				return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
		}
	}

	public class DataGridViewTimeFramesComboEdit : ComboEdit, IDataGridViewEditingControl
	{
		public DataGridViewTimeFramesComboEdit() : base() 
		{
			Behavior = new TimeScheduleBehavior();
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
		}

		private DataGridView _editingControlDataGridView = null;
		public DataGridView EditingControlDataGridView
		{
			get { return _editingControlDataGridView; }
			set { _editingControlDataGridView = value; }
		}

		public object EditingControlFormattedValue
		{
			// The grid gets the control itself as the formatted value, while
			// GetEditingControlFormattedValue returns Text.
			get { return this; }
			set {}
		}

		private int _editingControlRowIndex = -1;
		public int EditingControlRowIndex
		{
			get { return _editingControlRowIndex; }
			set { _editingControlRowIndex = value; }
		}

		/// <summary>
		/// Starts true, so the grid treats the editor as changed even before any change is
		/// reported.
		/// </summary>
		private Boolean _editingControlValueChanged = true;
		public bool EditingControlValueChanged
		{
			get { return _editingControlValueChanged; }
			set { _editingControlValueChanged = value; }
		}

		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			// Claims every key the grid asks about, so arrow keys and the like stay in the editor
			// instead of moving the current cell.
			return true;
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
		}

		public bool RepositionEditingControlOnValueChange
		{
			get { return true; }
		}

		/// <summary>
		/// A dirty current cell is later committed through the cell's SetValue, which reads the
		/// editor's Value rather than the value passed in.
		/// </summary>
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
			NotifyDataGridViewOfValueChange();
		}
	}
}
