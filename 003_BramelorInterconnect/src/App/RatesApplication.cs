/*
 * Starts a desktop rates application from a launcher-supplied notifier. On the caller's thread,
 * Run checks the user, initializes storage, opens a test connection, registers a settings
 * container with login data, and creates the UI control. It then starts an STA thread that runs
 * the Windows Forms message loop on the main form. When the form loads, it builds a single windows
 * tree and binds the form's title and icon to it. Closing the form is first cancelled so the tree
 * can close. The form then closes for real once no trees remain. All parts share services through
 * the typed container that RatesApplication exposes.
 */
namespace Bramelor.Interconnect.App
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Bramelor.Application;
    using Bramelor.Starter;
    using Bramelor.Data;
    using Bramelor.UI;

    /// <summary>
    /// Acts as the service provider handed to the UI control and its trees, and forwards every
    /// lookup to the container built in Run.
    /// </summary>
    class RatesApplication : ITypedServiceProvider
    {
        #region Private Variables

        /// <summary>
        /// Created at the start of Run and then filled with the settings and UI control services,
        /// so lookups only succeed after Run has installed them.
        /// </summary>
        private ITypedServiceContainer _serviceContainer = null;

        #endregion Private Variables

        #region Public Functions
        
        public void Run(object notifier)
        {
            // Wraps the untyped launcher object so the rest of startup can read the user,
            // application name and connection string from it and report progress.
            Run(new StarterUINotifierWrapper(notifier));
        }

        /// <summary>
        /// Startup order matters here: InstallSubsystems must register the IUIControl before the
        /// thread starts, because ThreadRun fetches it immediately. Run returns as soon as the
        /// thread is started and does not wait for the window to close.
        /// </summary>
        private void Run(StarterUINotifierWrapper notifier)
        {
            _serviceContainer = new TypedServiceContainer();
            notifier.SetProgressText("Initializing user interface");

            notifier.SetProgressText("Preparing main window");
            InstallSubsystems(notifier);

            notifier.SetProgressText("Starting...");
            Thread appThread = new Thread(ThreadRun);
            appThread.Name = "BrameLor application main thread";
            // Windows Forms and its dialogs need a single-threaded apartment, so the apartment
            // state is set before Start.
            appThread.SetApartmentState(ApartmentState.STA);
            appThread.Start();
        }
        
        #endregion Public Functions

        #region ITypedServiceProvider Members

        /// <summary>
        /// Returns null rather than throwing when the registered object is not a TService, because
        /// of the "as" cast.
        /// </summary>
        public TService GetService<TService>() where TService : class
        {
            return GetService(typeof(TService)) as TService;
        }
        #endregion ITypedServiceProvider Members

        #region IServiceProvider Members

        public object GetService(Type serviceType)
        {
            return ((IServiceProvider)_serviceContainer).GetService(serviceType);
        }
        #endregion IServiceProvider Members

        #region Private Functions

        /// <summary>
        /// Any exception here propagates out of Run before the UI thread exists. For example, an
        /// empty user makes startup stop without ever showing a window.
        /// </summary>
        private void InstallSubsystems(StarterUINotifierWrapper notifier)
        {
            if (string.IsNullOrEmpty(notifier.User))
                throw new Exception("User not specified.");

            StorageSettings.Initialize(notifier.ConnectionString, "SELNETEC");
            var db = new BLToolkit.Data.DbManager();
            // The connection is opened and then disposed straight away. This makes an unreachable
            // database or a bad connection string fail here, during startup, rather than later
            // inside the UI.
            using (var connection = db.Connection)
            {
                if (connection.State != System.Data.ConnectionState.Open)
                    connection.Open();
            }
            var container = new Bramelor.Application.Settings.SettingsContainer(
                "Bramelor Ltd",
                notifier.ApplicationName,
                "",
                GetType().FullName,
                notifier.User
            );

            // Ties the settings container's lifetime to the message loop, so it is disposed when
            // the application exits.
            Application.ApplicationExit += (x, y) => container.Dispose();

            Bramelor.Application.Settings.ISettingsEntries settings = container;
            // Settings are registered before the UI control is created, because
            // RatesUIControl.Initialize looks them up. The LoginInfo subsettings are filled in
            // with the application name, user and connection string from the notifier. The title
            // binding later reads "User" back from these subsettings.
            _serviceContainer.AddService<Bramelor.Application.Settings.ISettingsEntries>(settings);
            ((Bramelor.Application.Settings.ISettingsEntries)settings["LoginInfo"]).InitSubsettings("ApplicationId", notifier.ApplicationName);
            ((Bramelor.Application.Settings.ISettingsEntries)settings["LoginInfo"]).InitSubsettings("User", notifier.User);
            ((Bramelor.Application.Settings.ISettingsEntries)settings["LoginInfo"]).InitSubsettings("ConnectionString", notifier.ConnectionString);
            var mainControl = new RatesUIControl();
            _serviceContainer.AddService<IUIControl>(mainControl);
            mainControl.Initialize(this);

        }

        /// <summary>
        /// Runs on the STA thread. It installs a global handler for exceptions thrown on the UI
        /// thread, then blocks in Application.Run until the main form closes.
        /// </summary>
        private void ThreadRun()
        {
            Application.ThreadException +=
                (sender, e) =>
                {
                    // The dialog shows the exception message, the inner exception message when
                    // there is one, and the technical details from GetTechnicalInfo.
                    MessageBoxEventArgs args = new MessageBoxEventArgs(
                        ModalLevel.Global,
                        MessageBoxIcon.Error,
                        DialogButtons.Close,
                        "Unhandled exception",
                        e.Exception.Message,
                        e.Exception.InnerException != null ? e.Exception.InnerException.Message : null,
                        null,
                        e.Exception.GetTechnicalInfo());

                    // Only pressing Close ends the application. Any other result returns to the
                    // message loop and the application keeps running.
                    DialogPushedButton pushedButton = MessageBoxDialog.ShowModal(args);
                    if (pushedButton == DialogPushedButton.Close)
                        Application.Exit();
                };

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(GetService<IUIControl>().MainWindow);
        }

        #endregion Private Functions

        #region Inner Classes

        /// <summary>
        /// Owns the main form and the windows tree collection. It also runs the two-stage shutdown
        /// that lets trees close before the form does.
        /// </summary>
        private class RatesUIControl : IUIControl
        {
            #region Private Variables

            /// <summary>
            /// One-shot flag. When true, the next Closing event is allowed through, and the handler
            /// resets the flag to false.
            /// </summary>
            private Boolean _allowQuit = false;

            private RatesMainForm _mainWindow;

            private ApplicationWindowsTreeCollection _windowsTrees = new ApplicationWindowsTreeCollection();
            private ITypedServiceProvider _serviceProvider;

            #endregion Private Variables

            #region Public Functions

            public void Initialize(ITypedServiceProvider serviceProvider)
            {
                _serviceProvider = serviceProvider;
                _mainWindow = new RatesMainForm();

                _mainWindow.Closing += MainWindowClosing;

                // The same variable is reused for two commands. Each command gets image 1 and is
                // stored in the settings under its own subsetting name.
                IApplicationCommand fscCommand = new ActivateFullScreen(serviceProvider);
                fscCommand.Image = MainContainer.MainImageCollection[1];
                serviceProvider.GetService<Bramelor.Application.Settings.ISettingsEntries>().InitSubsettings("FullScreenCommand", fscCommand);

                fscCommand = new Bramelor.UI.ActivateAutoStartProfilerCommand(serviceProvider);
                fscCommand.Image = MainContainer.MainImageCollection[1];
                serviceProvider.GetService<Bramelor.Application.Settings.ISettingsEntries>().InitSubsettings("AutoStartProfilerCommand", fscCommand);

                // The tree is built in the Load handler, which runs on the UI thread when
                // Application.Run first shows the form.
                _mainWindow.Load +=
                    (x, y) =>
                    {
                        var tree = PrepareApplicationWindowsTree(typeof(ImportRatesTree),
                           initTree =>
                           {
                               // Copies the root window's image onto the tree. The icon binding
                               // below reads that image through the tree's Image property.
                               initTree.Image = initTree.RootWindow.Image;
                           }
                        );
                        // Single throws unless exactly one child of the root window is an
                        // ImportRatesInfrastructure.
                        tree.RootWindow.Childs.Single(z => z is ImportRatesInfrastructure).Activate();
                        // The form title follows the host control's Text, shown as "user@Bramelor
                        // Carrier Suite - text". For example, user "ann" and text "Import" give
                        // "ann@Bramelor Carrier Suite - Import".
                        var binding = new Binding("Text", _mainWindow.HostControlInstance, "Text", true);
                        binding.Format += (x1, y1) =>
                        {
                            y1.Value = string.Format("{0}@Bramelor Carrier Suite - {1}",
                                ((Bramelor.Application.Settings.ISettingsEntries)_serviceProvider.GetService<Bramelor.Application.Settings.ISettingsEntries>()["LoginInfo"])["User"].Value, y1.Value);
                        };
                        _mainWindow.DataBindings.Add(binding);

                        // A null tree image falls back to the resource icon. Otherwise the bitmap
                        // is converted through an icon handle.
                        binding = new Binding("Icon", tree, "Image", true);
                        binding.Format +=
                            (x1, y1) =>
                            {
                                if (y1.Value == null)
                                    y1.Value = Bramelor.Interconnect.Properties.Resources.Bramelor;
                                else
                                    y1.Value = Icon.FromHandle(((Bitmap)y1.Value).GetHicon());
                            };

                        _mainWindow.DataBindings.Add(binding);
                    };
            }

            public Form MainWindow
            {
                get { return _mainWindow; }
            }

            public IApplicationWindowsTrees WindowsTrees
            {
                get { return _windowsTrees; }
            }

            /// <summary>
            /// Builds a tree of the given type and gives it a host control inside the main form. It
            /// runs the caller's init callback, then adds the tree to the collection. A second call
            /// throws once any tree is present.
            /// </summary>
            public ApplicationWindowsTree PrepareApplicationWindowsTree(Type treeType, InitTree initTree)
            {
                if (_windowsTrees != null && _windowsTrees.Count > 0)
                    throw new NotSupportedException("This application allow only one tree.");

                ApplicationWindowsTree tree = Activator.CreateInstance(treeType) as ApplicationWindowsTree;
                IHostInstrumentControl hostControl = _mainWindow.InitializeAddTreeHostControl(tree);

                tree.Initialize(_serviceProvider, _windowsTrees, hostControl);
                initTree(tree);

                _windowsTrees.Add(tree);
                // When a tree reports that it closed and the collection is empty, the quit flag is
                // set and the form is closed again, so MainWindowClosing lets this close go
                // through.
                tree.Closed += (x, y) =>
                {
                    if (_windowsTrees.Count == 0)
                    {
                        _allowQuit = true;
                        _mainWindow.Close();
                    }
                };

                return tree;
            }
            #endregion Public Functions

            #region Private Functions

            /// <summary>
            /// The first close request, for example from File &gt; Exit, is cancelled and a
            /// minimized form is restored. If a dialog can be shown, the handler does one of three
            /// things. It activates a tree that is busy, or it lets the close proceed when no trees
            /// exist. Otherwise it asks every tree to close, and the last one to close re-closes
            /// the form with _allowQuit set.
            /// </summary>
            private void MainWindowClosing(object sender, CancelEventArgs e)
            {
                if (_allowQuit)
                {
                    _allowQuit = false;
                    return;
                }

                e.Cancel = true;

                if (_mainWindow.WindowState == FormWindowState.Minimized)
                    _mainWindow.WindowState = FormWindowState.Normal;

                if (ControlExtension.CanShowDialog(_serviceProvider))
                {

                    // Picks trees whose selected window cannot show a local modal dialog. The
                    // active tree comes first, then the rest in order of index. For example, if
                    // tree 0 and the active tree 1 both qualify, tree 1 is activated.
                    var orderedTrees = WindowsTrees.Where(t => t.SelectedWindow != null && !t.SelectedWindow.UIWindow.CanShowDialog(ModalLevel.Local)).
                        OrderByDescending(t => WindowsTrees.ActiveTree == t).ThenBy(t => t.Index);
                    // The ordered query is turned into an array, so Any and First both work on the
                    // same evaluated result.
                    var enumerable = orderedTrees as System.Collections.Generic.IEnumerable<ApplicationWindowsTree> as ApplicationWindowsTree[] ?? orderedTrees.ToArray();
                    
                    if (enumerable.Any())
                    {
                        enumerable.First().Activate();
                        return;
                    }
                        
                    if ((_windowsTrees.Count == 0) && ControlExtension.CanShowDialog(_serviceProvider))
                    {
                        e.Cancel = false;
                        return;
                    }
                    
                    // Takes a snapshot, because closing a tree can change _windowsTrees while the
                    // loop is running.
                    var closingTrees = _windowsTrees.ToArray();
                                                                
                    foreach (var closingTree in closingTrees)
                    {
                        // The callback checks the live collection instead of counting callbacks.
                        // So only the callback that finds it empty, with dialogs allowed, triggers
                        // the final close.
                        var closingTree1 = closingTree;
                        closingTree1.Close(closedTree =>
                                           {
                                               if ((_windowsTrees.Count == 0) && ControlExtension.CanShowDialog(_serviceProvider))
                                               {
                                                   _allowQuit = true;
                                                   _mainWindow.Close();
                                               }
                                           });
                    }
                }
            }

            #endregion Private Functions

            #region Inner Classes

            private class RatesMainForm : Form, Bramelor.UI.IFullScreenWindow
            {
                #region Private Variables

                /// <summary>
                /// Required designer variable.
                /// </summary>
                private System.ComponentModel.IContainer components = null;

                FullScreenControlManager _fullScreenControlManager;

                HostControl _hostControl;

                #endregion Private Variables

                #region Public Functions

                /// <summary>
                /// Builds the form: a docked fill panel that later holds the tree host, a File &gt;
                /// Exit item that goes through MainWindowClosing, and the full-screen manager, at a
                /// starting size of 800 by 550.
                /// </summary>
                public RatesMainForm()
                {
                    // 
                    // panel
                    // 
                    var panel = new FillControl(); 
                    panel.Dock = DockStyle.Fill;
                    Controls.Add(panel);

                    MainMenuStrip = new MenuStrip();
                    ToolStripMenuItem menu = MainMenuStrip.Items.Add("File") as ToolStripMenuItem;
                    menu.DropDownItems.Add("Exit").Click += (x, y) => Close();

                    _fullScreenControlManager = new FullScreenControlManager();
                    _fullScreenControlManager.TargetForm = this;

                    Size = new System.Drawing.Size(800, 550);
                }

                protected override void OnLoad(EventArgs e)
                {
                    base.OnLoad(e);
                }


                /// <summary>
                /// Each call replaces _hostControl, which HostControlInstance and the title binding
                /// read. The menu strip's Enabled property is bound to the fill panel's Enabled
                /// property, so disabling the panel also disables the menu.
                /// </summary>
                public IHostInstrumentControl InitializeAddTreeHostControl(ApplicationWindowsTree tree)
                {
                    _hostControl = new HostControl(tree);
                    // First relies on the constructor having added the FillControl. Without it,
                    // this call would throw.
                    FillControl panel = Controls.Cast<Control>().First(x => x is FillControl) as FillControl;
                    _hostControl.Dock = DockStyle.Fill;
                    panel.Controls.Add(_hostControl);
                    if (MainMenuStrip != null)
                        MainMenuStrip.DataBindings.Add("Enabled", panel, "Enabled");

                    return _hostControl;
                }

                public Control HostControlInstance
                {
                    get { return _hostControl; }
                }
                #endregion Public Functions

                #region IFullScreenWindow Members

                bool IFullScreenWindow.IsFullScreenMode
                {
                    get { return _fullScreenControlManager.IsFullScreenMode; }
                }

                /// <summary>
                /// Toggles the mode: full screen is restored to normal, and normal is maximized
                /// through the manager.
                /// </summary>
                void IFullScreenWindow.OnFullScreenMode()
                {
                    if (_fullScreenControlManager.IsFullScreenMode)
                        _fullScreenControlManager.Restore();
                    else
                    {
                        _fullScreenControlManager.Maximaize();
                    }
                }
                #endregion IFullScreenWindow Members

                #region Inner Classes

                class FillControl : System.Windows.Forms.Control
                {
                }

                /// <summary>
                /// Holds the tree and a HostInstrumentPanel that fills the control. The interface's
                /// Parent property reads and writes the control's own parent in the form.
                /// </summary>
                class HostControl : System.Windows.Forms.Control, IHostInstrumentControl
                {
                    #region Private Variables

                    HostInstrumentPanel _panel = null;

                    ApplicationWindowsTree _windowTree = null;

                    #endregion Private Variables

                    #region Public Functions

                    public HostControl(ApplicationWindowsTree WindowTree)
                    {
                        _windowTree = WindowTree;

                        _panel = new HostInstrumentPanel();
                        _panel.Dock = System.Windows.Forms.DockStyle.Fill;

                        Controls.Add(_panel);
                        // Brings the panel to the front so it sits on top of any other child
                        // controls in the z-order.
                        _panel.BringToFront();
                    }

                    public ApplicationWindowsTree ApplicationWindowsTree
                    {
                        get { return _windowTree; }
                    }

                    public HostInstrumentPanel Panel
                    {
                        get { return _panel; }
                    }

                    public Control ParentControl
                    {
                        get { return Parent; }
                    }

                    Control IHostInstrumentControl.Parent
                    {
                        get { return Parent; }
                        set { Parent = value; }
                    }

                    #endregion Public Functions
                }
                #endregion Inner Classes
            }
            #endregion Inner Classes
        }
        #endregion Inner Classes
    }
}
