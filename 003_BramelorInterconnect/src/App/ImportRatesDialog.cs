/*
 * Collects the settings for a rates import (operator, gateway group, client or supplier side,
 * .csv/.zcsv files, time zone, merge mode and auto-close date) and runs the import as a
 * cancellable background command. Initialize must run first because it builds the editor lists and
 * wires their handlers; InitializeEditors or InitializeExternal can then preset values. The Import
 * button validates the form, runs the before-import callback or sets the server's fill-default
 * flag, and stores the auto-close date when the merge mode is not ChangesOnly. It then starts
 * ImportFileToServerCommand, which inserts every file row on the server, adds implicit changes and
 * reloads the caller's rates-changes table. Completion restores the layout, sets Canceled and
 * closes the dialog on success, while _targetFiles is written by the file picker, drag-drop, the
 * Delete key and the presets and is read at import time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.Application.Tests;
using Bramelor.Interconnect.Demo;
using Bramelor.UI;
using Bramelor.UI.Editors;
using Bramelor.Starter;
using BLToolkit.Data;
using BLToolkit.DataAccess;

namespace Bramelor.Interconnect.App
{
    /// <summary>
    ///    Dialog for import (supplier|client) rates file to server
    /// </summary>
    public class ImportRatesDialog : CustomDialog
    {
        #region - IAsyncCommand implementation -

        /// <summary>
        /// Background command that does the import. Everything it needs is captured at
        /// construction, so its worker code reads these fields and never reads the dialog's
        /// editors.
        /// </summary>
        private class ImportFileToServerCommand : AsyncCommand
        {
            #region - Data fields -

            /// <summary>
            /// The dialog itself. When InvokeRequired is true, table calls are sent to the dialog's
            /// thread through it; when it is null, they run inline.
            /// </summary>
            private ISynchronizeInvoke _syncInvoke;

            /// <summary>
            /// Shared connection manager; both accessors used by the import are created from it.
            /// </summary>
            private DbManager _dbManager;
            private FileInfo[] _targetFiles;
            /// <summary>
            /// Caller-owned table that is cleared and refilled from the server after the insert
            /// phase.
            /// </summary>
            private DataTable _ratesChangesTable;
            private ImportRatesWindow.GatewayGroup _gatewayGroup;
            private Boolean _supplierRates;
            private ImportRatesWindow.ImportMode _importMode;
            /// <summary>
            /// Wait interval in milliseconds for the polling loops, which also sets how often
            /// progress is posted.
            /// </summary>
            private int _delay = CancelDialog.DefaultDelay;

            #endregion

            #region - Constructors -

            /// <summary>
            /// Only stores the arguments. gatewayGroup must be non-null because its Id is read in
            /// both phases.
            /// </summary>
            public ImportFileToServerCommand(ISynchronizeInvoke syncInvoke, DbManager dbManager, FileInfo[] targetFiles, DataTable ratesChangesTable, ImportRatesWindow.GatewayGroup gatewayGroup, Boolean supplierRates, ImportRatesWindow.ImportMode importMode)
            {
                _syncInvoke = syncInvoke;
                _dbManager = dbManager;
                _targetFiles = targetFiles;
                _ratesChangesTable = ratesChangesTable;
                _gatewayGroup = gatewayGroup;
                _supplierRates = supplierRates;
                _importMode = importMode;
            }

            #endregion

            #region - Implementation IAsyncCommand -

            /// <summary>
            /// With an _asyncOperation set by the base class, ImportFileToServer runs on a
            /// thread-pool delegate and Execute returns at once. Otherwise it runs on the caller's
            /// thread. Errors never leave through here because ImportFileToServer reports them
            /// through PostCompleted.
            /// </summary>
            public override void Execute()
            {
                if (_asyncOperation != null)
                {
                    //  Асинхронный вызов
                    new Action(ImportFileToServer).BeginInvoke(null, null);
                }
                else
                {
                    //  Синхронный вызов
                    ImportFileToServer();
                }
            }

            #endregion

            #region - Implementation -

            /// <summary>
            /// Works in three phases: load the lookup lists, insert the rows of each file, then add
            /// implicit changes and reload the table. Each path ends in a PostCompleted call,
            /// either as cancelled, as successful, or carrying the caught exception.
            /// </summary>
            private void ImportFileToServer()
            {
                // A cancel requested before the command starts ends it without touching the
                // database.
                if (_cancel)
                {
                    PostCompleted(null, true);
                    return;
                }

                try
                {
                    // Shared by both worker delegates and this thread. A worker stores its
                    // exception here, and the polling thread rethrows it after the wait ends,
                    // since it never calls EndInvoke.
                    Exception workerException = null;

                    // Fill Subsets
                    DictionariesUtilsAccessor accessor = DataAccessor.CreateInstance<DictionariesUtilsAccessor>(_dbManager);
                    
                    // Roundings and currencies are loaded once and reused for every row of every
                    // file.
                    List<ImportRatesWindow.Rounding> roundings = new List<ImportRatesWindow.Rounding>();
                    using (IDataReader reader = accessor.LoadAllRoundings())
                        DataWorker.FillList(roundings, reader, accessor.GetRoundingsDefaultReaderColumnsMappging());
                    
                    // A lookup tolerates repeated descriptions, but the SingleOrDefault used on it
                    // later throws when one description maps to two roundings. That exception is
                    // caught by the worker and fails the import.
                    ILookup<string, ImportRatesWindow.Rounding> roundingsSubSet = roundings.ToLookup(x => x.Description);
                    
                    List<ImportRatesWindow.Currencies> currencies = new List<ImportRatesWindow.Currencies>();
                    using (IDataReader reader = accessor.LoadAllCurrencies())
                        DataWorker.FillList(currencies, reader, accessor.GetCurrenciesDefaultReaderColumnsMappging());

                    // Currencies are keyed by Code, which is also the value sent to the server.
                    ILookup<string, ImportRatesWindow.Currencies> currenciesSubSet = currencies.ToLookup(x => x.Code);

                    // Import
                    RatesChangesUtilsAccessor utilsAccessor = DataAccessor.CreateInstance<RatesChangesUtilsAccessor>(_dbManager);
                    // Becomes true once any row of any file has been reached. The closing step
                    // depends on it, so files with no rows skip AddImplicithanges.
                    Boolean hasChange = false;

                    // With no files the insert phase is skipped and only the reload runs.
                    if (_targetFiles != null)
                        for (int fileIndex = 0; fileIndex < _targetFiles.Length; fileIndex++)
                        {
                            // Cancel is checked between files. A file already in progress is
                            // stopped through rni.Cancel instead.
                            if (_cancel)
                                break;

                            FileInfo file = _targetFiles[fileIndex];

                            // Import
                            RatesChangesDataSet dataSet = new RatesChangesDataSet();

                            // Each file is read into memory in full before any insert, so maxCount
                            // is known up front and used as the progress denominator.
                            dataSet.LoadRates_ChangesFromFile(file.FullName);

                            int maxCount = dataSet.RATES_CHANGES.Count;

                            // The worker advances Position and reads Cancel; the polling loop
                            // reads Position and sets Cancel. This object is the only channel
                            // between them while a file is inserted.
                            ReaderNotifyInfo rni = new ReaderNotifyInfo { Position = 0 };
                            // Worker body: resolves the rounding and currency for each row, clears
                            // the auto-closed bit and inserts the row on the server.
                            var mainResult = new Action(() =>
                                {
                                    try
                                    {
                                        // Import to table
                                        foreach (DataRow rcRow in dataSet.RATES_CHANGES.Rows)
                                        {
                                            // Set before the insert, so a row whose insert throws
                                            // still counts as a change.
                                            hasChange = true;

                                            // ROUNDING
                                            string roundingDescription = rcRow["SOURCE_BILLING_INCREMENT"] as string;
                                            // Stays null when the billing-increment text is empty
                                            // or unknown. The raw text is still sent separately as
                                            // SOURCE_BILLING_INCREMENT.
                                            decimal? roundingId = null;
                                            if (!string.IsNullOrEmpty(roundingDescription) && roundingsSubSet.Contains(roundingDescription))
                                            {
                                                // SingleOrDefault yields the one match. It throws if
                                                // the description occurs more than once in the
                                                // rounding list.
                                                ImportRatesWindow.Rounding rounding = roundingsSubSet[roundingDescription].SingleOrDefault();
                                                if (rounding != null)
                                                    roundingId = rounding.Id;
                                            }

                                            // CURRENCY
                                            string currencyCode = rcRow["CURRENCY_CODE"] as string;
                                            // Ends up equal to the file's CURRENCY_CODE only when
                                            // that code exists in the loaded currencies; otherwise
                                            // it stays null. The raw code is also sent on its own.
                                            string currencyId = null;
                                            if (!string.IsNullOrEmpty(currencyCode) && currenciesSubSet.Contains(currencyCode))
                                            {
                                                ImportRatesWindow.Currencies currency = currenciesSubSet[currencyCode].SingleOrDefault();
                                                if (currency != null)
                                                    currencyId = currency.Code;
                                            }

                                            // Clear auto-closed flag
                                            const int flagAutoClosed = 0;

                                            // Clears bit 0 of PROPERTIES and leaves the other
                                            // bits. For example, 5 (binary 101) becomes 4 (binary
                                            // 100). A DBNull value is left as it is and reaches
                                            // the server as null.
                                            if (!rcRow.IsDBNull("PROPERTIES"))
                                                rcRow["PROPERTIES"] = (int)(decimal)rcRow["PROPERTIES"] & ~(1 << flagAutoClosed);

                                            // Side flag is 1 for supplier rates and 0 for client
                                            // rates. DIAL_CODE is unboxed directly, so a DBNull
                                            // dial code throws and fails the file. Every other
                                            // column goes through "as", so a DBNull or differently
                                            // typed value becomes null. The output value is
                                            // discarded.
                                            utilsAccessor.InsertChange(_gatewayGroup.Id, _supplierRates ? 1 : 0, (decimal)rcRow["DIAL_CODE"], currencyId,
                                                roundingId, rcRow["CONNECTION_FEE"] as decimal?, rcRow["APPLICABLE_TAXES"] as decimal?, rcRow["CHARGING_TYPE"] as decimal?, rcRow["START_DATE"] as DateTime?, rcRow["END_DATE"] as DateTime?,
                                                rcRow["PRICE1"] as decimal?, rcRow["PRICE2"] as decimal?, rcRow["PRICE3"] as decimal?, rcRow["PRICE4"] as decimal?, rcRow["PRICE5"] as decimal?, rcRow["TIMEFRAMES"] as string, rcRow["PROPERTIES"] as decimal?, rcRow["CHANGE_MODE"] as decimal?,
                                                rcRow["SOURCE_TIMEFRAMES"] as string, rcRow["SOURCE_CHANGE_TYPE"] as string, rcRow["SOURCE_START_DATE"] as DateTime?, rcRow["SOURCE_END_DATE"] as DateTime?, rcRow["SOURCE_CS_DESCRIPTION"] as string,
                                                rcRow["SOURCE_CSCD_COUNTRY"] as string, rcRow["SOURCE_CSCD_AREA"] as string, rcRow["SOURCE_CSCD_TYPE"] as string, rcRow["SOURCE_BILLING_INCREMENT"] as string,
                                                rcRow["CURRENCY_CODE"] as string,
                                                rcRow["AUX1"] as string, rcRow["AUX2"] as string, rcRow["AUX3"] as string, rcRow["AUX4"] as string, rcRow["AUX5"] as string, rcRow["AUX6"] as string, rcRow["AUX7"] as string, rcRow["AUX8"] as string, rcRow["AUX9"] as string, rcRow["AUX10"] as string,
                                                out _);

                                            // Position counts processed rows. Cancel is checked
                                            // after each insert, so a cancel takes effect once the
                                            // current row is written.
                                            if (rni != null)
                                            {
                                                rni.Position++;
                                                if (rni.Cancel)
                                                    break;
                                            }
                                        }
                                    }
                                    catch (Exception workerEx)
                                    {
                                        // The exception is stored rather than thrown because the
                                        // delegate's own exception would never be observed without
                                        // EndInvoke.
                                        workerException = workerEx;
                                    }
                                });

                            // The insert loop runs on a pool thread while this thread waits in
                            // slices of _delay and posts progress.
                            IAsyncResult result = mainResult.BeginInvoke(null, null);
                            // Start of the current speed-measurement window. The rows per second
                            // are recomputed from it every five seconds or more.
                            DateTime speedStart = DateTime.Now;
                            long speedPosition = 0;
                            double speed = 0d;
                            // WaitOne returns false on each timeout, so the body runs once per
                            // _delay until the worker finishes.
                            while (!result.AsyncWaitHandle.WaitOne(_delay, false))
                            {
                                // Passes a cancel request on to the worker, which stops after its
                                // current row.
                                if (_cancel)
                                    rni.Cancel = true;

                                // Uses Position + 1 over maxCount. For example, 49 rows done of
                                // 200 gives 100 * 50 / 200 = 25%. The value is capped at 100; a
                                // negative percentage throws, which fails the import through the
                                // outer catch.
                                int percent = (int)(100 * ((rni.Position + 1) / (float)maxCount));
                                if (percent > 100)
                                    percent = 100;
                                else if (percent < 0)
                                    throw new InvalidOperationException();

                                // Speed and time left
                                int rowsPerStep = 1;
                                DateTime now = DateTime.Now;
                                TimeSpan elapsed = now - speedStart;
                                // Speed is only recomputed once the window passes 5 seconds, after
                                // which the window restarts. For example, 1500 rows in 6 s gives
                                // 250 rows/s. Until the first window closes, speed stays 0.
                                if (elapsed.TotalMilliseconds > 5000d)
                                {
                                    speed = (rni.Position - speedPosition) / elapsed.TotalSeconds / rowsPerStep;
                                    speedPosition = rni.Position;
                                    speedStart = now;
                                }
                                // Remaining rows divided by speed. For example, 10000 rows with
                                // 4000 done at 250 rows/s gives 24 s. A negative result marks the
                                // time as unknown.
                                int secondsLeft = (int)((maxCount - rni.Position) / (rowsPerStep * speed));
                                Boolean unknownTimeLeft = secondsLeft < 0;
                                // Adds the seconds to midnight of year 1, so ToLongTimeString
                                // shows the remaining time as a clock time in the current culture.
                                DateTime timeLeft = new DateTime(1, 1, 1, 0, 0, 0) + new TimeSpan(0, 0, unknownTimeLeft ? 0 : secondsLeft);

                                // File number is shown 1-based. When percent reaches 100, the row
                                // total shows Position instead of maxCount.
                                string message = string.Format("Add file {0} of {1} ... {2} of {3}", fileIndex + 1, _targetFiles.Length, rni.Position, (percent == 100) ? rni.Position : maxCount);
                                // Until a speed has been measured, only the plain message is
                                // posted. After that the message carries speed and time left,
                                // using "--.-" or "--:--" for unknown parts.
                                if (unknownTimeLeft && speed == 0d)
                                    base.PostProgressChanged(percent, message);
                                else
                                    base.PostProgressChanged(percent, new CancelDialogMessage(message, string.Format(" speed {0} row/s, {1}", speed > 0d ? speed.ToString("F1") : "--.-", unknownTimeLeft ? "--:--" : timeLeft.ToLongTimeString())));
                            }
                            // Rethrows the worker's failure wrapped, after the wait loop has
                            // ended. The outer catch reports it, and the remaining files are not
                            // processed.
                            if (workerException != null)
                                throw new TargetInvocationException(workerException);
                        }

                    // A cancelled import skips both closing and reload.
                    if (!_cancel)
                    {
                        // Runs only when at least one row was reached. It passes the merge mode as
                        // its integer value together with the gateway group and the side flag.
                        if (hasChange)
                        {
                            base.PostProgressChanged(0, "Closing other codes..");
                            utilsAccessor.AddImplicithanges((int)_importMode, _gatewayGroup.Id, _supplierRates ? 1 : 0);
                        }

                        // Retrive to the grid
                        base.PostProgressChanged(0, "Query rows count..");
                        // Row count on the server for this gateway group, used as the denominator
                        // for reload progress.
                        int maxRowCount = utilsAccessor.RatesChangesCountForGatewayGroup(_gatewayGroup.Id);

                        base.PostProgressChanged(0, "Retrieving..");

                        {
                            // Clears the caller's table on the dialog's thread when called from
                            // elsewhere. Each table call below (begin load, end load, accept) is
                            // routed the same way.
                            var mainAction = new Action(() =>
                                {
                                    // Cleart table
                                    _ratesChangesTable.Rows.Clear();
                                    _ratesChangesTable.AcceptChanges();
                                });
                            if (_syncInvoke != null && _syncInvoke.InvokeRequired)
                                _syncInvoke.Invoke(mainAction, null);
                            else
                                mainAction.Invoke();
                        }

                        // Prepared as delegates so they can be passed to ISynchronizeInvoke.Invoke
                        // or run inline.
                        Action beginLoadDataAction = () => _ratesChangesTable.BeginLoadData();
                        Action endLoadDataAction = () => _ratesChangesTable.EndLoadData();
                        Action acceptChangesAction = () => _ratesChangesTable.AcceptChanges();

                        // The reader stays open while the worker fills the table from it and is
                        // disposed once loading ends or fails.
                        using (IDataReader reader = utilsAccessor.LoadRatesChangesForGatewayGroup(_gatewayGroup.Id))
                        {
                            try
                            {
                                // BeginLoadData turns off notifications, index maintenance and
                                // constraints while loading. The finally block below always calls
                                // EndLoadData, so the table leaves load mode even on failure or
                                // cancel.
                                if (_syncInvoke != null && _syncInvoke.InvokeRequired)
                                    _syncInvoke.Invoke(beginLoadDataAction, null);
                                else
                                    beginLoadDataAction.Invoke();

                                // New progress state for the reload. Setting its Cancel flag from
                                // the loop below is the only way to signal FillTable.
                                ReaderNotifyInfo rni = new ReaderNotifyInfo { Position = 0 };
                                var subAction = new Action(() =>
                                        {
                                            try
                                            {
                                                // Fills the table from the reader on a pool thread
                                                // and is handed rni for progress.
                                                DataWorker.FillTable(false, _ratesChangesTable, reader, null, rni);
                                            }
                                            catch (Exception workerEx)
                                            {
                                                // Reuses the same variable. It is always null at
                                                // this point, because any earlier worker exception
                                                // was thrown before the reload started.
                                                workerException = workerEx;
                                            }
                                        });

                                IAsyncResult result = subAction.BeginInvoke(null, null);
                                while (!result.AsyncWaitHandle.WaitOne(_delay, false))
                                {
                                    if (_cancel)
                                        rni.Cancel = true;

                                    // Same formula as the insert phase. For example, Position 299
                                    // of 1200 rows gives 100 * 300 / 1200 = 25%.
                                    int percent = (int)(100 * ((rni.Position + 1) / (float)maxRowCount));
                                    if (percent > 100)
                                        percent = 100;
                                    else if (percent < 0)
                                        throw new InvalidOperationException();

                                    base.PostProgressChanged(percent, string.Format("Retrieving... {0} of {1}", rni.Position, (percent == 100) ? rni.Position : maxRowCount));
                                }
                                // Thrown inside the try block, so EndLoadData still runs before
                                // the outer catch reports the error.
                                if (workerException != null)
                                    throw new TargetInvocationException(workerException);
                            }
                            finally
                            {
                                if (_syncInvoke != null && _syncInvoke.InvokeRequired)
                                    _syncInvoke.Invoke(endLoadDataAction, null);
                                else
                                    endLoadDataAction.Invoke();
                            }

                            // Marks the loaded rows as unchanged. It is reached only when loading
                            // finished without an exception.
                            if (_syncInvoke != null && _syncInvoke.InvokeRequired)
                                _syncInvoke.Invoke(acceptChangesAction, null);
                            else
                                acceptChangesAction.Invoke();
                        }
                    }

                    // The cancel flag is checked last, so a cancel that arrives during the reload
                    // is still reported as cancelled.
                    if (_cancel)
                    {
                        PostCompleted(null, true);
                        return;
                    }

                    PostCompleted(null, false);
                    return;
                }
                catch (Exception e)
                {
                    PostCompleted(e, false);
                    return;
                }
            }

            #endregion
        }

        #endregion

        #region Designer Code

        /// <summary>
        /// Disposes the designer container before the base dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. comboEdit1 holds the operator, comboEdit2 the gateway group,
        /// comboEdit4 the files, comboEdit5 and comboEdit6 the time zone, comboEdit7 the merge
        /// mode, comboEdit8 the auto-close date, and cRadioButton3/4 the supplier/client choice.
        /// Behaviors and lists are attached later by Initialize.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboEdit3 = new Bramelor.UI.Editors.ComboEdit();
            this.comboEdit2 = new Bramelor.UI.Editors.ComboEdit();
            this.comboEdit1 = new Bramelor.UI.Editors.ComboEdit();
            this.cRadioButton2 = new Bramelor.UI.CRadioButton();
            this.cRadioButton1 = new Bramelor.UI.CRadioButton();
            this.cLabel2 = new Bramelor.UI.CLabel();
            this.cLabel1 = new Bramelor.UI.CLabel();
            this.cLabel3 = new Bramelor.UI.CLabel();
            this.cLabel4 = new Bramelor.UI.CLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cRadioButton4 = new Bramelor.UI.CRadioButton();
            this.cRadioButton3 = new Bramelor.UI.CRadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cLinkLabel1 = new Bramelor.UI.CLinkLabel();
            this.cButton1 = new Bramelor.UI.CButton();
            this.cLabel5 = new Bramelor.UI.CLabel();
            this.cLabel6 = new Bramelor.UI.CLabel();
            this.cLabel7 = new Bramelor.UI.CLabel();
            this.comboEdit4 = new Bramelor.UI.Editors.ComboEdit();
            this.comboEdit5 = new Bramelor.UI.Editors.ComboEdit();
            this.comboEdit6 = new Bramelor.UI.Editors.ComboEdit();
            this.cLabel8 = new Bramelor.UI.CLabel();
            this.cButton4 = new Bramelor.UI.CButton();
            this.cLabel9 = new Bramelor.UI.CLabel();
            this.comboEdit7 = new Bramelor.UI.Editors.ComboEdit();
            this.cancelOperationUserControl1 = new Bramelor.Application.CancelOperationUserControl();
            this.comboEdit8 = new Bramelor.UI.Editors.ComboEdit();
            this.cLabel10 = new Bramelor.UI.CLabel();
            this.cLabel11 = new Bramelor.UI.CLabel();
            this.cCheckBox1 = new Bramelor.UI.CCheckBox();
            this.panelGeneral.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.cCheckBox1);
            this.panelGeneral.Controls.Add(this.cButton4);
            this.panelGeneral.Controls.Add(this.comboEdit5);
            this.panelGeneral.Controls.Add(this.comboEdit6);
            this.panelGeneral.Controls.Add(this.cLabel6);
            this.panelGeneral.Controls.Add(this.cLabel11);
            this.panelGeneral.Controls.Add(this.cLabel10);
            this.panelGeneral.Controls.Add(this.cLabel9);
            this.panelGeneral.Controls.Add(this.cLabel8);
            this.panelGeneral.Controls.Add(this.cLabel7);
            this.panelGeneral.Controls.Add(this.cLabel5);
            this.panelGeneral.Controls.Add(this.panel4);
            this.panelGeneral.Controls.Add(this.panel2);
            this.panelGeneral.Controls.Add(this.cLabel4);
            this.panelGeneral.Controls.Add(this.cLabel3);
            this.panelGeneral.Controls.Add(this.cLabel1);
            this.panelGeneral.Controls.Add(this.comboEdit3);
            this.panelGeneral.Controls.Add(this.comboEdit4);
            this.panelGeneral.Controls.Add(this.comboEdit8);
            this.panelGeneral.Controls.Add(this.comboEdit7);
            this.panelGeneral.Controls.Add(this.comboEdit2);
            this.panelGeneral.Controls.Add(this.comboEdit1);
            this.panelGeneral.Controls.Add(this.cRadioButton2);
            this.panelGeneral.Controls.Add(this.cRadioButton1);
            this.panelGeneral.Controls.Add(this.cLabel2);
            this.panelGeneral.Controls.Add(this.cancelOperationUserControl1);
            this.panelGeneral.Controls.Add(this.panel1);
            this.panelGeneral.Size = new System.Drawing.Size(432, 545);
            this.comboEdit3.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit3.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DecimalTextBoxEdit;
            this.comboEdit3.Enabled = false;
            this.comboEdit3.Location = new System.Drawing.Point(126, 104);
            this.comboEdit3.Name = "comboEdit3";
            this.comboEdit3.Size = new System.Drawing.Size(303, 19);
            this.comboEdit3.TabIndex = 14;
            this.comboEdit2.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit2.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DecimalTextBoxEdit;
            this.comboEdit2.Location = new System.Drawing.Point(126, 69);
            this.comboEdit2.Name = "comboEdit2";
            this.comboEdit2.RequiredField = true;
            this.comboEdit2.Size = new System.Drawing.Size(303, 19);
            this.comboEdit2.TabIndex = 12;
            this.comboEdit1.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit1.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.SearchSelect;
            this.comboEdit1.Location = new System.Drawing.Point(126, 34);
            this.comboEdit1.Name = "comboEdit1";
            this.comboEdit1.RequiredField = true;
            this.comboEdit1.Size = new System.Drawing.Size(303, 19);
            this.comboEdit1.TabIndex = 11;
            this.cRadioButton2.Enabled = false;
            this.cRadioButton2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cRadioButton2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cRadioButton2.Location = new System.Drawing.Point(6, 102);
            this.cRadioButton2.Name = "cRadioButton2";
            this.cRadioButton2.Size = new System.Drawing.Size(18, 24);
            this.cRadioButton2.TabIndex = 13;
            this.cRadioButton2.TabStop = true;
            this.cRadioButton2.UseVisualStyleBackColor = true;
            this.cRadioButton1.Checked = true;
            this.cRadioButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cRadioButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cRadioButton1.Location = new System.Drawing.Point(6, 33);
            this.cRadioButton1.Name = "cRadioButton1";
            this.cRadioButton1.Size = new System.Drawing.Size(18, 24);
            this.cRadioButton1.TabIndex = 10;
            this.cRadioButton1.TabStop = true;
            this.cRadioButton1.UseVisualStyleBackColor = true;
            this.cLabel2.AutoSize = true;
            this.cLabel2.Enabled = false;
            this.cLabel2.Font = new System.Drawing.Font("Arial", 9F);
            this.cLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel2.Location = new System.Drawing.Point(30, 107);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(73, 15);
            this.cLabel2.TabIndex = 4;
            this.cLabel2.Text = "selected list";
            this.cLabel1.AutoSize = true;
            this.cLabel1.Font = new System.Drawing.Font("Arial", 9F);
            this.cLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel1.Location = new System.Drawing.Point(3, 3);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(42, 15);
            this.cLabel1.TabIndex = 10;
            this.cLabel1.Text = "Import";
            this.cLabel3.AutoSize = true;
            this.cLabel3.Font = new System.Drawing.Font("Arial", 9F);
            this.cLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel3.Location = new System.Drawing.Point(30, 38);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new System.Drawing.Size(45, 15);
            this.cLabel3.TabIndex = 10;
            this.cLabel3.Text = "Carrier";
            this.cLabel4.AutoSize = true;
            this.cLabel4.Font = new System.Drawing.Font("Arial", 9F);
            this.cLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel4.Location = new System.Drawing.Point(30, 73);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new System.Drawing.Size(49, 15);
            this.cLabel4.TabIndex = 10;
            this.cLabel4.Text = "Product";
            this.panel1.Controls.Add(this.cRadioButton4);
            this.panel1.Controls.Add(this.cRadioButton3);
            this.panel1.Location = new System.Drawing.Point(126, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(244, 19);
            this.panel1.TabIndex = 10;
            this.cRadioButton4.AutoSize = true;
            this.cRadioButton4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cRadioButton4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cRadioButton4.Location = new System.Drawing.Point(3, 0);
            this.cRadioButton4.Name = "cRadioButton4";
            this.cRadioButton4.Size = new System.Drawing.Size(88, 19);
            this.cRadioButton4.TabIndex = 1;
            this.cRadioButton4.TabStop = true;
            this.cRadioButton4.Text = "Client rates";
            this.cRadioButton4.UseVisualStyleBackColor = true;
            this.cRadioButton3.AutoSize = true;
            this.cRadioButton3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cRadioButton3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cRadioButton3.Location = new System.Drawing.Point(132, 0);
            this.cRadioButton3.Name = "cRadioButton3";
            this.cRadioButton3.Size = new System.Drawing.Size(102, 19);
            this.cRadioButton3.TabIndex = 2;
            this.cRadioButton3.TabStop = true;
            this.cRadioButton3.Text = "Supplier rates";
            this.cRadioButton3.UseVisualStyleBackColor = true;
            this.panel4.Controls.Add(this.richTextBox1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 345);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.panel4.Size = new System.Drawing.Size(432, 64);
            this.panel4.TabIndex = 20;
            this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(8, 8);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(416, 56);
            this.richTextBox1.TabIndex = 33;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = "";
            this.panel2.Controls.Add(this.cLinkLabel1);
            this.panel2.Controls.Add(this.cButton1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 409);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(432, 39);
            this.panel2.TabIndex = 21;
            this.cLinkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cLinkLabel1.AutoSize = true;
            this.cLinkLabel1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cLinkLabel1.Location = new System.Drawing.Point(256, 14);
            this.cLinkLabel1.Name = "cLinkLabel1";
            this.cLinkLabel1.Size = new System.Drawing.Size(58, 17);
            this.cLinkLabel1.TabIndex = 20;
            this.cLinkLabel1.TabStop = true;
            this.cLinkLabel1.Text = "Cancel";
            this.cLinkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.cLinkLabel1_LinkClicked);
            this.cButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cButton1.Location = new System.Drawing.Point(320, 8);
            this.cButton1.Name = "cButton1";
            this.cButton1.Size = new System.Drawing.Size(104, 25);
            this.cButton1.TabIndex = 19;
            this.cButton1.Text = "Import";
            this.cButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cButton1.UseVisualStyleBackColor = true;
            this.cButton1.Click += new System.EventHandler(this.cButton1_Click);
            this.cLabel5.AutoSize = true;
            this.cLabel5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel5.Location = new System.Drawing.Point(19, 149);
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.Size = new System.Drawing.Size(56, 15);
            this.cLabel5.TabIndex = 15;
            this.cLabel5.Text = "Direction";
            this.cLabel6.AutoSize = true;
            this.cLabel6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel6.Location = new System.Drawing.Point(123, 149);
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.Size = new System.Drawing.Size(69, 15);
            this.cLabel6.TabIndex = 15;
            this.cLabel6.Text = "Origination";
            this.cLabel7.AutoSize = true;
            this.cLabel7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel7.Location = new System.Drawing.Point(19, 181);
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.Size = new System.Drawing.Size(42, 15);
            this.cLabel7.TabIndex = 15;
            this.cLabel7.Text = "File(s)";
            this.comboEdit4.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit4.Location = new System.Drawing.Point(126, 177);
            this.comboEdit4.Name = "comboEdit4";
            this.comboEdit4.Size = new System.Drawing.Size(275, 19);
            this.comboEdit4.TabIndex = 15;
            this.comboEdit5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboEdit5.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit5.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DecimalTextBoxEdit;
            this.comboEdit5.Location = new System.Drawing.Point(126, 211);
            this.comboEdit5.Name = "comboEdit5";
            this.comboEdit5.RequiredField = true;
            this.comboEdit5.Size = new System.Drawing.Size(143, 19);
            this.comboEdit5.TabIndex = 17;
            this.comboEdit6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboEdit6.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit6.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DecimalTextBoxEdit;
            this.comboEdit6.Location = new System.Drawing.Point(275, 211);
            this.comboEdit6.Name = "comboEdit6";
            this.comboEdit6.Size = new System.Drawing.Size(149, 19);
            this.comboEdit6.TabIndex = 18;
            this.cLabel8.AutoSize = true;
            this.cLabel8.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel8.Location = new System.Drawing.Point(19, 211);
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.Size = new System.Drawing.Size(64, 15);
            this.cLabel8.TabIndex = 15;
            this.cLabel8.Text = "Time zone";
            this.cButton4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cButton4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cButton4.Location = new System.Drawing.Point(402, 175);
            this.cButton4.Name = "cButton4";
            this.cButton4.Size = new System.Drawing.Size(22, 22);
            this.cButton4.TabIndex = 16;
            this.cButton4.Text = "...";
            this.cButton4.UseVisualStyleBackColor = true;
            this.cButton4.Click += new System.EventHandler(this.cButton4_Click);
            this.cLabel9.AutoSize = true;
            this.cLabel9.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel9.Location = new System.Drawing.Point(19, 242);
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.Size = new System.Drawing.Size(76, 15);
            this.cLabel9.TabIndex = 15;
            this.cLabel9.Text = "Merge mode";
            this.comboEdit7.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit7.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DecimalTextBoxEdit;
            this.comboEdit7.Location = new System.Drawing.Point(126, 242);
            this.comboEdit7.Name = "comboEdit7";
            this.comboEdit7.RequiredField = true;
            this.comboEdit7.Size = new System.Drawing.Size(298, 19);
            this.comboEdit7.TabIndex = 19;
            this.cancelOperationUserControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cancelOperationUserControl1.Location = new System.Drawing.Point(0, 448);
            this.cancelOperationUserControl1.Name = "cancelOperationUserControl1";
            this.cancelOperationUserControl1.PerfomanceText = null;
            this.cancelOperationUserControl1.ProgressMessage = "";
            this.cancelOperationUserControl1.ProgressText = "";
            this.cancelOperationUserControl1.ProgressTime = "";
            this.cancelOperationUserControl1.ProgressValue = 0;
            this.cancelOperationUserControl1.Size = new System.Drawing.Size(432, 97);
            this.cancelOperationUserControl1.Start = new System.DateTime(((long)(0)));
            this.cancelOperationUserControl1.TabIndex = 21;
            this.comboEdit8.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit8.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DateTimeTextBoxEdit;
            this.comboEdit8.Enabled = false;
            this.comboEdit8.Location = new System.Drawing.Point(126, 274);
            this.comboEdit8.Name = "comboEdit8";
            this.comboEdit8.RequiredField = true;
            this.comboEdit8.Size = new System.Drawing.Size(298, 19);
            this.comboEdit8.TabIndex = 20;
            this.cLabel10.AutoSize = true;
            this.cLabel10.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel10.Location = new System.Drawing.Point(19, 274);
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.Size = new System.Drawing.Size(91, 15);
            this.cLabel10.TabIndex = 15;
            this.cLabel10.Text = "Auto close date";
            this.cLabel11.AutoSize = true;
            this.cLabel11.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel11.Location = new System.Drawing.Point(19, 306);
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.Size = new System.Drawing.Size(63, 15);
            this.cLabel11.TabIndex = 15;
            this.cLabel11.Text = "Auto filling";
            this.cCheckBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cCheckBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cCheckBox1.Location = new System.Drawing.Point(124, 302);
            this.cCheckBox1.Name = "cCheckBox1";
            this.cCheckBox1.Size = new System.Drawing.Size(104, 24);
            this.cCheckBox1.TabIndex = 22;
            this.cCheckBox1.UseVisualStyleBackColor = true;
            // 
            // ImportRatesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ImportRatesDialog";
            this.Size = new System.Drawing.Size(456, 590);
            this.panelGeneral.ResumeLayout(false);
            this.panelGeneral.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Designer component container, disposed in Dispose.
        /// </summary>
        private IContainer components = null;

        private Bramelor.UI.Editors.ComboEdit comboEdit3;
        private Bramelor.UI.Editors.ComboEdit comboEdit2;
        private Bramelor.UI.Editors.ComboEdit comboEdit1;
        private Bramelor.UI.CRadioButton cRadioButton2;
        private Bramelor.UI.CRadioButton cRadioButton1;
        private Bramelor.UI.CLabel cLabel2;
        private Bramelor.UI.CLabel cLabel4;
        private Bramelor.UI.CLabel cLabel3;
        private Bramelor.UI.CLabel cLabel1;
        private System.Windows.Forms.Panel panel1;
        private Bramelor.UI.CRadioButton cRadioButton4;
        private Bramelor.UI.CRadioButton cRadioButton3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Panel panel2;
        private Bramelor.UI.CLinkLabel cLinkLabel1;
        private Bramelor.UI.CButton cButton1;
        private Bramelor.UI.CLabel cLabel6;
        private Bramelor.UI.CLabel cLabel7;
        private Bramelor.UI.CLabel cLabel5;
        private Bramelor.UI.Editors.ComboEdit comboEdit4;
        private Bramelor.UI.Editors.ComboEdit comboEdit5;
        private Bramelor.UI.Editors.ComboEdit comboEdit6;
        private Bramelor.UI.CLabel cLabel8;
        private Bramelor.UI.CButton cButton4;
        private Bramelor.UI.CLabel cLabel9;
        private Bramelor.UI.Editors.ComboEdit comboEdit7;
        private Bramelor.Application.CancelOperationUserControl cancelOperationUserControl1;
        private Bramelor.UI.CLabel cLabel10;
        private Bramelor.UI.Editors.ComboEdit comboEdit8;
        private Bramelor.UI.CCheckBox cCheckBox1;
        private Bramelor.UI.CLabel cLabel11;
        #endregion

        #region - Data fields -

        /// <summary>
        /// Non-null only while an import runs. It is set when the command starts, cleared in its
        /// completion handler, and used by the progress control's cancel button.
        /// </summary>
        private IAsyncCommand _activeCommand;
        private DbManager _dbManager;
        /// <summary>
        /// Caller's table, handed to the command for the reload.
        /// </summary>
        private RatesChangesDataSet.RATES_CHANGESDataTable _ratesChangesTable;
        /// <summary>
        /// Optional callback run just before import. When it is absent, the server's fill-default
        /// flag is set from AutoFilling instead.
        /// </summary>
        private Action _beforeImport;
        /// <summary>
        /// Current file selection. It is null or empty when none is chosen, which makes the Import
        /// button close the dialog without importing.
        /// </summary>
        private FileInfo[] _targetFiles;

        #endregion

        #region - Constructors -

        /// <summary>
        /// Builds the controls only. Initialize must be called before any values are set.
        /// </summary>
        public ImportRatesDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Presets the editors and needs Initialize to have run first, because it reads the
        /// behaviors' lists. Setting the operator fires the handler that loads that operator's
        /// gateway groups, so the group lookup that follows can succeed. First throws when
        /// operatorId or gwgrId is not in the lists.
        /// </summary>
        public void InitializeEditors(Action beforeImport, Int32 operatorId, Int32 gwgrId, Boolean supplierRates, FileInfo[] targetFiles, Int32 gmtShift, ImportRatesWindow.ImportMode importMode, DateTime? autoCloseDate)
        {
            #region - Initialize handlers -

            _beforeImport = beforeImport;
            #endregion

            #region - Initialize editors -

            // OPERATORS
            SearchSelectBehavior behavior = comboEdit1.Behavior as SearchSelectBehavior;
            // Same operator icon that Initialize assigns to the search box.
            behavior.TextBoxImage = Bramelor.Interconnect.Properties.Resources._operator;
            // Firing ValueChanged here fills comboEdit2's dictionary for this operator.
            comboEdit1.Value = behavior.SourceList.Cast<ImportRatesWindow.Operator>().First(x => operatorId == x.Id);

            // GATEWAY GROUPS
            DropDownListBehavior _gwgrListBehavior = comboEdit2.Behavior as DropDownListBehavior;

            // Searches the groups just loaded for the operator above. The operator must be set
            // first or the dictionary is empty.
            comboEdit2.Value = _gwgrListBehavior.SourceDictionary.Select(x => x.Value).First(x => gwgrId == (x as ImportRatesWindow.GatewayGroup).Id);

            // Radio choice drives both SupplierRates and the direction label through the
            // CheckedChanged handler.
            if (supplierRates)
                cRadioButton3.Checked = true;
            else
                cRadioButton4.Checked = true;


            // FILE(S)
            comboEdit4.Value = targetFiles != null ? string.Join(", ", targetFiles.Select(x1 => x1.FullName).ToArray()) : null;
            // Stored without an existence check; the Import button checks that the files exist.
            _targetFiles = targetFiles;

            // TIMEZONE
            comboEdit5.Value = gmtShift;

            // Firing ValueChanged enables comboEdit8 unless the mode is ChangesOnly.
            comboEdit7.Value = importMode;

            // AUTOCLOSEDATE
            comboEdit8.Value = autoCloseDate;
            #endregion
        }
        #endregion

        #region - Public Properties -

        /// <summary>
        /// Forwarded to the server as the fill-default flag when no before-import callback is
        /// given.
        /// </summary>
        public Boolean AutoFilling
        {
            get { return cCheckBox1.Checked; }
        }

        /// <summary>
        /// Keeps only existing files whose extension is exactly ".zcsv" or ".csv"; the comparison
        /// is case-sensitive. For example, {"a.csv", "b.txt"} keeps only a.csv. When nothing
        /// matches, the previous selection stays.
        /// </summary>
        public void InitializeExternal(String[] args)
        {
            FileInfo[] targetFiles = args.
                Select(z => new FileInfo(z)).
                Where(z => z.Exists && (z.Extension == ".zcsv" || z.Extension == ".csv")).
                ToArray();
            if (targetFiles.Length > 0)
            {
                comboEdit4.Value = targetFiles != null ? String.Join(", ", targetFiles.Select(x1 => x1.FullName).ToArray()) : null;
                _targetFiles = targetFiles;
            }
        }

        /// <summary>
        /// Loads the operators, builds every list behavior and wires all editor handlers. Each call
        /// adds the handlers again, so it belongs once, right after construction.
        /// </summary>
        public void Initialize(DbManager dbManager, RatesChangesDataSet.RATES_CHANGESDataTable ratesChangesTable, Boolean autoFilling)
        {
            _dbManager = dbManager;
            _ratesChangesTable = ratesChangesTable;

            cCheckBox1.Checked = autoFilling;

            #region - OPERATORS -
            SearchSelectBehavior operatorsListBehavior = new SearchSelectBehavior();
            DictionariesUtilsAccessor dictionariesAccessor;
            {
                // OPERATORS
                operatorsListBehavior.TextBoxImage = Bramelor.Interconnect.Properties.Resources._operator;

                // Captured by the operator handler below and reused to load gateway groups on each
                // operator change.
                dictionariesAccessor = DataAccessor.CreateInstance<DictionariesUtilsAccessor>(_dbManager);
                using (IDataReader reader = dictionariesAccessor.LoadAllOperators())
                {
                    List<ImportRatesWindow.Operator> operators = new List<ImportRatesWindow.Operator>();
                    DataWorker.FillList(operators, reader, dictionariesAccessor.GetOperatorsDefaultReaderColumnsMappging());
                    operatorsListBehavior.SourceList = operators.Cast<Object>().ToArray();
                    // Operators are shown by FactName in the search box.
                    operatorsListBehavior.DisplayMember = "FactName";
                }
            }
            #endregion

            #region - GATEWAY GROUPS -
            // Starts empty. It is filled only by the operator handler.
            DropDownListBehavior gwgrListBehavior = new DropDownListBehavior();
            #endregion

            #region - Initialize comboEdits -
            // On each operator change, reloads that operator's gateway groups into comboEdit2's
            // list, or clears the list when no operator is selected.
            comboEdit1.ValueChanged += (x, y) =>
            {
                ImportRatesWindow.Operator operator1 = (x as ComboEdit).Value as ImportRatesWindow.Operator;
                if (operator1 != null)
                {
                    using (IDataReader reader = dictionariesAccessor.LoadGatewayGroupsForOperator(operator1.Id))
                    {
                        List<ImportRatesWindow.GatewayGroup> gatewayGroups = new List<ImportRatesWindow.GatewayGroup>();
                        DataWorker.FillList(gatewayGroups, reader, dictionariesAccessor.GetGatewayGroupsDefaultReaderColumnsMappging());

                        // Cleared before refilling so groups of the previous operator do not
                        // remain.
                        gwgrListBehavior.SourceDictionary.Clear();

                        foreach (var gatewayGroup in gatewayGroups)
                            // Fixed "An item with the same key has already been added.".
                            // Occured when gatewayGroup name is duplicated
                            if (gwgrListBehavior.SourceDictionary.ContainsKey(gatewayGroup.Name))
                            {
                                // Repeated names get a numeric suffix starting at 2. For example,
                                // three groups named "Main" become "Main", "Main:2" and "Main:3",
                                // because the loop increments until it finds an unused key.
                                Int32 i = 1;
                                while (gwgrListBehavior.SourceDictionary.Contains(string.Format("{0}:{1}", gatewayGroup.Name, ++i)));
                                gwgrListBehavior.SourceDictionary.Add(string.Format("{0}:{1}", gatewayGroup.Name, i), gatewayGroup);
                            }
                            else
                                gwgrListBehavior.SourceDictionary.Add(gatewayGroup.Name, gatewayGroup);
                    }

                    // A single group is selected automatically. Otherwise the field is emptied
                    // and, being required, must be chosen by hand.
                    comboEdit2.Value = gwgrListBehavior.SourceDictionary.Count == 1 ? gwgrListBehavior.SourceDictionary.Single().Value : null;
                }
                else
                {
                    // Removing the operator also removes the group choice and its list.
                    comboEdit2.Value = null;
                    gwgrListBehavior.SourceDictionary.Clear();
                }
            };
            // Behaviors are assigned after the handler is attached.
            comboEdit1.Behavior = operatorsListBehavior;
            comboEdit2.Behavior = gwgrListBehavior;
            #endregion

            #region - Initialize comboEdit7 list -

            // Merge modes are keyed by their description text and hold the enum value.
            DropDownListBehavior modeListBehavior = new DropDownListBehavior();
            {
                modeListBehavior.SourceDictionary.Add(ImportRatesWindow.ImportMode.FullAZ.GetDescription(), ImportRatesWindow.ImportMode.FullAZ);
                modeListBehavior.SourceDictionary.Add(ImportRatesWindow.ImportMode.Countries.GetDescription(), ImportRatesWindow.ImportMode.Countries);
                modeListBehavior.SourceDictionary.Add(ImportRatesWindow.ImportMode.ChangesOnly.GetDescription(), ImportRatesWindow.ImportMode.ChangesOnly);
            }
            comboEdit7.Behavior = modeListBehavior;
            comboEdit7.ValueChanged += (object x, EventArgs y) =>
            {
                // The auto-close date applies only to modes other than ChangesOnly, matching the
                // import step that stores it only then.
                if (comboEdit7.Value == null || ((ImportRatesWindow.ImportMode)comboEdit7.Value) == ImportRatesWindow.ImportMode.ChangesOnly)
                    comboEdit8.Enabled = false;
                else
                    comboEdit8.Enabled = true;
            };
            // ChangesOnly is the default, so the date editor starts disabled.
            comboEdit7.Value = ImportRatesWindow.ImportMode.ChangesOnly;
            #endregion

            #region - Initialize comboEdit5/6 -
            // TIMEZONE
            DropDownListBehavior tz1 = new DropDownListBehavior();
            {
                tz1.AllowSort = false;
                // gmt counts half hours from -24 to 26, that is -12:00 to +13:00, and the stored
                // value is that count. For example, 3 gives "GMT+1:30", -3 gives "GMT-1:30"
                // (integer division truncates to -1), -1 gives "GMT-0:30" and 0 gives "GMT".
                for (int gmt = -24; gmt <= 26; gmt++)
                {
                    string _gmt = gmt % 2 == 0 ? Math.Abs(gmt / 2).ToString() : Math.Abs(gmt / 2).ToString() + ":30";
                    _gmt = "GMT" + (gmt >= 0 ? "+" : "-") + _gmt;
                    if (gmt == 0) _gmt = "GMT";
                    tz1.SourceDictionary.Add(_gmt, gmt);
                }
            }
            comboEdit5.Behavior = tz1;

            // Initial shift of 0, shown as "GMT".
            int controlIndex = 0;
            DropDownListBehavior tz2 = new DropDownListBehavior();
            {
                // One entry per GmtSynonyms name, so several names can share a value. Those values
                // are compared with and assigned to comboEdit5 through plain int casts, so they
                // are read as the same half-hour counts.
                foreach (string itemName in Enum.GetNames(typeof(GmtSynonyms)))
                    tz2.SourceDictionary.Add(itemName, new KeyValuePair<string, GmtSynonyms>(itemName, (GmtSynonyms)Enum.Parse(typeof(GmtSynonyms), itemName)));
            }
            // Set behavior
            comboEdit6.Behavior = tz2;

            // Silent change event params
            var setComboEdit5ValueSilent = false;
            // These flags keep the two handlers from re-triggering each other. Each side sets the
            // other's flag while writing to it.
            var setComboEdit6ValueSilent = false;

            // Setup handlers
            comboEdit5.ValueChanged += (x, y) =>
            {
                if (!setComboEdit5ValueSilent)
                {
                    // An empty shift empties the synonym box without running its handler.
                    if (comboEdit5.Value == null)
                    {
                        setComboEdit6ValueSilent = true;
                        try { comboEdit6.Value = null; }
                        finally { setComboEdit6ValueSilent = false; }
                        return;
                    }

                    // Picks the synonym with the same value, taking the first by name. For 0 only
                    // a name equal to "GMT" is accepted. With no match the default pair has a null
                    // Key, and the synonym box is cleared.
                    Int32 target = (Int32)comboEdit5.Value;
                    IEnumerable<KeyValuePair<String, object>> items1 = tz2.SourceDictionary.Where(Pair => (int)((KeyValuePair<string, GmtSynonyms>)Pair.Value).Value == target).OrderBy(Pair => Pair.Key);
                    KeyValuePair<string, object> item;
                    if (target == 0)
                        item = items1.Where(z => z.Key == "GMT").FirstOrDefault();
                    else
                        item = items1.FirstOrDefault();

                    setComboEdit6ValueSilent = true;
                    try { comboEdit6.Value = item.Key != null ? item.Value : null; }
                    finally { setComboEdit6ValueSilent = false; }
                }
            };
            comboEdit6.ValueChanged += (x, y) =>
            {
                if (!setComboEdit6ValueSilent)
                {
                    // Clearing the synonym clears the shift. comboEdit5's handler then clears
                    // comboEdit6 silently, which has no further effect.
                    if (comboEdit6.Value == null)
                    {
                        comboEdit5.Value = null;
                        return;
                    }

                    // Copies the synonym's value into the shift silently, so comboEdit5's handler
                    // does not choose a different synonym with the same value.
                    GmtSynonyms gmt = ((KeyValuePair<string, GmtSynonyms>)comboEdit6.Value).Value;
                    setComboEdit5ValueSilent = true;
                    try { comboEdit5.Value = (int)gmt; }
                    finally { setComboEdit5ValueSilent = false; }
                }
            };
            // Runs comboEdit5's handler once so comboEdit6 shows the matching synonym from the
            // start.
            comboEdit5.Value = controlIndex;
            // Direction label
            cRadioButton4.CheckedChanged += (object x, EventArgs y) =>
            {
                if (cRadioButton3.Checked)
                    cLabel6.Text = "Origination";
                else
                    cLabel6.Text = "Termination";
            };

            #endregion

            #region -  -
            // Checking client and then supplier makes the label handler run, and supplier rates
            // end up as the default.
            cRadioButton4.Checked = true;
            cRadioButton3.Checked = true;

            // The file box cannot be typed in. Files arrive through the browse button, drag-drop
            // or presets, and the Delete key clears them.
            comboEdit4.GetTextBox().ReadOnly = true;

            comboEdit4.AllowDrop = true;
            // DragEnter accepts any offered effect; DragOver then narrows it to supported data.
            comboEdit4.DragEnter += (object x, DragEventArgs y) => y.Effect = y.AllowedEffect;

            // Shell file drops are always shown as copy. Virtual-file data is accepted only when
            // it also carries file contents and its first name ends in .zcsv or .csv. Anything
            // else is refused.
            comboEdit4.DragOver += (object x, DragEventArgs y) =>
                {
                    if (y.Data.GetDataPresent(DataFormats.FileDrop))
                    {
                        y.Effect = DragDropEffects.Copy;
                    }
                    else if (y.Data.GetDataPresent("FileGroupDescriptor"))
                    {
                        String data = null;
                        using (MemoryStream fileGroupDescriptorStream = y.Data.GetData("FileGroupDescriptor") as MemoryStream)
                        {
                            Byte[] fileGroupDescriptor = new Byte[fileGroupDescriptorStream.Length];
                            fileGroupDescriptorStream.Read(fileGroupDescriptor, 0, (Int32)fileGroupDescriptorStream.Length);
                            StringBuilder nameBuilder = new StringBuilder();
                            // The name is read from offset 76, one byte per character, up to the
                            // first zero byte.
                            for (Int32 i = 76; fileGroupDescriptor[i] != 0; i++)
                                nameBuilder.Append(Convert.ToChar(fileGroupDescriptor[i]));
                            data = nameBuilder.ToString();
                        }

                        if (!String.IsNullOrEmpty(data) && y.Data.GetDataPresent("FileContents") && (Path.GetExtension(data) == ".zcsv" || Path.GetExtension(data) == ".csv"))
                            y.Effect = DragDropEffects.Copy;
                        else
                            y.Effect = DragDropEffects.None;
                    }
                    else
                    {
                        y.Effect = DragDropEffects.None;
                    }
                };
            comboEdit4.DragLeave += (object x, EventArgs y) =>
                {
                    this.ToString();
                };
            // Shell drops are filtered the same way as InitializeExternal. A virtual file is
            // written to the temp folder under its own name and becomes the only selected file.
            // The browse button shows a load indicator while it is written.
            comboEdit4.DragDrop += (object x, DragEventArgs y) =>
                {
                    if (y.Data.GetDataPresent(DataFormats.FileDrop, false))
                    {
                        String[] data = y.Data.GetData(DataFormats.FileDrop) as String[];
                        if (data != null && data.Length > 0)
                        {
                            FileInfo[] targetFiles = data.
                                Select(z => new FileInfo(z)).
                                Where(z => z.Exists && (z.Extension == ".zcsv" || z.Extension == ".csv")).
                                ToArray();
                            if (targetFiles.Length > 0)
                            {
                                comboEdit4.Value = targetFiles != null ? String.Join(", ", targetFiles.Select(x1 => x1.FullName).ToArray()) : null;
                                _targetFiles = targetFiles;
                            }
                        }
                    }
                    else if (y.Data.GetDataPresent("FileGroupDescriptor"))
                    {
                        try
                        {
                            cButton4.StartLoadIndicator();

                            String data = null;
                            using (MemoryStream fileGroupDescriptorStream = y.Data.GetData("FileGroupDescriptor") as MemoryStream)
                            {
                                Byte[] fileGroupDescriptor = new Byte[fileGroupDescriptorStream.Length];
                                fileGroupDescriptorStream.Read(fileGroupDescriptor, 0, (Int32)fileGroupDescriptorStream.Length);
                                StringBuilder nameBuilder = new StringBuilder();
                                for (Int32 i = 76; fileGroupDescriptor[i] != 0; i++)
                                    nameBuilder.Append(Convert.ToChar(fileGroupDescriptor[i]));
                                data = nameBuilder.ToString();
                            }

                            if (!String.IsNullOrEmpty(data) && y.Data.GetDataPresent("FileContents") && (Path.GetExtension(data) == ".zcsv" || Path.GetExtension(data) == ".csv"))
                            {
                                // Get file mane
                                String fileName = Path.Combine(Path.GetTempPath(), Path.GetFileName(data));
                                // A leftover temp file with the same name is deleted and replaced
                                // by the dropped contents.
                                if (File.Exists(fileName))
                                    File.Delete(fileName);

                                // Get file data
                                using (MemoryStream fileContentsStream = y.Data.GetData("FileContents") as MemoryStream)
                                {
                                    Byte[] fileContents = new Byte[fileContentsStream.Length];
                                    fileContentsStream.Read(fileContents, 0, (Int32)fileContentsStream.Length);
                                    using (FileStream fileStream = new FileStream(fileName, FileMode.Create))
                                    {
                                        fileStream.Write(fileContents, 0, fileContents.Length);
                                    }
                                }

                                // The selection changes only if the temp file was actually
                                // created.
                                if (File.Exists(fileName))
                                {
                                    FileInfo[] targetFiles = new FileInfo[] { new FileInfo(fileName) };
                                    comboEdit4.Value = targetFiles != null ? String.Join(", ", targetFiles.Select(x1 => x1.FullName).ToArray()) : null;
                                    _targetFiles = targetFiles;
                                }
                            }
                        }
                        finally
                        {
                            cButton4.StopLoadIndicator();
                        }
                    }
                };

            // Delete is the only way to empty the read-only file box. It clears both the shown
            // text and _targetFiles.
            comboEdit4.GetTextBox().KeyDown += (object x, KeyEventArgs y) =>
                {
                    switch (y.KeyCode)
                    {
                        case Keys.Delete:
                            comboEdit4.Value = null;
                            _targetFiles = null;
                            break;
                    }
                };
            #endregion
        }

        /// <summary>
        /// Hides the progress control and shrinks the dialog by its height less 36 pixels, then
        /// sets the title and wires the progress control's cancel button.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Hide cancel button
            cancelOperationUserControl1.Visible = false;
            Height += 36;
            Height -= cancelOperationUserControl1.Height;

            Text = "Import Rates";

            // Setup handlers
            cancelOperationUserControl1.CancelButton.Click += (object x, EventArgs y) =>
                {
                    // Cancel works only while a command runs. The button is disabled after the
                    // first press, so the command is asked to cancel once.
                    if (_activeCommand != null && cancelOperationUserControl1.CancelButton.Enabled)
                    {
                        _activeCommand.CancelAsync();
                        cancelOperationUserControl1.CancelButton.Enabled = false;
                    }
                };
        }

        /// <summary>
        /// Lets the user choose one or more files. FilterIndex is 1-based, so 3 preselects the
        /// combined .zcsv/.csv filter.
        /// </summary>
        private void cButton4_Click(Object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.FilterIndex = 3;
                ofd.RestoreDirectory = true;
                ofd.Multiselect = true;
                ofd.Filter = "zcsv files (*.zcsv)|*.zcsv|csv files (*.csv)|*.csv|all supported data files|*.zcsv;*.csv";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    comboEdit4.Value = string.Join(", ", ofd.FileNames.ToArray());
                    _targetFiles = ofd.FileNames.Select(x => new FileInfo(x)).ToArray();
                }
            }
        }




        /// <summary>
        /// False only when an import completes without error or there were no files to import. The
        /// cancel link, a cancelled command or an error set it to true.
        /// </summary>
        public Boolean Canceled
        {
            get;
            private set;
        }


        /// <summary>
        /// True when supplier rates are chosen. This becomes the side flag 1 sent to the server;
        /// client rates send 0.
        /// </summary>
        public Boolean SupplierRates
        {
            get { return cRadioButton3.Checked; }
        }

        public ImportRatesWindow.Operator Operator
        {
            get
            {
                return comboEdit1.Value as ImportRatesWindow.Operator;
            }
        }

        public ImportRatesWindow.GatewayGroup GatewayGroup
        {
            get
            {
                return comboEdit2.Value as ImportRatesWindow.GatewayGroup;
            }
        }

        public FileInfo[] TargetFiles
        {
            get
            {
                return _targetFiles;
            }
        }

        /// <summary>
        /// Unboxes the shift in half-hour units. An empty comboEdit5 makes the cast throw; the
        /// field is required.
        /// </summary>
        public int GMTShift
        {
            get
            {
                return (int)comboEdit5.Value;
            }
        }

        /// <summary>
        /// Unboxes the merge mode. An empty comboEdit7 makes the cast throw; the field is required.
        /// </summary>
        public ImportRatesWindow.ImportMode ImportMode
        {
            get
            {
                return (ImportRatesWindow.ImportMode)comboEdit7.Value;
            }
        }
        /// <summary>
        /// Returns null when the editor has no valid value or holds something other than a
        /// DateTime.
        /// </summary>
        public DateTime? AutoCloseDate
        {
            get
            {
                object _autoCloseDate;
                if (!comboEdit8.TryGetValue(out _autoCloseDate))
                    return default(DateTime?);

                return _autoCloseDate as DateTime?;
            }
        }

        #endregion

        #region - implementation handlers -

        private void cButton1_Click(object sender, EventArgs e)
        {
            RunImportFileToServer();
        }

        /// <summary>
        /// Validates the form and checks that every file still exists. It then runs the
        /// before-import step, stores the auto-close date if needed, and either closes the dialog
        /// (no files) or starts the background command with the UI locked.
        /// </summary>
        private void RunImportFileToServer()
        {
            // ValidateActiveContext takes one callback for invalid fields and one for empty
            // required fields. Each shows a balloon on the Import button, and a false result stops
            // the import.
            if (!this.ValidateActiveContext(() =>
                {
                    cButton1.ShowBalloon("Incorrect data in field(s)", "Please correct all errors and try again", ToolTipIcon.Error, AnchorStyles.Top, cButton1.ClientRectangle, 5000);
                }, () =>
                {
                    cButton1.ShowBalloon("Required fields are empty", "Please fill in all required field marked in yellow color", ToolTipIcon.Error, AnchorStyles.Top, cButton1.ClientRectangle, 5000);
                }))
                return;

            // Validate files
            if (_targetFiles != null && !_targetFiles.All(x => File.Exists(x.FullName)))
            {
                cButton1.ShowBalloon("File is not exist", "Can’t import Mapping result because tab with Mapping result in Rate Manager has been closed.\nPlease run Mapping and then try to import again not closing the tab with Mapping result until import is finished", ToolTipIcon.Error, AnchorStyles.Top, cButton1.ClientRectangle, 5000);
                return;
            }

            #region - Before import -
            // The caller's callback replaces the default step of sending the AutoFilling flag to
            // the server.
            if (_beforeImport != null)
            {
                _beforeImport();
            }
            else
            {
                var accessor = DataAccessor.CreateInstance<RatesChangesUtilsAccessor>(_dbManager);
                accessor.SetFillDefaultValues(AutoFilling ? 1 : 0);
            }
            #endregion

            DateTime start = DateTime.Now;

            #region - Commit -
            // For FullAZ and Countries, the auto-close date is stored as the "end_date_auto_close"
            // default for this gateway group and side. It is formatted with
            // WeekDaysTimeTable.RecommendCulture.
            if (!(/* not */ ImportMode == ImportRatesWindow.ImportMode.ChangesOnly))
            {
                // Store auto close date
                var accessor = DataAccessor.CreateInstance<RatesChangesUtilsAccessor>();
                accessor.SetDefaultValue(GatewayGroup.Id, SupplierRates ? 1 : 0, "end_date_auto_close", null, null, (comboEdit8.Value as IFormattable).ToString(null, WeekDaysTimeTable.RecommendCulture));
            }

            // With no files there is nothing to import, and the dialog closes as not cancelled.
            if (TargetFiles == null || TargetFiles.Length == 0)
            {
                Canceled = false;
                HideDialog();
            }
            else
            {
                #region - Import -
                // Passes the dialog as the ISynchronizeInvoke so the command can route table calls
                // to this thread.
                _activeCommand = new ImportFileToServerCommand(
                        this,
                        _dbManager,
                        TargetFiles,
                        _ratesChangesTable,
                        GatewayGroup,
                        SupplierRates,
                        ImportMode
                    );

                // Setup evetns
                _activeCommand.ExecuteProgressChanged += (object x, ProgressChangedEventArgs y) =>
                    {
                        // A CancelDialogMessage carries both the message and the speed text. A
                        // plain string clears the speed text.
                        if (y.UserState is CancelDialogMessage)
                        {
                            CancelDialogMessage userState = y.UserState as CancelDialogMessage;
                            cancelOperationUserControl1.ProgressMessage = userState.Message;
                            cancelOperationUserControl1.PerfomanceText = userState.Perfomance;
                        }
                        else
                        {
                            cancelOperationUserControl1.ProgressMessage = y.UserState as String;
                            cancelOperationUserControl1.PerfomanceText = null;
                        }
                        cancelOperationUserControl1.ProgressValue = y.ProgressPercentage;
                        cancelOperationUserControl1.ProgressText = y.ProgressPercentage.ToString() + "%";
                        y.UserState.ToString();
                    };
                // Restores the layout and controls and clears _activeCommand. On error a message
                // box is shown and the dialog stays open with Canceled true. On cancel it stays
                // open the same way. Only success closes it.
                _activeCommand.ExecuteCompleted += (x, y) =>
                    {
                        cancelOperationUserControl1.Timer.Enabled = false;

                        // Hide cancel button
                        cancelOperationUserControl1.Visible = false;
                        // Reverses the growth applied when the import started.
                        Height -= cancelOperationUserControl1.Height;
                        Height += 4;

                        panel2.Enabled = true;

                        UIEnabled = true;
                        Invalidate(false);

                        TimeSpan delta = (DateTime.Now - start);

                        // Reset command
                        _activeCommand = null;

                        if (y.Error != null)
                        {
                            ControlExtension.MessageBoxShow(ApplicationWindow.Infrastructure.Tree, new MessageBoxEventArgs(ModalLevel.Application, MessageBoxIcon.Hand, DialogButtons.OK, "Executing operation", "Operation down.", y.Error.GetExceptionExtendedMessage(true), null, y.Error.GetTechnicalInfo()), delegate(DialogPushedButton z) { });
                            Canceled = true;
                        }
                        else if (y.Cancelled)
                        {
                            Canceled = true;
                            return;
                        }
                        else
                        {
                            Canceled = false;
                            HideDialog();
                        }

                    };
                #endregion

                // Show cancel button
                cancelOperationUserControl1.Visible = true;
                // Grows the dialog to show the progress control, 4 pixels less than its height.
                Height += cancelOperationUserControl1.Height;
                Height -= 4;

                // Disables the Import button and cancel link, so during a run the progress
                // control's cancel button is the only way to stop.
                panel2.Enabled = false;

                UIEnabled = false;
                Invalidate(false);

                cancelOperationUserControl1.Start = DateTime.Now;
                cancelOperationUserControl1.Timer.Enabled = true;
                cancelOperationUserControl1.ProgressMessage = "Initializing...";
                cancelOperationUserControl1.CancelButton.Enabled = true;
                // Starts the command; progress and completion then arrive through the handlers
                // above.
                _activeCommand.ExecuteAsync();
            }
            #endregion
        }

        /// <summary>
        /// Locks or unlocks the input editors for the duration of an import. On unlock, comboEdit8
        /// is re-enabled only for modes other than ChangesOnly.
        /// </summary>
        private Boolean UIEnabled
        {
            get
            {
                return panel1.Enabled;
            }
            set
            {
                panel1.Enabled = value;
                cRadioButton1.Enabled = value;
                comboEdit1.Enabled = value;
                comboEdit2.Enabled = value;
                comboEdit4.Enabled = value;
                comboEdit5.Enabled = value;
                comboEdit6.Enabled = value;
                comboEdit7.Enabled = value;
                cButton4.Enabled = value;

                if (value)
                    comboEdit8.Enabled = !(ImportMode == ImportRatesWindow.ImportMode.ChangesOnly);
                else
                    comboEdit8.Enabled = value;
            }
        }
        #endregion

        /// <summary>
        /// panel2 is disabled while an import runs, so this link only closes the dialog before or
        /// after an import, reporting it as cancelled.
        /// </summary>
        private void cLinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Report to cancel process
            Canceled = true;

            // Assign closing dialog code
            HideDialog();
        }
    }
}
