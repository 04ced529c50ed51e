using System.Collections.Generic;
using BLToolkit.DataAccess;
using Bramelor.Data;
using Bramelor.Interconnect.App.ObjectModel;

namespace Bramelor.Interconnect.App.BusinessLogic.DataAccess
{
	public abstract class DefaultValueAccessor : DataAccessor<DefaultValue>
	{
		/// <summary>
		/// Parameter names must match the procedure's argument names exactly, since binding is by
		/// name.
		/// </summary>
		[SprocNameExtension("rates_changes_utils.remove_default_value")]
		public abstract void RemoveDefaultValue(
			[ParamName("p_gwgr_id")] decimal? gateway,
			[ParamName("p_direction")] decimal? direction,
			[ParamName("p_param")] string parametrName,
			[ParamName("p_dial_code")] string dialCode,
			[ParamName("p_country")] string country);

		[SprocNameExtension("rates_changes_utils.set_default_value")]
		public abstract void SetDefaultValue(
			[ParamName("p_gwgr_id")] decimal? gateway,
			[ParamName("p_direction")] decimal? direction,
			[ParamName("p_param")] string parametrName,
			[ParamName("p_dial_code")] string dialCode,
			[ParamName("p_country")] string country,
			[ParamName("p_value")] string value);
		
		/// <summary>
		/// The procedure's return value, not a result set, is what becomes the string result.
		/// </summary>
		[SprocNameExtension("rates_changes_utils.get_default_value")]
		[ScalarSource(BLToolkit.Data.ScalarSourceType.ReturnValue)]
		public abstract string GetDefaultValue(
			[ParamName("p_gwgr_id")] decimal? gateway,
			[ParamName("p_direction")] decimal? direction,
			[ParamName("p_param")] string parametrName,
			[ParamName("p_dial_code")] string dialCode,
			[ParamName("p_country")] string country);
		
		/// <summary>
		/// Rows with the '_EMPTY_' marker in both dial code and country hold the general default, so
		/// excluding them leaves only dial-code and country exceptions. Comparisons with a null parameter match nothing, so
		/// null gateway or direction return an empty list.
		/// </summary>
		[SqlQueryExtension(
			"SELECT *"
			+ "  FROM {schema}.RATES_CHANGES_DEFAULT_VALUES "
			+ " WHERE (DIAL_CODE <> '_EMPTY_'"
			+ " OR COUNTRY <> '_EMPTY_')"
			+ "AND GWGR_ID = :p_gwgr_id "
			+ "AND DIRECTION = :p_direction "
			+ "AND PARAM = :p_param")]
		public abstract List<DefaultValue> GetExceptionList(
			[ParamName("p_gwgr_id")] decimal? gateway,
			[ParamName("p_direction")] decimal? direction,
			[ParamName("p_param")] string parametrName);
	}
}
