/*
 * Sets up the import-rates window in one pass. It opens a DbManager with a transaction when none
 * is set, builds the change grid and the message grid from typed DataTables, and wires the grid
 * commands, filter boxes and time-zone combos. The two grids are linked through CHANGE_ID: moving
 * the current row in one moves or widens the filter of the other, using
 * messageListRefreshLockFlag, two force flags captured by both row-change handlers, and
 * _ratesChangesListFilter, which keeps the last filter-box expression so a selected change can be
 * appended with " or". Filter boxes and radio buttons rebuild the change list's RowFilter through
 * CbRateListFilterChange_ValueChanged, while the message-log commands rebuild the message
 * RowFilter and grouping. Order matters: every column lookup needs the schema already filled, and
 * initial control values are set before their handlers are attached or before isFirst lets
 * SubmitChanges run.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BLToolkit.Data;
using BLToolkit.DataAccess;
using Bramelor.Application;
using Bramelor.Application.Settings;
using Bramelor.UI.Editors;
using Bramelor.UI.Grid;
using Bramelor.Interconnect.Demo;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using Bramelor.Interconnect.Properties;
using BLToolkit.Common;
using System.ComponentModel.Design;
using Bramelor.UI;

namespace Bramelor.Interconnect.App
{
    public partial class ImportRatesWindow : ApplicationWindow
    {    
        #region Initialization

        /// <summary>
        /// The handlers attached here read fields this method assigns, such as _ratesChangesTable,
        /// _ratesChangesMessagesTable and the command fields, and locals it captures in closures,
        /// so those values live on for as long as the handlers do.
        /// </summary>
        private void Initialize()
        {
            // A manager is created only when none exists; on a later call the existing manager and
            // its open transaction are kept. Every accessor created below is built on this
            // manager, so its work runs inside the transaction begun here.
            if (DbManager == null)
            {                
                _dbManager = new DbManager();
                (Infrastructure.Tree as ImportRatesTree).DbMangerOwner = this;
                DbManager.BeginTransaction();
            }

            #region AutoStartProfiler

            // Only in a developer environment, and only when the AutoStartProfilerCommand settings
            // entry has EnableAutoStartProfiler set, is the child window named "SQL Editor" looked
            // up; First throws if no child has that name.
            if (EnvironmenEtextension.IsDeveloperEnvironment)
            {
                var pro = Infrastructure.Tree.ServiceProvider.GetService<ISettingsEntries>()["AutoStartProfilerCommand"].GetValue<ActivateAutoStartProfilerCommand>();
                if (pro.EnableAutoStartProfiler)
                {
                    var appwin = Infrastructure.Childs.First(x => x.Name == "SQL Editor");
                    var width = appwin.UIWindow.Width;
                }
            }

            // This one accessor serves the insert and delete grid commands and also sets the
            // initial auto-fill value once the commands are registered.
            var utilsAccessor = DataAccessor.CreateInstance<RatesChangesUtilsAccessor>(DbManager); 
            

            #endregion

            #region RatesChangesTab

            //--------------
            //Initialize RatesChangesTab grid
            //--------------
            
            bramelorGrid1.AllowEditColumnsProperties = true;
            bramelorGrid1.ShowCommandsMenu = true;
            bramelorGrid1.Selectable = true;
            // Clearing first lets FillGridSchemaFromTable build the column set from the table
            // alone.
            bramelorGrid1.Columns.Clear();
            
            var ratesChangesTabListController = new ListController<RatesChangesDataSet.RATES_CHANGESRow>();            

            _ratesChangesTable = new RatesChangesDataSet.RATES_CHANGESDataTable();
            // A DataView shows only current rows by default; OR-ing in Deleted keeps deleted
            // changes in the view with their original values, so they stay on the grid next to the
            // row-state marker column.
            _ratesChangesTable.DefaultView.RowStateFilter |= DataViewRowState.Deleted;
            _ratesChangesTable.DefaultView.Sort = "REF_DESCRIPTION";
            bramelorGrid1.SourceController = ratesChangesTabListController;
            // The controller is attached and the schema filled before any lookup below, because
            // every lookup finds its column by DataPropertyName in the set this call builds.
            bramelorGrid1.FillGridSchemaFromTable(_ratesChangesTable);

            // InitiolizeGrid runs here, before the combo behaviours, image columns and captions
            // are set; the message grid gets the same call only after its own columns are
            // configured.
            InitiolizeGrid(bramelorGrid1);            
            
            bramelorGrid1.ImportanceProperty = "ImportanceProperty";

            #region Init BILLING_INCREMENT (Roundings)

            // First throws InvalidOperationException if no column has that DataPropertyName, and
            // the as cast yields null if the column is of another type; the same holds for every
            // lookup of this form below.
            var billingIncrement = bramelorGrid1.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "BILLING_INCREMENT") as BramelorGrigComboEditColumn;

            var dictionariesUtilsAccessor = DataAccessor.CreateInstance<DictionariesUtilsAccessor>(DbManager);

            var roundings = new List<Rounding>();
            // The reader is disposed as soon as FillList has copied its rows into the list through
            // the accessor's default rounding column mapping.
            using (var rdr = dictionariesUtilsAccessor.LoadAllRoundings())
                roundings.FillList(rdr, dictionariesUtilsAccessor.GetRoundingsDefaultReaderColumnsMappging());

            var roundingBehaviors = new DropDownListBehavior();
            // Each rounding becomes one entry keyed by its Description with its Id as value; that
            // Id is also what gets written into BILLING_INCREMENT when a default rounding is
            // applied at the end of Initialize.
            foreach (var item in roundings) 
                roundingBehaviors.SourceDictionary.Add(item.Description, item.Id);
            billingIncrement.Behavior = roundingBehaviors;
            
            billingIncrement = bramelorGrid1.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "PREV_BILLING_INCREMENT") as BramelorGrigComboEditColumn;
            // The current and DB billing-increment columns share one behaviour object, so both
            // offer the same rounding list.
            billingIncrement.Behavior = roundingBehaviors; 

            #endregion

            #region Init CHARGING_TYPE

            var chType = bramelorGrid1.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "CHARGING_TYPE") as BramelorGrigComboEditColumn;
            var behitviors = new DropDownListBehavior();           

            // Each ChargingType member is listed under its enum name with its numeric value as a
            // decimal, the same form written into CHARGING_TYPE when a default charging type is
            // applied; a member with value 2, for example, is stored as 2m.
            foreach (ChargingType chT in Enum.GetValues(typeof(ChargingType)))            
                behitviors.SourceDictionary.Add(Enum.GetName(typeof(ChargingType), chT), (decimal)chT);                       

            chType.Behavior = behitviors;            

            #endregion

            #region Init TIMEFRAMES

            var timeFrames = bramelorGrid1.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "TIMEFRAMES") as BramelorGrigComboEditColumn;
            // TIMEFRAMES and PREV_TIMEFRAMES each get their own TimeScheduleBehavior, unlike the
            // two rounding columns, which share one.
            var initialize = new TimeScheduleBehavior();
            timeFrames.Behavior = initialize;

            timeFrames = bramelorGrid1.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "PREV_TIMEFRAMES") as BramelorGrigComboEditColumn;
            initialize = new TimeScheduleBehavior();
            timeFrames.Behavior = initialize; 

            #endregion

            //--------
            //Correct gird columns look
            //--------
                         
            //Code
            bramelorGrid1.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "DIAL_CODE").Frozen = true;

            //Marker
            BramelorGridImageColumn image = new BramelorGridImageColumn();
            // The message marker column is frozen, 20 pixels wide, not resizable and not
            // autosized.
            image.Frozen = true;
            image.ImageAlignment = DataGridViewContentAlignment.MiddleCenter;
            image.HeaderText = "";
            image.DataPropertyName = "MessageType";
            // The order of these adds fixes each image's position in the list: a blank 1×1 bitmap
            // resized to 16×16 first, then the error, warning, accomplish and help images.
            image.Images.Add(new Bitmap(1, 1).Resize(new Size(16, 16)));
            image.Images.Add(Resources.errorgrid);
            image.Images.Add(Resources.warninggrid);
            image.Images.Add(Resources.accomplish);
            image.Images.Add(Resources.halpgrid);
            image.Resizable = DataGridViewTriState.False;
            image.Width = 20;
            image.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            // Inserted at position 2; the row-state marker then goes to position 3, so the two
            // markers sit side by side with the message marker first.
            bramelorGrid1.Columns.Insert(2, image);
            
            //RowStateMarker
            image = new BramelorGridImageColumn();
            image.Frozen = true;
            image.ImageAlignment = DataGridViewContentAlignment.MiddleCenter;
            image.HeaderText = "";
            image.DataPropertyName = "RowStateExtension";
            // Same layout as the message marker: a blank first image, then the edit, add and
            // delete images, bound to RowStateExtension.
            image.Images.Add(new Bitmap(1, 1).Resize(new Size(16, 16)));
            image.Images.Add(Resources.editstring);
            image.Images.Add(Resources.addstring);
            image.Images.Add(Resources.delatestring);
            image.Resizable = DataGridViewTriState.False;
            image.Width = 20;
            image.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            bramelorGrid1.Columns.Insert(3, image);
             
            //Make some BramelorGridComboEditColumn searchable
            (bramelorGrid1.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "DIAL_CODE") as BramelorGrigComboEditColumn).Searchable = true;
            (bramelorGrid1.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "PREV_DIAL_CODE") as BramelorGrigComboEditColumn).Searchable = true;

            (bramelorGrid1.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "REF_DESCRIPTION") as BramelorGrigComboEditColumn).Searchable = true;            
            (bramelorGrid1.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "CS_DESCRIPTION") as BramelorGrigComboEditColumn).Searchable = true;
            (bramelorGrid1.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "PREV_CS_DESCRIPTION") as BramelorGrigComboEditColumn).Searchable = true;

            //Main config
            bramelorGrid1.HideColumns("CHANGE_ID", "GWGR_ID", "DIRECTION", "CONNECTION_FEE", "APPLICABLE_TAXES", "CHARGING_TYPE", "PROPERTIES", "CHANGE_MODE", "SOURCE_DIRECTION", "SOURCE_CURRENCY_CODE",
                                     "SOURCE_CONNECTION_FEE", "SOURCE_APPLICABLE_TAXES", "SOURCE_CHARGING_TYPE", "SOURCE_PRICE1", "SOURCE_PRICE2", "SOURCE_PRICE3", "SOURCE_PRICE4", "SOURCE_PRICE5", "SOURCE_PROPERTIES", "SOURCE_NOTES",
                                     "SOURCE_TIMEFRAMES", "SOURCE_START_DATE", "SOURCE_END_DATE", "SOURCE_CS_DESCRIPTION", "SOURCE_BILLING_INCREMENT", "AUX1",  "AUX5", "AUX6", "AUX7", "AUX8", "AUX9", "AUX10", "CHANGE_CONDITION",
                                     "CELL_ORIGIN", "PREV_RATE_ID", "PREV_CONNECTION_FEE", "PREV_APPLICABLE_TAXES", "PREV_CHARGING_TYPE", "PREV_PROPERTIES" );
            // Captions show current values plainly, database values with "(DB)" and import-file
            // values with "(File)". Hidden columns get captions as well, and columns such as
            // SOURCE_CSCD_COUNTRY, SOURCE_CSCD_AREA, SOURCE_CSCD_TYPE and AUX2 to AUX4 are left
            // out of the hide list, so they stay visible under these captions.
            bramelorGrid1.SetColumnsHeaderText(new[] {
                                              new KeyValuePair<string, string>("CHANGE_ID", "ID"), new KeyValuePair<string, string>("DIRECTION", "Dir"),  new KeyValuePair<string, string>("GWGR_ID", "Product"),
                                              new KeyValuePair<string, string>("DIAL_CODE", "Code"), new KeyValuePair<string, string>("PREV_DIAL_CODE", "Code (DB)"), new KeyValuePair<string, string>("REF_DESCRIPTION", "Description"),
                                              new KeyValuePair<string, string>("CS_DESCRIPTION", "CSCD"), new KeyValuePair<string, string>("PREV_CS_DESCRIPTION", "CSCD (DB)"), 
                                              new KeyValuePair<string, string>("PRICE1", "Price P"), new KeyValuePair<string, string>("PREV_PRICE1", "Price P (DB)"),
                                              new KeyValuePair<string, string>("PRICE2", "Price OP"), new KeyValuePair<string, string>("PREV_PRICE2", "Price OP (DB)"),
                                              new KeyValuePair<string, string>("PRICE3", "Price S1"), new KeyValuePair<string, string>("PREV_PRICE3", "Price S1 (DB)"),
                                              new KeyValuePair<string, string>("PRICE4", "Price S2"), new KeyValuePair<string, string>("PREV_PRICE4", "Price S2 (DB)"),
                                              new KeyValuePair<string, string>("PRICE5", "Price S3"), new KeyValuePair<string, string>("PREV_PRICE5", "Price S3 (DB)"),
                                              new KeyValuePair<string, string>("TIMEFRAMES", "Time frames"), new KeyValuePair<string, string>("PREV_TIMEFRAMES", "Time frames (DB)"),
                                              new KeyValuePair<string, string>("CHANGE_TYPE", "Change type"), new KeyValuePair<string, string>("SOURCE_CHANGE_TYPE", "Change type  (File)"),
                                              new KeyValuePair<string, string>("START_DATE", "Start date"), new KeyValuePair<string, string>("PREV_START_DATE", "Start date (DB)"),
                                              new KeyValuePair<string, string>("END_DATE", "End date"), new KeyValuePair<string, string>("PREV_END_DATE", "End date (DB)"),
                                              new KeyValuePair<string, string>("CURRENCY_CODE", "Cur"), new KeyValuePair<string, string>("PREV_CURRENCY_CODE", "Cur (DB)"),
                                              new KeyValuePair<string, string>("BILLING_INCREMENT", "Billing inc"), new KeyValuePair<string, string>("PREV_BILLING_INCREMENT", "Billing inc (DB)"),
                                              new KeyValuePair<string, string>("CONNECTION_FEE", "Fee"), new KeyValuePair<string, string>("PREV_CONNECTION_FEE", "Fee (DB)"),
                                              new KeyValuePair<string, string>("APPLICABLE_TAXES", "Taxes"), new KeyValuePair<string, string>("PREV_APPLICABLE_TAXES", "Taxes (DB)"),
                                              new KeyValuePair<string, string>("CHARGING_TYPE", "Charging"), new KeyValuePair<string, string>("PREV_CHARGING_TYPE", "Charging (DB)"),
                                              new KeyValuePair<string, string>("PROPERTIES", "Properties"), new KeyValuePair<string, string>("PREV_PROPERTIES", "Properties (DB)"),
                                              new KeyValuePair<string, string>("NOTES", "Notes"), new KeyValuePair<string, string>("PREV_NOTES", "Notes (DB)"),
                                              new KeyValuePair<string, string>("CHANGE_MODE", "Change mode"),
                                              //import file columns             
                                              new KeyValuePair<string, string>("SOURCE_DIRECTION", "Dir (File)"),
                                              new KeyValuePair<string, string>("SOURCE_PRICE1", "Price P (File)"),
                                              new KeyValuePair<string, string>("SOURCE_PRICE2", "Price OP (File)"),
                                              new KeyValuePair<string, string>("SOURCE_PRICE3", "Price S1 (File)"),
                                              new KeyValuePair<string, string>("SOURCE_PRICE4", "Price S2 (File)"),
                                              new KeyValuePair<string, string>("SOURCE_PRICE5", "Price S3 (File)"),
                                              new KeyValuePair<string, string>("SOURCE_TIMEFRAMES", "Time frames (File)"),
                                              new KeyValuePair<string, string>("SOURCE_START_DATE", "Start date (File)"),
                                              new KeyValuePair<string, string>("SOURCE_END_DATE", "End date (File)"),
                                              new KeyValuePair<string, string>("SOURCE_CURRENCY_CODE", "Cur (File)"),
                                              new KeyValuePair<string, string>("SOURCE_BILLING_INCREMENT", "Billing inc (File)"),
                                              new KeyValuePair<string, string>("SOURCE_CONNECTION_FEE", "Fee (File)"),
                                              new KeyValuePair<string, string>("SOURCE_APPLICABLE_TAXES", "Taxes (File)"),
                                              new KeyValuePair<string, string>("SOURCE_CHARGING_TYPE", "Charging (File)"),
                                              new KeyValuePair<string, string>("SOURCE_PROPERTIES", "Properties (File)"),
                                              new KeyValuePair<string, string>("SOURCE_NOTES", "Notes (File)"),
                                              new KeyValuePair<string, string>("SOURCE_CS_DESCRIPTION", "CSCD (File)"),
                                              new KeyValuePair<string, string>("SOURCE_CSCD_COUNTRY", "Country (File)"),
                                              new KeyValuePair<string, string>("SOURCE_CSCD_AREA", "Area (File)"),
                                              new KeyValuePair<string, string>("SOURCE_CSCD_TYPE", "Type (File)"),
                                              new KeyValuePair<string, string>("AUX1", "Aux #0 (File)"),
                                              new KeyValuePair<string, string>("AUX2", "Aux #1 (File)"),
                                              new KeyValuePair<string, string>("AUX3", "Aux #2 (File)"),
                                              new KeyValuePair<string, string>("AUX4", "Aux #3 (File)"),
                                              new KeyValuePair<string, string>("AUX5", "Aux #4 (File)"),
                                              new KeyValuePair<string, string>("AUX6", "Aux #5 (File)"),
                                              new KeyValuePair<string, string>("AUX7", "Aux #6 (File)"),
                                              new KeyValuePair<string, string>("AUX8", "Aux #7 (File)"),
                                              new KeyValuePair<string, string>("AUX9", "Aux #8 (File)"),
                                              new KeyValuePair<string, string>("AUX10", "Aux #9 (File)"),

                                              new KeyValuePair<string, string>("CELL_ORIGIN", "CELL_ORIGIN"),
                                              new KeyValuePair<string, string>("PREV_RATE_ID", "PREV_RATE_ID") }, 4);

            // The data source is assigned only after all columns are configured.
            // ChangesTableSource wraps the same table whose DefaultView the sort and filters act
            // on, and the parameter control is initialized with this same controller.
            ratesChangesTabListController.DataSource = new ChangesTableSource(_ratesChangesTable);
            rateParametersUserControl1.Initialize(ratesChangesTabListController);

            //--------------
            //Initialize Message List grid
            //--------------

            _ratesChangesMessagesTable = new RatesChangesDataSet().RATES_CHANGES_MESSAGES;
            var controller = new ListController<RatesChangesDataSet.RATES_CHANGES_MESSAGESRow>();
            controller.ChildProperty = "Childs";
            messageListGrid.SourceController = controller;

            // As with the change grid, columns are cleared and rebuilt from the messages table
            // before any lookup by DataPropertyName.
            messageListGrid.Columns.Clear();
            messageListGrid.FillGridSchemaFromTable(_ratesChangesMessagesTable);

            //Main config                        
            messageListGrid.HideColumns("CHANGE_ID", "RESULT_CODE", "MessageType");
            // Only description, code and message get captions here; CHANGE_ID, RESULT_CODE and
            // MessageType are hidden, and the marker column inserted below binds to MessageType.
            messageListGrid.SetColumnsHeaderText(new[] { new KeyValuePair<string, string>("REF_DESCRIPTION", "Description"), new KeyValuePair<string, string>("DIAL_CODE", "Code"),
                                                  new KeyValuePair<string, string>("RESULT_MESSAGE", "Message") }, -1);
            // Count - 4 is read before the marker column is inserted, so it addresses the fourth
            // column from the end of the schema-built set; with 7 columns, for example, index 3 is
            // the one set to fill spare width.
            messageListGrid.Columns[messageListGrid.Columns.Count - 4].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;          
            controller.DataSource = new MessagesTableSource(_ratesChangesMessagesTable);
            
            // The controller asks for its filter through NeedFilter; the handler builds it from
            // the log commands' states, logs it and returns it in the event args, the same
            // expression the command handlers put on the table's DefaultView.
            controller.NeedFilter += new EventHandler<NeedFilterEventArgs>( (x, y) => { string flt = GetMessageListFilterExpression(); Logger.Write("MessageList: " + flt); y.Filter = flt; } );

            //Marker
            image = new BramelorGridImageColumn();
            image.Frozen = true;
            image.ImageAlignment = DataGridViewContentAlignment.MiddleCenter;
            image.HeaderText = "";
            image.DataPropertyName = "MessageType";
            // The message grid's marker has three images and no blank entry, unlike the two
            // markers on the change grid.
            image.Images.Add(Resources.message2);
            image.Images.Add(Resources.error2);
            image.Images.Add(Resources.warning2);
            image.Resizable = DataGridViewTriState.False;
            image.Width = 20;
            image.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            messageListGrid.Columns.Insert(2, image);

            // DIAL_CODE and REF_DESCRIPTION are made searchable, given widths of 100 and 200, and
            // placed at display positions 3 and 4, just after the marker inserted at position 2.
            var ich = messageListGrid.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "DIAL_CODE") as BramelorGrigComboEditColumn;
            ich.Searchable = true;
            ich.Width = 100;
            ich.DisplayIndex = 3;           
            ich = messageListGrid.Columns.Cast<BramelorGridColumnBase>().First(x => x.DataPropertyName == "REF_DESCRIPTION") as BramelorGrigComboEditColumn;
            ich.Searchable = true;
            ich.Width = 200;
            ich.DisplayIndex = 4;

            //Look
            InitiolizeGrid(messageListGrid);

            //--------------
            //Initialize BramelorGrid commands
            //--------------

            _autoFillingGirdCommand = new AutoFillingCommand(bramelorGrid1, true);     

            // Insert and delete share the grid and the accessor; insert also receives the changes
            // table and _parameters.
            var insertClassicLog = new NewGridCommand(bramelorGrid1, utilsAccessor, _ratesChangesTable, _parameters);            
            var deleteClassicLog = new DeleteGridCommand(bramelorGrid1, utilsAccessor);
            // All three grid commands go into the "custom_command" group, and insert and delete
            // are initialized only after they are registered.
            bramelorGrid1.GridCommands.RegisterCommand(deleteClassicLog, "custom_command");
            bramelorGrid1.GridCommands.RegisterCommand(insertClassicLog, "custom_command");
            bramelorGrid1.GridCommands.RegisterCommand(_autoFillingGirdCommand, "custom_command");

            insertClassicLog.Initialize();
            deleteClassicLog.Initialize();            

            // The server-side auto-fill value starts at 1; from the next subscription on,
            // AutoFillingGirdCommand_PropertyChanged sends 1 or 0 whenever the auto-filling
            // command's Checked changes.
            utilsAccessor.SetFillDefaultValues(1);
            //------------
            //Initialize messages CView controls
            //------------

            _autoFillingGirdCommand.PropertyChanged += new PropertyChangedEventHandler(AutoFillingGirdCommand_PropertyChanged);

            // The three log filters, show-all and group-by all act on the message grid.
            _showErrorsCommand = new ShowErrorsCommand(messageListGrid);
            _showMessagesCommand = new ShowMessagesCommand(messageListGrid);
            _showWarningsCommand = new ShowWarningsCommand(messageListGrid);
            _showAllCommand = new ShowAllCommand(messageListGrid);
            _groupByCommand = new GroupByCommand(messageListGrid);

            // The header count is DefaultView.Count, which includes deleted rows because of the
            // RowStateFilter set above; 118 current rows and 2 deleted, for example, give "Changes
            // list (Total 120 rows)".
            bramelorGrid1.SourceController.DataSourceChanged += new EventHandler((x, y) => bramelorGrid1.HeaderText = string.Format("Changes list (Total {0} rows)", _ratesChangesTable.DefaultView.Count));            
            
            // Grouping is reapplied whenever the list has a source: a reload takes the source away
            // first (a flag flipped on every change lost count at a reset of the view's filter).
            messageListGrid.SourceController.DataSourceChanged += new EventHandler(delegate(object x, EventArgs y) 
            {                
                if (messageListGrid.SourceController.DataSource != null)
                    ApplyGroupBy();
            });

            // Shared by the errors, messages, warnings and group-by commands: only a Checked
            // change rebuilds the message filter from the commands' states, puts it on the
            // messages table's DefaultView and reapplies grouping with true.
            PropertyChangedEventHandler logFilterChange = new PropertyChangedEventHandler((x, y) => { if (y.PropertyName == "Checked")
            {
                string flt = GetMessageListFilterExpression(); 
                Logger.Write("MessageList: " + flt); 
                _ratesChangesMessagesTable.DefaultView.RowFilter = flt;
                ApplyGroupBy(true);
            }                
            });             
            

            // All five commands share the "log_filter" group; their PropertyChanged handlers are
            // attached after registration.
            messageListGrid.GridCommands.RegisterCommand(_showMessagesCommand, "log_filter");
            messageListGrid.GridCommands.RegisterCommand(_showWarningsCommand, "log_filter");
            messageListGrid.GridCommands.RegisterCommand(_showErrorsCommand, "log_filter");
            messageListGrid.GridCommands.RegisterCommand(_groupByCommand, "log_filter");
            messageListGrid.GridCommands.RegisterCommand(_showAllCommand, "log_filter");
            
            _showErrorsCommand.PropertyChanged += logFilterChange;
            _showMessagesCommand.PropertyChanged += logFilterChange;
            _showWarningsCommand.PropertyChanged += logFilterChange;            
            _groupByCommand.PropertyChanged += logFilterChange;
            // Show-all rebuilds and applies the filter the same way but does not call
            // ApplyGroupBy.
            _showAllCommand.PropertyChanged += new PropertyChangedEventHandler((x, y) => { 
                if (y.PropertyName == "Checked") 
                { 
                    string flt = GetMessageListFilterExpression(); 
                    Logger.Write("MessageList: " + flt); 
                   _ratesChangesMessagesTable.DefaultView.RowFilter = flt;
                }                
            });

            //------------
            //Initialize main grid row change event
            //------------

            bool forceEventMessageList = false;
            // Both flags are locals captured by the two row-change handlers below, so the handlers
            // share them for as long as they stay attached; each handler clears the other's flag
            // whenever it updates a filter.
            bool forceEventRatesList = false;

            // With messageListRefreshLockFlag set, the change carrying the current message's
            // CHANGE_ID is made current in the change list; FindByCHANGE_ID returns null for an id
            // it does not know, and SetCurentMsgList reports that as a hidden row.
            EventHandler messageListCurrentRowChanged = new EventHandler(delegate(object x, EventArgs y)
            {
                bool bfilt;
                if (messageListRefreshLockFlag)
                {
                    SetCurentMsgList(_ratesChangesTable.FindByCHANGE_ID((decimal)messageListGrid.GetCellValue(messageListGrid.CurrentCell.RowIndex, "CHANGE_ID")));
                };
                
                // The filter step runs on a real row change or while forceEventMessageList is set;
                // since that flag flips at the end of every call, a call without a row change runs
                // it whenever the previous call left the flag true.
                if (forceEventMessageList || messageListGrid.IsCurrentRowChanged)
                {
                    
                    // bfilt holds only when both grids have a current row and both rows carry the
                    // same CHANGE_ID.
                    bfilt = bramelorGrid1.CurrentRow != null && messageListGrid.CurrentRow != null && (decimal)messageListGrid.GetCellValue(messageListGrid.CurrentCell.RowIndex, "CHANGE_ID") == (decimal)bramelorGrid1.GetCellValue(bramelorGrid1.CurrentCell.RowIndex, "CHANGE_ID");
                    // The change list's filter is the last filter-box expression, widened by the
                    // current change when bfilt holds: a stored "true" and CHANGE_ID 42 give "true
                    // or 42 = CHANGE_ID". Without bfilt the stored expression alone is applied,
                    // dropping any earlier widening.
                    _ratesChangesTable.DefaultView.RowFilter = (_ratesChangesListFilter.Expression) + (bfilt ? " or " + bramelorGrid1.CurrentRow.Row["CHANGE_ID"].ToString() + " = CHANGE_ID" : string.Empty);

                    // After this, the next change-grid call skips its filter step unless its row
                    // actually changed.
                    forceEventRatesList = false;                    
                }
                forceEventMessageList = !forceEventMessageList;
            });

            this.messageListGrid.CellContentClick += delegate(object sender, DataGridViewCellEventArgs e)
            {
                // A content click selects just that row, except when IsCurrentRowChanged reports
                // that the current row moved.
                if (messageListGrid.IsCurrentRowChanged)
                    return;
                messageListGrid.SelectSingleRow(e.RowIndex);
            };            

            // Adapts the typed CurrentRowChanged event to the plain EventHandler above.
            messageListGrid.CurrentRowChanged += new EventHandler<CurrentRowChangedEventArgs>((x, y) => messageListCurrentRowChanged(x, y));

            //---------------
            //Initialize main grid row change event
            //---------------

            bramelorGrid1.CurrentRowChanged += new EventHandler<CurrentRowChangedEventArgs>(delegate(object x, CurrentRowChangedEventArgs y)
            {
                bool bfilt;
                // With messageListRefreshLockFlag set, the message grid's current row moves to a
                // message matching the current change, e.g. "CHANGE_ID = 42".
                if (messageListRefreshLockFlag)
                {
                    messageListGrid.SetCurrentRowByCondition("CHANGE_ID = " + ((decimal)bramelorGrid1.GetCellValue(bramelorGrid1.CurrentCell.RowIndex, "CHANGE_ID")).ToString());
                };
                // Runs on a real row change or while forceEventRatesList is set, mirroring the
                // message-grid handler; the flag flips at the end of every call.
                if (forceEventRatesList || bramelorGrid1.IsCurrentRowChanged)
                {
                    // As in the message-list handler, a message grid without a current cell (no
                    // messages) adds nothing to the filter.
                    bfilt = messageListGrid.CurrentCell != null && (decimal)bramelorGrid1.GetCellValue(bramelorGrid1.CurrentCell.RowIndex, "CHANGE_ID") == (decimal)messageListGrid.GetCellValue(messageListGrid.CurrentCell.RowIndex, "CHANGE_ID");
                    // Logs the match result and the current dial code, e.g. "Sync:True 4420".
                    Logger.Write("Sync:" + bfilt.ToString() + " " + bramelorGrid1.GetCellValue(bramelorGrid1.CurrentCell.RowIndex, "DIAL_CODE").ToString());
                    // Adds the selected change's messages to the message filter. For CHANGE_ID 42
                    // the filter gets " or 42 = CHANGE_ID"; an empty filter shows them already.
                    string messageFilter = GetMessageListFilterExpression();
                    _ratesChangesMessagesTable.DefaultView.RowFilter = messageFilter + (bfilt && messageFilter.Length > 0 ? " or " + bramelorGrid1.CurrentRow.Row["CHANGE_ID"].ToString() + " = CHANGE_ID" : string.Empty);
                     
                    
                    // After this, the next message-grid call skips its filter step unless its row
                    // actually changed.
                    forceEventMessageList = false;
                }
                forceEventRatesList = !forceEventRatesList;
            });

            #endregion

            #region RatesChangesTab_FilterPage

            //------------
            //Initialize filters
            //------------

            cButton3.Image = Resources.arrowlatentcontIL;
            // Buttons 3, 4, 6, 7 and 8 get the same arrow image and no button style; a click opens
            // the button's own popup menu directly below it, at (0, Height) in the button's
            // coordinates.
            cButton3.ImageCustomIndex = 0;
            cButton3.ButtonStyle = ButtonStyle.None;
            cButton3.Click += new EventHandler (delegate (object x, EventArgs y) { this.cButton3.PopupMenuStrip.Show(this.cButton3, new Point(0, this.cButton3.Height)); });
                       
            cButton4.Image = Resources.arrowlatentcontIL;
            cButton4.ImageCustomIndex = 0;
            cButton4.ButtonStyle = ButtonStyle.None;
            cButton4.Click += new EventHandler(delegate(object x, EventArgs y) { cButton4.PopupMenuStrip.Show(cButton4, new Point(0, cButton4.Height)); });
            
            cButton6.Image = Resources.arrowlatentcontIL;
            cButton6.ImageCustomIndex = 0;
            cButton6.ButtonStyle = ButtonStyle.None;
            cButton6.Click += new EventHandler(delegate(object x, EventArgs y) { cButton6.PopupMenuStrip.Show(cButton6, new Point(0, cButton6.Height)); });
            
            cButton7.Image = Resources.arrowlatentcontIL;
            cButton7.ImageCustomIndex = 0;
            cButton7.ButtonStyle = ButtonStyle.None;
            cButton7.Click += new EventHandler(delegate(object x, EventArgs y) { cButton7.PopupMenuStrip.Show(cButton7, new Point(0, cButton7.Height)); });
            
            cButton8.Image = Resources.arrowlatentcontIL;
            cButton8.ImageCustomIndex = 0;
            cButton8.ButtonStyle = ButtonStyle.None;
            cButton8.Click += new EventHandler(delegate(object x, EventArgs y) { cButton8.PopupMenuStrip.Show(cButton8, new Point(0, cButton8.Height)); });

            // All eleven boxes start checked before any handler is attached below, so these
            // assignments do not run CbRateListFilterChange_ValueChanged.
            cCheckBox1.Checked = true;
            cCheckBox2.Checked = true;
            cCheckBox3.Checked = true;
            cCheckBox4.Checked = true;
            cCheckBox5.Checked = true;
            cCheckBox6.Checked = true;
            cCheckBox7.Checked = true;
            cCheckBox8.Checked = true;
            cCheckBox9.Checked = true;
            cCheckBox10.Checked = true;
            cCheckBox11.Checked = true;

            // The bindings enable each filter group only while its radio button is checked: boxes
            // 1 to 6 and the five drop-down buttons follow cRadioButton3, boxes 7 to 9 follow
            // cRadioButton4, and boxes 10 and 11 follow cRadioButton5.
            cCheckBox1.DataBindings.Add("Enabled", cRadioButton3, "Checked");
            cCheckBox2.DataBindings.Add("Enabled", cRadioButton3, "Checked");
            cCheckBox3.DataBindings.Add("Enabled", cRadioButton3, "Checked");
            cCheckBox4.DataBindings.Add("Enabled", cRadioButton3, "Checked");
            cCheckBox5.DataBindings.Add("Enabled", cRadioButton3, "Checked");
            cCheckBox6.DataBindings.Add("Enabled", cRadioButton3, "Checked");

            cCheckBox7.DataBindings.Add("Enabled", cRadioButton4, "Checked");
            cCheckBox8.DataBindings.Add("Enabled", cRadioButton4, "Checked");
            cCheckBox9.DataBindings.Add("Enabled", cRadioButton4, "Checked");

            cCheckBox10.DataBindings.Add("Enabled", cRadioButton5, "Checked");
            cCheckBox11.DataBindings.Add("Enabled", cRadioButton5, "Checked");

            cButton3.DataBindings.Add("Enabled", cRadioButton3, "Checked");
            cButton4.DataBindings.Add("Enabled", cRadioButton3, "Checked");
            cButton6.DataBindings.Add("Enabled", cRadioButton3, "Checked");
            cButton7.DataBindings.Add("Enabled", cRadioButton3, "Checked");
            cButton8.DataBindings.Add("Enabled", cRadioButton3, "Checked");


            // One captured flag is shared by all three double-click handlers, so a double-click on
            // any group flips the same value. Starting false, double-clicking cRadioButton3 checks
            // boxes 1 to 6; a following double-click on cRadioButton4 then unchecks boxes 7 to 9.
            bool groupChecked = false;
            EventHandler filterChange = new EventHandler(CbRateListFilterChange_ValueChanged);
            // Every box's check state and every radio button's checked state feed the same
            // handler, which rebuilds and stores the change list's filter.
            cCheckBox1.CheckStateChanged += filterChange;
            cCheckBox2.CheckStateChanged += filterChange;
            cCheckBox3.CheckStateChanged += filterChange;
            cCheckBox4.CheckStateChanged += filterChange;
            cCheckBox5.CheckStateChanged += filterChange;
            cCheckBox6.CheckStateChanged += filterChange;
            cCheckBox7.CheckStateChanged += filterChange;
            cCheckBox8.CheckStateChanged += filterChange;
            cCheckBox9.CheckStateChanged += filterChange;
            cCheckBox10.CheckStateChanged += filterChange;
            cCheckBox11.CheckStateChanged += filterChange;
            cRadioButton3.CheckedChanged += filterChange;
            cRadioButton4.CheckedChanged += filterChange;
            cRadioButton5.CheckedChanged += filterChange;

            // The change list's controller gets the raw GetRateListFilterExpression result,
            // without the "true" substitution that the filter-box handler stores.
            ratesChangesTabListController.NeedFilter += (x, y) => { string flt = GetRateListFilterExpression(); Logger.Write("RateList: " + flt); y.Filter = flt;  };

            var cRadioButton3CheckBoxes = new CCheckBox[] { cCheckBox1, cCheckBox2, cCheckBox3, cCheckBox4, cCheckBox5, cCheckBox6 };
            // Each assignment that changes a box fires its CheckStateChanged, so the filter is
            // rebuilt once for each box that changes.
            cRadioButton3.DoubleClick += new EventHandler(delegate(object x, EventArgs y) { groupChecked = !groupChecked; for (var i = 0; i < cRadioButton3CheckBoxes.Length; i++) cRadioButton3CheckBoxes[i].Checked = groupChecked; });
            var cRadioButton4CheckBoxes = new CCheckBox[] { cCheckBox7, cCheckBox8, cCheckBox9 };
            cRadioButton4.DoubleClick += new EventHandler(delegate(object x, EventArgs y) { groupChecked = !groupChecked; for (var i = 0; i < cRadioButton4CheckBoxes.Length; i++) cRadioButton4CheckBoxes[i].Checked = groupChecked; });
            var cRadioButton5CheckBoxes = new CCheckBox[] { cCheckBox10, cCheckBox11 };
            cRadioButton5.DoubleClick += new EventHandler(delegate(object x, EventArgs y) { groupChecked = !groupChecked; for (var i = 0; i < cRadioButton5CheckBoxes.Length; i++) cRadioButton5CheckBoxes[i].Checked = groupChecked; });

            // Hovering over a group's radio button shows the double-click hint in a balloon at the
            // mouse's x position, just under the control.
            cRadioButton3.MouseHover += new EventHandler((x, y) => cRadioButton3.ShowBalloon(string.Empty, "Dbl-click to select/deselect all filter items in group", ToolTipIcon.None, AnchorStyles.None, new Point(cRadioButton3.PointToClient(Control.MousePosition).X, cRadioButton3.Height)));
            cRadioButton4.MouseHover += new EventHandler((x, y) => cRadioButton4.ShowBalloon(string.Empty, "Dbl-click to select/deselect all filter items in group", ToolTipIcon.None, AnchorStyles.None, new Point(cRadioButton4.PointToClient(Control.MousePosition).X, cRadioButton4.Height)));
            cRadioButton5.MouseHover += new EventHandler((x, y) => cRadioButton5.ShowBalloon(string.Empty, "Dbl-click to select/deselect all filter items in group", ToolTipIcon.None, AnchorStyles.None, new Point(cRadioButton5.PointToClient(Control.MousePosition).X, cRadioButton5.Height)));

            #endregion

            #region Debug_Settings
            // Both time-zone combos are read-only and the four parameter labels start empty; a
            // click on any of those labels opens the parameters dialog.
            comboEdit5.ReadOnly = true;
            comboEdit6.ReadOnly = true;
            cLabel7.Text = null;
            cLabel8.Text = null;
            cLabel9.Text = null;
            cLabel10.Text = null;

            var db1 = new DropDownListBehavior();            
            db1.AllowSort = false;
            // Builds 51 entries in half-hour steps, from -24 to 26, storing i itself. Integer
            // division truncates toward zero: i = -3 gives "GMT-1:30", i = -1 gives "GMT-0:30", i
            // = 4 gives "GMT+2", i = 26 gives "GMT+13", and i = 0 is named plain "GMT".
            for (var i = -24; i <= 26; i++)            
            {
                string n = i % 2 == 0 ? Math.Abs(i / 2).ToString() : Math.Abs(i / 2).ToString() + ":30";
                n = "GMT" + (i < 0 ? "-" : "+") + n;
                if (i == 0) 
                    n = "GMT";
                db1.SourceDictionary.Add(n, i);
            }
            comboEdit5.Behavior = db1;

            var ind = 0;            
            var tz2 = new DropDownListBehavior();
            // Each GmtSynonyms name maps to a pair of that name and its enum value, the same shape
            // the offset handler assigns to comboEdit6 and the zone handler casts back.
            foreach (var name in Enum.GetNames(typeof(GmtSynonyms)))
            {
                tz2.SourceDictionary.Add(name, new KeyValuePair<string, GmtSynonyms>(name, (GmtSynonyms)Enum.Parse(typeof(GmtSynonyms), name)));
            }
            comboEdit6.Behavior = tz2;

            // The silent flags keep the two combos from driving each other's handlers in a loop;
            // isFirst holds back SubmitChanges until the initial value has been set.
            bool setComboEdit5ValueSilent = false;
            bool setComboEdit6ValueSilent = false;
            bool isFirst = false;
            comboEdit5.ValueChanged += delegate(object s, EventArgs e)
            {
                if (setComboEdit5ValueSilent)
                    return;

                // s1 is the whole number of minutes between the time GetLocalTimeByOffset returns
                // for the chosen offset and DateTime.Now; the int cast drops any fraction.
                int s1 = (int)new DateTime(2010, 12, 1).GetLocalTimeByOffset((int)comboEdit5.Value).Subtract(DateTime.Now).TotalMinutes;

                // While comboEdit6 is set from here, its own handler returns at once, so it cannot
                // write an offset back into comboEdit5.
                setComboEdit6ValueSilent = true;
                // Whole hours pick a zone by hour: 0 gives GMT, 2 EET, 3 MSK and 5 YEKT. Any other
                // whole hour, e.g. s1 = 240, matches no case and leaves comboEdit6 as it was; s1 =
                // 30 or -90 gives IST; any other value, e.g. 150, clears it.
                if (s1 % 60 == 0)
                {
                    switch (s1 / 60)
                    {
                        case 0:
                            comboEdit6.Value = new KeyValuePair<string, GmtSynonyms>("GMT", GmtSynonyms.GMT);
                            break;
                        case 2:
                            comboEdit6.Value = new KeyValuePair<string, GmtSynonyms>("EET", GmtSynonyms.EET);
                            break;
                        case 3:
                            comboEdit6.Value = new KeyValuePair<string, GmtSynonyms>("MSK", GmtSynonyms.MSK);
                            break;
                        case 5:
                            comboEdit6.Value = new KeyValuePair<string, GmtSynonyms>("YEKT", GmtSynonyms.YEKT);
                            break;
                    }
                }
                else if (s1 == 30 || s1 == -90)
                {
                    comboEdit6.Value = new KeyValuePair<string, GmtSynonyms>("IST", GmtSynonyms.IST);
                }
                else
                {
                    comboEdit6.Value = null;
                }

                setComboEdit6ValueSilent = false;

                // The first assignment below runs with isFirst still false, so it returns before
                // SubmitChanges. After isFirst is set to true, later changes reach
                // SubmitChanges.
                if (!isFirst)
                    return;
                Infrastructure.SubmitChanges();
            };
            // The offset handler then recomputes comboEdit6 from the offset under its silent flag,
            // so comboEdit6 ends up holding the zone derived from that offset, or null.
            comboEdit6.ValueChanged += delegate(object s, EventArgs e)
            {
                if (setComboEdit6ValueSilent)
                    return;
                // Choosing a named zone sets the offset combo to its offset, in the half-hour
                // steps that combo holds.
                comboEdit5.Value = (int)((KeyValuePair<string, GmtSynonyms>)comboEdit6.Value).Value;
            };

            // Selects the entry stored as 0, "GMT", which runs the offset handler once while
            // isFirst is still false.
            comboEdit5.Value = ind;

            cLabel7.Click += new EventHandler((x, y) => { ShowParametersDialog(true); });
            cLabel8.Click += new EventHandler((x, y) => { ShowParametersDialog(true); });
            cLabel9.Click += new EventHandler((x, y) => { ShowParametersDialog(true); });
            cLabel10.Click += new EventHandler((x, y) => { ShowParametersDialog(true); });

#endregion

            // From here on, every offset change in comboEdit5 reaches
            // Infrastructure.SubmitChanges.
            isFirst = true;            
           

            // ApplyDefaultArgs writes the chosen default into its matching column through a new
            // JournalDataRow on bramelorGrid1; UpdateDefaultArgs is only logged.
            rateParametersUserControl1.DefaultValueManager.PropertyChanged += new EventHandler(
                (x, y) => 
                {                    
                    if (y is ApplyDefaultArgs)
                    {
                        var px = y as ApplyDefaultArgs;
                        switch (px.ParameterType)
                        {
                            case ParameterType.BillingIncrement:
                                // The rounding's Id is the same value the BILLING_INCREMENT combo
                                // lists under that rounding's description.
                                bramelorGrid1.SetCellValue(new JournalDataRow(bramelorGrid1, true), "BILLING_INCREMENT", px.Rounding.Id);
                                break;
                            case ParameterType.Time:
                                // The schedule is stored as its WeekDaysTimeTableFullString text.
                                bramelorGrid1.SetCellValue(new JournalDataRow(bramelorGrid1, true), "TIMEFRAMES", px.TimeScheduler.WeekDaysTimeTableFullString);                                
                                break;
                            case ParameterType.ChargingType:
                                // The charging type goes into the numeric CHARGING_TYPE column as
                                // its enum value.
                                bramelorGrid1.SetCellValue(new JournalDataRow(bramelorGrid1, true), "CHARGING_TYPE", (decimal)px.ChargingType);                                
                                break;

                            case ParameterType.FromDate:
                                bramelorGrid1.SetCellValue(new JournalDataRow(bramelorGrid1, true), "START_DATE", px.DateFrom);                                
                                break;
                            case ParameterType.InitialDgtPeriod:
                                // InitialDgtPeriod fills END_DATE from DateTill.
                                bramelorGrid1.SetCellValue(new JournalDataRow(bramelorGrid1, true), "END_DATE", px.DateTill);                                
                                break;
                        }
                        // Editors are opened after every ApplyDefaultArgs, even when the parameter
                        // type matches no case and nothing was written.
                        bramelorGrid1.OpenGridEditors();
                    }
                    else if (y is UpdateDefaultArgs)
                    {
                        var py = (y as UpdateDefaultArgs);
                        // Logs the parameter type's description and the new default; the grid is
                        // left unchanged.
                        Logger.Write(py.ParameterType.GetDescription() + " = " + py.DefaultValue);
                    }
                });
        } 
        #endregion

        #region Filter and list synchronization

        /// <summary>
        /// While set, choosing a message moves the change list to its change and choosing a change
        /// moves the message list to its messages.
        /// </summary>
        private bool messageListRefreshLockFlag = false;

        /// <summary>
        /// The moment the time zone list counts from (GMT).
        /// </summary>
        private DateTime _basicTimeZoneTime = DateTime.UtcNow;

        /// <summary>
        /// The change list's filter as the filter boxes last set it; "true" lets every change
        /// through, so a change can still be added with " or CHANGE_ID = ...".
        /// </summary>
        private readonly RatesChangesListFilter _ratesChangesListFilter = new RatesChangesListFilter();

        /// <summary>
        /// The expression lives in a mutable field, so the readonly field can keep a single
        /// instance while the handlers replace its text.
        /// </summary>
        private class RatesChangesListFilter
        {
            public string Expression = "true";
        }

        /// <summary>
        /// Builds the filter from the boxes, logs it, stores it for the row-change handlers and
        /// applies it. An empty filter is stored as "true" so that " or 42 = CHANGE_ID" can still
        /// be appended, while the DefaultView gets the empty string, which a DataView treats as no
        /// filter.
        /// </summary>
        private void CbRateListFilterChange_ValueChanged(object sender, EventArgs e)
        {
            string filter = GetRateListFilterExpression();
            Logger.Write("RateList: " + filter);
            _ratesChangesListFilter.Expression = string.IsNullOrEmpty(filter) ? "true" : filter;
            _ratesChangesTable.DefaultView.RowFilter = filter;
        }

        /// <summary>
        /// The server fills the values changes lack (from the rates they replace) while auto
        /// filling is on.
        /// </summary>
        private void AutoFillingGirdCommand_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Checked changes count; each one creates a new accessor on the same DbManager
            // and sends 1 when checked, 0 when not.
            if (e.PropertyName == "Checked")
                DataAccessor.CreateInstance<RatesChangesUtilsAccessor>(DbManager).SetFillDefaultValues(_autoFillingGirdCommand.Checked ? 1 : 0);
        }

        /// <summary>
        /// Makes the change current in the change list; a change the filter hides is reported.
        /// </summary>
        private void SetCurentMsgList(RatesChangesDataSet.RATES_CHANGESRow row)
        {
            var controller = bramelorGrid1.SourceController;
            // A null row, or a row not among the controller's rows, leaves rowContext null.
            var rowContext = row == null ? null : controller.Rows.FirstOrDefault(x => x.RowValue == row);
            if (rowContext == null)
            {
                // The warning is shown only when an application-level dialog may be opened now,
                // and its callback does nothing.
                if (this.CanShowDialog(ModalLevel.Application))
                    this.MessageBoxShow(new MessageBoxEventArgs(ModalLevel.Application, MessageBoxIcon.Exclamation, DialogButtons.OK, "Rates list - Message list",
                        "Row is hidden according to applied filter", "Please clear filter and try again", null, null), z => { });
            }
            else
            {
                // The row becomes current and is scrolled into view as the first displayed row,
                // using the same index for both.
                int index = controller.Rows.IndexOf(rowContext);
                controller.CurrentRowIndex = index;
                bramelorGrid1.FirstDisplayedScrollingRowIndex = index;
            }
        }

        #endregion
    }
}
