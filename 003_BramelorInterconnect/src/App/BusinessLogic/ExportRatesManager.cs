/*
 * Runs the rate export query and returns its rows as a DataTable. Each call opens its own
 * DbManager and sends the query with gwgrId and direction as bind parameters. The reader is loaded
 * into the table and closed before the manager is disposed. The schema name is written into the
 * SQL here, while ExportRatesUtilsAccessor runs the same call with a {schema} placeholder.
 */
using System.Data;
using System.Linq;

namespace Bramelor.Interconnect.App.BusinessLogic
{
    using BLToolkit.Data;

    public static class ExportRatesManager
    {
        public static DataTable ExportTable(int gwgrId, string direction)
        {
            var table = new DataTable();
            using (var manager = new DbManager())
            {
                // Only :gwgr_id and :direction vary per call; every other get_rates argument is a
                // fixed literal, and the result is cast to the export table type so that TABLE()
                // can select from it.
                const string query =
                    "select * " +
                    "from " +
                        "table (cast(" +
                            "selnetec.itc_trf_web_utils.get_rates" +
                            "(" +
                                "1," +              //pid_to_add
                                ":gwgr_id," +       //pgwgr_id
                                ":direction," +     //pdirection
                                "null," +           //porigination
                                "''," +             //pcountry_mask
                                "to_date('17.04.2009 00:00','dd.mm.yyyy HH24:MI:SS')," + //pdate_from
                                "null," +           //pdate_to
                                "0," +              //pperiodical
                                "0," +              //pinclude_reserved
                                "0," +              //panalize_changes
                                "0" +               //pfudge_factor
                                ") as selnetec.t_rates_export_table))";
                var reader = manager
                    .SetCommand(
                    query,
                    manager.Parameter(":gwgr_id", gwgrId),
                    manager.Parameter(":direction", direction)
                        ).ExecuteReader();
                // The reader is disposed inside the manager's using block, so it closes while the
                // connection is still open; if no rows match, the table still gets the result's
                // columns but has no rows.
                using (reader)
                    table.Load(reader);
            }
            return table;
        }
    }
}
