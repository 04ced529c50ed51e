/*
 * Implements the grid controller for a list of T. It makes one row per list item, splits the rows
 * into totals and ordinary rows by a bool property, and, when ChildProperty is set, attaches child
 * rows from each item's nested list. Values are read and written by name in a fixed order: a
 * dotted path walked segment by segment, then the item's type descriptor when it has one, then
 * DataRow columns, and finally a reflection map of T's public properties. That map is built once
 * in the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Bramelor.UI.Grid
{
	public class ListController<T> : ControllerBase
	{
        private string childProperty = string.Empty;
        public string ChildProperty
        {
            get { return childProperty; }
            set
            {
                // Every assignment, even of the same name, reloads the source and so raises
                // DataSourceChanged.
                childProperty = value;
                ReloadDataSource();
            }
        }

		protected Dictionary<string, PropertyInfo> Properties
		{
			get { return _properties; }
		}

		private Dictionary<string, PropertyInfo> _properties = new Dictionary<string, PropertyInfo>();

		public ListController()
		{
			// When T implements ICustomTypeDescriptor the map stays empty and lookups go through
			// each item's descriptor. Otherwise public properties without index parameters are
			// mapped by their exact name.
			if (typeof(T).FindInterfaces((x, y) => x == y as Type, typeof(ICustomTypeDescriptor)).Length > 0)
			{
				return;
			}
			else
			{
				PropertyInfo[] p = typeof(T).GetProperties();
				foreach (PropertyInfo pi in p)
				{
					if (pi.GetIndexParameters().Length == 0)
						_properties.Add(pi.Name, pi);
				}
			}
		}

		protected override void BuildRows(string totalProperty, out List<RowContext> rows, out List<RowContext> totals)
		{
			// DataSource must be an IList<T>, or the cast fails. Every item becomes a root row;
			// its child rows hang from it but go into neither list.
			IList<T> dataObjects = (IList<T>)DataSource;

			rows = new List<RowContext>();
			totals = new List<RowContext>();

			if (dataObjects == null)
				return;

			foreach (T obj in dataObjects)
			{
				RowContext rc = new RowContext(obj, this);
				if (IsTotal(rc ,totalProperty))
				{
					totals.Add(rc);
				}
				else
				{
					rows.Add(rc);
				}

                if (!string.IsNullOrEmpty(ChildProperty))
				    PopulateRowNodes(rc);
			}
		}

        private void PopulateRowNodes(RowContext parentRow)
        {
            // The child property must hold an IList; anything else, or an empty list, gives no
            // children. Children are built depth-first to any depth, each linked to its parent.
            IList nodes = GetValue(parentRow, ChildProperty) as IList;
            if (nodes == null || nodes.Count == 0)
                return;

            foreach (object node in nodes)
            {
                RowContext rc = new RowContext(node, this);
                rc.Parent = parentRow;
                parentRow.Nodes.Add(rc);
                PopulateRowNodes(rc);
            }
        }

		public override Importance GetRowImportance(RowContext row, string importanceProperty)
		{
			// An empty property name or a row without values means Normal; otherwise the value
			// must unbox to Importance.
			if (string.IsNullOrEmpty(importanceProperty) || !HasValues(row))
				return Importance.Normal;
			if (importanceProperty.IndexOf('.') != -1)
			{
				return (Importance)GetNestedValue(row.RowValue, importanceProperty);
			}

			if (row.RowValue is ICustomTypeDescriptor)
			{
				PropertyDescriptorCollection pdc = ((ICustomTypeDescriptor) (row.RowValue)).GetProperties();
				var pd = pdc.Find(importanceProperty, true);
				return (Importance)pd.GetValue(row.RowValue);
			}

			PropertyInfo pi = _properties[importanceProperty];
			return (Importance)pi.GetValue(row.RowValue, null);
		}

		public override object GetValue(RowContext row, string dataProperty)
		{
			// An empty name gives an empty string rather than null.
			if (string.IsNullOrEmpty(dataProperty))
				return string.Empty;
			if (!HasValues(row))
				return null;

			if (dataProperty.IndexOf('.') != -1)
			{
				return GetNestedValue(row.RowValue, dataProperty);
			}

			if (row.RowValue is ICustomTypeDescriptor)
			{
				PropertyDescriptorCollection pdc = ((ICustomTypeDescriptor)(row.RowValue)).GetProperties();
				PropertyDescriptor pd = pdc.Find(dataProperty, true);
				return pd.GetValue(row.RowValue);
			}

			// Reads by column name; a deleted row has only its original version, so that version
			// is read. A name that is not a column falls through to T's properties.
			if (row.RowValue is DataRow)
			{
				var dr = row.RowValue as DataRow;
				if (dr.Table.Columns.Contains(dataProperty))
				{
					if (dr.RowState == DataRowState.Deleted)
						return dr[dataProperty, DataRowVersion.Original];
					return dr[dataProperty];
				}
			}

			PropertyInfo pi = _properties[dataProperty];
			return pi.GetValue(row.RowValue, null);
		}

		/// <summary>
		/// False for a data row removed from its table (the source being filled again while the
		/// list still shows it): it has no values left to show.
		/// </summary>
		private static bool HasValues(RowContext row)
		{
			var dr = row.RowValue as DataRow;
			return dr == null || dr.RowState == DataRowState.Deleted || dr.HasVersion(DataRowVersion.Default);
		}

		private static object GetNestedValue(object value, string property)
		{
			// Each segment is looked up on the object reached so far, through its descriptor
			// ignoring case or by exact public property name: "Customer.Name" reads Customer, then
			// Name on it. A null along the way throws.
			string[] props = property.Split('.');
			object newValue = value;
			for (int i = 0; i < props.Length; i++)
			{
				if (newValue is ICustomTypeDescriptor)
				{
					PropertyDescriptorCollection pdc = 
						((ICustomTypeDescriptor)(newValue)).GetProperties();
					PropertyDescriptor pd = pdc.Find(props[i], true);
					newValue = pd.GetValue(newValue);
				}
				else
				{
					PropertyInfo pi = newValue.GetType().GetProperty(props[i]);
					newValue = pi.GetValue(newValue, null);
				}
			}

			return newValue;
		}

		private static void SetNestedValue(object value, string property, object newValue)
		{
			string[] props = property.Split('.');
			object oldValue = value;
			// Walks all but the last segment to reach the owning object, then sets the last
			// segment on that object.
			for (int i = 0; i < props.Length - 1; i++)
			{
				if (oldValue is ICustomTypeDescriptor)
				{
					PropertyDescriptorCollection pdc =
						((ICustomTypeDescriptor)(oldValue)).GetProperties();
					PropertyDescriptor pd = pdc.Find(props[i], true);
					oldValue = pd.GetValue(oldValue);
				}
				else
				{
					PropertyInfo pi = oldValue.GetType().GetProperty(props[i]);
					oldValue = pi.GetValue(oldValue, null);
				}
			}

			if (oldValue is ICustomTypeDescriptor)
			{
				PropertyDescriptorCollection pdc =
					((ICustomTypeDescriptor)(oldValue)).GetProperties();
				PropertyDescriptor pd = pdc.Find(props[props.Length - 1], true);
				pd.SetValue(oldValue, newValue);
			}
			else
			{
				PropertyInfo pi = oldValue.GetType().GetProperty(props[props.Length - 1]);
				pi.SetValue(oldValue, newValue, null);
			}
		}

		public override void SetValue(RowContext row, string dataProperty, object value)
		{
			if (string.IsNullOrEmpty(dataProperty))
				return;

			if (dataProperty.IndexOf('.') != -1)
			{
				SetNestedValue(row.RowValue, dataProperty, value);
				return;
			}

			if (row.RowValue is ICustomTypeDescriptor)
			{
				PropertyDescriptorCollection pdc = ((ICustomTypeDescriptor)(row.RowValue)).GetProperties();
				PropertyDescriptor pd = pdc.Find(dataProperty, true);
				pd.SetValue(row.RowValue, value);
				return;
			}

			// A data row's column without a property of its own is written as GetValue reads it.
			if (!_properties.ContainsKey(dataProperty) && row.RowValue is DataRow)
			{
				((DataRow)row.RowValue)[dataProperty] = value ?? DBNull.Value;
				return;
			}

			PropertyInfo pi = _properties[dataProperty];
			pi.SetValue(row.RowValue, value, null);
		}

		public override bool IsTotal(RowContext row, string totalProperty)
		{
			// Without a total property no row is a total.
			if (string.IsNullOrEmpty(totalProperty))
				return false;

			// A total flag is read through the type descriptor or by reflection, so T must expose
			// a bool property with this name.
			if (row.RowValue is ICustomTypeDescriptor)
			{
				PropertyDescriptorCollection pdc = ((ICustomTypeDescriptor)(row.RowValue)).GetProperties();
				PropertyDescriptor pd = pdc.Find(totalProperty, true);
				return (bool)pd.GetValue(row.RowValue);
			}

			PropertyInfo pi = _properties[totalProperty];
			return (bool)pi.GetValue(row.RowValue, null);
		}

		public T CurrentRow
		{
			// Throws when there is no current row, because the base property returns null and
			// RowValue is then read from it.
			get { return (T) base.CurrentRow.RowValue; }
		}
	}
}
