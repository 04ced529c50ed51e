using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;
using System.IO;
using BLToolkit.DataAccess;
using Bramelor.Application;
using Bramelor.Interconnect.Demo;
using Bramelor.UI;
using Bramelor.UI.Grid;

using Bramelor.Application.Tests;
using Bramelor.UI.Editors;

namespace Bramelor.Interconnect.App
{
	public partial class ImportRatesWindow : ApplicationWindow
	{
		partial class ReloadDataCommand : AsyncCommand
		{
			/// <summary>
			/// Runs on a worker thread and reloads both tables for the current gateway group.
			/// Exceptions are caught and stored rather than rethrown.
			/// </summary>
			public override void Execute(ITypedServiceProvider context)
			{
				Exception workerException = null;

				ProgressServiceEventArgs psea = (ProgressServiceEventArgs)context;

				try
				{
					try
					{
						// Table events must run on the UI thread, so begin-initialize is
						// marshalled through Invoke when called off that thread.
						if (_window.InvokeRequired)
							_window.Invoke(new EventHandler(_dataSet_BeginInitialize), this, EventArgs.Empty);
						else
							_dataSet_BeginInitialize(this, EventArgs.Empty);

						// There are two progress phases: rate changes first, then their messages.
						psea.TaskCount = 2;

						psea.Message = "Reload data...";

						RatesChangesUtilsAccessor utils = DataAccessor.CreateInstance<RatesChangesUtilsAccessor>(_window.DbManager);

						psea.TaskCurrentNumber = 1;

						long position = 0;
						int rowCount;

						// Clearing and then accepting leaves the table empty with no pending row
						// states before the fill.
						_window._ratesChangesTable.Rows.Clear();
						_window._ratesChangesTable.AcceptChanges();

						psea.Message = "Query rows count..";

						// The row count only sizes the progress bar. The fill itself stops when
						// the reader ends or _cancel is set.
						rowCount = utils.RatesChangesCountForGatewayGroup(_window._gatewayGroup.Id);

						psea.TaskItemsCount = rowCount;
						psea.Message = "Retrieving rates changes..";

						using (IDataReader reader = utils.LoadRatesChangesForGatewayGroup(_window._gatewayGroup.Id))
							DataWorker.FillTable(false, _window._ratesChangesTable, reader, null, ref position, ref _cancel);

						RatesChangesMessagesUtilsAccessor msgUtils = DataAccessor.CreateInstance<RatesChangesMessagesUtilsAccessor>(_window.DbManager);

						psea.TaskCurrentNumber++;
						psea.Message = "Query messages count..";

						// Resets the fill position so message progress counts from zero rather
						// than continuing from the rates count.
						position = 0;

						rowCount = msgUtils.RatesChangesMessagesCountForGatewayGroup(_window._gatewayGroup.Id);

						psea.TaskItemsCount = rowCount;
						psea.Message = "Retrieving rates changes messages..";

						_window._ratesChangesMessagesTable.Rows.Clear();
						_window._ratesChangesMessagesTable.AcceptChanges();

						// With no messages the reader is never opened.
						if (rowCount > 0)
						{
							using (IDataReader reader = msgUtils.LoadRatesChangesMessagesForGatewayGroup(_window._gatewayGroup.Id))
								DataWorker.FillTable(false, _window._ratesChangesMessagesTable, reader, null, ref position, ref _cancel);
						}

						// Marks every loaded row Unchanged. The parameter handler relies on this,
						// because it only flags rows that are still Unchanged.
						_window._ratesChangesTable.AcceptChanges();
						_window._ratesChangesMessagesTable.AcceptChanges();
					}
					finally
					{
						// In finally so end-initialize runs even when the load throws or is
						// cancelled. Otherwise the tables would stay in initialize mode.
						if (_window.InvokeRequired)
							_window.Invoke(new EventHandler(_dataSet_EndInitialize), this, EventArgs.Empty);
						else
							_dataSet_EndInitialize(this, EventArgs.Empty);
					}
				}
				catch (Exception x)
				{
					workerException = x;
				}
			}
		}

