/*
 * Event handlers for a rate-editing window: toolbar commands, a dial-code quick filter, keeping a
 * history grid in step with the rates grid's selection, checkbox group toggles, merge setup, and
 * loading rates for a chosen operator and gateway group. The handlers share window state:
 * countryCodeFilter, groupChecked, _dataSet, _operator and the _merge* fields. groupChecked has
 * two roles. It picks whether a quick filter goes onto the grouped table or through filterChange.
 * It also makes RateListFilterChanged return early, so bulk checkbox toggles can suppress
 * filtering until they finish. LoadRates sets every dataset parameter before CheckMergeMode and
 * OnRefresh run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Windows.Forms;
using System.Security.Principal;

using Bramelor.Application;
using Bramelor.UI;
using Bramelor.Application.Tests;
using Bramelor.UI.Grid;
using Bramelor.Interconnect.Properties;
using BLToolkit.DataAccess;

namespace Bramelor.Interconnect.App
{
    public partial class EditRatesWindow : ApplicationWindow
    {
        /// <summary>
        /// With no operator loaded, a warning balloon shows for 5000 ms at the import button.
        /// Otherwise the handler activates the root window's child that is an
        /// ImportRatesInfrastructure; Single throws if there is none or more than one.
        /// </summary>
        private void infrastructure_ImportRatesClick(object sender, EventArgs e)
        {
            if (_operator == null)
            {
                tsbImport.Target.ShowBalloon("Import rates", "Operator not specified", ToolTipIcon.Warning, AnchorStyles.Top, tsbImport.Target.ClientRectangle, 5000);
            }
            else
            {
                Infrastructure.Tree.RootWindow.Childs.Single(x => x is ImportRatesInfrastructure).Activate();
            }
        }

        private void infrastructure_SqlEditorClick(object sender, EventArgs e)
        {
            // First throws InvalidOperationException if no child is named "SQL Editor".
            var ti = Infrastructure
                            .Childs
                            .First(x => x.Name == "SQL Editor");
            ti.Activate();    
        }

        /// <summary>
        /// Wires the dial-code quick filter. Go, or Return in the combo, stores comboEdit1.Text in
        /// countryCodeFilter, and clear empties it. Filters are reapplied only when the stored
        /// value actually changes, so pressing go twice with the same text does nothing the second
        /// time.
        /// </summary>
        private void SetupQuickFilterEvents2()
        {
            Action goButtonClick = () =>
            {
                if (!string.IsNullOrEmpty(comboEdit1.Text) && countryCodeFilter != comboEdit1.Text)
                {
                    countryCodeFilter = comboEdit1.Text;
                    // With grouping on, the expression goes straight onto the grouped table's
                    // default view; otherwise filterChange runs the normal rate-list filter path.
                    if (groupChecked)
                        _dataSet.RATES_GROUP_BY.DefaultView.RowFilter = GetRateListFilterExpression();
                    else filterChange(this, EventArgs.Empty);
                }
            };

            Action clearButtonClick = () =>
            {
                comboEdit1.Text = string.Empty;
                if (!string.IsNullOrEmpty(countryCodeFilter))
                {
                    countryCodeFilter = null;
                    if (groupChecked)
                        _dataSet.RATES_GROUP_BY.DefaultView.RowFilter = GetRateListFilterExpression();
                    else filterChange(this, EventArgs.Empty);
                }
            };

            goButton.Click += (x, y) => goButtonClick();
            clearButton.Click += (x, y) => clearButtonClick();
            comboEdit1.ValueChanged += (x, y) =>
            {
                // Both buttons are enabled only while the combo has text. Erasing the text while a
                // filter is active clears the filter at once, without a click.
                clearButton.Enabled = goButton.Enabled = (comboEdit1.Text != string.Empty);
                if (string.IsNullOrEmpty(comboEdit1.Text) && !string.IsNullOrEmpty(countryCodeFilter))
                    clearButtonClick();
            };
            comboEdit1.KeyDown += (x, y) =>
            {
                // Return acts as go only when the go button is enabled, that is, when the text is
                // non-empty.
                if (y.KeyCode == Keys.Return && goButton.Enabled)
                {
                    goButtonClick();
                }
            };
        }
    
        /// <summary>
        /// If any group-by columns are set, the group-by is reapplied once. If
        /// ApplyGroupByToRateList raises DataLoaded again, the nested call sees groupbyReload true
        /// and skips, which prevents endless recursion; both calls then reset the flag to false.
        /// </summary>
        private void rateListGrid_DataLoaded(object sender, EventArgs e)
        {
            _rateListGrid.HeaderText = string.Format("Rate list (Total {0} rows)", ratesTable.DefaultView.Count);
            if (_rateListGroupByCommand.Columns.Length != 0 && !groupbyReload)
            {
                groupbyReload = true;
                ApplyGroupByToRateList(true);
            }
            groupbyReload = false;
        }

        /// <summary>
        /// Only changes to the Checked property are forwarded, as 1 for checked and 0 for
        /// unchecked; any other property change is ignored.
        /// </summary>
        private void _autoFillingGirdCommand_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Checked")
            {
                if (_autoFillingGirdCommand.Checked)
                    utilsAccessor.SetFillDefaultValues(1m);
                else utilsAccessor.SetFillDefaultValues(0m);
            }
        }

		void _rates_lc_CurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
		{
            currentRowChanged();
		}

		/// <summary>
		/// Fills the history grid with every version of the selected dial codes. With no selection,
		/// history is emptied and currentRowChanged still runs so dependent controls reset.
		/// </summary>
		private void _rates_lc_SelectedRowsChanged(object sender, SelectedRowsChangedEventArgs e)
		{
			if (_rates_lc.SelectedRows.Count == 0)
			{
				_historyDataSource.Clear();
				_history_lc.ReloadDataSource();
                currentRowChanged();
                return;
			}

            if (_historyDataSource.Count > 0)
                _historyDataSource.Clear();

            // Only selected rows whose CHECKED column is true contribute dial codes.
            var query = _rates_lc.SelectedRows.Select(z => z.RowValue).Cast<RatesDataSet.RATESRow>()
                                            .Where(z => z.GetValue<bool>("CHECKED"))
                                            .Select(row => row);

            DataView view = new DataView(_dataSet.RATES);
            // Adding Deleted to the row state filter lets removed versions still appear in
            // history.
            view.RowStateFilter = view.RowStateFilter | DataViewRowState.Deleted;

            // A selected row with a null DIAL_CODE gets decimal.MinValue as its key instead of
            // failing on the null. Results sort by code ascending, then newest START_DATE first.
            // If two selected rows share a code, the join yields each history row twice.
            var hquery = view.Cast<DataRowView>().Select(z => z.Row).Cast<RatesDataSet.RATESRow>()
                            .Join(query,
                                row => row.GetValue<decimal>("DIAL_CODE"),
                                sr => sr.IsDBNull("DIAL_CODE") ? decimal.MinValue : sr.GetValue<decimal>("DIAL_CODE"),
                                (row, sr) => new { row = row, sr = sr })
                                .OrderBy(c => c.row.GetValue<decimal>("DIAL_CODE"))
                                .ThenByDescending(c => c.row.GetValue<DateTime>("START_DATE"))
                                .Select(c => c.row);

            foreach (RatesDataSet.RATESRow row in hquery)
            {
                // ImageIndex is reset to 0 before UpdateImageIndexs recomputes the icons over the
                // whole history set.
                row.ImageIndex = 0;
                _historyDataSource.Add(row);
            }

            RatesTableSource.UpdateImageIndexs(_historyDataSource.ToArray());

            _history_lc.ReloadDataSource();

            /*
             * Join history grid currents rows to rates grid selected rows
             */
            var rowsToSelect = _history_lc.Rows.Join(_rates_lc.SelectedRows, 
                                                    hrc => (hrc.RowValue as RatesDataSet.RATESRow).GetValue<decimal>("RATE_ID"),
                                                    rrc => (rrc.RowValue as RatesDataSet.RATESRow).IsDBNull("RATE_ID")
                                                                ? decimal.MinValue
                                                                : (rrc.RowValue as RatesDataSet.RATESRow).GetValue<decimal>("RATE_ID"),
                                                    (hrc, rrc) => hrc);
            // A null RATE_ID on a selected rates row becomes decimal.MinValue, so the key lambda
            // does not fail on DBNull.
            _history_lc.SelectRows(rowsToSelect);
		}

        /// <summary>
        /// Always keeps only CHECKED rows and ANDs the user expression in parentheses. For example,
        /// "DIAL_CODE = 44" becomes "CHECKED = true and (DIAL_CODE = 44)". The filter is assigned
        /// only when it differs, so an unchanged filter is not reapplied.
        /// </summary>
        private void RateListFilterChanged(object sender, EventArgs e)
        {
            if (groupChecked)
                return;

            string filterExpression = GetRateListFilterExpression();
            Logger.Write("RateList: " + filterExpression);
            string filter = string.IsNullOrEmpty(filterExpression)
                                ? "CHECKED = true"
                                : string.Format("CHECKED = true and ({0})", filterExpression);
            if (_ratesDataSource.Filter != filter)
                _ratesDataSource.Filter = filter;
        }

        /// <summary>
        /// Inverts the group: if every box is checked, all become unchecked; if even one is
        /// unchecked, all become checked. groupChecked is true during the loop, so
        /// RateListFilterChanged ignores the intermediate changes. The finally block resets it even
        /// on an exception, and one filterChange applies the final state.
        /// </summary>
        private void ToggleRadioButton3CheckBoxes_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                groupChecked = true;
                bool allChecked = cRadioButton3CheckBoxes.All(z => z.CheckState == CheckState.Checked);
                foreach (CCheckBox cb2 in cRadioButton3CheckBoxes)
                    cb2.CheckState = allChecked ? CheckState.Unchecked : CheckState.Checked;
            }
            finally
            {
                groupChecked = false;
            }
            filterChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// Same inversion and groupChecked guard for the first checkbox group.
        /// </summary>
        private void ToggleRadioButton1CheckBoxes_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                groupChecked = true;
                bool allChecked = cRadioButton1CheckBoxes.All(z => z.CheckState == CheckState.Checked);
                foreach (CCheckBox cb2 in cRadioButton1CheckBoxes)
                    cb2.CheckState = allChecked ? CheckState.Unchecked : CheckState.Checked;
            }
            finally
            {
                groupChecked = false;
            }
            filterChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// These predicates match on DIAL_CODE's string form after stripping % wildcards, so "%44"
        /// contains-matches "44". codeEqualFilter compares the raw value without stripping.
        /// </summary>
        Func<RatesDataSet.RATESRow, bool> codeContainsFilter(string value)
        {
            return (row) => row.DIAL_CODE.ToString().Contains(value.Replace("%", ""));
        }

        Func<RatesDataSet.RATESRow, bool> codeEndsWithFilter(string value)
        {
            return (row) => row.DIAL_CODE.ToString().EndsWith(value.Replace("%", ""));
        }

        Func<RatesDataSet.RATESRow, bool> codeStartsWithFilter(string value)
        {
            return (row) => row.DIAL_CODE.ToString().StartsWith(value.Replace("%", ""));
        }

        Func<RatesDataSet.RATESRow, bool> codeEqualFilter(string value)
        {
            return (row) => row.DIAL_CODE.ToString() == value;
        }

        /// <summary>
        /// The is-check makes a DBNull or non-decimal CHANGE_ID yield false instead of failing the
        /// cast.
        /// </summary>
        Func<RowContext, bool> changeIdFilter(decimal changedId)
        {
            return (z) => (z.RowValue as RatesDataSet.RATES_CHANGES_MESSAGESRow)["CHANGE_ID"] is decimal
                          && (decimal)(z.RowValue as RatesDataSet.RATES_CHANGES_MESSAGESRow)["CHANGE_ID"] == changedId;
        }

        /// <summary>
        /// Same inversion as the other toggles, but with no groupChecked guard and no trailing
        /// filterChange, so any handlers on these boxes fire once per box.
        /// </summary>
        private void ToggleRadioButton2CheckBoxes_CheckedChanged(object sender, EventArgs e)
        {
            bool allChecked = cRadioButton2CheckBoxes.All(z => z.CheckState == CheckState.Checked);
            foreach (CCheckBox cb2 in cRadioButton2CheckBoxes)
                cb2.CheckState = allChecked ? CheckState.Unchecked : CheckState.Checked;
        }

        #region Merge Commnad

        /// <summary>
        /// The work runs on the dialog's Disposed event; the ShowDialog callback is empty. A
        /// canceled dialog changes nothing. Otherwise the merge settings are copied into fields,
        /// shown, and the merge labels revealed, then MergeRatesCommand runs with them.
        /// </summary>
        private void partnerHyperLinkCommand_Click(object sender, EventArgs e)
        {
            MergeRatesDialog dialog = new MergeRatesDialog();
            dialog.Disposed += (x, y) =>
                {
                    if (dialog.Canceled)
                        return;

                    _mergeOperator = dialog.Operator;
                    _mergeGatewayGroup = dialog.GatewayGroup;
                    _mergeSupplierRates = dialog.SupplierRates;
                    _mergeMode = dialog.MergeMode;
                    _mergeActiveOn = dialog.RatesActiveOn;
                    _mergeAdjustAllStartDates = dialog.AdjustAllStartDates;
                    _mergeAutoUpdate = dialog.AutoUpdate;
                    cLabel5.Text = string.Format("Merge with {0}", _mergeSupplierRates ? "supplier" : "client");
                    cLinkLabel4.Text = string.Format("{0} ({1})", _mergeOperator.FactName, _mergeGatewayGroup.Name);
                    // GetDateTimeFormats('g')[1] takes the second general-pattern rendering for
                    // the current culture and throws if the culture yields fewer than two.
                    cLabel8.Text = _mergeActiveOn.GetDateTimeFormats('g')[1];
                    cLinkLabel3.Text = _mergeMode.GetDescription();
                    cCheckBox12.Checked = _mergeAutoUpdate;

                    #region Visibility

                    cLabel5.Visible = true;
                    cLinkLabel4.Visible = true;
                    cLabel8.Visible = true;
                    cLabel4.Visible = true;
                    cLinkLabel3.Visible = true;
                    cCheckBox12.Visible = true;

                    #endregion Visibility

                    RunCommand(new MergeRatesCommand(this));
                };

            dialog.ShowDialog(this, (x, y) => { });
        }

        #endregion Merge Commnad

        #region Load Rates

        /// <summary>
        /// Switches the window to the operator and gateway group chosen in the dialog; a canceled
        /// dialog leaves all state untouched.
        /// </summary>
        void LoadRates(EditRatesDialog dialog)
        {
            if (dialog.Canceled)
                return;

            if (_operator is ImportRatesWindow.Operator)
            {
                // Pending edits for the previous operator are discarded. The transaction is rolled
                // back and restarted, dataset changes are rejected, and the auto-fill flag is
                // re-sent on the fresh transaction.
                this.DbManager.RollbackTransaction();
                this.DbManager.BeginTransaction();

                _dataSet.RejectChanges();

                utilsAccessor.SetFillDefaultValues(_autoFillingGirdCommand.Checked ? 1m : 0m);
            }

            _operator = dialog.Operator;
            _gatewayGroup = dialog.GatewayGroup;
            _supplierRates = dialog.SupplierRates;
            _importMode = dialog.ImportMode;
            _dataSet.WithHistory = dialog.WithHistory;

            cLabel1.Text = _supplierRates ? "Edit supplier rates for" : "Edit client rates for";
            cLabel7.Text = string.Format("{0} ({1})", _operator.FactName, _gatewayGroup.Name);
            cLabel10.Text = _importMode.GetDescription();
            // The list is cleared before the add so exactly one gateway group is loaded; Direction
            // is 1 for supplier and 0 for client.
            _dataSet.GWGR_ID_List.Clear();
            _dataSet.GWGR_ID_List.Add(_gatewayGroup.Id);
            _dataSet.Direction = _supplierRates ? 1 : 0;
            _dataSet.StartDate = dialog.RatesActiveOn;

            cLabel3.Text = _dataSet.StartDate.GetDateTimeFormats('g')[1];

            Infrastructure.Name = string.Format("{0} - {1}", cLabel7.Text, cLabel1.Text);
            Infrastructure.Image = _supplierRates ? Resources.iconLeftmenuESR : Resources.iconLeftmenuECR;

            // Saved merge parameters for this group and direction, if any, prefill and display the
            // merge settings without running a merge. The source operator is found from the saved
            // gateway group, and its groups are read; First throws if the saved group is not among
            // them.
            var mergeParameters = utilsAccessor.GetLastMergeParameres(_gatewayGroup.Id, _supplierRates ? 1 : 0);

            if (mergeParameters != null)
            {
                DictionariesUtilsAccessor dictionariesUtilsAccessor = BLToolkit.DataAccess.DataAccessor.CreateInstance<DictionariesUtilsAccessor>(this.DbManager);
                _mergeOperator = dictionariesUtilsAccessor.LoadOperatorByGatewayGroup(mergeParameters.SourceGwgrId);

                List<ImportRatesWindow.GatewayGroup> gatewayGroups = new List<ImportRatesWindow.GatewayGroup>();
                using (var reader = dictionariesUtilsAccessor.LoadGatewayGroupsForOperator(_mergeOperator.Id))
                {
                    DataWorker.FillList<ImportRatesWindow.GatewayGroup>(gatewayGroups, reader, dictionariesUtilsAccessor.GetGatewayGroupsDefaultReaderColumnsMappging());
                }

                _mergeGatewayGroup = gatewayGroups.First(z => z.Id == mergeParameters.SourceGwgrId);
                _mergeSupplierRates = mergeParameters.SourceDirection == 1;
                // The stored mode converts through int; Enum.ToObject does not reject a value the
                // enum does not define.
                _mergeMode = (MergeMode)Enum.ToObject(typeof(MergeMode), (int)mergeParameters.MergeMode);
                _mergeActiveOn = mergeParameters.DCheck;
                _mergeAdjustAllStartDates = false;
                _mergeAutoUpdate = mergeParameters.AutoMerge == 1;
                cLinkLabel4.Text = string.Format("{0} ({1})", _mergeOperator.FactName, _mergeGatewayGroup.Name);
                cLabel8.Text = _mergeActiveOn.GetDateTimeFormats('g')[1];
                cLinkLabel3.Text = _mergeMode.GetDescription();
                cCheckBox12.Checked = _mergeAutoUpdate;

                #region Visibility

                cLabel5.Visible = true;
                cLinkLabel4.Visible = true;
                cLabel8.Visible = true;
                cLabel4.Visible = true;
                cLinkLabel3.Visible = true;
                cCheckBox12.Visible = true;

                #endregion Visibility
            }

            CheckMergeMode();

            OnRefresh(EventArgs.Empty);

            // The rate parameters control receives the group id and direction, as a decimal,
            // before it loads its defaults.
            rateParametersUserControl1.GwgrId = _gatewayGroup.Id;
            rateParametersUserControl1.Direction = _supplierRates ? 1m : 0m;
            rateParametersUserControl1.LoadDefaultParametr();
        }
        #endregion Load Rates
    }
}
