/*
 * Declares the fields of the rate-editing window: its layout controls, grids, list controllers,
 * data sources, grid commands, and the settings used for importing and merging rates. It also
 * overrides Dispose to release the components container before the base form tears down. The
 * rates, history, changes and messages grids each get their own list controller, typed to the row
 * of the rates dataset it shows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.Application.Tests;
using Bramelor.UI;
using Bramelor.UI.Grid;
using Bramelor.UI.ExpandPanel;
using BLToolkit.Data;
using Bramelor.UI.Editors;
using System.IO;

namespace Bramelor.Interconnect.App
{
    public partial class EditRatesWindow : ApplicationWindow
    {
        /// <summary>
        /// The components container is disposed only when disposing is true, meaning an explicit
        /// Dispose call rather than finalization, when other managed objects may already be gone;
        /// base.Dispose runs afterwards on both paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check skips disposal when no container was ever created for this form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private BramelorGrid _rateListGrid;

        /// <summary>
        /// BLToolkit data manager used for database access, alongside the typed dataset below that
        /// holds the RATES, RATES_CHANGES and RATES_CHANGES_MESSAGES tables.
        /// </summary>
        private DbManager _dbManager;
        private RatesDataSet _dataSet;
        /// <summary>
        /// Layout controls keep their generic names; several are reached only through the checkbox
        /// arrays declared at the end of the class.
        /// </summary>
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private CSplitter cSplitter1;
        private CSplitter cSplitter2;
        private BramelorGrid _messageListGrid;
        private CLabel cLabel1;
        private CTabControl cTabControl1;
        private TabPage tabPage1;
        private Panel panel9;
        private CButton cButton5;
        private CLinkLabel cLinkLabel2;
        private CButton cButton2;
        private Panel panel8;
        private CButton clearButton;
        private CButton goButton;
        private ComboEdit comboEdit1;
        private CLabel cLabel12;
        private EditRatesUserControl rateParametersUserControl1;
        private TabPage tabPage3;
        private CRadioButton cRadioButton3;
        private CRadioButton cRadioButton2;
        private CRadioButton cRadioButton1;
        private CCheckBox cCheckBox3;
        private CCheckBox cCheckBox2;
        private CCheckBox cCheckBox1;
        private CCheckBox cCheckBox9;
        private CCheckBox cCheckBox8;
        private CCheckBox cCheckBox7;
        private CCheckBox cCheckBox6;
        private CCheckBox cCheckBox5;
        private CCheckBox cCheckBox4;
        private CLabel cLabel6;
        private CLinkLabel cLabel10;
        private CLinkLabel cLabel7;
        private CRadioButton cRadioButton5;
        private CRadioButton cRadioButton4;
        private CLabel cLabel2;
        private BramelorGrid _historyListGrid;
        private CSplitter cSplitter3;
        private GroupPanel groupPanel1;
        private GroupPanel groupPanel2;
        private BramelorGrid _changesListGrid;
        private CLabel cLabel3;
        private CButton cButton9;
        private RatesChangesFilterPanel ratesChangesFilterPanel1;
        private CCheckBox cCheckBox10;
        private CCheckBox cCheckBox11;
        private CCheckBox cCheckBox12;
        private CLabel cLabel8;
        private CLabel cLabel5;
        private CLinkLabel cLinkLabel4;
        private CLabel cLabel4;
        private CLinkLabel cLinkLabel3;

        /// <summary>
        /// A single field, so the form references at most one async command at a time.
        /// </summary>
        private AsyncCommand _activeCommand;
        /// <summary>
        /// The rates and history controllers share the RATESRow type but are separate instances, so
        /// each grid keeps its own position and list.
        /// </summary>
        private ListController<RatesDataSet.RATESRow> _rates_lc;
        private ListController<RatesDataSet.RATESRow> _history_lc;
        private ListController<RatesDataSet.RATES_CHANGESRow> _changes_lc;
        private ListController<RatesDataSet.RATES_CHANGES_MESSAGESRow> _messages_lc;

        private RatesTableSource _ratesDataSource;
        private ChangesTableSource _changesDataSource;

        private MessagesTableSource _messagesDataSource;
        /// <summary>
        /// Changes and messages are held as their own table instances as well as through their
        /// table sources.
        /// </summary>
        private RatesDataSet.RATES_CHANGESDataTable _ratesChangesTable;
        private RatesDataSet.RATES_CHANGES_MESSAGESDataTable _ratesChangesMessagesTable;

        private AutoFillingCommand _autoFillingGirdCommand;
        private RefreshGridCommand _refreshGridCommand;
        private NewGridCommand _newGirdCommand;
        private DeleteGridCommand _deleteGirdCommand;
        /// <summary>
        /// InitializeMessageList builds these commands on the message grid, so each window gets its
        /// own instances, reused for the life of the form.
        /// </summary>
        private ImportRatesWindow.ShowErrorsCommand _showErrorsCommand;
        private ImportRatesWindow.ShowMessagesCommand _showMessagesCommand;
        private ImportRatesWindow.ShowWarningsCommand _showWarningsCommand;
        private ImportRatesWindow.ShowAllCommand _showAllCommand;
        private ImportRatesWindow.GroupByCommand _groupByCommand;

        /// <summary>
        /// Grouping for the rate list uses its own command type, separate from the
        /// ImportRatesWindow grouping command used on the message grid.
        /// </summary>
        private ExtendedGroupByCommand _rateListGroupByCommand;

        /// <summary>
        /// Import settings; the nullable _autoCloseDate allows no close date to be set, and
        /// _gmtShift is a whole-number offset.
        /// </summary>
        private ImportRatesWindow.Operator _operator;
        private ImportRatesWindow.GatewayGroup _gatewayGroup;
        private bool _supplierRates;
        private ImportRatesWindow.ImportMode _importMode;
        private int _gmtShift;
        private FileInfo[] _targetFiles;
        private DateTime? _autoCloseDate;

        /// <summary>
        /// Merge settings mirror the import settings, but _mergeActiveOn is not nullable, so a
        /// merge always carries an activation date.
        /// </summary>
        private ImportRatesWindow.Operator _mergeOperator;
        private ImportRatesWindow.GatewayGroup _mergeGatewayGroup;
        private bool _mergeSupplierRates;
        private MergeMode _mergeMode;
        private DateTime _mergeActiveOn;
        private bool _mergeAdjustAllStartDates;
        private bool _mergeAutoUpdate;
        /// <summary>
        /// History rows are held as a plain list rather than a table.
        /// </summary>
        private List<RatesDataSet.RATESRow> _historyDataSource;

        /// <summary>
        /// Rows filled automatically (auto filling), and the rows to count them again from.
        /// </summary>
        private int _autoFilledCount;
        private bool _allowToRestoreAutofilledCount;
        private IEnumerable<RatesDataSet.RATESRow> _tempListSource;

        /// <summary>
        /// Set while the rate list and its filter panel are built, and read by the handlers that
        /// act on them later.
        /// </summary>
        private CToolStripButton tsbImport;
        /// <summary>
        /// Rates table and the accessor used for rate-change helpers.
        /// </summary>
        private RatesDataSet.RATESDataTable ratesTable;
        private RatesChangesUtilsAccessor utilsAccessor;
        private bool groupbyReload;
        private bool groupChecked;
        /// <summary>
        /// Keeping these delegates in fields lets the same instance be removed later, since
        /// unsubscribing needs an equal delegate.
        /// </summary>
        private EventHandler filterChange;
        private Action currentRowChanged;
        /// <summary>
        /// Each array groups the checkboxes belonging to one of the three radio buttons.
        /// </summary>
        private CCheckBox[] cRadioButton1CheckBoxes;
        private CCheckBox[] cRadioButton2CheckBoxes;
        private CCheckBox[] cRadioButton3CheckBoxes;
    }
}