		private EventHandler CreateSqlEditorActivator(IApplicationWindowInfrastructure infrastructure)
		{
			return (sender2, e2) =>
			{
				// First throws if there is no child named "SQL Editor".
				IApplicationWindowInfrastructure sqlEditor = infrastructure.Childs.First(x => x.Name == "SQL Editor");
				sqlEditor.Activate();
			};
		}

		private IApplicationWindowInfrastructure CreateInfrastructure(RatesChangesUtilsAccessor utilsAccessor, bool supplierRates, bool edit)
		{
			ImportRatesDialog dialog = new ImportRatesDialog();

			IApplicationWindowInfrastructure infrastructure = this.CreateInfrastructure(dialog, () =>
			{
				if (edit)
				{
					// after cancelling dialog (and in case editing mode) all changes cancelled and cleared
					this.DbManager.RollbackTransaction();
					this.DbManager.BeginTransaction();

					// Re-applies the dialog's auto-fill choice after the rollback.
					utilsAccessor.SetFillDefaultValues(dialog.AutoFilling ? 1 : 0);

					_ratesChangesTable.Rows.Clear();
					_ratesChangesTable.AcceptChanges();
					_ratesChangesMessagesTable.Rows.Clear();
					_ratesChangesMessagesTable.AcceptChanges();
				}

			});

			infrastructure.HelpClicked += new EventHandler((x, y) =>
				{
					if (dialog.Canceled)
					{
						if (_autoFillingGirdCommand.Checked != dialog.AutoFilling)
							_autoFillingGirdCommand.SetChecked(_autoFillingGirdCommand.Checked);

						// Cancelling the first (non-edit) dialog closes the whole window, since
						// nothing was chosen to import.
						if (!edit)
							this.Infrastructure.Tree.Close();
					}
					else
					{
						_autoFillingGirdCommand.SetChecked(dialog.AutoFilling);
						_operator = dialog.Operator;
						_gatewayGroup = dialog.GatewayGroup;
						_supplierRates = dialog.SupplierRates;
						_targetFiles = dialog.TargetFiles;
						_gmtShift = dialog.GMTShift;
						_importMode = dialog.ImportMode;

						this.cLabel1.Text = _supplierRates ? "Import supplier rates" : "Import client rates";
						this.cLabel7.Text = String.Format("{0} ({1})", _operator.FactName, _gatewayGroup.Name);
						this.cLabel8.Text = _supplierRates ? "Origination" : "Termination";
						this.cLabel9.Text = _targetFiles != null ? string.Join(", ", _targetFiles.Select(x1 => x1.Name).ToArray()) : "<file not specified>";
						this.cLabel10.Text = _importMode.GetDescription();
						this.cLabel5.Text = String.Format("{0} File(s)", _targetFiles != null ? _targetFiles.Length : 0);

						this.comboEdit5.Value = _gmtShift;
						_autoCloseDate = dialog.AutoCloseDate;

						rateParametersUserControl1.GwgrId = _gatewayGroup.Id;
						// Direction is 1 for supplier rates and 0 for client rates. The same value
						// goes into _parameters.
						rateParametersUserControl1.Direction = _supplierRates == true ? 1 : 0;

						_parameters["GwgrId"] = rateParametersUserControl1.GwgrId;
						_parameters["Direction"] = rateParametersUserControl1.Direction;
						rateParametersUserControl1.LoadDefaultParametr();

						RatesChangesMessagesUtilsAccessor msgUtils = DataAccessor.CreateInstance<RatesChangesMessagesUtilsAccessor>(this.DbManager);

						using (IDataReader reader = msgUtils.LoadRatesChangesMessagesForGatewayGroup(_gatewayGroup.Id))
						{
							// Only messages are reloaded here. The rate list is filled by
							// ReloadDataCommand.
							_ratesChangesMessagesTable.Rows.Clear();
							_ratesChangesMessagesTable.AcceptChanges();

							DataWorker.FillTable(_ratesChangesMessagesTable, reader, null);
						}

						// Refreshes the error, warning and message counts for the newly loaded
						// messages.
						CalculateFilterItemsCount();
					}
				});

			return infrastructure;
		}

