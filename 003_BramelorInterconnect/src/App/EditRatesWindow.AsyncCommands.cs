/*
 * Runs the Edit Rates window's grid commands: deleting or restoring rows, and merging, reloading,
 * submitting or applying rates. The three async commands share one pattern. Execute runs the main
 * method on a pool thread when an async operation is set. That method starts a worker delegate
 * that does the database and data set work, while the calling thread polls the worker's wait
 * handle every _delay milliseconds to post progress and to pass cancellation through the shared
 * ProgressServiceEventArgs. While the data set is loaded or changed, the grids' data sources are
 * set to null and reattached afterwards, through Invoke when called off the window's thread.
 */
using System;
using Bramelor.UI.Grid;
using System.Data;
using BLToolkit.DataAccess;
using System.Collections.Generic;
using System.Linq;
using Bramelor.Interconnect.App.Core;
using ICSharpCode.SharpZipLib.Zip;
using Bramelor.Application;
using System.Windows.Forms;
using Bramelor.Application.Tests;
using System.Reflection;

namespace Bramelor.Interconnect.App
{
    /// <summary>
    /// Код описывает класс EditRatesWindow
    /// </summary>
    public partial class EditRatesWindow : ApplicationWindow
    {

        #region DeleteGridCommand class
        /// <summary>
        /// Команда удаления выделенных строк из грида
        /// </summary>
        private partial class DeleteGridCommand : BramelorGridCommand
        {

            #region implemented members of BramelorGridCommand class

            /// <summary>
            /// Описывает действия по нажатию
            /// </summary>
            protected override void PerformExecute()
            {
                // The grid held in _receiver is the one the command was invoked on. Its controller
                // decides which rows are affected, and it is compared below with the window's rate
                // and history controllers.
                ControllerBase ctr = ((_receiver as BramelorGrid).SourceController as ControllerBase);
                if (ctr.SelectedRows.Count > 0)
                {
                    // Rows are not deleted while the rates grid is grouped by any column. Instead,
                    // a balloon on the group-by command asks the user to reset grouping first.
                    if (_window._rates_lc == ctr && _window._rateListGroupByCommand.Columns.Length > 0)
                    {
                        _window._rateListGroupByCommand.ShowBallon("Reset grouping");
                    }
                    else
                    {
                        // The current index is kept so the cursor can be put back after the
                        // deletions. The list may shrink when newly added rows are removed
                        // outright.
                        int curr_ind = (_receiver as BramelorGrid).SourceController.CurrentRowIndex;

                        // Selected rows are unwrapped from their RowContext to the underlying
                        // DataRows. The cast throws if a selected value is not a DataRow.
                        DataRow[] rows = (from x in (_receiver as BramelorGrid).SourceController.SelectedRows.Select(x => x.RowValue) select x).Cast<DataRow>().ToArray();
                        // The selection is toggled as a whole: if any selected row is not yet
                        // deleted, every one is deleted, and only when all are already deleted are
                        // they all restored. For example, with two deleted rows and one unchanged,
                        // delete is true, so the unchanged row is deleted and the others stay
                        // deleted.
                        bool delete = (from x in rows where x.RowState != DataRowState.Deleted select x).Any();
                        foreach (var row in rows)
                        {
                            DeleteRow(row, delete);
                        }

                        // Restores the cursor to the old index if it still exists, otherwise to
                        // the last row. For example, with the cursor at 5 and only 5 rows left, it
                        // moves to 4; with no rows left it is not set.
                        if (curr_ind < (_receiver as BramelorGrid).SourceController.Count)
                            (_receiver as BramelorGrid).SourceController.CurrentRowIndex = curr_ind;
                        else if ((_receiver as BramelorGrid).SourceController.Count > 0)
                            (_receiver as BramelorGrid).SourceController.CurrentRowIndex = (_receiver as BramelorGrid).SourceController.Count - 1;

                        // Both grids are repainted, whichever one was edited, so row states
                        // changed here show in each.
                        _window._rateListGrid.Invalidate(true);
                        _window._historyListGrid.Invalidate(true);
                    }
                }
                else
                {
                    // Without a selection the current row is used. An index of -1 means there is
                    // none, and then nothing happens.
                    if (ctr.CurrentRowIndex != -1)
                    {
                        if (_window._rates_lc == ctr && _window._rateListGroupByCommand.Columns.Length > 0)
                        {
                            _window._rateListGroupByCommand.ShowBallon("Reset grouping");
                        }
                        else
                        {
                            DataRow row = ctr.CurrentRow.RowValue as DataRow;

                            // Toggles just this row: an existing row is deleted, and an already
                            // deleted one is restored.
                            DeleteRow(row, row.RowState != DataRowState.Deleted);

                            //Если удалена строка в таблице актуально на ... тогда ее нужно удалить и из истории
                            if (_window._history_lc == ctr && row.RowState == DataRowState.Detached)
                            {
                                // Detached after Delete means the row had been added and never
                                // stored, because ADO.NET removes such rows from their table
                                // instead of marking them deleted. The history grid's list still
                                // holds it, so it is looked up there by reference.
                                RowContext found = _window._historyListGrid.SourceController.Rows.FirstOrDefault(x => (x.RowValue as DataRow) == row);
                                if (found != null)
                                {
                                    // The row is removed both from the history data source and
                                    // from the controller's row list, at the index of its
                                    // RowContext, so the two stay in step.
                                    _window._historyDataSource.Remove(row as RatesDataSet.RATESRow);
                                    int found_ind = _window._historyListGrid.SourceController.Rows.IndexOf(found);
                                    _window._historyListGrid.SourceController.RemoveRow(found_ind);
                                }
                            }

                            _window._rateListGrid.Invalidate(true);
                            _window._historyListGrid.Invalidate(true);
                        }
                    }
                }
            }
            /// <summary>
            /// Moves a row to the wanted state and leaves it alone if it is already there. Delete
            /// marks a stored row as Deleted or detaches a newly added one. RejectChanges undoes
            /// the deletion and also discards any other unsaved edits of that row.
            /// </summary>
            private void DeleteRow(DataRow row, bool delete)
            {
                if (delete)
                {
                    if (row.RowState != DataRowState.Deleted)
                        row.Delete();
                }
                else
                {
                    if (row.RowState == DataRowState.Deleted)
                        row.RejectChanges();
                }
            }
            #endregion
        }
        #endregion

