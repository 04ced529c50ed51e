// The typed DataSet of the rate synchronisation tasks (Synchronize rates): RATES_SYNC, each task
// with its gateway group's operator and product names, stored in the table rates_sync.
using System;
using System.Data;
using BLToolkit.Data;
using BLToolkit.DataAccess;
using Bramelor.Data;

namespace Bramelor.Interconnect.App
{
    public partial class RatesSyncDataSet : DataSet
    {
        private RATES_SYNCDataTable tableRATES_SYNC;

        public RatesSyncDataSet()
        {
            this.DataSetName = "RatesSyncDataSet";
            this.tableRATES_SYNC = new RATES_SYNCDataTable();
            base.Tables.Add(this.tableRATES_SYNC);
        }

        public RATES_SYNCDataTable RATES_SYNC
        {
            get { return this.tableRATES_SYNC; }
        }

        /// <summary>
        /// Reads every task again into the same RATES_SYNC, the latest first.
        /// </summary>
        public void FillData()
        {
            using (DbManager db = new DbManager())
            using (IDataReader reader = DataAccessor.CreateInstance<RatesSyncAccessor>(db).LoadTasks())
            {
                RATES_SYNC.Clear();
                RATES_SYNC.Load(reader);
            }
        }

        /// <summary>
        /// Stores a task synchronising the rates of a gateway group in one direction (0 client, 1
        /// supplier) from a date, old to new (mode 0) or new to old (1), and adds it to RATES_SYNC.
        /// </summary>
        public void InsertRow(int mode, int gwgrId, int direction, DateTime from)
        {
            using (DbManager db = new DbManager())
            {
                RatesSyncAccessor accessor = DataAccessor.CreateInstance<RatesSyncAccessor>(db);
                decimal syncId = accessor.InsertTask(mode, gwgrId, direction, from);
                using (IDataReader reader = accessor.LoadTask(syncId))
                    RATES_SYNC.Load(reader);
            }
        }

        private static void AddColumns(DataTable table, Type type, params string[] names)
        {
            foreach (string name in names)
                table.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
        }

        public abstract class RatesSyncAccessor : DataAccessor
        {
            [SqlQueryExtension("insert into {schema}.rates_sync (sync_mode, gwgr_id, direction, sync_from) "
                + "values (:sync_mode, :gwgr_id, :direction, :sync_from) returning sync_id")]
            public abstract decimal InsertTask(int sync_mode, int gwgr_id, int direction, DateTime sync_from);

            [SqlQueryExtension(TaskQuery + "where s.sync_id = :sync_id")]
            [ScalarSource(ScalarSourceType.DataReader)]
            public abstract IDataReader LoadTask(decimal sync_id);

            [SqlQueryExtension(TaskQuery + "order by s.updated desc")]
            [ScalarSource(ScalarSourceType.DataReader)]
            public abstract IDataReader LoadTasks();

            private const string TaskQuery = "select s.sync_id, s.sync_mode, s.gwgr_id, s.direction, o.op_fact_name as operator, g.gwgr_name as product, "
                + "s.sync_from, s.updated "
                + "from {schema}.rates_sync s "
                + "inner join {schema}.gateway_groups g on g.gwgr_id = s.gwgr_id "
                + "inner join {schema}.operators o on o.op_id = g.gwgr_op_id ";
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RATES_SYNCDataTable : TypedTableBase<RATES_SYNCRow>
        {
            public RATES_SYNCDataTable()
            {
                this.TableName = "RATES_SYNC";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            public RATES_SYNCRow this[int index]
            {
                get { return (RATES_SYNCRow)this.Rows[index]; }
            }

            protected override DataTable CreateInstance()
            {
                return new RATES_SYNCDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new RATES_SYNCRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(RATES_SYNCRow);
            }

            private void InitClass()
            {
                AddColumns(this, typeof(decimal), "SYNC_ID", "SYNC_MODE", "GWGR_ID", "DIRECTION");
                AddColumns(this, typeof(string), "OPERATOR", "PRODUCT");
                AddColumns(this, typeof(DateTime), "SYNC_FROM", "UPDATED");
                this.PrimaryKey = new DataColumn[] { this.Columns["SYNC_ID"] };
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class RATES_SYNCRow : DataRow
        {
            internal RATES_SYNCRow(DataRowBuilder rb) : base(rb)
            {
            }

            public decimal DIRECTION
            {
                get { return (decimal)this["DIRECTION"]; }
                set { this["DIRECTION"] = value; }
            }

            public string OPERATOR
            {
                get { return this["OPERATOR"] as string; }
                set { this["OPERATOR"] = value; }
            }

            public string PRODUCT
            {
                get { return this["PRODUCT"] as string; }
                set { this["PRODUCT"] = value; }
            }
        }
    }
}
