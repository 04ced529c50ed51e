// The typed DataSet of the export tasks (ExportSummaryWindow): RATES_EXP_TASKS, each task with its
// gateway group's operator and product names and the name of its exported file, read from the
// tables of RATES_EXP_UTILS.
using System;
using System.Data;
using BLToolkit.Data;
using BLToolkit.DataAccess;
using Bramelor.Data;

namespace Bramelor.Interconnect.App
{
    public partial class RatesTasksDataSet : DataSet
    {
        private RATES_EXP_TASKSDataTable tableRATES_EXP_TASKS;

        public RatesTasksDataSet()
        {
            this.DataSetName = "RatesTasksDataSet";
            this.tableRATES_EXP_TASKS = new RATES_EXP_TASKSDataTable();
            base.Tables.Add(this.tableRATES_EXP_TASKS);
        }

        public RATES_EXP_TASKSDataTable RATES_EXP_TASKS
        {
            get { return this.tableRATES_EXP_TASKS; }
        }

        /// <summary>
        /// Reads every task again into the same RATES_EXP_TASKS, the latest first.
        /// </summary>
        public void FillData()
        {
            using (DbManager db = new DbManager())
            using (IDataReader reader = DataAccessor.CreateInstance<RatesTasksAccessor>(db).LoadTasks())
            {
                RATES_EXP_TASKS.Clear();
                RATES_EXP_TASKS.Load(reader);
            }
        }

        private static void AddColumns(DataTable table, Type type, params string[] names)
        {
            foreach (string name in names)
                table.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
        }

        public abstract class RatesTasksAccessor : DataAccessor
        {
            [SqlQueryExtension("select t.task_id, t.gwgr_id, t.direction, o.op_fact_name as operator, g.gwgr_name as product, t.task_status, "
                + "t.exp_mode, t.exp_rcn_mode, t.exp_date_from, t.exp_date_to, t.exp_cscd, t.mail_from, t.mail_to, t.mail_cc, t.mail_bcc, "
                + "t.mail_subject, t.mail_body, t.updated, f.name as attachment "
                + "from {schema}.rates_exp_tasks t "
                + "inner join {schema}.gateway_groups g on g.gwgr_id = t.gwgr_id "
                + "inner join {schema}.operators o on o.op_id = g.gwgr_op_id "
                + "left join {schema}.rates_exp_files f on f.task_id = t.task_id "
                + "order by t.updated desc")]
            [ScalarSource(ScalarSourceType.DataReader)]
            public abstract IDataReader LoadTasks();
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RATES_EXP_TASKSDataTable : TypedTableBase<RATES_EXP_TASKSRow>
        {
            public RATES_EXP_TASKSDataTable()
            {
                this.TableName = "RATES_EXP_TASKS";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            public RATES_EXP_TASKSRow this[int index]
            {
                get { return (RATES_EXP_TASKSRow)this.Rows[index]; }
            }

            protected override DataTable CreateInstance()
            {
                return new RATES_EXP_TASKSDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new RATES_EXP_TASKSRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(RATES_EXP_TASKSRow);
            }

            // ImageIndex: the picture of the task's delete button (the only one, 0).
            private void InitClass()
            {
                AddColumns(this, typeof(int), "ImageIndex");
                AddColumns(this, typeof(decimal), "TASK_ID", "GWGR_ID", "DIRECTION");
                AddColumns(this, typeof(string), "OPERATOR", "PRODUCT", "TASK_STATUS");
                AddColumns(this, typeof(decimal), "EXP_MODE", "EXP_RCN_MODE");
                AddColumns(this, typeof(DateTime), "EXP_DATE_FROM", "EXP_DATE_TO");
                AddColumns(this, typeof(decimal), "EXP_CSCD");
                AddColumns(this, typeof(string), "MAIL_FROM", "MAIL_TO", "MAIL_CC", "MAIL_BCC", "MAIL_SUBJECT", "MAIL_BODY");
                AddColumns(this, typeof(DateTime), "UPDATED");
                AddColumns(this, typeof(string), "ATTACHMENT");
                this.Columns["ImageIndex"].Expression = "0";
                this.PrimaryKey = new DataColumn[] { this.Columns["TASK_ID"] };
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class RATES_EXP_TASKSRow : DataRow
        {
            internal RATES_EXP_TASKSRow(DataRowBuilder rb) : base(rb)
            {
            }

            /// <summary>
            /// A deleted task is shown faded.
            /// </summary>
            public Bramelor.UI.Grid.Importance ImportanceProperty
            {
                get
                {
                    return Convert.ToString(this["TASK_STATUS"]) == "deleted"
                        ? Bramelor.UI.Grid.Importance.UnImportant : Bramelor.UI.Grid.Importance.Normal;
                }
            }
        }
    }
}