        #region MergeRatesCommand class
        /// <summary>
        /// Команда слияния таблицы текущих тарифов
        /// </summary>
        private class MergeRatesCommand : AsyncCommand
        {
            #region Fields
            /// <summary>
            /// Ссылка на окно "Edit Rates"
            /// </summary>
            private EditRatesWindow _window;

            /// <summary>
            /// Data sources of the rates, history, changes and message grids, saved while the grids
            /// are detached during the merge and put back afterwards. They are set only by
            /// _dataSet_BeginInitialize, so _dataSet_EndInitialize has to follow it.
            /// </summary>
            private object _ratesDataSource;
            private object _historyDataSource;
            private object _changesDataSource;
            private object _messagesDataSource;

            /// <summary>
            /// Период вывода сообщений о прогрессе
            /// </summary>
            private int _delay = CancelDialog.DefaultDelay;
            #endregion

            #region Constructor
            /// <summary>
            /// Конструктор класса
            /// </summary>
            public MergeRatesCommand(EditRatesWindow window)
            {
                _window = window;
            }
            #endregion

            #region Overriden Members
            /// <summary>
            /// Перегруженная функция, устанавливает способ выполнения команды
            /// </summary>
            public override void Execute()
            {
                // With an async operation set, MergeRates runs on a thread pool thread through the
                // delegate's BeginInvoke and reports through the post methods; otherwise it runs
                // on the caller's thread.
                if (_asyncOperation != null)
                {
                    Action action = new Action(this.MergeRates);
                    action.BeginInvoke(null, null);
                }
                else
                {
                    this.MergeRates();
                }
            }
            #endregion

