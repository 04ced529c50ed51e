/*
 * Adapts a DataView to the grid's RowContext model and supplies event arguments that carry a row
 * index. BuildRows wraps each DataRowView, moves rows flagged by the total column into a separate
 * list, and follows the table's DataRelations to attach child rows as nested nodes, recursively.
 * Cell reads and writes take either a column name, handled by the DataRowView indexer, or a
 * dot-separated path walked one segment at a time through type descriptors or reflection.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Carries the index of the row whose edit is requested; RowEditStrategyInForm creates it when
    /// forwarding Edit to the grid.
    /// </summary>
    public class EditRowArgs : EventArgs
    {
        private int _rowIndex;

        public EditRowArgs(int rowIndex)
        {
            _rowIndex = rowIndex;
        }

        public int EditRowIndex
        {
            get { return _rowIndex; }
        }
    }

    /// <summary>
    /// Controller for .NET DataView and DataRowView.
    /// </summary>
    public class DataViewController : ControllerBase
    {
        /// <summary>
        /// Current DataView.
        /// </summary>
        public DataRowView CurrentRow
        {
            // Assumes the current RowContext wraps a DataRowView, as the ones built by BuildRows
            // do.
            get { return (DataRowView)base.CurrentRow.RowValue; }
        }

        /// <summary>
        /// See parent call.
        /// </summary>
        protected override void BuildRows(string totalProperty, out List<RowContext> rows, out List<RowContext> totals)
        {
            // The cast throws InvalidCastException if DataSource is another type; a null
            // DataSource leaves both lists empty.
            DataView dataview = (DataView)this.DataSource;

            // Both lists are created before the null check, so callers always receive non-null out
            // values.
            rows = new List<RowContext>();
            totals = new List<RowContext>();

            //Error { DataSource not available? }
            if (dataview == null) return;
            foreach (DataRowView current in dataview)
            {
                RowContext newRow = new RowContext(current, this);
                // Each row goes into exactly one list; for example, with totalProperty "IsTotal",
                // a row whose column reads "True" lands in totals. Children are attached in either
                // case.
                if (IsTotal(newRow, totalProperty)) totals.Add(newRow); else rows.Add(newRow);

                //do recursion for nested rows building
                PopulateRowNodes(newRow, current.DataView.Table);
            }
        }

        /// <summary>
        /// An empty property name means Normal for every row; otherwise the cell value is cast to
        /// Importance, which throws for DBNull or an incompatible boxed type.
        /// </summary>
        public override Importance GetRowImportance(RowContext row, string importanceProperty)
        {
            if (string.IsNullOrEmpty(importanceProperty))
                return Importance.Normal;

            return (Importance)GetValue(row, importanceProperty);
        }

        /// <summary>
        /// Read current required cell value.
        /// </summary>
        public override object GetValue(RowContext row, string dataProperty)
        {
            // Returns an empty string rather than null when no property is bound.
            if (string.IsNullOrEmpty(dataProperty))
                return string.Empty;

            // A dot selects the path walk starting at the row view; for example, "Customer.Name"
            // reads column Customer, then property Name of that value. Without a dot, the column
            // is read directly.
            return (
                    dataProperty.IndexOf('.') != -1 ?
                    GetNestedValue(row.RowValue, dataProperty) :
                    ((DataRowView)row.RowValue)[dataProperty]
                   );
        }
        /// <summary>
        /// Update current required cell value.
        /// </summary>
        public override void SetValue(RowContext row, string dataProperty, object value)
        {
            if (string.IsNullOrEmpty(dataProperty))
                return;

            // Uses the same split as GetValue: a path changes a property on the final object
            // instead of assigning a column.
            if (dataProperty.IndexOf('.') != -1)
            {
                //set just property not rowview to sustain valu changed event in view armod
                object obj = row.RowValue;
                SetNestedValue(obj, dataProperty, value);
            }
            else
                ((DataRowView)row.RowValue)[dataProperty] = value;
        }

        /// <summary>
        /// See parent documentation.
        /// </summary>
        public override bool IsTotal(RowContext row, string totalProperty)
        {
            if (string.IsNullOrEmpty(totalProperty))
                return false;

            bool result;
            // The value is converted to text, then parsed: "True" or "false" in any case parse,
            // while 1, "yes" and DBNull (which becomes empty text) all give false.
            return bool.TryParse(Convert.ToString(((DataRowView)row.RowValue)[totalProperty]), out result) ? result : false;
        }

        /// <summary>
        /// Linear search by reference that returns null when the row is not in the view, for
        /// example when its RowFilter excludes it.
        /// </summary>
        private static DataRowView FindDataRowViewByDataRow(DataView view, DataRow row)
        {
            foreach (DataRowView rowView in view)
            {
                if (rowView.Row == row)
                    return rowView;
            }
            return null;
        }

        #region recursive property decent

        /// <summary>
        /// Get value of nested model property.
        /// </summary>
        private static object GetNestedValue(object value, string property)
        {
            // Each segment is resolved against the previous result; a missing property or a null
            // intermediate value makes the next access throw NullReferenceException.
            string[] properties = property.Split('.');
            object result = value;
            for (int i = 0; i < properties.Length; i++)
            {
                // DataRowView implements ICustomTypeDescriptor, so a segment on a row resolves to
                // a column, matched case-insensitively; other objects use case-sensitive
                // reflection.
                if (result is ICustomTypeDescriptor)
                {
                    PropertyDescriptorCollection subProperties = (result as ICustomTypeDescriptor).GetProperties();
                    PropertyDescriptor subProperty = subProperties.Find(properties[i], true);
                    result = subProperty.GetValue(result);
                }
                else
                {
                    PropertyInfo subProperty = result.GetType().GetProperty(properties[i]);
                    result = subProperty.GetValue(result, null);
                }
            }
            return result;
        }

        #endregion

        #region reflection with nested nodes

        /// <summary>
        /// Depth-first: for each child relation of the table, every child row becomes a node under
        /// parentRow, and then that row's own table is followed in turn.
        /// </summary>
        private void PopulateRowNodes(RowContext parentRow, DataTable table)
        {
            foreach (DataRelation rel in table.ChildRelations)
            {
                // Zero related rows gives an empty array, and no nodes are added for that
                // relation.
                DataRow[] rows = ((DataRowView)parentRow.RowValue).Row.GetChildRows(rel);

                for (int i = 0; i < rows.Length; i++)
                {
                    DataRow row = rows[i];
                    // Child rows are mapped to row views of their table's DefaultView, so nodes
                    // hold the same kind of value as top-level rows.
                    RowContext rowData = new RowContext(FindDataRowViewByDataRow(row.Table.DefaultView, row), this);
                    rowData.Parent = parentRow;

                    parentRow.Nodes.Add(rowData);

                    //do recursion
                    if (rowData.RowValue != null)
                        PopulateRowNodes(rowData, row.Table);
                }
            }
        }

        #endregion

        #region recursive decent for property set

        /// <summary>
        /// Set value of nested model property.
        /// </summary>
        private static void SetNestedValue(object value, string property, object newValue)
        {
            // Walks all segments but the last to reach the owning object, then assigns the last;
            // "A.B.C" reads A, then B, and sets C on B's value.
            string[] properties = property.Split('.');
            object result = value;
            for (int i = 0; i < properties.Length - 1; i++)
            {
                if (result is ICustomTypeDescriptor)
                {
                    PropertyDescriptorCollection subProperties = (result as ICustomTypeDescriptor).GetProperties();
                    PropertyDescriptor subProperty = subProperties.Find(properties[i], true);
                    result = subProperty.GetValue(result);
                }
                else
                {
                    PropertyInfo subProperty = result.GetType().GetProperty(properties[i]);
                    result = subProperty.GetValue(result, null);
                }
            }
            //set last
            if (result is ICustomTypeDescriptor)
            {
                // The final segment is matched case-insensitively through descriptors here and
                // case-sensitively through reflection below; an unmatched name throws
                // NullReferenceException.
                PropertyDescriptorCollection subProperties = (result as ICustomTypeDescriptor).GetProperties();
                PropertyDescriptor subProperty = subProperties.Find(properties[properties.Length - 1], true);
                subProperty.SetValue(result, newValue);
            }
            else
            {
                PropertyInfo subProperty = result.GetType().GetProperty(properties[properties.Length - 1]);
                subProperty.SetValue(result, newValue, null);
            }
        }

        #endregion

    }
}
