/*
 * Sets up the rates window's history grid and handles its refresh, merge and parameter dialogs.
 * InitializeHistoryList binds a list controller to _historyDataSource and builds columns from the
 * RATES table schema. It then adds two image columns, registers grid commands, hides and renames
 * columns, and attaches editor behaviors, including a rounding list read from the database. Moving
 * the current history row either selects the related message or refilters the message table.
 * ShowMergeDialog and ShowParametersDialog seed their dialogs from stored settings; on
 * confirmation they save the chosen values and run a merge command or LoadRates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.UI;
using Bramelor.UI.Editors;
using Bramelor.UI.Grid;
using RatesDataSet = Bramelor.Interconnect.RatesDataSet;



namespace Bramelor.Interconnect.App
{
    public partial class EditRatesWindow : ApplicationWindow
    {
        #region [ Implementation methods ]

        private void InitializeHistoryList()
        {
            var baseTable = _dataSet.RATES;

            // This controller becomes the grid's SourceController; the CurrentRowChanged handler
            // below reads its current row.
            _history_lc = new ListController<RatesDataSet.RATESRow>();

            _historyListGrid.SourceController = _history_lc;
            _historyListGrid.AllowEditColumnsProperties = true;
            _historyListGrid.ShowCommandsMenu = true;
            _historyListGrid.Selectable = true;

            // Columns are generated from the RATES schema. The lookups below by DataPropertyName
            // depend on it, since First throws if no column matches.
            DataWorker.FillGridSchemaFromTable(_historyListGrid, baseTable);

            _historyListGrid.SourceController.DataSourceChanged += (x, y) =>
            {
            };


            _history_lc.DataSource = _historyDataSource;
            // The header count is refreshed only when the selected rows change, not when the data
            // source itself changes.
            _history_lc.SelectedRowsChanged +=
                (x, y) =>
                    {
                        _historyListGrid.HeaderText = $"History (Total {_historyDataSource.Count} rows)";
                    };

            // Runs before either image column is inserted, so only the schema-generated columns
            // pass through it.
            UpdateGridColumnsDisplayFormat(_historyListGrid);

            // The expand command is tied to cSplitter3 and registered under "log_filter";
            // Initialize is called only after registration.
            var expandCommand = new ExpandGridCommand(_historyListGrid, cSplitter3);
            _historyListGrid.GridCommands.RegisterCommand(expandCommand, "log_filter");
            expandCommand.Initialize();


            // Each row's ImageIndex value picks one of the thirteen timeline images added below,
            // by position 0 to 12.
            var imageColumn = new BramelorGridImageColumn
                                  {
                                      Frozen = true,
                                      ImageAlignment = DataGridViewContentAlignment.NotSet,
                                      HeaderText = "",
                                      DataPropertyName = "ImageIndex"
                                  };

            imageColumn.Images.Add(Properties.Resources.timeline00);
            imageColumn.Images.Add(Properties.Resources.timeline01);
            imageColumn.Images.Add(Properties.Resources.timeline02);
            imageColumn.Images.Add(Properties.Resources.timeline03);
            imageColumn.Images.Add(Properties.Resources.timeline04);
            imageColumn.Images.Add(Properties.Resources.timeline05);
            imageColumn.Images.Add(Properties.Resources.timeline06);
            imageColumn.Images.Add(Properties.Resources.timeline07);
            imageColumn.Images.Add(Properties.Resources.timeline08);
            imageColumn.Images.Add(Properties.Resources.timeline09);
            imageColumn.Images.Add(Properties.Resources.timeline10);
            imageColumn.Images.Add(Properties.Resources.timeline11);
            imageColumn.Images.Add(Properties.Resources.timeline12);

            imageColumn.Resizable = DataGridViewTriState.False;
            imageColumn.Width = 20;
            imageColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            // Inserted at position 2 among the schema columns; the row-state column added at the
            // end goes to position 3, directly after it.
            _historyListGrid.Columns.Insert(2, imageColumn);

            // command grid
            _historyListGrid.GridCommands.RegisterCommand(new DeleteGridCommand(_historyListGrid, this),
                                                          "custom_command");
            // Delete and New share the "custom_command" group, and both receive this window.
            _historyListGrid.GridCommands.RegisterCommand(new NewGridCommand(_historyListGrid, this), "custom_command");

            // Only columns present at this point lose sorting, the timeline column included; the
            // row-state column inserted at the end is not touched by this loop.
            foreach (BramelorGridColumnBase columnBase in _historyListGrid.Columns)
            {
                columnBase.Sortable = false;
            }



            // Several hidden columns, such as DIRECTION, CSCD and CREATED, still receive captions
            // in the next call, because hiding and renaming are separate steps.
            DataWorker.HideColumns(_historyListGrid, new string[]
                {
                    "RATE_ID",
                    "GWGR_ID",
                    "DIRECTION",
                    "CSCD",
                    "CONNECTION_FEE",
                    "APPLICABLE_TAXES",
                    "CHARGING_TYPE",
                    "PROPERTIES",
                    "CODE_COUNTRY",
                    "CODE_AREA",
                    "CODE_TYPE",
                    "CREATED",
                    "UPDATED",
                    "AUTHOR",
                    "UPDATER",
                    "GWGR_ID_MOD10",
                    "TIMEFRAMES_ID",
                    "CHANGE_ID",
                    "CHECKED",
                    "EDITABLE",
                    "FILTER_FLAGS"
                });
            DataWorker.SetColumnsHeaderText(_historyListGrid, new KeyValuePair<string, string>[]
                {
                    new KeyValuePair<string, string>("DIRECTION", "Direction"),
                    new KeyValuePair<string, string>("DIAL_CODE", "Code"),
                    new KeyValuePair<string, string>("EX_DESCRIPTION", "Description"),
                    new KeyValuePair<string, string>("CSCD", "CSCD"),
                    new KeyValuePair<string, string>("CODE_COUNTRY", "Counrty (File)"),
                    new KeyValuePair<string, string>("CODE_AREA", "Area (File)"),
                    new KeyValuePair<string, string>("CODE_TYPE", "Type (File)"),
                    new KeyValuePair<string, string>("PRICE1", "Price P"),
                    new KeyValuePair<string, string>("PRICE2", "Price OP"),
                    new KeyValuePair<string, string>("PRICE3", "Price S1"),
                    new KeyValuePair<string, string>("PRICE4", "Price S2"),
                    new KeyValuePair<string, string>("PRICE5", "Price S3"),
                    new KeyValuePair<string, string>("TIMEFRAMES", "Time frames"),
                    new KeyValuePair<string, string>("START_DATE", "Start date"),
                    new KeyValuePair<string, string>("END_DATE", "End date"),
                    new KeyValuePair<string, string>("CURRENCY_CODE", "Cur"),
                    new KeyValuePair<string, string>("BILLING_INCREMENT", "Billing inc"),
                    new KeyValuePair<string, string>("NOTES", "Notes"),
                    new KeyValuePair<string, string>("EX_MZONE", "MZ"),
                    new KeyValuePair<string, string>("CREATED", "Created on"),
                    new KeyValuePair<string, string>("AUTHOR", "Created by"),
                    new KeyValuePair<string, string>("UPDATED", "Updated on"),
                    new KeyValuePair<string, string>("UPDATER", "Updated by")
                }, 3);



            // search columns
            (_historyListGrid.Columns.Cast<BramelorGridColumnBase>().
                First(x => x.DataPropertyName == "DIAL_CODE") as BramelorGrigComboEditColumn).
                Searchable = true;
            // The statement above needs DIAL_CODE to be a BramelorGrigComboEditColumn, because the
            // as-cast yields null otherwise. Here it is also frozen, and EX_DESCRIPTION gets the
            // same pair of settings.
            _historyListGrid.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "DIAL_CODE").Frozen =
                true;
            (_historyListGrid.Columns.Cast<BramelorGridColumnBase>().
                First(x => x.DataPropertyName == "EX_DESCRIPTION") as BramelorGrigComboEditColumn).
                Searchable = true;
            _historyListGrid.Columns.Cast<BramelorGridColumnBase>().
                First(x => x.DataPropertyName == "EX_DESCRIPTION").
                Frozen = true;

            // The TIMEFRAMES column must also be a combo-edit column; it edits through a
            // TimeScheduleBehavior.
            var timescheduleCol =
                _historyListGrid.Columns.Cast<BramelorGridColumnBase>().
                    First(x => x.DataPropertyName == "TIMEFRAMES") as BramelorGrigComboEditColumn;

            var behaviorTime = new TimeScheduleBehavior();

            timescheduleCol.Behavior = behaviorTime;

            var billingIncComboCol =
                _historyListGrid.Columns.Cast<BramelorGridColumnBase>().
                    First(x => x.DataPropertyName == "BILLING_INCREMENT") as BramelorGrigComboEditColumn;

            // Roundings are loaded once from the database when the grid is set up, so later
            // changes to them appear only when this runs again.
            var roundingUtilsAccessor = BLToolkit.DataAccess.DataAccessor.CreateInstance<DictionariesUtilsAccessor>(DbManager);


            var roundingTable = new List<ImportRatesWindow.Rounding>();
            // The using block disposes the reader once FillList has copied its rows into Rounding
            // objects with the accessor's default column mapping.
            using (var reader = roundingUtilsAccessor.LoadAllRoundings())
            {
                DataWorker.FillList(roundingTable, reader, roundingUtilsAccessor.GetRoundingsDefaultReaderColumnsMappging());
            }

            var roundingBehavior = new DropDownListBehavior();
            // The drop-down shows each rounding's Description and stores its Id in
            // BILLING_INCREMENT.
            foreach (var rounding in roundingTable)
            {
                roundingBehavior.SourceDictionary.Add(rounding.Description, rounding.Id);
            }
            
            billingIncComboCol.Behavior = roundingBehavior;

            // Keeps the message grid in step with the history row. If the row has a CHANGE_ID that
            // matches a message already held by the message controller, that message is selected
            // and scrolled into view, and the filter stays as it is. In every other case, whether
            // no row, a null CHANGE_ID or no match, the filter expression is rebuilt, logged and
            // applied to the message table's default view.
            _history_lc.CurrentRowChanged += (x, y) =>
                {
                    var mc = _messageListGrid.SourceController as ListController<RatesDataSet.RATES_CHANGES_MESSAGESRow>;

                    // A CurrentRowIndex of -1 means no history row is current.
                    if (_history_lc.CurrentRowIndex != -1)
                    {
                        // The DBNull check must come first, because GetValue<decimal> is not
                        // usable on a null CHANGE_ID.
                        if (!(_history_lc.CurrentRow.GetValue("CHANGE_ID") is DBNull))
                        {

                            var changedId = _history_lc.CurrentRow.GetValue<decimal>("CHANGE_ID");
                            // Searches only the rows the message controller currently holds,
                            // through the predicate from changeIdFilter.
                            var filter = mc.Rows.FirstOrDefault(changeIdFilter(changedId));

                            if (filter != null)
                            {
                                // The same index drives both the selection and the scroll
                                // position, so the matched message becomes current and visible.
                                int idx = mc.Rows.IndexOf(filter);
                                mc.CurrentRowIndex = idx;
                                _messageListGrid.FirstDisplayedScrollingRowIndex = idx;
                            }
                            else
                            {
                                var filterExpression = GetMessageListFilterExpression();
                                Logger.Write("MessageList: " + filterExpression);
                                _ratesChangesMessagesTable.DefaultView.RowFilter = filterExpression;
                            }
                        }
                        else
                        {
                            var filterExpression = GetMessageListFilterExpression();
                            Logger.Write("MessageList: " + filterExpression);
                            _ratesChangesMessagesTable.DefaultView.RowFilter = filterExpression;
                        }
                    }
                    else
                    {

                        var filterExpression = GetMessageListFilterExpression();
                        Logger.Write("MessageList: " + filterExpression);
                        _ratesChangesMessagesTable.DefaultView.RowFilter = filterExpression;
                    }
                };


            // The variable is reused for a second image column bound to RowStateExtension: 0
            // blank, 1 edited, 2 added, 3 deleted.
            imageColumn = new BramelorGridImageColumn
            {
                Frozen = true,
                ImageAlignment = DataGridViewContentAlignment.MiddleCenter,
                HeaderText = "",
                DataPropertyName = "RowStateExtension"
            };

            // Index 0 is an empty 1×1 bitmap scaled to 16×16, so unchanged rows show nothing but
            // keep the same image size.
            imageColumn.Images.Add(new Bitmap(1, 1).Resize(new Size(16, 16)));
            imageColumn.Images.Add(Properties.Resources.editstring);
            imageColumn.Images.Add(Properties.Resources.addstring);
            imageColumn.Images.Add(Properties.Resources.delatestring);

            imageColumn.Resizable = DataGridViewTriState.False;
            imageColumn.Width = 20;
            imageColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            // Position 3 places it right after the timeline column inserted at position 2.
            _historyListGrid.Columns.Insert(3, imageColumn);
        }

        #endregion

        #region [ Command handlers ]

        protected override void OnRefresh(EventArgs e)
        {
            // Refresh reloads everything through ReloadDataCommand instead of handling it here.
            RunCommand(new ReloadDataCommand(this));
        }

        private void ShowMergeDialog()
        {
            // Merging is refused while the data set has unapplied changes; a warning balloon shows
            // over cButton5 for 5000 ms.
            if (_dataSet.HasChanges())
            {
                cButton5.ShowBalloon("Apply rows", "Has changes in rows", ToolTipIcon.Warning,
                                     AnchorStyles.Top, cButton5.ClientRectangle, 5000);
                return;
            }



            var dialog = new MergeRatesDialog();
            // Before any merge has run, the active date defaults to midnight of the day after
            // StartDate. For example, a StartDate on day 10 at 15:30 gives day 11 at 00:00.
            if (_mergeOperator == null)
            {
                _mergeActiveOn = _dataSet.StartDate;
                var temp = _mergeActiveOn.AddDays(1);
                _mergeActiveOn = new DateTime(temp.Year, temp.Month, temp.Day, 0, 0, 0);
            }
            dialog.Initialize(DbManager, _dataSet.RATES, _mergeActiveOn);

            // After a merge has run, all earlier merge choices are restored. Otherwise only the
            // supplier-rates start parameter is passed on, if one exists.
            if (_mergeOperator != null)
                dialog.InitializeEditors(_mergeOperator.Id, _mergeGatewayGroup.Id, _mergeSupplierRates, _mergeMode,
                                         _mergeAdjustAllStartDates, _mergeAutoUpdate);
            else if (TypedInfrastructure.InitParamSupplierRates != null)
            {
                dialog.SetInitParamSupplierRates(TypedInfrastructure.InitParamSupplierRates.Value);
            }

            dialog.ShowDialog(this, (x, y) =>
                {
                    if (((MergeRatesDialog)x).Canceled)
                        return;

                    _mergeOperator = ((MergeRatesDialog) x).Operator;
                    _mergeGatewayGroup = ((MergeRatesDialog) x).GatewayGroup;
                    _mergeSupplierRates = ((MergeRatesDialog) x).SupplierRates;
                    _mergeMode = ((MergeRatesDialog) x).MergeMode;
                    // The next opening defaults to one day after the chosen date. Unlike the first
                    // default, this keeps the time of day from RatesActiveOn.
                    _mergeActiveOn = ((MergeRatesDialog) x).RatesActiveOn.AddDays(1);

                    _mergeAdjustAllStartDates = ((MergeRatesDialog) x).AdjustAllStartDates;
                    _mergeAutoUpdate = ((MergeRatesDialog) x).AutoUpdate;

                    // The command is given only this window, and all merge fields are set before
                    // it runs.
                    RunCommand(new MergeRatesCommand(this));
                });
        }

        private void ShowParametersDialog()
        {
            var dialog = new EditRatesDialog();

            var utilsAccessor = BLToolkit.DataAccess.DataAccessor.CreateInstance<RatesChangesUtilsAccessor>(DbManager);

            dialog.Initialize(DbManager, _dataSet.RATES, _dataSet.StartDate);

            // A non-null _operator is taken to mean the other import fields were set together with
            // it, so _gatewayGroup is dereferenced directly.
            if (_operator != null)
                dialog.InitializeEditors(_operator.Id, _gatewayGroup.Id, _supplierRates, _importMode,
                                         _dataSet.WithHistory);
            else if (TypedInfrastructure.InitParamSupplierRates != null)
            {
                dialog.SetInitParamSupplierRates(TypedInfrastructure.InitParamSupplierRates.Value);
            }


            dialog.ShowDialog(this, (x, y) =>
            {
                if (((EditRatesDialog)x).Canceled)
                    return;

                // The switch itself (rollback, parameters, reload) is LoadRates'.
                LoadRates((EditRatesDialog)x);

                // These fields are updated only after LoadRates returns, so during LoadRates they
                // still hold the previous selection.
                _operator = ((EditRatesDialog)x).Operator;
                _gatewayGroup = ((EditRatesDialog)x).GatewayGroup;
                _supplierRates = ((EditRatesDialog)x).SupplierRates;
                _importMode = ((EditRatesDialog)x).ImportMode;
                _dataSet.WithHistory = ((EditRatesDialog)x).WithHistory;
            });
        }

        #endregion

    }
}
