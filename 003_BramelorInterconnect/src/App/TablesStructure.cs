namespace Bramelor.Interconnect.App
{
    /// <summary>
    /// The column names of the tables the windows read by name.
    /// </summary>
    public static class TablesStructure
    {
        /// <summary>
        /// RatesTasksDataSet.RATES_EXP_TASKS (the export tasks).
        /// </summary>
        public static class RatesExpTasksTableColumns
        {
            public const string TASK_ID = "TASK_ID";
            public const string GWGR_ID = "GWGR_ID";
            public const string DIRECTION = "DIRECTION";
            public const string TASK_STATUS = "TASK_STATUS";
            public const string EXP_MODE = "EXP_MODE";
            public const string EXP_RCN_MODE = "EXP_RCN_MODE";
            public const string EXP_DATE_FROM = "EXP_DATE_FROM";
            public const string EXP_DATE_TO = "EXP_DATE_TO";
            public const string EXP_CSCD = "EXP_CSCD";
            public const string MAIL_FROM = "MAIL_FROM";
            public const string MAIL_TO = "MAIL_TO";
            public const string MAIL_CC = "MAIL_CC";
            public const string MAIL_BCC = "MAIL_BCC";
            public const string MAIL_SUBJECT = "MAIL_SUBJECT";
            public const string MAIL_BODY = "MAIL_BODY";
            public const string UPDATED = "UPDATED";
            public const string ATTACHMENT = "ATTACHMENT";
        }
    }
}
