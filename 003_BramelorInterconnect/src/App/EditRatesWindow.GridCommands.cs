/*
 * Holds the grid pieces and toolbar commands of the rates editing window, plus the code that
 * recounts the filter labels and runs the apply and submit operation.
 * RatesTableSource.UpdateImageIndexs gives each rate row an icon index. The index depends on
 * whether neighbouring rows share its DIAL_CODE and on how their start and end dates meet. The
 * toolbar commands collapse a grid, choose grouping columns, toggle auto filling and add rows,
 * reading the window's own fields. RunCommand lets only one AsyncCommand run at a time, tracked in
 * _activeCommand. It shows a CancelDialog with progress and, on completion, reports errors and
 * refreshes the counts through CalculateFilterItemsCount.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.Application.Tests;
using Bramelor.Interconnect.Properties;
using Bramelor.Starter;
using Bramelor.UI;
using Bramelor.UI.Editors;
using Bramelor.UI.Grid;

namespace Bramelor.Interconnect.App
{
  public partial class EditRatesWindow : ApplicationWindow
  {
    #region Public classes

    /// <summary>
    /// Combo behavior for RATESRow values whose only working member is DefaultStringForValue; all
    /// the other overrides have empty bodies, so nothing the base class does for those events is
    /// run.
    /// </summary>
    public class RATESRowGroupCountBehavior : BehaviorBase
    {
      public RATESRowGroupCountBehavior() : base(typeof(RatesDataSet.RATESRow))
      {
      }

      public override string DefaultStringForValue(object value)
      {
        // The value must be a RATESRow; with any other value or null, row is null and reading
        // RowState throws.
        RatesDataSet.RATESRow row = value as RatesDataSet.RATESRow;
        // A detached row that carries a Childs list shows its child count, so a description "X"
        // with three children displays as "X, (3)"; any other row shows the description alone.
        if (row.RowState == DataRowState.Detached && row.Childs != null)
        {
          return string.Format("{0}, ({1})", row.GetValue<string>("EX_DESCRIPTION"), row.Childs.Count);
        }
        else
          return row.GetValue<string>("EX_DESCRIPTION");
      }

      public override void OnTextChanging(ComboEdit comboEdit, TextChangingEventArgs e)
      {
      }

      public override void OnTextChanged(ComboEdit comboEdit, EventArgs e)
      {
      }

      public override void OnValueChanging(ComboEdit comboEdit, ValueChangingEventArgs e)
      {
      }

      public override void OnValueChanged(ComboEdit comboEdit, EventArgs e)
      {
      }

      public override void OnValidating(ComboEdit comboEdit, CancelEventArgs e)
      {
      }

      public override void OnValidated(ComboEdit comboEdit, EventArgs e)
      {
      }

      protected override void OnClickDropDown(ComboEdit comboEdit)
      {
      }

      protected override void OnBehaviorChanged(ComboEdit pasSender, PropertyChangedEventArgs e)
      {
      }
    }

    public class RatesTableSource : DataTableSource<RatesDataSet.RATESRow>
    {
      public RatesTableSource(RatesDataSet.RATESDataTable source, bool useDefault) : base(source, useDefault)
      {
      }

      /// <summary>
      /// Rows are compared only with their array neighbours, so rows sharing a DIAL_CODE are
      /// treated as one run only when they sit next to each other. The step is 0 for a row with no
      /// same-code neighbour, 1 for the first row of a run, 2 for the last and 3 for a middle row.
      /// For codes [44, 44, 44, 7] the steps are 1, 3, 2, 0. An empty array leaves the loop with
      /// nothing to do.
      /// </summary>
      public static void UpdateImageIndexs(RatesDataSet.RATESRow[] rows)
      {
        for(int i = 0; i < rows.Length; i++)
        {
          int step = -1;
          // This single-row test has to come first, because the later tests read rows[i + 1] or
          // rows[i - 1], which do not exist when there is only one row.
          if (rows.Length == 1) step = 0;
          else if (i == 0 && rows[i].GetValue<decimal>("DIAL_CODE") == rows[i + 1].GetValue<decimal>("DIAL_CODE")) step = 1;
          else if (i == rows.Length - 1 && rows[i].GetValue<decimal>("DIAL_CODE") == rows[i - 1].GetValue<decimal>("DIAL_CODE")) step = 2;
          else if (i == 0 && rows[i].GetValue<decimal>("DIAL_CODE") != rows[i + 1].GetValue<decimal>("DIAL_CODE")) step = 0;
          else if (i == rows.Length - 1 && rows[i].GetValue<decimal>("DIAL_CODE") != rows[i - 1].GetValue<decimal>("DIAL_CODE")) step = 0;
          else if (i != 0 && i < rows.Length && rows[i].GetValue<decimal>("DIAL_CODE") != rows[i - 1].GetValue<decimal>("DIAL_CODE") && rows[i].GetValue<decimal>("DIAL_CODE") != rows[i + 1].GetValue<decimal>("DIAL_CODE")) step = 0;
          else if (i != 0 && rows[i].GetValue<decimal>("DIAL_CODE") != rows[i - 1].GetValue<decimal>("DIAL_CODE")) step = 1;
          else if (i < rows.Length && rows[i].GetValue<decimal>("DIAL_CODE") != rows[i + 1].GetValue<decimal>("DIAL_CODE")) step = 2;
          else step = 3;
          switch(step)
          {
            case 0:
              // For a row with no same-code neighbour: no dates gives 0, a start only gives 1, and
              // a start with an end gives 2. An end without a start falls back to 0.
              if (!rows[i].HasStartDate() && !rows[i].HasEndDate()) rows[i].ImageIndex = 0;
              else if (rows[i].HasStartDate() && !rows[i].HasEndDate()) rows[i].ImageIndex = 1;
              else if (rows[i].HasStartDate() && rows[i].HasEndDate()) rows[i].ImageIndex = 2;
              else rows[i].ImageIndex = 0;
              break;
            case 1:
              // For the first row of a run, only the next row is checked. If the next row's
              // END_DATE equals this START_DATE, the result is 5 (no own end) or 6 (own end). If
              // it is earlier, the result is 9 or 10. Anything else gives 0.
              if (rows[i].HasStartDate() && !rows[i].HasEndDate() && rows[i + 1].HasEndDate() && rows[i + 1].GetValue<DateTime>("END_DATE") == rows[i].GetValue<DateTime>("START_DATE")) rows[i].ImageIndex = 5;
              else if (rows[i].HasStartDate() && rows[i].HasEndDate() && rows[i + 1].HasEndDate() && rows[i + 1].GetValue<DateTime>("END_DATE") == rows[i].GetValue<DateTime>("START_DATE")) rows[i].ImageIndex = 6;
              else if (rows[i].HasStartDate() && !rows[i].HasEndDate() && rows[i + 1].HasEndDate() && rows[i + 1].GetValue<DateTime>("END_DATE") < rows[i].GetValue<DateTime>("START_DATE")) rows[i].ImageIndex = 9;
              else if (rows[i].HasStartDate() && rows[i].HasEndDate() && rows[i + 1].HasEndDate() && rows[i + 1].GetValue<DateTime>("END_DATE") < rows[i].GetValue<DateTime>("START_DATE")) rows[i].ImageIndex = 10;
              else rows[i].ImageIndex = 0;
              break;
            case 2:
              // For the last row of a run, this row's END_DATE is compared with the previous row's
              // START_DATE. Equal gives 3 and earlier gives 4; both need this row to have start
              // and end dates.
              if (rows[i].HasStartDate() && rows[i].HasEndDate() && rows[i - 1].HasStartDate() && rows[i].GetValue<DateTime>("END_DATE") == rows[i - 1].GetValue<DateTime>("START_DATE")) rows[i].ImageIndex = 3;
              else if (rows[i].HasStartDate() && rows[i].HasEndDate() && rows[i - 1].HasStartDate() && rows[i].GetValue<DateTime>("END_DATE") < rows[i - 1].GetValue<DateTime>("START_DATE")) rows[i].ImageIndex = 4;
              else rows[i].ImageIndex = 0;
              break;
            case 3:
              // For a middle row, both joins are checked. Equal before and earlier after gives 11,
              // earlier before and equal after gives 8, both equal gives 7, and both earlier gives
              // 12. Every other mix gives 0.
              if (rows[i].HasStartDate() && rows[i].HasEndDate() && rows[i - 1].HasStartDate() && rows[i].GetValue<DateTime>("END_DATE") == rows[i - 1].GetValue<DateTime>("START_DATE")
                && rows[i + 1].HasEndDate() && rows[i + 1].GetValue<DateTime>("END_DATE") < rows[i].GetValue<DateTime>("START_DATE")) rows[i].ImageIndex = 11;
              else if (rows[i].HasStartDate() && rows[i].HasEndDate() && rows[i - 1].HasStartDate() && rows[i].GetValue<DateTime>("END_DATE") < rows[i - 1].GetValue<DateTime>("START_DATE") &&
                rows[i + 1].HasEndDate() && rows[i + 1].GetValue<DateTime>("END_DATE") == rows[i].GetValue<DateTime>("START_DATE")) rows[i].ImageIndex = 8;
              else if (rows[i].HasStartDate() && rows[i].HasEndDate() && rows[i - 1].HasStartDate() && rows[i].GetValue<DateTime>("END_DATE") == rows[i - 1].GetValue<DateTime>("START_DATE") &&
                rows[i + 1].HasEndDate() && rows[i + 1].GetValue<DateTime>("END_DATE") == rows[i].GetValue<DateTime>("START_DATE")) rows[i].ImageIndex = 7;
              else if (rows[i].HasStartDate() && rows[i].HasEndDate() && rows[i - 1].HasStartDate() && rows[i].GetValue<DateTime>("END_DATE") < rows[i - 1].GetValue<DateTime>("START_DATE") &&
                rows[i + 1].HasEndDate() && rows[i + 1].GetValue<DateTime>("END_DATE") < rows[i].GetValue<DateTime>("START_DATE")) rows[i].ImageIndex = 12;
              else rows[i].ImageIndex = 0;
              break;
            default:
              rows[i].ImageIndex = 0;
              break;
          }
        }
      }
    }

    public class ChangesTableSource : DataTableSource<RatesDataSet.RATES_CHANGESRow>
    {
      public ChangesTableSource(RatesDataSet.RATES_CHANGESDataTable source) : base(source)
      {

      }
    }

    public class MessagesTableSource : DataTableSource<RatesDataSet.RATES_CHANGES_MESSAGESRow>
    {
      public MessagesTableSource(RatesDataSet.RATES_CHANGES_MESSAGESDataTable source) : base(source)
      {

      }
    }
    #endregion

    #region Grid command
    private class RefreshGridCommand : BramelorGridCommand
    {
      public RefreshGridCommand(BramelorGrid serviceProvider) : base(serviceProvider)
      {
        ShowInGridToolbar = true;
        Caption = "Refresh";
        ToolBarButtonsStyle = ToolBarButtonsStyles.Button;
      }
      protected override void PerformExecute()
      {
      }
    }

    /// <summary>
    /// Toggles its grid between full height and a collapsed height that keeps only the area above
    /// the embedded DataGridView. The caption arrow, the balloon text and the splitter's visibility
    /// follow the state.
    /// </summary>
    private class ExpandGridCommand : BramelorGridCommand
    {
      private bool _collapsed;
      private int _expandedheight;
      private CSplitter _spliter;

      public ExpandGridCommand(BramelorGrid serviceProvider, CSplitter spliiter) : base(serviceProvider)
      {
        ShowInGridToolbar = true;
        Caption = "˅";
        ToolBarButtonsStyle = ToolBarButtonsStyles.Button;
        _collapsed = false;
        // -1 only marks that no height has been saved. Because _collapsed starts false, the first
        // execute always collapses and stores the real height before any restore reads it.
        _expandedheight = -1;
        _spliter = spliiter;
      }

      protected override void PerformExecute()
      {
        BramelorGrid grid = _receiver as BramelorGrid;
        if (_collapsed)
        {
          grid.Height = _expandedheight;
          _collapsed = false;
          Caption = "˅";
          (ToolBarButton as CButton).BalloonText = "Minimize";
          if (_spliter != null) _spliter.Visible = true;
        }
        else
        {
          _expandedheight = grid.Height;
          // The new height is the Y offset of the first DataGridView child. The grid must contain
          // one, because First throws when none matches.
          grid.Height = grid.Controls.Cast<Control>().First(x => x is DataGridView).Location.Y;
          _collapsed = true;
          Caption = "˄";
          (ToolBarButton as CButton).BalloonText = "Restore";
          if (_spliter != null) _spliter.Visible = false;
        }
      }
      /// <summary>
      /// Uses ToolBarButton, so the button must already exist. Sets an 18-pixel width and the
      /// "Minimize" balloon that matches the uncollapsed starting state.
      /// </summary>
      public void Initialize()
      {
        ToolBarButton.Width = 18;
        (ToolBarButton as CButton).BalloonText = "Minimize";
      }
    }

    public class ExtendedGroupByCommand : BramelorGridCommand
    {
      /// <summary>
      /// Starts as an empty array rather than null, so callers can check Columns.Length, as
      /// NewGridCommand does, before any grouping is chosen.
      /// </summary>
      string[] _columns = new string[0];

      public ExtendedGroupByCommand(ITypedServiceProvider serviceProvider) : base(serviceProvider)
      {
        ShowInGridToolbar = true;
        Caption = "By groups";
        ToolBarButtonsStyle = ToolBarButtonsStyles.Button;
        Image = Resources.GroupBy.Resize(new Size(16, 16));
      }

      public string[] Columns
      {
        get
        {
          return _columns;
        }
      }

      /// <summary>
      /// Turns the button into a toggle menu. Each time the menu opens, the RatesGroupByPanel popup
      /// is filled with the current columns. When the panel reports a change, its Columns are
      /// copied here and "Columns" is raised so listeners can regroup.
      /// </summary>
      public void Initialize()
      {
        var button = ToolBarButton as CButton;
        button.ButtonStyle = ButtonStyle.ToggleMenu;
        button.MenuShowClick += (x, y) =>
        {
          var manager = PopUpManager<RatesGroupByPanel>.GetInstance(button, false, true);
          manager.ChildControl.Initialize(_columns);
          manager.ChildControl.PropertyChanged += (x1, y1) =>
          {
            _columns = manager.ChildControl.Columns;
            OnPropertyChanged("Columns");
          };
        };
      }

      protected override void PerformExecute()
      {
      }

      public void ShowBallon(string text)
      {
        // The balloon appears at the cursor's horizontal position within the button and at the
        // button's height, so it sits along the button's bottom edge.
        ToolBarButton.ShowBalloon(string.Empty, text, ToolTipIcon.None, AnchorStyles.None, new Point(ToolBarButton.PointToClient(Cursor.Position).X, ToolBarButton.Height));
      }
    }
  
    private class AutoFillingCommand : BramelorGridCommand
    {
      public AutoFillingCommand(BramelorGrid serviceProvider, bool check) : base(serviceProvider)
      {
        ShowInGridToolbar = true;
        Caption = "Auto filling";
        ToolBarButtonsStyle = ToolBarButtonsStyles.ToggleButton;
        // The initial toggle state comes from the constructor flag; PerformExecute then raises
        // "Checked" so listeners can read the new state.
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
          // Only CheckState.Checked counts as true, so an Indeterminate state reads as false.
          return CommandState == CheckState.Checked;
        }
      }
    }

    private class NewGridCommand : BramelorGridCommand
    {
      private EditRatesWindow _window;
      public NewGridCommand(BramelorGrid serviceProvider, EditRatesWindow window) : base(serviceProvider)
      {
        ShowInGridToolbar = true;
        Caption = "";
        Image = Resources.add_users;
        ToolBarButtonsStyle = ToolBarButtonsStyles.Button;
        _window = window;
      }

      public void Initialize()
      {
        (ToolBarButton as CButton).BalloonText = "New";
      }

      protected override void PerformExecute()
      {
        // Post-decrement: the row takes the counter's current value and the counter moves down by
        // one. If the counter is -5, this row gets -5 and the next gets -6.
        decimal rateId = _window._counter--;
        var grid = _receiver as BramelorGrid;
        var controller = grid.SourceController;
        RatesDataSet.RATESRow row;
        // Adding to the main rates list is refused while grouping columns are set; a "Reset
        // grouping" balloon is shown and no row is added.
        if (_window._rates_lc == controller)
        {
          if (_window._rateListGroupByCommand.Columns.Length > 0)
          {
            _window._rateListGroupByCommand.ShowBallon("Reset grouping");
            return;
          }
          row = _window._dataSet.RATES.NewRATESRow();
          row.RATE_ID = rateId;
          row.GWGR_ID = _window._gatewayGroup.Id;
          row.DIRECTION = _window._supplierRates ? 1 : 0;
          row.DIAL_CODE = 0;
          // Only the IsModified bit is set. With IsNewRow clear, CalculateFilterItemsCount puts
          // this row in none of New, Updated or Unmodified.
          row.FILTER_FLAGS = 1 << (int)RowFilteringFlags.IsModified;
          var start = DateTime.Now.AddDays(1);
          // START_DATE is midnight at the start of tomorrow. A call at 15:30 on day D gives 00:00
          // on day D+1.
          row.START_DATE = new DateTime(start.Year, start.Month, start.Day, 0, 0, 0);
          row.CHECKED = true;

          _window._dataSet.RATES.Rows.Add(row);

        }
        else
        {
          // The other grid needs a selected row to copy from; with no current row nothing is
          // added.
          if (controller.CurrentRowIndex == -1) return;
          row = _window._dataSet.RATES.NewRATESRow();
          row.RATE_ID = rateId;
          row.GWGR_ID = _window._gatewayGroup.Id;
          row.DIRECTION = _window._supplierRates ? 1 : 0;
          // DIAL_CODE, CURRENCY_CODE and BILLING_INCREMENT are copied from the selected row.
          row.DIAL_CODE = (controller.CurrentRow.RowValue as RatesDataSet.RATESRow).GetValue<decimal>("DIAL_CODE");
          row["CURRENCY_CODE"] = (controller.CurrentRow.RowValue as RatesDataSet.RATESRow).GetValue("CURRENCY_CODE");
          row["BILLING_INCREMENT"] = (controller.CurrentRow.RowValue as RatesDataSet.RATESRow).GetValue("BILLING_INCREMENT");
          row.FILTER_FLAGS = 1 << (int)RowFilteringFlags.IsModified;
          var start = DateTime.Now.AddDays(1);
          row.START_DATE = new DateTime(start.Year, start.Month, start.Day, 0, 0, 0);
          // CHECKED is false here, unlike the true set for the main list, so
          // CalculateFilterItemsCount skips this row.
          row.CHECKED = false;

          _window._dataSet.RATES.Rows.Add(row);
          // The row also goes to index 0 of the history source, and that controller is reloaded so
          // it appears at the top.
          _window._historyDataSource.Insert(0, row);
          _window._history_lc.ReloadDataSource(); 
        }
      }
    }

    private partial class DeleteGridCommand : BramelorGridCommand
    {
      private EditRatesWindow _window;
      public DeleteGridCommand(BramelorGrid serviceProvider, EditRatesWindow window) : base(serviceProvider)
      {
        ShowInGridToolbar = true;
        Caption = "";
        Image = Resources.GridDelete;
        ToolBarButtonsStyle = ToolBarButtonsStyles.Button;
        _window = window;
      }

      public void Initialize()
      {
        (ToolBarButton as CButton).BalloonText = "Delete";
      }
    }
    #endregion

    #region Private members

    void CalculateFilterItemsCount()
    {
      // Tests one bit by shifting it to the lowest position and checking for an odd result. For
      // data 10 (binary 1010), bit 1 gives 5, which is set, and bit 2 gives 2, which is not.
      Func<int, int, bool> checker = (data, bit) => (data >> bit) % 2 == 1;

      int cnt_Active = 0, cnt_Inactive = 0, cnt_Upcoming = 0;
      int cnt_New = 0, cnt_Updated = 0, cnt_Closed = 0, cnt_Corrected = 0, cnt_NewRanges = 0, cnt_NewRanges_AutoBilling = 0, cnt_Backdated = 0;
      int cnt_Unmodified = 0;

      foreach (RatesDataSet.RATESRow row in _dataSet.RATES.Rows)
      {
        // Only rows with CHECKED true are counted.
        if (!row.GetValue<bool>("CHECKED")) continue;
        if (checker((int)row.GetValue<decimal>("FILTER_FLAGS"), (int)RowFilteringFlags.IsActive)) cnt_Active++;
        // Inactive means neither active nor upcoming, and Upcoming means upcoming without active.
        // A row with both bits counts as Active only, so the three counts split the checked rows
        // and add up to the total label.
        if (!checker((int)row.GetValue<decimal>("FILTER_FLAGS"), (int)RowFilteringFlags.IsActive) && !checker((int)row.GetValue<decimal>("FILTER_FLAGS"), (int)RowFilteringFlags.IsUpcoming)) cnt_Inactive++;
        if (!checker((int)row.GetValue<decimal>("FILTER_FLAGS"), (int)RowFilteringFlags.IsActive) && checker((int)row.GetValue<decimal>("FILTER_FLAGS"), (int)RowFilteringFlags.IsUpcoming)) cnt_Upcoming++;

        if (checker((int)row.GetValue<decimal>("FILTER_FLAGS"), (int)RowFilteringFlags.IsModified) && checker((int)row.GetValue<decimal>("FILTER_FLAGS"), (int)RowFilteringFlags.IsNewRow)) cnt_New++;
        if (!checker((int)row.GetValue<decimal>("FILTER_FLAGS"), (int)RowFilteringFlags.IsModified) && checker((int)row.GetValue<decimal>("FILTER_FLAGS"), (int)RowFilteringFlags.IsNewRow)) cnt_Updated++;
        // Closed, Corrected, Backdated and the two new-range counts are independent, so one row
        // can add to several of them.
        if (checker((int)row.GetValue<decimal>("FILTER_FLAGS"), (int)RowFilteringFlags.IsClosed)) cnt_Closed++;
        if (checker((int)row.GetValue<decimal>("FILTER_FLAGS"), (int)RowFilteringFlags.IsCorrected)) cnt_Corrected++;
        if (checker((int)row.GetValue<decimal>("FILTER_FLAGS"), (int)RowFilteringFlags.IsBackdated)) cnt_Backdated++;
        if (checker((int)row.GetValue<decimal>("FILTER_FLAGS"), (int)RowFilteringFlags.IsNewRange)) cnt_NewRanges++;
        if (checker((int)row.GetValue<decimal>("FILTER_FLAGS"), (int)RowFilteringFlags.IsNewRangeAutoBilling)) cnt_NewRanges_AutoBilling++;
        if (!checker((int)row.GetValue<decimal>("FILTER_FLAGS"), (int)RowFilteringFlags.IsModified) && !checker((int)row.GetValue<decimal>("FILTER_FLAGS"), (int)RowFilteringFlags.IsNewRow)) cnt_Unmodified++;
      }
      cRadioButton3.Text = string.Format("Total codes ({0})", cnt_Active + cnt_Inactive + cnt_Upcoming);
      cCheckBox1.Text = string.Format("Active ({0})", cnt_Active);
      cCheckBox2.Text = string.Format("Inactive ({0})", cnt_Inactive);
      cCheckBox3.Text = string.Format("Upcoming ({0})", cnt_Upcoming);
      // The Modified label is the sum of New and Updated.
      cRadioButton1.Text = string.Format("Modified ({0})", cnt_New + cnt_Updated);
      cCheckBox4.Text = string.Format("New ({0})", cnt_New);
      cCheckBox5.Text = string.Format("Updated ({0})", cnt_Updated);
      cCheckBox6.Text = string.Format("Closed ({0})", cnt_Closed);
      cCheckBox8.Text = string.Format("Corrected ({0})", cnt_Corrected);
      cCheckBox9.Text = string.Format("Backdated ({0})", cnt_Backdated);
      cCheckBox7.Text = string.Format("New codes ({0})", cnt_NewRanges);
      cCheckBox11.Text = string.Format("New ref codes ({0})", cnt_NewRanges_AutoBilling);
      cRadioButton2.Text = string.Format("Unmodified ({0})", cnt_Unmodified);
    }

    void UpdateGridColumnsDisplayFormat(BramelorGrid grid)
    {
      NumericBehavior numeric = new NumericBehavior();
      numeric.ConvertValueTypeTo(typeof(decimal));
      numeric.TextFormat = "# ### ### ##0.#####";
      numeric.TextAlign = HorizontalAlignment.Left;
      DefaultBehavior defaults = new DefaultBehavior();
      // Every BramelorGrigComboEditColumn gets the same DefaultBehavior instance; columns of other
      // types are left as they are.
      foreach (BramelorGridColumnBase column in grid.Columns)
      {
        if (column is BramelorGrigComboEditColumn)
        {
          (column as BramelorGrigComboEditColumn).Behavior = defaults;
        }
      }
    }

    void cLinkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      this.Infrastructure.Tree.Close();
    }

    /// <summary>
    /// Apply and Submit both build an ApplyRowsCommand and differ only in the boolean passed to it.
    /// </summary>
    void cButton5_Click(object sender, EventArgs e)
    {
      ApplyRows();
    }

    void cButton2_Click(object sender, EventArgs e)
    {
      SubmitRows();
    }

    void RunCommand(AsyncCommand command)
    {
      // A second command started while one is active returns at once and is not queued.
      if (_activeCommand != null) return;
      _activeCommand = command;
      CancelDialog dialog = new CancelDialog();
      dialog.CancelOperationUserControl.ResetProgressTextAlign();
      // The dialog is shown before the progress and completion handlers are attached; the command
      // itself only starts in dialog.Run.
      dialog.ShowDialog(this, (x, y) => { });
      int funCounter = 0;
      _activeCommand.ExecuteProgressChanged += (x, y) =>
      {
        var command1 = x as ApplyRowsCommand;
        funCounter++;
        if (command1 != null)
        {
          if (_activeCommand != null)
          {
            // The row shown is currentrow - 1, while the percentage below uses currentrow itself.
            dialog.CancelOperationUserControl.ProgressMessage = string.Format("Row {0} of {1}. {2} records added or updated. {3} records omitted. {4} records error",
              command1.currentrow - 1, command1.rowcount, command1.addedcount, command1.omitcount, command1.errorcount);
            // Integer arithmetic with rowcount above zero: currentrow 25 of 200 gives 2500 / 200 =
            // 12 percent.
            dialog.CancelOperationUserControl.ProgressValue = 100 * (int)command1.currentrow / (int)command1.rowcount;
          }
          else
          {
            // A progress event that arrives after completion has cleared _activeCommand fills the
            // bar to 100.
            dialog.CancelOperationUserControl.ProgressValue = 100;
          }
        }
      };
      _activeCommand.ExecuteCompleted += (x, y) =>
      {
        // Cleared first, so another command can start even if the error report or the recount
        // below throws.
        _activeCommand = null;
        if (y.Error != null)
        {
          MessageBoxEventArgs messageBoxEventArgs = new MessageBoxEventArgs(
            ModalLevel.ApplicationModal,
            MessageBoxIcon.Error,
            DialogButtons.OK,
            "Executing operation",
            "Operation down.",
            y.Error.GetExceptionExtendedMessage(true),
            null,
            y.Error.GetTechnicalInfo());
          this.Infrastructure.Tree.MessageBoxShow(messageBoxEventArgs, (z) => { });
        }
        CalculateFilterItemsCount();
        // Tab 0 shows "Limit arrive" when the dataset reports LimitArrive; passing null clears the
        // text otherwise.
        cTabControl1.SetErrorStringToTab(0, _dataSet.LimitArrive ? "Limit arrive" : null);
      };
      // The placeholder message is set and the window repainted before dialog.Run starts the
      // command.
      dialog.CancelOperationUserControl.ProgressMessage = "Initialize...";
      this.Invalidate(true);
      dialog.Run(_activeCommand);
    }

    #endregion

    #region Apply rows
    void ApplyRows()
    {
      RunCommand(new ApplyRowsCommand(this, false));
    }

    void SubmitRows()
    {
      RunCommand(new ApplyRowsCommand(this, true));
    }
    #endregion
  }
}
