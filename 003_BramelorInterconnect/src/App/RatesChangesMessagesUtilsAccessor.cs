/*
 * Lists and counts the result messages of rate changes for one gateway group. Each query joins the
 * messages to rates_changes on CHANGE_ID and filters by the change's gwgr_id, so only messages of
 * that group's changes are seen.
 */
using System.Data;
using BLToolkit.DataAccess;
using Bramelor.Data;

namespace Bramelor.Interconnect.App
{
	public abstract class RatesChangesMessagesUtilsAccessor : DataAccessor
	{
		[ScalarSource(BLToolkit.Data.ScalarSourceType.DataReader)]
		[SqlQueryExtension("select rcm.CHANGE_ID, rcm.RESULT_CODE, rcm.RESULT_MESSAGE, rc.DIAL_CODE, rc.REF_DESCRIPTION from {schema}.rates_changes_messages rcm inner join {schema}.rates_changes rc on rc.CHANGE_ID = rcm.CHANGE_ID where rc.gwgr_id = :gwgr_id")]
		public abstract IDataReader LoadRatesChangesMessagesForGatewayGroup(int gwgr_id);

		[SqlQueryExtension("select count(*) from {schema}.rates_changes_messages rcm inner join {schema}.rates_changes rc on rc.CHANGE_ID = rcm.CHANGE_ID where rc.gwgr_id = :gwgr_id")]
		public abstract int RatesChangesMessagesCountForGatewayGroup(int gwgr_id);	
		
		/// <summary>
		/// Error codes are 1000 to 1999: 1999 is counted here, 2000 is not.
		/// </summary>
		[SqlQueryExtension("select count(*) from {schema}.rates_changes_messages rcm inner join {schema}.rates_changes rc on rc.CHANGE_ID = rcm.CHANGE_ID where rc.gwgr_id = :gwgr_id and (rcm.RESULT_CODE >= 1000 and rcm.RESULT_CODE < 2000)")]
		public abstract int RatesChangesMessagesErrorsCountForGatewayGroup(int gwgr_id);
		
		/// <summary>
		/// Warning codes are 2000 to 2999. Codes outside both ranges appear only in the total
		/// count.
		/// </summary>
		[SqlQueryExtension("select count(*) from {schema}.rates_changes_messages rcm inner join {schema}.rates_changes rc on rc.CHANGE_ID = rcm.CHANGE_ID where rc.gwgr_id = :gwgr_id and (rcm.RESULT_CODE >= 2000 and rcm.RESULT_CODE < 3000)")]
		public abstract int RatesChangesMessagesWarningsCountForGatewayGroup(int gwgr_id);
	}
}
