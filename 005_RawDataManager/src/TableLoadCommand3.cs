/*
 * Builds a codes table from the given columns through the DataImporter singleton, either on a
 * thread-pool thread or inline. Progress, cancellation and errors are reported through the base
 * command's Post methods. A nested reporter passes importer progress on and sets the importer's
 * Cancel flag once the command is cancelled.
 */
using System;
using System.Data;

public sealed class TableLoadCommand3 : Bramelor.Application.Tests.AsyncCommand
{
    public TableLoadCommand3(DataColumn[] columns, Action<string> populateFile)
    {
        m_columns = columns;
        m_populateFile = populateFile;
    }

    public override void Execute()
    {
        // With an async operation present, BeginInvoke queues the work so Execute returns at once;
        // otherwise the work runs on the calling thread.
        if (_asyncOperation != null) {
            new Action(AsyncExecute).BeginInvoke(null, null);
        }
        else {
            AsyncExecute();
        }
    }

    private void AsyncExecute()
    {
        if (_cancel) {
            PostCompleted(null, true);
            return;
        }

        string fileName = null;
        try {
            ProgressReporter reporter = new ProgressReporter();
            reporter.owner = this;
            DataImporter appData = DataImporter.GetInstance();
            reporter.lastValue = -1;
            reporter.lastTotal = -1;
            reporter.lastMessage = null;
            fileName = appData.CreateCodesTable(m_columns, new EventHandler<DataImporter.ProgressEventArgs>(reporter.OnLoadProgress));
            m_populateFile(fileName);

            // The table name has already gone to populateFile, but a cancel during the load still
            // posts completion as cancelled, drops the partly built table from the container and
            // forces a full collection to free its rows.
            if (_cancel) {
                PostCompleted(null, true);

                DataImporter applicationData = DataImporter.GetInstance();
                if (applicationData.GetContainer().Tables.Contains(fileName)) {
                    DataTable table = applicationData.GetContainer().Tables[fileName];
                    applicationData.GetContainer().Tables.Remove(fileName);
                    table.Clear();
                    table.AcceptChanges();
                    table = null;

                    GC.GetTotalMemory(true);
                }
            }
            else {
                PostCompleted(null, false);
            }
        }
        catch (Exception x) {
            // Any failure, including one thrown by populateFile, is posted as an error and not as
            // a cancellation.
            PostCompleted(x, false);
        }
    }

    private sealed class ProgressReporter
    {
        public int lastValue;
        public int lastTotal;
        public string lastMessage;
        public TableLoadCommand3 owner;

        public void OnLoadProgress(object sender, DataImporter.ProgressEventArgs e)
        {
            if (owner._cancel) {
                e.Cancel = true;
            }
            else {
                bool modified = false;
                // Repeated callbacks with the same record index, column count and sheet name are
                // dropped, so two reports of (5, 10, Sheet1) post only once; the -1 and null
                // starting values let a first report with ordinary values through.
                if (lastValue != e.GetRecordIndex() || lastTotal != e.GetColumnCount() || lastMessage != e.GetSheetName())
                {
                    modified = true;
                    lastValue = e.GetRecordIndex();
                    lastTotal = e.GetColumnCount();
                    lastMessage = e.GetSheetName();
                }

                if (modified) {
                    owner.PostProgressChanged(e.GetRecordIndex(), e.GetSheetName());
                }
            }
        }
    }

    private DataColumn[] m_columns;
    private Action<string> m_populateFile;
}
