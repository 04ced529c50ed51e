/*
 * Lets the user set up a rates mapping for the current workbook: a direction combo (supplier rates
 * = 1, client rates = 0) chooses one of two lists of six mapping pages shown in the grid, and
 * selecting a grid row shows that page's control in panelForUserControls, creating it on first
 * visit and reusing it afterwards. Each row change saves the outgoing page, runs its validation
 * and loads RTF help text for the incoming one. The direction and data-on-sheet settings persist
 * in a ServicesDataSet MappingTable row keyed by workbook name. GetCommand saves these settings
 * and wraps that row's id in a MappingProcessCommand, which runs the Excel preprocessing.
 * Initialize runs from OnLoad, so ParentForm must already be set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Bramelor.Application.Tests;
using Bramelor.Excel.Interop;
using Bramelor.Interconnect.Rates;
using Bramelor.UI;
using Bramelor.UI.Grid;
using System.Globalization;
using System.Threading;
using System.Drawing;
using Bramelor.Interconnect.Properties;
using System.IO;
using Bramelor.Excel;
using Bramelor.UI.Editors;

namespace Bramelor.Interconnect.Demo
{
    public partial class MappingUserControl : UserControl, IPreprocessingServiceControl, IPageLoadSaveParams
    {
        /// <summary>
        /// Runs ExcelRatesService.MappingServicePreProcess for one MappingTable row id against the
        /// given adapter, posting progress 100 with the outcome and then completion.
        /// </summary>
        class MappingProcessCommand : AsyncCommand
        {
            ExcelAdapter _adapter;
            int _rowId;

            public MappingProcessCommand(ExcelAdapter adapter, int rowId)
            {
                _adapter = adapter;
                _rowId = rowId;
            }

            /// <summary>
            /// Besides the base cancel flag, sets the adapter's CancelCurrentOperation so an Excel
            /// operation already running can see the request.
            /// </summary>
            public override void CancelAsync()
            {
                base.CancelAsync();
                if (_adapter != null)
                    _adapter.CancelCurrentOperation = true;
            }
            
            /// <summary>
            /// When an _asyncOperation exists, MappingProcess runs on a thread-pool delegate
            /// through BeginInvoke and Execute returns at once; otherwise it runs on the caller's
            /// thread and blocks until done.
            /// </summary>
            public override void Execute()
            {
                if (_asyncOperation != null)
                {
                    Action action = new Action(MappingProcess);
                    action.BeginInvoke(null, null);
                }
                else
                {
                    MappingProcess();
                }
            }

            void MappingProcess()
            {
                
                // Cancelled before starting: completes with the cancelled flag set and does no
                // work.
                if (_cancel)
                {
                    PostCompleted(null, true);
                    return;
                }
                // Only the background path changes the thread, lowering its priority and fixing
                // en-US culture so formatting and parsing there ignore machine settings; the
                // synchronous path leaves the caller's thread alone.
                if (_asyncOperation != null)
                {
                    var t = Thread.CurrentThread;
                    t.Priority = ThreadPriority.BelowNormal;

                    t.CurrentCulture = new CultureInfo("en-US");
                }
                List<MessageItem> result = null;
                CancelExcelOperationForm cancel = null;
                try
                {

                    // The cancel flag is cleared before the run so a cancel from an earlier run
                    // does not stop this one at once.
                    _adapter.CancelCurrentOperation = false;
                    _adapter.BreakCurrentOperation(100, "Initializing...");

                    // The cancel dialog is shown modally on a separate delegate thread, so the
                    // preprocessing below keeps running here while the user can press cancel.
                    cancel = new CancelExcelOperationForm();
                    cancel.Initialize(_adapter.ParentApplication, _adapter);
                    
                    var act = new Func<DialogResult>(cancel.ShowDialog);
                    act.BeginInvoke(null, null);
                    
                    // Error and message list travel together as the progress state, in the order
                    // {err, result}; a listener must unpack them in that order.
                    var err = ExcelRatesService.MappingServicePreProcess(_adapter, _rowId, false, out result);
                    PostProgressChanged(100, new object[] { err, result });
                    PostCompleted(null, false);
                }
                catch (Exception ex)
                {
                    // Exceptions are not rethrown; the caller learns of a failure only through the
                    // completion.
                    PostCompleted(ex, false);
                }
                finally
                {
                    // The dialog is closed through Invoke on its own thread, unless it has already
                    // stopped itself.
                    if (cancel != null && !cancel.Stoped)
                    {
                        cancel.Invoke(new Action(cancel.Close));
                    }
                }
                
                
            }

        }

        /// <summary>
        /// One grid row: MappingPage feeds the Parameters column and Filled the image column. Page
        /// stays null until the row is first selected, then holds the control created for it.
        /// Filled starts at -1.
        /// </summary>
        class ListItem
        {
            public ListItem()
            {
                Filled = -1;
            }

            public string MappingPage { get; set; }
            public int Filled { get; set; }
            public UserControl Page { get; set; }
        }

        Workbook _workbook;
        /// <summary>
        /// The control currently shown in panelForUserControls, or null when no page is shown.
        /// </summary>
        IAsyncCommand _activeCommand;
        UserControl _activeContext = null;
        /// <summary>
        /// Indexed by the direction value, so index 0 is client rates and index 1 is supplier
        /// rates.
        /// </summary>
        List<ListItem>[] _propertyPages;
        public MappingUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// StreamWriter output must be flushed and the stream rewound to 0 before LoadFile reads
        /// it; the text has to be RTF, because LoadFile is asked for RichText.
        /// </summary>
        public void LoadRtfHelp(string text)
        {
            using (var ms = new MemoryStream())
            {
                using (var sw = new StreamWriter(ms))
                {
                    sw.Write(text);
                    sw.Flush();
                    ms.Position = 0;
                    this.richTextBox1.LoadFile(ms, RichTextBoxStreamType.RichText);
                }
            }
        }

        /// <summary>
        /// Wired to Enter on both combos. For comboEdit1 a value of 1 shows supplier help and any
        /// other value shows client help; with no value the help text stays as it was.
        /// </summary>
        private void control_Enter(object sender, EventArgs e)
        {
            var control = sender as Control;
            object value;
            switch (control.Name)
            {
                case "comboEdit1":
                    if (comboEdit1.TryGetValue(out value))
                    {
                        if ((int)value == 1)
                        {
                            LoadRtfHelp(Resources.mapping_direction_supplier_rates);
                        }
                        else
                        {
                            LoadRtfHelp(Resources.mapping_direction_client_rates);
                        }
                    }
                    break;
                case "comboEdit2":
                    LoadRtfHelp(Resources.mapping_data_on_sheet);
                    break;
            }
        }

        /// <summary>
        /// Saving first creates the MappingTable row on the first call, so the lookup below can
        /// find it; with no row for the workbook name the result is null. The adapter comes from
        /// the parent ExcelToolFormBase's service provider.
        /// </summary>
        public IAsyncCommand GetCommand()
        {
            SaveMappingParameters();

            var name = _workbook.Name;

            var dt = ServicesDataSet.GetInstance().MappingTable;

            var row = dt.Rows.Cast<ServicesDataSet.MappingTableRow>().FirstOrDefault(x => (x.RowState != DataRowState.Deleted || x.RowState != DataRowState.Detached) && x.TableName == name);

            if (row != null)
            {
                return new MappingProcessCommand((this.ParentForm as ExcelToolFormBase).ServiceProvider.GetService<IExcelAdapter>() as ExcelAdapter, row.Id);
            }
            return null;
        }

        #region IPedestalForm members

        /// <summary>
        /// Always reports true; assignments are ignored.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UIEnabled
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Initialize is run here rather than in the constructor because it reads ParentForm, which
        /// is not set while the control is being constructed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Initialize();
        }

        #endregion

        /// <summary>
        /// Saves this panel, then each page of the current direction that implements
        /// IPageLoadSaveParams; pages never opened have a null Page and are skipped.
        /// </summary>
        public void SaveAllMappingParameters()
        {
            object value;
            if (comboEdit1.TryGetValue(out value) && value is int)
            {
                SavePageParams();
                var list = _propertyPages[(int)value];
                foreach (var item in list)
                {
                    if (item.Page is IPageLoadSaveParams)
                    {
                        (item.Page as IPageLoadSaveParams).SavePageParams();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike SaveAllMappingParameters, saves only the page now shown besides this panel.
        /// </summary>
        public void SaveMappingParameters()
        {
            SavePageParams();
            if (_activeContext != null)
            {
                if (_activeContext is IPageLoadSaveParams)
                {
                    (_activeContext as IPageLoadSaveParams).SavePageParams();
                }
            }
        }

        /// <summary>
        /// If the parent is not an ExcelToolFormBase or has no workbook, setup stops here and the
        /// combos get no behaviors. Past that point the parent is also cast to ExcelServiceForm for
        /// its RefEdit behavior.
        /// </summary>
        private void Initialize()
        {
            pageListGrid.ShowHeaderPanel = false;
            if (this.ParentForm is ExcelToolFormBase)
                _workbook = (this.ParentForm as ExcelToolFormBase).Workbook;
            if (_workbook == null)
                return;
            var behRef = (this.ParentForm as ExcelServiceForm).DefaultRefeditBehavior; 

            comboEdit2.Behavior = behRef;
            comboEdit2.Tag = "Data on sheet";

            var catDlb = new DropDownListBehavior();
            catDlb.AllowSort = false;
            // These values are both the indices into _propertyPages and what SavePageParams stores
            // as Direction.
            catDlb.SourceDictionary.Add("Supplier rates", 1);
            catDlb.SourceDictionary.Add("Client rates", 0);
            comboEdit1.Behavior = catDlb;

            // The image list order is check_idle at index 0, then Cancel at index 1.
            bramelorGridImageColumn1.Images = new List<Image>();
            bramelorGridImageColumn1.ImageAlignment = DataGridViewContentAlignment.MiddleCenter;
            bramelorGridImageColumn1.Images.Add(Resources.check_idle);
            bramelorGridImageColumn1.Images.Add(Resources.Cancel);

            pageListGrid.SourceController = new ListController<ListItem>();

            // Two separate lists of identical names, so each direction keeps its own ListItem
            // objects and page controls.
            _propertyPages = new List<ListItem>[]{
                new List<ListItem>{
                    new ListItem{MappingPage = "Codes"},
                    new ListItem{MappingPage = "Prices"},
                    new ListItem{MappingPage = "Currency"},
                    new ListItem{MappingPage = "Billing increment"},
                    new ListItem{MappingPage = "Effective dates"},
                    new ListItem{MappingPage = "Changes"}
                },
                new List<ListItem>{
                    new ListItem{MappingPage = "Codes"},
                    new ListItem{MappingPage = "Prices"},
                    new ListItem{MappingPage = "Currency"},
                    new ListItem{MappingPage = "Billing increment"},
                    new ListItem{MappingPage = "Effective dates"},
                    new ListItem{MappingPage = "Changes"}
                }
            }; 

            var source = new BindingList<ListItem>();

            pageListGrid.SourceController.DataSource = source;

            // The Format handler runs whenever comboEdit1's value is pushed to Text. It refills
            // the grid with that direction's list and builds the title; for value 1 the text is
            // "Supplier rates - Mapping", and with no value it is "selecting - Mapping" and the
            // grid is empty.
            this.DataBindings.Add("Text", comboEdit1, "Value").Format += new ConvertEventHandler((x, y) =>
            {
                var text = "selecting";
                object value;
                if (comboEdit1.TryGetValue(out value) && value is int)
                {
                    text = catDlb.SourceDictionary.First(z => (int)z.Value == (int)value).Key;
                    source.Clear();
                    foreach (var listItem in _propertyPages[(int)value]) source.Add(listItem);
                }
                else
                {
                    source.Clear();
                }

                y.Value = string.Format("{0} - Mapping", text);
                this.Invalidate(false);
            });

            // Row whose page was shown last; the handler below reads and updates it across calls.
            ListItem lastListItem = null;
            // Three cases: no current row, a row whose page is not created yet, or a row whose
            // page already exists.
            pageListGrid.SourceController.CurrentRowChanged += new EventHandler<CurrentRowChangedEventArgs>((x, y) =>
            {
                object value;
                var control = pageListGrid.SourceController as ListController<ListItem>;
                // Reached, for example, when the source is cleared on a direction change: the
                // shown page is saved, validated, hidden and forgotten.
                if (control.CurrentRowIndex == -1)
                {
                    if (_activeContext != null)
                    {
                        if (_activeContext is IPageLoadSaveParams)
                        {
                            (_activeContext as IPageLoadSaveParams).SavePageParams();
                        }
                        
                        if (lastListItem != null)
                        {
                            lastListItem.Filled = -1;
                            // Filled is set to -1 first, and both callbacks passed to
                            // ValidateActiveContext set it back to 1.
                            this._activeContext.ValidateActiveContext(() => { lastListItem.Filled = 1; },
                                () => { lastListItem.Filled = 1; });
                        }
                        _activeContext.Visible = false;
                        _activeContext = null;
                        lastListItem = null;
                    }
                    return;
                }

                // First visit to this row: the outgoing page is saved and hidden, then a control
                // is created from the row's MappingPage name.
                if (control.CurrentRow.Page == null)
                {
                    if (_activeContext != null)
                    {
                        if (_activeContext is IPageLoadSaveParams)
                        {
                            (_activeContext as IPageLoadSaveParams).SavePageParams();
                        }
                        if (lastListItem != null)
                        {
                            lastListItem.Filled = -1;
                            this._activeContext.ValidateActiveContext(() => { lastListItem.Filled = 1; },
                                () => { lastListItem.Filled = 1; });   
                        }
                        _activeContext.Visible = false;
                        lastListItem = control.CurrentRow;
                    }

                    var form = (UserControl)null;
                    switch (control.CurrentRow.MappingPage)
                    {
                        case "Codes":
                            form = new CodesMappingUserControl();
                            break;
                        case "Prices":
                            form = new PricesMappingUserControl();
                            break;
                        case "Currency":
                            form = new CurrencyMappingUserControl();
                            break;
                        case "Billing increment":
                            form = new BillingIncrementMappingUserControl();
                            break;
                        case "Effective dates":
                            form = new EffectiveDatesMappingUserControl();
                            break;
                        case "Changes":
                            form = new ChangesMappingUserControl();
                            break;
                    }
                    // Created controls stay in panelForUserControls and in the row's Page, so a
                    // later visit only makes them visible again.
                    form.Dock = System.Windows.Forms.DockStyle.Fill;
                    form.Visible = true;
                    this.panelForUserControls.Controls.Add(form);
                    control.CurrentRow.Page = form;
                    _activeContext = form;

                    // The page receives the direction as a string, "1" or "0", or "-1" when none
                    // is chosen, before loading its stored parameters.
                    if (_activeContext is IPageLoadSaveParams)
                    {
                        (_activeContext as IPageLoadSaveParams).Page = comboEdit1.TryGetValue(out value) && value is int ? value.ToString() : "-1";
                        (_activeContext as IPageLoadSaveParams).LoadPageParams();
                    }
                }
                else
                {
                    // Reselecting the page already shown does nothing; this also skips the help
                    // reload.
                    if (_activeContext == control.CurrentRow.Page)
                        return;
                    
                    if (_activeContext != null)
                    {
                        if (_activeContext is IPageLoadSaveParams)
                        {
                            (_activeContext as IPageLoadSaveParams).SavePageParams();
                        }
                   
                        if (lastListItem != null)
                        {
                            lastListItem.Filled = -1;
                            this._activeContext.ValidateActiveContext(() => { lastListItem.Filled = 1; },
                                () => { lastListItem.Filled = 1; });
                        }

                        _activeContext.Visible = false;
                        lastListItem = control.CurrentRow;
                    }
                    _activeContext = control.CurrentRow.Page;
                    _activeContext.Visible = true;
                    lastListItem = control.CurrentRow;
                }

                // Help is chosen by the Name of the page control, so each page class must keep the
                // Name matched here.
                if (_activeContext != null)
                {
                    switch (_activeContext.Name)
                    {
                        case "CodesMappingUserControl":
                            LoadRtfHelp(Resources.mapping_codes_cmn);
                            break;
                        case "PricesMappingUserControl":
                            LoadRtfHelp(Resources.mapping_prices_cmn);
                            break;
                        case "CurrencyMappingUserControl":
                            LoadRtfHelp(Resources.mapping_currency_cmn);
                            break;
                        case "BillingIncrementMappingUserControl":
                            LoadRtfHelp(Resources.mapping_billing_increment_cmn);
                            break;
                        case "EffectiveDatesMappingUserControl":
                            LoadRtfHelp(Resources.mapping_effective_dates_cmn);
                            break;
                        case "ChangesMappingUserControl":
                            LoadRtfHelp(Resources.mapping_changes_cmn);
                            break;
                    }
                }
            });
            // Selecting supplier rates runs the Format handler and fills the grid; LoadPageParams
            // then replaces it with the stored direction when a row exists.
            comboEdit1.Value = 1;

            LoadPageParams();
        }

        #region IPageLoadSaveParams Members

        /// <summary>
        /// This panel's page is the chosen direction, "-1" while none is chosen; that is the value
        /// SavePageParams checks before it creates a row. Assignments are ignored.
        /// </summary>
        public string Page
        {
            get { object value; return comboEdit1.TryGetValue(out value) && value is int ? value.ToString() : "-1"; }
            set { }
        }

        /// <summary>
        /// With a row for the workbook name, it restores Data_on_sheet and Direction, the latter
        /// converted to int; with no row the current combo values stay.
        /// </summary>
        public void LoadPageParams()
        {
            var name = _workbook.Name;

            var dt = ServicesDataSet.GetInstance().MappingTable;

            var row = dt.Rows.Cast<ServicesDataSet.MappingTableRow>().FirstOrDefault(x => (x.RowState != DataRowState.Deleted || x.RowState != DataRowState.Detached) && x.TableName == name);

            if (row != null)
            {
                comboEdit2.Value = row.Data_on_sheet;
                comboEdit1.Value = Convert.ToInt32(row.Direction);
            }
        }

        /// <summary>
        /// On the first save for a workbook a row is created, and NotSupportedException is thrown
        /// if no direction is chosen. Data_on_sheet becomes null when comboEdit2 is empty, and
        /// AcceptChanges leaves the row with no pending changes.
        /// </summary>
        public void SavePageParams()
        {
            if (_workbook == null)
                return;

            var name = _workbook.Name;

            var dt = ServicesDataSet.GetInstance().MappingTable;
            var row = dt.Rows.Cast<ServicesDataSet.MappingTableRow>().FirstOrDefault(x => (x.RowState != DataRowState.Deleted || x.RowState != DataRowState.Detached) && x.TableName == name);

            if (row == null)
            {
                row = dt.NewMappingTableRow();
                row.TableName = name;
                if (string.IsNullOrEmpty(Page) || Page == "-1")
                    throw new NotSupportedException();
                row.Direction = Page;

                dt.Rows.Add(row);
            }
            row.Direction = Page;
            object value;
            row.Data_on_sheet = comboEdit2.TryGetValue(out value) ? value : null;
            row.AcceptChanges();
        }
        #endregion
    }
}
