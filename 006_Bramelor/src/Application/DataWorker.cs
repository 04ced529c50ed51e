/*
 * Moves ADO.NET data between database readers, DataTables, typed lists, data-access methods and
 * BramelorGrid. CustomTypeDescriptorDataRow lets binding see a row's columns as properties through
 * descriptors its table supplies. DataColumnPropertyDescriptor reads and writes each of those
 * properties, taking computed values from BusinnessColumn and the Original version of deleted
 * rows. DataWorker builds grid columns from a table's schema, loads reader records into tables or
 * lists through an optional field mapping, and saves changed rows by calling accessor methods
 * found by name, filling their parameters from row columns. ReaderNotifyInfo carries progress and
 * a cancel flag between a loading loop and its caller, and ParameterMappedAttribute ties method
 * parameters to row columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using BLToolkit.DataAccess;
using System.Reflection;
using Bramelor.UI.Editors;
using Bramelor.UI.Grid;

namespace Bramelor.Application
{
    /// <summary>
    /// Row type that answers type-descriptor queries so data binding sees the table's columns as
    /// properties. It expects its table to be a NonTypedDataTable, whose descriptors GetProperties
    /// returns; most other members return null.
    /// </summary>
    public class CustomTypeDescriptorDataRow : DataRow, ICustomTypeDescriptor
    {
        protected internal CustomTypeDescriptorDataRow(DataRowBuilder builder) : base(builder) { }

        /// <summary>
        /// Reading the current version of a deleted row throws, so deleted rows answer from the
        /// Original version, the values held when changes were last accepted.
        /// </summary>
        public object GetValue(string column)
        {
            if (this.RowState == DataRowState.Deleted)
                return this[column, DataRowVersion.Original];
            else
                return this[column];
        }

        #region ICustomTypeDescriptor

        System.ComponentModel.AttributeCollection System.ComponentModel.ICustomTypeDescriptor.GetAttributes()
        {
            return null;
        }

        string System.ComponentModel.ICustomTypeDescriptor.GetClassName()
        {
            return this.GetType().Name;
        }

        string System.ComponentModel.ICustomTypeDescriptor.GetComponentName()
        {
            return ((System.ComponentModel.ICustomTypeDescriptor)this).GetClassName();
        }

        System.ComponentModel.TypeConverter System.ComponentModel.ICustomTypeDescriptor.GetConverter()
        {
            return null;
        }

        System.ComponentModel.EventDescriptor System.ComponentModel.ICustomTypeDescriptor.GetDefaultEvent()
        {
            return null;
        }

        System.ComponentModel.PropertyDescriptor System.ComponentModel.ICustomTypeDescriptor.GetDefaultProperty()
        {
            return null;
        }

        object System.ComponentModel.ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return null;
        }

        System.ComponentModel.EventDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return null;
        }

        System.ComponentModel.EventDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetEvents()
        {
            return null;
        }

        System.ComponentModel.PropertyDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            return null;
        }

        /// <summary>
        /// Only this overload returns descriptors, while the attribute-filtered one returns null.
        /// The cast requires the row to belong to a NonTypedDataTable.
        /// </summary>
        System.ComponentModel.PropertyDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetProperties()
        {
            return (Table as NonTypedDataTable).PropertyDescriptors;
        }

        /// <summary>
        /// Descriptors receive the row itself as their component, and DataColumnPropertyDescriptor
        /// casts it back to CustomTypeDescriptorDataRow.
        /// </summary>
        object System.ComponentModel.ICustomTypeDescriptor.GetPropertyOwner(System.ComponentModel.PropertyDescriptor pd)
        {
            return this;
        }
        #endregion
    }

    /// <summary>
    /// Exposes one DataColumn as a property named after the column, with the column's data type and
    /// read-only flag.
    /// </summary>
    internal class DataColumnPropertyDescriptor : System.ComponentModel.PropertyDescriptor
    {
        private DataColumn _dataColumn;

        public DataColumnPropertyDescriptor(DataColumn dataColumn) : base(dataColumn.ColumnName, null)
        {
            _dataColumn = dataColumn;
        }

        /// <summary>
        /// Returns true unless DefaultValue is null. DataColumn defaults it to DBNull.Value, so a
        /// column with no default set still counts as resettable and resets to DBNull.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return ! (_dataColumn.DefaultValue == null);
        }

        public override Type ComponentType
        {
            get { return typeof(CustomTypeDescriptorDataRow); }
        }

        /// <summary>
        /// BusinnessColumn values are computed from the row by its GetFunc rather than read from
        /// storage. Stored columns read the Original version for deleted rows, because their
        /// current version cannot be read.
        /// </summary>
        public override object GetValue(object component)
        {
            if (_dataColumn is BusinnessColumn)
            {
                return (_dataColumn as BusinnessColumn).GetFunc((component as CustomTypeDescriptorDataRow));
            }
            else
            {
                CustomTypeDescriptorDataRow _row = (component as CustomTypeDescriptorDataRow);
                if (_row.RowState == DataRowState.Deleted)
                    return _row[_dataColumn, DataRowVersion.Original];
                else
                    return _row[_dataColumn];
            }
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
            SetValue(component, _dataColumn.DefaultValue);
        }

        /// <summary>
        /// Writing through the row's indexer marks an Unchanged row as Modified. ValueChanged is
        /// then raised for subscribers, as SupportsChangeEvents advertises.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            (component as CustomTypeDescriptorDataRow)[_dataColumn] = value;
            OnValueChanged(component, EventArgs.Empty);
        }

        /// <summary>
        /// Returns false in every case, so these values are never marked for persistence.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        public override bool SupportsChangeEvents
        {
            get { return true; }
        }
    }

    public static class DataWorker
    {
        /// <summary>
        /// Hides each column whose DataPropertyName equals a given name. First throws
        /// InvalidOperationException if a name has no column, and columns already hidden for
        /// earlier names stay hidden.
        /// </summary>
        public static void HideColumns(this BramelorGrid grid, params string[] columns)
        {
            foreach (string column in columns)
            {
                BramelorGridColumnBase _columnToFind = (from BramelorGridColumnBase x in grid.Columns where (x.DataPropertyName == column) select x).First();
                _columnToFind.Visible = false;
            }
        }

        /// <summary>
        /// Sets header texts by data property name. When startIndex is zero or more, it also places
        /// the columns in array order from that display index: startIndex 2 with three pairs gives
        /// display indexes 2, 3 and 4. A name with no column throws from First.
        /// </summary>
        public static void SetColumnsHeaderText(this BramelorGrid grid, KeyValuePair<string, string>[] columns, int startIndex)
        {
            foreach (KeyValuePair<string, string> pair in columns)
            {
                BramelorGridColumnBase _columnToFind = (from BramelorGridColumnBase x in grid.Columns where (x.DataPropertyName == pair.Key) select x).First();
                _columnToFind.HeaderText = pair.Value;
                if (startIndex >= 0)
                    _columnToFind.DisplayIndex = startIndex++;
            }
        }

        /// <summary>
        /// Headers by data property name, the columns left in their order.
        /// </summary>
        public static void SetColumnsHeaderText(this BramelorGrid grid, params KeyValuePair<string, string>[] columns)
        {
            grid.SetColumnsHeaderText(columns, -1);
        }

        /// <summary>
        /// Appends one grid column per table column, named and bound by the column name, without
        /// clearing existing columns. Bool columns become check boxes, and all others become
        /// combo-edit columns styled by their type.
        /// </summary>
        public static void FillGridSchemaFromTable(this BramelorGrid grid, DataTable table)
        {
            foreach (DataColumn _column in table.Columns)
            {
                if (_column.DataType == typeof(bool))
                {
                    BramelorGridCheckBoxColumn _cbxColumn = new BramelorGridCheckBoxColumn();
                    _cbxColumn.Name = _column.ColumnName;
                    _cbxColumn.DataPropertyName = _column.ColumnName;
                    grid.Columns.Add(_cbxColumn);
                }
                else
                {
                    BramelorGrigComboEditColumn _cbeColumn = new BramelorGrigComboEditColumn();
                    _cbeColumn.Name = _column.ColumnName;
                    _cbeColumn.DataPropertyName = _column.ColumnName;
                    if (_column.DataType == typeof(double))
                    {
                        _cbeColumn.BehaviorStyle = ComboEditBehaviorStyle.Numeric;
                    }
                    else if (_column.DataType == typeof(int))
                    {
                        // Ints get a numeric behaviour that converts to int and displays with a
                        // space-grouped pattern.
                        NumericBehavior _b = new NumericBehavior();
                        _b.ConvertValueTypeTo(typeof(int));
                        _b.TextFormat = "# ### ### ##0";
                        _cbeColumn.Behavior = _b;
                    }
                    else if (_column.DataType == typeof(decimal))
                    {
                        // Decimals convert to decimal but keep the behaviour's default text
                        // format.
                        NumericBehavior _b = new NumericBehavior();
                        _b.ConvertValueTypeTo(typeof(decimal));
                        _cbeColumn.Behavior = _b;
                    }
                    else if (_column.DataType == typeof(DateTime))
                    {
                        _cbeColumn.BehaviorStyle = ComboEditBehaviorStyle.DateTimePicker;
                    }
                    else
                    {
                        // Strings and any other type fall back to a single-line text editor.
                        _cbeColumn.BehaviorStyle = ComboEditBehaviorStyle.TextLine;
                    }
                    
                    grid.Columns.Add(_cbeColumn);
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid's columns from the table when they no longer match its columns (e.g.
        /// after the table's schema was filled again): when a table column has no grid column
        /// showing it. Columns the window added (image columns and the like) may stand beside them.
        /// Returns true when they matched and were left as they were, false when they were rebuilt.
        /// </summary>
        public static bool RefillGridSchemaFromTable(this BramelorGrid grid, DataTable table)
        {
            if (table.Columns.Cast<DataColumn>().All(column => grid.Columns.Any(x => x.DataPropertyName == column.ColumnName)))
                return true;

            grid.Columns.Clear();
            grid.FillGridSchemaFromTable(table);
            return false;
        }

        /// <summary>
        /// Loads every reader record with notifications suspended, then accepts all changes in the
        /// table, including any pending before the load. Rows end Unchanged, and rows marked
        /// deleted are removed.
        /// </summary>
        public static void FillTable(DataTable table, IDataReader reader, IDictionary<string, string> columnsMapping)
        {
            FillTable(true, table, reader, columnsMapping, (ReaderNotifyInfo)null);
            table.AcceptChanges();
        }

        /// <summary>
        /// Copies a single record into an existing row. It returns false without touching the row
        /// when the reader has no more records. Without a mapping, each writable stored column is
        /// read from the reader field of the same name; with one, keys are reader fields and values
        /// are row columns.
        /// </summary>
        public static bool MergeRow(DataRow row, IDataReader reader, IDictionary<string, string> columnsMapping)
        {
            if (reader.Read())
            {
                DataTable table = row.Table;

                if (columnsMapping == null)
                {
                    foreach (DataColumn column in table.Columns)
                    {
                        // Computed and read-only columns are skipped, so the reader need not
                        // contain fields for them.
                        if (column is BusinnessColumn || column.ReadOnly)
                            continue;

                        row[column.Ordinal] = reader[column.ColumnName];
                    }
                }
                else
                {
                    foreach (KeyValuePair<string, string> pair in columnsMapping)
                    {
                        row[table.Columns[pair.Value].Ordinal] = reader[pair.Key];
                    }
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Loads records until the reader ends or cancel is found set after a row; the row just
        /// read is still loaded before the loop stops. position grows by one per loaded row, and
        /// because both are ref the caller sees the final count.
        /// </summary>
        public static void FillTable(bool auto, DataTable table, IDataReader reader, IDictionary<string, string> columnsMapping, ref long position, ref bool cancel)
        { 
            try
            {
                // auto suspends notifications, index upkeep and constraint checks for the load.
                // EndLoadData in finally restores them even when reading throws, and it may itself
                // throw if loaded rows break a constraint.
                if (auto)
                    table.BeginLoadData();
                object[] templated_values = null;

                while (reader.Read())
                {
                    // The defaults template is built once, on the first record, so an empty reader
                    // allocates nothing. Each row starts from a copy, so columns the reader does
                    // not fill take the column's DefaultValue.
                    if (templated_values == null)
                    {
                        templated_values = new object[table.Columns.Count];

                        foreach (DataColumn column in table.Columns)
                        {
                            templated_values[column.Ordinal] = column.DefaultValue;
                        }
                    }

                    object[] values = new object[table.Columns.Count];
                    templated_values.CopyTo(values, 0);

                    if (columnsMapping == null)
                    {
                        foreach (DataColumn column in table.Columns)
                        {
                            if (column is BusinnessColumn || column.ReadOnly)
                                continue;

                            values[column.Ordinal] = reader[column.ColumnName];
                        }
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> pair in columnsMapping)
                        {
                            // Each key must be a reader field and each value must name a table
                            // column.
                            values[table.Columns[pair.Value].Ordinal] = reader[pair.Key];
                        }
                    }
                    // LoadDataRow finds an existing row by primary key and overwrites both its
                    // current and original values, or else adds a new row; either way the row is
                    // left Unchanged.
                    DataRow item = table.LoadDataRow(values, LoadOption.OverwriteChanges);
                    position++;
                    if (cancel) break;
                }
            }
            finally
            {
                if (auto)
                {
                    table.EndLoadData();
                }
            }
        }

        /// <summary>
        /// Same load as the ref overload, but progress and cancellation travel through a shared
        /// ReaderNotifyInfo. With rni null the loop runs to the end of the reader.
        /// </summary>
        public static void FillTable(bool auto, DataTable table, IDataReader reader, IDictionary<string, string> columnsMapping, ReaderNotifyInfo rni)
        {
            try
            {
                if (auto)
                    table.BeginLoadData();
                object[] templated_values = null;

                while (reader.Read())
                {
                    if (templated_values == null)
                    {
                        templated_values = new object[table.Columns.Count];

                        foreach (DataColumn column in table.Columns)
                        {
                            templated_values[column.Ordinal] = column.DefaultValue;
                        }
                    }

                    object[] values = new object[table.Columns.Count];
                    templated_values.CopyTo(values, 0);

                    if (columnsMapping == null)
                    {
                        foreach (DataColumn column in table.Columns)
                        {
                            if (column is BusinnessColumn || column.ReadOnly)
                                continue;

                            values[column.Ordinal] = reader[column.ColumnName];
                        }
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> pair in columnsMapping)
                        {
                            values[table.Columns[pair.Value].Ordinal] = reader[pair.Key];
                        }
                    }
                    DataRow item = table.LoadDataRow(values, LoadOption.OverwriteChanges);
                    if (rni != null)
                    {
                        rni.Position += 1;
                        // Cancel is checked after the row is loaded and counted, so Position
                        // includes the last row read.
                        if (rni.Cancel) break;
                    } 
                }
            }
            finally
            {
                if (auto)
                {
                    table.EndLoadData();
                }
            }
        }

        /// <summary>
        /// Creates one T per record and sets mapped properties by reflection, where keys are reader
        /// fields and values are property names of T. A null mapping throws NotSupportedException
        /// on the first record, so an empty reader with no mapping returns with the list unchanged.
        /// </summary>
        public static void FillList<T>(this IList<T> list, IDataReader reader, IDictionary<string, string> columnsMapping) where T : class, new()
        {
            Dictionary<string, PropertyInfo> _propertiesMap = new Dictionary<string, PropertyInfo>();

            while (reader.Read())
            {
                T item = new T();
                
                if (columnsMapping == null)
                {
                    throw new NotSupportedException();
                }
                else
                {
                    foreach (KeyValuePair<string, string> pair in columnsMapping)
                    {
                        PropertyInfo pI = null;
                        // Property lookups are cached by name for the whole read, so reflection
                        // runs once per mapped property rather than once per record.
                        if (!_propertiesMap.ContainsKey(pair.Value))
                        {
                            pI = typeof(T).GetProperty(pair.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetField);
                            _propertiesMap.Add(pair.Value, pI);
                        }
                        object value = reader[pair.Key];
                        // Values already of the property's type are set directly, and others go
                        // through Convert.ChangeType; for example, a long 5 for an int property
                        // becomes int 5.
                        if (_propertiesMap[pair.Value].PropertyType.IsInstanceOfType(value))
                            _propertiesMap[pair.Value].SetValue(item, value, null);
                        else
                            _propertiesMap[pair.Value].SetValue(item, Convert.ChangeType(value, _propertiesMap[pair.Value].PropertyType), null);

                    }
                }
                list.Add(item);
            }
        }

        /// <summary>
        /// Builds a parameter-name to column map from ParameterMapped attributes, with
        /// case-insensitive keys. If any parameter lacks the attribute, or the method has no
        /// parameters, the result is null. An attribute with a null or empty field maps its
        /// parameter to null.
        /// </summary>
        public static IDictionary<string, string> GetDefaultMapping(MethodInfo mi)
        {
            Dictionary<string, string> mapping = new Dictionary<string,string>(StringComparer.InvariantCultureIgnoreCase);
            foreach (ParameterInfo pI in mi.GetParameters())
            {
                ParameterMappedAttribute attr = ((pI.GetCustomAttributes(typeof(ParameterMappedAttribute), false)).FirstOrDefault()) as ParameterMappedAttribute;
                if (attr != null)
                {
                    if (string.IsNullOrEmpty(attr.Field))
                        mapping.Add(pI.Name, null);
                    else
                        mapping.Add(pI.Name, attr.Field);
                }
                else
                {
                    mapping = null;
                    break;
                }
            }
            if (mapping != null && mapping.Count > 0)
                return mapping;
            return null;
        }
        /// <summary>
        /// Calls one named accessor method for a single row. Unlike CommitRows, it does not replace
        /// a null mapping from the attributes, and a null method name throws ArgumentNullException.
        /// </summary>
        public static object[] InvokeMethodWithMappingParametersFromRow(DataRow row, DataAccessor accessor, string method, IDictionary<string, string> currentColumnsMapping)
        {
            MethodInfo currentMethodInfo = null;
            ParameterInfo[] currentParameters = null;
            if (method != null)
            {
                currentMethodInfo = accessor.GetType().GetMethod(method);

                currentParameters = currentMethodInfo.GetParameters();
            }            
            else throw new ArgumentNullException();
            return InvokeMethodWithMappingParametersFromRow(row, accessor, currentColumnsMapping, currentMethodInfo, currentParameters);
        }

        /// <summary>
        /// Builds the argument array parameter by parameter. Each parameter name must be a key of
        /// the mapping, and a null entry leaves that argument null. Deleted rows are read from
        /// their Original version. Returns the argument array, into which reflection writes back
        /// ref and out values.
        /// </summary>
        private static object[] InvokeMethodWithMappingParametersFromRow(DataRow row, DataAccessor accessor, IDictionary<string, string> currentColumnsMapping, MethodInfo currentMethodInfo, ParameterInfo[] currentParameters)
        {
            object[] values = new object[currentParameters.Length];
            DataRowVersion version = row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default;
            for (int i = 0; i < currentParameters.Length; i++)
            {
                if (currentColumnsMapping[currentParameters[i].Name] == null)
                {
                }
                else
                {
                    values[i] = row[(currentColumnsMapping[currentParameters[i].Name]), version];
                    // DBNull becomes null for reference and Nullable parameters, so the method
                    // receives null instead of a DBNull object.
                    if (values[i] is DBNull && (currentParameters[i].ParameterType.IsClass || (currentParameters[i].ParameterType.GetGenericTypeDefinition() == typeof(Nullable<>))))
                        values[i] = null;
                }
            }
            try
            {
                currentMethodInfo.Invoke(accessor, values);
                return values;
            }
            catch (TargetInvocationException ex)
            {
                // Reflection wraps whatever the accessor throws, and rethrowing the inner
                // exception lets callers catch the data-access error type directly.
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Sends each row to the insert, update or delete method that matches its RowState. Methods
        /// are resolved once before the loop, and a null mapping falls back to the parameter
        /// attributes. Rows are not accepted afterwards. Unchanged and Detached rows are passed
        /// over; for a state whose method is null, the call below fails on null parameters.
        /// </summary>
        public static void CommitRows
            (DataRow[] rows,
            IDbConnection connection,
            DataAccessor accessor,
            string insertMethod,
            string updateMethod,
            string deleteMethod,
            IDictionary<string, string> insertColumnsMapping,
            IDictionary<string, string> updateColumnsMapping,
            IDictionary<string, string> deleteColumnsMapping)
        {

            MethodInfo insertMethodInfo = null;
            ParameterInfo[] insertParameters = null;
            if (insertMethod != null)
            {
                insertMethodInfo = accessor.GetType().GetMethod(insertMethod);

                insertParameters = insertMethodInfo.GetParameters();
            }

            MethodInfo updateMethodInfo = null;
            ParameterInfo[] updateParameters = null;
            if (updateMethod != null)
            {
                updateMethodInfo = accessor.GetType().GetMethod(updateMethod);

                updateParameters = updateMethodInfo.GetParameters();
            }

            MethodInfo deleteMethodInfo = null;
            ParameterInfo[] deleteParameters = null;
            if (deleteMethod != null)
            {
                deleteMethodInfo = accessor.GetType().GetMethod(deleteMethod);

                deleteParameters = deleteMethodInfo.GetParameters();
            }

            if (insertColumnsMapping == null && insertMethodInfo != null)
                insertColumnsMapping = GetDefaultMapping(insertMethodInfo);
            if (updateColumnsMapping == null && updateMethodInfo != null)
                updateColumnsMapping = GetDefaultMapping(updateMethodInfo);
            if (deleteColumnsMapping == null && deleteMethodInfo != null)
                deleteColumnsMapping = GetDefaultMapping(deleteMethodInfo);

            foreach (DataRow row in rows)
            {

                IDictionary<string, string> currentColumnsMapping = null;
                MethodInfo currentMethodInfo = null;
                ParameterInfo[] currentParameters = null;
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        currentColumnsMapping = insertColumnsMapping;
                        currentMethodInfo = insertMethodInfo;
                        currentParameters = insertParameters;
                        break;
                    case DataRowState.Modified:
                        currentColumnsMapping = updateColumnsMapping;
                        currentMethodInfo = updateMethodInfo;
                        currentParameters = updateParameters;
                        break;
                    case DataRowState.Deleted:
                        currentColumnsMapping = deleteColumnsMapping;
                        currentMethodInfo = deleteMethodInfo;
                        currentParameters = deleteParameters;
                        break;
                    default:
                        // Unchanged and Detached rows have nothing to save.
                        continue;
                }
                InvokeMethodWithMappingParametersFromRow(row, accessor, currentColumnsMapping, currentMethodInfo, currentParameters);
            }
        }
    }

    /// <summary>
    /// Shared between a FillTable loop and its caller. The loop advances Position by one per loaded
    /// row, and the caller reads it for progress and sets Cancel, directly or through Close, to
    /// stop the loop after its current row.
    /// </summary>
    public class ReaderNotifyInfo
    {
        public ReaderNotifyInfo()
        {
            this.Position = 0;
            this.Cancel = false;
        }
        private bool _Cancel;
        public bool Cancel
        {
            get { return _Cancel; }
            set { _Cancel = value; }
        }

        private long _Position;
        public long Position
        {
            get { return _Position; }
            set { _Position = value; }
        }

        /// <summary>
        /// The load is over, done or failed: a loader still sharing this info stops after its
        /// current row.
        /// </summary>
        public void Close()
        {
            Cancel = true;
        }
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public class ParameterMappedAttribute : Attribute
    {
        /// <summary>
        /// Name of the row column that feeds the parameter. Null or empty makes GetDefaultMapping
        /// map the parameter to null, which leaves its argument null when the method is invoked.
        /// </summary>
        public readonly string Field;

        public ParameterMappedAttribute(string field)
        {
            Field = field;
        }
    }
}
