using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLToolkit.Data;
using BLToolkit.DataAccess;
using Bramelor.Application;
using Bramelor.Application.Settings;
using Bramelor.Excel.CSV;
using Bramelor.Interconnect.App;
using Bramelor.Interconnect.App.BusinessLogic;
using Bramelor.UI;
using Bramelor.UI.Editors;
using Xunit;

namespace Bramelor.Tests
{
    // Export rates, Export summary and Synchronize rates (003): the rates of a gateway group
    // exported (ExportRatesManager, ExportRatesUtilsAccessor) and saved as a mail task with its file
    // (TaskManager), the tasks listed (RatesTasksDataSet), a synchronisation task stored
    // (RatesSyncDataSet); the export window saving a task as the menu's Export Rates opens it.
    public class RatesExportTests : IDisposable
    {
        private const decimal Operator = 9720001, Group = 9720011;
        // The date the export reads the rates on (its query gives it).
        private static readonly DateTime ExportDate = new DateTime(2009, 4, 17);
        private readonly string _file = Path.Combine(Path.GetTempPath(), "rates" + Guid.NewGuid().ToString("N") + ".csv");

        static RatesExportTests()
        {
            TestDatabase.Initialize();
        }

        public RatesExportTests()
        {
            Dispose();
            TestDatabase.Execute("insert into selnetec.operators (op_id, op_fact_name, op_sale_man_id, op_re_man_id, op_pay_man_id) values (:p0, 'Exporter', 0, 0, 0)", Operator);
            TestDatabase.Execute("insert into selnetec.gateway_groups (gwgr_id, gwgr_op_id, gwgr_name) values (:p0, :p1, 'Voice')", Group, Operator);
        }

        public void Dispose()
        {
            TestDatabase.Execute("delete from selnetec.rates_exp_tasks where gwgr_id = :p0", Group);
            TestDatabase.Execute("delete from selnetec.rates_sync where gwgr_id = :p0", Group);
            TestDatabase.Execute("delete from selnetec.rates where gwgr_id = :p0", Group);
            TestDatabase.Execute("delete from selnetec.gateway_groups where gwgr_op_id = :p0", Operator);
            TestDatabase.Execute("delete from selnetec.operators where op_id = :p0", Operator);
            File.Delete(_file);
        }

        private static void AddRate(decimal direction, decimal code, DateTime start, DateTime? end, decimal price)
        {
            TestDatabase.Execute("insert into selnetec.rates (gwgr_id, direction, dial_code, start_date, end_date, price1, currency_code) values (:p0, :p1, :p2, :p3, :p4, :p5, 'USD')",
                Group, direction, code, start, (object)end ?? DBNull.Value, price);
        }

        [Fact]
        public void RatesValidOnTheDateAreExportedAndSavedAsATaskWithTheirFile()
        {
            AddRate(0, 974420, ExportDate.AddYears(-1), null, 0.05m);
            AddRate(0, 974421, ExportDate.AddYears(-1), ExportDate.AddDays(-1), 0.06m);
            AddRate(0, 974421, ExportDate.AddDays(-1), null, 0.07m);
            AddRate(0, 974422, ExportDate.AddDays(1), null, 0.08m);
            AddRate(1, 974420, ExportDate.AddYears(-1), null, 0.04m);

            DataTable table = ExportRatesManager.ExportTable((int)Group, "0");
            Assert.Equal(new[] { 974420m, 974421m }, table.Rows.Cast<DataRow>().Select(r => (decimal)r["dial_code"]));
            Assert.Equal(new[] { 0.05m, 0.07m }, table.Rows.Cast<DataRow>().Select(r => (decimal)r["price1"]));
            using (DbManager db = new DbManager())
            using (IDataReader reader = DataAccessor.CreateInstance<ExportRatesUtilsAccessor>(db).ExportRates(Group, "1"))
            {
                Assert.True(reader.Read());
                Assert.Equal(0.04m, reader["price1"]);
                Assert.False(reader.Read());
            }

            using (StreamWriter writer = new StreamWriter(_file))
                CsvWriter.WriteToStream(writer, table, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray(), true, false, ",");
            TaskManager tasks = new TaskManager(new DbManager());
            int? taskId = null;
            tasks.UpdateTask(ref taskId, (int)Group, 0, 1, 0, ExportDate, ExportDate, 0, "rates@carrier.test", "buyer@partner.test", null, null, "Rates", "Our rates");
            tasks.UploadFile(_file, "rates.csv", taskId);

            RatesTasksDataSet list = new RatesTasksDataSet();
            list.FillData();
            RatesTasksDataSet.RATES_EXP_TASKSRow task = list.RATES_EXP_TASKS.Single(r => (decimal)r["TASK_ID"] == taskId);
            Assert.Equal(new object[] { "Exporter", "Voice", "new", "buyer@partner.test", "Our rates", "rates.csv", 0 },
                new[] { "OPERATOR", "PRODUCT", "TASK_STATUS", "MAIL_TO", "MAIL_BODY", "ATTACHMENT", "ImageIndex" }.Select(c => task[c]));
            Assert.Equal(1m, task[TablesStructure.RatesExpTasksTableColumns.EXP_MODE]);
            Assert.NotNull(tasks.GetStatusChangesDate(taskId.Value, "new"));

            string copy = _file + ".copy";
            tasks.DownLoadFile(taskId.Value, copy);
            Assert.Equal(File.ReadAllBytes(_file), File.ReadAllBytes(copy));
            File.Delete(copy);

            tasks.ChangeStatus(taskId.Value, "deleted");
            list.FillData();
            Assert.Equal("deleted", list.RATES_EXP_TASKS.Single(r => (decimal)r["TASK_ID"] == taskId)["TASK_STATUS"]);
            Assert.NotNull(tasks.GetStatusChangesDate(taskId.Value, "deleted"));
        }

