/*
 * Shows a DataRow's columns as the properties of an object, for consumers that use
 * ICustomTypeDescriptor such as a property grid. The constructor makes one
 * DataColumnPropertyDescriptor per column, GetProperties() returns that fixed set, and each
 * descriptor reads and writes the row through the DataRowObject it is handed; most other
 * descriptor queries return null.
 */
namespace Bramelor.Interconnect.UI
{
	using System;
	using System.Data;
	using System.ComponentModel;

	public class DataRowObject : ICustomTypeDescriptor
	{
		private DataRow _dataRow;
		private PropertyDescriptorCollection _pdc;

		/// <summary>
		/// Descriptors are built once, so columns added to the table later never appear.
		/// </summary>
		public DataRowObject(DataRow dataRow)
		{
			_dataRow = dataRow;
			PropertyDescriptor[] pds = new PropertyDescriptor[_dataRow.Table.Columns.Count];
			int i;
			PropertyDescriptor pd;
			foreach(DataColumn dc in _dataRow.Table.Columns)
			{
				// IndexOf puts each descriptor at its column's ordinal, keeping property order
				// equal to column order.
				i = _dataRow.Table.Columns.IndexOf(dc);
				pd = new DataColumnPropertyDescriptor(dc);
				pds[i] = pd;
			}
			_pdc = new PropertyDescriptorCollection(pds);
		}

		public AttributeCollection GetAttributes()
		{
			return null;
		}

		public string GetClassName()
		{
			return GetType().Name;
		}

		public string GetComponentName()
		{
			return GetClassName();
		}

		public TypeConverter GetConverter()
		{
			return null;
		}

		public EventDescriptor GetDefaultEvent()
		{
			return null;
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return null;
		}

		public object GetEditor(Type editorBaseType)
		{
			return null;
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return null;
		}

		public EventDescriptorCollection GetEvents()
		{
			return null;
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			return null;
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return _pdc;
		}

		/// <summary>
		/// The descriptors need the DataRowObject itself as component, since they reach the row
		/// through its private field.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		
		private class DataColumnPropertyDescriptor : PropertyDescriptor
		{
			private DataColumn _dataColumn;

			public DataColumnPropertyDescriptor(DataColumn dataColumn) : base(dataColumn.ColumnName, null)
			{
				_dataColumn = dataColumn;
			}

			/// <summary>
			/// A DataColumn's DefaultValue is DBNull.Value unless set, which isn't null, so this is
			/// true for ordinary columns and ResetValue writes DBNull.
			/// </summary>
			public override bool CanResetValue(object component)
			{
				return !(_dataColumn.DefaultValue == null);
			}

			public override Type ComponentType
			{
				get { return typeof(DataRowObject); }
			}

			/// <summary>
			/// A cell holding a one-element object[] yields its single element; any other value,
			/// longer arrays included, comes back as stored.
			/// </summary>
			public override object GetValue(object component)
			{
                Object value_ = (component as DataRowObject)._dataRow[_dataColumn];
                if (value_ is object[] && (value_ as object[]).Length == 1)
                {
                    return (value_ as object[])[0];
                }
                return value_;
			}

			public override bool IsReadOnly
			{
				get { return _dataColumn.ReadOnly; }
			}

			public override Type PropertyType
			{
				get { return _dataColumn.DataType; }
			}

			public override void ResetValue(object component)
			{
				DataRowObject dro = component as DataRowObject;
				dro._dataRow[_dataColumn] = _dataColumn.DefaultValue;
			}

			/// <summary>
			/// Writes succeed only where the cell already holds a one-element object[], re-wrapping
			/// the value to mirror GetValue; any other cell throws NotImplementedException.
			/// </summary>
			public override void SetValue(object component, object value)
			{
				DataRowObject dro = component as DataRowObject;
                if (dro._dataRow[_dataColumn] is object[] &&
                    (dro._dataRow[_dataColumn] as object[]).Length == 1)
                {
                    dro._dataRow[_dataColumn] = new object[] { value };
                }
                else
                {
                    throw new NotImplementedException();
                }
			}

			public override bool ShouldSerializeValue(object component)
			{
				return false;
			}
		}
	}
}
