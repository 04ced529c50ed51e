/*
 * A test window that binds an editable grid to an empty NonTypedDataTable through a list
 * controller, attaches a toolbar navigator to a one-table DataSet, and swaps combo-editor
 * behaviors when the Update button is clicked. The designer code creates the controls in the
 * constructor. Data wiring happens later, in InitializeWindowInfrastructure. The other private
 * test methods exercise BLToolkit data access in three ways. One pushes DataTable rows through
 * DataWorker to accessor methods named by string. One fills a typed list from a reader using a
 * column-to-property name map. One calls stored procedures directly with hand-built ADO.NET
 * parameters. The nested accessor classes declare the mapped methods, queries and procedures these
 * tests use.
 */
using System;
using System.Collections.Generic;
using Bramelor.UI;
using Bramelor.UI.Grid;
using System.Windows.Forms;
using System.Data;
using BLToolkit.Data;
using BLToolkit.DataAccess;
using Bramelor.UI.Editors;
using System.Security.Cryptography;
using System.Runtime.Serialization;
using System.Linq.Expressions;

namespace Bramelor.Application.Tests
{
    public class NonTypedDataTableSourceTestWindow: ApplicationWindow
    {
        #region class Package

        /// <summary>
        /// Row type for the lookup list in Test5: Id serves as the value member and Company as the
        /// displayed text.
        /// </summary>
        private class Package
        {
            private int _id;
            private string _company;
            private double _weight;
            private long _trackingNumber;
            public int Id
            {
                get { return _id; }
                set { _id = value; }
            }

            public string Company
            {
                get { return _company; }
                set { _company = value; }
            }

            public double Weight
            {
                get { return _weight; }
                set { _weight = value; }
            }

            public long TrackingNumber
            {
                get { return _trackingNumber; }
                set { _trackingNumber = value; }
            }
        }

        #endregion

        /// <summary>
        /// The grid's backing table, kept in a field so its rows and columns can still be changed
        /// after it is bound.
        /// </summary>
        private NonTypedDataTable _table2;
        private Bramelor.UI.Grid.BramelorGrid bramelorGrid1;
        private CToolStripBindingNavigator cToolStripBindingNavigator1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private Bramelor.UI.CButton cButton2;
        private Bramelor.UI.Editors.ComboEdit comboEdit1;
        private System.ComponentModel.IContainer components = null;

        public NonTypedDataTableSourceTestWindow()
        {
            InitializeComponent();
        }

        protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
        {
            base.InitializeWindowInfrastructure(infrastructure);
            // Base setup runs first; this window then turns the command bar on.
            infrastructure.CommandBarVisible = true;

            NonTypedDataTable table = new NonTypedDataTable();
            DataSet set = new DataSet();
            table.TableName = "table1";
            set.Tables.Add(table);
            bindingSource1.DataSource = set;
            // DataMember must equal the TableName set above, or the binding source cannot find the
            // list inside the DataSet.
            bindingSource1.DataMember = "table1";

            // InitializeComponent, which runs earlier in the constructor, has already given the
            // navigator bindingSource1 and the main tool strip.
            cToolStripBindingNavigator1.AddStandardItems();

            // The grid receives rows as CustomTypeDescriptorDataRow items through this controller.
            ListController<CustomTypeDescriptorDataRow> controller = new ListController<CustomTypeDescriptorDataRow>();

            // Replaces the ReadOnly mode set in InitializeComponent, so grid cells can be edited.
            bramelorGrid1.GridMode = GridMode.CellEdit;

            _table2 = new NonTypedDataTable();
            // The controller is attached to the grid first and only afterwards gets its data
            // source.
            bramelorGrid1.SourceController = controller;
            controller.DataSource = new NonTypedDataTableSource(_table2);

            // Clearing after binding leaves the grid with no rows and no columns.
            _table2.Clear();
            _table2.Columns.Clear();
        }

        private void cButton2_Click(object sender, EventArgs e)
        {
            this.Test5();
        }

