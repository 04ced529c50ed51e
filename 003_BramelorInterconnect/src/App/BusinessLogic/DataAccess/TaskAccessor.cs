/*
 * Declares database calls for export tasks as abstract methods. Each attribute names the stored
 * procedure or SQL query that the BLToolkit accessor runs for that method.
 */
using System;

using Bramelor.Data;

namespace Bramelor.Interconnect.App.BusinessLogic.DataAccess
{
    /// <summary>
    /// Специфичная версия дата-аксесора для задач экспорта тарифов
    /// </summary>
	public abstract class TaskAccessor : global::BLToolkit.DataAccess.DataAccessor
	{
		/// <summary>
		/// p_task_id is passed by ref, so a value the procedure writes back replaces the caller's
		/// variable.
		/// </summary>
		[SprocNameExtension("RATES_EXP_UTILS.update_exp_task")]
		public abstract void update_exp_task(ref Nullable<int> p_task_id, int p_gwgr_id, int p_direction, 
			int p_exp_mode, int p_exp_rcn_mode, DateTime p_exp_date_from, DateTime p_exp_date_to, int p_exp_cscd, 
			string p_mail_from, string p_mail_to, string p_mail_cc, string p_mail_bcc, string p_mail_subject, string p_mail_body);

        [SprocNameExtension("RATES_EXP_UTILS.upload_file")]
        public abstract void upload_file(Nullable<int> p_task_id, string p_name, byte[] p_content);

        [SprocNameExtension("RATES_EXP_UTILS.set_exp_task_status")]
        public abstract void set_exp_task_status(int p_task_id, string p_task_status);

        [SqlQueryExtension("SELECT UPDATED FROM {schema}.RATES_EXP_LOG WHERE TASK_ID = :taskID AND TASK_STATUS = :statusName")]
		public abstract Nullable<DateTime> get_status_changes_date(int taskId, string statusName);

		/// <summary>
		/// Reads the operator id stored for one gateway group and returns it as an int.
		/// </summary>
		[SqlQueryExtension("SELECT GWGR_OP_ID FROM {schema}.GATEWAY_GROUPS WHERE GWGR_ID = :gwgrId")]
		public abstract int GetOperatorIdByGatewayId(int gwgrId);
	}
}
