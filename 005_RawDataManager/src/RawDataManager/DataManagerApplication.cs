/*
 * Starts and runs a single-instance Windows Forms application that shows imported raw-data
 * messages in a grid and opens data trees as tabs. Start builds a typed service container and
 * registers a settings container and a MainWindowController as IUIControl. It then hands control
 * to the controller's Run, which runs a WindowsFormsApplicationBase host set to single instance.
 * The controller wires menu and grid commands to its form and keeps the tab control and the
 * collection of windows trees in step. It also filters and groups the message list and stores
 * window state and grid size in settings. Nested command classes reach the controller through the
 * service provider, so the controller must be registered before it is initialized.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data;

using Bramelor;
using Bramelor.Application;
using Bramelor.Application.Settings;
using Bramelor.UI;
using Bramelor.UI.Grid;
using Bramelor.UI.Editors;
using Bramelor.Starter;
using Microsoft.VisualBasic.ApplicationServices;
using ICommandExecutor = Bramelor.Application.ICommandExecutor;

namespace RawDataManager {
  
  /// <summary>
  /// Acts as the root service provider; both GetService forms read from the container created in
  /// Start, so they have nothing to serve before Start runs.
  /// </summary>
  internal sealed class DataManagerApplication : IServiceProvider, ITypedServiceProvider {
    
    // fields
    //
    private ITypedServiceContainer _services;
    /// <summary>
    /// Command line passed to Start, kept until InitializeApplication forwards it to the
    /// controller's Run.
    /// </summary>
    private string[] args;
    
    // constructors
    //
    public DataManagerApplication() {
    }

    // methods
    //
    public TService GetService<TService>() where TService : class {
      // The as cast yields null rather than throwing when the registered service is not a
      // TService.
      return GetService(typeof(TService)) as TService;
    }

    public object GetService(Type serviceType) {
      return _services.GetService(serviceType);
    }

    /// <summary>
    /// Call order matters: WinForms only accepts the text rendering default before any window is
    /// created, so it comes before the settings and controller setup that build the main form;
    /// InitializeApplication then stays in the host's message loop until the application ends.
    /// </summary>
    public void Start( string[] args ) {
      this.args = args;
      _services = new TypedServiceContainer();

      // свойство UseCompatibleTextRendering по умолчанию False
      //
      Application.SetCompatibleTextRenderingDefault(false);

      // установка параметров приложения
      //
      InitializeDefaultSettings();

      InitializeApplication();
    }

    /// <summary>
    /// Builds the settings container and the main window controller and registers both in the
    /// service container.
    /// </summary>
    private void InitializeDefaultSettings() {
      _services = new TypedServiceContainer();
      // создание объекта сохранения настроек
      //
      var productName = "RawDataManager";
      // The same resource string serves as the settings caption here and as the main window title
      // whenever no tree is active.
      var cattionName = ResourceStrings.GetString(-1196778306);
      var subdirName = string.Empty;

      // The settings container is keyed by product name, caption, an empty subdirectory, this
      // type's full name and the current user name; it is disposed when WinForms raises
      // ApplicationExit.
      var settingsContainer = new SettingsContainer(productName, cattionName, subdirName, this.GetType().FullName, Environment.UserName);

      Application.ApplicationExit += (c, e) => {
        settingsContainer.Dispose();
      };

      // регистрация главных настроек
      _services.AddService<ISettingsEntries>(settingsContainer);
      ((ISettingsEntries)settingsContainer["WPF"]).InitSubsettings("IsHardwareAccelerationEnabled", cattionName);
      ((ISettingsEntries)settingsContainer["WPF"]).InitSubsettings("CultureName", Environment.UserName);

      // создание контрола главного окна
      //
      var mainControl = new MainWindowController();
      // Registered before Initialize because the ShowTestTreeCommand and TreeAwareCommandBase
      // constructors, run during Initialize, cast GetService<IUIControl>() to MainWindowController
      // and would otherwise find no controller.
      _services.AddService<IUIControl>(mainControl);
      mainControl.Initialize(this);
    }

    private void InitializeApplication() {
      // Attached before the message loop starts, so exceptions on the UI thread reach
      // OnThreadException instead of the default WinForms error dialog.
      Application.ThreadException += OnThreadException;

      // запуск объекта визуального интерфейса
      //
      var mainForm = (((ITypedServiceProvider)_services).GetService<IUIControl>() as MainWindowController);
      mainForm.Run(args);
    }

    /// <summary>
    /// Shows the exception message, the inner message if any, and technical info in an
    /// application-modal error dialog; OK exits the application, Cancel returns and lets the UI
    /// thread carry on.
    /// </summary>
    private static void OnThreadException(object sender, ThreadExceptionEventArgs e) {
      var eventArgs = new MessageBoxEventArgs(
        ModalLevel.ApplicationModal,
        MessageBoxIcon.Error,
        DialogButtons.OKCancel,
        ResourceStrings.GetString(-1196760397),
        e.Exception.Message,
        e.Exception.InnerException == null ? null : e.Exception.InnerException.Message
        , null
        , e.Exception.GetTechnicalInfo()
        );
      // отображение диалога
      var dialogResult = MessageBoxDialog.ShowModal(eventArgs);
      if (dialogResult == DialogPushedButton.OK)
        Application.Exit();
    }

    #region MainWindowController
    /// <summary>
    /// Owns the main form and the collection of windows trees shown as tabs, and implements
    /// IUIControl so commands can create trees and find the active one.
    /// </summary>
    private sealed class MainWindowController : IUIControl {

      private DataManagerMainForm mainForm;
      private ITypedServiceProvider _services;
      private GroupingToggleCommand groupingCommand;
      private ErrorFilterCommand errorFilterCommand;
      private InfoFilterCommand infoFilterCommand;
      private WarningFilterCommand warningFilterCommand;
      /// <summary>
      /// Set by OnTreeClosed just before it calls mainForm.Close, so OnMainFormClosing lets that
      /// one close through instead of cancelling it; cleared as soon as it is consumed.
      /// </summary>
      private bool fromControlClosing = false;
      /// <summary>
      /// Every tree made by PrepareApplicationWindowsTree is added here; its ActiveTree follows the
      /// selected tab.
      /// </summary>
      private ApplicationWindowsTreeCollection windowsTrees = new ApplicationWindowsTreeCollection();

      public MainWindowController() {
      }

      /// <summary>
      /// Must run before Run. Builds and initializes the form, links tab selection and tree
      /// selection in both directions, binds menu and grid commands, and restores window state and
      /// grid size from settings, adding a Closing handler that writes them back.
      /// </summary>
      public void Initialize( ITypedServiceProvider services ) {
        _services = services;

        mainForm = new DataManagerMainForm();
        mainForm.Initialize(services);

        mainForm.Closing += OnMainFormClosing;
        // Selecting a CTabPage makes its tree active; any other tab, or no tab, clears ActiveTree.
        // OnWindowsTreesAfterSelect does the reverse by selecting the active tree's tab, and both
        // sides assign only when the value differs.
        mainForm.TabControl.SelectedIndexChanged += (s, e) => {
          var tab = (s as TabControl).SelectedTab as CTabPage;
          if (tab != null) {
            if (windowsTrees.ActiveTree != tab.ApplicationWindowsTree) {
              windowsTrees.ActiveTree = tab.ApplicationWindowsTree;
            }
          } else {
            windowsTrees.ActiveTree = null;
          }
        };
        windowsTrees.AfterSelect += OnWindowsTreesAfterSelect;

        // команды
        BindCommandsToMenu();
        InitApplicationCommands();
        mainForm.RawTree.Bind(services);

        var activateFullScreen = new ActivateFullScreen(services);
        activateFullScreen.Image = MainContainer.MainImageCollection[1];
        // добавление в параметры
        services.GetService<ISettingsEntries>().InitSubsettings(ResourceStrings.GetString(-1196760200), activateFullScreen);


        // Window state and grid size live under System/MainForm at machine scope; InitSubsettings
        // is given Normal and the grid's current size, and the values read back on the next lines
        // are applied to the form.
        var ssystem = _services.GetService<ISettingsEntries>()["System"];
        var sMainForm = (ssystem as ISettingsEntries)["MainForm"];

        (sMainForm as ISettingsEntries).InitSubsettings("State", SettingsScope.Machine, FormWindowState.Normal);
        (((sMainForm as ISettingsEntries)["GridSize"] as ISettingsEntries)).InitSubsettings("Size", SettingsScope.Machine, mainForm.MessageListGrid.Size);

        mainForm.WindowState = (sMainForm as ISettingsEntries)["State"].GetValue<FormWindowState>();
        mainForm.MessageListGrid.Size = ((sMainForm as ISettingsEntries)["GridSize"] as ISettingsEntries)["Size"].GetValue<Size>();

        // Runs on every Closing attempt, including those OnMainFormClosing cancels, so the latest
        // state and grid size are stored each time.
        mainForm.Closing += (c, e) => {

          var stateEntry = (sMainForm as ISettingsEntries)["State"];
          stateEntry.Value = mainForm.WindowState;
          ((sMainForm as ISettingsEntries)["GridSize"] as ISettingsEntries)["Size"].Value = mainForm.MessageListGrid.Size;
        };

        // The calculator combo editor uses the same culture that Run later applies to the UI
        // thread.
        BehaviorBase.GetDefaultBehavior(ComboEditBehaviorStyle.Calculator).CurrentCulture = WeekDaysTimeTable.RecommendCulture;
      }

      /// <summary>
      /// Binds menu items, found by menu name and item name, to new commands; several names come
      /// from resource strings. Tree-aware commands subscribe to tree and dialog events in their
      /// own constructors.
      /// </summary>
      private void BindCommandsToMenu() {
        mainForm.BindCommandToMenuItem("File", "openMenuItem", new OpenFileCommand(_services));

        mainForm.BindCommandToMenuItem("Help", "aboutMenuItem", new AboutCommand(_services));

        mainForm.BindCommandToMenuItem(ResourceStrings.GetString(-1196760153), ResourceStrings.GetString(-1196758279), new CloseMainWindowCommand(_services));
        mainForm.BindCommandToMenuItem(ResourceStrings.GetString(-1196781468), ResourceStrings.GetString(-1196758462), new FourthWindowCommand(_services));
        mainForm.BindCommandToMenuItem(ResourceStrings.GetString(-1196781429), ResourceStrings.GetString(-1196758360), new FifthWindowCommand(_services));

        mainForm.BindCommandToMenuItem("View", "importFromClipboardMenuItem", new ShowTestTreeCommand(_services));

        mainForm.BindCommandToMenuItem(ResourceStrings.GetString(-1196769782), ResourceStrings.GetString(-1196758744), new FirstWindowCommand(_services));
        mainForm.BindCommandToMenuItem(ResourceStrings.GetString(-1196781482), ResourceStrings.GetString(-1196758671), new SecondWindowCommand(_services));
        mainForm.BindCommandToMenuItem(ResourceStrings.GetString(-1196781385), ResourceStrings.GetString(-1196758594), new SixthWindowCommand(_services));
        mainForm.BindCommandToMenuItem(ResourceStrings.GetString(-1196781420), ResourceStrings.GetString(-1196760076), new DataPresentCommand(_services));
        mainForm.BindCommandToMenuItem(ResourceStrings.GetString(-1196775915), ResourceStrings.GetString(-1196758550), new ThirdWindowCommand(_services));

        if (mainForm.MainMenuStrip != null) {
          // The menu strip's visibility follows the form's first child control through a data
          // binding.
          mainForm.MainMenuStrip.DataBindings.Add("Visible", mainForm.Controls.Cast<Control>().First(), "Visible");
        }

        // подписки на событие DropDown item'a Actions main menu
        (((mainForm.MainMenuStrip.Items["dataServicesToolStripMenuItem"] as ToolStripMenuItem).DropDown)).Opening
          +=
          (c, e) => {
            // Opening this drop-down raises the dialog state change that TreeAwareCommandBase
            // listens to, so window commands recompute Enabled just before the menu appears.
            _services.CanShowDialogEvents().NotifyStateChanged();
          };
        (((mainForm.MainMenuStrip.Items["fileToolStripMenuItem"] as ToolStripMenuItem).DropDown)).Opening
          +=
          (c, e) => {
            _services.CanShowDialogEvents().NotifyStateChanged();
          };
      }

      /// <summary>
      /// Connects the message grid to the importer's MessageList table through a ListController. It
      /// creates the four toolbar commands and keeps the filter captions showing per-type counts.
      /// Content clicks on a row are routed to the matching open tree.
      /// </summary>
      private void InitApplicationCommands() {
        var dataImporter = DataImporter.GetInstance();
        // The anonymous object pairs the list controller with this controller so the click handler
        // below can reach the windows trees.
        var rawDataUIElements = new {
          ListController = new ListController<RawDataContainer.MessageListRow>(),
          Services = this
        };

        // Rows expose their grouped members through the Childs property, which SyncListData fills
        // when grouping is on.
        rawDataUIElements.ListController.ChildProperty = "Childs";

        mainForm.MessageListGrid.SourceController = rawDataUIElements.ListController;

        groupingCommand = new GroupingToggleCommand(mainForm.MessageListGrid);
        errorFilterCommand = new ErrorFilterCommand(mainForm.MessageListGrid);
        infoFilterCommand = new InfoFilterCommand(mainForm.MessageListGrid);
        warningFilterCommand = new WarningFilterCommand(mainForm.MessageListGrid);

        // Message type 2 counts as error, 1 as warning and 0 as info, the same values
        // OnCommandStateChanged filters on. Counting runs over all table rows, not the filtered
        // view, so captions keep their totals while rows are hidden; 3 rows of type 2 and 1 of
        // type 0 give 3, 0 and 1.
        mainForm.MessageListGrid.SourceController.DataSourceChanged += (c, e) => {
          errorFilterCommand.Caption = string.Format(ResourceStrings.GetString(-1196760547), DataImporter.GetInstance().GetContainer().MessageList.Rows.Cast<RawDataContainer.MessageListRow>().Count(m => m.MessageType == 2));
          warningFilterCommand.Caption = string.Format(ResourceStrings.GetString(-1196760562), DataImporter.GetInstance().GetContainer().MessageList.Rows.Cast<RawDataContainer.MessageListRow>().Count(m => m.MessageType == 1));
          infoFilterCommand.Caption = string.Format(ResourceStrings.GetString(-1196760475), DataImporter.GetInstance().GetContainer().MessageList.Rows.Cast<RawDataContainer.MessageListRow>().Count(m => m.MessageType == 0));
        };

        // The grid reads the importer's MessageList table through this data source; each
        // ListChanged rebuilds grouping before the grid reloads.
        rawDataUIElements.ListController.DataSource = new DataTableSource<RawDataContainer.MessageListRow>(dataImporter.GetContainer().MessageList);

        ((rawDataUIElements.ListController).DataSource as DataTableSource<RawDataContainer.MessageListRow>).ListChanged += (c, e) => {
          // Passes false for flatChildRows, whereas OnCommandStateChanged passes true.
          SyncListData(false);
          mainForm.MessageListGrid.SourceController.ReloadDataSource();
        };

        mainForm.MessageListGrid.CellContentClick += (c, e) => {
          // Acts only when the list has a current row. Column 5 resolves to the row's ParentRow
          // and every other column to its ResultRow; that row's table name is used as the test
          // name.
          if (rawDataUIElements.ListController.CurrentRowIndex != -1) {

            DataRow row = e.ColumnIndex == 5 ? rawDataUIElements.ListController.CurrentRow.ParentRow : rawDataUIElements.ListController.CurrentRow.ResultRow;

            if (row != null) {
              var testName = row.Table.TableName;

              // Candidate trees are those whose selected window offers the command under the same
              // resource key that FirstWindowCommand uses.
              var treeList = rawDataUIElements.Services.WindowsTrees.Where(tree => tree.SelectedWindow.UIWindow.Commands[ResourceStrings.GetString(-1196769782)] != null);
              ApplicationWindowsTree selectedTree = null;

              foreach (ApplicationWindowsTree tree in treeList) {
                // A tree matches when its selected window's first init parameter is a non-empty
                // string equal to the table name; trees opened by ShowTestTreeCommand carry a null
                // first parameter and never match. The first match wins.
                if (tree.SelectedWindow != null && tree.SelectedWindow.InitParams.Length > 0 && !string.IsNullOrEmpty(tree.SelectedWindow.InitParams[0] as string)) {
                  if (tree.SelectedWindow.InitParams[0] as string == testName) {
                    selectedTree = tree;
                    break;
                  }
                }
              }

              // The matching tree is brought forward and, if its window has a ShowResult command,
              // that command receives the row wrapped in an EntityId.
              if (selectedTree != null) {
                selectedTree.Activate();

                var command = selectedTree.SelectedWindow.UIWindow.Commands["ShowResult"];
                if (command != null)
                  command.Execute(rawDataUIElements.Services, new EntityId(row));
              }
            }
          }
        };
        // All four commands share the GroupSeparator group of the grid toolbar.
        mainForm.MessageListGrid.GridCommands.RegisterCommand(infoFilterCommand, "GroupSeparator");
        mainForm.MessageListGrid.GridCommands.RegisterCommand(warningFilterCommand, "GroupSeparator");
        mainForm.MessageListGrid.GridCommands.RegisterCommand(errorFilterCommand, "GroupSeparator");
        mainForm.MessageListGrid.GridCommands.RegisterCommand(groupingCommand, "GroupSeparator");

        // Each toggle raises PropertyChanged with CommandState from PerformExecute, which
        // OnCommandStateChanged turns into a new row filter and grouping.
        groupingCommand.PropertyChanged += OnCommandStateChanged;

        errorFilterCommand.PropertyChanged += OnCommandStateChanged;

        infoFilterCommand.PropertyChanged += OnCommandStateChanged;

        warningFilterCommand.PropertyChanged += OnCommandStateChanged;
      }
      /// <summary>
      /// Rebuilds the MessageList RowFilter from the three filter toggles. Each unchecked toggle
      /// adds a clause for its message type: the first clause takes one resource prefix and later
      /// ones are joined with another resource separator. With errors and info unchecked the text
      /// is the prefix plus 2, then the separator plus 0. With all toggles checked the filter is
      /// empty and every row shows.
      /// </summary>
      private void OnCommandStateChanged(object sender, PropertyChangedEventArgs e) {
        if (e.PropertyName != "CommandState")
          return;

        var filterRow = string.Empty;

        if (!errorFilterCommand.IsActive())
          filterRow = string.IsNullOrEmpty(filterRow) ? string.Concat(ResourceStrings.GetString(-1196760126), 2)
            : string.Concat(filterRow, ResourceStrings.GetString(-1196760520), 2);
        if (!infoFilterCommand.IsActive())
          filterRow = string.IsNullOrEmpty(filterRow) ? string.Concat(ResourceStrings.GetString(-1196760126), 0)
            : string.Concat(filterRow, ResourceStrings.GetString(-1196760520), 0);
        if (!warningFilterCommand.IsActive())
          filterRow = string.IsNullOrEmpty(filterRow) ? string.Concat(ResourceStrings.GetString(-1196760126), 1)
            : string.Concat(filterRow, ResourceStrings.GetString(-1196760520), 1);

        DataImporter.GetInstance().GetContainer().MessageList.DefaultView.RowFilter = filterRow;

        SyncListData(true);
      }
      /// <summary>
      /// Applies or removes grouping on the grid's data source. With grouping on, rows in the
      /// current view are grouped by Message text. Each group gets one new detached row from
      /// NewRow, carrying the key, its members as Childs and their type. Rows with messages A, A, B
      /// give two group rows: A with two children and B with one. With grouping off the selector
      /// returns null.
      /// </summary>
      private void SyncListData(bool flatChildRows) {
        var listController = mainForm.MessageListGrid.SourceController as ListController<RawDataContainer.MessageListRow>;
        var dataSource = listController.DataSource as DataTableSource<RawDataContainer.MessageListRow>;
        if (groupingCommand.IsGroupingActive())
          dataSource.GroupBy2(
            bindListView => {
              var returnValue = new List<RawDataContainer.MessageListRow>();
              var groups = bindListView.Cast<DataRowView>()
                .Select(item => item.Row as RawDataContainer.MessageListRow)
                .GroupBy(c => c.Message).ToArray();
              foreach (var group in groups) {
                var row = DataImporter.GetInstance().GetContainer().MessageList.NewRow() as RawDataContainer.MessageListRow;
                row.Message = group.Key;
                // The group row takes the type of its first member.
                row.MessageType = group.First().MessageType;
                returnValue.Add(row);

                row.Childs = group.ToList();
              }
              return returnValue;
            }
          , flatChildRows);
        else dataSource.GroupBy2(bindListView => { IList<RawDataContainer.MessageListRow> returnValue = null; return returnValue; }, flatChildRows);
      }



      /// <summary>
      /// Treats each close request as a staged shutdown. Unless fromControlClosing marks the final
      /// close, the request is cancelled and a minimized form that has tabs is restored. When
      /// dialogs may be shown, any tree whose selected window cannot show a modal form is brought
      /// forward, active tree first and then lowest Index, and CanShowDialog is called on it with
      /// true. If no tree is blocked, the form closes at once when there are no trees; otherwise
      /// every tree is closed and OnTreeClosed finishes.
      /// </summary>
      private void OnMainFormClosing(object sender, CancelEventArgs e) {
        if (fromControlClosing) {
          fromControlClosing = false;
          return;
        }

        e.Cancel = true;

        if (mainForm.WindowState == FormWindowState.Minimized && mainForm.TabControl.TabPages.Count > 0)
          mainForm.WindowState = FormWindowState.Normal;

        if (_services.CanShowDialog()) {
          var opened = windowsTrees.Where(tree =>
              tree.SelectedWindow != null && !((Control)tree.SelectedWindow.UIWindow).CanShowDialog(ModalLevel.ModalForm)
              ).OrderByDescending(tree => windowsTrees.ActiveTree == tree
              ).ThenBy(tree => tree.Index).ToArray();
          if (opened.Length > 0) {
            var openedTree = opened.First();
            openedTree.Activate();
            ((Control)openedTree.SelectedWindow.UIWindow).CanShowDialog(ModalLevel.ModalForm, true);
          } else {
            if (windowsTrees.Count <= 0 && _services.CanShowDialog()) {
              e.Cancel = false;
            } else {
              // A snapshot is iterated so the loop is not disturbed if closing a tree changes the
              // collection.
              foreach (var tree in windowsTrees.ToArray()) {
                tree.Close(OnTreeClosed);
              }
            }
          }
        }
      }

      /// <summary>
      /// Called for each closed tree; only when none remain and dialogs may be shown does it close
      /// the form, setting fromControlClosing first so OnMainFormClosing lets that close pass.
      /// </summary>
      private void OnTreeClosed(ApplicationWindowsTree tree) {
        if (windowsTrees.Count == 0 && _services.CanShowDialog()) {
          fromControlClosing = true;
          mainForm.Close();
        }
      }

      /// <summary>
      /// Mirrors the active tree into the tab control and the window title.
      /// </summary>
      private void OnWindowsTreesAfterSelect(object sender, EventArgs e) {
        if (windowsTrees.ActiveTree != null) {
          if (mainForm.TabControl.SelectedTab != windowsTrees.ActiveTree.TabPage as TabPage)
            mainForm.TabControl.SelectedTab = windowsTrees.ActiveTree.TabPage as TabPage;
        } else {
          if (mainForm.TabControl.SelectedTab != null)
            mainForm.TabControl.SelectedTab = null;
        }

        // синхронизация состояния свойства Text главной формы
        if (mainForm.DataBindings["Text"] != null)
          mainForm.DataBindings.Remove(mainForm.DataBindings["Text"]);
        // With a tree active, the title is bound to its tab page's Text through a Format handler,
        // so a tab titled run1 gives Raw message manager (run1); ReadValue pushes the formatted
        // value at once. Otherwise the title falls back to the caption resource string.
        if (WindowsTrees.ActiveTree == null)
          mainForm.Text = ResourceStrings.GetString(-1196778306);
        else {
          var bind = mainForm.DataBindings.Add("Text", WindowsTrees.ActiveTree.TabPage, "Text");
          bind.Format +=
            (c, ce) => {
              ce.Value = string.Format("Raw message manager ({0})", ce.Value);
            };
          mainForm.DataBindings["Text"].ReadValue();
        }
      }
      #region IUIControl Members

      public Form MainWindow { get { return mainForm; } }

      /// <summary>
      /// Creates a tree of rootWindowType through its parameterless constructor; the type must
      /// derive from ApplicationWindowsTree, or the as cast leaves tree null. It adds a tab through
      /// AddTabSilent and initializes the tree with the services, the tree collection and the tab.
      /// The caller's initTree then runs synchronously, and only after that is the tree added to
      /// windowsTrees.
      /// </summary>
      public ApplicationWindowsTree PrepareApplicationWindowsTree(Type rootWindowType, InitTree initTree) {
        // создание дерева
        var tree = Activator.CreateInstance(rootWindowType) as ApplicationWindowsTree;

        // создание страницы (создание контрола окна)
        var tab = new CTabPage(tree);
        mainForm.TabControl.TabPages.AddTabSilent(tab);
        // инициализация дерева
        tree.Initialize(_services, windowsTrees, tab);

        // параметры
        initTree(tree);

        windowsTrees.Add(tree);
        return tree;
      }

      public IApplicationWindowsTrees WindowsTrees { get { return windowsTrees; } }
      #endregion

      /// <summary>
      /// Runs the single-instance host and stays in it until shutdown. The first launch and any
      /// later launch both copy their command line into mainForm.Args and, when a first argument
      /// exists, open it through StartupFileCommand under a lock on this controller. On shutdown
      /// the DataImporter instance is disposed. The thread culture is set before Run, so the form
      /// runs under it.
      /// </summary>
      public void Run(string[] args) {
        var applicationWindow = new SingleInstanceApp(_services);
        var fileOpener = new StartupFileCommand(_services);

        applicationWindow.Startup += (c, e) => {
          mainForm.Args = new string[e.CommandLine.Count];
          e.CommandLine.CopyTo(mainForm.Args, 0);

          if( mainForm.Args.Length > 0 && mainForm.Args[0] != null)
            lock (this) {
              fileOpener.Execute();
            }
        };

        // With IsSingleInstance set, a later launch does not open a second window; its arguments
        // arrive here in the running instance.
        applicationWindow.StartupNextInstance += (c, e) => {
          mainForm.Args = new string[e.CommandLine.Count];
          e.CommandLine.CopyTo(mainForm.Args, 0);

          if (mainForm.Args.Length > 0 && mainForm.Args[0] != null)
            lock (this) {
              fileOpener.Execute();
            }
        };

        applicationWindow.Shutdown += (c, e) => {
          DataImporter.GetInstance().Dispose();
        };

        applicationWindow.UnhandledException += OnUnhandledApplicationException;

        Thread.CurrentThread.CurrentCulture = WeekDaysTimeTable.RecommendCulture;
        applicationWindow.Run(args);
      }

      /// <summary>
      /// Same dialog as OnThreadException; OK sets ExitApplication so the host ends, Cancel keeps
      /// it running.
      /// </summary>
      private static void OnUnhandledApplicationException(object s, Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs e) {
        var eventArgs = new MessageBoxEventArgs(
          ModalLevel.ApplicationModal,
          MessageBoxIcon.Error,
          DialogButtons.OKCancel,
          ResourceStrings.GetString(-1196760397),
          e.Exception.Message,
          e.Exception.InnerException == null ? null : e.Exception.InnerException.Message
          , null
          , e.Exception.GetTechnicalInfo()
          );

        // отображение диалога
        var dialogResult = MessageBoxDialog.ShowModal(eventArgs);
        e.ExitApplication = dialogResult == DialogPushedButton.OK;
      }

      #region AboutCommand
      /// <summary>
      /// Shows an About box with the entry assembly's version and two memory figures: managed heap
      /// size from the GC and the process private memory size.
      /// </summary>
      internal sealed class AboutCommand : ApplicationCommand<ITypedServiceProvider> {
        public AboutCommand(ITypedServiceProvider services) : base(services) {
          Enabled = true;
        }

        /// <summary>
        /// Formats one entry of yByte, choosing the unit from the largest entry so both figures use
        /// one unit. Above 10 MB (10,485,760 bytes) it prints MB with F formatting, so 52,428,800
        /// bytes gives 50.00 under the default two decimals. Otherwise the KB value goes into a
        /// resource format string, and 524,288 bytes becomes 512.
        /// </summary>
        private string bytesToMBDescription(long[] yByte, int indexReq) {
          int bytesInMBDatum = 1024 * 1024;
          int bytesInKBDatum = 1024;

          return yByte.Max() > bytesInMBDatum * 10
            ? string.Format("{0:F}  MB.", yByte[indexReq] / (float)bytesInMBDatum)
            : string.Format(ResourceStrings.GetString(-1196757412), yByte[indexReq] / (float)bytesInKBDatum);
        }

        protected override void PerformExecute() {
          var gcVolume = new long[2];
          gcVolume[0] = GC.GetTotalMemory(false);
          gcVolume[1] = Process.GetCurrentProcess().PrivateMemorySize;

          var totalBytes = bytesToMBDescription(gcVolume, 0);
          var privateBytes = bytesToMBDescription(gcVolume, 1);

          // The shown version is formed from the Major, Build and Revision parts of the entry
          // assembly's version.
          var version = Assembly.GetEntryAssembly().GetName().Version;
          var assVer = new Version(string.Format("{0}.{1}.{2}", version.Major
            , version.Build
            , version.Revision
            ));

          var text = string.Format("Assembly ver: {0}", assVer);
          if (EnvironmenEtextension.IsETSEnvironment)
            text += " PCB 1610xx.";
          // The report text joins the version line, an optional environment suffix and both memory
          // figures between resource-string fragments, then is shown through the receiver with a
          // no-op callback.
          text = string.Concat(text, ResourceStrings.GetString(-1196757276), privateBytes, ResourceStrings.GetString(-1196758006), totalBytes, ResourceStrings.GetString(-1196757929));

          var mfargs = new MessageBoxEventArgs(ModalLevel.ApplicationModal, MessageBoxIcon.Information, DialogButtons.OK,
            "About Report", ResourceStrings.GetString(-1196778306), text, null, null);
          mfargs.OverrideImage = ImageResources.AboutIcon().ToBitmap();
          _receiver.MessageBoxShow(mfargs, b => { });
        }
      }
      #endregion

      #region WindowCommandBase
      /// <summary>
      /// Base for menu commands that forward to the command of the same name on the active tree's
      /// selected window. Enabled requires the TreeAwareCommandBase conditions plus that window
      /// command existing and being enabled.
      /// </summary>
      internal class WindowCommandBase : TreeAwareCommandBase {
        protected readonly string CommandName;

        public WindowCommandBase(ITypedServiceProvider services, string commandName) : base(services) {
          CommandName = commandName;
        }

        protected override void RefreshEnabledState() {
          base.RefreshEnabledState();

          if (Enabled) {
            var tree = _receiver.GetService<IUIControl>().WindowsTrees.ActiveTree;
            var command = tree.SelectedWindow.UIWindow.Commands[CommandName];
            var enabled = command != null && command.Enabled;
            if (Enabled != enabled)
              Enabled = enabled;
          }
        }

        /// <summary>
        /// Does nothing without an active tree, a selected window or a matching command.
        /// </summary>
        protected override void PerformExecute() {
          var tree = _receiver.GetService<IUIControl>().WindowsTrees.ActiveTree;
          if (tree != null && tree.SelectedWindow != null) {
            var command = tree.SelectedWindow.UIWindow.Commands[CommandName];
            if (command != null)
              ((ICommandExecutor)command).Execute();
          }
        }
      }
      #endregion

      #region OpenFileCommand
      /// <summary>
      /// Open new Raw Data Test tree
      /// </summary>
      internal sealed class OpenFileCommand : ApplicationCommand<ITypedServiceProvider> {
        public OpenFileCommand(ITypedServiceProvider services) : base(services) {
          Enabled = true;
        }
      
        /// <summary>
        /// Lets the user pick one or more files and opens one test data tree per file; only the
        /// first new tree is activated.
        /// </summary>
        protected override void PerformExecute() {

          using (OpenFileDialog dlg = new OpenFileDialog()) {
            dlg.Multiselect = true;
            // FilterIndex is one-based, so 3 preselects the All files entry of the three filter
            // pairs.
            dlg.FilterIndex = 3;
            dlg.RestoreDirectory = true;

            dlg.Filter = "Raw Data Files (*.rda)|*.rda|Raw Data Zipped Files (*.rdx)|*.rdx|All files (*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK) {
              bool IsFirst = true;
              InitTree initTree = null;
              // initTree is created once, on the first file, but it captures the path variable
              // rather than its value. path is reassigned before each
              // PrepareApplicationWindowsTree call, which runs initTree synchronously, so for
              // files a.rda and b.rdx the first tree gets a.rda and the second b.rdx.
              var path = new { fileName = "" };

              foreach (string f in dlg.FileNames) {
                path = new { fileName = f };

                IUIControl control = _receiver.GetService<IUIControl>();
                var tree = control.PrepareApplicationWindowsTree(
                  typeof(RawDataManager.Test.TestDataTree),
                  initTree ?? (initTree = windowsTree => {
                    windowsTree.RootWindow.InitParams = new object[] { path.fileName };
                  }));

                // A tree without a selected window gets its root window activated.
                if (tree.SelectedWindow == null)
                  tree.RootWindow.Activate();

                if (IsFirst) {
                  IsFirst = false;
                  tree.Activate();
                }
              }
            }
          }
        }
      }
      #endregion

      #region CloseMainWindowCommand
      internal sealed class CloseMainWindowCommand : ApplicationCommand<ITypedServiceProvider> {
        public CloseMainWindowCommand(ITypedServiceProvider services) : base(services) {
          Enabled = true;
        }

        /// <summary>
        /// The close passes through OnMainFormClosing, so this starts the staged shutdown rather
        /// than closing directly.
        /// </summary>
        protected override void PerformExecute() {
          _receiver.GetService<IUIControl>().MainWindow.Close();
        }
      }
      #endregion

      #region ShowTestTreeCommand
      internal sealed class ShowTestTreeCommand : ApplicationCommand<ITypedServiceProvider>
      {
        /// <summary>
        /// Needs the controller registered and its mainForm created, because the constructor reads
        /// the menu item from the form; Enabled is refreshed from HasData each time that menu
        /// opens.
        /// </summary>
        public ShowTestTreeCommand(ITypedServiceProvider services) : base(services) {
          Enabled = true;
          var uiService = _receiver.GetService<IUIControl>() as MainWindowController;
          var fcommand = uiService.mainForm.GetMenuItemByName("importFromClipboardMenuItem");

          var cm = (fcommand.ToolStrip as ToolStripDropDownMenu);
          cm.Opening += (c, e) => {
            Enabled = DataImporter.GetInstance().HasData();
          };

        }

        /// <summary>
        /// Opens a test data tree over already imported data and returns without data; the root
        /// window becomes selected if nothing is, then the tree is activated.
        /// </summary>
        protected override void PerformExecute() {
          if (!DataImporter.GetInstance().HasData()) return;

          var uiService = _receiver.GetService<IUIControl>();

          var tree = uiService.PrepareApplicationWindowsTree(
            typeof(RawDataManager.Test.TestDataTree),
            InitializeTree
          );

          if (tree.SelectedWindow == null) {
            tree.SelectedWindow = tree.RootWindow;
          }
          tree.Activate();
        }

        /// <summary>
        /// The root window gets a resource name, no image and a single null init parameter, so it
        /// is bound to no file.
        /// </summary>
        private static void InitializeTree(ApplicationWindowsTree tree) {
          tree.RootWindow.Name = ResourceStrings.GetString(-1196777157);
          tree.RootWindow.Image = null;
          tree.RootWindow.InitParams = new object[1];
        }
      }
      #endregion

      #region GroupingToggleCommand
      /// <summary>
      /// Toggle for grouping the message list; executing only announces CommandState so
      /// OnCommandStateChanged reapplies filter and grouping, and grouping counts as active only
      /// when the state is Checked.
      /// </summary>
      internal sealed class GroupingToggleCommand : BramelorGridCommand {
        public GroupingToggleCommand(ITypedServiceProvider services) : base(services) {
          ShowInGridToolbar = true;
          this.Caption = ResourceStrings.GetString(-1196757782);
          ToolBarButtonsStyle = ToolBarButtonsStyles.Both;
          ((ApplicationCommand<ITypedServiceProvider>)this).Image = ((Image)ImageResources.GroupingImage()).Resize(new Size(16, 16));
        }
        protected override void PerformExecute() {
          OnPropertyChanged("CommandState");
        }

        public bool IsGroupingActive() { return CommandState == CheckState.Checked; }
      }
      #endregion

      #region FirstWindowCommand
      internal sealed class FirstWindowCommand : WindowCommandBase {
        /// <summary>
        /// Forwards to the window command under this resource key; the same key selects candidate
        /// trees when a grid row is clicked.
        /// </summary>
        public FirstWindowCommand(ITypedServiceProvider services) : base(services, ResourceStrings.GetString(-1196769782)) {
          this.Image = (Image)ImageResources.FirstWindowImage();
        }
      }
      #endregion

      #region TreeAwareCommandBase
      /// <summary>
      /// Base for commands enabled only while there is an active tree whose selected window can
      /// show a modal form. The state is computed in the constructor and again on every tree
      /// selection and every dialog-state change. The constructor needs the controller already
      /// registered as IUIControl.
      /// </summary>
      internal abstract class TreeAwareCommandBase : ApplicationCommand<ITypedServiceProvider> {
        public TreeAwareCommandBase(ITypedServiceProvider services) : base(services) {
          var controller = _receiver.GetService<IUIControl>() as MainWindowController;
          RefreshEnabledState();
          controller.WindowsTrees.AfterSelect += (s, e) => {
            RefreshEnabledState();
          };
          services.CanShowDialogEvents().StateChanged += (s, e) => {
            RefreshEnabledState();
          };
        }

        protected virtual void RefreshEnabledState() {
          var controller = _receiver.GetService<IUIControl>() as MainWindowController;
          var tree = controller.WindowsTrees.ActiveTree;
          var enabled = tree != null && tree.SelectedWindow != null && ((Control)tree.SelectedWindow.UIWindow).CanShowDialog(ModalLevel.ModalForm);
          if (Enabled != enabled)
            Enabled = enabled;
        }
      }
      #endregion

      #region SecondWindowCommand
      internal sealed class SecondWindowCommand : WindowCommandBase {
        public SecondWindowCommand(ITypedServiceProvider services) : base(services, ResourceStrings.GetString(-1196781482)) {
          this.Image = (Image)ImageResources.SecondWindowImage();
        }
      }
      #endregion

      #region InfoFilterCommand
      /// <summary>
      /// Filter toggle for messages of type 0; it starts Checked, which keeps those messages
      /// visible.
      /// </summary>
      internal sealed class InfoFilterCommand : BramelorGridCommand {
        public InfoFilterCommand(ITypedServiceProvider services) : base(services) {
          ShowInGridToolbar = true;
          this.Caption = ResourceStrings.GetString(-1196757815);
          ((ApplicationCommand<ITypedServiceProvider>)this).Image = (Image)ImageResources.InfoImage();
          ToolBarButtonsStyle = ToolBarButtonsStyles.Both;
          CommandState = CheckState.Checked;
        }
        protected override void PerformExecute() {
          OnPropertyChanged("CommandState");
        }

        public bool IsActive() { return CommandState == CheckState.Checked; }
      }
      #endregion

      #region SingleInstanceApp
      /// <summary>
      /// Single-instance host: a later launch passes its command line to the running instance, and
      /// the application ends when the main form closes.
      /// </summary>
      internal sealed class SingleInstanceApp : WindowsFormsApplicationBase {
        private ITypedServiceProvider services;

        public SingleInstanceApp(ITypedServiceProvider services) {
          this.services = services;
          IsSingleInstance = true;
          EnableVisualStyles = true;
          ShutdownStyle = ShutdownMode.AfterMainFormCloses;
        }

        /// <summary>
        /// Uses the controller's existing form as the host's main form and copies the command line
        /// into it. It then sizes the form to two thirds of the primary working area: 1920x1040
        /// gives 1280x693 after integer division.
        /// </summary>
        protected override void OnCreateMainForm() {
          var controller = services.GetService<IUIControl>() as MainWindowController;
          MainForm = controller.mainForm;
          controller.mainForm.Args = new string[this.CommandLineArgs.Count];
          this.CommandLineArgs.CopyTo(controller.mainForm.Args, 0);
          MainForm.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width * 2 / 3, Screen.PrimaryScreen.WorkingArea.Height * 2 / 3);
        }
      }
      #endregion

      #region WarningFilterCommand
      /// <summary>
      /// Filter toggle for messages of type 1; it starts Checked, which keeps them visible.
      /// </summary>
      internal sealed class WarningFilterCommand : BramelorGridCommand {
        public WarningFilterCommand(ITypedServiceProvider services) : base(services) {
          ShowInGridToolbar = true;
          this.Caption = ResourceStrings.GetString(-1196760258);
          ((ApplicationCommand<ITypedServiceProvider>)this).Image = (Image)ImageResources.WarningImage();
          ToolBarButtonsStyle = ToolBarButtonsStyles.Both;
          CommandState = CheckState.Checked;
        }
        protected override void PerformExecute() {
          OnPropertyChanged("CommandState");
        }

        public bool IsActive() { return CommandState == CheckState.Checked; }
      }
      #endregion

      #region ThirdWindowCommand
      internal sealed class ThirdWindowCommand : WindowCommandBase {
        public ThirdWindowCommand(ITypedServiceProvider services) : base(services, ResourceStrings.GetString(-1196775915)) {
          this.Image = (Image)ImageResources.ThirdWindowImage();
        }
      }
      #endregion

      #region FourthWindowCommand
      /// <summary>
      /// Unlike the other window commands, this one sets no image.
      /// </summary>
      internal sealed class FourthWindowCommand : WindowCommandBase {
        public FourthWindowCommand(ITypedServiceProvider services) : base(services, ResourceStrings.GetString(-1196781468)) {
        }
      }
      #endregion

      #region DataPresentCommand
      /// <summary>
      /// Additionally requires the importer to report at least one table name.
      /// </summary>
      internal sealed class DataPresentCommand : WindowCommandBase {
        public DataPresentCommand(ITypedServiceProvider services) : base(services, ResourceStrings.GetString(-1196781420)) {
          this.Image = (Image)ImageResources.DataPresentImage();
        }

        protected override void RefreshEnabledState() {
          base.RefreshEnabledState();

          if (Enabled) {
            var enabled = DataImporter.GetInstance().GetTableNames().Length > 0;
            if (Enabled != enabled)
              Enabled = enabled;
          }
        }
      }
      #endregion

      #region FifthWindowCommand
      internal sealed class FifthWindowCommand : WindowCommandBase {
        public FifthWindowCommand(ITypedServiceProvider services) : base(services, ResourceStrings.GetString(-1196781429)) {
          this.Image = (Image)ImageResources.FifthWindowImage();
        }
      }
      #endregion

      #region StartupFileCommand
      /// <summary>
      /// Opens the file named by the first command-line argument in a new test data tree. FileInfo
      /// resolves a relative path against the current directory. The file must exist and its
      /// extension, dot included, must equal one of three resource strings by case-sensitive
      /// comparison; anything else is ignored without a message.
      /// </summary>
      internal sealed class StartupFileCommand : ApplicationCommand<ITypedServiceProvider> {
        public StartupFileCommand(ITypedServiceProvider services) : base(services) {
        }

        protected override void PerformExecute() {
          var controller = _receiver.GetService<IUIControl>() as MainWindowController;
          var filePath = new FileInfo(controller.mainForm.Args[0]).FullName;
          if (File.Exists(filePath)) {
            var extension = Path.GetExtension(filePath);
            if (extension != null
              && (extension == ResourceStrings.GetString(-1196781352)
                || extension == ResourceStrings.GetString(-1196778449)
                || extension == ResourceStrings.GetString(-1196778438))) {
              var tree = controller.PrepareApplicationWindowsTree(
                typeof(RawDataManager.Test.TestDataTree),
                windowsTree => {
                  windowsTree.RootWindow.InitParams = new object[] { filePath };
                });

              if (tree.SelectedWindow == null)
                tree.RootWindow.Activate();
              tree.Activate();
            }
          }
        }
      }
      #endregion

      #region SixthWindowCommand
      internal sealed class SixthWindowCommand : WindowCommandBase {
        public SixthWindowCommand(ITypedServiceProvider services) : base(services, ResourceStrings.GetString(-1196781385)) {
          this.Image = (Image)ImageResources.SixthWindowImage();
        }
      }
      #endregion

      #region ErrorFilterCommand
      /// <summary>
      /// Filter toggle for messages of type 2; it starts Checked, which keeps errors visible.
      /// </summary>
      internal sealed class ErrorFilterCommand : BramelorGridCommand {
        public ErrorFilterCommand(ITypedServiceProvider services) : base(services) {
          ShowInGridToolbar = true;
          this.Caption = ResourceStrings.GetString(-1196757798);
          ((ApplicationCommand<ITypedServiceProvider>)this).Image = (Image)ImageResources.ErrorImage();
          ToolBarButtonsStyle = ToolBarButtonsStyles.Both;
          CommandState = CheckState.Checked;
        }
        protected override void PerformExecute() {
          OnPropertyChanged("CommandState");
        }

        public bool IsActive() { return CommandState == CheckState.Checked; }
      }
      #endregion
    }
    #endregion
  }
}