        /// <summary>
        /// Assigns two behaviors to comboEdit1 in turn; the one loaded by type name last is what
        /// the editor keeps.
        /// </summary>
        private void Test5()
        {
            LookupBehavior behavior1 = new LookupBehavior();
            behavior1.DisplayMember = "Company";
            behavior1.ValueMember = "Id";
            // The names in DisplayMember and ValueMember must match Package property names;
            // entries 1 and 5 share a Company but stay distinct by Id.
            behavior1.DataSource = new List<Package>
            {
                new Package { Company = "Coho Vineyard", Weight = 25.2, TrackingNumber = 89453312L, Id = 1 },
                new Package { Company = "Lucerne Publishing", Weight = 18.7, TrackingNumber = 89112755L, Id = 2 },
                new Package { Company = "Wingtip Toys", Weight = 6.0, TrackingNumber = 299456122L, Id = 3 },
                new Package { Company = "Contoso Pharmaceuticals", Weight = 9.3, TrackingNumber = 670053128L, Id = 4 },
                new Package { Company = "Coho Vineyard", Weight = 9.3, TrackingNumber = 670053128L, Id = 5 },
                new Package { Company = "Wide World Importers", Weight = 33.8, TrackingNumber = 4665518773L, Id = 6 }
            };
            comboEdit1.Behavior = behavior1;

            // An assembly-qualified name: the type name, then the assembly name. Type.GetType
            // returns null if that assembly cannot be loaded or lacks the type.
            Type t = Type.GetType("Bramelor.Interconnect.TimeScheduleBehavior, ITC.Rates");
            // With the `as` cast, behavior is null rather than an exception when the created
            // object is not a BehaviorBase.
            BehaviorBase behavior = Activator.CreateInstance(t) as BehaviorBase;
            comboEdit1.Behavior = behavior;
            return;
        }

        /// <summary>
        /// Builds a one-row table whose column names match the ParameterMapped names on
        /// TestObjectAccessor, then hands its rows to DataWorker.CommitRows.
        /// </summary>
        private void Test4()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Column1", typeof(int));
            // Columns added without a type default to string, matching the string parameters
            // mapped to Column2 and Column3.
            dt.Columns.Add("Column2");
            dt.Columns.Add("Column3");

            DataRow row = dt.NewRow();
            // Column1 is typed int to match the int id parameter of InsertMethod and DeleteMethod.
            row[0] = 1;
            row[1] = "test1";
            row[2] = "test2";
            dt.Rows.Add(row);

            using (DbManager db = new DbManager())
            {
                db.BeginTransaction();
                // The accessor is created over this DbManager, so its calls use the same
                // connection.
                TestObjectAccessor accessor = BLToolkit.DataAccess.DataAccessor.CreateInstance<TestObjectAccessor>(db);
                using (IDbTransaction transaction = db.Connection.BeginTransaction())
                {
                    // Accessor methods are named by string here, so renaming one on
                    // TestObjectAccessor means changing it here too.
                    DataWorker.CommitRows(dt.Select(), db.Connection, accessor, "InsertMethod", "UpdateMethod", "DeleteMethod", null, null, null);
                    transaction.Commit();
                }
                db.RollbackTransaction();
            }
        }

        private void Test3()
        {
            using (DbManager db = new DbManager())
            {
                SampleSPAccessor accessor = BLToolkit.DataAccess.DataAccessor.CreateInstance<SampleSPAccessor>(db);
                // Keys compare case-insensitively, so reader column names match whatever their
                // case; each maps a column to a TestClass3 property.
                Dictionary<string, string> namesMapping = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                namesMapping.Add("VAC_CAPTION", "Caption");
                namesMapping.Add("VAC_CLASS", "ClassName");

                List<TestClass3> coll = new List<TestClass3>();
                // The reader is disposed once FillList has copied its rows, while the DbManager is
                // still open.
                using (IDataReader reader = accessor.GetAllCommands())
                {
                    DataWorker.FillList<TestClass3>(coll, reader, namesMapping);
                }
            }
        }

        private void Test1()
        {
        }

