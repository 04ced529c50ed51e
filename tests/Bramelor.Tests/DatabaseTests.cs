using System;
using System.Configuration;
using System.Linq;
using BLToolkit.Data;
using BLToolkit.Data.DataProvider;
using BLToolkit.DataAccess;
using Bramelor.Application.Menu;
using Bramelor.Application.Settings;
using Bramelor.Common;
using Bramelor.Data;
using Oracle.DataAccess.Client;
using Xunit;

namespace Bramelor.Tests
{
    internal static class TestDatabase
    {
        // The connection setting the program uses (006's config, bin/Bramelor.exe.config), set once
        // for all the test classes that reach the database, whichever starts first.
        static TestDatabase()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(typeof(StorageSettings).Assembly.Location);
            StorageSettings.Initialize(config.ConnectionStrings.ConnectionStrings["DDTek"].ConnectionString, "SELNETEC");
        }

        public static void Initialize()
        {
        }

        // A statement of a test's own, its values handed as parameters :p0, :p1, ...
        public static void Execute(string sql, params object[] values)
        {
            using (DbManager db = new DbManager())
                db.SetCommand(sql, values.Select((value, i) => db.Parameter(":p" + i, value)).ToArray()).ExecuteNonQuery();
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (DbManager db = new DbManager())
                return db.SetCommand(sql, values.Select((value, i) => db.Parameter(":p" + i, value)).ToArray()).ExecuteScalar();
        }
    }

    // The data jobs through the program's own chain: DbManager, the "DDTek" data provider with its
    // connection, command and transaction wrappers, the Oracle client stand-in, and PostgreSQL
    // loaded from db/.
    [Collection("Menu rows")]
    public class DatabaseTests
    {
        static DatabaseTests()
        {
            TestDatabase.Initialize();
        }

        [Fact]
        public void MenuGroupsAndCommandsAreReadFromTheDatabase()
        {
            string top = "T" + Guid.NewGuid().ToString("N"), sub = top + ".1";
            const string entryPoint = "Bramelor.Interconnect.App.ActivateImportRates, ITC.Rates";
            try
            {
                TestDatabase.Execute("insert into selnetec.wnb_command_groups (code, name, parent_code) values (:p0, :p1, null)", top, "Rates");
                TestDatabase.Execute("insert into selnetec.wnb_command_groups (code, name, parent_code) values (:p0, :p1, :p2)", sub, "Import", top);
                TestDatabase.Execute("insert into selnetec.wnb_menu_commands (entry_point, group_code) values (:p0, :p1)", entryPoint, sub);

                MenuCommandAccessor accessor = DataAccessor.CreateInstance<MenuCommandAccessor>();
                MenuCommandGroup[] groups = accessor.GetCommandGroups().Where(g => g.Code.StartsWith(top)).ToArray();
                MenuCommand[] commands = accessor.GetCommands().Where(c => c.GroupCode == sub).ToArray();

                Assert.Equal(new[] { "Rates", "Import" }, groups.Select(g => g.Name));
                // A top-level group comes with an empty parent code, which is what MenuBuilder looks for.
                Assert.Equal(new[] { "", top }, groups.Select(g => g.ParentCode));
                Assert.Equal(new[] { entryPoint }, commands.Select(c => c.EntryPoint));
            }
            finally
            {
                TestDatabase.Execute("delete from selnetec.wnb_menu_commands where group_code = :p0", sub);
                TestDatabase.Execute("delete from selnetec.wnb_command_groups where code in (:p0, :p1)", sub, top);
            }
        }

        [Fact]
        public void UserSettingIsKeptInTheDatabaseForTheUserInAnyCase()
        {
            // One user for every run: the container makes a folder for it under the application data folder.
            const string user = "db-tester";
            try
            {
                using (SettingsContainer settings = new SettingsContainer("Bramelor Ltd", "Bramelor.Tests", "", "Bramelor.Tests", user))
                {
                    settings.InitSubsettings("Layout", SettingsScope.User, "narrow");
                    Assert.Equal("narrow", settings["Layout"].Value);
                    settings["Layout"].Value = "wide";
                }
                using (SettingsContainer settings = new SettingsContainer("Bramelor Ltd", "Bramelor.Tests", "", "Bramelor.Tests", user.ToUpper()))
                {
                    settings.InitSubsettings("Layout", SettingsScope.User, "narrow");
                    Assert.Equal("wide", settings["Layout"].Value);
                    // A value written after a read is what the next read gives.
                    settings["Layout"].Value = "tall";
                    Assert.Equal("tall", settings["Layout"].Value);
                }
            }
            finally
            {
                TestDatabase.Execute("delete from selnetec.selnetec_settings where vst_user = :p0", user.ToUpper());
            }
        }

        [Fact]
        public void RowLockedElsewhereFailsWithOracleResourceBusy()
        {
            const string user = "db-locker";
            const string lockRow = "select * from selnetec.selnetec_settings where vst_user = :p0 for update nowait";
            TestDatabase.Execute("insert into selnetec.selnetec_settings (vst_user, vst_assembly_id, vst_name) values (:p0, 'Bramelor.Tests', 'Lock')", user);
            try
            {
                using (DbManager holder = new DbManager())
                using (DbManager other = new DbManager())
                {
                    holder.BeginTransaction();
                    holder.SetCommand(lockRow, holder.Parameter(":p0", user)).ExecuteNonQuery();

                    other.BeginTransaction();
                    OracleException error = Assert.Throws<OracleException>(() => other.SetCommand(lockRow, other.Parameter(":p0", user)).ExecuteNonQuery());
                    other.RollbackTransaction();
                    holder.RollbackTransaction();

                    Assert.Equal((int)OracleErrorNumbers.ORA_00054, other.DataProvider.Convert(error, ConvertType.ExceptionToErrorNumber));
                }
            }
            finally
            {
                TestDatabase.Execute("delete from selnetec.selnetec_settings where vst_user = :p0", user);
            }
        }
    }
}
