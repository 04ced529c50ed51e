/*
 * Reads the operator, gateway group, rounding and currency lookup tables, mostly as data readers,
 * and gives for each a case-insensitive map from reader column names to the property names they
 * fill. The queries are abstract methods that carry their SQL in attributes. The four mapping
 * methods build a new dictionary on every call, so a caller may change the one it gets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BLToolkit.DataAccess;
using Bramelor.Data;

namespace Bramelor.Interconnect.App
{
	public abstract class DictionariesUtilsAccessor : DataAccessor
	{
		[ScalarSource(BLToolkit.Data.ScalarSourceType.DataReader)]
		[SqlQueryExtension("select * from {schema}.operators")]
		public abstract IDataReader LoadAllOperators();
		
		/// <summary>
		/// The argument is compared with GWGR_ID, and the operator returned is the one whose OP_ID
		/// equals that group's GWGR_OP_ID.
		/// </summary>
		[SqlQueryExtension("select * from {schema}.operators where OP_ID in (select GWGR_OP_ID from {schema}.gateway_groups where GWGR_ID = :gwgr_op_id)")]
		public abstract ImportRatesWindow.Operator LoadOperatorByGatewayGroup(decimal gwgr_op_id);
		
		/// <summary>
		/// The extra gwgr_op_id &gt;= 0 test makes a negative argument return no rows.
		/// </summary>
		[SqlQueryExtension("select * from {schema}.gateway_groups where gwgr_op_id = :gwgr_op_id AND gwgr_op_id >= 0")]
		[ScalarSource(BLToolkit.Data.ScalarSourceType.DataReader)]
		public abstract IDataReader LoadGatewayGroupsForOperator(int gwgr_op_id);
		
		/// <summary>
		/// The three columns are joined with slashes, so freetime 0, mintime 1 and rperiod 60 give
		/// the description '0/1/60'.
		/// </summary>
		[SqlQueryExtension("select r.rounding_id, (r.freetime || '/' || r.mintime || '/' || r.rperiod) as  description, r.updated from {schema}.roundings r")]
		[ScalarSource(BLToolkit.Data.ScalarSourceType.DataReader)]
		public abstract IDataReader LoadAllRoundings();
		
		[ScalarSource(BLToolkit.Data.ScalarSourceType.DataReader)]
		[SqlQueryExtension("select * from {schema}.currency_types")]
		public abstract IDataReader LoadAllCurrencies();
		
		public IDictionary<string, string> GetGatewayGroupsDefaultReaderColumnsMappging()
		{
			// Because of the comparer, a reader column named gwgr_name still maps to Name.
			return new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase) { {"GWGR_ID", "Id"}, { "GWGR_NAME", "Name" } };
		}
		
		public IDictionary<string, string> GetCurrenciesDefaultReaderColumnsMappging()
		{
			return new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase) {
				{ "CURRENCY_ID", "Id" }, { "CURRENCY_CODE", "Code" }, { "DESCRIPTION", "Description" }, { "CURRENCY_PRINT_CODE", "PrintCode" }
			};
		}
		
		public IDictionary<string, string> GetOperatorsDefaultReaderColumnsMappging()
		{
			return new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase) {
				{ "OP_ID", "Id" }, { "OP_FACT_NAME", "FactName" }
			};
		}
		
		public IDictionary<string, string> GetRoundingsDefaultReaderColumnsMappging()
		{
			return new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase) {
				{ "ROUNDING_ID", "Id" }, { "DESCRIPTION", "Description" }
			};
		}
	}
}
