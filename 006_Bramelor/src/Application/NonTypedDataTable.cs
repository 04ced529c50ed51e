/*
 * Makes a DataTable whose rows are CustomTypeDescriptorDataRow and which keeps a
 * PropertyDescriptorCollection in step with its columns, with one DataColumnPropertyDescriptor per
 * column, in column order. The collection is rebuilt whenever the Columns collection changes, so
 * it stays null until the first column is added. The copy constructor moves a cloned schema,
 * including its primary key, into a new instance. BusinnessColumn is a DataColumn that carries a
 * delegate computing a value from a row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using Bramelor.UI;

namespace Bramelor.Application
{
    /// <summary>
    /// This class is used to customize the type, which is passed to BindingSource constructor. 
    /// </summary>
    public class NonTypedDataTableSource : DataTableSource<CustomTypeDescriptorDataRow>
    {
        public NonTypedDataTableSource(NonTypedDataTable source)
            : base(source)
        { }
    }

    /// <summary>
    /// This class is used to customize the type of data source of BindingSource.
    /// </summary>
    public class NonTypedDataTable : DataTable
    {
        public NonTypedDataTable()
        {
            // Each change rebuilds the whole array and places each descriptor at its column's
            // index, so with columns A, B and C, ps[1] describes B.
            this.Columns.CollectionChanged += (x, y) =>
            {
                PropertyDescriptor[] ps = new PropertyDescriptor[Columns.Count];
                foreach (DataColumn dc in Columns)
                {
                    int index = Columns.IndexOf(dc);
                    PropertyDescriptor p = new DataColumnPropertyDescriptor(dc);
                    ps[index] = p;
                }
                _pdc = new PropertyDescriptorCollection(ps);
            };
        }

        public NonTypedDataTable(DataTable model)
            : this()
        {
            // The schema is cloned so the model's own columns stay with the model. A DataColumn
            // can belong to only one table, so the cloned columns are detached from the clone
            // before being added here.
            DataTable model2 = model.Clone();
            DataColumn[] columns2 = new DataColumn[model2.Columns.Count];
            model2.Columns.CopyTo(columns2, 0);
            DataColumn[] pk = model2.PrimaryKey;
            // The key is cleared first so the clone releases its key columns, and the saved array
            // is applied once those same columns belong to this table.
            model2.PrimaryKey = null;
            model2.Columns.Clear();
            foreach (DataColumn tempColumn in columns2)
            {
                this.Columns.Add(tempColumn);
            }
            this.PrimaryKey = pk;
        }
        private PropertyDescriptorCollection _pdc;
        internal PropertyDescriptorCollection PropertyDescriptors
        {
            get { return _pdc; }
        }
        /// <summary>
        /// GetRowType and NewRowFromBuilder together make every row this table creates a
        /// CustomTypeDescriptorDataRow.
        /// </summary>
        protected override Type GetRowType()
        {
            return typeof (CustomTypeDescriptorDataRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new CustomTypeDescriptorDataRow(builder);
        }

        public override DataTable Clone()
        {
            return base.Clone();
        }
    }

    public class BusinnessColumn : DataColumn
    {
        /// <summary>
        /// Delegate that computes a value from a row; it starts null and is only stored and
        /// returned here.
        /// </summary>
        private Func<CustomTypeDescriptorDataRow, object> getValueFunc;
        public BusinnessColumn(string columnName) : base(columnName) { }

        public Func<CustomTypeDescriptorDataRow, object> GetFunc
        { get { return getValueFunc; } set { getValueFunc = value; } }
    }
}
