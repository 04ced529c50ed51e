/*
 * Runs the window's long operations and filters its list of rate changes by dial code. ApplyRows,
 * SubmitChanges and RunCommand each store the command in _activeCommand, show a CancelDialog that
 * displays its progress, and clear _activeCommand again in ExecuteCompleted. While a command is
 * stored, any further request returns at once. ApplyRows and SubmitChanges also turn off events on
 * both grid sources until the command completes. goButton_Click turns typed dial codes into a
 * DataView row filter through GetFilter and reports how many of the codes match, using InList.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Bramelor.Application;
using Bramelor.Application.Tests;
using Bramelor.Interconnect;
using Bramelor.Starter;
using Bramelor.UI;
using Bramelor.UI.Grid;
using Bramelor.UI.Editors;
using System.Windows.Forms.Integration;
using BLToolkit.DataAccess;

#endregion

namespace Bramelor.Interconnect.App
{
    public partial class ImportRatesWindow : ApplicationWindow
    {
        /// <summary>
        /// Applies pending row edits through ApplyRowsCommand; on success the changes are accepted
        /// and the window is left. It refuses to start when a command is running, when no row has
        /// pending changes, or when an added row has DIAL_CODE 0.
        /// </summary>
        void ApplyRows(bool gotoEditRates)
        {
            if (_activeCommand != null)
                return;

            // Looks for any row that is added, modified or deleted; if none is found there is
            // nothing to apply.
            var findRow = _ratesChangesTable.Cast<RatesChangesDataSet.RATES_CHANGESRow>().FirstOrDefault(x => x.RowState == DataRowState.Added || x.RowState == DataRowState.Modified || x.RowState == DataRowState.Deleted);
            if (findRow == null)
            {
                cButton5.ShowBalloon("Apply rows", "No changes in rows",  ToolTipIcon.Warning, AnchorStyles.Top, cButton5.ClientRectangle, 5000);
                return;
            }

            // RowState is tested first so that the DIAL_CODE indexer is reached only for added
            // rows; a deleted row would throw if its values were read.
            findRow = _ratesChangesTable.Cast<RatesChangesDataSet.RATES_CHANGESRow>().FirstOrDefault(x => (x.RowState == DataRowState.Added) && (decimal)x["DIAL_CODE"] == 0);
            if (findRow != null)
            {
                cButton5.ShowBalloon("Apply rows", "Don't process new change with dialcode '0'", ToolTipIcon.Warning, AnchorStyles.Top, cButton5.ClientRectangle, 5000);
                return;
            }


            // CurrentRowIndex -1 means there is no current row, so null is stored instead of a
            // CHANGE_ID.
            _prevCurrentId = (bramelorGrid1.SourceController.CurrentRowIndex == -1) ? null : (decimal?)(bramelorGrid1.SourceController.CurrentRow.RowValue as RatesChangesDataSet.RATES_CHANGESRow).GetValue<decimal>("CHANGE_ID");
            _prevFirstDisplayedScrollingRowIndex = bramelorGrid1.FirstDisplayedScrollingRowIndex;

            // The stored selection is replaced in both branches: it becomes the selected rows'
            // CHANGE_IDs, or empty when nothing is selected.
            if (bramelorGrid1.SourceController.SelectedRows.Count > 0)
            {
                _prevSelectedRows.Clear();
                _prevSelectedRows.AddRange(bramelorGrid1.SourceController.SelectedRows.Select(x => (x.RowValue as RatesChangesDataSet.RATES_CHANGESRow).GetValue<decimal>("CHANGE_ID")));
            }
            else
            {
                _prevSelectedRows.Clear();
            }

            // Set before the dialog is shown so that a second click reaching this method returns
            // at the guard above.
            _activeCommand = new ApplyRowsCommand(this);



            CancelDialog cancelDialog = new CancelDialog();
            cancelDialog.ShowDialog(this, delegate (object x, EventArgs y)
            {
            });

            // Each progress report's UserState text replaces the dialog message.
            _activeCommand.ExecuteProgressChanged += (s, e) => cancelDialog.CancelOperationUserControl.ProgressMessage = e.UserState.ToString();
            // Re-enables both sources whatever the outcome. Changes are accepted only on success,
            // so after a failure the rows keep their pending state and can be applied again.
            _activeCommand.ExecuteCompleted += (s, e) =>
                {
                    _activeCommand = null;

                    if (e.Error != null) ShowError(BramelorShellCommands.Save.Text, e.Error);

                    (bramelorGrid1.SourceController.DataSource as ChangesTableSource).EnableEvents = true;
                    if (e.Error == null)
                        (bramelorGrid1.SourceController.DataSource as ChangesTableSource).AcceptChanges();
                    (messageListGrid.SourceController.DataSource as MessagesTableSource).EnableEvents = true;


                    // On success with gotoEditRates, the code box is cleared and EditRates is
                    // activated before Close activates the parent window.
                    if (gotoEditRates && e.Error == null)
                    {
                        comboEdit1.Text = string.Empty;
                        EditRates.Activate();
                    }
                    if (e.Error == null)
                        Close();
            };

            (bramelorGrid1.SourceController.DataSource as ChangesTableSource).EnableEvents = false;
            (messageListGrid.SourceController.DataSource as MessagesTableSource).EnableEvents = false;
            // Shown until the command's first progress report arrives.
            cancelDialog.CancelOperationUserControl.ProgressMessage = "Initialize...";
            Invalidate(true);
            cancelDialog.Run(_activeCommand);
        }

        /// <summary>
        /// Works like ApplyRows, with three differences. It does not require pending changes. The
        /// command gets the extra arguments. On completion both grids are reloaded instead of
        /// accepting changes.
        /// </summary>
        void SubmitChanges(bool gotoEditRates)
        {

            if (_activeCommand != null)
                return;

            // Same guard as ApplyRows: an added row whose DIAL_CODE is 0 stops the submit before
            // any command starts.
            var findRow = _ratesChangesTable.Cast<RatesChangesDataSet.RATES_CHANGESRow>().FirstOrDefault(x => (x.RowState == DataRowState.Added) && (decimal)x["DIAL_CODE"] == 0);
            if (findRow != null)
            {
                cButton5.ShowBalloon("Submit changes", "Don't process new change with dialcode '0'", ToolTipIcon.Warning, AnchorStyles.Top, cButton5.ClientRectangle, 5000);
                return;
            }

            _activeCommand = new ApplyRowsCommand(this, true, gotoEditRates);



            CancelDialog cancelDialog = new CancelDialog();
            cancelDialog.ShowDialog(this, delegate (object x, EventArgs y)
            {
            });

            _activeCommand.ExecuteProgressChanged += (s, e) => cancelDialog.CancelOperationUserControl.ProgressMessage = e.UserState.ToString();
            _activeCommand.ExecuteCompleted += (s, e) =>
            {
                _activeCommand = null;

                if (e.Error != null) ShowError(BramelorShellCommands.Save.Text, e.Error);

                (bramelorGrid1.SourceController.DataSource as ChangesTableSource).EnableEvents = true;
                (messageListGrid.SourceController.DataSource as MessagesTableSource).EnableEvents = true;
                // The lists show the changes and messages as the submit left them.
                bramelorGrid1.SourceController.ReloadDataSource();
                messageListGrid.SourceController.ReloadDataSource();
                // Recounts the filter items after the reload, so the counts match the reloaded
                // rows.
                CalculateFilterItemsCount();

                // A submit refused (errors, or warnings not accepted) completes as cancelled: the
                // window stays.
                if (gotoEditRates && e.Error == null && !e.Cancelled)
                {
                    comboEdit1.Text = string.Empty;
                    EditRates.Activate();
                }
                // Close runs only on a result that neither failed nor was cancelled, the same
                // condition that guards the EditRates switch above.
                if (e.Error == null && !e.Cancelled)
                    Close();
            };

            (bramelorGrid1.SourceController.DataSource as ChangesTableSource).EnableEvents = false;
            (messageListGrid.SourceController.DataSource as MessagesTableSource).EnableEvents = false;
            cancelDialog.CancelOperationUserControl.ProgressMessage = "Initialize...";
            Invalidate(true);
            cancelDialog.Run(_activeCommand);
        }

        /// <summary>
        /// Rechecks the rows whose CHANGE_CONDITION is 2 without blocking the UI. The button stays
        /// disabled and shows its load indicator until the work finishes.
        /// </summary>
        private void cButton6_Click(object sender, EventArgs e)
        {
            CButton button = sender as CButton;
            button.Enabled = false;
            button.StartLoadIndicator();
            var dataSource = bramelorGrid1.SourceController.DataSource as ChangesTableSource;
            // SetRemarkStatus runs on a thread-pool thread through BeginInvoke. The callback also
            // runs off the UI thread and passes its control updates back to the UI thread.
            var setStatus = new Action(() => 
            {
                SetRemarkStatus(dataSource, 2);
            });
            setStatus.BeginInvoke(delegate(IAsyncResult ar)
            {
                Exception error = null;
                // EndInvoke rethrows any exception raised by SetRemarkStatus; it is kept here so
                // it can be shown on the UI thread.
                try { setStatus.EndInvoke(ar); }
                catch (Exception ex) { error = ex; }
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    // The button is restored before the error check, so it is enabled again after
                    // both success and failure.
                    button.StopLoadIndicator();
                    button.Enabled = true;
                    if (error != null)
                    {
                        ShowError("Set remark status", error);
                        return;
                    }
                    // The messages are read again from the database and given to the message grid
                    // as a new source.
                    messageListGrid.SourceController.DataSource = GetMessages(dataSource);
                    messageListGrid.Refresh();
                    bramelorGrid1.Refresh();

                    CalculateFilterItemsCount();
                }));
            }, null);
        }

        /// <summary>
        /// Reloads data through RunCommand; if another command is running, this refresh is dropped
        /// without notice.
        /// </summary>
        protected override void OnRefresh(EventArgs e)
        {
            base.OnRefresh(e);
            RunCommand(new ReloadDataCommand(this));
        }

        /// <summary>
        /// Runs any AsyncCommand under a CancelDialog. Unlike ApplyRows, it leaves the grid source
        /// events on, and on completion it only reports an error and recounts filter items.
        /// </summary>
        void RunCommand(AsyncCommand command)
        {
            if (_activeCommand != null)
                return;

            _activeCommand = command;


            CancelDialog cancelDialog = new CancelDialog();
            cancelDialog.CancelOperationUserControl.ResetProgressTextAlign();
            cancelDialog.ShowDialog(this, delegate (object x, EventArgs y)
            {
            });

            // Only every other progress report is shown. Counter 0 shows the message and becomes
            // 1; the next report finds 1, shows nothing and wraps to 0. So reports 1, 3, 5 and so
            // on are displayed.
            int funCounter = 0;
            _activeCommand.ExecuteProgressChanged += (s, e) =>
            {
                if (funCounter == 0)
                    cancelDialog.CancelOperationUserControl.ProgressMessage = e.UserState.ToString();
                funCounter = ++funCounter % 2;
            };
            _activeCommand.ExecuteCompleted += (s, e) =>
            {
                _activeCommand = null;

                if (e.Error != null)
                {
                    var args = new MessageBoxEventArgs(ModalLevel.Application, MessageBoxIcon.Error, DialogButtons.OK, "Executing operation", "Operation down.", e.Error.GetExceptionExtendedMessage(true), null, e.Error.GetTechnicalInfo());
                    base.Infrastructure.Tree.MessageBoxShow(args, delegate (DialogPushedButton z)
                    {                    
                    });
                }

                // Runs after both success and failure.
                CalculateFilterItemsCount();
            };
            cancelDialog.CancelOperationUserControl.ProgressMessage = "Initialize...";
            Invalidate(true);
            cancelDialog.Run(_activeCommand);
        }

        private void cLinkLabel3_LinkClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows an operation's error with its details, as RunCommand does.
        /// </summary>
        private void ShowError(string title, Exception error)
        {
            var args = new MessageBoxEventArgs(ModalLevel.Application, MessageBoxIcon.Error, DialogButtons.OK, title, "Operation down.", error.GetExceptionExtendedMessage(true), null, error.GetTechnicalInfo());
            Infrastructure.Tree.MessageBoxShow(args, delegate(DialogPushedButton z) { });
        }

        /// <summary>
        /// Leaves the window for the one it was opened from (Edit rates); changes still pending are
        /// submitted on the way (OnDeactivating).
        /// </summary>
        private void Close()
        {
            Infrastructure.Parent.Activate();
        }

        /// <summary>
        /// The staged changes of the list with that condition (2: with remarks) are checked again
        /// on the server, and read back as the check left them.
        /// </summary>
        private void SetRemarkStatus(ChangesTableSource dataSource, int condition)
        {
            // The column mapping is fetched once and reused for every row. This method runs off
            // the UI thread when started from cButton6_Click.
            RatesChangesUtilsAccessor accessor = DataAccessor.CreateInstance<RatesChangesUtilsAccessor>(DbManager);
            IDictionary<string, string> mapping = accessor.GetUpdateChangeColumnsMapping();
            // Only unchanged rows are taken, so rows with local edits are left alone. ToArray
            // collects the matches before the loop changes any row.
            foreach (var row in dataSource.Where(x => x.RowState == DataRowState.Unchanged && x.GetValue<decimal>("CHANGE_CONDITION") == condition).ToArray())
            {
                // Writes the row to the server, then reads it back by CHANGE_ID and merges the
                // stored values into the same row object.
                accessor.UpdateChanges(row, mapping);
                using (IDataReader reader = accessor.LoadRatesChangeByKey(row.CHANGE_ID))
                    DataWorker.MergeRow(row, reader, null);
                // Marks the merged values as unchanged, so they are not treated as pending edits
                // by a later apply.
                row.AcceptChanges();
            }
        }

        /// <summary>
        /// The messages of the gateway group's changes, read again, for the message list.
        /// </summary>
        private MessagesTableSource GetMessages(ChangesTableSource dataSource)
        {
            // Replaces the whole messages table with the gateway group's current messages and
            // wraps it in a new source object on each call.
            RatesChangesMessagesUtilsAccessor accessor = DataAccessor.CreateInstance<RatesChangesMessagesUtilsAccessor>(DbManager);
            using (IDataReader reader = accessor.LoadRatesChangesMessagesForGatewayGroup(_gatewayGroup.Id))
            {
                // Rows.Clear removes the rows outright, and AcceptChanges leaves the table with no
                // pending state before it is filled.
                _ratesChangesMessagesTable.Rows.Clear();
                _ratesChangesMessagesTable.AcceptChanges();
                DataWorker.FillTable(_ratesChangesMessagesTable, reader, null);
            }
            return new MessagesTableSource(_ratesChangesMessagesTable);
        }

        private void cButton9_Click(object sender, EventArgs e)
        {
            // Switches to EditRates directly, without running any command.
            EditRates.Activate();
        }

        /// <summary>
        /// Linear search by DataPropertyName. It returns the first match, or null when no column
        /// has that name.
        /// </summary>
        BramelorGridColumnBase GetColumnByName(BramelorGridViewColumnCollection columns, string name)
        {
            foreach (var column in columns)
            {
                if (((BramelorGridColumnBase)column).DataPropertyName == name)
                    return (BramelorGridColumnBase)column;
            }
            return null;
        }

        /// <summary>
        /// Sets grid editor behaviors and sets up the dial-code box comboEdit1 with its key
        /// handlers.
        /// </summary>
        void InitiolizeGrid(BramelorGrid grid)
        {
            // Dial codes are edited as decimals with an empty format, so they are shown as plain
            // digits, left-aligned.
            NumericBehavior dialCodeBehavior = new NumericBehavior();
            dialCodeBehavior.ConvertValueTypeTo(typeof(decimal));
            dialCodeBehavior.TextFormat = string.Empty;
            dialCodeBehavior.TextAlign = HorizontalAlignment.Left;

            DefaultBehavior stringBehavior = new DefaultBehavior();

            // Every combo-edit column first gets the shared string behavior; an exception from one
            // column is swallowed so the loop still reaches the rest.
            foreach (var column in grid.Columns)
            {
                try
                {
                    if (column is BramelorGrigComboEditColumn)
                        ((BramelorGrigComboEditColumn)column).Behavior = stringBehavior;
                }
                catch { }
            }

            var dialCodeColumn = GetColumnByName(grid.Columns, "DIAL_CODE");
            // In the message grid, DIAL_CODE keeps the string behavior set above.
            if (grid.Name == "messageListGrid")
                dialCodeColumn = null;
            if (dialCodeColumn != null)
                ((BramelorGrigComboEditColumn)dialCodeColumn).Behavior = dialCodeBehavior;

            // One numeric behavior instance is shared by the columns PRICE1 to PRICE5; its format
            // allows up to five decimal places.
            NumericBehavior priceMRRBehavior = new NumericBehavior();
            priceMRRBehavior.ConvertValueTypeTo(typeof(decimal));
            priceMRRBehavior.TextFormat = "# ### ### ##0.#####";
            priceMRRBehavior.TextAlign = HorizontalAlignment.Left;

            var priceMRRColumn = GetColumnByName(grid.Columns, "PRICE1");
            if (priceMRRColumn != null)
                ((BramelorGrigComboEditColumn)priceMRRColumn).Behavior = priceMRRBehavior;

            priceMRRColumn = GetColumnByName(grid.Columns, "PRICE2");
            if (priceMRRColumn != null)
                ((BramelorGrigComboEditColumn)priceMRRColumn).Behavior = priceMRRBehavior;

            priceMRRColumn = GetColumnByName(grid.Columns, "PRICE3");
            if (priceMRRColumn != null)
                ((BramelorGrigComboEditColumn)priceMRRColumn).Behavior = priceMRRBehavior;

            priceMRRColumn = GetColumnByName(grid.Columns, "PRICE4");
            if (priceMRRColumn != null)
                ((BramelorGrigComboEditColumn)priceMRRColumn).Behavior = priceMRRBehavior;

            priceMRRColumn = GetColumnByName(grid.Columns, "PRICE5");
            if (priceMRRColumn != null)
                ((BramelorGrigComboEditColumn)priceMRRColumn).Behavior = priceMRRBehavior;


            // Multiline code box: suggestions are populated while typing, but the list does not
            // drop down by itself.
            DualCodesSelectedBehavior behavior = new DualCodesSelectedBehavior();
            behavior.AllowSort = false;
            behavior.SourceList = new object[] { "Misha", "Grisha", "Trust we are" };
            behavior.Multiline = true;
            behavior.AutoPopulateOnTextChanging = true;
            behavior.AutoDropDownOnTextChanging = false;

            // Same matching as the InList method: spaces are removed and each pattern is checked
            // against the DIAL_CODE text of every row in the table.
            behavior.InList += (item) => 
            {
                var value = item.ToString().Replace(" ", "");

                if (value.Contains("%"))
                {
                    if (value.StartsWith("%") && value.EndsWith("%"))
                        return _ratesChangesTable.Cast<DataRow>().Count(x => x["DIAL_CODE"].ToString().Contains(value.Replace("%", ""))) > 0;
                    else if (value.StartsWith("%"))
                        return _ratesChangesTable.Cast<DataRow>().Count(x => x["DIAL_CODE"].ToString().EndsWith(value.Replace("%", ""))) > 0;
                    else
                        return _ratesChangesTable.Cast<DataRow>().Count(x => x["DIAL_CODE"].ToString().IndexOf(value.Replace("%", "")) == 0) > 0;
                }
                else
                    return _ratesChangesTable.Cast<DataRow>().Count(x => x["DIAL_CODE"].ToString() == value) > 0;
            };

            comboEdit1.Behavior = behavior;
            // Enter in the code box runs the filter; the KeyPress handler swallows the '\r' so the
            // multiline box does not take a new line.
            comboEdit1.GetTextBox().KeyDown += new KeyEventHandler(ImportRatesWindow_KeyDown);
            comboEdit1.GetTextBox().KeyPress += new KeyPressEventHandler(ImportRatesWindow_KeyPress);
        }

        /// <summary>
        /// GetFilter fills filters with the accepted codes and returns the OR expression kept in
        /// countryCodeFilter. The row filter is then rebuilt and the label shows matched / total.
        /// </summary>
        private void goButton_Click(object sender, EventArgs e)
        {
            List<string> filters = new List<string>();
            countryCodeFilter = GetFilter(comboEdit1.Text, filters);
            _ratesChangesTable.DefaultView.RowFilter = GetRateListFilterExpression();
            cLabel12.Text = "Select codes " + GetStatistics(filters);
        }

        /// <summary>
        /// Example: for filters "380" and "%99", with only "380" found in the table, the result is
        /// "( 1 / 2 )".
        /// </summary>
        string GetStatistics(List<string> filters)
        {
            int inListCount = 0;
            foreach (var f in filters)
                if (InList(f))
                    inListCount++;

            return string.Format("( {0} / {1} )", inListCount, filters.Count);
        }

        /// <summary>
        /// "%7%" matches codes containing 7, "%7" matches codes ending in 7, "7%" matches codes
        /// starting with 7, and "7" matches only the code whose text is exactly "7". The whole
        /// table is scanned, not only the filtered view.
        /// </summary>
        bool InList(string value)
        {
            value = value.Replace(" ", "");
            if (value.Contains("%"))
            {
                if (value.StartsWith("%") && value.EndsWith("%"))
                    return _ratesChangesTable.Cast<DataRow>().Count(x => x["DIAL_CODE"].ToString().Contains(value.Replace("%", ""))) > 0;
                else if (value.StartsWith("%"))
                    return _ratesChangesTable.Cast<DataRow>().Count(x => x["DIAL_CODE"].ToString().EndsWith(value.Replace("%", ""))) > 0;
                else
                    return _ratesChangesTable.Cast<DataRow>().Count(x => x["DIAL_CODE"].ToString().IndexOf(value.Replace("%", "")) == 0) > 0;
            }
            else
                return _ratesChangesTable.Cast<DataRow>().Count(x => x["DIAL_CODE"].ToString() == value) > 0;
        }

        /// <summary>
        /// countryCodeFilter is cleared before the text. Clearing the text fires
        /// comboEdit1_TextChanged, which then sees no filter and does not call back into this
        /// method.
        /// </summary>
        private void clearButton_Click(object sender, EventArgs e)
        {
            countryCodeFilter = null;
            comboEdit1.Text = "";
            _ratesChangesTable.DefaultView.RowFilter = GetRateListFilterExpression();
            cLabel12.Text = "Select codes";
        }

        private static string[] GetWords(string msg)
        {
            // Splits on ',' and ';'. Empty pieces are kept, and GetFilter skips them.
            return msg.Split(new char[] { ',', ';' });
        }

        /// <summary>
        /// The first call creates the builder with no separator. Example: "DIAL_CODE = 7" then
        /// "DIAL_CODE = 380" gives "DIAL_CODE = 7 OR DIAL_CODE = 380".
        /// </summary>
        private static StringBuilder AddExpression(StringBuilder builder, string msg)
        {
            if (builder == null)
                builder = new StringBuilder();
            else
                builder.Append(" OR ");
            return builder.Append(msg);
        }

        /// <summary>
        /// An empty string is not a number. Char.IsNumber accepts any Unicode numeric character,
        /// not only ASCII 0–9.
        /// </summary>
        static bool IsNumber(string number)
        {
            if (number.Length == 0)
                return false;

            foreach (char c in number)
            {
                if (!Char.IsNumber(c))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Builds an OR-joined DataColumn filter expression, and adds each accepted word to
        /// filters. Example: "7%, abc; 38 0" gives "Convert(DIAL_CODE,'System.String') Like '7*' OR
        /// DIAL_CODE = -1 OR DIAL_CODE = 380", with filters 7%, abc and 380. Empty input returns
        /// "".
        /// </summary>
        public static string GetFilter(string msg, List<string> filters)
        {
            StringBuilder sb = null;

            foreach (string s in GetWords(msg))
            {
                string value = s.Trim();
                // Inner spaces are removed too, so "38 0" becomes "380".
                value = value.Replace(" ", "");

                if (value == string.Empty)
                    continue;

                if (value.Contains("%"))
                {
                    // A word with several '%' is skipped unless it has exactly two, one at each
                    // end. So "%1%2" is dropped, while "%12%" is kept.
                    if (value.ToCharArray().Count(c => c == '%') > 1 && !(value.ToCharArray().Count(c => c == '%') == 2 && value.StartsWith("%") && value.EndsWith("%")))
                        continue;

                    if (value.StartsWith("%") || value.EndsWith("%"))
                    {
                        // '%' becomes the Like wildcard '*', and quotes are doubled so the word
                        // stays inside the string literal. A lone "%" becomes Like '*', which
                        // matches every row.
                        sb = AddExpression(sb, string.Format("Convert(DIAL_CODE,'System.String') Like '{0}'", value.Replace("%", "*").Replace("'", "''")));
                        filters.Add(value);
                    }
                    else
                        continue;
                }
                else
                {
                    if (!IsNumber(value))
                    {
                        // A non-numeric word still adds a term, DIAL_CODE = -1, and still counts
                        // in filters, so it shows up in the total of the statistics.
                        sb = AddExpression(sb, string.Format("DIAL_CODE = {0}", -1));
                        filters.Add(value);
                    }
                    else
                    {
                        sb = AddExpression(sb, string.Format("DIAL_CODE = {0}", value));
                        filters.Add(value);
                    }
                }
            }
            return sb == null ? "" : sb.ToString();
        }

        private void comboEdit1_TextChanged(object sender, EventArgs e)
        {
            // Go and Clear are enabled only while the box has text. Emptying the box after a
            // filter was applied clears that filter.
            clearButton.Enabled = goButton.Enabled = comboEdit1.Text != String.Empty;
            if (string.IsNullOrEmpty(comboEdit1.Text) && !string.IsNullOrEmpty(countryCodeFilter))
                clearButton_Click(null, null);
        }

        private void ImportRatesWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the filter only when Go is enabled, that is, when the box has text.
            if (e.KeyCode == Keys.Return && goButton.Enabled)
                goButton_Click(null, null);
        }

        private void ImportRatesWindow_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                e.Handled = true;
        }

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, meaning the call came from
            // Dispose and not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
