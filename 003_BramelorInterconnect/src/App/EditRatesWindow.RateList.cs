/*
 * Sets up the rate list grid of the rate editing window and wires it to the history grid and the
 * filter controls. InitializeRateList binds the RATES table to a list controller and grid, builds
 * the columns, and registers the grid commands. It then hooks current-row and selection changes so
 * the history list is rebuilt for the focused rate. It applies the base filter and links the
 * filter check boxes and radio buttons to RateListFilterChanged. The history handlers read
 * _historyDataSource, _history_lc and _historyListGrid, which they share with the history side of
 * the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.Interconnect.Properties;
using Bramelor.UI;
using Bramelor.UI.Editors;
using Bramelor.UI.Grid;

namespace Bramelor.Interconnect.App
{
	public partial class EditRatesWindow : ApplicationWindow
	{
		#region private void InitializeRateList()
		private void InitializeRateList()
		{
			ratesTable = _dataSet.RATES;
			// A DataView's default state filter covers only current rows; OR-ing in Deleted keeps
			// deleted rows visible, so pending deletions stay in the list until they are saved.
			ratesTable.DefaultView.RowStateFilter |= DataViewRowState.Deleted;

			_rates_lc = new ListController<RatesDataSet.RATESRow>();
			_rates_lc.ChildProperty = "Childs";

			_rateListGrid.SourceController = _rates_lc;
			_rateListGrid.AllowEditColumnsProperties = true;
			_rateListGrid.ShowCommandsMenu = true;
			_rateListGrid.Selectable = true;

			DataWorker.FillGridSchemaFromTable(_rateListGrid, ratesTable);

			_rateListGrid.GridMode = GridMode.Overall;

			// Every schema-generated column is locked here, before the Auto column is added, so
			// the Auto check box is the only editable column that comes out of this step.
			foreach (BramelorGridColumnBase c in _rateListGrid.Columns)
			{
				c.ReadOnly = true;
			}

			// ThreeState lets the Auto cell show an indeterminate value as well as checked and
			// unchecked.
			var autoColumn = new BramelorGridCheckBoxColumn
			                 	{
			                 		ThreeState = true,
			                 		Name = "Auto",
			                 		ToolTipText = "Auto",
			                 		DataPropertyName = "Auto",
			                 		Width = 20,
			                 		ReadOnly = false
			                 	};
			_rateListGrid.Columns.Add(autoColumn);


			_ratesDataSource = new RatesTableSource(ratesTable, true);
			_rates_lc.DataSource = _ratesDataSource;

			// Display formats are applied only after the data source is attached, so they act on
			// the columns generated from the table schema.
			UpdateGridColumnsDisplayFormat(_rateListGrid);




			_rateListGrid.ImportanceProperty = "ImportanceProperty";

			_refreshGridCommand = new RefreshGridCommand(_rateListGrid);
			_autoFillingGirdCommand = new AutoFillingCommand(_rateListGrid, true);
			_newGirdCommand = new NewGridCommand(_rateListGrid, this);
			_deleteGirdCommand = new DeleteGridCommand(_rateListGrid, this);
			_rateListGroupByCommand = new ExtendedGroupByCommand(_rateListGrid);

			
			// All five commands go into the same "custom_command" group, in this order.
			_rateListGrid.GridCommands.RegisterCommand(_deleteGirdCommand, "custom_command");
			_rateListGrid.GridCommands.RegisterCommand(_newGirdCommand, "custom_command");
			_rateListGrid.GridCommands.RegisterCommand(_refreshGridCommand, "custom_command");
			_rateListGrid.GridCommands.RegisterCommand(_autoFillingGirdCommand, "custom_command");
			_rateListGrid.GridCommands.RegisterCommand(_rateListGroupByCommand, "custom_command");

			
			_rateListGroupByCommand.Initialize();
			// groupbyReload is cleared on every data source change, so any group-by reload state
			// does not carry over to new data.
			groupbyReload = false;
			_rateListGrid.SourceController.DataSourceChanged += (o, e) =>
				{
					groupbyReload = false;
				};

			// Only a change to the group-by command's Columns property regroups the list; other
			// property changes are ignored.
			_rateListGroupByCommand.PropertyChanged += (x, y) => 
			{ 
				if (y.PropertyName == "Columns")
				{ApplyGroupByToRateList(true);} 
			};

			utilsAccessor = BLToolkit.DataAccess.DataAccessor.CreateInstance<RatesChangesUtilsAccessor>(DbManager);
			utilsAccessor.SetFillDefaultValues(1);

			// Turning auto-filling off resets the counter to zero. Turning it on recounts only
			// when _allowToRestoreAutofilledCount is set, as the sum of two counts of modified
			// rows in _tempListSource: rows with AUTO true whose FILTER_FLAGS passes GetFirstBit,
			// plus rows with AUTO false whose FILTER_FLAGS passes GetFlag(1).
			_autoFillingGirdCommand.PropertyChanged += (o, e) =>
				{
					if (e.PropertyName == "Checked")
					{

						if (_autoFillingGirdCommand.Checked == false)
						{
							_autoFilledCount = 0;
						}
						else
						{
							if (_allowToRestoreAutofilledCount == true)
							{
								_autoFilledCount = _tempListSource.Count(x => x.RowState == DataRowState.Modified && Convert.ToBoolean(RowExtension.GetValue<decimal>(x, "AUTO")) == true && x.GetValue<decimal>("FILTER_FLAGS").ToInt32().GetFirstBit()) +
								                   _tempListSource.Count(x => x.RowState == DataRowState.Modified && Convert.ToBoolean(RowExtension.GetValue<decimal>(x, "AUTO")) == false && (x.GetValue<decimal>("FILTER_FLAGS").ToInt32().GetFlag(1)));
							}
						}
					}
				};


			// Stored in a field so it can be called from elsewhere as well as from the
			// CurrentRowChanged event below.
			currentRowChanged = () =>
				{
					// The history is rebuilt only when nothing is multi-selected, a current row
					// exists, and that row has no Childs list, which is the child property set on
					// the controller above.
					if (_rates_lc.SelectedRows.Count == 0 && _rates_lc.CurrentRowIndex != -1 
						 && _rates_lc.CurrentRow.Childs == null)
					{
						_rates_lc.CurrentRow.UpdateHistory();

						if (_historyDataSource.Count > 0)
						{
							_historyDataSource.Clear();
						}

						// The history is every row that is not detached and shares the current
						// row's GWGR_ID and DIAL_CODE, newest START_DATE first. Deleted rows are
						// not excluded, so they appear in the history too.
						IEnumerable<RatesDataSet.RATESRow> history = _dataSet.RATES.Rows.Cast<RatesDataSet.RATESRow>()
							.Where(z => z.RowState != DataRowState.Detached
								&& z.GetValue<decimal>("GWGR_ID") == _rates_lc.CurrentRow.GetValue<decimal>("GWGR_ID")
								&& z.GetValue<decimal>("DIAL_CODE") == _rates_lc.CurrentRow.GetValue<decimal>("DIAL_CODE"))
							.OrderByDescending(row => row.GetValue("START_DATE"));

						foreach (RatesDataSet.RATESRow row in history)
						{
							_historyDataSource.Add(row);
						}

						// Image indexes are refreshed before the controller reloads, so the
						// reloaded rows show current state icons.
						EditRatesWindow.RatesTableSource.UpdateImageIndexs(_historyDataSource.ToArray());
						_history_lc.ReloadDataSource();
						decimal rateId = _rates_lc.CurrentRow.GetValue<decimal>("RATE_ID");
						// The history grid is then focused and scrolled to the row with the same
						// RATE_ID as the current rate. If no such row is found, focus and scroll
						// position are left as they were.
						RowContext rowForFocus = _history_lc.Rows.FirstOrDefault(row => row.Row.GetValue<decimal>("RATE_ID") == rateId);
						if (rowForFocus != null)
						{
							int newIndex = _history_lc.Rows.IndexOf(rowForFocus);
							_history_lc.CurrentRowIndex = newIndex;
							_historyListGrid.FirstDisplayedScrollingRowIndex = newIndex;
						}
					}
				};

			_rates_lc.CurrentRowChanged += (x, y) => 
			{
				currentRowChanged();
			};

			// Example: if GetRateListFilterExpression returns "X = 1", the filter becomes "CHECKED
			// = true and (X = 1)"; if it returns an empty string, only "CHECKED = true" is used.
			string filterExpression = GetRateListFilterExpression();

			Logger.Write("RateList: " + filterExpression);
			if (string.IsNullOrEmpty(filterExpression))
				filterExpression = "CHECKED = true";
			else
				filterExpression = string.Format("CHECKED = true and ({0})", filterExpression);

			// The filter is assigned only when it differs, so an identical expression is not
			// applied again.
			if (_ratesDataSource.Filter != filterExpression)
				_ratesDataSource.Filter = filterExpression;

			_rates_lc.SelectedRowsChanged += (x, y) =>
				{
					// This refers to the _historyDataSource field itself, so the reload below
					// reads the rows added here.
					var historyDataSource = _historyDataSource;

					// This handler acts only when exactly one row is selected. The selected row's
					// history is updated, but the matching rows are found by the current row's
					// GWGR_ID and DIAL_CODE, and the focus target is the current row's RATE_ID.
					if (_rates_lc.SelectedRows.Count == 1)
					{
						((RatesDataSet.RATESRow)_rates_lc.SelectedRows[0].RowValue).UpdateHistory();

						if (historyDataSource.Count > 0)
						{
							historyDataSource.Clear();
						}

						IEnumerable<RatesDataSet.RATESRow> list = _dataSet.RATES.Rows.Cast<RatesDataSet.RATESRow>().Where(z => z.RowState != DataRowState.Detached).
							Where(z => z.GetValue<decimal>("GWGR_ID") == _rates_lc.CurrentRow.GetValue<decimal>("GWGR_ID")).Where(z => z.GetValue<decimal>("DIAL_CODE") == _rates_lc.CurrentRow.GetValue<decimal>("DIAL_CODE")).OrderByDescending(row => (DateTime)row.GetValue("START_DATE"));

						// Unlike the current-row handler, this loop also calls UpdateHistory on
						// every row it adds to the history list.
						foreach (RatesDataSet.RATESRow row in list)
						{
							historyDataSource.Add(row);
							row.UpdateHistory();
						}

						EditRatesWindow.RatesTableSource.UpdateImageIndexs(historyDataSource.ToArray());
						_history_lc.ReloadDataSource();
						decimal rateId = _rates_lc.CurrentRow.GetValue<decimal>("RATE_ID");
						RowContext rowForFocus = _history_lc.Rows.FirstOrDefault(row => row.Row.GetValue<decimal>("RATE_ID") == rateId);
						if (rowForFocus != null)
						{
							int newIndex = _history_lc.Rows.IndexOf(rowForFocus);
							_history_lc.CurrentRowIndex = newIndex;
							_historyListGrid.FirstDisplayedScrollingRowIndex = newIndex;
						}
					}
				};


			// Both history handlers above read this field each time they run, not when they were
			// attached.
			_historyDataSource = new List<RatesDataSet.RATESRow>();

			#region columns

			// Hidden columns stay in the grid, so the code can still read their data, for example
			// RATE_ID, GWGR_ID and FILTER_FLAGS, which the handlers above use.
			DataWorker.HideColumns(_rateListGrid, "RATE_ID", "GWGR_ID",
													"DIRECTION", "CSCD",
													"CONNECTION_FEE", "APPLICABLE_TAXES", "CHARGING_TYPE", "PROPERTIES",
													"CODE_COUNTRY", "CODE_AREA", "CODE_TYPE",
													"CREATED", "UPDATED", "AUTHOR", "UPDATER",
													 "GWGR_ID_MOD10", "TIMEFRAMES_ID", "CHANGE_ID", "CHECKED", "EDITABLE", "FILTER_FLAGS");

			DataWorker.SetColumnsHeaderText(_rateListGrid,
											new[] {
											   new KeyValuePair<string, string>("Auto", "A"),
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
											   new KeyValuePair<string, string>("EX_MZONE", "MZ")}, 2);

			(_rateListGrid.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "DIAL_CODE") as BramelorGrigComboEditColumn).Searchable = true;
			// DIAL_CODE and EX_DESCRIPTION are both made searchable and frozen, so they stay in
			// view while the grid scrolls sideways.
			_rateListGrid.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "DIAL_CODE").Frozen = true;

			(_rateListGrid.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "EX_DESCRIPTION") as BramelorGrigComboEditColumn).Searchable = true;
			_rateListGrid.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "EX_DESCRIPTION").Frozen = true;

			var timeFramesColumn = _rateListGrid.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "TIMEFRAMES") as BramelorGrigComboEditColumn;
			// The TIMEFRAMES column edits its values through a time schedule behavior instead of
			// free text.
			var timeframesBehavior = new TimeScheduleBehavior();

			timeFramesColumn.Behavior = timeframesBehavior;

			var billingIncColumn = _rateListGrid.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "BILLING_INCREMENT") as BramelorGrigComboEditColumn;

			// The Billing inc column becomes a drop-down list filled from the roundings
			// dictionary. Each rounding's Description is the shown text and its Id is the stored
			// value.
			var dictionariesUtilsAccessor = BLToolkit.DataAccess.DataAccessor.CreateInstance<DictionariesUtilsAccessor>(DbManager);

			var _roundingUnitsDataSource = new List<ImportRatesWindow.Rounding>();

			using (var roundingReader = dictionariesUtilsAccessor.LoadAllRoundings())
				DataWorker.FillList(_roundingUnitsDataSource, roundingReader, dictionariesUtilsAccessor.GetRoundingsDefaultReaderColumnsMappging());

			var behavior = new DropDownListBehavior();
			foreach (ImportRatesWindow.Rounding r in _roundingUnitsDataSource)
			{
				behavior.SourceDictionary.Add(r.Description, r.Id);
			}

			billingIncColumn.Behavior = behavior;

			BramelorGridImageColumn rowStateImage = null;
				 rowStateImage = new BramelorGridImageColumn
										{
											Frozen = true,
											ImageAlignment = DataGridViewContentAlignment.MiddleCenter,
											HeaderText = @"",
											DataPropertyName = "RowStateExtension"
										};
				// The order of these Adds sets which index picks which image: 0 is a blank 16x16
				// bitmap for rows with no icon, 1 is edit, 2 is add and 3 is delete.
				rowStateImage.Images.Add(new Bitmap(1, 1).Resize(new Size(16, 16)));
				rowStateImage.Images.Add(Resources.editstring);
				rowStateImage.Images.Add(Resources.addstring);
				rowStateImage.Images.Add(Resources.delatestring);

				rowStateImage.Resizable = DataGridViewTriState.False;
				rowStateImage.Width = 20;
				rowStateImage.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

			// The row state icon column is inserted at position 3, after the header text and
			// search settings have already been applied to the other columns.
			_rateListGrid.Columns.Insert(3, rowStateImage);

			#endregion


			// Every filter check box starts checked except cCheckBox2.
			cCheckBox1.Checked = true;
			cCheckBox3.Checked = true;
			cCheckBox4.Checked = true;
			cCheckBox5.Checked = true;
			cCheckBox6.Checked = true;
			cCheckBox7.Checked = true;
			cCheckBox8.Checked = true;
			cCheckBox9.Checked = true;
			cCheckBox11.Checked = true;

			// Each check box is enabled only while its group's radio button is checked: boxes 1 to
			// 3 follow cRadioButton3, and boxes 4 to 9 and 11 follow cRadioButton1.
			cCheckBox1.DataBindings.Add("Enabled", cRadioButton3, "Checked");
			cCheckBox2.DataBindings.Add("Enabled", cRadioButton3, "Checked");
			cCheckBox3.DataBindings.Add("Enabled", cRadioButton3, "Checked");
			cCheckBox4.DataBindings.Add("Enabled", cRadioButton1, "Checked");
			cCheckBox5.DataBindings.Add("Enabled", cRadioButton1, "Checked");
			cCheckBox6.DataBindings.Add("Enabled", cRadioButton1, "Checked");
			cCheckBox7.DataBindings.Add("Enabled", cRadioButton1, "Checked");
			cCheckBox8.DataBindings.Add("Enabled", cRadioButton1, "Checked");
			cCheckBox9.DataBindings.Add("Enabled", cRadioButton1, "Checked");
			cCheckBox11.DataBindings.Add("Enabled", cRadioButton1, "Checked");

			groupChecked = false;
			filterChange = (x, y) =>
				{
					RateListFilterChanged(x, y);
				};


			// Each check box and radio button change calls RateListFilterChanged. A double-click
			// that flips three boxes can therefore call it up to three times, once for each box
			// whose state actually changes.
			cCheckBox1.CheckStateChanged += filterChange;
			cCheckBox2.CheckStateChanged += filterChange;
			cCheckBox3.CheckStateChanged += filterChange;
			cCheckBox4.CheckStateChanged += filterChange;
			cCheckBox5.CheckStateChanged += filterChange;
			cCheckBox6.CheckStateChanged += filterChange;
			cCheckBox7.CheckStateChanged += filterChange;
			cCheckBox8.CheckStateChanged += filterChange;
			cCheckBox9.CheckStateChanged += filterChange;
			cCheckBox11.CheckStateChanged += filterChange;

			cRadioButton3.CheckedChanged += filterChange;
			cRadioButton1.CheckedChanged += filterChange;
			cRadioButton2.CheckedChanged += filterChange;

			cRadioButton3CheckBoxes = new[] {cCheckBox1, cCheckBox2, cCheckBox3};
			// A double-click unchecks all boxes in the group when the radio is checked and every
			// box is already checked; otherwise it checks them all. Example: radio checked with
			// boxes 1, 2 and 3 checked gives all false; with box 2 unchecked it gives all true.
			// The toggle is skipped entirely while groupChecked is true.
			cRadioButton3.DoubleClick += (x, y) =>
				{
					if (groupChecked == true) return;

					bool[] checkedState = true.SetArray(cRadioButton3CheckBoxes.Length);
					if (cRadioButton3.Checked && cRadioButton3CheckBoxes.All(z => z.Checked)) checkedState = false.SetArray(cRadioButton3CheckBoxes.Length);

					for (int i = 0; i < cRadioButton3CheckBoxes.Length; i++)
						cRadioButton3CheckBoxes[i].Checked = checkedState[i];
				};

			cRadioButton1CheckBoxes = new[] { cCheckBox4, cCheckBox5, cCheckBox6, cCheckBox8, cCheckBox9, cCheckBox7, cCheckBox11 };
			cRadioButton1.DoubleClick += (x, y) =>
				{
					if (groupChecked == true) return;

					bool[] checkedState = true.SetArray(cRadioButton1CheckBoxes.Length);
					if (cRadioButton1.Checked && cRadioButton1CheckBoxes.All(z => z.Checked)) checkedState = false.SetArray(cRadioButton1CheckBoxes.Length);

					for (int i = 0; i < cRadioButton1CheckBoxes.Length; i++)
						cRadioButton1CheckBoxes[i].Checked = checkedState[i];
				};

			// cRadioButton2 has no boxes, so its double-click loop runs zero times and changes
			// nothing.
			cRadioButton2CheckBoxes = new CCheckBox[] { };
			cRadioButton2.DoubleClick += (x, y) =>
				{
					if (groupChecked == true) return;

					bool[] checkedState = true.SetArray(cRadioButton2CheckBoxes.Length);
					if (cRadioButton2.Checked && cRadioButton2CheckBoxes.All(z => z.Checked)) checkedState = false.SetArray(cRadioButton2CheckBoxes.Length);

					for (int i = 0; i < cRadioButton2CheckBoxes.Length; i++)
						cRadioButton2CheckBoxes[i].Checked = checkedState[i];
				};


			// The hint balloon is placed at the mouse's x position, just below the bottom edge of
			// the radio button.
			cRadioButton3.MouseHover += (x, y) => cRadioButton3.ShowBalloon(string.Empty, "Dbl-click to select/deselect all filter items in group", ToolTipIcon.None, AnchorStyles.None, new Point(cRadioButton3.PointToClient(Control.MousePosition).X, cRadioButton3.Height));
			cRadioButton1.MouseHover += (x, y) => cRadioButton1.ShowBalloon(string.Empty, "Dbl-click to select/deselect all filter items in group", ToolTipIcon.None, AnchorStyles.None, new Point(cRadioButton1.PointToClient(Control.MousePosition).X, cRadioButton1.Height));
			cRadioButton2.MouseHover += (x, y) => cRadioButton2.ShowBalloon(string.Empty, "Dbl-click to select/deselect all filter items in group", ToolTipIcon.None, AnchorStyles.None, new Point(cRadioButton2.PointToClient(Control.MousePosition).X, cRadioButton2.Height));
		}
		#endregion

	}
}
