/*
 * Builds and runs the rates editor's message list, and the row filters for both of its grids.
 * InitializeMessageList binds the messages table to a list controller and grid, reshapes the
 * grid's columns, and wires the filter commands. Toggling any of those commands rebuilds a
 * DataView RowFilter string from GetMessageListFilterExpression and then regroups through
 * ApplyGroupBy. The rate list is filtered by bit tests on its FILTER_FLAGS column, built by
 * GetFilterFlagsString and combined by JoinExpression. Grouping creates detached header rows with
 * NewRow, stores the grouped rows in their Childs, and passes them to the table source's GroupBy2.
 */
namespace Bramelor.Interconnect.App
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using System.Linq;
    using Bramelor.Application;
    using Bramelor.Interconnect;
    using Bramelor.UI;
    using Bramelor.UI.Grid;
    using System.Data.SqlClient;
    using Bramelor.Interconnect.Properties;

    public partial class EditRatesWindow : ApplicationWindow
    {
		/// <summary>
		/// Must run after the rates and history list controllers exist, because the handlers
		/// created here read _rates_lc and _history_lc.
		/// </summary>
		private void InitializeMessageList()
		{
			_ratesChangesMessagesTable = _dataSet.RATES_CHANGES_MESSAGES;

			_messages_lc = new ListController<RatesDataSet.RATES_CHANGES_MESSAGESRow>();
			// Grouped header rows keep their member rows in Childs, so the controller is told to
			// read children from that property.
			_messages_lc.ChildProperty = "Childs";

			_messageListGrid.SourceController = _messages_lc;

			_messageListGrid.Columns.Clear();

			// Column schema comes from the table first; the hiding, renaming and lookups below
			// depend on these generated columns.
			DataWorker.FillGridSchemaFromTable(_messageListGrid, _ratesChangesMessagesTable);

			DataWorker.HideColumns(_messageListGrid, "CHANGE_ID", "RESULT_CODE", "EX_MESSAGE_TYPE", "MESSAGE_ID");

			DataWorker.SetColumnsHeaderText(_messageListGrid, new KeyValuePair<string, string>("EX_DIAL_CODE", "Code"),
				new KeyValuePair<string, string>("EX_REF_DESCRIPTION", "Description"),
				new KeyValuePair<string, string>("RESULT_MESSAGE", "Message"));

			// This index is taken before the image column is inserted, so it counts from the end
			// of the columns generated from the table schema.
			_messageListGrid.Columns[_messageListGrid.Columns.Count - 4].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			#region Type image column
			BramelorGridImageColumn column_1 = new BramelorGridImageColumn();
			column_1.Frozen = true;
			column_1.ImageAlignment = DataGridViewContentAlignment.MiddleCenter;
			column_1.HeaderText = "";
			column_1.DataPropertyName = "EX_MESSAGE_TYPE";
			// The images are added in the order message, error, warning; the column holds them in
			// that order.
			column_1.Images.Add(Resources.message2);
			column_1.Images.Add(Resources.error2);
			column_1.Images.Add(Resources.warning2);
			column_1.Resizable = DataGridViewTriState.False;
			column_1.Width = 20;
			column_1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

			_messageListGrid.Columns.Insert(2, column_1);
			#endregion

			// The schema must contain an EX_DIAL_CODE column of the combo edit type. Otherwise
			// First throws, or the as cast yields null and the next line throws.
			var column_4 = _messageListGrid.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "EX_DIAL_CODE") as BramelorGrigComboEditColumn;
			column_4.Searchable = true;
			column_4.DisplayIndex = 3;
			column_4.Width = 100;

			var column_2 = _messageListGrid.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "EX_REF_DESCRIPTION") as BramelorGrigComboEditColumn;
			column_2.Searchable = true;
			column_2.DisplayIndex = 4;
			column_2.Width = 200;

			UpdateGridColumnsDisplayFormat(_messageListGrid);

			_showErrorsCommand = new ImportRatesWindow.ShowErrorsCommand(_messageListGrid);
			_showMessagesCommand = new ImportRatesWindow.ShowMessagesCommand(_messageListGrid);
			_showWarningsCommand = new ImportRatesWindow.ShowWarningsCommand(_messageListGrid);
			_showAllCommand = new ImportRatesWindow.ShowAllCommand(_messageListGrid);
			_groupByCommand = new ImportRatesWindow.GroupByCommand(_messageListGrid);

			// Captured by the handler below, so its value carries over between DataSourceChanged
			// events.
			var groupbyReload = false;

			// Registered before the data source is set below. When the source has no rows and an
			// earlier schema refill returned false, grouping is reapplied without raising a
			// further event.
			_messageListGrid.SourceController.DataSourceChanged += (s, le) =>
			{
				if (!_messageListGrid.SourceController.HasRow && groupbyReload)
				{
					ApplyGroupBy(false);
				}
				if (!DataWorker.RefillGridSchemaFromTable(_messageListGrid, _ratesChangesMessagesTable))
				{
					groupbyReload = true;
				}
			};

			_messages_lc.DataSource = _messagesDataSource = new MessagesTableSource(_ratesChangesMessagesTable);

			// handlers
			PropertyChangedEventHandler changedHandler = (x, y) =>
			{
				if (y.PropertyName == "Checked")
				{
					// Each toggle recomputes the whole filter from all command states, not just
					// the command that changed, and the grouping is rebuilt on top of the filtered
					// view.
					var filter = GetMessageListFilterExpression();
					Logger.Write("MessageList: " + filter);
					_ratesChangesMessagesTable.DefaultView.RowFilter = filter;
					ApplyGroupBy(true);
				}
			};

			var exapndGridCommand = new ExpandGridCommand(_messageListGrid, cSplitter2);
			_messageListGrid.GridCommands.RegisterCommand(exapndGridCommand, "log_filter");
			// Initialize is called only after the command has been registered with the grid.
			exapndGridCommand.Initialize();

			_messageListGrid.GridCommands.RegisterCommand(_showMessagesCommand, "log_filter");
			_messageListGrid.GridCommands.RegisterCommand(_showWarningsCommand, "log_filter");
			_messageListGrid.GridCommands.RegisterCommand(_showErrorsCommand, "log_filter");
			_messageListGrid.GridCommands.RegisterCommand(_groupByCommand, "log_filter");
			_messageListGrid.GridCommands.RegisterCommand(_showAllCommand, "log_filter");

			_showErrorsCommand.PropertyChanged += changedHandler;
			_showMessagesCommand.PropertyChanged += changedHandler;
			_showWarningsCommand.PropertyChanged += changedHandler;
			// Toggling group-by also passes through this handler, so it rebuilds the filter before
			// ApplyGroupBy reads _groupByCommand.Checked.
			_groupByCommand.PropertyChanged += changedHandler;

			// Toggling "show all" changes the filter and regroups, like the other filter commands.
			_showAllCommand.PropertyChanged += (x, y) =>
			{
				if (y.PropertyName == "Checked")
				{
					var filter = GetMessageListFilterExpression();
					Logger.Write("MessageList: " + filter);
					_ratesChangesMessagesTable.DefaultView.RowFilter = filter;
					ApplyGroupBy(true);
				}
			};

			// Moves the rate grid to the rate row that has the same CHANGE_ID as the selected
			// message. Messages whose CHANGE_ID is not a decimal, such as DBNull, are ignored.
			EventHandler messageListCurrentRowChanged = (x, y) =>
			{
				var controller = _messageListGrid.SourceController as ListController<RatesDataSet.RATES_CHANGES_MESSAGESRow>;
				if (controller.CurrentRowIndex != -1 && controller.CurrentRow["CHANGE_ID"] is decimal)
				{
					try
					{
						var changedId = (decimal)controller.CurrentRow["CHANGE_ID"];

						// Only rows bound to a DataRowView over a RATESRow are compared. Group
						// header rows or other bound items are skipped.
						var rateRow = _rates_lc.Rows.FirstOrDefault(z => z.DataBoundItem != null
                            && z.DataBoundItem is DataRowView
						    && (z.DataBoundItem as DataRowView).Row is RatesDataSet.RATESRow 
							&& ((z.DataBoundItem as DataRowView).Row as RatesDataSet.RATESRow).CHANGE_ID == changedId);

						// No match means the rate row is not in the rate list's current rows. If a
						// panel-level dialog is allowed, the user is told to clear the filter.
						if (rateRow == null)
						{
							if (this.CanShowDialog(ModalLevel.Panel))
							{
								var args = new MessageBoxEventArgs(ModalLevel.Panel, MessageBoxIcon.Exclamation, DialogButtons.OK, "Rates list - Message list", 
								    "Row is hidden according to applied filter", "Please clear filter and try again", null, null);
								this.MessageBoxShow(args, (result) => { });
							}
						}
						else
						{
							var rowIndex = _rates_lc.Rows.IndexOf(rateRow);
							_rates_lc.CurrentRowIndex = rowIndex;
							// Scrolling to the same index keeps the newly selected rate row
							// visible.
							_rateListGrid.FirstDisplayedScrollingRowIndex = rowIndex;
						}

					}
					finally
					{
					}
				}
			};

			_messageListGrid.CellContentClick += (x, y) =>
			{
				// A RowIndex below zero is a click on a column header.
				if (y.RowIndex < 0)
				{
					switch (_messageListGrid.Columns[y.ColumnIndex].Name)
					{
						case "EX_MESSAGE_TYPE":
							break;
						default:
							for (var i = 0; i < _messageListGrid.Columns.Count; i++)
							{
							}
							break;
					}
				}
			};
		}

		/// <summary>
		/// Each unchecked type command adds a clause that excludes one RESULT_CODE band. Errors
		/// drop 1000–1999, warnings drop 2000–2999, and messages keep only 1000–2999. For example,
		/// with errors and warnings both unchecked and show-all checked, the result is
		/// "(RESULT_CODE &lt; 1000 or RESULT_CODE &gt;= 2000) and (RESULT_CODE &lt; 2000 or
		/// RESULT_CODE &gt;= 3000)".
		/// </summary>
		private string GetMessageListFilterExpression()
		{
			var options = new List<string>();
			if (!_showErrorsCommand.Checked)
			{
				options.Add(@"RESULT_CODE < 1000 or RESULT_CODE >= 2000");
			}
			if (!_showWarningsCommand.Checked)
			{
				options.Add(@"RESULT_CODE < 2000 or RESULT_CODE >= 3000");
			}
			if (!_showMessagesCommand.Checked)
			{
				options.Add(@"RESULT_CODE >= 1000 and RESULT_CODE < 3000");
			}

			// With show-all unchecked, the list is limited to the dial code of the current history
			// row. With no current row, or a DBNull code, a CHANGE_ID = null clause is added
			// instead.
			if (!_showAllCommand.Checked)
			{
				if (_history_lc.CurrentRowIndex != -1 && _history_lc.CurrentRow.GetValue("DIAL_CODE") is DBNull == false)
				{
					var dialCode = _history_lc.CurrentRow.GetValue<decimal>("DIAL_CODE");
					options.Add(@"EX_DIAL_CODE = " + dialCode);
				}
				else
				{
					options.Add(@"CHANGE_ID = null");
				}

			}

			string filter = string.Empty;

			// A single clause is returned without parentheses. With no clauses, string.Join yields
			// an empty string, which as a RowFilter applies no filtering.
			if (options.Count == 1)
				filter = options[0];
			else
				filter = string.Join(@" and ", options.Select(x => String.Format("({0})", x)).ToArray());

			return filter;
		}

		/// <summary>
		/// If the rate controller's source is not a RatesTableSource, nothing happens. With no
		/// group-by columns, GroupBy2 gets a function that returns null in place of groups;
		/// generateEvent is passed through either way.
		/// </summary>
		private void ApplyGroupByToRateList(bool generateEvent)
		{
			var table = _rates_lc.DataSource as RatesTableSource;
			if (table == null)
				return;

			if (_rateListGroupByCommand.Columns.Length > 0)
			{
				table.GroupBy2((view) =>
				{
					var rows = view.Cast<DataRowView>().Select(x => x.Row as RatesDataSet.RATESRow).ToArray();

					return GroupByInOneLevel(_rateListGroupByCommand.Columns, rows);
				}, generateEvent);
			}
			else
				table.GroupBy2((view) => null, generateEvent);
		}

		/// <summary>
		/// Rows are always grouped by CODE as a string. The given columns only choose which values
		/// are copied from each group's first row onto its header row.
		/// </summary>
		private List<RatesDataSet.RATESRow> GroupByInOneLevel(string[] columns, IEnumerable<RatesDataSet.RATESRow> rows)
		{
			var groupedRates = rows.GroupBy(x => (string)x.CODE).ToArray();

			var result = new List<RatesDataSet.RATESRow>();

			foreach (var group in groupedRates)
			{
				// NewRow creates a detached row, so header rows are never added to the RATES
				// table.
				var groupRate = (RatesDataSet.RATESRow)_dataSet.RATES.NewRow();
				foreach (var col in columns)
				{
					groupRate[col] = group.First().GetValue(col);
				}

				var description = string.Empty;
				// The description joins country, area and type in that fixed order, then appends
				// the group size. For example, country "A", area "B" and three rows give "A, B,
				// (3)". With none of these values present, it is just "(3)".
				if (columns.Contains("CODE_COUNTRY") && !(groupRate.GetValue("CODE_COUNTRY") is DBNull))
					description = groupRate.GetValue<string>("CODE_COUNTRY");
				if (columns.Contains("CODE_AREA") && !(groupRate.GetValue("CODE_AREA") is DBNull))
					description = string.IsNullOrEmpty(description) ? groupRate.GetValue<string>("CODE_AREA") : string.Format("{0}, {1}", description, groupRate.GetValue<string>("CODE_AREA"));
				if (columns.Contains("CODE_TYPE") && !(groupRate.GetValue("CODE_TYPE") is DBNull))
					description = string.IsNullOrEmpty(description) ? groupRate.GetValue<string>("CODE_TYPE") : string.Format("{0}, {1}", description, groupRate.GetValue<string>("CODE_TYPE"));

				if (!string.IsNullOrEmpty(description))
					description = string.Format("{0}, ({1})", description, group.Count());
				else
					description = string.Format("({0})", group.Count());

				if (!string.IsNullOrEmpty(description))
					groupRate.EX_DESCRIPTION = description;

				groupRate.Childs = group.ToList();

				result.Add(groupRate);
			}

			return result;
		}

		/// <summary>
		/// Builds nested header rows, one level per column. Level 0 groups by columns[0], each
		/// group's Childs come from grouping its rows by the next column, and once level reaches
		/// the column count the raw rows are returned as leaves.
		/// </summary>
		private List<RatesDataSet.RATESRow> RecursiveGroupBy(string[] columns, int level, IEnumerable<RatesDataSet.RATESRow> rows)
		{
			if (level >= columns.Length)
				return rows.ToList();

			var groupedRates = rows.GroupBy(x => x[columns[level]]).ToArray();

			var result = new List<RatesDataSet.RATESRow>();

			foreach (var group in groupedRates)
			{
				var groupRate = (RatesDataSet.RATESRow)_dataSet.RATES.NewRow();
				groupRate[columns[level]] = group.First()[columns[level]];
				groupRate.Childs = RecursiveGroupBy(columns, level + 1, group.ToList());
				if (groupRate.Childs != null)
					result.Add(groupRate);
			}

			return result ?? result;
		}


		/// <summary>
		/// Relies on the messages controller's source being a MessagesTableSource. Grouping by
		/// result code is used only while the group-by command is checked.
		/// </summary>
		private void ApplyGroupBy(bool generateEvent = true)
		{
			var source = _messages_lc.DataSource as MessagesTableSource;

			if (_groupByCommand.Checked)
			{

				source.GroupBy2((view) =>
				{
					var result = new List<RatesDataSet.RATES_CHANGES_MESSAGESRow>();

					// Deleted rows are skipped because reading fields of a deleted DataRow throws.
					// The remaining rows are grouped by RESULT_CODE cast to decimal.
					var groupedRates = view.Cast<DataRowView>().Where(x => x.Row.RowState != DataRowState.Deleted && x.Row.RowState != DataRowState.Deleted).Select(x => x.Row as RatesDataSet.RATES_CHANGES_MESSAGESRow).GroupBy(x => (decimal)x.RESULT_CODE).ToArray();

					foreach (var group in groupedRates)
					{
						// Each detached header row takes the message text and type of its group's
						// first row, so the image column and message column show that code's
						// values.
						var groupRate = (RatesDataSet.RATES_CHANGES_MESSAGESRow)_ratesChangesMessagesTable.NewRow();
						groupRate.RESULT_MESSAGE = group.First().RESULT_MESSAGE;
						groupRate.EX_MESSAGE_TYPE = group.First().EX_MESSAGE_TYPE;

						groupRate.Childs = group.ToList();

						result.Add(groupRate);
					}

					return result;
				}, generateEvent);
			}
			else
				source.GroupBy2(view => null, generateEvent);
		}

		/// <summary>
		/// Tests one bit of FILTER_FLAGS using only the arithmetic available in DataColumn
		/// expressions. The value minus its remainder, divided by 2^bit, shifts the bit to the
		/// lowest place, and mod 2 isolates it. For example, with bit 2 and flags 6: (6 − 6 % 4) /
		/// 4 = 1, and 1 % 2 = 1, so the bit is set.
		/// </summary>
		private string GetFilterFlagsString(int bit, bool set)
		{
			return string.Format("Convert((Convert(FILTER_FLAGS, 'System.Int32') - Convert(FILTER_FLAGS, 'System.Int32') % {0}) /  {0}, 'System.Int32') % 2 = {1}", (int)Math.Pow(2, bit), set ? 1 : 0);
		}

		/// <summary>
		/// Rebuilds the filter panel caption from the same radio buttons and check boxes that
		/// GetRateListFilterExpression reads. With no radio button checked, the caption is just
		/// "Filters: " plus any country part.
		/// </summary>
		private void UpdateFilterText()
		{
			var text = string.Empty;
			if (cRadioButton3.Checked)
			{
				// All three boxes checked gives a summary word, none checked gives "Off".
				// Otherwise the caption lists the checked labels in a fixed order.
				if (cCheckBox1.Checked && cCheckBox2.Checked && cCheckBox3.Checked)
				{
					text = "All Total codes";
				}
				else if (cCheckBox1.Checked == false && cCheckBox2.Checked == false && cCheckBox3.Checked == false)
				{
					text = "Off Total codes";
				}
				else
				{
					var values = new List<string>();
					if (cCheckBox1.Checked)
						values.Add("Active");
					if (cCheckBox2.Checked)
						values.Add("Inactive");
					if (cCheckBox3.Checked)
						values.Add("Upcoming ");
					text = string.Join(", ", values.ToArray());
				}

			}
			else if (cRadioButton1.Checked)
			{
				if (cCheckBox4.Checked && cCheckBox5.Checked && cCheckBox6.Checked && cCheckBox8.Checked && cCheckBox9.Checked && cCheckBox7.Checked && cCheckBox11.Checked)
				{
					text = "All Modified";
				}
				else if (cCheckBox4.Checked == false && cCheckBox5.Checked == false && cCheckBox6.Checked == false && cCheckBox8.Checked == false && cCheckBox9.Checked == false && cCheckBox7.Checked == false && cCheckBox11.Checked == false)
				{
					text = "Off Modified";
				}
				else
				{
					var values = new List<string>();
					if (cCheckBox4.Checked)
						values.Add("New");
					if (cCheckBox5.Checked)
						values.Add("Updated");
					if (cCheckBox6.Checked)
						values.Add("Closed");
					if (cCheckBox8.Checked)
						values.Add("Corrected");
					if (cCheckBox9.Checked)
						values.Add("Backdated");
					if (cCheckBox7.Checked)
						values.Add("New codes");
					if (cCheckBox11.Checked)
						values.Add("New ref codes");
					text = string.Join(", ", values.ToArray());
				}
			}
			else if (cRadioButton2.Checked)
			{
				text = "All Unmodified";
			}

			// The caption shows comboEdit1's text, but the condition is on countryCodeFilter, so
			// both must be kept in step by their callers.
			if (!string.IsNullOrEmpty(countryCodeFilter))
			{
				text = string.Format("{0} & {1}", text, comboEdit1.Text);
			}

			groupPanel1.Text = string.Format("Filters: {0}", text);
		}

		/// <summary>
		/// Builds one filter clause from the checked radio group, adds any country filter, and
		/// joins them with "and". It also refreshes the caption as a side effect.
		/// </summary>
		private string GetRateListFilterExpression()
		{
			var result = string.Empty;

			var filters = new List<string>();
			List<string> options;

			if (cRadioButton3.Checked)
			{
				options = new List<string>();
				// Active means bit 2 is set. Inactive means bits 2 and 3 are both clear. Upcoming
				// means bit 2 is clear and bit 3 is set.
				if (cCheckBox1.Checked)
					options.Add(GetFilterFlagsString(2, true));
				if (cCheckBox2.Checked)
					options.Add(string.Format("{0} and {1}", GetFilterFlagsString(2, false), GetFilterFlagsString(3, false)));
				if (cCheckBox3.Checked)
					options.Add(string.Format("{0} and {1}", GetFilterFlagsString(2, false), GetFilterFlagsString(3, true)));

				if (cCheckBox1.Checked == false && cCheckBox2.Checked == false && cCheckBox3.Checked == false)
				{
					// The constant-false clause "1 = 0" makes the list empty when every box in the
					// group is unchecked.
					filters.Add("1 = 0");
				}
				else
				{
					filters.Add(JoinExpression(options, "or"));
				}
			}
			else if (cRadioButton1.Checked)
			{
				options = new List<string>();
				// New and Updated both need bit 1 set and differ only on bit 4. Closed, Corrected,
				// Backdated, New codes and New ref codes each test a single bit, from 5 through 9.
				if (cCheckBox4.Checked)
					options.Add(string.Format("{0} and {1}", GetFilterFlagsString(4, true), GetFilterFlagsString(1, true)));

				if (cCheckBox5.Checked)
					options.Add(string.Format("{0} and {1}", GetFilterFlagsString(4, false), GetFilterFlagsString(1, true)));

				if (cCheckBox6.Checked)
					options.Add(GetFilterFlagsString(5, true));

				if (cCheckBox8.Checked)
					options.Add(GetFilterFlagsString(6, true));

				if (cCheckBox9.Checked)
					options.Add(GetFilterFlagsString(7, true));

				if (cCheckBox7.Checked)
					options.Add(GetFilterFlagsString(8, true));

				if (cCheckBox11.Checked)
					options.Add(GetFilterFlagsString(9, true));


				if (cCheckBox4.Checked == false && cCheckBox5.Checked == false && cCheckBox6.Checked == false && cCheckBox8.Checked == false && cCheckBox9.Checked == false && cCheckBox7.Checked == false && cCheckBox11.Checked == false)
				{
					filters.Add("1 = 0");
				}
				else
				{
					filters.Add(JoinExpression(options, "or"));
				}
			}
			else if (cRadioButton2.Checked)
			{
				// Unmodified rows have bits 4 and 1 both clear.
				filters.Add(string.Format("{0} and {1}", GetFilterFlagsString(4, false), GetFilterFlagsString(1, false)));
			}

			if (!string.IsNullOrEmpty(countryCodeFilter))
			{
				filters.Add(countryCodeFilter);
			}

			// With no radio button checked and no country filter, the list is empty, and
			// JoinExpression returns an empty string.
			result = JoinExpression(filters, "and");

			UpdateFilterText();

			return result;
		}

		/// <summary>
		/// A single expression is returned as is. Otherwise each expression is wrapped in
		/// parentheses and joined with the operator, so ["a", "b"] with "or" gives "(a) or (b)". An
		/// empty list gives an empty string.
		/// </summary>
		private string JoinExpression(List<string> expessionList, string @operator)
		{
			var result = string.Empty;

			if (expessionList.Count == 1)
				result = expessionList[0];
			else
				result = string.Join(string.Format(" {0} ", @operator),
					expessionList.Select(x => string.Format("({0})", x)).ToArray());

			return result;
		}
    }
}
