using System;
using System.Linq;
using BLToolkit.Data;
using Bramelor.Interconnect;
using Xunit;

namespace Bramelor.Tests
{
    // The rates of an operator's gateway group as the rate editor (003) holds them: RatesDataSet
    // loading them and applying the user's changes through the database's rate changes, in one
    // transaction as the editor keeps it.
    public class RatesDataTests : IDisposable
    {
        private const decimal Operator = 9700001, Group = 9700011, OtherGroup = 9700012;
        private static readonly DateTime Today = DateTime.Today;

        static RatesDataTests()
        {
            TestDatabase.Initialize();
        }

        public RatesDataTests()
        {
            Dispose();
            TestDatabase.Execute("insert into selnetec.operators (op_id, op_fact_name, op_sale_man_id, op_re_man_id, op_pay_man_id) values (:p0, 'Tester', 0, 0, 0)", Operator);
            TestDatabase.Execute("insert into selnetec.gateway_groups (gwgr_id, gwgr_op_id, gwgr_name) values (:p0, :p1, 'Voice'), (:p2, :p1, 'Premium')", Group, Operator, OtherGroup);
            TestDatabase.Execute("insert into selnetec.codes (cod_id, cod_code, cod_country) values (:p0, 9744, 'Testland')", Operator);
        }

        public void Dispose()
        {
            TestDatabase.Execute("delete from selnetec.rates_changes where gwgr_id in (:p0, :p1)", Group, OtherGroup);
            TestDatabase.Execute("delete from selnetec.rates where gwgr_id in (:p0, :p1)", Group, OtherGroup);
            TestDatabase.Execute("delete from selnetec.gateway_groups where gwgr_op_id = :p0", Operator);
            TestDatabase.Execute("delete from selnetec.operators where op_id = :p0", Operator);
            TestDatabase.Execute("delete from selnetec.codes where cod_id = :p0", Operator);
        }

        private static void AddRate(decimal group, decimal direction, decimal code, DateTime start, DateTime? end, decimal price)
        {
            TestDatabase.Execute("insert into selnetec.rates (gwgr_id, direction, dial_code, start_date, end_date, price1, currency_code) values (:p0, :p1, :p2, :p3, :p4, :p5, 'USD')",
                group, direction, code, start, (object)end ?? DBNull.Value, price);
        }

        // The data set as the editor's window opens it: the group's client rates on a date.
        private static RatesDataSet Open(DbManager db, DateTime activeOn, bool withHistory)
        {
            RatesDataSet rates = new RatesDataSet();
            rates.CurrentDbManeger = db;
            rates.GWGR_ID_List.Add((int)Group);
            rates.Direction = 0;
            rates.StartDate = activeOn;
            rates.WithHistory = withHistory;
            rates.Load();
            return rates;
        }

        private static RatesDataSet.RATESRow Rate(RatesDataSet rates, decimal code)
        {
            return rates.RATES.Single(r => r.DIAL_CODE == code && r.CHECKED);
        }

        [Fact]
        public void TheGroupsRatesAreLoadedWithTheirCodesDescription()
        {
            AddRate(Group, 0, 974420, Today.AddDays(-10), null, 0.05m);
            AddRate(Group, 1, 974420, Today.AddDays(-10), null, 0.04m);
            AddRate(OtherGroup, 0, 974420, Today.AddDays(-10), null, 0.07m);
            using (DbManager db = new DbManager())
            {
                db.BeginTransaction();
                RatesDataSet rates = Open(db, DateTime.Now, false);

                RatesDataSet.RATESRow rate = rates.RATES.Single();
                Assert.Equal(0.05m, rate.PRICE1);
                Assert.Equal("Testland", rate.EX_DESCRIPTION);
                Assert.Equal("Voice", rate.GATEWAY_GROUPSRow.GWGR_NAME);
                Assert.Equal("Tester", rates.OPERATORS.FindByOP_ID(Operator).OP_FACT_NAME);
                Assert.False(rates.HasChanges());
            }
        }

        [Fact]
        public void AppliedChangesAreStored()
        {
            AddRate(Group, 0, 974420, Today.AddDays(-10), null, 0.05m);
            AddRate(Group, 0, 974421, Today.AddDays(-10), null, 0.06m);
            using (DbManager db = new DbManager())
            {
                db.BeginTransaction();
                RatesDataSet rates = Open(db, DateTime.Now, false);
                Rate(rates, 974420).PRICE1 = 0.08m;
                Rate(rates, 974421).Delete();

                // With a progress listener, as the editor applies them.
                ApplyResult result = rates.ApplyChanges(new ProgressServiceEventArgs());
                db.CommitTransaction();

                Assert.Equal(ApplyResult.DbRatesChange, result);
                Assert.Equal(0.08m, Rate(rates, 974420).PRICE1);
                Assert.False(rates.HasChanges());
            }
            Assert.Equal(0.08m, TestDatabase.Scalar("select price1 from selnetec.rates where gwgr_id = :p0 and dial_code = 974420", Group));
            Assert.Equal(0L, TestDatabase.Scalar("select count(*) from selnetec.rates where gwgr_id = :p0 and dial_code = 974421", Group));
            using (DbManager db = new DbManager())
                Assert.Equal(new[] { 974420m }, Open(db, DateTime.Now, false).RATES.Select(r => r.DIAL_CODE));
        }

