/*
 * Loads, stages, applies and deletes rate changes for a gateway group through SQL queries and
 * procedures of the rates_changes_utils package, inside a named savepoint. The abstract methods
 * have no body here and carry their SQL or procedure name in attributes. The plain methods at the
 * end turn dataset rows into calls of InsertChange, UpdateChange and DeleteChange. SetSavePoint
 * must run earlier in the same transaction than RollbackToSavepoint, and LoadTable relies on this
 * when a reload is cancelled. The column maps for the row methods are built from the MethodInfo of
 * InsertChange and UpdateChange, so the parameters of those two signatures decide which values are
 * passed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BLToolkit.DataAccess;
using BLToolkit.Mapping;
using Bramelor.Application;
using Bramelor.Data;

namespace Bramelor.Interconnect.App
{
	public abstract class RatesChangesUtilsAccessor : DataAccessor
	{
		/// <summary>
		/// This method and RollbackToSavepoint share the literal name schema_savepoint. In Oracle,
		/// setting the savepoint again moves it to the current point.
		/// </summary>
		[SqlQueryExtension("SAVEPOINT schema_savepoint")]
		public abstract void SetSavePoint();
		
		/// <summary>
		/// This fails unless SetSavePoint has run in the same transaction. Work done before the
		/// savepoint is kept.
		/// </summary>
		[SqlQueryExtension("ROLLBACK TO SAVEPOINT schema_savepoint")]
		public abstract void RollbackToSavepoint();
		
		/// <summary>
		/// The open reader goes to the caller, who reads and closes it.
		/// </summary>
		[SqlQueryExtension("select * from {schema}.rates_changes where gwgr_id = :gwgr_id")]
		[ScalarSource(BLToolkit.Data.ScalarSourceType.DataReader)]
		public abstract IDataReader LoadRatesChangesForGatewayGroup(int gwgr_id);
		
		[SqlQueryExtension("select * from {schema}.rates_changes where change_id = :change_id")]
		[ScalarSource(BLToolkit.Data.ScalarSourceType.DataReader)]
		public abstract IDataReader LoadRatesChangeByKey(decimal change_id);
		
		[SqlQueryExtension("select count(*) from {schema}.rates_changes where gwgr_id = :gwgr_id")]
		public abstract int RatesChangesCountForGatewayGroup(int gwgr_id);
		
		/// <summary>
		/// This calls the same procedure as DefaultValueAccessor.SetDefaultValue, but the parameter
		/// names here are the procedure's own p_ names.
		/// </summary>
		[SprocNameExtension("rates_changes_utils.set_default_value")]
		public abstract void SetDefaultValue(decimal? p_gwgr_id, decimal? p_direction, string p_param, string p_dial_code, string p_country, string p_value);
		
		[SprocNameExtension("rates_changes_utils.set_fill_default_values")]
		public abstract void SetFillDefaultValues(decimal p_fill_default_values);
		
		/// <summary>
		/// The method name is used as it stands. Its arguments go to add_implicit_changes in
		/// declaration order.
		/// </summary>
		[SprocNameExtension("rates_changes_utils.add_implicit_changes")]
		public abstract void AddImplicithanges(int p_merge_mode, int p_gwgr_id, int p_direction);
		
		/// <summary>
		/// Only rows of this group and direction whose change_type is exactly 'implicit close' are
		/// removed. Other change types stay.
		/// </summary>
		[SqlQueryExtension("delete from {schema}.rates_changes where gwgr_id = :p_gwgr_id and direction = :p_direction and change_type = 'implicit close'")]
		public abstract void DeleteImplicitCodes(int p_gwgr_id, int p_direction);
		
		[SprocNameExtension("rates_changes_utils.apply_change")]
		public abstract void ApplyChange(decimal p_change_id);
		
		[SprocNameExtension("rates_changes_utils.delete_change")]
		public abstract void DeleteChange(decimal p_change_id);
		
		/// <summary>
		/// The new change's id comes back through the out parameter p_change_id. NOTES is mapped to
		/// p_aux1, and the other free-text columns are AUX2 to AUX10.
		/// </summary>
		[SprocNameExtension("rates_changes_utils.insert_change")]
		public abstract void InsertChange(
			[ParameterMapped("GWGR_ID")] decimal p_gwgr_id, 
			[ParameterMapped("DIRECTION")] decimal p_direction, 
			[ParameterMapped("DIAL_CODE")] decimal p_dial_code,
			[ParameterMapped("CURRENCY_CODE")] string p_currency_code, 
			[ParameterMapped("BILLING_INCREMENT")] decimal? p_billing_increment, 
			[ParameterMapped("CONNECTION_FEE")] decimal? p_connection_fee, 
			[ParameterMapped("APPLICABLE_TAXES")] decimal? p_applicable_taxes, 
			[ParameterMapped("CHARGING_TYPE")] decimal? p_charging_type, 
			[ParameterMapped("START_DATE")] DateTime? p_start_date,
			[ParameterMapped("END_DATE")] DateTime? p_end_date, 
			[ParameterMapped("PRICE1")] decimal? p_price1,
			[ParameterMapped("PRICE2")] decimal? p_price2,
			[ParameterMapped("PRICE3")] decimal? p_price3,
			[ParameterMapped("PRICE4")] decimal? p_price4,
			[ParameterMapped("PRICE5")] decimal? p_price5,
			[ParameterMapped("TIMEFRAMES")] string p_timeframes,
			[ParameterMapped("PROPERTIES")] decimal? p_properties, 
			[ParameterMapped("CHANGE_MODE")] decimal? p_change_mode,
			[ParameterMapped("SOURCE_TIMEFRAMES")] string p_source_timeframes, 
			[ParameterMapped("SOURCE_CHANGE_TYPE")] string p_source_change_type,
			[ParameterMapped("SOURCE_START_DATE")] DateTime? p_source_start_date, 
			[ParameterMapped("SOURCE_END_DATE")] DateTime? p_source_end_date, 
			[ParameterMapped("SOURCE_CS_DESCRIPTION")] string p_source_cs_description, 
			[ParameterMapped("SOURCE_CSCD_COUNTRY")] string p_source_cscd_country, 
			[ParameterMapped("SOURCE_CSCD_AREA")] string p_source_cscd_area, 
			[ParameterMapped("SOURCE_CSCD_TYPE")] string p_source_cscd_type, 
			[ParameterMapped("SOURCE_BILLING_INCREMENT")] string p_source_billing_increment, 
			[ParameterMapped("SOURCE_CURRENCY_CODE")] string p_source_currency_code,
			[ParameterMapped("NOTES")] string p_aux1,
			[ParameterMapped("AUX2")] string p_aux2,
			[ParameterMapped("AUX3")] string p_aux3,
			[ParameterMapped("AUX4")] string p_aux4,
			[ParameterMapped("AUX5")] string p_aux5,
			[ParameterMapped("AUX6")] string p_aux6,
			[ParameterMapped("AUX7")] string p_aux7,
			[ParameterMapped("AUX8")] string p_aux8,
			[ParameterMapped("AUX9")] string p_aux9,
			[ParameterMapped("AUX10")] string p_aux10,
			[ParameterMapped("CHANGE_ID")] out decimal p_change_id);
		
		/// <summary>
		/// Unlike InsertChange, this takes no SOURCE_ columns. Its three P_CODE_ parameters have
		/// null in their mapping attribute, so no column name is given for them.
		/// </summary>
		[SprocNameExtension("rates_changes_utils.update_change")]
		public abstract void UpdateChange(
			[ParameterMapped("CHANGE_ID")] decimal p_change_id,
			[ParameterMapped("GWGR_ID")] decimal p_gwgr_id, 
			[ParameterMapped("DIRECTION")] decimal p_direction, 
			[ParameterMapped("DIAL_CODE")] decimal p_dial_code,
			[ParameterMapped("CURRENCY_CODE")] string p_currency_code, 
			[ParameterMapped("BILLING_INCREMENT")] decimal? p_billing_increment, 
			[ParameterMapped("CONNECTION_FEE")] decimal? p_connection_fee, 
			[ParameterMapped("APPLICABLE_TAXES")] decimal? p_applicable_taxes, 
			[ParameterMapped("CHARGING_TYPE")] decimal? p_charging_type, 
			[ParameterMapped("START_DATE")] DateTime? p_start_date,
			[ParameterMapped("END_DATE")] DateTime? p_end_date, 
			[ParameterMapped("PRICE1")] decimal? p_price1,
			[ParameterMapped("PRICE2")] decimal? p_price2,
			[ParameterMapped("PRICE3")] decimal? p_price3,
			[ParameterMapped("PRICE4")] decimal? p_price4,
			[ParameterMapped("PRICE5")] decimal? p_price5,
			[ParameterMapped("TIMEFRAMES")] string p_timeframes,
			[ParameterMapped("PROPERTIES")] decimal? p_properties, 
			[ParameterMapped("CHANGE_MODE")] decimal? p_change_mode,
			[ParameterMapped(null)] string P_CODE_COUNTRY, 
			[ParameterMapped(null)] string P_CODE_AREA, 
			[ParameterMapped(null)] string P_CODE_TYPE, 
			[ParameterMapped("NOTES")] string p_aux1,
			[ParameterMapped("AUX2")] string p_aux2,
			[ParameterMapped("AUX3")] string p_aux3,
			[ParameterMapped("AUX4")] string p_aux4,
			[ParameterMapped("AUX5")] string p_aux5,
			[ParameterMapped("AUX6")] string p_aux6,
			[ParameterMapped("AUX7")] string p_aux7,
			[ParameterMapped("AUX8")] string p_aux8,
			[ParameterMapped("AUX9")] string p_aux9,
			[ParameterMapped("AUX10")] string p_aux10);
		
		[SprocNameExtension("rates_changes_utils.add_merge_changes")]
		public abstract void AddMergeChanges(decimal p_gwgr_id, decimal p_direction, decimal p_source_gwgr_id, decimal p_source_direction, DateTime p_dcheck, decimal p_merge_mode, decimal p_auto_merge);
		
		/// <summary>
		/// Oracle numbers rows with rownum before ORDER BY takes effect, so the sort is done inside
		/// the subquery. The outer rownum &lt;= 1 then keeps only the newest row by UPDATED.
		/// </summary>
		[SqlQueryExtension("select * from (select * from {schema}.RATES_MERGE where GWGR_ID = :gwgr_id and DIRECTION = :direction order by UPDATED desc) where rownum <= 1")]
		public abstract ImportRatesWindow.MergeParameters GetLastMergeParameres(decimal gwgr_id, decimal direction);
		
		/// <summary>
		/// Gives each rate changed in this transaction without a change of its own an applied
		/// change that records it.
		/// </summary>
		[SprocNameExtension("rates_rev_utils.generate_rate_changes")]
		public abstract void GenerateRateChangesForModifiedRates();
		
		/// <summary>
		/// Signs the rates changed in this transaction with the user's name and empties the
		/// session log.
		/// </summary>
		[SprocNameExtension("rates_rev_utils.submit_modified_rates")]
		public abstract void SubmitModifiedRates(string p_user);
		
		/// <summary>
		/// Takes the outcome of the reload that shows the generated changes (RatesDataSet.Load):
		/// a reload broken off undoes them back to the savepoint.
		/// </summary>
		public void LoadTable(DialogPushedButton result)
		{
			// Only Cancel rolls back. Any other button keeps the generated changes.
			if (result == DialogPushedButton.Cancel)
				RollbackToSavepoint();
		}
		
		/// <summary>
		/// Stages a change added in the window through InsertChange, with the columns the mapping
		/// names; the change is no longer one closed automatically (bit 0 of PROPERTIES cleared).
		/// </summary>
		public void UpdateAddedChanges(RatesChangesDataSet.RATES_CHANGESRow row, IDictionary<string, string> map)
		{
			// The IsNull check comes first because reading a null column through the typed
			// property throws. For example, PROPERTIES 5 becomes 4, and 4 stays 4.
			if (!row.IsNull("PROPERTIES"))
				row.PROPERTIES = (int)row.PROPERTIES & ~1;
			// The method is named by a string, so renaming InsertChange is not caught by the
			// compiler.
			DataWorker.InvokeMethodWithMappingParametersFromRow(row, this, "InsertChange", map);
		}

		/// <summary>
		/// Gives a staged change the values edited in the window through UpdateChange, in the same
		/// way.
		/// </summary>
		public void UpdateChanges(RatesChangesDataSet.RATES_CHANGESRow row, IDictionary<string, string> map)
		{
			if (!row.IsNull("PROPERTIES"))
				row.PROPERTIES = (int)row.PROPERTIES & ~1;
			// As in UpdateAddedChanges, UpdateChange is named by a string, so a rename must also
			// change this call.
			DataWorker.InvokeMethodWithMappingParametersFromRow(row, this, "UpdateChange", map);
		}

		/// <summary>
		/// Drops the staged change a row deleted in the window stood for (its CHANGE_ID).
		/// </summary>
		public void DeleteChanges(RatesChangesDataSet.RATES_CHANGESRow row, object key)
		{
			// Unboxing to decimal works only if key holds a boxed decimal. A boxed int or long
			// throws InvalidCastException.
			DeleteChange((decimal)key);
		}

		public IDictionary<string, string> GetUpdateChangeColumnsMapping()
		{
			// GetMethod finds UpdateChange by name. If a second overload were added, GetMethod
			// would throw AmbiguousMatchException, and if the name changed it would return null.
			return DataWorker.GetDefaultMapping(typeof(RatesChangesUtilsAccessor).GetMethod("UpdateChange"));
		}

		public IDictionary<string, string> GetInsertChangeColumnsMapping()
		{
			// The same GetMethod lookup by name applies to InsertChange, so this map follows that
			// method's parameters and their mapping attributes.
			return DataWorker.GetDefaultMapping(typeof(RatesChangesUtilsAccessor).GetMethod("InsertChange"));
		}
	}
}
