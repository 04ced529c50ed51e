using System;
using System.Data;

namespace Bramelor.SQLEditor
{
    /// <summary>
    /// The SQL editor's typed DataSet: V_PROFILER_RESULT holds the rows of {schema}.v_profiler_result,
    /// one per profiled line of a stored unit (owner, type, name and line).
    /// </summary>
    [Serializable]
    public partial class SQLEditorData : DataSet
    {
        private V_PROFILER_RESULTDataTable tableV_PROFILER_RESULT;

        public SQLEditorData()
        {
            this.DataSetName = "SQLEditorData";
            this.tableV_PROFILER_RESULT = new V_PROFILER_RESULTDataTable();
            base.Tables.Add(this.tableV_PROFILER_RESULT);
        }

        public V_PROFILER_RESULTDataTable V_PROFILER_RESULT
        {
            get { return this.tableV_PROFILER_RESULT; }
        }

        public partial class V_PROFILER_RESULTDataTable : TypedTableBase<V_PROFILER_RESULTRow>
        {
            private DataColumn columnUNIT_OWNER;
            private DataColumn columnUNIT_TYPE;
            private DataColumn columnUNIT_NAME;
            private DataColumn column_LINE_;

            public V_PROFILER_RESULTDataTable()
            {
                this.TableName = "V_PROFILER_RESULT";
                this.columnUNIT_OWNER = base.Columns.Add("UNIT_OWNER", typeof(string));
                this.columnUNIT_TYPE = base.Columns.Add("UNIT_TYPE", typeof(string));
                this.columnUNIT_NAME = base.Columns.Add("UNIT_NAME", typeof(string));
                this.column_LINE_ = base.Columns.Add("_LINE_", typeof(decimal));
            }

            public DataColumn UNIT_OWNERColumn { get { return this.columnUNIT_OWNER; } }
            public DataColumn UNIT_TYPEColumn { get { return this.columnUNIT_TYPE; } }
            public DataColumn UNIT_NAMEColumn { get { return this.columnUNIT_NAME; } }
            public DataColumn _LINE_Column { get { return this.column_LINE_; } }

            public V_PROFILER_RESULTRow this[int index]
            {
                get { return (V_PROFILER_RESULTRow)base.Rows[index]; }
            }

            protected override DataTable CreateInstance()
            {
                return new V_PROFILER_RESULTDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new V_PROFILER_RESULTRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(V_PROFILER_RESULTRow);
            }
        }

        public partial class V_PROFILER_RESULTRow : DataRow
        {
            private V_PROFILER_RESULTDataTable tableV_PROFILER_RESULT;

            internal V_PROFILER_RESULTRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableV_PROFILER_RESULT = (V_PROFILER_RESULTDataTable)this.Table;
            }

            private T Get<T>(DataColumn column)
            {
                try
                {
                    return (T)this[column];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column '" + column.ColumnName + "' in table 'V_PROFILER_RESULT' is DBNull.", e);
                }
            }

            public string UNIT_OWNER
            {
                get { return Get<string>(this.tableV_PROFILER_RESULT.UNIT_OWNERColumn); }
                set { this[this.tableV_PROFILER_RESULT.UNIT_OWNERColumn] = value; }
            }

            public string UNIT_TYPE
            {
                get { return Get<string>(this.tableV_PROFILER_RESULT.UNIT_TYPEColumn); }
                set { this[this.tableV_PROFILER_RESULT.UNIT_TYPEColumn] = value; }
            }

            public string UNIT_NAME
            {
                get { return Get<string>(this.tableV_PROFILER_RESULT.UNIT_NAMEColumn); }
                set { this[this.tableV_PROFILER_RESULT.UNIT_NAMEColumn] = value; }
            }

            public decimal _LINE_
            {
                get { return Get<decimal>(this.tableV_PROFILER_RESULT._LINE_Column); }
                set { this[this.tableV_PROFILER_RESULT._LINE_Column] = value; }
            }
        }
    }
}