        /// <summary>
        /// Opens a separate connection built from the DbManager's connection string. It then runs a
        /// set procedure, a get procedure with a return value and a plain select, and disposes each
        /// command in its own finally block.
        /// </summary>
        private void Test2()
        {
            using (IDbConnection connection = new DDTek.Oracle.OracleConnection())
            {
                // This DbManager lives only long enough to supply its connection string.
                using (BLToolkit.Data.DbManager db = new BLToolkit.Data.DbManager())
                {
                    connection.ConnectionString = db.Connection.ConnectionString + ";PASSWORD=";
                }
                connection.Open();
                
                IDbCommand command = connection.CreateCommand();
                try  
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "rates_changes_utils.set_default_value";
                    IDbDataParameter param;

                    param = null;
                    param = command.CreateParameter();
                    param.ParameterName = "P_PARAM";
                    param.DbType = DbType.AnsiString;
                    param.Value = "currency_code";
                    command.Parameters.Add(param);

                    param = command.CreateParameter();
                    param.ParameterName = "P_DIAL_CODE";
                    param.DbType = DbType.AnsiString;
                    param.Value = null;
                    command.Parameters.Add(param);

                    param = command.CreateParameter();
                    param.ParameterName = "P_COUNTRY";
                    param.DbType = DbType.AnsiString;
                    param.Value = null;
                    command.Parameters.Add(param);

                    param = command.CreateParameter();
                    param.ParameterName = "P_VALUE";
                    param.DbType = DbType.AnsiString;
                    param.Value = "8";
                    command.Parameters.Add(param);
                    
                    int i = command.ExecuteNonQuery();
                }
                finally
                {
                    if (command != null)
                        command.Dispose();
                }

                command = connection.CreateCommand();
                try
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "rates_changes_utils.get_default_value";
                    IDbDataParameter param;

                    param = null;
                    param = command.CreateParameter();
                    param.ParameterName = "RETURN_VALUE";
                    param.DbType = DbType.AnsiString;
                    // Declared as ReturnValue, so the function result is bound to this parameter
                    // instead of being passed in.
                    param.Direction = ParameterDirection.ReturnValue;
                    param.Value = null;
                    command.Parameters.Add(param);

                    param = command.CreateParameter();
                    param.ParameterName = "P_PARAM";
                    param.DbType = DbType.AnsiString;
                    param.Value = "currency_code";
                    command.Parameters.Add(param);

                    param = command.CreateParameter();
                    param.ParameterName = "P_DIAL_CODE";
                    param.DbType = DbType.AnsiString;
                    param.Value = null;
                    command.Parameters.Add(param);

                    param = command.CreateParameter();
                    param.ParameterName = "P_COUNTRY";
                    param.DbType = DbType.AnsiString;
                    param.Value = null;
                    command.Parameters.Add(param);
                    
                    object i = command.ExecuteScalar();
                }
                finally
                {
                    if (command != null)
                        command.Dispose();
                }

                command = connection.CreateCommand();
                try
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "select * from rates_changes_default_values";