		private void ExtraInitialize(RatesChangesUtilsAccessor utilsAccessor, ListController<RatesChangesDataSet.RATES_CHANGESRow> lc, DropDownListBehavior tz2)
		{
			// groupbyReload, forceEventMessageList and forceEventRatesList are shared by the
			// closures below. They stop one handler from re-triggering another.
			bool groupbyReload = false;
			bool forceEventMessageList = false;
			bool forceEventRatesList = false;

			EventHandler messageListCurrentRowChanged;

			bool setComboEdit5ValueSilent = false;
			bool setComboEdit6ValueSilent = false;

			bool isFirst = true;

			// look up the change of the selected message in the rates list
			messageListCurrentRowChanged = (x, y) =>
			{
				ListController<RatesChangesDataSet.RATES_CHANGES_MESSAGESRow> messagesController =
					messageListGrid.SourceController as ListController<RatesChangesDataSet.RATES_CHANGES_MESSAGESRow>;

				// Callers set _skipMessageListSelect to move the message selection without jumping
				// the rate list.
				if (_skipMessageListSelect)
					return;

				// While the rate-list handler is moving the message selection, this handler must
				// not move the rate selection back.
				if (messagesController.CurrentRowIndex != -1 && !forceEventRatesList)
				{
					// Messages without a decimal CHANGE_ID are not tied to a rate row and select
					// nothing.
					if (messagesController.CurrentRow["CHANGE_ID"] is decimal)
					{
						try
						{
							// Set before lc.CurrentRowIndex changes, because that raises the
							// rate-list handler, which returns while this is true.
							forceEventMessageList = true;

							decimal changedId = (decimal)messagesController.CurrentRow["CHANGE_ID"];

							// The cast assumes every rate row has a non-null CHANGE_ID.
							RowContext rc = lc.Rows.FirstOrDefault(z => (decimal)RowExtension.GetValue(z.RowValue as RatesChangesDataSet.RATES_CHANGESRow, "CHANGE_ID") == changedId);

							// lc.Rows holds only rows that pass the rate filter, so null here
							// means the row exists but is hidden.
							if (rc == null)
							{
								if (this.CanShowDialog(ModalLevel.TopMostModal))
								{
									MessageBoxEventArgs mbea = new MessageBoxEventArgs(ModalLevel.TopMostModal, MessageBoxIcon.Exclamation, DialogButtons.Ok, "Rates list - Message list", "Row is hidden according to applied filter", "Please clear filter and try again", null, null);

									this.MessageBoxShow(mbea, z => { });
								}
							}
							else
							{
								int index = lc.Rows.IndexOf(rc);
								lc.CurrentRowIndex = index;

								bramelorGrid1.FirstDisplayedScrollingRowIndex = index;
							}
						}
						finally
						{
							forceEventMessageList = false;
						}
					}
				}
			};

			messageListGrid.CellClick += (x, y) => messageListCurrentRowChanged(x, y);
			((ControllerBase)messageListGrid.SourceController).CurrentRowChanged += (x, y) => messageListCurrentRowChanged(x, y);

			lc.CurrentRowChanged += (x, y) =>
			{
				ListController<RatesChangesDataSet.RATES_CHANGES_MESSAGESRow> messagesController =
					messageListGrid.SourceController as ListController<RatesChangesDataSet.RATES_CHANGES_MESSAGESRow>;

				// Ignores selection changes caused by the message-list handler.
				if (forceEventMessageList)
					return;

				try
				{
					forceEventRatesList = true;

					RowContext rc = null;

					if (lc.CurrentRowIndex != -1)
					{
						// Any rate row, even one with no messages, makes the message list follow
						// it.
						decimal changedId = (decimal)RowExtension.GetValue(lc.CurrentRow, "CHANGE_ID");

						rc = messagesController.Rows.FirstOrDefault(z => (z.RowValue as RatesChangesDataSet.RATES_CHANGES_MESSAGESRow)["CHANGE_ID"] is decimal
							&& (decimal)(z.RowValue as RatesChangesDataSet.RATES_CHANGES_MESSAGESRow)["CHANGE_ID"] == changedId);
					}

					// No visible message matches the selected rate, so the message filter is
					// rebuilt from the current state.
					if (rc == null)
					{
						string filter = GetMessageListFilterExpression();

						Logger.Write("MessageList: " + filter);

						_ratesChangesMessagesTable.DefaultView.RowFilter = filter;
					}
					else
					{
						int index = messagesController.Rows.IndexOf(rc);
						messagesController.CurrentRowIndex = index;

						messageListGrid.FirstDisplayedScrollingRowIndex = index;
					}
				}
				finally
				{
					forceEventRatesList = false;
				}
			};

			EventHandler filterChange = new EventHandler((x, y) =>
			{
				string filter = GetRateListFilterExpression();

				Logger.Write("RateList: " + filter);

				_ratesChangesTable.DefaultView.RowFilter = filter;
			});

			_autoFillingGirdCommand.PropertyChanged += (x, y) =>
			{
				if (y.PropertyName == "Checked")
				{
					if (_autoFillingGirdCommand.Checked)
						utilsAccessor.SetFillDefaultValues(1);
					else
						utilsAccessor.SetFillDefaultValues(0);
				}
			};

			EventHandler checkedChange = new EventHandler((x, y) =>
				{

					// RESULT_CODE ranges: 1000 to 1999 counts as an error and 2000 to 2999 as a
					// warning. Everything else is a message, e.g. 1500 is an error, 2500 a
					// warning, and 999 or 3000 a message. The casts require RESULT_CODE to be
					// non-null.
					this._showErrorsCommand.Caption = String.Format("{0} Error(s)", _ratesChangesMessagesTable.Rows.Cast<DataRow>().Count(zx => (decimal)zx["RESULT_CODE"] >= 1000 && (decimal)zx["RESULT_CODE"] < 2000));
					this._showWarningsCommand.Caption = String.Format("{0} Warning(s)", _ratesChangesMessagesTable.Rows.Cast<DataRow>().Count(zx => (decimal)zx["RESULT_CODE"] >= 2000 && (decimal)zx["RESULT_CODE"] < 3000));
					this._showMessagesCommand.Caption = String.Format("{0} Message(s)", _ratesChangesMessagesTable.Rows.Cast<DataRow>().Count(zx => (decimal)zx["RESULT_CODE"] < 1000 || (decimal)zx["RESULT_CODE"] >= 3000));

					// Uses DefaultView.Count, so the header shows rows left after the message
					// filter, not the table total.
					this.messageListGrid.HeaderText = String.Format("Message list (Total {0} rows)", _ratesChangesMessagesTable.DefaultView.Count);

					// ApplyGroupBy may raise this handler again, and groupbyReload stops that
					// nested call from regrouping.
					if (_groupByCommand.Checked && !groupbyReload)
					{
						groupbyReload = true;
						ApplyGroupBy(true);
					}

					groupbyReload = false;
				});

			this.comboEdit5.ValueChangedSilently = (x, y) =>
			{
				// Set while comboEdit6 writes back into comboEdit5, so the two combos do not echo
				// each other.
				if (!setComboEdit5ValueSilent)
				{
					if (this.comboEdit5.Value == null)
					{
						setComboEdit6ValueSilent = true;

						try
						{
							this.comboEdit6.Value = null;
						}
						finally
						{
							setComboEdit6ValueSilent = false;
						}
					}
					else
					{
						int target = (int)this.comboEdit5.Value;

						// Collects time zone names whose synonym value equals the chosen shift,
						// ordered by name. The first one by name is picked.
						var list = ((CDictionary<string, object>)tz2.SourceDictionary).Where(Pair => (int)((KeyValuePair<string, GmtSynonyms>)Pair.Value).Value == target).OrderBy(Pair => Pair.Key);
						KeyValuePair<string, object> obj;

						// For shift 0, "GMT" is chosen by name rather than the first alphabetical
						// match.
						if (target == 0)
							obj = list.Where(z => z.Key == "GMT").FirstOrDefault();
						else
							obj = list.FirstOrDefault();

						setComboEdit6ValueSilent = true;

						try
						{
							// When nothing matched, the default pair has a null Key and comboEdit6
							// is cleared.
							this.comboEdit6.Value = obj.Key == null ? null : obj.Value;
						}
						finally
						{
							setComboEdit6ValueSilent = false;
						}
					}
				}
			};

			this.comboEdit6.ValueChanged += new EventHandler((x, y) =>
			{
				if (!setComboEdit6ValueSilent)
				{
					if (this.comboEdit6.Value == null)
					{
						// This assignment is not silenced, so comboEdit5's own handlers run.
						this.comboEdit5.Value = null;
					}
					else
					{

						GmtSynonyms obj = ((KeyValuePair<string, GmtSynonyms>)this.comboEdit6.Value).Value;

						setComboEdit5ValueSilent = true;

						try
						{
							this.comboEdit5.Value = (int)obj;
						}
						finally
						{
							setComboEdit5ValueSilent = false;
						}
					}
				}
			});

			rateParametersUserControl1.ParameterChanged += (x, y) =>
			{
				// The first ParameterChanged after setup is skipped and marks no rows.
				if (isFirst)
				{
					isFirst = false;
				}
				else
				{
					// marks unchanged rows with an empty value in the column as modified
					Action<string> markModified = z =>
					{
						// Rows are collected before SetModified, which changes the RowState this
						// filter reads. Only Unchanged rows with an empty column are flagged, so
						// the change is re-sent for rows that take the parameter's default.
						RatesChangesDataSet.RATES_CHANGESRow[] rows = _ratesChangesTable.Rows.Cast<RatesChangesDataSet.RATES_CHANGESRow>()
							.Where(k => k.RowState == DataRowState.Unchanged && (k[z] is DBNull || k[z] == null)).ToArray();

						foreach (RatesChangesDataSet.RATES_CHANGESRow row in rows)
							row.SetModified();
					};

					switch (x.ToString())
					{
						case "currency_code":
							markModified("CURRENCY_CODE");
							break;
						case "start_date":
						case "start_date_same":
						case "start_date_increase":
						case "start_date_decrease":
						case "start_date_new":
						case "start_date_close":
							markModified("START_DATE");
							break;
						case "end_date":
						case "end_date_same":
						case "end_date_increase":
						case "end_date_decrease":
						case "end_date_new":
						case "end_date_close":
						case "end_date_auto_close":
							markModified("END_DATE");
							break;
						case "billing_increment":
							markModified("BILLING_INCREMENT");
							break;
						case "timeframes":
							markModified("TIMEFRAMES");
							break;
						default:
							// Every parameter name raised must be listed above, otherwise this
							// throws.
							throw new NotSupportedException();
					}
				}
			};

			// Applies the initial rate filter and message counts once at setup.
			filterChange(this, EventArgs.Empty);
			checkedChange(this, EventArgs.Empty);

			// Item 2 of each filter group holds the column checkboxes. Only those with a
			// _ColumnName take part in group toggling.
			DRadioButton radioButton3 = (DRadioButton)this.RATE_ITEMS_FILTER.Items[2];
			CCheckBox[] radioButton3CheckBoxes = radioButton3.Items.OfType<CCheckBox>().Where(x => !string.IsNullOrEmpty(x._ColumnName)).ToArray();

			DRadioButton radioButton4 = (DRadioButton)this.RATE_SYNTAX_FILTER.Items[2];
			CCheckBox[] radioButton4CheckBoxes = radioButton4.Items.OfType<CCheckBox>().Where(x => !string.IsNullOrEmpty(x._ColumnName)).ToArray();

			DRadioButton radioButton5 = (DRadioButton)this.RATE_CHANGE_FILTER.Items[2];
			CCheckBox[] radioButton5CheckBoxes = radioButton5.Items.OfType<CCheckBox>().Where(x => !string.IsNullOrEmpty(x._ColumnName)).ToArray();

			// group options 
			bool groupChecked = false;

			foreach (var cb in radioButton3CheckBoxes)
				cb.Click += (x, y) =>
				{
					if (!_checkByChecked)
						return;

					Bramelor.UI.CContextMenuStrip cms = null;

					// Only these checkbox names have a popup menu. Its items copy the checkbox's
					// checked state.
					switch ((x as Control).Name)
					{
						case "cCheckBox1":
							cms = this.cButton3.PopupMenuStrip as Bramelor.UI.CContextMenuStrip;
							break;
						case "cCheckBox2":
							cms = this.cButton4.PopupMenuStrip as Bramelor.UI.CContextMenuStrip;
							break;
						case "cCheckBox3":
							cms = this.cButton6.PopupMenuStrip as Bramelor.UI.CContextMenuStrip;
							break;
						case "cCheckBox5":
							cms = this.cButton7.PopupMenuStrip as Bramelor.UI.CContextMenuStrip;
							break;
						case "cCheckBox6":
							cms = this.cButton8.PopupMenuStrip as Bramelor.UI.CContextMenuStrip;
							break;
					}

					if (cms != null)
					{
						foreach (Bramelor.UI.CToolStripMenuItem ip in cms.Items)
							ip.Checked = (x as Bramelor.UI.CCheckBox).Checked;
					}

					// During a group toggle each checkbox skips its own filter rebuild. The group
					// handler applies the filter once afterwards.
					if (!groupChecked)
					{
						string filter = GetRateListFilterExpression();

						Logger.Write("RateList: " + filter);

						_ratesChangesTable.DefaultView.RowFilter = filter;
					}
				};

			radioButton3.Click += new EventHandler((x, y) =>
			{
				try
				{
					groupChecked = true;

					// If all are checked, a group click unchecks all. Otherwise it checks all, so
					// a partial selection becomes fully checked.
					if (radioButton3CheckBoxes.All((z) => z.CheckState == CheckState.Checked))
					{
						foreach (CCheckBox item in radioButton3CheckBoxes)
							item.CheckState = CheckState.Unchecked;
					}
					else
					{
						foreach (CCheckBox item in radioButton3CheckBoxes)
							item.CheckState = CheckState.Checked;
					}
				}
				finally
				{
					groupChecked = false;
				}

				filterChange(this, EventArgs.Empty);
			});

			radioButton4.Click += new EventHandler((x, y) =>
			{
				try
				{
					groupChecked = true;

					if (radioButton4CheckBoxes.All((z) => z.CheckState == CheckState.Checked))
					{
						foreach (CCheckBox item in radioButton4CheckBoxes)
							item.CheckState = CheckState.Unchecked;
					}
					else
					{
						foreach (CCheckBox item in radioButton4CheckBoxes)
							item.CheckState = CheckState.Checked;
					}
				}
				finally
				{
					groupChecked = false;
				}

				filterChange(this, EventArgs.Empty);
			});

			radioButton5.Click += new EventHandler((x, y) =>
			{
				try
				{
					groupChecked = true;

					if (radioButton5CheckBoxes.All((z) => z.CheckState == CheckState.Checked))
					{
						foreach (CCheckBox item in radioButton5CheckBoxes)
							item.CheckState = CheckState.Unchecked;
					}
					else
					{
						foreach (CCheckBox item in radioButton5CheckBoxes)
							item.CheckState = CheckState.Checked;
					}
				}
				finally
				{
					groupChecked = false;
				}

				filterChange(this, EventArgs.Empty);
			});
		}
	}
}
