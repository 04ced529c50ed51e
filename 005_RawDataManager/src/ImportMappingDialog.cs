/*
 * Runs a dialog for setting up a raw-data import mapping. The user picks a direction, moves
 * through a grid of mapping pages, saves, loads or deletes XML templates of the mapping row, and
 * then starts the import. InitControls is called once on load and wires every handler. Its local
 * closures share the direction table, the page groups, the grid list, the tracked row, the
 * template list and the template folder. The fields m_activePage, m_command and m_analyzers carry
 * state between those handlers and OnOk, which runs ImportCommand in the background, shows its
 * progress and cancel control, and writes a summary into the message list.
 */
using static RawDataManager.RawDataContainer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RawDataManager.Test;
using Bramelor;
using Bramelor.Starter;
using Bramelor.Application;
using Bramelor.Application.Tests;
using Bramelor.UI;
using Bramelor.UI.Editors;
using Bramelor.UI.Grid;

public sealed partial class ImportMappingDialog : CustomDialog
{
    /// <summary>
    /// Only builds the designer controls. Handlers, bindings, the page list and the templates are
    /// set up by InitControls when the dialog loads.
    /// </summary>
    public ImportMappingDialog()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The base load runs first, then InitControls, so all event wiring happens in one place after
    /// the designer layout exists.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        this.InitControls();
    }

    /// <summary>
    /// Shows the hint of the page or control in focus; the pages send theirs here.
    /// </summary>
    public void SetHintLabel(string hint)
    {
        // Replaces the whole info box text. Callers are the direction combo's Enter handler and
        // the page-switch code in the grid handler.
        this.richTextBoxInfo.Text = hint;
    }

    /// <summary>
    /// The dialog's caption, naming the chosen direction: the direction combo is bound to it.
    /// </summary>
    public string Filled
    {
        // The getter and setter pass straight through to Text. The value actually shown is
        // whatever the Format handler on the direction binding puts into e.Value.
        get { return this.Text; }
        set { this.Text = value; }
    }

    /// <summary>
    /// Returns what SetBindingSource stored, or null before any call. Each newly created
    /// IBindingHost page receives this value once, through SetDataSource.
    /// </summary>
    public BindingSource GetBindingSource()
    {
        return m_analyzers;
    }

    /// <summary>
    /// Only stores the reference. Pages already created keep the source they were given, because
    /// SetDataSource is called only when a page is first built.
    /// </summary>
    public void SetBindingSource(BindingSource dataSource)
    {
        m_analyzers = dataSource;
    }

    /// <summary>
    /// Builds all runtime behaviour. Several handlers share locals declared here (modeBehavior,
    /// itemGroups, items, currentItem, templates, templateFolder), so these locals live as long as
    /// the handlers do.
    /// </summary>
    private void InitControls()
    {
        // Hides the progress control and shrinks the dialog by its height, with a net extra 36.
        // With the designer sizes, 524 + 36 - 97 gives 463. OnOk later adds 97 - 4 (556), and
        // completion takes it back to 463.
        this.cancelOperationUserControl.Visible = false;
        this.Height = this.Height + 36;
        this.Height = this.Height - this.cancelOperationUserControl.Height;
        // The cancel button is hooked once here. Whether its click does anything is decided by
        // CancelButton_Click, which checks m_command and the button state.
        this.cancelOperationUserControl.CancelButton.Click += new EventHandler(CancelButton_Click);
        this.bramelorGridParts.ShowHeaderPanel = false;

        // Maps two direction labels to the keys 1 and 0, and AllowSort false keeps that insertion
        // order. The same keys index itemGroups and feed the caption lookup, so only 0 and 1 have
        // both a label and a page group.
        DropDownListBehavior modeBehavior = new DropDownListBehavior()
        {
            AllowSort = false,
            SourceDictionary =
            {
                { ResourceStrings.ResolveString(-1196760621), 1 }, 
                { ResourceStrings.ResolveString(-1196760626), 0 },
            }
        };
        this.comboEditTestDirection.Behavior = modeBehavior;

        // The state column gets a fresh two-image list, index 0 first and index 1 second,
        // replacing the images loaded from resources in the designer.
        this.BramelorGridImageColumnState.Images = new List<Image>();
        this.BramelorGridImageColumnState.ImageAlignment = DataGridViewContentAlignment.MiddleCenter;
        this.BramelorGridImageColumnState.Images.Add(ImageResources.list_edit_24x24());
        this.BramelorGridImageColumnState.Images.Add(ImageResources.list_error());

        this.bramelorGridParts.SourceController = new ListController<ListItem>();
        // One list per direction key: index 0 for key 0 and index 1 for key 1. Both hold the same
        // six page titles in the same order, but as separate ListItem objects, so each direction
        // caches its own pages in ListItem.Page.
        List<ListItem>[] itemGroups = new List<ListItem>[]
        {                               
            new List<ListItem>
            {                          
                new ListItem{ MappingPage = ResourceStrings.ResolveString(-1196780036) },
                new ListItem{ MappingPage = ResourceStrings.ResolveString(-1196778923) },                        
                new ListItem{ MappingPage = ResourceStrings.ResolveString(-1196758951) },  
                new ListItem{ MappingPage = ResourceStrings.ResolveString(-1196777302) }, 
                new ListItem{ MappingPage = ResourceStrings.ResolveString(-1196775273) }, 
                new ListItem{ MappingPage = ResourceStrings.ResolveString(-1196771272) } 
            },     
            new List<ListItem>
            {                          
                new ListItem{ MappingPage = ResourceStrings.ResolveString(-1196780036) },    
                new ListItem{ MappingPage = ResourceStrings.ResolveString(-1196778923) },                     
                new ListItem{ MappingPage = ResourceStrings.ResolveString(-1196758951) },  
                new ListItem{ MappingPage = ResourceStrings.ResolveString(-1196777302) },   
                new ListItem{ MappingPage = ResourceStrings.ResolveString(-1196775273) },  
                new ListItem{ MappingPage = ResourceStrings.ResolveString(-1196771272) } 
            }
        };
        // The single list the grid shows. The Format handler below clears and refills it in place
        // whenever the direction changes.
        BindingList<ListItem> items = new BindingList<ListItem>();

        this.bramelorGridParts.SourceController.DataSource = items;

        // Binds the caption to the direction combo's Value and uses Format as a change hook. For
        // Value 1, the caption becomes the label mapped to 1, the grid gets the six items of
        // itemGroups[1], and Text is the formatted caption.
        this.DataBindings.Add("Filled", this.comboEditTestDirection, "Value").Format +=
            new ConvertEventHandler(
                delegate (Object sender, ConvertEventArgs e)
                {
                    // Default caption used when the combo holds no int value.
                    string caption = ResourceStrings.ResolveString(-1196760383);
                    object key;
                    if (this.comboEditTestDirection.TryGetValue(out key) && key is int)
                    {
                        // Reverse lookup from key to label: the first dictionary entry whose value
                        // equals the key gives the caption text.
                        caption = modeBehavior.SourceDictionary.First(delegate(KeyValuePair<string, object> x) { return ((int)x.Value) == (int) key; }).Key;
                        items.Clear();
                        foreach (var item in itemGroups[(int) key])
                        {
                            items.Add(item);
                        }
                    }
                    else
                    {
                        // No valid direction, so the grid is emptied. This makes the grid's
                        // current row -1, which the row handler uses to save and hide the active
                        // page.
                        items.Clear();
                    }
                    e.Value = String.Format(ResourceStrings.ResolveString(-1196760783), caption);
                    // Repaints only the dialog's own surface, not its child controls, after the
                    // caption text changes.
                    this.Invalidate(invalidateChildren: false);
                });

        // The grid row whose page is currently shown. The row handler updates it, and the
        // validation callbacks capture it to set its Filled state.
        ListItem currentItem = null;
        // Handles three cases: no current row, a row whose page has never been built, and a row
        // with a cached page. Before it switches away from an active page, it saves the page,
        // resets the row's Filled to -1, validates, and hides the page.
        this.bramelorGridParts.SourceController.CurrentRowChanged +=
            new EventHandler<CurrentRowChangedEventArgs>(
                delegate (Object sender, CurrentRowChangedEventArgs e)
                {
                    ListController<ListItem> control = this.bramelorGridParts.SourceController as ListController<ListItem>;
                    // Index -1 happens, for example, when a direction change clears the list. The
                    // active page is saved, validated and hidden, and both the page and
                    // currentItem are forgotten.
                    if (control.CurrentRowIndex == -1)
                    {
                        if (null != this.m_activePage)
                        {
                            if (this.m_activePage is IBindingHost)
                            {
                                (this.m_activePage as IBindingHost).SaveData();
                            }
                            if (null != currentItem)
                            {
                                // Filled is set to -1 and becomes 1 only if ValidateActiveContext
                                // invokes one of the two callbacks. Both callbacks set the same
                                // value.
                                currentItem.Filled = -1;
                                this.m_activePage.ValidateActiveContext(
                                    () =>
                                    {
                                        currentItem.Filled = 1;
                                    },
                                    () =>
                                    {
                                        currentItem.Filled = 1;
                                    });
                            }
                            this.m_activePage.Visible = false;
                            this.m_activePage = null;
                            // Cleared so the next selection does not run validation against a row
                            // that is no longer shown.
                            currentItem = null;                                    
                        }

                        return;
                    }

                    // First visit to this row in the current group: a page must be built and
                    // cached on the row.
                    if (control.CurrentRow.Page == null)
                    {
                        if (null != this.m_activePage)
                        {
                            if (this.m_activePage is IBindingHost)
                            {
                                (this.m_activePage as IBindingHost).SaveData();
                            }
                            if (null != currentItem)
                            {
                                currentItem.Filled = -1;
                                this.m_activePage.ValidateActiveContext(
                                    () =>
                                    {
                                        currentItem.Filled = 1;
                                    },
                                    () =>
                                    {
                                        currentItem.Filled = 1;
                                    });
                            }
                            this.m_activePage.Visible = false;
                            // currentItem changes here only when a page was active. If none was
                            // active, it keeps its previous value.
                            currentItem = control.CurrentRow;
                        }

                        UserControl page = null;
                        string mappingPage = control.CurrentRow.MappingPage;

                        // Maps the row title to a page type. The six resource ids compared here
                        // must be the same six used in itemGroups for every title to produce a
                        // page.
                        if (mappingPage == ResourceStrings.ResolveString(-1196780036))
                        {
                            page = new MappingEditor2();
                        }
                        else if (mappingPage == ResourceStrings.ResolveString(-1196778923))
                        {
                            page = new PriceMappingControl();
                        }
                        else if (mappingPage == ResourceStrings.ResolveString(-1196758951))
                        {
                            page = new CurrencySelectorControl();
                        }
                        else if (mappingPage == ResourceStrings.ResolveString(-1196777302))
                        {
                            page = new DataEntryControl();
                        }
                        else if (mappingPage == ResourceStrings.ResolveString(-1196775273))
                        {
                            page = new MappingEditor3();
                        }
                        else if (mappingPage == ResourceStrings.ResolveString(-1196771272))
                        {
                            page = new MappingEditor();
                        }

                        // The page fills the right panel. Pages built earlier stay in the panel
                        // hidden, so each row's page is created once and reused.
                        page.Dock = DockStyle.Fill;
                        page.Visible = true;
                        this.panelBodyRight.Controls.Add(page);

                        // Caching the page on the row sends later visits to the cached-page branch
                        // instead of building a new one.
                        control.CurrentRow.Page = page;
                        this.m_activePage = page;

                        // A new binding page first gets the dialog's binding source, then the
                        // direction key as text ("1", "0", or "-1" when none is chosen), and only
                        // then RefreshData, so the refresh sees both.
                        if (this.m_activePage is IBindingHost)
                        {
                            object direction;
                            (this.m_activePage as IBindingHost).SetDataSource(this.GetBindingSource());                                  
                            (this.m_activePage as IBindingHost).SetCaption((this.comboEditTestDirection.TryGetValue(out direction) && direction is int) ? direction.ToString() : "-1");
                            (this.m_activePage as IBindingHost).RefreshData();
                        }
                    }
                    else
                    {
                        // Re-selecting the row whose page is already shown does nothing, with no
                        // save or validation.
                        if (this.m_activePage == control.CurrentRow.Page)
                            return;

                        if (null != this.m_activePage)
                        {
                            if (this.m_activePage is IBindingHost)
                            {
                                (this.m_activePage as IBindingHost).SaveData();
                            }
                            if (null != currentItem)
                            {
                                currentItem.Filled = -1;
                                this.m_activePage.ValidateActiveContext(
                                    () =>
                                    {
                                        currentItem.Filled = 1;
                                    },
                                    () =>
                                    {
                                        currentItem.Filled = 1;
                                    });
                            }
                            this.m_activePage.Visible = false;
                            // Same leave sequence as the other branches. currentItem is set again
                            // a few lines below for every path through this branch.
                            currentItem = control.CurrentRow;
                        }

                        // Shows the cached page. Unlike a new page, it only gets RefreshData, with
                        // no new data source or caption.
                        this.m_activePage = control.CurrentRow.Page;
                        this.m_activePage.Visible = true;
                        currentItem = control.CurrentRow;

                        if (this.m_activePage is IBindingHost)
                        {
                            (this.m_activePage as IBindingHost).RefreshData();
                        }
                    }

                    // Picks the hint by comparing the page's Name with six resource strings. A
                    // page whose name matches none of them leaves the previous hint in place.
                    if (this.m_activePage != null)
                    {
                        string pageName = this.m_activePage.Name;
                        if (pageName == ResourceStrings.ResolveString(-1196780508))
                        {
                            this.SetHintLabel(ImageResources.TestPropertyPage());
                        }
                        else if (pageName == ResourceStrings.ResolveString(-1196778815))
                        {
                            this.SetHintLabel(ImageResources.ReflClckPropertyPage());
                        }
                        else if (pageName == ResourceStrings.ResolveString(-1196758962))
                        {
                            this.SetHintLabel(ImageResources.RawExportPropertyPage());
                        }
                        else if (pageName == ResourceStrings.ResolveString(-1196777342))
                        {
                            this.SetHintLabel(ImageResources.AnalysisPropertyPage());
                        }
                        else if (pageName == ResourceStrings.ResolveString(-1196773430))
                        {
                            this.SetHintLabel(ImageResources.ConvertFilePropertyPage());
                        }
                        else if (pageName == ResourceStrings.ResolveString(-1196771304))
                        {
                            this.SetHintLabel(ImageResources.NationalReportPropertyPage());
                        }
                    }
                });

        // Sets the default direction key 1 once the binding and the grid handler are in place.
        this.comboEditTestDirection.Value = 1;

        // The table being configured is the string in InitParams[0] of the selected window.
        // Deleted and detached rows are filtered out before TableName is read, because ADO.NET
        // refuses current values of a deleted row.
        string mappingTableName = this.FindInstrument().SelectedWindow.InitParams[0] as string;
        var mappingTable = DataImporter.GetInstance().GetContainer().MappingTable;
        MappingTableRow mappingRow = mappingTable.Rows.Cast<MappingTableRow>().FirstOrDefault(h => h.RowState != DataRowState.Deleted && h.RowState != DataRowState.Detached && h.TableName == mappingTableName);
        if (null != mappingRow)
        {
            // The stored Direction (kept as text, see the string comparison in the export handler)
            // becomes the combo key.
            this.comboEditTestDirection.Value = Convert.ToInt32(mappingRow.Direction);
        }

        // The lookup shows each template's Caption. The same templates list is filled below and
        // later cleared and refilled in place by the export and delete handlers.
        LookupBehavior lookup = new LookupBehavior();
        List<FileTemplate> templates = new List<FileTemplate>();
        {
            lookup.DataSource = templates;
            lookup.DisplayMember = "Caption";
            lookup.AllowValidate = false;
            lookup.AutoDropDownOnTextChanging = false;
        }

        this.comboEditFileTemplatesList.Behavior = lookup;

        // Per-user folder under ApplicationData, shared by the load, export and delete handlers.
        string templateFolder = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ResourceStrings.ResolveString(-1196761029));

        if (Directory.Exists(templateFolder))
        {
            // Only the top folder is searched, with the resource file pattern, and results are
            // sorted by full path with the default string comparer. Each file's Caption is its
            // name without extension.
            IEnumerable<string> records =
                    System.IO.Directory.GetFiles(templateFolder,
                                                    ResourceStrings.ResolveString(-1196760745),
                                                    System.IO.SearchOption.TopDirectoryOnly).OrderBy(x => x);
            foreach (string file in records)
            {
                templates.Add(new FileTemplate { Caption = Path.GetFileNameWithoutExtension(file), TargetFile = new FileInfo(file) });
            }
        }

        // Loading a template: a null value, as set after a deletion, is ignored.
        this.comboEditFileTemplatesList.ValueChanged +=
            new EventHandler(
                delegate(Object sender, EventArgs e)
                {
                    if (null == this.comboEditFileTemplatesList.Value)
                    {
                        return;
                    }

                    var rowRecord =
                        (this.comboEditFileTemplatesList.Value as FileTemplate).TargetFile;

                    MappingTableDataTable record = new MappingTableDataTable();

                    // Reads the template file as written by the export handler, schema included,
                    // into a fresh mapping table.
                    record.ReadXml(rowRecord.FullName);

                    string tableName = this.FindInstrument().SelectedWindow.InitParams[0] as string;

                    var container = DataImporter.GetInstance().GetContainer().MappingTable;
                    MappingTableRow row = container.Rows.Cast<MappingTableRow>().Where(h => h.RowState != DataRowState.Deleted && h.RowState != DataRowState.Detached && h.TableName == tableName).FirstOrDefault();
                    // The template is applied only when the current table already has a mapping
                    // row. Its first row's Direction switches the combo, which refills the grid,
                    // and then its columns are copied into the live row.
                    if (null != row)
                    {
                        this.comboEditTestDirection.Value = Convert.ToInt32(record[0].Direction);
                        foreach (DataColumn c in record.Columns)
                        {
                            switch (c.ColumnName)
                            {
                                // These columns, with the key and table name, keep the current row's values. Every other
                                // column of the template's first row overwrites the live row.
                                case "MinError": 
                                case "MaxError":
                                case "MinP":
                                case "MaxP":
                                case "Accal":
                                case "Id":
                                case "TableName":
                                    break;

                                default:
                                    row[c.ColumnName] = record[0][c.ColumnName];
                                    break;
                            }
                        }

                        // The active page is refreshed so it shows the values just copied into the
                        // row.
                        if (this.m_activePage is IBindingHost)
                        {
                            (this.m_activePage as IBindingHost).RefreshData();
                        }
                    }
                });

        // Exporting: writes every mapping row of the current table and direction to the template
        // named by the combo text, then reloads the template list.
        this.cbuttonExportData.Click += 
            new EventHandler(
                delegate(Object sender, EventArgs e)
                {
                    // No template name: an error balloon shows over the button for 5000 ms and
                    // nothing is written.
                    if (string.IsNullOrEmpty(this.comboEditFileTemplatesList.Text))
                    {
                        this.cbuttonExportData.ShowBalloon(ResourceStrings.ResolveString(-1196760810), ResourceStrings.ResolveString(-1196760830), ToolTipIcon.Error, AnchorStyles.Top, this.cbuttonExportData.ClientRectangle, 5000);
                        return;
                    }

                    object key;
                    // Direction key as text, for example "1". It is "-1" when the combo holds no
                    // int value, and that case throws instead of exporting.
                    string direction = (this.comboEditTestDirection.TryGetValue(out key) && key is int) ? key.ToString() : "-1";
                    // Verify direction.
                    if (direction == "-1")
                    {
                        throw new NotSupportedException();
                    }

                    // Saves the active page first so its pending edits reach the mapping rows
                    // before they are copied.
                    if (this.m_activePage is IBindingHost)
                    {
                        (this.m_activePage as IBindingHost).SaveData();
                    }
                    if (false == Directory.Exists(templateFolder))
                    {
                        System.IO.Directory.CreateDirectory(templateFolder);
                    }

                    // File path built from the resource format and the template name. The delete
                    // handler builds the same path, so it targets the file written here.
                    var currentRecordFile = Path.Combine(templateFolder, String.Format(ResourceStrings.ResolveString(-1196760735), this.comboEditFileTemplatesList.Text));

                    string tableName = this.FindInstrument().SelectedWindow.InitParams[0] as string;

                    var container = DataImporter.GetInstance().GetContainer().MappingTable;
                    // Rows match on both table name and the direction text, so key 1 selects rows
                    // whose Direction is "1". If none match, no file is written and the list is
                    // left as it was.
                    var rows = container.Rows.Cast<MappingTableRow>().Where(h => h.RowState != DataRowState.Deleted && h.RowState != DataRowState.Detached && h.TableName == tableName && h.Direction == direction);
                    if (rows.Any())
                    {
                        MappingTableDataTable uploadData = new MappingTableDataTable();
                        foreach (var record in rows)
                        {
                            // ImportRow copies each row into the standalone table, keeping the
                            // live container's rows where they are.
                            uploadData.ImportRow(record as DataRow);
                        }

                        // WriteSchema stores the column schema with the data, so ReadXml in the
                        // load handler rebuilds the same columns.
                        uploadData.WriteXml(currentRecordFile, XmlWriteMode.WriteSchema);

                        // Rebuilds the list from disk with the same pattern and ordering as at
                        // load, so a new or overwritten file appears in sorted position.
                        templates.Clear();

                        IEnumerable<string> records =
                            System.IO.Directory.GetFiles(templateFolder,
                                                         ResourceStrings.ResolveString(-1196760745),
                                                         System.IO.SearchOption.TopDirectoryOnly).OrderBy(s => s);
                        foreach (string file in records)
                        {
                            templates.Add(new FileTemplate { Caption = Path.GetFileNameWithoutExtension(file), TargetFile = new FileInfo(file) });
                        }
                    }
                });


        // Deletes the template file named by the combo text, if it exists, rebuilds the list, and
        // then clears the selection.
        this.cbuttonSaveConfig.Click += 
            new EventHandler(
                delegate(Object sender, EventArgs e)
                {
                    string currentRecordFile = Path.Combine(templateFolder, String.Format(ResourceStrings.ResolveString(-1196760735), this.comboEditFileTemplatesList.Text));
                    if(File.Exists(currentRecordFile)) // Пробуем удалить, только тогда когда есть такая запись
                    {
                        File.Delete(currentRecordFile);

                        templates.Clear();

                        // Обновляем 
                        IEnumerable<string> records;

                        records = System.IO.Directory.GetFiles(templateFolder,
                                                               ResourceStrings.ResolveString(-1196760745),
                                                               System.IO.SearchOption.TopDirectoryOnly).OrderBy(s => s);

                        foreach (string file in records)
                        {
                            templates.Add(new FileTemplate { Caption = Path.GetFileNameWithoutExtension(file), TargetFile = new FileInfo(file) });
                        }
                    }

                    // Clears the selection whether or not a file was deleted. The load handler
                    // treats null as a no-op, so nothing is reapplied.
                    this.comboEditFileTemplatesList.Value = null;
                });
    }

    /// <summary>
    /// Close saves the active page and then runs the import in append mode (true). Save runs it
    /// with false.
    /// </summary>
    private void cbuttonClose_Click(object sender, EventArgs e)
    {
        if (this.m_activePage is IBindingHost)
        {
            (this.m_activePage as IBindingHost).SaveData();
        }
        OnOk(true);
    }

    /// <summary>
    /// Cancels only while an import is running and the button is still enabled. Disabling it turns
    /// repeated clicks into no-ops until completion hides the control.
    /// </summary>
    private void CancelButton_Click(object sender, EventArgs e)
    {
        if (null != m_command && this.cancelOperationUserControl.CancelButton.Enabled)
        {
            m_command.CancelAsync();
            this.cancelOperationUserControl.CancelButton.Enabled = false;
        }
    }

    /// <summary>
    /// Starts one import at a time and throws if m_command is still set. The steps run in order:
    /// validate, find the mapping row, close the old result window when not appending, build and
    /// hook the command, show progress, clear the message list, start.
    /// </summary>
    private void OnOk(bool append)
    {
        if (null != m_command)
            throw new Exception(ResourceStrings.ResolveString(-1196774145));

        // Balloons appear over whichever button started the import: Close when appending, Save
        // otherwise.
        CButton balloonAnchor = append ? this.cbuttonClose : this.cbuttonOK;

        // Each callback shows an error balloon for 5000 ms. A false result stops here, before any
        // command is created.
        bool flag = this.ValidateActiveContext(delegate
        {
            balloonAnchor.ShowBalloon(ResourceStrings.ResolveString(-1196776655), ResourceStrings.ResolveString(-1196776688), ToolTipIcon.Error, AnchorStyles.Top, balloonAnchor.ClientRectangle, 5000);
        },
        delegate
        {
            balloonAnchor.ShowBalloon(ResourceStrings.ResolveString(-1196776602), ResourceStrings.ResolveString(-1196776634), ToolTipIcon.Error, AnchorStyles.Top, balloonAnchor.ClientRectangle, 5000);
        }
        );
        if (!flag)
            return;

        DataImporter importer = DataImporter.GetInstance();
        string[] resultNames = null;
        DateTime startedAt = DateTime.Now;
        string resultTableName = this.FindInstrument().SelectedWindow.InitParams[0] as string;

        MappingTableRow row = importer.GetContainer().MappingTable.Rows.Cast<MappingTableRow>().FirstOrDefault(h => h.RowState != DataRowState.Deleted && h.RowState != DataRowState.Detached && h.TableName == resultTableName);
        // No mapping row for the current table: returns silently, with the dialog unchanged.
        if (row == null)
            return;

        if (!append)
        {
            // In replace mode, if the previous result table still exists, the first window tree
            // whose selected window has that table name in InitParams[0] is closed, and the search
            // stops there.
            if (!string.IsNullOrEmpty(row.ResultTableName) && importer.GetContainer().Tables.Contains(row.ResultTableName))
            {
                IUIControl windowsControl = this.ApplicationWindow.Infrastructure.Tree.ServiceProvider.GetService<IUIControl>();
                foreach (ApplicationWindowsTree windowsTree in windowsControl.WindowsTrees)
                {
                    if (windowsTree.SelectedWindow == null)
                        continue;

                    object[] initParams = windowsTree.SelectedWindow.InitParams;
                    if (initParams.Length > 0 && !string.IsNullOrEmpty(initParams[0] as string) && initParams[0] as string == row.ResultTableName)
                    {
                        windowsTree.Close();
                        break;
                    }
                }
            }
        }

        // The command gets the mapping Id, the append flag and a callback that stores the result
        // names in resultNames, which the completion handler reads.
        m_command = new ImportCommand(row.Id, append,
                                            delegate (string[] results)
                                            {
                                                resultNames = results;
                                            });

        m_command.ExecuteProgressChanged +=
            new ProgressChangedEventHandler(
                delegate (object sender, ProgressChangedEventArgs e)
                {
                    // UserState carries the message and ProgressPercentage the value. A value of
                    // 42 gives the text "42 %".
                    this.cancelOperationUserControl.ProgressMessage = e.UserState as string;
                    this.cancelOperationUserControl.ProgressValue = e.ProgressPercentage;
                    this.cancelOperationUserControl.ProgressText = e.ProgressPercentage.ToString() + " %";
                });
        m_command.ExecuteCompleted +=
            new AsyncCompletedEventHandler(
                delegate (object sender, AsyncCompletedEventArgs e)
                {
                    // Undoes the start-up changes: stops the timer, hides the progress control,
                    // restores the height (-97 + 4), re-enables both panels and clears m_command
                    // so OnOk can run again.
                    this.cancelOperationUserControl.Timer.Enabled = false;

                    this.cancelOperationUserControl.Visible = false;
                    this.Height = this.Height - this.cancelOperationUserControl.Height;
                    this.Height = this.Height + 4;
                    this.panelTop.Enabled = true;
                    this.panelBodyLeft.Enabled = true;
                    this.Invalidate(invalidateChildren: false);
                    m_command = null;
                    // An error shows a message box and leaves the dialog open. A run that was not
                    // cancelled hides the dialog and opens the result windows. A cancelled run
                    // does neither.
                    if (e.Error != null)
                    {
                        MessageBoxEventArgs args = new MessageBoxEventArgs(ModalLevel.AppModal, MessageBoxIcon.Hand, DialogButtons.Ok,
                            ResourceStrings.ResolveString(-1196773869),
                            "При обработке данных произошла ошибка!", e.Error.GetExceptionExtendedMessage(true), null, e.Error.GetTechnicalInfo());
                        this.ApplicationWindow.Infrastructure.Tree.MessageBoxShow(args, button => { });
                    }
                    else if (!e.Cancelled)
                    {
                        this.HideDialog();

                        IUIControl uiControl = this.ApplicationWindow.Infrastructure.Tree.ServiceProvider.GetService<IUIControl>();
                        // The first result name opens a data tree whose root carries that name in
                        // InitParams. The root is selected if nothing else is, and the tree is
                        // activated.
                        if (!string.IsNullOrEmpty(resultNames[0]))
                        {
                            ApplicationWindowsTree applicationWindowsTree = uiControl.PrepareApplicationWindowsTree(typeof(TestDataTree), new InitTree(tree =>
                            {
                                tree.RootWindow.Image = ImageResources.UnprocessedData_16x16();
                                tree.RootWindow.InitParams = new object[] { resultNames[0] };
                            }));
                            if (applicationWindowsTree.SelectedWindow == null)
                            {
                                applicationWindowsTree.SelectedWindow = applicationWindowsTree.RootWindow;
                            }
                            if (resultNames.Length > 0)
                            {
                                applicationWindowsTree.Activate();
                            }
                        }

                        // Each further result opens its own tree named after the file name, and
                        // only the last one is activated. For results A, B, C: A opens and
                        // activates, B opens, and C opens and is activated last.
                        for (int i = 1; i < resultNames.Length; i++)
                        {
                            InitTree rootInitializer = delegate(ApplicationWindowsTree tree)
                            {
                                tree.RootWindow.Image = ImageResources.UnprocessedData_16x16();
                                tree.RootWindow.Name = Path.GetFileName(resultNames[i]);
                                tree.RootWindow.InitParams = new object[] { resultNames[i] };
                            };
                            ApplicationWindowsTree applicationWindowsTree = uiControl.PrepareApplicationWindowsTree(typeof(TestDataTree), rootInitializer);
                            if (applicationWindowsTree.SelectedWindow == null)
                            {
                                applicationWindowsTree.RootWindow.Activate();
                            }
                            if (i == resultNames.Length - 1)
                            {
                                applicationWindowsTree.Activate();
                            }
                        }
                    }

                    // Builds the summary text. An error gives a fixed text. A cancel gives counts
                    // of MessageType 2, 1 and 0. Success gives the result row count followed by
                    // the elapsed time.
                    TimeSpan elapsed = DateTime.Now - startedAt;
                    DataTable messages = importer.GetContainer().MessageList;
                    string summary = string.Empty;
                    if (e.Error != null)
                    {
                        summary = ResourceStrings.ResolveString(-1196777259);
                    }
                    else if (e.Cancelled)
                    {
                        summary = String.Format(ResourceStrings.ResolveString(-1196773789),
                            messages.Rows.Cast<DataRow>().Count(r => (r as MessageListRow).MessageType == 2),
                            messages.Rows.Cast<DataRow>().Count(r => (r as MessageListRow).MessageType == 1),
                            messages.Rows.Cast<DataRow>().Count(r => (r as MessageListRow).MessageType == 0));
                    }
                    else
                    {
                        string numberFormat = ResourceStrings.ResolveString(-1196773755);
                        string separator = ResourceStrings.ResolveString(-1196773675);
                        if (string.IsNullOrEmpty(resultNames[0]))
                        {
                            summary = String.Concat(0.ToString(numberFormat), ResourceStrings.ResolveString(-1196773647)).Trim();
                        }
                        else
                        {
                            summary = String.Concat(importer.GetContainer().Tables[resultNames[0]].Rows.Count.ToString(numberFormat), ResourceStrings.ResolveString(-1196773647)).Trim();
                        }
                        // TotalHours is truncated, while Minutes and Seconds are components of the
                        // span. For 1:05:09 the parts are 1, 5 and 9. For 0:02:30 the hours part
                        // is skipped, giving 2 and 30.
                        int hours = (int)elapsed.TotalHours;
                        if (hours > 0)
                        {
                            summary = String.Concat(summary, separator, hours.ToString(numberFormat), ResourceStrings.ResolveString(-1196773667));
                        }
                        summary = String.Concat(summary, separator, elapsed.Minutes.ToString(), ResourceStrings.ResolveString(-1196773694));
                        summary = String.Concat(summary, separator, elapsed.Seconds.ToString(), ResourceStrings.ResolveString(-1196774083));
                    }

                    // On success, details hold the three message counts and summary holds the rows
                    // and time. Otherwise the summary text moves into details and summary becomes
                    // empty.
                    string details = string.Empty;
                    if (e.Error == null && !e.Cancelled)
                    {
                        details = String.Format(ResourceStrings.ResolveString(-1196774100),
                            messages.Rows.Cast<DataRow>().Count(r => (r as MessageListRow).MessageType == 2),
                            messages.Rows.Cast<DataRow>().Count(r => (r as MessageListRow).MessageType == 1),
                            messages.Rows.Cast<DataRow>().Count(r => (r as MessageListRow).MessageType == 0));
                    }
                    else
                    {
                        details = summary;
                        summary = string.Empty;
                    }

                    // The first two MessageList rows are overwritten with details and summary.
                    // A run that left fewer messages after the clear at start gets empty rows.
                    while (importer.GetContainer().MessageList.Rows.Count < 2)
                    {
                        importer.GetContainer().MessageList.Rows.Add(importer.GetContainer().MessageList.NewRow());
                    }
                    MessageListRow messageRow = importer.GetContainer().MessageList.Rows[0] as MessageListRow;
                    messageRow.MessageType = 0;
                    messageRow.Message = details;
                    messageRow = importer.GetContainer().MessageList.Rows[1] as MessageListRow;
                    messageRow.MessageType = 0;
                    messageRow.Message = summary;
                    // Marks the two written rows as unchanged. EndLoadData closes the
                    // BeginLoadData made before the run started.
                    importer.GetContainer().MessageList.AcceptChanges();
                    importer.GetContainer().MessageList.EndLoadData();
                });
        // Shows the progress control, grows the dialog by its height minus 4, and disables both
        // panels, so only the cancel control stays usable while the import runs.
        this.cancelOperationUserControl.Visible = true;
        this.Height = this.Height + this.cancelOperationUserControl.Height;
        this.Height = this.Height - 4;
        this.panelTop.Enabled = false;
        this.panelBodyLeft.Enabled = false;
        this.Invalidate(invalidateChildren: false);
        // Start marks the run's beginning for the progress control, whose timer is switched on
        // next.
        this.cancelOperationUserControl.Start = DateTime.Now;
        this.cancelOperationUserControl.Timer.Enabled = true;
        this.cancelOperationUserControl.ProgressMessage = ResourceStrings.ResolveString(-1196774181);
        this.cancelOperationUserControl.CancelButton.Enabled = true;

        // Clears the message list in load mode and accepts changes on it and on the whole
        // container. This also commits any pending edits in the mapping table before the import
        // reads it.
        importer.GetContainer().MessageList.BeginLoadData();
        importer.GetContainer().MessageList.Rows.Clear();
        importer.GetContainer().MessageList.AcceptChanges();
        importer.GetContainer().AcceptChanges();

        // Started last, after every handler is attached, so no progress or completion report can
        // arrive unhandled.
        m_command.ExecuteAsync();
    }

    /// <summary>
    /// Runs DataImporter.ProcessMapping for one mapping id, turns its progress into ProgressChanged
    /// posts, honours cancel requests, and hands the result names to the completed callback before
    /// reporting completion.
    /// </summary>
    private sealed class ImportCommand : AsyncCommand
    {
        private int mappingId;
        private Action<string[]> completed;
        private bool append;

        public ImportCommand(int mappingId, bool append, Action<string[]> completed)
        {
            this.mappingId = mappingId;
            this.append = append;
            this.completed = completed;
        }

        /// <summary>
        /// Without an async operation, Run executes on the caller's thread. With one, it runs
        /// through a delegate BeginInvoke on a pool thread, and results come back through Post.
        /// </summary>
        public override void Execute()
        {
            if (_asyncOperation == null)
            {
                Run();
            }
            else
            {
                new Action(Run).BeginInvoke(null, null);
            }
        }

        private void Run()
        {
            // A cancel requested before the run starts completes as cancelled without calling
            // ProcessMapping, and the completed callback is never invoked.
            if (_cancel)
            {
                PostCompleted(null, true);
                return;
            }

            try
            {
                int lastPercent = -1;
                int lastStep = -1;
                string lastMessage = null;
                string[] results;

                DataImporter.GetInstance().ProcessMapping(mappingId,
                    new EventHandler<DataImporter.ProgressEventArgs>(
                        delegate (object sender, DataImporter.ProgressEventArgs e)
                        {
                            // Once cancelled, each progress callback sets e.Cancel and posts
                            // nothing.
                            if (_cancel)
                            {
                                e.Cancel = true;
                                return;
                            }

                            bool changed = false;
                            // Posts only when the record index, column count or sheet name differs
                            // from the last report. Two consecutive reports of (10, 5, "S")
                            // produce one post. The record index is sent as the percentage, and
                            // the column count is used only for this comparison.
                            if (!(lastPercent == e.GetRecordIndex() && lastStep == e.GetColumnCount() && lastMessage == e.GetSheetName()))
                            {
                                changed = true;
                                lastPercent = e.GetRecordIndex();
                                lastStep = e.GetColumnCount();
                                lastMessage = e.GetSheetName();
                            }
                            if (changed)
                            {
                                PostProgressChanged(e.GetRecordIndex(), e.GetSheetName());
                            }
                        }),
                    append, out results);

                // Results are delivered before PostCompleted, so resultNames is already set when
                // the dialog's completion handler reads it.
                if (_asyncOperation != null)
                {
                    _asyncOperation.Post(state => completed(state as string[]), results);
                }
                else
                {
                    completed(results);
                }

                // The cancelled flag is read at the end, so a cancel that arrives after processing
                // still marks the run as cancelled, even though results were delivered.
                PostCompleted(null, _cancel);
            }
            catch (Exception ex)
            {
                // Any exception completes with that error and not cancelled. The completed
                // callback is skipped, so resultNames stays null, and the handler reads it only on
                // the success path.
                PostCompleted(ex, false);
            }
        }
    }

    /// <summary>
    /// One template entry: Caption is the file name without extension shown in the combo, and
    /// TargetFile is the file read when the entry is chosen.
    /// </summary>
    private class FileTemplate
    {
        public string Caption { get; set; }

        public FileInfo TargetFile { get; set; }
    }

    /// <summary>
    /// One grid row: MappingPage is the title column, Filled drives the state image column, and
    /// Page caches the page built for the row. Filled starts at -1 and is reset to -1 each time the
    /// row's page is left.
    /// </summary>
    private class ListItem
    {
        public ListItem()
        {
            Filled = -1;
        }

        public string MappingPage { get; set; }

        public int Filled { get; set; }

        public UserControl Page { get; set; }
    }
}