        // The server ends the editor's session: the commands after it fail.
        private static void Break(DbManager db)
        {
            Assert.ThrowsAny<Exception>(() => db.SetCommand("select pg_terminate_backend(pg_backend_pid())").ExecuteScalar());
        }

        [Theory]
        [InlineData(true)]  // the update fails
        [InlineData(false)] // nothing to send: the reload of the change log fails
        public void FailedApplyGivesTheDerivedColumnsBack(bool edited)
        {
            AddRate(Group, 0, 974420, Today.AddDays(-10), null, 0.05m);
            using (DbManager db = new DbManager())
            {
                db.BeginTransaction();
                RatesDataSet rates = Open(db, DateTime.Now, false);
                if (edited)
                    Rate(rates, 974420).PRICE1 = 0.08m;
                Break(db);

                Assert.ThrowsAny<Exception>(() => rates.ApplyChanges());
                Assert.NotEmpty(rates.RATES.EX_DESCRIPTIONColumn.Expression);
                Assert.True(rates.EnforceConstraints);
            }
        }

        [Fact]
        public void FailedLoadGivesTheDerivedColumnsAndConstraintsBack()
        {
            using (DbManager db = new DbManager())
            {
                db.BeginTransaction();
                Break(db);
                RatesDataSet rates = new RatesDataSet();
                rates.CurrentDbManeger = db;
                rates.GWGR_ID_List.Add((int)Group);

                Assert.ThrowsAny<Exception>(() => rates.Load());
                Assert.NotEmpty(rates.RATES.EX_DESCRIPTIONColumn.Expression);
                Assert.True(rates.EnforceConstraints);
            }
        }

        [Fact]
        public void HistoryAndTheActiveOnDateChooseTheRatesShown()
        {
            AddRate(Group, 0, 974420, Today.AddYears(-2), Today.AddYears(-1), 0.05m);
            AddRate(Group, 0, 974420, Today.AddYears(-1), null, 0.06m);
            AddRate(Group, 0, 974421, Today.AddYears(1), null, 0.07m);
            using (DbManager db = new DbManager())
            {
                // Today: the rate in force and the one to come; the closed one only with history,
                // and then outside the rate list.
                RatesDataSet rates = Open(db, DateTime.Now, false);
                Assert.Equal(new[] { 0.06m, 0.07m }, rates.RATES.Where(r => r.CHECKED).Select(r => r.PRICE1).OrderBy(p => p));
                Assert.Equal(2, rates.RATES.Count);
                rates = Open(db, DateTime.Now, true);
                Assert.Equal(3, rates.RATES.Count);
                Assert.Equal(0.06m, Rate(rates, 974420).PRICE1);

                // Eighteen months ago the first rate was in force and the second still to come.
                rates = Open(db, Today.AddMonths(-18), false);
                Assert.Equal(0.05m, Rate(rates, 974420).PRICE1);
                Assert.Equal(new[] { 0.05m, 0.06m }, rates.RATES.Where(r => r.DIAL_CODE == 974420).Select(r => r.PRICE1).OrderBy(p => p));
            }
        }

        [Fact]
        public void RateWithoutCodeIsRefusedAndStaysPending()
        {
            using (DbManager db = new DbManager())
            {
                db.BeginTransaction();
                RatesDataSet rates = Open(db, DateTime.Now, false);
                RatesDataSet.RATESRow row = rates.RATES.NewRATESRow();
                row.RATE_ID = -1;
                row.GWGR_ID = Group;
                row.DIRECTION = 0;
                row.DIAL_CODE = 0;
                row.START_DATE = Today.AddDays(1);
                row.PRICE1 = 0.09m;
                row.FILTER_FLAGS = 0;
                rates.RATES.AddRATESRow(row);

                ApplyResult result = rates.ApplyChanges();

                Assert.True(result.HasFlag(ApplyResult.HasErrors));
                Assert.True(result.HasFlag(ApplyResult.ClientCacheChanges));
                Assert.Equal(System.Data.DataRowState.Added, row.RowState);
                Assert.Equal(1001m, rates.RATES_CHANGES_MESSAGES.Single(m => m.CHANGE_ID == row.CHANGE_ID).RESULT_CODE);
            }
        }
    }
}
