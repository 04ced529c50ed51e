/*
 * Defines the rate import window's grid toolbar commands, its data-mapping classes, and the
 * command that writes pending rate changes to the database. The toggle commands keep their on/off
 * state in CommandState and raise a "Checked" property change when executed. The new and delete
 * commands edit the shared RATES_CHANGES table directly and then reposition the grid's current
 * row. ApplyRowsCommand sends the table's added, modified and deleted rows through
 * RatesChangesUtilsAccessor on a worker delegate while the calling thread polls, posts progress
 * and passes on cancel requests. It then runs follow-up database steps, rolls back to a save point
 * on cancel, and can open the rate editing window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using BLToolkit.DataAccess;
using BLToolkit.Mapping;


using ICSharpCode.SharpZipLib.Zip;



using Bramelor.Application;
using Bramelor.Application.Tests;
using Bramelor.UI;
using Bramelor.UI.Grid;
using Bramelor.Interconnect.Properties;


namespace Bramelor.Interconnect.App
{
    public partial class ImportRatesWindow : ApplicationWindow
    {
        #region Commands

        /// <summary>
        /// Grouping toggle. PerformExecute does not change CommandState itself; it only raises a
        /// change notification for Checked, so subscribers re-read the current CommandState.
        /// </summary>
        public class GroupByCommand : BramelorGridCommand
        {
            public GroupByCommand(ITypedServiceProvider serviceProvider)
                : base(serviceProvider)
            {
                ShowInGridToolbar = true;
                Caption = "By groups";
                ToolBarButtonsStyle = ToolBarButtonsStyles.CheckBox;

                // The resource image is scaled to 16x16 pixels so it fits the grid toolbar.
                Image = (Image)Resources.GroupBy.Resize(new Size(16, 16));
            }

            protected override void PerformExecute()
            {
                OnPropertyChanged("Checked");
            }

            public bool Checked
            {
                get
                {
                    return CommandState == CheckState.Checked;
                }
            }
        }

        /// <summary>
        /// Auto-filling toggle whose initial state comes from the constructor argument rather than
        /// a fixed default; SetChecked lets code change the state without a toolbar click.
        /// </summary>
        private class AutoFillingCommand : BramelorGridCommand
        {
            private RatesChangesUtilsAccessor _utilsAccessor;

            public AutoFillingCommand(BramelorGrid serviceProvider, bool check)
                : base(serviceProvider)
            {
                ShowInGridToolbar = true;
                Caption = "Auto filling";
                ToolBarButtonsStyle = ToolBarButtonsStyles.TextCheckBox;

                CommandState = check ? CheckState.Checked : CheckState.Unchecked;
            }

            protected override void PerformExecute()
            {
                OnPropertyChanged("Checked");
            }

            public bool Checked
            {
                get
                {
                    return CommandState == CheckState.Checked;
                }
            }

            /// <summary>
            /// Sets the state and then runs PerformExecute, so listeners get the same Checked
            /// notification as for a toolbar click.
            /// </summary>
            public void SetChecked(bool value)
            {
                var c = value ? CheckState.Checked : CheckState.Unchecked;

                CommandState = c;
                PerformExecute();
            }
        }

        /// <summary>
        /// Adds a new row to the shared rates changes table, then tries to select and scroll to it
        /// in the grid.
        /// </summary>
        private class NewGridCommand : BramelorGridCommand
        {
            RatesChangesUtilsAccessor _utilsAccessor;
            RatesChangesDataSet.RATES_CHANGESDataTable _ratesChangesTable;
            IDictionary<string, object> _parameters;
            /// <summary>
            /// Source of temporary CHANGE_ID values: it starts at -1 and drops by one per insert,
            /// giving -1, -2, -3 and so on, unique within this command instance.
            /// </summary>
            decimal _counter = -1;

            public NewGridCommand(BramelorGrid serviceProvider, RatesChangesUtilsAccessor utilsAccessor, RatesChangesDataSet.RATES_CHANGESDataTable ratesChangesTable, IDictionary<string, object> parameters)
                : base(serviceProvider)
            {
                _parameters = parameters;

                ShowInGridToolbar = true;
                Caption = string.Empty;
                Image = (Image)Resources.add_users;
                ToolBarButtonsStyle = ToolBarButtonsStyles.Button;
                _utilsAccessor = utilsAccessor;
                _ratesChangesTable = ratesChangesTable;
            }

            /// <summary>
            /// Must be called after ToolBarButton has been created; the cast fails if the button is
            /// not a CButton.
            /// </summary>
            public void Initialize()
            {
                ((CButton)ToolBarButton).BalloonText = "New";
            }

            protected override void PerformExecute()
            {
                InsertChange();
            }

            void InsertChange()
            {
                // The current value is taken before the decrement, so the first inserted row gets
                // -1 and the counter moves on to -2.
                var id = _counter;
                _counter--;

                var row = _ratesChangesTable.NewRow();

                row["CHANGE_ID"] = id;
                // The parameters dictionary must hold "GwgrId" and "Direction" as boxed decimals;
                // a missing key or a differently typed value makes these lines throw.
                row["GWGR_ID"] = (decimal)_parameters["GwgrId"];
                row["DIRECTION"] = (decimal)_parameters["Direction"];
                // A new change starts with dial code 0 and condition 0.
                row["DIAL_CODE"] = 0m;
                row["CHANGE_CONDITION"] = 0m;

                // Adding the row gives it the Added state, which is how ApplyRowsCommand later
                // recognises it for insertion.
                _ratesChangesTable.Rows.Add(row);

                // The grid's source controller is the visible list over the table, which may leave
                // out rows the table contains.
                var controller = (ListController<RatesChangesDataSet.RATES_CHANGESRow>)
                               ((BramelorGrid)_receiver).SourceController;

                // The new row is looked up by its temporary CHANGE_ID; the result is null when the
                // controller's current filter hides it.
                var value = controller.Rows.FirstOrDefault(z => (decimal)((RatesChangesDataSet.RATES_CHANGESRow)z.RowValue).GetValue("CHANGE_ID") == id);

                // The row exists in the table but cannot be shown, so the user is warned instead
                // of the selection being moved.
                if (value == null)
                {
                    var instrument = (this._receiver as Control).FindInstrument();

                    var window = instrument.SelectedWindow.UIWindow;

                    // The warning appears only when the window can open a desktop-level modal
                    // dialog; otherwise nothing is shown. The empty callback ignores the user's
                    // answer.
                    if (window.CanShowDialog(ModalLevel.Desktop))
                    {
                        var args = new MessageBoxEventArgs(
                        ModalLevel.Desktop,
                        MessageBoxIcon.Warning,
                        DialogButtons.OK,
                        "Changes list",
                        "Row is hidden according to applied filter",
                        "Please clear filter and try again");
                        window.MessageBoxShow(args, t => { });
                    }
                }
                else
                {
                    // Makes the new row current and scrolls so it is the first row displayed.
                    var index = controller.Rows.IndexOf(value);
                    controller.CurrentRowIndex = index;
                    ((BramelorGrid)this._receiver).FirstDisplayedScrollingRowIndex = index;
                }
            }
        }

        /// <summary>
        /// Toggles deletion of the selected rows, or of the current row when nothing is selected,
        /// and keeps a valid current row afterwards.
        /// </summary>
        private class DeleteGridCommand : BramelorGridCommand
        {
            RatesChangesUtilsAccessor _utilsAccessor;

            public DeleteGridCommand(BramelorGrid serviceProvider, RatesChangesUtilsAccessor utilsAccessor)
                : base(serviceProvider)
            {
                ShowInGridToolbar = true;
                Caption = string.Empty;
                Image = (Image)Resources.GridDelete;
                ToolBarButtonsStyle = ToolBarButtonsStyles.Button;
                _utilsAccessor = utilsAccessor;
            }

            public void Initialize()
            {
                ((CButton)ToolBarButton).BalloonText = "Delete";
            }

            protected override void PerformExecute()
            {
                // A selection takes precedence; the current row is used only when no rows are
                // selected.
                if (((BramelorGrid)_receiver).SourceController.SelectedRows.Count > 0)
                {
                    var currentIndex = ((BramelorGrid)_receiver).SourceController.CurrentRowIndex;

                    var rows = ((BramelorGrid)_receiver).SourceController.SelectedRows.Select(x => x.RowValue).Cast<DataRow>().ToArray();

                    // Deletion wins if any selected row is still live. Example: of three selected
                    // rows one is already deleted, so the other two are deleted; if all three were
                    // deleted, all three are restored.
                    var isDelete = rows.Any(x => x.RowState != DataRowState.Deleted);

                    foreach (var row in rows)
                        DeleteRow(row, isDelete);

                    // Keeps the old index when it is still in range, otherwise moves to the last
                    // row. Example: index 5 with the count now 5 gives index 4; with no rows left
                    // the index is not set.
                    if (currentIndex < ((BramelorGrid)_receiver).SourceController.Count)
                    {
                        ((BramelorGrid)_receiver).SourceController.CurrentRowIndex = currentIndex;
                    }
                    else if (((BramelorGrid)_receiver).SourceController.Count > 0)
                    {
                        ((BramelorGrid)_receiver).SourceController.CurrentRowIndex = ((BramelorGrid)_receiver).SourceController.Count - 1;
                    }

                    ((Control)_receiver).Invalidate(true);
                }
                else if (((BramelorGrid)_receiver).SourceController.CurrentRowIndex != -1)
                {
                    // With no selection, only the current row is toggled, based on its own state.
                    var currentIndex = ((BramelorGrid)_receiver).SourceController.CurrentRowIndex;

                    // The "as" cast yields null when the row value is not a DataRow.
                    var row = ((BramelorGrid)_receiver).SourceController.CurrentRow.RowValue as DataRow;
                    DeleteRow(row, row.RowState != DataRowState.Deleted);

                    if (currentIndex < ((BramelorGrid)_receiver).SourceController.Count)
                    {
                        ((BramelorGrid)_receiver).SourceController.CurrentRowIndex = currentIndex;
                    }
                    else if (((BramelorGrid)_receiver).SourceController.Count > 0)
                    {
                        ((BramelorGrid)_receiver).SourceController.CurrentRowIndex = ((BramelorGrid)_receiver).SourceController.Count - 1;
                    }

                    ((Control)_receiver).Invalidate(true);
                }
            }

            /// <summary>
            /// Deletes or restores one row. Rows with CHANGE_CONDITION 4 are never deleted, and
            /// only rows in the Deleted state are restored.
            /// </summary>
            private void DeleteRow(DataRow row, bool delete)
            {
                if (delete)
                {
                    // The column must hold a decimal, since a DBNull value would fail the cast. By
                    // ADO.NET rules, deleting a row still in the Added state removes it from the
                    // table, so new rows cannot be restored afterwards.
                    if (row.RowState != DataRowState.Deleted &&
                        (decimal)row["CHANGE_CONDITION"] != 4m)
                        row.Delete();
                }
                else
                {
                    // RejectChanges reverts every change made since the last AcceptChanges, so
                    // edits made before the deletion are dropped as well.
                    if (row.RowState == DataRowState.Deleted)
                        row.RejectChanges();
                }
            }
        }

        /// <summary>
        /// Wraps the messages table as a typed data source for binding to a grid.
        /// </summary>
        public class MessagesTableSource : DataTableSource<RatesChangesDataSet.RATES_CHANGES_MESSAGESRow>
        {
            public MessagesTableSource(RatesChangesDataSet.RATES_CHANGES_MESSAGESDataTable source)
                : base(source)
            { }
        }

        /// <summary>
        /// Errors toggle that starts checked; executing it only raises the Checked notification.
        /// </summary>
        public class ShowErrorsCommand : BramelorGridCommand
        {
            public ShowErrorsCommand(ITypedServiceProvider serviceProvider)
                : base(serviceProvider)
            {
                ShowInGridToolbar = true;
                Caption = "Errors";
                Image = (Image)Resources.error2;
                ToolBarButtonsStyle = ToolBarButtonsStyles.CheckBox;
                CommandState = CheckState.Checked;
            }

            protected override void PerformExecute()
            {
                OnPropertyChanged("Checked");
            }

            public bool Checked
            {
                get
                {
                    return CommandState == CheckState.Checked;
                }
            }
        }

        /// <summary>
        /// Messages toggle that starts checked and follows the same notification pattern as the
        /// errors toggle.
        /// </summary>
        public class ShowMessagesCommand : BramelorGridCommand
        {
            public ShowMessagesCommand(ITypedServiceProvider serviceProvider)
                : base(serviceProvider)
            {
                ShowInGridToolbar = true;
                Caption = "Messages";
                Image = (Image)Resources.message2;
                ToolBarButtonsStyle = ToolBarButtonsStyles.CheckBox;
                CommandState = CheckState.Checked;
            }

            protected override void PerformExecute()
            {
                OnPropertyChanged("Checked");
            }

            public bool Checked
            {
                get
                {
                    return CommandState == CheckState.Checked;
                }
            }
        }

        /// <summary>
        /// Text toggle that starts checked; executing it only raises the Checked notification.
        /// </summary>
        public class ShowAllCommand : BramelorGridCommand
        {
            public ShowAllCommand(ITypedServiceProvider serviceProvider)
                : base(serviceProvider)
            {
                ShowInGridToolbar = true;
                Caption = "Show all";
                ToolBarButtonsStyle = ToolBarButtonsStyles.TextCheckBox;
                CommandState = CheckState.Checked;
            }

            protected override void PerformExecute()
            {
                OnPropertyChanged("Checked");
            }

            public bool Checked
            {
                get
                {
                    return CommandState == CheckState.Checked;
                }
            }
        }

        /// <summary>
        /// Warnings toggle that starts checked, with the same pattern as the other filter toggles.
        /// </summary>
        public class ShowWarningsCommand : BramelorGridCommand
        {
            public ShowWarningsCommand(ITypedServiceProvider serviceProvider)
                : base(serviceProvider)
            {
                ShowInGridToolbar = true;
                Caption = "Warnings";
                Image = (Image)Resources.warning2;
                ToolBarButtonsStyle = ToolBarButtonsStyles.CheckBox;
                CommandState = CheckState.Checked;
            }

            protected override void PerformExecute()
            {
                OnPropertyChanged("Checked");
            }

            public bool Checked
            {
                get
                {
                    return CommandState == CheckState.Checked;
                }
            }
        }

        #endregion

        #region Structures

        /// <summary>
        /// The MapField attributes tie each property to a result column name for BLToolkit mapping.
        /// </summary>
        public class MergeParameters
        {
            [MapField("GWGR_ID")]
            public decimal GwgrId { get; set; }
            [MapField("DIRECTION")]
            public decimal Direction { get; set; }
            [MapField("SOURCE_GWGR_ID")]
            public decimal SourceGwgrId { get; set; }
            [MapField("SOURCE_DIRECTION")]
            public decimal SourceDirection { get; set; }
            [MapField("MERGE_MODE")]
            public decimal MergeMode { get; set; }
            [MapField("AUTO_MERGE")]
            public decimal AutoMerge { get; set; }
            [MapField("DCHECK")]
            public DateTime DCheck { get; set; }
        }

        /// <summary>
        /// Maps the OP_ID and OP_FACT_NAME columns to Id and FactName.
        /// </summary>
        public class Operator
        {
            [MapField("OP_ID")]
            public int Id { get; set; }
            [MapField("OP_FACT_NAME")]
            public string FactName { get; set; }
        }

        /// <summary>
        /// Has no MapField attributes, so any mapping depends on the property names matching the
        /// source.
        /// </summary>
        public class GatewayGroup
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Currency record with identifier, code, description and print code, without column
        /// mapping attributes.
        /// </summary>
        public class Currencies
        {
            public int Id { get; set; }
            public string Code { get; set; }
            public string Description { get; set; }
            public string PrintCode { get; set; }
        }

        /// <summary>
        /// Rounding option whose identifier is a decimal, unlike the int identifiers of the other
        /// lookup classes.
        /// </summary>
        public class Rounding
        {
            public decimal Id { get; set; }
            public string Description { get; set; }
        }

        #endregion

        private partial class ApplyRowsCommand : AsyncCommand
        {
            /// <summary>
            /// The window whose changes table, import mode, gateway group and supplier flag drive
            /// the upload.
            /// </summary>
            private ImportRatesWindow _importRatesWindow;
            /// <summary>
            /// When true, a successful upload navigates to the rate editing window.
            /// </summary>
            private bool _gotoEditRates;

            /// <summary>
            /// Default form: applies rows and stays on the current window.
            /// </summary>
            public ApplyRowsCommand(ImportRatesWindow importRatesWindow)
                : this(importRatesWindow, false, false)
            {
            }


            /// <summary>
            /// Polling interval, in milliseconds, for the wait loops that post progress and check
            /// for cancellation.
            /// </summary>
            private int _delay = CancelDialog.DefaultDelay;
            /// <summary>
            /// Selects SubmitChanges over ApplyRows in Execute.
            /// </summary>
            private bool _submit = false;

            /// <summary>
            /// The window the command runs for, and the tree (instrument) it belongs to.
            /// </summary>
            private Control Owner
            {
                get { return _importRatesWindow; }
            }

            private ApplicationWindowsTree Instrument
            {
                get { return _importRatesWindow.Infrastructure.Tree; }
            }

            /// <summary>
            /// Records the target window and the two mode flags; no work starts until Execute.
            /// </summary>
            public ApplyRowsCommand(ImportRatesWindow importRatesWindow, bool submit, bool gotoEditRates)
            {
                _importRatesWindow = importRatesWindow;
                _submit = submit;
                _gotoEditRates = gotoEditRates;
            }

            /// <summary>
            /// When an async operation context exists, the work is started through delegate
            /// BeginInvoke so the caller is not blocked; otherwise it runs synchronously on the
            /// calling thread.
            /// </summary>
            public override void Execute()
            {
                if (_submit)
                {
                    if (_asyncOperation != null)
                    {
                        new Action(SubmitChanges).BeginInvoke(null, null);
                    }
                    else
                    {
                        SubmitChanges();
                    }
                }
                else
                {
                    if (_asyncOperation != null)
                    {
                        new Action(ApplyRows).BeginInvoke(null, null);
                    }
                    else
                    {
                        ApplyRows();
                    }
                }
            }

            private void ApplyRows()
            {
                // A cancel requested before the start completes as cancelled without touching the
                // database.
                if (_cancel)
                {
                    PostCompleted(null, true);
                    return;
                }

                var utilsAccessor = DataAccessor.CreateInstance<RatesChangesUtilsAccessor>(_importRatesWindow.DbManager);
                // Later cancellation rolls back to this save point, undoing every change made by
                // the upload.
                utilsAccessor.SetSavePoint();

                try
                {
                    // Sorting by RowState uses the enum's numeric values (Added 4, Deleted 8,
                    // Modified 16), so inserts go first, then deletes, then updates.
                    var subset = _importRatesWindow._ratesChangesTable.Rows.Cast<RatesChangesDataSet.RATES_CHANGESRow>()
                        .Where(x => x.RowState == DataRowState.Added || x.RowState == DataRowState.Modified
                                 || x.RowState == DataRowState.Deleted)
                        .OrderBy(x => x.RowState).ToArray();

                    // Column mappings are read once and reused for every row.
                    var updateColumnsMapping = utilsAccessor.GetUpdateChangeColumnsMapping();
                    var insertColumnsMapping = utilsAccessor.GetInsertChangeColumnsMapping();

                    Exception workerException = null;

                    bool hasAdded = false;
                    bool hasDeleted = false;

                    // Shared between the worker and the polling loop: the worker advances
                    // Position, and the loop reads it and sets Cancel.
                    var rni = new ReaderNotifyInfo() { Position = 0 };
                    // The worker reports back only through captured locals: the hasAdded and
                    // hasDeleted flags and workerException.
                    var asyncResult = new Action(() =>
                    {
                        try
                        {
                            foreach (var row in subset)
                            {
                                switch (row.RowState)
                                {
                                    case DataRowState.Added:
                                        utilsAccessor.UpdateAddedChanges(row, insertColumnsMapping);
                                        hasAdded = true;
                                        break;
                                    case DataRowState.Modified:
                                        utilsAccessor.UpdateChanges(row, updateColumnsMapping);
                                        break;
                                    case DataRowState.Deleted:
                                        // A deleted row's current values cannot be read in
                                        // ADO.NET, so the key comes from the Original version.
                                        utilsAccessor.DeleteChanges(row, row["CHANGE_ID", DataRowVersion.Original]);
                                        hasDeleted = true;
                                        break;
                                }
                                rni.Position++;
                            }
                            // rni is closed whether the loop finishes or fails.
                            rni.Close();
                        }
                        catch (Exception ex)
                        {
                            workerException = ex;
                            rni.Close();
                        }
                    }).BeginInvoke(null, null);
                    Int32 progress;
                    // WaitOne returns false on each timeout of _delay milliseconds, so the body
                    // runs once per interval until the worker ends.
                    while (!asyncResult.AsyncWaitHandle.WaitOne(_delay, false))
                    {
                        if (_cancel)
                        {
                            // Cancellation is passed on through rni.Cancel; this loop keeps
                            // waiting until the worker returns.
                            rni.Cancel = true;
                        }
                        // progress by row
                        progress = (int)(100f * (rni.Position + 1) / (subset.Length));
                        if (progress > 100) progress = 100;
                        else if (progress < 0) throw new InvalidOperationException();
                        // Shows rows done against the total, switching the total to the position
                        // once progress hits 100.
                        PostProgressChanged(progress, string.Format("Upload change {0} of {1}", rni.Position, progress == 100 ? rni.Position : subset.Length));

                    }

                    // A worker failure is rethrown wrapped, so the outer catch reports it through
                    // PostCompleted.
                    if (workerException != null)
                    {
                        throw new TargetInvocationException(workerException);
                    }

                    // The cancel branch undoes all row changes made since the save point.
                    if (_cancel)
                    {
                        utilsAccessor.RollbackToSavepoint();
                    }
                    else
                    {
                        if (hasAdded)
                        {
                            // Implicit codes are deleted only when something was inserted and the
                            // import mode is FullAZ or Countries.
                            if (_importRatesWindow._importMode == ImportMode.FullAZ || _importRatesWindow._importMode == ImportMode.Countries)
                            {
                                PostProgressChanged(0, "Delete auto closed codes..");
                                utilsAccessor.DeleteImplicitCodes(_importRatesWindow._gatewayGroup.Id, _importRatesWindow._supplierRates ? 1 : 0);
                            }
                        }

                        // Closing other codes runs after inserts or deletes; an upload with only
                        // updates skips it.
                        if (hasAdded || hasDeleted)
                        {
                            PostProgressChanged(0, "Closing other codes..");
                            utilsAccessor.AddImplicithanges((int)_importRatesWindow._importMode, _importRatesWindow._gatewayGroup.Id, _importRatesWindow._supplierRates ? 1 : 0);
                        }

                        PostProgressChanged(0, "Query rows count..");
                        // The count is the denominator for the second progress loop.
                        var count = utilsAccessor.RatesChangesCountForGatewayGroup(_importRatesWindow._gatewayGroup.Id);

                        // Runs ExecuteNonQuery on the window's DbManager on a worker delegate,
                        // with errors captured the same way as in the upload step.
                        var asyncResultCounter = new Action(() =>
                        {
                            try
                            {
                                _importRatesWindow.DbManager.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                workerException = ex;
                                rni.Close();
                            }
                        }).BeginInvoke(null, null);

                        // Same polling pattern as the upload loop, with progress measured against
                        // the count from the database.
                        while (!asyncResultCounter.AsyncWaitHandle.WaitOne(_delay, false))
                        {
                            if (_cancel)
                            {
                                rni.Cancel = true;
                            }
                            // progress by row
                            progress = (int)(100f * (rni.Position + 1) / (count));
                            if (progress > 100) progress = 100;
                            else if (progress < 0) throw new InvalidOperationException();
                            PostProgressChanged(progress, string.Format("Retrieving... {0} of {1}", rni.Position, progress == 100 ? rni.Position : count));
                        }

                        // Rethrown wrapped, so the outer catch completes the command with this
                        // error.
                        if (workerException != null)
                        {
                            throw new TargetInvocationException(workerException);
                        }
                    }

                    // A cancel that arrives during the follow-up steps also rolls back and
                    // completes as cancelled.
                    if (_cancel)
                    {
                        utilsAccessor.RollbackToSavepoint();
                        PostCompleted(null, true);
                    }
                    else
                    {
                        // Navigation runs on the form's UI thread through Invoke. The command
                        // completes first, then the application moves to the edit rates window
                        // with the gateway group's id, name and supplier flag.
                        if (_gotoEditRates)
                        {
                            Owner.FindForm().Invoke(new Action(() =>
                            {
                                PostCompleted(null, false);

                                Instrument.ApplicationManager.GoToExecuteAndWaitForCallBack(
                                new LocationEntry("Bramelor")
                                .AddWindow("AdtRates")
                                .AddLevel(typeof(EditRatesWindow).FullName,
                                new WindowTag { { "gatewayGroup" 
                                                , new GatewayGroupPresentation 
                                                    { IsSupplier = _importRatesWindow._supplierRates, Id = _importRatesWindow._gatewayGroup.Id, Name = _importRatesWindow._gatewayGroup.Name } } }, true), entry => { });
                            }));
                        }
                        else
                        {
                            // Completes normally and leaves the user on the import window.
                            PostCompleted(null, false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including wrapped worker exceptions, ends the command with that
                    // exception as its error.
                    PostCompleted(ex, false);
                }
                finally
                {
                }
            }
        }
    }
}
