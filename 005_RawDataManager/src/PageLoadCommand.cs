/*
 * Loads one file through the shared DataImporter, either inline or, when an async operation is
 * set, on a delegate thread. Import progress is forwarded per record, the sheet names go to the
 * callback (posted through the async operation when there is one), and completion is reported
 * last.
 */
using System;

using Bramelor.Application.Tests;

public sealed class PageLoadCommand : AsyncCommand
{
    private string filePath;
    private Action<string[]> loadedCallback;

    public PageLoadCommand(string filePath, Action<string[]> loadedCallback)
    {
        this.filePath = filePath;
        this.loadedCallback = loadedCallback;
    }

    public override void Execute()
    {
        if (_asyncOperation == null)
            LoadFile();
        else
            new Action(LoadFile).BeginInvoke(null, null);
    }

    private void LoadFile()
    {
        // Cancellation is checked only before the import starts; a later cancel only shows in the
        // completion flag.
        if (_cancel)
        {
            PostCompleted(null, true);
            return;
        }

        try
        {
            string[] sheets;
            DataImporter.GetInstance().ImportFile(filePath, OnImportProgress, out sheets);

            // Posting runs the callback on the async operation's context rather than the worker
            // thread.
            if (_asyncOperation != null)
                _asyncOperation.Post(OnLoadedPosted, sheets);
            else
                loadedCallback(sheets);

            PostCompleted(null, _cancel);
        }
        catch (Exception ex)
        {
            // On failure the loaded callback is never called, and the error is reported with
            // cancel false.
            PostCompleted(ex, false);
        }
    }

    private void OnImportProgress(object sender, DataImporter.ProgressEventArgs e)
    {
        PostProgressChanged(e.GetRecordIndex(), e.GetSheetName());
    }

    private void OnLoadedPosted(object state)
    {
        loadedCallback(state as string[]);
    }
}