        private static void Click(Control window, string text)
        {
            window.Controls.Find("BasePanel", false)[0].Controls.OfType<CButton>().Single(b => b.Text == text).PerformClick();
        }

        [Fact]
        public void TheExportWindowRefusesToBeforeFromAndSavesTheTaskWithItsMail()
        {
            AddRate(1, 974420, ExportDate.AddYears(-1), null, 0.04m);
            TypedServiceContainer services = new TypedServiceContainer();
            using (SettingsContainer settings = new SettingsContainer("Bramelor Ltd", "Bramelor.Tests", "", typeof(RatesExportTests).FullName, "exporter"))
            {
                services.AddService<ISettingsEntries>(settings);
                settings["LoginInfo"].InitSubsettings("User", "exporter");
                settings.InitSubsettings("FullScreenCommand", new ActivateFullScreen(services));
                services.AddService<ICommandsNode>(new CommandsBase(null, null));
                UIControl ui = TestShell.NewUIControl(services);
                services.AddService<IUIControl>(ui);
                using (Form form = ui.MainWindow)
                {
                    form.Show();
                    // As Edit rates' toolbar opens it: for the rates of a gateway group and side.
                    new ActivateExportRates(services) { GwgrId = (int)Group, SupplierRates = true }.Execute();
                    ApplicationWindowsTree tree = ui.WindowsTrees.Single();
                    ExportRatesWindow export = (ExportRatesWindow)tree.SelectedWindow.UIWindow;
                    Assert.Equal(new[] { (int)Group, 1 }, new[] { export.GwgrID, export.Direction });

                    export.ExportMode = 2;
                    export.DateTimeFrom = ExportDate;
                    export.DateTimeTo = ExportDate.AddDays(-1);
                    Click(export, "Next ...");
                    Assert.Same(export, tree.SelectedWindow.UIWindow);
                    Assert.True(((ComboEdit)export.Controls.Find("toComboEdit", true)[0]).ErrorField);
                    export.HideBalloonInstance();

                    export.ExportMode = 1;
                    export.DateTimeOn = ExportDate;
                    Click(export, "Next ...");
                    MailMessageWindow mail = (MailMessageWindow)tree.SelectedWindow.UIWindow;
                    Assert.True(mail.Controls.Find("bodyTextBox", true)[0].Bottom <= mail.Controls.Find("sendButton", true)[0].Top);
                    mail.Controls.Find("fromComboEdit", true)[0].Text = "rates@carrier.test";
                    mail.Controls.Find("toComboEdit", true)[0].Text = "buyer@partner.test";
                    mail.Controls.Find("bodyTextBox", true)[0].Text = "Our rates";
                    Click(mail, "Send");
                    Assert.IsType<ExportSummaryWindow>(tree.SelectedWindow.UIWindow);
                    form.Close();
                }
            }

            RatesTasksDataSet list = new RatesTasksDataSet();
            list.FillData();
            RatesTasksDataSet.RATES_EXP_TASKSRow task = list.RATES_EXP_TASKS.Single(r => (decimal)r["GWGR_ID"] == Group);
            Assert.Equal(new object[] { 1m, 1m, 0m, ExportDate, ExportDate, "rates@carrier.test", "buyer@partner.test", "Our rates" },
                new[] { "DIRECTION", "EXP_MODE", "EXP_CSCD", "EXP_DATE_FROM", "EXP_DATE_TO", "MAIL_FROM", "MAIL_TO", "MAIL_BODY" }.Select(c => task[c]));
            new TaskManager(new DbManager()).DownLoadFile((int)(decimal)task["TASK_ID"], _file);
            Assert.Equal(new[] { "974420", "0.04" }, File.ReadAllLines(_file)[1].Split(',').Where(v => v == "974420" || v == "0.04"));
        }

        [Fact]
        public void SynchronizeTaskIsStoredAndListed()
        {
            RatesSyncDataSet sync = new RatesSyncDataSet();
            DateTime from = new DateTime(2024, 3, 1, 12, 0, 0);

            sync.InsertRow(1, (int)Group, 1, from);

            RatesSyncDataSet.RATES_SYNCRow row = sync.RATES_SYNC.Single();
            Assert.Equal(new object[] { "Exporter", "Voice", 1m }, new object[] { row.OPERATOR, row.PRODUCT, row.DIRECTION });
            Assert.Equal(new object[] { 1m, from }, new[] { row["SYNC_MODE"], row["SYNC_FROM"] });
            RatesSyncDataSet list = new RatesSyncDataSet();
            list.FillData();
            Assert.Equal(row["SYNC_ID"], list.RATES_SYNC.Single(r => (decimal)r["GWGR_ID"] == Group)["SYNC_ID"]);
        }
    }
}
