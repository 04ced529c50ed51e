/*
 * Runs the import of supplier or client rates. The operator, gateway group, direction, files and
 * import mode come from the edit-rates window when its UI exists, and otherwise from a modal
 * parameters dialog. Those choices are copied into the header labels, the rate-parameters control
 * and a parameter dictionary. The database connection is resolved through the owning
 * ImportRatesTree, and this window disposes its own connection only when the tree names it as
 * owner. Leaving the window is refused while an async command runs, and is allowed only toward the
 * SQL editor or when no pending change row needs submitting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLToolkit.Data;
using BLToolkit.DataAccess;
using Bramelor.Application;
using Bramelor.Application.Tests;
using Bramelor.Interconnect.App;
using Bramelor.Interconnect.Properties;
using Bramelor.UI;
using Bramelor.UI.Editors;
using Bramelor.UI.Grid;

namespace Bramelor.Interconnect.App {
	public partial class ImportRatesWindow : ApplicationWindow {
		/// <summary>
		/// Connection held by this window itself; the DbManager getter returns it only while the
		/// tree records this window as DbMangerOwner.
		/// </summary>
		private DbManager _dbManager;
		private AutoFillingCommand _autoFillingGirdCommand;
		private Operator _operator;
		private GatewayGroup _gatewayGroup;
		private bool _supplierRates;
		private FileInfo[] _targetFiles;
		private int _gmtShift;
		private ImportMode _importMode;
		private DateTime? _autoCloseDate;
		private RatesChangesDataSet.RATES_CHANGESDataTable _ratesChangesTable;
		private ShowErrorsCommand _showErrorsCommand;
		private ShowMessagesCommand _showMessagesCommand;
		private ShowWarningsCommand _showWarningsCommand;
		private ShowAllCommand _showAllCommand;
		private GroupByCommand _groupByCommand;
		private RatesChangesDataSet.RATES_CHANGES_MESSAGESDataTable _ratesChangesMessagesTable;
		/// <summary>
		/// While this is non-null, OnDeactivating returns with Cancel still true, so the window
		/// cannot be left mid-command.
		/// </summary>
		private AsyncCommand _activeCommand;
		private decimal? _prevCurrentId = null;
		/// <summary>
		/// Keys are compared ignoring case, so "gwgrid" and "GwgrId" address the same entry.
		/// </summary>
		private Dictionary<string, object> _parameters = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
		private string countryCodeFilter = null;
		private IContainer components = null;

		private CLabel cLabel1;
		private Panel panel2;
		private BramelorGrid bramelorGrid1;
		private CLinkLabel cLinkLabel2;
		private CButton cButton2;
		private CRadioButton cRadioButton4;
		private CRadioButton cRadioButton3;
		private CRadioButton cRadioButton5;
		private BramelorGrigComboEditColumn CHANGE_ID;
		private BramelorGrigComboEditColumn GWGR_ID;
		private BramelorGrigComboEditColumn DIAL_CODE;
		private BramelorGrigComboEditColumn CURRENCY_CODE;
		private BramelorGrigComboEditColumn ROUNDING;
		private BramelorGrigComboEditColumn EFFECTIVE_DATE;
		private BramelorGrigComboEditColumn RATE1;
		private Panel panel5;
		private CSplitter cSplitter1;
		private RateParametersUserControl rateParametersUserControl1;
		private BramelorGrigComboEditColumn SOURCE_DESCRIPTION;
		private BramelorGrigComboEditColumn RATE2;
		private BramelorGrigComboEditColumn RATE3;
		private BramelorGrigComboEditColumn RATE4;
		private BramelorGrigComboEditColumn RATE5;
		private BramelorGrigComboEditColumn TIMEEFRAMES;
		private BramelorGrigComboEditColumn CHANGESTATUS;
		private BramelorGrigComboEditColumn CHANGE_TYPE;
		private BramelorGrigComboEditColumn ERROR_CODES;
		private BramelorGrigComboEditColumn WARNING_CODES;
		private BramelorGrigComboEditColumn ROUTE_STATUS;
		private BramelorGrigComboEditColumn CODE_COUNTRY;
		private BramelorGrigComboEditColumn CODE_REGION;
		private BramelorGrigComboEditColumn CODE_TYPE;
		private BramelorGrigComboEditColumn SOURCE_TIMERFRAMES;
		private BramelorGrigComboEditColumn SOURCE_CHANGE_TYPE;
		private BramelorGrigComboEditColumn SOURCE_EFFECTIVE_DATE;
		private Panel panel4;
		private CSplitter cSplitter2;
		private BramelorGrid messageListGrid;
		private Panel panel6;
		private Panel panel7;
		private Panel panel1;
		private Panel panel8;
		private CLabel cLabel6;
		private CLabel cLabel5;
		private CLabel cLabel4;
		private CLinkLabel cLabel7;
		private CLabel cLabel3;
		private CLinkLabel cLabel8;
		private CLinkLabel cLabel10;
		private CLinkLabel cLabel9;
		private ComboEdit comboEdit5;
		private ComboEdit comboEdit6;
		private CLabel cLabel11;
		private ComboEdit comboEdit1;
		private CLabel cLabel12;
		private CButton clearButton;
		private CButton goButton;
		private Panel panel9;
		private CSeparator cSeparator1;
		private CButton cButton5;
		private CCheckBox cCheckBox6;
		private CCheckBox cCheckBox5;
		private CCheckBox cCheckBox4;
		private CCheckBox cCheckBox3;
		private CCheckBox cCheckBox2;
		private CCheckBox cCheckBox1;
		private CCheckBox cCheckBox11;
		private CCheckBox cCheckBox10;
		private CCheckBox cCheckBox9;
		private CCheckBox cCheckBox8;
		private CCheckBox cCheckBox7;
		private CButton cButton6;
		private CButton cButton4;
		private CButton cButton3;
		private CButton cButton7;
		private CButton cButton8;
		private CButton cButton9;

		#region UI

		public ImportRatesWindow() => InitializeComponent();

		/// <summary>
		/// Three outcomes: no owner recorded gives null, this window as owner gives its own
		/// _dbManager, and any other owner lends its connection.
		/// </summary>
		public override DbManager DbManager {
			get {
				var rel = Infrastructure.Tree as ImportRatesTree;
				return rel.DbMangerOwner == null
					? null
					: rel.DbMangerOwner == this
						? _dbManager
						: rel.DbMangerOwner.DbManager;
			}
			// Assigned values are discarded, so the connection always follows the tree's recorded
			// owner.
			set { }
		}

        private ImportRatesInfrastructure TypedInfrastructure => Infrastructure as ImportRatesInfrastructure;

		private EditRatesInfrastructure EditRates => TypedInfrastructure.Parent as EditRatesInfrastructure;

		/// <summary>
		/// Each activation re-reads the operator, gateway group and direction from the edit-rates
		/// window, so changes made there show up here on return.
		/// </summary>
		protected override void OnActivated(EventArgs e) {
			base.OnActivated(e);
			if (EditRates.UICreated) {
				var editRates = EditRates.TypedUIWindow;
				_operator = editRates.CurrentOperator;
				_gatewayGroup = editRates.CurrentGatewayGroup;
				_supplierRates = editRates.CurrentSupplierRates;
				cLabel1.Text = _supplierRates ? "Import supplier rates" : "Import client rates";

				cLabel7.Text = string.Format("{0} ({1})", _operator.FactName, _gatewayGroup.Name);
				cLabel8.Text = _supplierRates ? "Origination" : "Termination";
				cLabel9.Text = _targetFiles != null ? string.Join(", ", _targetFiles.Select(x => x.Name).ToArray()) : "<file not specified>";
				cLabel10.Text = _importMode.GetDescription();

				rateParametersUserControl1.GwgrId = _gatewayGroup.Id;
				// Supplier rates map to Direction 1 and client rates to 0, matching the
				// "Origination" and "Termination" labels above.
				rateParametersUserControl1.Direction = _supplierRates ? 1 : 0;

				_parameters["GwgrId"] = rateParametersUserControl1.GwgrId;
				_parameters["Direction"] = rateParametersUserControl1.Direction;
				// The refresh runs only after _parameters holds the new gateway group and
				// direction.
				if (EditRates.UICreated) OnRefresh(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Cancel starts as true, and only the branches below that allow leaving set it back to
		/// false.
		/// </summary>
		protected override void OnDeactivating(DeactivatingEventArgs e) {
			base.OnDeactivating(e);

			e.Cancel = true;
			if (_activeCommand != null) return;

			if(e.Infrastructure is ApplicationWindowInfrastructure<SQLEditorWindow>) {
				e.Cancel = false;
				return;
			}

			// Any row whose CHANGE_CONDITION is not 4 keeps the window open and sends the changes
			// through SubmitChanges(true). An empty table, or one where every row has 4, lets the
			// window be left.
			var row = _ratesChangesTable.Rows.Cast<RatesChangesDataSet.RATES_CHANGESRow>().FirstOrDefault(x => x.GetValue<decimal>("CHANGE_CONDITION") != 4);
			if (row == null) e.Cancel = false;
			else {
				SubmitChanges(true);
			}
		}

		public Operator CurrentOperator => _operator;

		public GatewayGroup CurrentGatewayGroup => _gatewayGroup;

		public Boolean CurrentSupplierRates => _supplierRates;

		/// <summary>
		/// Wraps a non-nullable field, so this property never returns null.
		/// </summary>
		public ImportMode? CurrentImportMode => _importMode;

		/// <summary>
		/// Adds three toolbar buttons (parameters, export, SQL editor), then calls Initialize last,
		/// after the infrastructure and buttons are set up.
		/// </summary>
		protected override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure) {
			base.InitializeWindowInfrastructure(infrastructure);

			Infrastructure.CommandBarVisible = true;
			// Disposal only touches the connection when this window owns it, so a borrowed
			// connection stays open for its real owner.
			Disposed += (x, y) => {
				if (DbManager != null && (Infrastructure.Tree as ImportRatesTree).DbMangerOwner == this) {
					_dbManager.Dispose();
					_dbManager = null;
				}
			};

			cLabel1.Text = "Supplier rates for";
			cButton2.Text = "Edit rates...";
			cButton9.Visible = false;

			var cButton = new CToolStripButton();
			cButton.Target.Image = Resources.edit_users;
			cButton.Target.Text = String.Empty;
			cButton.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
			cButton.Target.Width = 28;
			cButton.Target.BalloonText = "Change Parameters";
			cButton.Target.Click += (sender2, e2) => ShowParametersDialog(true);
			ToolStripItems.Add(cButton);

			// The control's Apply, Reset and Set actions reuse this window's own button and link
			// handlers.
			rateParametersUserControl1.ApplyClick += cButton6_Click;
			rateParametersUserControl1.ResetClick += cLinkLabel3_LinkClicked;
			rateParametersUserControl1.SetClick += cButton5_Click;

			var cButton1 = new CToolStripButton();
			cButton1.Target.Image = Resources.ExportRates;
			cButton1.Target.Text = String.Empty;
			cButton1.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
			cButton1.Target.Width = 28;
			cButton1.Target.BalloonText = "Export Rate List";
			cButton1.Target.Click += (sender2, e2) => {

				using (var sfd = new SaveFileDialog()) {
					sfd.Title = "Export to ...";
					// FilterIndex is 1-based, so 3 preselects the tdf entry.
					sfd.FilterIndex = 3;
					sfd.RestoreDirectory = true;
					sfd.Filter = "zcsv files (*.zcsv)|*.zcsv|csv files (*.csv)|*.csv|tdf files (*.tdf)|*.tdf";
					if (sfd.ShowDialog() == DialogResult.OK) {
						var fileName = sfd.FileName;
						var extension = ".tdf";
						// Maps the chosen filter to an extension. For example, picking csv (index
						// 2) with the name "rates" gives "rates.csv". The EndsWith check is
						// case-sensitive, so "rates.CSV" becomes "rates.CSV.csv".
						switch (sfd.FilterIndex) {
							case 1:
								extension = ".zcsv";
								break;
							case 2:
								extension = ".csv";
								break;
							case 3:
								extension = ".tdf";
								break;
						}
						if (!fileName.EndsWith(extension)) fileName += extension;

						var dialog = new ExportRatesChangesDialog();
						dialog.Initialize(fileName,
							_ratesChangesTable
							);

						// The completion callback is empty, so nothing in this window changes
						// after the export dialog closes.
						dialog.ShowDialog(this, (x, y) => {
						});
					}
				}
			};
			ToolStripItems.Add(cButton1);

			var sqlEditorButton = new CToolStripButton();
			sqlEditorButton.Target.Image = SQLEditorWindow.InstrumentImage;
			sqlEditorButton.Target.Text = String.Empty;
			sqlEditorButton.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
			sqlEditorButton.Target.Width = 28;
			sqlEditorButton.Target.BalloonText = "Goto SQL Editor";
			sqlEditorButton.Target.Click += CreateSqlEditorActivator(Infrastructure);
			ToolStripItems.Add(sqlEditorButton);

			Initialize();
		}

		/// <summary>
		/// Grid layouts are loaded only once the window is shown. Without an edit-rates UI to
		/// supply parameters, the dialog opens here in non-edit mode.
		/// </summary>
		protected override void OnAfterShow(EventArgs eventArgs) {
			base.OnAfterShow(eventArgs);

			bramelorGrid1.LoadSettingsManual();
			messageListGrid.LoadSettingsManual();
			if (!EditRates.UICreated) ShowParametersDialog(false);
		}

		private Boolean _skipMessageListSelect = false;
		private Boolean _checkByChecked = true;
		private List<decimal> _prevSelectedRows = new List<decimal>();
		private int _prevFirstDisplayedScrollingRowIndex = -1;

		/// <summary>
		/// With edit true, the dialog is prefilled with the current choices. Otherwise it is seeded
		/// from the infrastructure's ExternalInitArgs when present, or left blank.
		/// </summary>
		private void ShowParametersDialog(Boolean edit) {
			object gmtShiftObject;
			var dialog = new ImportRatesDialog();
			var utilsAccessor = DataAccessor.CreateInstance<RatesChangesUtilsAccessor>(DbManager);
			dialog.Initialize(DbManager, _ratesChangesTable, _autoFillingGirdCommand.Checked);

			if (edit) {
				// If comboEdit5 yields no value, _gmtShift keeps its previous value.
				if (comboEdit5.TryGetValue(out gmtShiftObject)) _gmtShift = (int)gmtShiftObject;
				dialog.InitializeEditors((() => { }), _operator.Id, _gatewayGroup.Id, _supplierRates, _targetFiles, _gmtShift, _importMode, _autoCloseDate);
			} else if ((Infrastructure as ImportRatesInfrastructure).ExternalInitArgs != null) {
				dialog.InitializeExternal((Infrastructure as ImportRatesInfrastructure).ExternalInitArgs);
			}
			// The import itself runs in the dialog; the window takes the choices it was made with.
			dialog.ShowDialog(this, (x, y) => {
				if (dialog.Canceled)
				{
					if (_autoFillingGirdCommand.Checked != dialog.AutoFilling)
						_autoFillingGirdCommand.SetChecked(_autoFillingGirdCommand.Checked);

					// A cancelled first-time dialog closes the window's whole tree, while a
					// cancelled edit leaves the window as it was.
					if (!edit)
						this.Infrastructure.Tree.Close();
				}
				else
				{
					// On acceptance, every choice is copied from the dialog before the labels and
					// controls are rebuilt from these fields.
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
					// Two files show "2 File(s)", and a null list shows "0 File(s)".
					this.cLabel5.Text = String.Format("{0} File(s)", _targetFiles != null ? _targetFiles.Length : 0);

					this.comboEdit5.Value = _gmtShift;
					_autoCloseDate = dialog.AutoCloseDate;

					rateParametersUserControl1.GwgrId = _gatewayGroup.Id;
					rateParametersUserControl1.Direction = _supplierRates == true ? 1 : 0;

					_parameters["GwgrId"] = rateParametersUserControl1.GwgrId;
					_parameters["Direction"] = rateParametersUserControl1.Direction;
					// Defaults are loaded only after GwgrId and Direction are set, so they belong
					// to the newly chosen group and direction.
					rateParametersUserControl1.LoadDefaultParametr();

					RatesChangesMessagesUtilsAccessor msgUtils = DataAccessor.CreateInstance<RatesChangesMessagesUtilsAccessor>(this.DbManager);

					using (IDataReader reader = msgUtils.LoadRatesChangesMessagesForGatewayGroup(_gatewayGroup.Id))
					{
						// The message table is emptied and its changes accepted before refilling,
						// so it ends up holding only the new gateway group's messages.
						_ratesChangesMessagesTable.Rows.Clear();
						_ratesChangesMessagesTable.AcceptChanges();

						DataWorker.FillTable(_ratesChangesMessagesTable, reader, null);
					}

					// Filter counts are recalculated after the refill so they match the reloaded
					// messages.
					CalculateFilterItemsCount();
				}
			});
		}

		#endregion
	}
}
