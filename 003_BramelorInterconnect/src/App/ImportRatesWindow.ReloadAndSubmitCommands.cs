/*
 * Runs the rate-import window's two long database jobs on background delegates while the calling
 * thread reports progress. Each job starts its work with BeginInvoke. It then polls the wait
 * handle every _delay milliseconds, turns a shared counter into a percentage and status text for
 * PostProgressChanged, and ends by calling PostCompleted with an exception or a cancelled flag.
 * ReloadDataCommand wraps an Execute(psea) overload, and its data-set initialization handlers
 * unbind and rebind the window's two grids around a reload. ApplyRowsCommand.SubmitChanges uploads
 * pending rate-change rows under a savepoint, adds implicit closing changes, applies each change
 * and checks server messages for errors and warnings. It then commits, reloads the tables for
 * further editing, or rolls back.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLToolkit.DataAccess;
using Bramelor.Application;
using Bramelor.Application.Tests;
using Bramelor.Data;
using Bramelor.UI;
using System.Collections.Generic;
using Bramelor.Interconnect.Properties;

namespace Bramelor.Interconnect.App
{
  public partial class ImportRatesWindow : Application.ApplicationWindow
  {
    private partial class ReloadDataCommand : AsyncCommand
    {
      /// <summary>
      /// Owning window; its two grids are unbound and rebound by the data-set initialization
      /// handlers below.
      /// </summary>
      private ImportRatesWindow _window;
      /// <summary>
      /// Hold the grids' data sources between BeginInitialize and EndInitialize, so the same
      /// objects are rebound afterwards.
      /// </summary>
      private object _changesDataSource;
      private object _messagesDataSource;

      /// <summary>
      /// Polling interval in milliseconds for WaitOne in the progress loop; smaller values refresh
      /// progress more often.
      /// </summary>
      private int _delay = CancelDialog.DefaultDelay;

      public ReloadDataCommand(ImportRatesWindow window)
        : base()
      {
        this._window = window;
      }

      /// <summary>
      /// When an async operation is present, ReloadData runs through a delegate's BeginInvoke and
      /// Execute returns at once; otherwise the reload blocks the caller. Either way, completion is
      /// reported only through PostCompleted.
      /// </summary>
      public override void Execute()
      {
        if (_asyncOperation != null)
        {
          Action worker = new Action(ReloadData);
          worker.BeginInvoke(null, null);
        }
        else
        {
          ReloadData();
        }
      }

      /// <summary>
      /// Runs Execute(psea) on a second delegate and keeps this thread free to post progress, read
      /// from the shared psea object, until that delegate finishes. Any failure, including one
      /// raised on the worker, ends in PostCompleted(ex, false).
      /// </summary>
      private void ReloadData()
      {
        try
        {
          if (_cancel == false)
          {
            Exception workerException = null;

            ProgressServiceEventArgs psea = new ProgressServiceEventArgs();
            long position = 0;

            // The worker never lets an exception escape BeginInvoke; it stores either the returned
            // exception or a thrown one in workerException for this thread to rethrow.
            Action worker = () =>
              {
                try
                {
                  workerException = Execute(psea);
                }
                catch (Exception ex)
                {
                  workerException = ex;
                }
              };

            IAsyncResult ar = worker.BeginInvoke(null, null);
            while (ar.AsyncWaitHandle.WaitOne(this._delay, false) == false)
            {
              psea.TaskItemCurrentNumber = (int)position;
              // When the worker has not yet set TaskItemsCount (below 1), the divisor becomes
              // current+1, so the percentage reads 100 until a real count arrives.
              int taskItemsCount = (psea.TaskItemsCount < 1) ? (psea.TaskItemCurrentNumber + 1) : psea.TaskItemsCount;
              // Example: item 4 of 10 gives (4+1)/10 = 50 percent; the +1 lets the last item (9 of
              // 10) reach 100.
              int percentComplete = (int)(100.0F * (float)((float)(psea.TaskItemCurrentNumber + 1.0F) / (float)taskItemsCount));
              if (percentComplete > 100) percentComplete = 100;
              else if (percentComplete < 0) throw new InvalidOperationException();

              // The status shows "executing" while the item number is 0; otherwise it shows the
              // item number with thousands separators.
              PostProgressChanged(
                percentComplete,
                String.Format(
                  "Task {0} of {1}: {2} {3}", 
                  psea.TaskCurrentNumber, 
                  psea.TaskCount, 
                  psea.Message, 
                  psea.TaskItemCurrentNumber == 0 ? "executing" : psea.TaskItemCurrentNumber.ToString("N0"), 
                  (int)percentComplete == 100 ? psea.TaskItemCurrentNumber : taskItemsCount));
            }

            // Wrapping in TargetInvocationException sends the worker's failure to the catch below,
            // keeping the original as the inner exception.
            if (workerException != null)
              throw new TargetInvocationException(workerException);

            // Cancellation requested during the run is reported as a cancelled completion, not an
            // error.
            if (_cancel == true)
            {
              PostCompleted(null, true);
            }
            else
            {
              PostCompleted(null, false);
            }
          }
          else
          {
            PostCompleted(null, true);
          }
        }
        catch (Exception ex)
        {
          PostCompleted(ex, false);
        }
      }

      /// <summary>
      /// Detaches both grids from their data sources while the data set is reinitialized,
      /// remembering them in the fields above so EndInitialize can restore them.
      /// </summary>
      private void _dataSet_BeginInitialize(object sender, EventArgs e)
      {
        _changesDataSource = _window.bramelorGrid1.SourceController.DataSource;
        _messagesDataSource = _window.messageListGrid.SourceController.DataSource;

        _window.bramelorGrid1.SourceController.DataSource = null;
        _window.messageListGrid.SourceController.DataSource = null;
      }

      /// <summary>
      /// Rebinds the sources saved by BeginInitialize; it relies on that handler having run first,
      /// or both grids are set to null.
      /// </summary>
      private void _dataSet_EndInitialize(object sender, EventArgs e)
      {
        _window.bramelorGrid1.SourceController.DataSource = _changesDataSource;
        _window.messageListGrid.SourceController.DataSource = _messagesDataSource;
      }
    }

    private partial class ApplyRowsCommand : AsyncCommand
    {
      /// <summary>
      /// Submits pending rate changes inside the DbManager's transaction. A savepoint taken first
      /// lets any failure, cancel or error report undo the work back to it. Upload, implicit
      /// closing changes and apply each run on a delegate, while this thread polls for progress and
      /// turns _cancel into rni.Cancel.
      /// </summary>
      private void SubmitChanges()
      {
        if (!_cancel)
        {
          RatesChangesUtilsAccessor utilsAccessor = null;
          bool hasAdded = false;
          bool hasDeleted = false;

          utilsAccessor = DataAccessor.CreateInstance<RatesChangesUtilsAccessor>(_importRatesWindow.DbManager);
          utilsAccessor.SetSavePoint();

          try
          {
            Exception workerException = null;

            // submit edits to server
            RatesChangesDataSet.RATES_CHANGESRow[] subset = _importRatesWindow._ratesChangesTable.Rows.Cast<RatesChangesDataSet.RATES_CHANGESRow>().Where(x => x.RowState == DataRowState.Added || x.RowState == DataRowState.Modified || x.RowState == DataRowState.Deleted).OrderBy(x => x.RowState).ToArray();
            // rni is shared with the workers: they advance Position and stop at the next row once
            // Cancel is set from this thread.
            ReaderNotifyInfo rni = new ReaderNotifyInfo { Position = 0 };
            IAsyncResult ar = null;

            // subset is ordered by the numeric DataRowState values, so Added rows are sent first,
            // then Deleted, then Modified.
            if (subset.Length > 0)
            {
              IDictionary<string, string> updateColumnsMapping = utilsAccessor.GetUpdateChangeColumnsMapping();
              IDictionary<string, string> insertColumnsMapping = utilsAccessor.GetInsertChangeColumnsMapping();

              Action worker = new Action(() =>
              {
                try
                {
                  foreach (RatesChangesDataSet.RATES_CHANGESRow row in subset)
                  {
                    switch (row.RowState)
                    {
                      case DataRowState.Added:
                        hasAdded = true;
                        // Bit 0 of PROPERTIES is cleared before sending, e.g. 5 becomes 4; a null
                        // PROPERTIES is left untouched.
                        const int autoClosedFlag = 0;
                        if (!row.IsDBNull("PROPERTIES"))
                          row.PROPERTIES = (decimal)((int)row.PROPERTIES & ~(1 << autoClosedFlag));
                        // Parameters of InsertChange are filled from the row's columns through
                        // insertColumnsMapping.
                        object[] objArray = DataWorker.InvokeMethodWithMappingParametersFromRow(row, utilsAccessor, "InsertChange", insertColumnsMapping);
                        break;
                      case DataRowState.Deleted:
                        hasDeleted = true;
                        // A deleted row's current values cannot be read, so its CHANGE_ID comes
                        // from the Original version.
                        utilsAccessor.DeleteChange((decimal)row["CHANGE_ID", DataRowVersion.Original]);
                        break;
                      case DataRowState.Modified:
                        int _autoClosedFlag = 0;
                        if (!row.IsDBNull("PROPERTIES"))
                          row.PROPERTIES = (decimal)((int)row.PROPERTIES & ~(1 << _autoClosedFlag));
                        DataWorker.InvokeMethodWithMappingParametersFromRow(row, utilsAccessor, "UpdateChange", updateColumnsMapping);
                        break;
                    }
                    // Position counts processed rows for the progress text; the cancel check stops
                    // after the current row, leaving the rest unsent.
                    if (rni != null)
                    {
                      rni.Position += 1L;
                      if (rni.Cancel)
                        break;
                    }
                  }
                }
                catch (Exception ex)
                {
                  // Rolls back to the savepoint on this worker, then hands the exception to the
                  // polling thread through workerException.
                  utilsAccessor.RollbackToSavepoint();
                  workerException = ex;
                }
              });
              ar = worker.BeginInvoke(null, null);
              while (ar.AsyncWaitHandle.WaitOne(_delay, false) == false)
              {
                // Cancel is only requested here; the worker checks it after finishing a row, so
                // the wait loop continues until the worker exits.
                if (_cancel)
                {
                  rni.Cancel = true;
                }
                // Example: after 2 of 10 rows, (2+1)/10 gives 30 percent; the value is capped at
                // 100.
                int percentComplete = (int)(100.0F * (float)((float)(rni.Position + 1.0F) / (float)subset.Length));
                if (percentComplete > 100) percentComplete = 100;
                else if (percentComplete < 0) throw new InvalidOperationException();
                PostProgressChanged(percentComplete, String.Format("Upload change {0} of {1}", rni.Position, percentComplete == 100 ? rni.Position : subset.Length));
              }

              if (workerException != null)
                throw new TargetInvocationException(workerException);
            }

            // A cancel during upload undoes every uploaded row by returning to the savepoint taken
            // at the start.
            if (_cancel)
              utilsAccessor.RollbackToSavepoint();
            else
            { //!_cancel

              #region Close other codes

              // Only additions in FullAZ or Countries mode first remove the codes marked as auto
              // closed for this gateway group; the last argument is 1 for supplier rates,
              // otherwise 0.
              if (hasAdded && (_importRatesWindow._importMode == ImportMode.FullAZ || _importRatesWindow._importMode == ImportMode.Countries))
              {
                PostProgressChanged(0, "Delete auto closed codes..");

                utilsAccessor.DeleteImplicitCodes(_importRatesWindow._gatewayGroup.Id, _importRatesWindow._supplierRates ? 1 : 0);
              }

              // Any addition or deletion makes the server add implicit closing changes for the
              // import mode, then takes a new savepoint. Later rollbacks return to that point and
              // keep the uploaded and implicit changes.
              if (hasAdded || hasDeleted)
              {
                PostProgressChanged(0, "Closing other codes..");

                utilsAccessor.AddImplicithanges((int)_importRatesWindow._importMode, _importRatesWindow._gatewayGroup.Id, _importRatesWindow._supplierRates ? 1 : 0);
                utilsAccessor.SetSavePoint();
              }

              #endregion //'Close other codes'

              #region Apply rows

              // Position is reset so the apply phase counts from zero against the full table.
              rni.Position = 0;
              ar = new Action(() =>
              {
                try
                {
                  foreach (DataRow dataRow in _importRatesWindow._ratesChangesTable.Rows)
                  {
                    // Deleted rows were already removed on the server in the upload phase, and
                    // detached rows hold no change to apply.
                    if (dataRow.RowState == DataRowState.Deleted || dataRow.RowState == DataRowState.Detached)
                      continue;
                    utilsAccessor.ApplyChange((decimal)dataRow["CHANGE_ID"]);
                    if (rni != null)
                    {
                      rni.Position += 1L;
                      if (rni.Cancel)
                        break;
                    }
                  }
                }
                catch (Exception ex)
                {
                  utilsAccessor.RollbackToSavepoint();
                  workerException = ex;
                }
              }).BeginInvoke(null, null);
              while (!ar.AsyncWaitHandle.WaitOne(_delay, false))
              {
                if (_cancel)
                {
                  rni.Cancel = true;
                }
                // The divisor is the table's full row count, deleted rows included, so the
                // percentage can stay below 100 when rows were deleted.
                int percentComplete = (int)(100.0F * (float)((float)(rni.Position + 1.0F) / (float)_importRatesWindow._ratesChangesTable.Rows.Count));
                if (percentComplete > 100) percentComplete = 100;
                else if (percentComplete < 0) throw new InvalidOperationException();
                PostProgressChanged(percentComplete, String.Format("Apply change {0} of {1}", rni.Position, percentComplete == 100 ? rni.Position : _importRatesWindow._ratesChangesTable.Rows.Count));
              }
              if (workerException != null)
                throw new TargetInvocationException(workerException);
              // A cancel during apply rolls back to the latest savepoint and completes at once,
              // skipping the message checks.
              if (_cancel)
              {
                utilsAccessor.RollbackToSavepoint();
                PostCompleted(null, true);
                return;
              }

              #endregion //rows Applied

              #region Check Messages

              // Message queries use the same DbManager, so they see the uncommitted changes just
              // applied.
              RatesChangesMessagesUtilsAccessor messagesAccessor =
                DataAccessor.CreateInstance<RatesChangesMessagesUtilsAccessor>(_importRatesWindow.DbManager);

              // Empties both local tables and refills them from the server for this gateway group;
              // AcceptChanges at the end leaves every loaded row Unchanged. Used only on the error
              // path.
              Action refreshRatesChangesTable = new Action(() =>
                {
                  rni.Position = 0;
                  _importRatesWindow._ratesChangesTable.Rows.Clear();
                  _importRatesWindow._ratesChangesTable.AcceptChanges();

                  using (IDataReader dr = utilsAccessor.LoadRatesChangesForGatewayGroup(_importRatesWindow._gatewayGroup.Id))
                  {
                    DataWorker.FillTable(false, _importRatesWindow._ratesChangesTable, dr, null, rni);
                  }

                  rni.Position = 0;
                  using (IDataReader dr = messagesAccessor.LoadRatesChangesMessagesForGatewayGroup(_importRatesWindow._gatewayGroup.Id))
                  {
                    _importRatesWindow._ratesChangesMessagesTable.Rows.Clear();
                    _importRatesWindow._ratesChangesMessagesTable.AcceptChanges();
                    DataWorker.FillTable(false, _importRatesWindow._ratesChangesMessagesTable, dr, null, rni);
                  }
                  _importRatesWindow._ratesChangesTable.AcceptChanges();
                  _importRatesWindow._ratesChangesMessagesTable.AcceptChanges();
                });

              PostProgressChanged(0, "Checking for errors..");
              // Server-side error messages for the gateway group block the submit entirely.
              int errorsCount = messagesAccessor.RatesChangesMessagesErrorsCountForGatewayGroup(_importRatesWindow._gatewayGroup.Id);

              // On errors the applied changes are rolled back to the latest savepoint before the
              // user is told and the tables are reloaded.
              if (errorsCount > 0)
              {
                utilsAccessor.RollbackToSavepoint();

                MessageBoxEventArgs mbea = new MessageBoxEventArgs(ModalLevel.ThisThread, MessageBoxIcon.Exclamation, DialogButtons.OK, "Submit changes", "Submit failed.\r\nHas errors.", null, null, null);
                _importRatesWindow.MessageBoxShow(mbea,
                  delegate
                  {
                  });
                
                // The reload runs after the rollback, so the grids show the server's rows and
                // messages as they stand after it.
                refreshRatesChangesTable();
                // Nothing was submitted: the command completes as cancelled, and the window stays
                // for the errors to be fixed.
                PostCompleted(null, true);
                return;
              }

              // With _gotoEditRates, the tables are reloaded for further editing and no commit is
              // made here. Otherwise the transaction is committed and a new one begun.
              Action commitAction = new Action(() =>
                {
                  // This reload is polled like the other phases; its exceptions are stored without
                  // a rollback, then rethrown below.
                  if (_gotoEditRates)
                  {
                    int count = 0;
                    Action refreshRatesChangesMessagesTable = new Action(() =>
                    {
                      try
                      {
                        rni.Position = 0;
                        _importRatesWindow._ratesChangesTable.Rows.Clear();
                        _importRatesWindow._ratesChangesTable.AcceptChanges();

                        using (IDataReader dr = utilsAccessor.LoadRatesChangesForGatewayGroup(_importRatesWindow._gatewayGroup.Id))
                        {
                          DataWorker.FillTable(false, _importRatesWindow._ratesChangesTable, dr, null, rni);
                        }

                        PostProgressChanged(0, "Query messages count..");
                        count = messagesAccessor.RatesChangesMessagesCountForGatewayGroup(_importRatesWindow._gatewayGroup.Id);

                        rni.Position = 0;
                        _importRatesWindow._ratesChangesMessagesTable.Rows.Clear();
                        _importRatesWindow._ratesChangesMessagesTable.AcceptChanges();
                        if (count > 0)
                        {
                          using (IDataReader dr = messagesAccessor.LoadRatesChangesMessagesForGatewayGroup(_importRatesWindow._gatewayGroup.Id))
                          {
                            DataWorker.FillTable(false, _importRatesWindow._ratesChangesMessagesTable, dr, null, rni);
                          }
                        }
                        _importRatesWindow._ratesChangesTable.AcceptChanges();
                        _importRatesWindow._ratesChangesMessagesTable.AcceptChanges();
                      }
                      catch (Exception ex)
                      {
                        workerException = ex;
                      }
                    });
                    ar = refreshRatesChangesMessagesTable.BeginInvoke(null, null);
                    while (!ar.AsyncWaitHandle.WaitOne(_delay, false))
                    {
                      if (_cancel)
                      {
                        rni.Cancel = true;
                      }
                      // count is 0 until the message count query returns, so the percentage stays
                      // 0 instead of dividing by zero.
                      int percentComplete = count == 0 ? 0 : (int)(100.0F * (float)((float)(rni.Position + 1.0F) / (float)count));
                      if (percentComplete > 100) percentComplete = 100;
                      else if (percentComplete < 0) throw new InvalidOperationException();
                      PostProgressChanged(percentComplete, String.Format("Retrieving... {0} of {1}", rni.Position, percentComplete == 100 ? rni.Position : count));
                    }
                    if (workerException != null)
                      throw new TargetInvocationException(workerException);
                  }
                  else
                  {
                    // Commits everything so far and immediately opens a new transaction so later
                    // work on the DbManager still runs inside one.
                    _importRatesWindow.DbManager.CommitTransaction();
                    _importRatesWindow.DbManager.BeginTransaction();

                    // Passes 1 when the auto-filling option is checked, otherwise 0.
                    utilsAccessor.SetFillDefaultValues(_importRatesWindow._autoFillingGirdCommand.Checked ? 1 : 0);

                    // Both local tables are emptied after a commit; AcceptChanges leaves nothing
                    // pending.
                    _importRatesWindow._ratesChangesTable.Rows.Clear();
                    _importRatesWindow._ratesChangesTable.AcceptChanges();

                    _importRatesWindow._ratesChangesMessagesTable.Rows.Clear();
                    _importRatesWindow._ratesChangesMessagesTable.AcceptChanges();

                    MessageBoxEventArgs mbea = new MessageBoxEventArgs(ModalLevel.ThisThread, MessageBoxIcon.Exclamation, DialogButtons.OK, "Submit changes", "Submit succeeded", null, null, null);
                    mbea.OverrideImage = Resources.accomplish;
                    _importRatesWindow.MessageBoxShow(mbea,
                      delegate
                      {
                      });
                  }
                });

              PostProgressChanged(0, "Checking for warnings..");
              // Reuses errorsCount to hold the warning count.
              errorsCount = messagesAccessor.RatesChangesMessagesWarningsCountForGatewayGroup(_importRatesWindow._gatewayGroup.Id);

              // Warnings only prompt when the tables would not be reloaded for editing; with
              // _gotoEditRates they are ignored and commitAction runs directly.
              if (errorsCount > 0 && !_gotoEditRates)
              {
                MessageBoxEventArgs mbea = new MessageBoxEventArgs(ModalLevel.ThisThread, MessageBoxIcon.Exclamation, DialogButtons.YesNo, "Submit changes", "Warnings were found for some rate changes", "Do you want to ignore all warnings and submit changes anyway?", null, null);
                _importRatesWindow.MessageBoxShow(mbea,
                  delegate(DialogPushedButton z1)
                  {
                    try
                    {
                      if (z1 == DialogPushedButton.Yes)
                      {
                        commitAction.Invoke();
                      }
                      else
                      {
                        utilsAccessor.RollbackToSavepoint();
                      }

                      // Answering No counts as cancelled after the rollback; exceptions from the
                      // commit are reported through PostCompleted here, because this callback runs
                      // outside the outer try.
                      PostCompleted(null, z1 != DialogPushedButton.Yes);
                    }
                    catch (Exception ex)
                    {
                      PostCompleted(ex, false);
                    }
                  });

                // Returns without completing; the prompt's callback posts the completion.
                return;
              }
              // With no blocking warnings the commit or reload runs on this thread, and the
              // completion below reports it.
              commitAction.Invoke();

              #endregion //Check messages
            }

            // Reached after a successful commit or reload, or after a cancel during upload that
            // was already rolled back.
            if (_cancel)
            {
              PostCompleted(null, true);
            }
            else
            {
              PostCompleted(null, false);
            }
          }
          catch (Exception ex)
          {
            // Exceptions from any phase, including those rethrown from workers, complete the
            // command as failed; rollback has already happened only where a worker caught the
            // error.
            PostCompleted(ex, false);
          }
          finally
          {
          }
        }
        else // _cancel
        {
          // A cancel before the start does nothing on the server and completes as cancelled.
          PostCompleted(null, true);
        }
      }
    }
  }
}