            #region Private Members
            /// <summary>
            /// Основная функция. Выполняет Merging в таблице
            /// </summary>
            private void MergeRates()
            {
                // A cancel requested before the start completes the command as cancelled without
                // touching the database.
                if (_cancel)
                {
                    PostCompleted(null, true);
                }
                else
                {
                    try
                    {
                        Exception workerException = null;
                        // psea is shared between the worker and the polling loop below. The
                        // worker's load updates its task and item numbers, and the loop reads them
                        // for progress and writes Cancel into it.
                        ProgressServiceEventArgs psea = new ProgressServiceEventArgs();

                        long oldPosition = 0;
                        // Declared outside the worker so the cancel branch after the loop can roll
                        // back to the savepoint the worker sets. It stays null if the worker fails
                        // before creating it.
                        RatesChangesUtilsAccessor utilsAccessor = null;

                        IAsyncResult res = new Action(() =>
                        {
                            try
                            {
                                try
                                {
                                    // Grids are detached on the window's thread, through Invoke
                                    // when called from the worker, so they do not react to the
                                    // data set while it is merged and reloaded.
                                    if (_window.InvokeRequired)
                                        _window.Invoke(new EventHandler(_dataSet_BeginInitialize), this, EventArgs.Empty);
                                    else
                                        _dataSet_BeginInitialize(this, EventArgs.Empty);
                                    psea.TaskCurrentNumber = 1;
                                    psea.TaskCount = 1;
                                    psea.Message = "Merge rates...";

                                    // The savepoint marks where the merge's database changes
                                    // begin, so a failure or cancel can undo just those changes.
                                    utilsAccessor = DataAccessor.CreateInstance<RatesChangesUtilsAccessor>(_window.DbManager);
                                    utilsAccessor.SetSavePoint();
                                    //Добавление запроса к исходным данным для объединения
                                    try
                                    {
                                        // Booleans are passed as 1 or 0 and the merge mode as a
                                        // decimal. The arguments are the window's gateway group
                                        // and supplier flag, then the merge group and its supplier
                                        // flag, the active-on date, the mode and the auto-update
                                        // flag.
                                        utilsAccessor.AddMergeChanges(_window._gatewayGroup.Id,
                                                                         _window._supplierRates ? 1 : 0,
                                                                         _window._mergeGatewayGroup.Id,
                                                                         _window._mergeSupplierRates ? 1 : 0,
                                                                         _window._mergeActiveOn,
                                                                         (decimal)_window._mergeMode,
                                                                         _window._mergeAutoUpdate ? 1 : 0);
                                    }
                                    catch
                                    {
                                        // A failed merge query is undone to the savepoint and the
                                        // exception rethrown, to be caught at the end of the
                                        // worker and reported.
                                        utilsAccessor.RollbackToSavepoint();
                                        throw;
                                    }

                                    // Cancel is checked here, between the merge query and the
                                    // load. Once Load starts, the wait loop passes cancel on
                                    // to psea.
                                    if (_cancel)
                                    {
                                        // Returning here still runs the finally below, so the
                                        // grids are reattached. The loop then sees _cancel and
                                        // completes the command as cancelled.
                                        utilsAccessor.RollbackToSavepoint();
                                        return;
                                    }

                                    // Load receives psea, whose progress the polling loop reads
                                    // and whose Cancel flag it sets.
                                    _window._dataSet.Load(psea);

                                    psea.Message = "Upgrade rates changes relation";
                                    // Links checked rates to their changes. The join keys are
                                    // anonymous objects compared by value, with CHECKED on the
                                    // change side fixed to true, so only rates whose CHECKED is
                                    // true match a change with the same gateway group, direction
                                    // and dial code. For example, a checked rate for dial code 44
                                    // takes the CHANGE_ID of the change with the same group,
                                    // direction and 44.
                                    var query = (from rateRow in _window._dataSet.RATES
                                                 join rate_changeRow in _window._dataSet.RATES_CHANGES
                                                 on new { rateRow.GWGR_ID, rateRow.DIRECTION, rateRow.DIAL_CODE, rateRow.CHECKED } equals new { rate_changeRow.GWGR_ID, rate_changeRow.DIRECTION, rate_changeRow.DIAL_CODE, CHECKED = true }
                                                 select new { rateRow, rate_changeRow });
                                    foreach (var drs in query)
                                    {
                                        drs.rateRow.CHANGE_ID = drs.rate_changeRow.CHANGE_ID;
                                        // AcceptChanges keeps the new link from counting as an
                                        // unsaved edit of the rate, and any earlier unsaved
                                        // changes of that row are accepted with it. If a rate
                                        // matches several changes, the last pair in the loop sets
                                        // its CHANGE_ID.
                                        drs.rateRow.AcceptChanges();
                                    }
                                }
                                finally
                                {
                                    // Runs whether the merge succeeded, failed or was cancelled,
                                    // so the grids get their saved sources back in each case.
                                    if (_window.InvokeRequired)
                                        _window.Invoke(new EventHandler(_dataSet_EndInitialize), this, EventArgs.Empty);
                                    else
                                        _dataSet_EndInitialize(this, EventArgs.Empty);
                                }
                            }
                            catch (Exception ex)
                            {
                                // No EndInvoke is called on this delegate, so the exception is
                                // stored for the calling thread to rethrow after the wait.
                                workerException = ex;
                            }
                        }
                        ).BeginInvoke(null, null);

                        // Polls every _delay milliseconds until the worker ends. Each timeout
                        // passes a cancel request on to psea and posts progress.
                        while (!res.AsyncWaitHandle.WaitOne(_delay, false))
                        {
                            if (_cancel)
                                psea.Cancel = true;

                            psea.TaskItemCurrentNumber = (int)oldPosition;
                            // When the item count is unknown (below 1), the total is taken as one
                            // past the current item, so the bar shows full: item 0 with no count
                            // gives a total of 1 and 100 percent.
                            int total = psea.TaskItemsCount < 1 ? psea.TaskItemCurrentNumber + 1 : psea.TaskItemsCount;
                            int percent = (int)(100 * ((psea.TaskItemCurrentNumber + 1f) / total));
                            // A value above 100 is clamped. A negative value throws, and the outer
                            // catch reports it as the command's failure.
                            if (percent > 100)
                                percent = 100;
                            else if (percent < 0)
                                throw new InvalidOperationException();
                            // The item shows as "executing" while it is 0, and otherwise as a
                            // number with group separators from the current culture.
                            PostProgressChanged(percent, string.Format("Task {0} of {1}: {2} {3}",
                                psea.TaskCurrentNumber,
                                psea.TaskCount,
                                psea.Message,
                                psea.TaskItemCurrentNumber == 0 ? "executing" : psea.TaskItemCurrentNumber.ToString("N0"),
                                percent == 100 ? psea.TaskItemCurrentNumber : total));
                        }

                        // Wrapping keeps the worker's exception as InnerException, and the outer
                        // catch passes it to PostCompleted.
                        if (workerException != null)
                            throw new TargetInvocationException(workerException);

                        //Если в процессе выполнения команды пришел сигнал к отмене,
                        //освобождаем несохренные ресурсы, объекты и возвращаемся в исходное состояние
                        if (_cancel)
                        {
                            // The worker may have ended before creating the accessor, hence the
                            // null check. Otherwise the merge's database changes are undone to the
                            // savepoint.
                            if (utilsAccessor != null)
                                utilsAccessor.RollbackToSavepoint();
                            PostCompleted(null, true);
                        }
                        else
                        {
                            PostCompleted(null, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        PostCompleted(ex, false);
                    }
                    finally
                    {

                    }
                }
            }

            /// <summary>
            /// Saves and detaches all four grids' data sources. It has to run on the window's
            /// thread and before _dataSet_EndInitialize, which puts the saved ones back.
            /// </summary>
            private void _dataSet_BeginInitialize(object sender, EventArgs e)
            {
                _ratesDataSource = _window._rateListGrid.SourceController.DataSource;
                _historyDataSource = _window._historyListGrid.SourceController.DataSource;
                _changesDataSource = _window._changesListGrid.SourceController.DataSource;
                _messagesDataSource = _window._messageListGrid.SourceController.DataSource;
                _window._rateListGrid.SourceController.DataSource = null;
                _window._historyListGrid.SourceController.DataSource = null;
                _window._changesListGrid.SourceController.DataSource = null;
                _window._messageListGrid.SourceController.DataSource = null;
            }

            /// <summary>
            /// Reattaches the four sources saved by _dataSet_BeginInitialize, each to the grid it
            /// came from.
            /// </summary>
            private void _dataSet_EndInitialize(object sender, EventArgs e)
            {
                _window._rateListGrid.SourceController.DataSource = _ratesDataSource;
                _window._historyListGrid.SourceController.DataSource = _historyDataSource;
                _window._changesListGrid.SourceController.DataSource = _changesDataSource;
                _window._messageListGrid.SourceController.DataSource = _messagesDataSource;
            }


            #endregion
        }
        #endregion

        #region ReloadDataCommand class
        /// <summary>
        /// Команда перезагрузки данных
        /// </summary>
        private class ReloadDataCommand : AsyncCommand
        {
            #region Fields
            /// <summary>
            /// Ссылка на окно "Edit Rates"
            /// </summary>
            private EditRatesWindow _window;

            /// <summary>
            /// Only the changes grid's source is saved here. Rates and history are restored from
            /// the window's own _ratesDataSource and _historyDataSource, and the message grid is
            /// left attached.
            /// </summary>
            private object _changesDataSource;

            /// <summary>
            /// Период вывода сообщений о прогрессе
            /// </summary>
            private int _delay = CancelDialog.DefaultDelay;
            #endregion

            #region Constructor
            /// <summary>
            /// Конструктор класса
            /// </summary>
            public ReloadDataCommand(EditRatesWindow window)
            {
                _window = window;
            }
            #endregion

            #region Overriden Members
            /// <summary>
            /// Перегруженная функция, устанавливает способ выполнения команды
            /// </summary>
            public override void Execute()
            {
                // Same dispatch as the merge command: a pool thread when an async operation is
                // set, the caller's thread otherwise.
                if (_asyncOperation != null)
                {
                    Action action = new Action(this.ReloadData);
                    action.BeginInvoke(null, null);
                }
                else
                {
                    this.ReloadData();
                }
            }
            #endregion

            #region Private Members
            /// <summary>
            /// Основная функция. Выполняет перезагрузку данных
            /// </summary>
            private void ReloadData()
            {
                if (_cancel)
                {
                    PostCompleted(null, true);
                }
                else
                {
                    try
                    {
                        Exception workerException = null;
                        ProgressServiceEventArgs psea = new ProgressServiceEventArgs();

                        // The handlers are attached to the data set's initialize events for this
                        // run only and removed in the finally. Removing a newly created delegate
                        // works because delegates compare equal by target and method.
                        _window._dataSet.BeginInitialize += new EventHandler(_dataSet_BeginInitialize);
                        _window._dataSet.EndInitialize += new EventHandler(_dataSet_EndInitialize);

                        IAsyncResult res = new Action(() =>
                        {
                            try
                            {
                                // Load reports its progress through psea, which the polling loop
                                // reads.
                                _window._dataSet.Load(psea);

                                // The relink of rates to changes runs only when ImportRates
                                // reports UICreated; otherwise the loaded data is left as it is.
                                if (_window.ImportRates.UICreated)
                                {
                                    try
                                    {
                                        // The same detach, relink and reattach as in the merge,
                                        // here with the handlers called directly.
                                        if (_window.InvokeRequired)
                                            _window.Invoke(new EventHandler(_dataSet_BeginInitialize), this, EventArgs.Empty);
                                        else
                                            _dataSet_BeginInitialize(this, EventArgs.Empty);

                                        psea.Message = "Upgrade rates changes relation";
                                        var query = (from rateRow in _window._dataSet.RATES
                                                     join rate_changeRow in _window._dataSet.RATES_CHANGES
                                                     on new { rateRow.GWGR_ID, rateRow.DIRECTION, rateRow.DIAL_CODE, rateRow.CHECKED } equals new { rate_changeRow.GWGR_ID, rate_changeRow.DIRECTION, rate_changeRow.DIAL_CODE, CHECKED = true }
                                                     select new { rateRow, rate_changeRow });
                                        foreach (var drs in query)
                                        {
                                            drs.rateRow.CHANGE_ID = drs.rate_changeRow.CHANGE_ID;
                                            drs.rateRow.AcceptChanges();
                                        }
                                    }
                                    finally
                                    {
                                        if (_window.InvokeRequired)
                                            _window.Invoke(new EventHandler(_dataSet_EndInitialize), this, EventArgs.Empty);
                                        else
                                            _dataSet_EndInitialize(this, EventArgs.Empty);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                workerException = ex;
                            }
                        }
                        ).BeginInvoke(null, null);

                        // Once psea.Cancel is set, whether by the user's cancel or by the loader,
                        // it stays set on each later tick.
                        while (!res.AsyncWaitHandle.WaitOne(_delay, false))
                        {
                            // Если psea.Cancel = true, отменяем выполнение команды
                            if (_cancel || psea.Cancel)
                            {
                                psea.Cancel = true;
                            }

                            // For example, item 49 of 200 gives 100 * 50 / 200 = 25 percent. With
                            // no count, item 0 gives a total of 1 and 100 percent.
                            int total = psea.TaskItemsCount < 1 ? psea.TaskItemCurrentNumber + 1 : psea.TaskItemsCount;
                            int percent = (int)(100 * ((psea.TaskItemCurrentNumber + 1f) / total));
                            if (percent > 100)
                                percent = 100;
                            else if (percent < 0)
                                throw new InvalidOperationException();
                            PostProgressChanged(percent, string.Format("Task {0} of {1}: {2} {3}",
                                psea.TaskCurrentNumber,
                                psea.TaskCount,
                                psea.Message,
                                psea.TaskItemCurrentNumber == 0 ? "executing" : psea.TaskItemCurrentNumber.ToString("N0"),
                                percent == 100 ? psea.TaskItemCurrentNumber : total));
                        }

                        if (workerException != null)
                            throw new TargetInvocationException(workerException);

                        //Если в процессе выполнения команды пришел сигнал к отмене,
                        //освобождаем несохренные ресурсы, объекты и возвращаемся в исходное состояние
                        if (_cancel)
                        {
                            // This command sets no savepoint, so a cancelled reload only completes
                            // as cancelled.
                            PostCompleted(null, true);
                        }
                        else
                        {
                            PostCompleted(null, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        PostCompleted(ex, false);
                    }
                    finally
                    {
                        // Runs on success, failure and cancel, so the handlers are not left
                        // attached after this run.
                        _window._dataSet.BeginInitialize -= new EventHandler(_dataSet_BeginInitialize);
                        _window._dataSet.EndInitialize -= new EventHandler(_dataSet_EndInitialize);
                    }
                }
            }

            /// <summary>
            /// Puts rates and history back from the window's fields, and the changes grid back from
            /// the source saved in _dataSet_BeginInitialize.
            /// </summary>
            private void _dataSet_EndInitialize(object sender, EventArgs e)
            {
                _window._rateListGrid.SourceController.DataSource = _window._ratesDataSource;
                _window._historyListGrid.SourceController.DataSource = _window._historyDataSource;
                _window._changesListGrid.SourceController.DataSource = _changesDataSource;
            }

            /// <summary>
            /// Detaches the rates, history and changes grids. The changes source is saved first
            /// because _dataSet_EndInitialize puts it back, while rates and history come back from
            /// the window's fields.
            /// </summary>
            private void _dataSet_BeginInitialize(object sender, EventArgs e)
            {
                _window._rateListGrid.SourceController.DataSource = null;
                _window._historyListGrid.SourceController.DataSource = null;
                _changesDataSource = _window._changesListGrid.SourceController.DataSource;
                _window._changesListGrid.SourceController.DataSource = null;
            }


            #endregion
        }
        #endregion

        #region ApplyRowsCommand class
        /// <summary>
        /// Команда отправки всех выбранных строк в таблице RATES и RATES_CHANGES на сервер
        /// </summary>
        private partial class ApplyRowsCommand : AsyncCommand
        {
            #region Fields
            /// <summary>
            /// Ссылка на окно "Edit Rates"
            /// </summary>
            private EditRatesWindow _window;

            /// <summary>
            /// _submit picks SubmitRows when true and ApplyRows when false. _ratesChangesDataSource
            /// holds the changes grid's source while that grid is detached.
            /// </summary>
            private bool _submit;
            private object _ratesChangesDataSource;

            /// <summary>
            /// The progress the window shows: the row being applied of the rows to apply, the rows
            /// applied, those the database left pending and those with errors.
            /// </summary>
            public long currentrow, rowcount, addedcount, omitcount, errorcount;

            /// <summary>
            /// Период вывода сообщений о прогрессе
            /// </summary>
            private int _delay = CancelDialog.DefaultDelay;
            #endregion

            #region Constructor
            /// <summary>
            /// Конструктор класса
            /// </summary>
            public ApplyRowsCommand(EditRatesWindow window, bool submit)
            {
                _window = window;
                _submit = submit;
            }
            #endregion

            #region Overriden Members
            /// <summary>
            /// Перегруженная функция, устанавливает способ выполнения команды
            /// </summary>
            public override void Execute()
            {
                // The same submit flag chooses the method on both the async and the direct path.
                if (_asyncOperation != null)
                {
                    if (_submit)
                        new Action(this.SubmitRows).BeginInvoke(null, null);
                    else
                        new Action(this.ApplyRows).BeginInvoke(null, null);
                }
                else
                {
                    if (_submit)
                        this.SubmitRows();
                    else
                        this.ApplyRows();
                }
            }
            #endregion

            #region Private Members
            /// <summary>
            /// Основная функция. Выполняет отправку выбранных строк в таблице на сервер
            /// </summary>
            private void SubmitRows()
            {
                if (_cancel)
                {
                    PostCompleted(null, true);
                }
                else
                {
                    // The accessor and savepoint are set on the calling thread before the worker
                    // starts, so the catch and cancel branches below can roll back to them.
                    RatesChangesUtilsAccessor utilsAccessor = DataAccessor.CreateInstance<RatesChangesUtilsAccessor>(_window.DbManager);
                    utilsAccessor.SetSavePoint();
                    try
                    {
                        Exception workerException = null;
                        ProgressServiceEventArgs psea = new ProgressServiceEventArgs();

                        _window._dataSet.BeginInitialize += new EventHandler(_dataSet_BeginInitialize);
                        _window._dataSet.EndInitialize += new EventHandler(_dataSet_EndInitialize);

                        IAsyncResult res = new Action(() =>
                        {
                            try
                            {
                                //Генерация rate_change для каждого измененного rate
                                utilsAccessor.GenerateRateChangesForModifiedRates();

                                // Order matters: rate changes are first generated for modified
                                // rates, then loaded into the data set, then the modified rates
                                // are submitted under the current user's name. Task counts are
                                // fixed at one, and only the item numbers change while loading.
                                psea.TaskCurrentNumber = 1;
                                psea.TaskCount = 1;

                                // LoadTable is passed as the ResultFunc, so the data set is filled
                                // through the same accessor that generated the changes.
                                _window._dataSet.Load(psea, new ResultFunc(utilsAccessor.LoadTable));

                                utilsAccessor.SubmitModifiedRates(Core.DbManager.HeaderContext.UserName);

                            }
                            catch (Exception ex)
                            {
                                workerException = ex;
                            }
                        }
                        ).BeginInvoke(null, null);

                        // Polls until the worker ends, passing cancel on to psea and updating
                        // progress on each timeout.
                        while (!res.AsyncWaitHandle.WaitOne(_delay, false))
                        {
                            // Если psea.Cancel = true, отменяем выполнение команды
                            if (_cancel || psea.Cancel)
                            {
                                psea.Cancel = true;
                            }

                            // Besides the percentage, the public counters are updated for the
                            // window: currentrow is one past the item number, rowcount is the
                            // total and addedcount is the item number. For example, item 9 of 40
                            // gives currentrow 10, rowcount 40, addedcount 9 and 25 percent.
                            int total = psea.TaskItemsCount < 1 ? psea.TaskItemCurrentNumber + 1 : psea.TaskItemsCount;
                            currentrow = psea.TaskItemCurrentNumber + 1;
                            rowcount = total;
                            addedcount = psea.TaskItemCurrentNumber;
                            int percent = (int)(100 * ((psea.TaskItemCurrentNumber + 1f) / total));
                            if (percent > 100)
                                percent = 100;
                            else if (percent < 0)
                                throw new InvalidOperationException();
                            PostProgressChanged(percent, string.Format("Task {0} of {1}: {2} {3}",
                                psea.TaskCurrentNumber,
                                psea.TaskCount,
                                psea.Message,
                                psea.TaskItemCurrentNumber == 0 ? "executing" : psea.TaskItemCurrentNumber.ToString("N0"),
                                percent == 100 ? psea.TaskItemCurrentNumber : total));
                        }

                        if (workerException != null)
                            throw new TargetInvocationException(workerException);

                        //Если в процессе выполнения команды пришел сигнал к отмене,
                        //освобождаем несохренные ресурсы, объекты и возвращаемся в исходное состояние
                        if (_cancel)
                        {
                            // The loop has already waited for the worker, so this rollback undoes
                            // all that the worker did in the database since the savepoint.
                            utilsAccessor.RollbackToSavepoint();
                            PostCompleted(null, true);
                        }
                        else
                        {
                            // Submitted rates are stored: the transaction is committed and a new
                            // one begun, which is sent the fill-default setting again.
                            _window.DbManager.CommitTransaction();
                            _window.DbManager.BeginTransaction();
                            // The setting comes from the auto-filling command: 1 when it is
                            // checked, 0 otherwise.
                            utilsAccessor.SetFillDefaultValues(_window._autoFillingGirdCommand.Checked ? 1m : 0m);
                            PostCompleted(null, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure, whether in the worker or in the commit, is undone to the
                        // savepoint before it is reported.
                        utilsAccessor.RollbackToSavepoint();
                        PostCompleted(ex, false);
                    }
                    finally
                    {
                        _window._dataSet.BeginInitialize -= new EventHandler(_dataSet_BeginInitialize);
                        _window._dataSet.EndInitialize -= new EventHandler(_dataSet_EndInitialize);
                    }
                }
            }
            /// <summary>
            /// Основная функция. Выполняет отправку выбранных строк в таблице на сервер
            /// </summary>
            private void ApplyRows()
            {
                // ApplyRows applies the data set's changes with progress; ApplyChanges reloads what
                // the database made of them, errors and warnings included.
                if (_cancel)
                {
                    PostCompleted(null, true);
                }
                else
                {
                    try
                    {
                        Exception workerException = null;
                        ProgressServiceEventArgs psea = new ProgressServiceEventArgs();

                        _window._dataSet.BeginInitialize += new EventHandler(_dataSet_BeginInitialize);
                        _window._dataSet.EndInitialize += new EventHandler(_dataSet_EndInitialize);

                        IAsyncResult res = new Action(() =>
                        {
                            try
                            {
                                psea.TaskCurrentNumber = 1;
                                psea.TaskCount = 1;

                                // ApplyChanges gets psea for progress and cancel. After it
                                // finishes, the counts are taken from what the data set then
                                // holds.
                                _window._dataSet.ApplyChanges(psea);
                                // errorcount counts messages with a RESULT_CODE from 1000 up to
                                // 1999, so 1500 counts and 2000 does not. omitcount counts RATES
                                // rows whose state is still not Unchanged after applying.
                                errorcount = _window._dataSet.RATES_CHANGES_MESSAGES.Count(m => m.RESULT_CODE >= 1000 && m.RESULT_CODE < 2000);
                                omitcount = _window._dataSet.RATES.Count(r => r.RowState != DataRowState.Unchanged);
                            }
                            catch (Exception ex)
                            {
                                workerException = ex;
                            }
                        }
                        ).BeginInvoke(null, null);

                        while (!res.AsyncWaitHandle.WaitOne(_delay, false))
                        {
                            // Если psea.Cancel = true, отменяем выполнение команды
                            if (_cancel || psea.Cancel)
                            {
                                psea.Cancel = true;
                            }

                            // Same counters and percentage as in SubmitRows. For example, item 0
                            // of 4 gives currentrow 1, rowcount 4, addedcount 0 and 25 percent.
                            int total = psea.TaskItemsCount < 1 ? psea.TaskItemCurrentNumber + 1 : psea.TaskItemsCount;
                            currentrow = psea.TaskItemCurrentNumber + 1;
                            rowcount = total;
                            addedcount = psea.TaskItemCurrentNumber;
                            int percent = (int)(100 * ((psea.TaskItemCurrentNumber + 1f) / total));
                            if (percent > 100)
                                percent = 100;
                            else if (percent < 0)
                                throw new InvalidOperationException();
                            PostProgressChanged(percent, string.Format("Task {0} of {1}: {2} {3}",
                                psea.TaskCurrentNumber,
                                psea.TaskCount,
                                psea.Message,
                                psea.TaskItemCurrentNumber == 0 ? "executing" : psea.TaskItemCurrentNumber.ToString("N0"),
                                percent == 100 ? psea.TaskItemCurrentNumber : total));
                        }

                        if (workerException != null)
                            throw new TargetInvocationException(workerException);

                        //Если в процессе выполнения команды пришел сигнал к отмене,
                        //освобождаем несохренные ресурсы, объекты и возвращаемся в исходное состояние
                        if (_cancel)
                        {
                            // This method sets no savepoint, so a cancel only completes the
                            // command as cancelled.
                            PostCompleted(null, true);
                        }
                        else
                        {
                            PostCompleted(null, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        PostCompleted(ex, false);
                    }
                    finally
                    {
                        _window._dataSet.BeginInitialize -= new EventHandler(_dataSet_BeginInitialize);
                        _window._dataSet.EndInitialize -= new EventHandler(_dataSet_EndInitialize);
                    }
                }
            }

            /// <summary>
            /// Reattaches the rates, history and message grids from the window's fields, and the
            /// changes grid from the source saved in _dataSet_BeginInitialize.
            /// </summary>
            private void _dataSet_EndInitialize(object sender, EventArgs e)
            {
                _window._rateListGrid.SourceController.DataSource = _window._ratesDataSource;
                _window._historyListGrid.SourceController.DataSource = _window._historyDataSource;
                _window._messageListGrid.SourceController.DataSource = _window._messagesDataSource;
                _window._changesListGrid.SourceController.DataSource = _ratesChangesDataSource;
            }

            /// <summary>
            /// Detaches all four grids so the data set can be changed without the grids reacting,
            /// saving only the changes grid's source.
            /// </summary>
            private void _dataSet_BeginInitialize(object sender, EventArgs e)
            {
                _window._rateListGrid.SourceController.DataSource = null;
                _window._historyListGrid.SourceController.DataSource = null;
                _window._messageListGrid.SourceController.DataSource = null;
                _ratesChangesDataSource = _window._changesListGrid.SourceController.DataSource;
                _window._changesListGrid.SourceController.DataSource = null;
            }

            #endregion
        }
        #endregion
    }
}
