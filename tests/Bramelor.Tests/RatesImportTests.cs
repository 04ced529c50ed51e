using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using BLToolkit.Data;
using BLToolkit.DataAccess;
using Bramelor.Interconnect;
using Bramelor.Interconnect.App;
using Bramelor.Interconnect.App.BusinessLogic;
using Bramelor.Interconnect.App.ObjectModel;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Xunit;

namespace Bramelor.Tests
{
    // Import rates (003): a rates file read by RatesChangesDataSet, each of its rows staged in
    // rates_changes through rates_changes_utils.insert_change with the arguments ImportRatesDialog
    // gives it (RatesChangesUtilsAccessor waits for the import window, so the procedure is called
    // through RatesDataSet's accessor of it), the changes and their messages read back and applied.
    public class RatesImportTests : IDisposable
    {
        private const decimal Operator = 9710001, Group = 9710011;
        private static readonly DateTime Today = DateTime.Today;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ratesimport" + Guid.NewGuid().ToString("N"));

        static RatesImportTests()
        {
            TestDatabase.Initialize();
        }

        public RatesImportTests()
        {
            Dispose();
            Directory.CreateDirectory(_folder);
            TestDatabase.Execute("insert into selnetec.operators (op_id, op_fact_name, op_sale_man_id, op_re_man_id, op_pay_man_id) values (:p0, 'Importer', 0, 0, 0)", Operator);
            TestDatabase.Execute("insert into selnetec.gateway_groups (gwgr_id, gwgr_op_id, gwgr_name) values (:p0, :p1, 'Voice')", Group, Operator);
            foreach (decimal code in new[] { 974420m, 974421m, 974422m })
                TestDatabase.Execute("insert into selnetec.rates (gwgr_id, direction, dial_code, start_date, price1, currency_code) values (:p0, 0, :p1, :p2, :p3, 'USD')",
                    Group, code, Today.AddDays(-10), code / 10000000m);
        }

