using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Bramelor.Excel.Interop;

namespace Bramelor.Interconnect.Rates
{
	/// <summary>
	/// A table over two Excel ranges: a caption row and the data rows below it. A caption cell
	/// starts a field that spans the empty caption cells to its right, so a row's value for a field
	/// is the array of its cells there. Values are read by Refresh; a value set on a row is written
	/// to its cells.
	/// </summary>
	public class RangeDataTable : IEnumerable<RangeDataTable.RangeDataRow>
	{
		private Range _captionRange;
		private Range _dataRange;
		private object[,] _dataArr;
		private readonly DataTable _schema = new DataTable();
		/// <summary>
		/// Field name, then {first column, number of columns}, both in the data range.
		/// </summary>
		private readonly List<KeyValuePair<string, int[]>> _captionInfo = new List<KeyValuePair<string, int[]>>();
		private readonly List<RangeDataRow> _rows = new List<RangeDataRow>();

		public RangeDataTable()
		{
		}

		public RangeDataTable(Range captionRange, Range dataRange)
		{
			Refresh(captionRange, dataRange);
		}

		/// <summary>
		/// The ranges Refresh() reads; by default the ones last given.
		/// </summary>
		protected virtual void GetExcelRanges(out Range captionRange, out Range dataRange)
		{
			captionRange = _captionRange;
			dataRange = _dataRange;
		}

		public void Refresh()
		{
			Range captionRange, dataRange;
			GetExcelRanges(out captionRange, out dataRange);
			Refresh(captionRange, dataRange);
		}

		public void Refresh(Range captionRange, Range dataRange)
		{
			_captionRange = captionRange;
			_dataRange = dataRange;
			object[,] captionArr = ToArray(captionRange);
			_dataArr = ToArray(dataRange);

			_captionInfo.Clear();
			int fieldStart = 1;
			for (int i = 2, n = captionArr.GetLength(1); i <= n + 1; i++)
			{
				if (i > n || captionArr[1, i] != null)
				{
					_captionInfo.Add(new KeyValuePair<string, int[]>(captionArr[1, fieldStart].ToString(), new int[] { fieldStart, i - fieldStart }));
					fieldStart = i;
				}
			}
			_schema.Columns.Clear();
			foreach (var field in _captionInfo)
				_schema.Columns.Add(field.Key, typeof(object));

			_rows.Clear();
			for (int i = 0, n = _dataArr.GetLength(0); i < n; i++)
				_rows.Add(new RangeDataRow(this, i));
		}

		/// <summary>
		/// Range values as a 1-based array, a single cell included.
		/// </summary>
		internal static object[,] ToArray(Range range)
		{
			object[,] values = range.Value as object[,];
			if (values == null)
			{
				values = (object[,])Array.CreateInstance(typeof(object), new int[] { 1, 1 }, new int[] { 1, 1 });
				values[1, 1] = range.Value;
			}
			return values;
		}

		private int[] GetField(string columnName)
		{
			var field = _captionInfo.FirstOrDefault(kvp => kvp.Key == columnName);
			if (field.Value == null)
				throw new ArgumentException("columnName - " + columnName);
			return field.Value;
		}

		public DataColumnCollection Columns
		{
			get { return _schema.Columns; }
		}

		public IEnumerable<RangeDataRow> Rows
		{
			get { return _rows; }
		}

		/// <summary>
		/// The cells of a field in the row at the 0-based index.
		/// </summary>
		public object[] this[int rowIndex, string columnName]
		{
			get { return _rows[rowIndex][columnName]; }
			set { _rows[rowIndex][columnName] = value; }
		}

		public IEnumerator<RangeDataRow> GetEnumerator()
		{
			return _rows.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _rows.GetEnumerator();
		}

		/// <summary>
		/// One data row; a binding sees each field as a property holding its first cell.
		/// </summary>
		public class RangeDataRow : ICustomTypeDescriptor
		{
			private readonly RangeDataTable _table;
			private readonly int _index;

			internal RangeDataRow(RangeDataTable table, int index)
			{
				_table = table;
				_index = index;
			}

			public RangeDataTable Table
			{
				get { return _table; }
			}

			/// <summary>
			/// The cells of the field at the 0-based position.
			/// </summary>
			public object[] this[int columnIndex]
			{
				get { return this[_table._captionInfo[columnIndex].Key]; }
			}

			public object[] this[string columnName]
			{
				get
				{
					int[] field = _table.GetField(columnName);
					object[] values = new object[field[1]];
					for (int i = 0; i < field[1]; i++)
						values[i] = _table._dataArr[_index + 1, field[0] + i];
					return values;
				}
				set
				{
					int[] field = _table.GetField(columnName);
					Range range = GetColumnRange(columnName);
					for (int i = 0; i < field[1] && i < value.Length; i++)
					{
						range[1, i + 1].Value = value[i];
						_table._dataArr[_index + 1, field[0] + i] = value[i];
					}
				}
			}

			/// <summary>
			/// The cells of a field in this row.
			/// </summary>
			public Range GetColumnRange(string columnName)
			{
				int[] field = _table.GetField(columnName);
				return _table._dataRange[_index + 1, field[0]].Resize(1, field[1]);
			}

			#region ICustomTypeDescriptor Members

			PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
			{
				return new PropertyDescriptorCollection(_table.Columns.Cast<DataColumn>().Select(c => (PropertyDescriptor)new FieldDescriptor(c.ColumnName)).ToArray());
			}

			PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
			{
				return ((ICustomTypeDescriptor)this).GetProperties();
			}

			AttributeCollection ICustomTypeDescriptor.GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
			string ICustomTypeDescriptor.GetClassName() { return TypeDescriptor.GetClassName(this, true); }
			string ICustomTypeDescriptor.GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
			TypeConverter ICustomTypeDescriptor.GetConverter() { return TypeDescriptor.GetConverter(this, true); }
			EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
			PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return null; }
			object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
			EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return TypeDescriptor.GetEvents(this, true); }
			EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
			object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return this; }

			#endregion

			private class FieldDescriptor : PropertyDescriptor
			{
				public FieldDescriptor(string name)
					: base(name, null)
				{
				}

				public override Type ComponentType { get { return typeof(RangeDataRow); } }
				public override bool IsReadOnly { get { return false; } }
				public override Type PropertyType { get { return typeof(object); } }
				public override bool CanResetValue(object component) { return false; }
				public override void ResetValue(object component) { }
				public override bool ShouldSerializeValue(object component) { return false; }

				public override object GetValue(object component)
				{
					return ((RangeDataRow)component)[Name][0];
				}

				public override void SetValue(object component, object value)
				{
					((RangeDataRow)component)[Name] = new object[] { value };
					OnValueChanged(component, EventArgs.Empty);
				}
			}
		}
	}
}