                    using (IDataReader reader = command.ExecuteReader())
                    {
                        // Reads at most the first row; Read returns false when the query yields no
                        // rows.
                        bool read = reader.Read();
                    }
                }
                finally
                {
                    if (command != null)
                        command.Dispose();
                }
            }
        }

        #region Test objects

        /// <summary>
        /// A concrete accessor whose methods Test4 invokes by name; each ParameterMapped attribute
        /// ties a parameter to a DataTable column name.
        /// </summary>
        public class TestObjectAccessor : DataAccessor
        {
            public void InsertMethod([ParameterMapped("Column1")] int id, [ParameterMapped("Column2")] string text1, [ParameterMapped("Column3")] string text2)
            {
                this.ToString();
            }

            public void UpdateMethod([ParameterMapped("Column2")] string text1, [ParameterMapped("Column3")] string text2)
            {
                this.ToString();
            }

            public void DeleteMethod([ParameterMapped("Column1")] int id)
            {
                this.ToString();
            }
        }

        /// <summary>
        /// Target type of FillList in Test3; its property names are the values of the name map
        /// built there.
        /// </summary>
        private class TestClass3
        {
            private string _className;
            private string _caption;
            public string ClassName
            {
                get { return _className; }
                set { _className = value; }
            }

            public string Caption
            {
                get { return _caption; }
                set { _caption = value; }
            }
        }

        /// <summary>
        /// Abstract: DataAccessor.CreateInstance generates the implementation. With ScalarSource
        /// DataReader, the open reader goes to the caller, who must dispose it.
        /// </summary>
        public abstract class SampleSPAccessor : DataAccessor
        {
            [SqlQuery("select * from selnetec_app_commands3")]
            [ScalarSource(ScalarSourceType.DataReader)]
            public abstract IDataReader GetAllCommands();
        }

        /// <summary>
        /// Typed forms of the procedure calls Test2 makes by hand; the parameter names mirror the
        /// P_ names bound there.
        /// </summary>
        public abstract class RatesChangesUtilsAccessor : DataAccessor
        {
            [SprocName("rates_changes_utils.set_default_value")]
            public abstract void SetDefaultValue(
                string p_param,
                string p_dial_code,
                string p_country,
                string p_value);

            /// <summary>
            /// ScalarSource ReturnValue makes the generated method return the procedure's return
            /// parameter as a string.
            /// </summary>
            [SprocName("rates_changes_utils.get_default_value")]
            [ScalarSource(ScalarSourceType.ReturnValue)]
            public abstract string GetDefaultValue(
                string p_param,
                string p_dial_code,
                string p_country);

            /// <summary>
            /// The :gwgr_id placeholder in the query is bound from the gwgr_id argument of the same
            /// name.
            /// </summary>
            [SqlQuery("select * from rates_changes where gwgr_id = :gwgr_id")]
            [ScalarSource(ScalarSourceType.DataReader)]
            public abstract IDataReader LoadRatesChangesForGatewayGroup(int gwgr_id);

            /// <summary>
            /// Nullable parameter types let a caller pass null for any of these procedure
            /// arguments.
            /// </summary>
            [SprocName("rates_changes_utils.insert_change")]
            public abstract void InsertChange(
                int p_gwgr_id,
                int p_direction,
                int p_dial_code,
                string p_currency_code,
                decimal? p_billing_increment,
                decimal? p_connection_fee,
                decimal? p_applicable_taxes,
                decimal? p_charging_type,
                DateTime? p_start_date,
                DateTime? p_end_date,
                decimal? p_price1,
                decimal? p_price2,
                decimal? p_price3,
                decimal? p_price4,
                decimal? p_price5,
                string p_timeframes,
                decimal? p_properties,
                decimal? p_change_mode,
                string p_source_timeframes,
                string p_source_change_type,
                DateTime? p_source_start_date,
                DateTime? p_source_end_date,
                string p_source_description,
                string p_source_cscd_country,
                string p_source_cscd_region,
                string p_source_cscd_type,
                string p_source_billing_increment,
                string p_aux1,
                string p_aux2,
                string p_aux3,
                string p_aux4,
                string p_aux5,
                string p_aux6,
                string p_aux7,
                string p_aux8,
                string p_aux9,
                string p_aux10);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// components owns bindingSource1, which was created with it in InitializeComponent, so
        /// disposing components also disposes the binding source.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BasePanel and toolStripMain are inherited from the base window. bindingSource1 is
        /// bracketed by BeginInit and EndInit while its settings are applied.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bramelorGrid1 = new Bramelor.UI.Grid.BramelorGrid();
            this.cToolStripBindingNavigator1 = new CToolStripBindingNavigator();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.cButton2 = new Bramelor.UI.CButton();
            this.comboEdit1 = new Bramelor.UI.Editors.ComboEdit();
            this.BasePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // BasePanel
            // 
            this.BasePanel.Controls.Add(this.comboEdit1);
            this.BasePanel.Controls.Add(this.cButton2);
            this.BasePanel.Controls.Add(this.bramelorGrid1);
            // 
            // bramelorGrid1
            // 
            this.bramelorGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bramelorGrid1.FilterEditorType = typeof(Bramelor.UI.Grid.FilterFormBase);
            this.bramelorGrid1.FrozenColumnsCount = 0;
            this.bramelorGrid1.FrozenTotals = false;
            this.bramelorGrid1.GridMode = Bramelor.UI.Grid.GridMode.ReadOnly;
            this.bramelorGrid1.HeaderText = "Non typed datatable";
            this.bramelorGrid1.ImportanceProperty = "";
            this.bramelorGrid1.Location = new System.Drawing.Point(0, 0);
            this.bramelorGrid1.Name = "bramelorGrid1";
            this.bramelorGrid1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.bramelorGrid1.Selectable = false;
            this.bramelorGrid1.SettingsKey = null;
            this.bramelorGrid1.ShowCommandsInToolbar = true;
            this.bramelorGrid1.ShowFilterPanel = false;
            this.bramelorGrid1.ShowHeaders = true;
            this.bramelorGrid1.ShowHorizontalFrames = true;
            this.bramelorGrid1.ShowVerticalFrames = true;
            this.bramelorGrid1.Size = new System.Drawing.Size(537, 102);
            this.bramelorGrid1.SourceController = null;
            this.bramelorGrid1.TabIndex = 0;
            this.bramelorGrid1.Text = "bramelorGrid1";
            this.bramelorGrid1.TotalProperty = "";
            // 
            // cToolStripBindingNavigator1
            // 
            this.cToolStripBindingNavigator1.BindingSource = this.bindingSource1;
            this.cToolStripBindingNavigator1.ToolStrip = this.toolStripMain;
            // 
            // cButton2
            // 
            this.cButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cButton2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cButton2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cButton2.Location = new System.Drawing.Point(411, 6);
            this.cButton2.Name = "cButton2";
            this.cButton2.Size = new System.Drawing.Size(123, 23);
            this.cButton2.TabIndex = 1;
            this.cButton2.Text = "Update";
            this.cButton2.UseVisualStyleBackColor = true;
            this.cButton2.Click += new System.EventHandler(this.cButton2_Click);
            // 
            // comboEdit1
            // 
            this.comboEdit1.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit1.Location = new System.Drawing.Point(177, 6);
            this.comboEdit1.Name = "comboEdit1";
            this.comboEdit1.Size = new System.Drawing.Size(337, 19);
            this.comboEdit1.TabIndex = 2;
            // 
            // NonTypedDataTableSourceTestWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "NonTypedDataTableSourceTestWindow";
            this.BasePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
