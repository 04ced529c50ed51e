/*
 * Edits the rate list for one operator, gateway group and direction, and shares one database
 * connection with the other windows of the ImportRatesTree. The first window that finds no owner
 * of the connection creates a DbManager, starts a transaction and becomes the owner; it disposes
 * the DbManager when it is disposed. InitializeWindowInfrastructure builds the data set, the
 * grids, the toolbar buttons and the dial-code filter. OnActivated then takes the operator,
 * gateway group, direction and import mode from the ImportRates child window, if its UI exists,
 * passes them to the data set and parameter control, and refreshes. Leaving the window is refused
 * while the data set has unapplied changes, except when the target is the SQL editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.Interconnect.Properties;
using Bramelor.UI.Grid;
using Bramelor.UI;
using Bramelor.UI.Editors;
using BLToolkit.DataAccess;
using System.Data;
using BLToolkit.Data;
namespace Bramelor.Interconnect.App
{
	public partial class EditRatesWindow : ApplicationWindow
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Returns null while no window owns the connection, this window's own _dbManager when it
		/// is the owner, and otherwise the owner's DbManager, so every window shares one connection
		/// and transaction. Infrastructure.Tree must be an ImportRatesTree. The setter ignores its
		/// value.
		/// </summary>
		public override DbManager DbManager
		{
			get
			{
				var importTree = Infrastructure.Tree as ImportRatesTree;
				return (importTree.DbMangerOwner == null) ? null : (importTree.DbMangerOwner == this ? _dbManager : importTree.DbMangerOwner.DbManager);
			}
			set
			{
			}
		}

		/// <summary>
		/// Holds a single "Ready" label, and the same list instance is returned on every read.
		/// </summary>
		private List<ToolStripItem> _statusStripMergeItems = new List<ToolStripItem>() { new ToolStripStatusLabel() { Text = "Ready" } };
		public override IEnumerable<ToolStripItem> StatusStripMergeItems
		{
			get
			{
				return _statusStripMergeItems;
			}
		}

		public EditRatesWindow()
		{
			InitializeComponent();
		}

		decimal _counter = -1;
		/// <summary>
		/// Set from the combo text by the Go button through ImportRatesWindow.GetFilter, and reset
		/// to null by the Clear button.
		/// </summary>
		string countryCodeFilter = null;

		protected override void OnDeactivating(DeactivatingEventArgs e)
		{
			base.OnDeactivating(e);
			// Deactivation is refused while the rates data set holds changes that have not been
			// applied.
			e.Cancel = _dataSet.HasChanges();
			// Switching to the SQL editor is always allowed, and in that case no warning balloon
			// is shown.
			if (e.Infrastructure is ApplicationWindowInfrastructure<SQLEditorWindow>)
			{
				e.Cancel = false;
			}
			else if (e.Cancel)
			{
				cButton5.ShowBalloon("Apply rows", "Has changes in rows", ToolTipIcon.Warning, AnchorStyles.Top, cButton5.ClientRectangle, 5000);
			}
		}

		/// <summary>
		/// Finds the import, merge and export buttons by their balloon text, so it must run after
		/// InitializeWindowInfrastructure has added them; First throws if any is missing. The merge
		/// button and the Auto column are shown only for client rates. The direction comes from the
		/// selected operator, or from the init parameter when no operator is set; with neither, it
		/// throws NotSupportedException.
		/// </summary>
		void CheckMergeMode()
		{
			var ic = ToolStripItems.Cast<ToolStripItem>().First(x => (x is CToolStripButton) && (x as CToolStripButton).Target.BalloonText == "Import Rate List") as CToolStripButton;
			var mc = ToolStripItems.Cast<ToolStripItem>().First(x => (x is CToolStripButton) && (x as CToolStripButton).Target.BalloonText == "Merge Rate List") as CToolStripButton;
			var ec = ToolStripItems.Cast<ToolStripItem>().First(x => (x is CToolStripButton) && (x as CToolStripButton).Target.BalloonText == "Export Rate List") as CToolStripButton;
			var coulmn = _rateListGrid.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "Auto") as BramelorGridCheckBoxColumn;
			if (_operator != null)
			{
				mc.Visible = !_supplierRates;
				coulmn.Visible = !_supplierRates;
			}
			else
				if (TypedInfrastructure.InitParamSupplierRates.HasValue)
				{
					mc.Visible = !TypedInfrastructure.InitParamSupplierRates.Value;
					coulmn.Visible = !TypedInfrastructure.InitParamSupplierRates.Value;
				}
				else
					throw new NotSupportedException();
			// Import, merge and export are usable only after an operator has been taken from the
			// ImportRates window.
			ic.Enabled = _operator != null;
			mc.Enabled = _operator != null;
			ec.Enabled = _operator != null;
		}

		protected override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
		{
			base.InitializeWindowInfrastructure(infrastructure);
			infrastructure.CommandBarVisible = true;

			// Only the owning window disposes the shared DbManager, so windows that borrow the
			// connection leave it open for the owner.
			this.Disposed += (x, y) =>
				{
					if ((DbManager != null) && ((Infrastructure.Tree as ImportRatesTree).DbMangerOwner == this))
					{
						_dbManager.Dispose();
						_dbManager = null;
					}
				}
				;

			// The first window creates the connection, registers itself as owner and opens a
			// transaction; later windows reuse that transaction through the DbManager property.
			if (DbManager == null)
			{
				_dbManager = new DbManager();
				(Infrastructure.Tree as ImportRatesTree).DbMangerOwner = this;
				DbManager.BeginTransaction();
			}
			// Timeout is in seconds and applies to the shared command.
			DbManager.Command.CommandTimeout = 240;
			_dataSet = new RatesDataSet();
			_dataSet.SynchronizeInvoke = this;
			_dataSet.CurrentDbManeger = DbManager;

			// The grids are set up after the data set exists, because each list binds to its
			// tables.
			InitializeRateList();
			InitializeHistoryList();
			InitializeMessageList();
			InitializeChangesList();

			groupPanel2.Enabled = false;

			cLabel7.Click += (x, y) =>
				{
					ShowParametersDialog();
				}
			;

			cLabel10.Click += (x, y) =>
				{
					ShowParametersDialog();
				}
			;

			cLinkLabel4.Click += (x, y) =>
				{
					ShowMergeDialog();
				}
			;

			cLinkLabel3.Click += (x, y) =>
				{
					ShowMergeDialog();
				}
			;


			// Shows the second general ('g') date-time pattern of the start date, so the text
			// depends on the current culture.
			cLabel3.Text = _dataSet.StartDate.GetDateTimeFormats('g')[1];

			// All five buttons use the same image with different ImageCustomIndex values, 0 to 4.
			// CheckMergeMode finds import, merge and export by their BalloonText, so those strings
			// must stay in step with it.
			var tsbParam = new CToolStripButton();
			tsbParam.Target.Image = Resources.ImportRatesILEr;
			tsbParam.Target.ImageCustomIndex = 0;
			tsbParam.Target.Text = string.Empty;
			tsbParam.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
			tsbParam.Target.Width = 28;
			tsbParam.Target.BalloonText = "Change Parameters";
			tsbParam.Target.Click += delegate(object sender2, EventArgs e2)
			{
				ShowParametersDialog();
			}
			;
			ToolStripItems.Add(tsbParam);

			tsbImport = new CToolStripButton();
			tsbImport.Target.Image = Resources.ImportRatesILEr;
			tsbImport.Target.ImageCustomIndex = 1;
			tsbImport.Target.Text = string.Empty;
			tsbImport.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
			tsbImport.Target.Width = 28;
			tsbImport.Target.BalloonText = "Import Rate List";
			tsbImport.Target.Click += (y, x) =>
				{
					infrastructure_ImportRatesClick(y, x);
				}
			;
			ToolStripItems.Add(tsbImport);

			var tsbMerge = new CToolStripButton();
			tsbMerge.Target.Image = Resources.ImportRatesILEr;
			tsbMerge.Target.ImageCustomIndex = 2;
			tsbMerge.Target.Text = string.Empty;
			tsbMerge.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
			tsbMerge.Target.Width = 28;
			tsbMerge.Target.BalloonText = "Merge Rate List";
			tsbMerge.Target.Click += delegate(object sender2, EventArgs e2)
			{
				ShowMergeDialog();
			}
			;
			ToolStripItems.Add(tsbMerge);

			var tsbExport = new CToolStripButton();
			tsbExport.Target.Image = Resources.ImportRatesILEr;
			tsbExport.Target.ImageCustomIndex = 3;
			tsbExport.Target.Text = string.Empty;
			tsbExport.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
			tsbExport.Target.Width = 28;
			tsbExport.Target.BalloonText = "Export Rate List";
			tsbExport.Target.Click += delegate(object sender2, EventArgs e2)
			{
				// Export runs only in a developer environment; elsewhere the click throws.
				if(!EnvironmenEtextension.IsDeveloperEnvironment)
					throw new NotSupportedException(); 
				var command = new ActivateExportRates(Infrastructure.Tree.ServiceProvider);
				// Without a selected operator the export command runs without operator, gateway
				// group or direction.
				if (_operator != null)
				{
					command.OperatorId = _operator.Id;
					command.GwgrId = _gatewayGroup.Id;
					command.SupplierRates = _supplierRates;
				}
				command.Execute();
			}
			;
			ToolStripItems.Add(tsbExport);

			var tsbGotoSQLEditor = new CToolStripButton();
			tsbGotoSQLEditor.Target.Image = Resources.ImportRatesILEr;
			tsbGotoSQLEditor.Target.ImageCustomIndex = 4;
			tsbGotoSQLEditor.Target.Text = string.Empty;
			tsbGotoSQLEditor.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
			tsbGotoSQLEditor.Target.Width = 28;
			tsbGotoSQLEditor.Target.BalloonText = "Goto SQL Editor";
			tsbGotoSQLEditor.Target.Click += delegate(object sender2, EventArgs e2)
			{
				// Looks up the SQL editor node in the tree and activates its window; this relies
				// on such a node existing.
				var tb = (Infrastructure.Tree.Root.Find(x => x is ApplicationWindowInfrastructure<SQLEditorWindow>) as ApplicationWindowInfrastructure<SQLEditorWindow>).TypedUIWindow;
				tb.Show();
				tb.Infrastructure.Activate();
			}
			;
			ToolStripItems.Add(tsbGotoSQLEditor);

			var codesBehavior = new DualCodesSelectedBehavior();
			codesBehavior.AllowSort = false;
			codesBehavior.SourceList = new[] { "Pat", "Sam", "Trust we are" };
			codesBehavior.Multiline = true;
			codesBehavior.AutoPopulateOnTextChanging = true;
			codesBehavior.AutoDropDownOnTextChanging = false;
			// The behavior asks InList whether a typed code matches a loaded rate row.
			codesBehavior.InList += item => InList(item.ToString());
			comboEdit1.Behavior = codesBehavior;

			// Parses the combo text into a code list and a country filter, then builds the row
			// filter. "CHECKED = true" is always kept, and any extra filter is ANDed in brackets,
			// e.g. "CHECKED = true and (X)". The filter is reassigned only when it differs, which
			// avoids filtering again for nothing.
			Action setFilter = delegate()
			{
				var list = new List<string>();
				countryCodeFilter = ImportRatesWindow.GetFilter(comboEdit1.Text, list);
				var filter = GetRateListFilterExpression();
				Logger.Write("RateList: " + filter);
				var expr = string.IsNullOrEmpty(filter) ? "CHECKED = true" : string.Format("CHECKED = true and ({0})", filter);
				if (_ratesDataSource.Filter != expr)
					_ratesDataSource.Filter = expr;
				cLabel12.Text = "Select codes " + GetStatistics(list);
			}
			;
			goButton.Click += (x, y) => { setFilter(); };
			// Resets the code filter and text before rebuilding the expression, leaving only
			// checked rows plus any remaining filter.
			clearButton.Click += (x, y) =>
			{
				countryCodeFilter = null;
				comboEdit1.Text = "";
				var filter = GetRateListFilterExpression();
				Logger.Write("RateList: " + filter);
				var expr = string.IsNullOrEmpty(filter) ? "CHECKED = true" : string.Format("CHECKED = true and ({0})", filter);
				if (_ratesDataSource.Filter != expr)
					_ratesDataSource.Filter = expr;
				cLabel12.Text = "Select codes";
			}
			;
			comboEdit1.TextChanged += (x, y) =>
			{
			}
			;

			comboEdit1.GetTextBox().KeyDown += (x, y) =>
			{
			}
			;

			comboEdit1.GetTextBox().KeyPress += (x, y) =>
			{
				// Enter is marked handled so a carriage return is not processed by the text box;
				// filtering runs only from the Go button.
				if (y.KeyChar == '\r')
					y.Handled = true;
			}
			;



			ImportRatesWindow.ImportMode.ChangesOnly.GetDescription();

			rateParametersUserControl1.Initialize(_history_lc, _dataSet);
			// Data source events are off while parameters are edited; EndEdit turns them back on
			// and repaints both grids so they show the new values.
			rateParametersUserControl1.BeginEdit += (x, y) =>
			{
				_ratesDataSource.EnableEvents = false;
			}
			;
			rateParametersUserControl1.EndEdit += (x, y) =>
			{
				_ratesDataSource.EnableEvents = true;
				_rateListGrid.Invalidate(true);
				_historyListGrid.Invalidate(true);
			}
			;

			// Before any operator is known, the title uses "<unspecified>" and the direction given
			// at creation.
			if (TypedInfrastructure.InitParamSupplierRates.HasValue)
			{
				cLabel1.Text = TypedInfrastructure.InitParamSupplierRates.Value ? "Edit supplier rates for" : "Edit client rates for";
				Infrastructure.Name = string.Format("{0} - {1}", "<unspecified>", cLabel1.Text);
				infrastructure.Image = TypedInfrastructure.InitParamSupplierRates.Value ? Resources.iconLeftmenuESR : Resources.iconLeftmenuECR;
			}
		}

		private EditRatesInfrastructure TypedInfrastructure
		{
			get
			{
				return Infrastructure as EditRatesInfrastructure;
			}
		}

		private ImportRatesInfrastructure ImportRates
		{
			get
			{
				// Single throws unless exactly one ImportRatesInfrastructure child exists.
				return TypedInfrastructure.Childs.Single(x => x is ImportRatesInfrastructure) as ImportRatesInfrastructure;
			}
		}

		public ImportRatesWindow.Operator CurrentOperator
		{
			get
			{
				return _operator;
			}
		}

		public ImportRatesWindow.GatewayGroup CurrentGatewayGroup
		{
			get
			{
				return _gatewayGroup;
			}
		}

		public bool CurrentSupplierRates
		{
			get
			{
				return _supplierRates;
			}
		}



		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			// When the ImportRates UI does not exist yet, only the button and column state is
			// updated, from the init parameter.
			if (ImportRates.UICreated)
			{

				var ret = ImportRates.TypedUIWindow;
				_operator = ret.CurrentOperator;
				_gatewayGroup = ret.CurrentGatewayGroup;
				_supplierRates = ret.CurrentSupplierRates;
				// With no import mode chosen, the previous _importMode is kept.
				if (ret.CurrentImportMode.HasValue)
					_importMode = ret.CurrentImportMode.Value;

				cLabel1.Text = _supplierRates ? "Edit supplier rates for" : "Edit client rates for";
				cLabel7.Text = string.Format("{0} ({1})", _operator.FactName, _gatewayGroup.Name);
				cLabel10.Text = _importMode.GetDescription();

				// The data set is limited to exactly one gateway group; Direction is 1 for
				// supplier rates and 0 for client rates.
				_dataSet.GWGR_ID_List.Clear();
				_dataSet.GWGR_ID_List.Add(_gatewayGroup.Id);
				_dataSet.Direction = _supplierRates ? 1 : 0;

				cLabel3.Text = _dataSet.StartDate.GetDateTimeFormats('g')[1];

				Infrastructure.Name = string.Format("{0} - {1}", cLabel7.Text, cLabel1.Text);

				Infrastructure.Image = _supplierRates ? Resources.iconLeftmenuESR : Resources.iconLeftmenuECR;


				// The parameter control gets the same gateway group and direction before it loads
				// its defaults, and the reload follows.
				rateParametersUserControl1.GwgrId = _gatewayGroup.Id;
				rateParametersUserControl1.Direction = _supplierRates ? 1 : 0;
				rateParametersUserControl1.LoadDefaultParametr();

				CheckMergeMode();
				OnRefresh(EventArgs.Empty);
			}
			else
			{
				CheckMergeMode();
			}
		}

		protected override void OnAfterShow(EventArgs eventArgs)
		{
			base.OnAfterShow(eventArgs);

			// Grid settings are loaded after the window is shown, for all four grids.
			_rateListGrid.LoadSettingsManual();
			_historyListGrid.LoadSettingsManual();
			_messageListGrid.LoadSettingsManual();
			_changesListGrid.LoadSettingsManual();
		}

		/// <summary>
		/// Counts how many filter entries match a loaded rate. For example, ["44","7%","999"],
		/// where codes 44 and 71 exist, gives "( 2 / 3 )".
		/// </summary>
		private string GetStatistics(List<string> filters)
		{
			var count = 0;
			foreach (var item in filters)
				if (InList(item))
					count++;

			return string.Format("( {0} / {1} )", count, filters.Count);
		}

		/// <summary>
		/// Spaces are removed first. "%44%" matches codes containing 44, "%44" codes ending in 44,
		/// and "44%" codes starting with 44. Any other pattern with % is treated as a prefix after
		/// the outer % signs are trimmed. Without %, the code must equal the value exactly. With no
		/// rate rows, the result is false.
		/// </summary>
		bool InList(string value)
		{
			value = value.Replace(" ", "");
			if (value.Contains("%"))
			{
				if (value.StartsWith("%") && value.EndsWith("%"))
					return _dataSet.RATES.Cast<RatesDataSet.RATESRow>().Any(item_ => item_.DIAL_CODE.ToString().Contains(value.Trim(new[] { '%' })));
				else if (value.StartsWith("%"))
					return _dataSet.RATES.Cast<RatesDataSet.RATESRow>().Any(item_ => item_.DIAL_CODE.ToString().EndsWith(value.Trim(new[] { '%' })));
				else
					return _dataSet.RATES.Cast<RatesDataSet.RATESRow>().Any(item_ => item_.DIAL_CODE.ToString().StartsWith(value.Trim(new[] { '%' })));
			}
			else
				return _dataSet.RATES.Cast<RatesDataSet.RATESRow>().Any(ratesRow => ratesRow.DIAL_CODE.ToString() == value);
		}

		private void ShowImportDialog()
		{
			throw new NotSupportedException();
		}

		private void InitializeChangesList()
		{
			_ratesChangesTable = _dataSet.RATES_CHANGES;
			// Adding Deleted to the row state filter keeps deleted change rows visible in the
			// view.
			_ratesChangesTable.DefaultView.RowStateFilter |= DataViewRowState.Deleted;
			_changes_lc = new ListController<RatesDataSet.RATES_CHANGESRow>();
			_changesListGrid.SourceController = _changes_lc;
			_changesListGrid.Columns.Clear();
			DataWorker.FillGridSchemaFromTable(_changesListGrid, _ratesChangesTable);
			// The header shows the row count and is updated each time the controller's data source
			// changes.
			_changesListGrid.SourceController.DataSourceChanged += (x, y) =>
			{
				_changesListGrid.HeaderText = string.Format("Rate change list (Total {0} rows)", _changesDataSource.Count);
			}
			;
			_changesDataSource = new ChangesTableSource(_ratesChangesTable);
			_changes_lc.DataSource = _changesDataSource;
			UpdateGridColumnsDisplayFormat(_changesListGrid);
			_changesListGrid.ImportanceProperty = "ImportanceProperty";

			DictionariesUtilsAccessor rda = BLToolkit.DataAccess.DataAccessor.CreateInstance<DictionariesUtilsAccessor>(DbManager);

			(_changesListGrid.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "DIAL_CODE")).Frozen = true;

			// The DIAL_CODE column is frozen, then two frozen 20-pixel image columns are inserted
			// at positions 2 and 3. Their values index into the image list, where image 0 is a
			// blank 16x16 bitmap, so 0 shows nothing. MessageType 1 to 4 maps to error, warning,
			// accomplish and help.
			var messageTypeColumn = new BramelorGridImageColumn();

			messageTypeColumn.Frozen = true;
			messageTypeColumn.ImageAlignment = DataGridViewContentAlignment.MiddleCenter;
			messageTypeColumn.HeaderText = "";
			messageTypeColumn.DataPropertyName = "MessageType";
			messageTypeColumn.Images.Add(new System.Drawing.Bitmap(1, 1).Resize(new System.Drawing.Size(16, 16)));
			messageTypeColumn.Images.Add(Bramelor.Interconnect.Properties.Resources.errorgrid);
			messageTypeColumn.Images.Add(Bramelor.Interconnect.Properties.Resources.warninggrid);
			messageTypeColumn.Images.Add(Bramelor.Interconnect.Properties.Resources.accomplish);
			messageTypeColumn.Images.Add(Bramelor.Interconnect.Properties.Resources.halpgrid);
			messageTypeColumn.Resizable = DataGridViewTriState.False;
			messageTypeColumn.Width = 20;
			messageTypeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			_changesListGrid.Columns.Insert(2, messageTypeColumn);

			messageTypeColumn = new BramelorGridImageColumn();
			messageTypeColumn.Frozen = true;
			messageTypeColumn.ImageAlignment = DataGridViewContentAlignment.MiddleCenter;
			messageTypeColumn.HeaderText = "";
			// RowStateExtension 1 to 3 maps to edit, add and delete icons, with 0 blank.
			// Afterwards the DIAL_CODE and REF_DESCRIPTION columns are made searchable.
			messageTypeColumn.DataPropertyName = "RowStateExtension";
			messageTypeColumn.Images.Add(new System.Drawing.Bitmap(1, 1).Resize(new System.Drawing.Size(16, 16)));
			messageTypeColumn.Images.Add(Bramelor.Interconnect.Properties.Resources.editstring);
			messageTypeColumn.Images.Add(Bramelor.Interconnect.Properties.Resources.addstring);
			messageTypeColumn.Images.Add(Bramelor.Interconnect.Properties.Resources.delatestring);
			messageTypeColumn.Resizable = DataGridViewTriState.False;
			messageTypeColumn.Width = 20;
			messageTypeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			_changesListGrid.Columns.Insert(3, messageTypeColumn);



			(_changesListGrid.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "DIAL_CODE") as BramelorGrigComboEditColumn).Searchable = true;
			(_changesListGrid.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "REF_DESCRIPTION") as BramelorGrigComboEditColumn).Searchable = true;
		}
	}
}
