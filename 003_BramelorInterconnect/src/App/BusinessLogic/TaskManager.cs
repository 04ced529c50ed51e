/*
 * Manages export tasks through a BLToolkit-generated TaskAccessor and the DbManager it was built
 * from: saving task settings, changing and querying status, looking up an operator by gateway, and
 * storing or fetching a file's bytes for a task. Most methods forward straight to the accessor.
 * DownLoadFile instead runs its own SQL on the shared DbManager, so both paths use the same
 * database session.
 */
using System;
using System.Data;
using BLToolkit.DataAccess;
using BLToolkit.Data;
using Bramelor.Interconnect.App.BusinessLogic.DataAccess;
using System.Data.SqlClient;
using System.Timers;
using System.Net.Mail;
using System.IO;
using System.IO.Compression;
using System.Data.OleDb;

namespace Bramelor.Interconnect.App.BusinessLogic
{
    public class TaskManager
    {
        TaskAccessor _accessor = null;
        DbManager _db = null;

        public TaskManager(DbManager db)
        {
            _accessor = DataAccessor.CreateInstance<TaskAccessor>(db);
            _db = db;
        }

        /// <summary>
        /// The task id is passed by ref so that any id the accessor writes back reaches the caller.
        /// </summary>
        public void UpdateTask(ref int? p_task_id, int p_gwgr_id, int p_direction, int p_exp_mode, int p_exp_rcn_mode, DateTime p_exp_date_from, DateTime p_exp_date_to, int p_exp_cscd,
            string p_mail_from, string p_mail_to, string p_mail_cc, string p_mail_bcc, string p_mail_subject, string p_mail_body)
        {
            _accessor.update_exp_task(ref p_task_id, p_gwgr_id, p_direction, p_exp_mode, p_exp_rcn_mode, p_exp_date_from, p_exp_date_to, p_exp_cscd, p_mail_from, p_mail_to, p_mail_cc, p_mail_bcc, p_mail_subject, p_mail_body);
        }

        public void UploadFile(string filePath, string fileName, int? taskId)
        {
            using (BinaryReader b = new BinaryReader(File.Open(filePath, FileMode.Open)))
            {
                FileInfo info = new FileInfo(filePath); 
                // The whole file is read into memory in one call, sized by FileInfo, and sent to
                // the accessor as a single byte array.
                var content = b.ReadBytes((int)info.Length);
                _accessor.upload_file(taskId, fileName, content);
            }
        }

        public void DownLoadFile(int taskId, string filePath)
        {
            string sel = "SELECT CONTENT FROM {schema}.RATES_EXP_FILES WHERE TASK_ID =:id";

            // The schema placeholder is replaced with the configured schema name before the
            // command is set, and ":id" is bound to the task id.
            _db.SetCommand(sel.Replace("{schema}", Bramelor.Data.StorageSettings.SchemaName), _db.Parameter(":id", taskId));

            FileInfo file = new FileInfo(filePath);
            // Attributes are reset to Normal first so that a read-only file can still be deleted.
            // Deletion happens before the query runs, so if no row comes back, no file is left at
            // the path.
            if (file.Exists)
            {
                file.Attributes = FileAttributes.Normal;
                File.Delete(filePath);
            }

            using (IDataReader Reader = _db.ExecuteReader())
            {
                // Only the first row is written.
                if (Reader.Read())
                    File.WriteAllBytes(filePath, (byte[])Reader["Content"]);
            }

        }

        public void ChangeStatus(int taskId, string taskStatus)
        {
            _accessor.set_exp_task_status(taskId, taskStatus);
        }

        public DateTime? GetStatusChangesDate(int taskId, string statusName)
        {
            return _accessor.get_status_changes_date(taskId, statusName);
        }

        public int GetOperatorIdByGatewayId(int gwgrId)
        {
            return _accessor.GetOperatorIdByGatewayId(gwgrId);
        }
    }
}