        public void Dispose()
        {
            TestDatabase.Execute("delete from selnetec.rates_changes where gwgr_id = :p0", Group);
            TestDatabase.Execute("delete from selnetec.rates_changes_default_values where gwgr_id = :p0", Group);
            TestDatabase.Execute("delete from selnetec.rates where gwgr_id = :p0", Group);
            TestDatabase.Execute("delete from selnetec.gateway_groups where gwgr_op_id = :p0", Operator);
            TestDatabase.Execute("delete from selnetec.operators where op_id = :p0", Operator);
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        // A rates file as the import reads it: a line of column names, then the rows, in the
        // culture's list separator and forms; .zcsv deflated.
        private string WriteFile(string name, params object[][] lines)
        {
            CultureInfo culture = WeekDaysTimeTable.RecommendCulture ?? CultureInfo.CurrentCulture;
            string text = string.Join("\r\n", lines.Select(line => string.Join(culture.TextInfo.ListSeparator,
                line.Select(field => field is IFormattable ? ((IFormattable)field).ToString(null, culture) : (string)field)))) + "\r\n";
            string path = Path.Combine(_folder, name);
            using (Stream file = File.Create(path))
            using (Stream data = name.EndsWith(".zcsv") ? new DeflaterOutputStream(file) : file)
            using (StreamWriter writer = new StreamWriter(data, Encoding.Default))
                writer.Write(text);
            return path;
        }

        private static readonly object[] Header = { "DIAL_CODE", "PRICE1", "START_DATE", "CURRENCY_CODE", "SOURCE_BILLING_INCREMENT", "SOURCE_CHANGE_TYPE" };

        // Each row of the file staged as the import dialog stages it; the new change's id.
        private static decimal[] Stage(DbManager db, RatesChangesDataSet file)
        {
            RatesDataSet.DbRatesAccessor accessor = DataAccessor.CreateInstance<RatesDataSet.DbRatesAccessor>(db);
            return file.RATES_CHANGES.Select(row =>
            {
                Func<string, object> v = column => row[column] is DBNull ? null : row[column];
                decimal id;
                accessor.InsertChange(Group, 0, (decimal)row["DIAL_CODE"], (string)v("CURRENCY_CODE"), null, (decimal?)v("CONNECTION_FEE"),
                    (decimal?)v("APPLICABLE_TAXES"), (decimal?)v("CHARGING_TYPE"), (DateTime?)v("START_DATE"), (DateTime?)v("END_DATE"),
                    (decimal?)v("PRICE1"), (decimal?)v("PRICE2"), (decimal?)v("PRICE3"), (decimal?)v("PRICE4"), (decimal?)v("PRICE5"),
                    (string)v("TIMEFRAMES"), (decimal?)v("PROPERTIES"), (decimal?)v("CHANGE_MODE"), (string)v("SOURCE_TIMEFRAMES"),
                    (string)v("SOURCE_CHANGE_TYPE"), (DateTime?)v("SOURCE_START_DATE"), (DateTime?)v("SOURCE_END_DATE"),
                    (string)v("SOURCE_CS_DESCRIPTION"), (string)v("SOURCE_CSCD_COUNTRY"), (string)v("SOURCE_CSCD_AREA"),
                    (string)v("SOURCE_CSCD_TYPE"), (string)v("SOURCE_BILLING_INCREMENT"), (string)v("CURRENCY_CODE"),
                    (string)v("AUX1"), null, null, null, null, null, null, null, null, null, out id);
                accessor.ApplyChange(id);
                return id;
            }).ToArray();
        }

        private static RatesChangesDataSet Read(string path)
        {
            RatesChangesDataSet file = new RatesChangesDataSet();
            file.LoadRates_ChangesFromFile(path);
            return file;
        }

        // The staged changes and their messages as the import window reads them.
        private static RatesChangesDataSet Staged(DbManager db)
        {
            RatesChangesDataSet staged = new RatesChangesDataSet();
            using (IDataReader reader = db.SetCommand("select * from selnetec.rates_changes where gwgr_id = :gwgr_id", db.Parameter(":gwgr_id", Group)).ExecuteReader())
                staged.RATES_CHANGES.Load(reader);
            using (IDataReader reader = DataAccessor.CreateInstance<RatesChangesMessagesUtilsAccessor>(db).LoadRatesChangesMessagesForGatewayGroup((int)Group))
                staged.RATES_CHANGES_MESSAGES.Load(reader);
            return staged;
        }

        private static decimal? Price(DbManager db, decimal code, DateTime on)
        {
            object price = db.SetCommand("select price1 from selnetec.rates where gwgr_id = :p0 and dial_code = :p1 and start_date <= :p2 and (end_date is null or end_date > :p2)",
                db.Parameter(":p0", Group), db.Parameter(":p1", code), db.Parameter(":p2", on)).ExecuteScalar();
            return price as decimal?;
        }

        [Fact]
        public void CsvAndZcsvFilesBecomeChangesOfTheRates()
        {
            DateTime start = Today.AddDays(1);
            string csv = WriteFile("rates.csv", Header,
                new object[] { 974420m, 0.19m, start, "USD", "0/60/60", "" },
                new object[] { 974424m, 0.10m, start, "USD", "", "New" },
                new object[] { 974422m, "", start, "", "", "Close" });
            string zcsv = WriteFile("rates.zcsv", Header,
                new object[] { 974421m, 0.0974421m, start, "USD", "", "New" });

            RatesChangesDataSet csvFile = Read(csv), zcsvFile = Read(zcsv);
            Assert.Equal(new[] { 974420m, 974424m, 974422m }, csvFile.RATES_CHANGES.Select(r => (decimal)r["DIAL_CODE"]));
            Assert.Equal(0.19m, csvFile.RATES_CHANGES.FindByCHANGE_ID(-1)["PRICE1"]);
            Assert.Equal("0/60/60", csvFile.RATES_CHANGES[0]["SOURCE_BILLING_INCREMENT"]);
            Assert.Equal(start, zcsvFile.RATES_CHANGES[0]["START_DATE"]);

            using (DbManager db = new DbManager())
            {
                db.BeginTransaction();
                decimal[] ids = Stage(db, csvFile).Concat(Stage(db, zcsvFile)).ToArray();
                RatesChangesDataSet staged = Staged(db);

                Assert.Equal(new[] { "increase", "new", "close", "new/same" }, ids.Select(id => staged.RATES_CHANGES.FindByCHANGE_ID(id)["CHANGE_TYPE"]));
                Assert.All(ids, id => Assert.Equal(3, staged.RATES_CHANGES.FindByCHANGE_ID(id).MessageType));
                Assert.Equal(0, staged.RATES_CHANGES_MESSAGES.Count);
                Assert.Equal(0.19m, Price(db, 974420, start));
                Assert.Equal(0.10m, Price(db, 974424, start));
                Assert.Equal(0.0974422m, Price(db, 974422, Today));
                Assert.Null(Price(db, 974422, start));
            }
        }

        [Fact]
        public void NegativePriceIsAnErrorAndTheChangeIsNotApplied()
        {
            DateTime start = Today.AddDays(1);
            string csv = WriteFile("bad.csv", Header, new object[] { 974421m, -0.06m, start, "USD", "", "" });

            using (DbManager db = new DbManager())
            {
                db.BeginTransaction();
                decimal id = Stage(db, Read(csv)).Single();
                RatesChangesDataSet staged = Staged(db);

                RatesChangesDataSet.RATES_CHANGES_MESSAGESRow message = staged.RATES_CHANGES_MESSAGES.Single();
                Assert.Equal(1005m, message.RESULT_CODE);
                Assert.Equal("The price is negative", message.RESULT_MESSAGE);
                Assert.Equal(1, message.MessageType);
                Assert.Equal(1m, staged.RATES_CHANGES.FindByCHANGE_ID(id)["CHANGE_CONDITION"]);
                Assert.Equal(0.0974421m, Price(db, 974421, start));
            }
        }

        [Fact]
        public void DefaultValuesAndTheirExceptionsAreKeptPerGroupAndDirection()
        {
            using (DbManager db = new DbManager())
            {
                DefaultValueManager defaults = new DefaultValueManager(db);
                defaults.SetDefaultValue(Group, 0, "start_date_new", "6/1/2030");
                defaults.AddException(Group, 0, "start_date_new", "974420", "TL", "7/1/2030");
                defaults.SetDefaultValue(Group, 0, "start_date_new", "6/2/2030");

                Assert.Equal("6/2/2030", defaults.GetDefaultValue(Group, 0, "start_date_new"));
                Assert.Null(defaults.GetDefaultValue(Group, 1, "start_date_new"));
                // An exception for a dial code alone is listed too.
                defaults.AddException(Group, 1, "start_date_new", "974421", null, "8/1/2030");
                Assert.Equal("974421", defaults.GetExceptionList(Group, 1, "start_date_new").Single().DialCode);
                DefaultValue exception = defaults.GetExceptionList(Group, 0, "start_date_new").Single();
                Assert.Equal(new[] { "974420", "TL", "7/1/2030" }, new[] { exception.DialCode, exception.CountryId, exception.Value });

                defaults.RemoveValue(Group, 0, "start_date_new");
                Assert.Null(defaults.GetDefaultValue(Group, 0, "start_date_new"));
                Assert.Single(defaults.GetExceptionList(Group, 0, "start_date_new"));
            }
        }
    }
}
