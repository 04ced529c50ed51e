/*
 * Loads a table through DataImporter, either by importing or by copying a named file, and reports
 * progress and completion through the AsyncCommand base. Execute runs the work on the calling
 * thread, or through a delegate BeginInvoke when an async operation exists. While the load runs,
 * the worker polls every 200 ms for cancellation and for the sheet's table to appear. It reports
 * the sheet name to the UI through Handle, and then ends the load and reports the row count.
 */
using System;
using System.ComponentModel;
using Bramelor.Application.Tests;

#region class TableLoadCommand2

public sealed class TableLoadCommand2 : AsyncCommand
{        
    #region public

    public TableLoadCommand2(
        DataImporter rawDataManagerInstance,
        string fileName,
        DataImporter.ImportSettings settings,
        ISynchronizeInvoke handle,
        Action<string> updateAttachUicText)
    {
        this.RawDataManagerInstance = rawDataManagerInstance;
        this.FileName = fileName;
        this.Settings = settings;
        this.Handle = handle;
        this.UpdateAttachUicText = updateAttachUicText;
    }

    /// <summary>
    /// With no async operation the whole load blocks the caller. Otherwise BeginInvoke queues
    /// Execute_Operation to the thread pool and returns at once.
    /// </summary>
    public override void Execute()
    {
        if (this._asyncOperation == null)
        {
            this.Execute_Operation();
        }
        else
        {
            new Action(this.Execute_Operation).BeginInvoke(null, null);
        }
    }

    #endregion

    #region private

    private IAsyncResult AsyncResult;
    private DataImporter RawDataManagerInstance;
    private string FileName;
    private string SheetName;
    private DataImporter.ImportSettings Settings;
    private Action<string> UpdateAttachUicText;
    private ISynchronizeInvoke Handle;

    /// <summary>
    /// A cancel before the load starts reports completion as cancelled, without an error.
    /// </summary>
    private void Execute_Operation()
    {
        if (this._cancel)
        {
            base.PostCompleted(null, true);
            return;
        }

        try
        {
            // A null or empty FileName selects BeginImport, and any other value selects
            // BeginCopyFile. Both output the sheet name that is later used to look up the table.
            this.AsyncResult = string.IsNullOrEmpty(this.FileName)
                ? this.RawDataManagerInstance.BeginImport(this.Settings, this.Handle, out this.SheetName)
                : this.RawDataManagerInstance.BeginCopyFile(this.FileName, this.Settings, this.Handle, out this.SheetName);

            bool dataViewHasWorkSheetName = false;

            // WaitOne returns false on each 200 ms timeout, so this body runs about five times a
            // second until the load signals completion.
            while (!this.AsyncResult.AsyncWaitHandle.WaitOne(200, false))
            {
                if (this._cancel)
                {
                    base.PostCompleted(null, true);
                    this.Settings.SetAllowEmptyRows(true);
                    return;
                }
                else
                {
                    // The flag makes sure the sheet name goes to the UI at most once. It is
                    // marshalled through Handle.Invoke when called off the handle's thread.
                    if (!dataViewHasWorkSheetName && (this.RawDataManagerInstance.GetContainer().Tables.Contains(this.SheetName)))
                    {
                        dataViewHasWorkSheetName = true;
                        if (this.Handle.InvokeRequired)
                        {
                            this.Handle.Invoke(this.UpdateAttachUicText, new object[1] { this.SheetName });
                        }
                        else
                        {
                            this.UpdateAttachUicText(this.SheetName);
                        }
                    }
                }
                base.PostProgressChanged(100, "Loading Columns" + this.Settings.GetMaxRows());
            }

            // Ending the load rethrows its own exception, which the catch below reports.
            ((Action<string, DataImporter.ImportSettings, ISynchronizeInvoke>)((System.Runtime.Remoting.Messaging.AsyncResult)this.AsyncResult).AsyncDelegate).EndInvoke(this.AsyncResult);

            // The same check runs again after the load, in case the load finished before any poll
            // saw the table.
            if (!dataViewHasWorkSheetName && (this.RawDataManagerInstance.GetContainer().Tables.Contains(this.SheetName)))
            {
                dataViewHasWorkSheetName = true;
                if (this.Handle.InvokeRequired)
                {
                    this.Handle.Invoke(this.UpdateAttachUicText, new object[1] { this.SheetName });
                }
                else
                {
                    this.UpdateAttachUicText(this.SheetName);
                }
            }

            // If the sheet's table is absent, the lookup yields null and the resulting exception
            // is reported through the catch.
            base.PostProgressChanged(100, "Loaded Rows: " + this.RawDataManagerInstance.GetContainer().Tables[this.SheetName].Rows.Count);
            base.PostCompleted(null, false);
        }
        catch (Exception ex)
        {
            // Errors from starting or ending the load, or from the UI callback, are reported as a
            // failure and not as a cancellation.
            base.PostCompleted(ex, false);
        }
    }

    #endregion
}

#endregion
