/*
 * Declares the rate export as a BLToolkit accessor method, so its implementation is generated from
 * the attributes rather than written out. It runs the same get_rates table query as
 * ExportRatesManager, but the schema is a {schema} placeholder and the group id is a decimal.
 */
using System.Linq;

namespace Bramelor.Interconnect.App.BusinessLogic
{
    using System.Data;
    using BLToolkit.DataAccess;
    using Bramelor.Data;

    public abstract class ExportRatesUtilsAccessor : DataAccessor
    {
        /// <summary>
        /// ScalarSource DataReader makes the method return the open reader itself rather than a
        /// single value read from it, so the caller owns the reader and must dispose it.
        /// </summary>
        [ScalarSource(BLToolkit.Data.ScalarSourceType.DataReader)]
        [SqlQueryExtension(
            "select * " +
            "from " +
                "table (cast(" +
                    "{schema}.itc_trf_web_utils.get_rates" +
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
                        ") as {schema}.t_rates_export_table))")]
        public abstract IDataReader ExportRates(decimal gwgr_id, string direction);
    }
}
