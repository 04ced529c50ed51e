/*
 * Starts the admin client. It checks that a user is given, initializes storage settings, and opens
 * and disposes a database connection so that a bad connection fails before any window appears. It
 * then registers a settings container and a UI controller in a typed service container and runs
 * the WinForms message loop on a new STA thread. AdminApplication is the service provider handed
 * to the UI, so components reach settings and the UI through GetService. AdminUIControl owns the
 * main form and allows at most one windows tree, which is created when the form loads. Closing
 * takes two steps: the first Close is cancelled, the trees are closed, and then Close is called
 * again with a quit flag set.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

using BLToolkit.Data;

using Bramelor.Application;

using Bramelor.Application.Settings;

using Bramelor.Admin;

using Bramelor.Data;

using Bramelor.Properties;

using Bramelor.Starter;

using Bramelor.UI;

namespace Bramelor.Admin
{
    /// <summary>
    /// Service provider for the client. GetService works only after Run has created the container,
    /// and before that the field is null.
    /// </summary>
    internal class AdminApplication : ITypedServiceProvider
    {
        private ITypedServiceContainer _serviceContainer;

        /// <summary>
        /// Entry point taking the notifier as a plain object. It is wrapped so that progress text,
        /// user, connection string and application name can be read from it.
        /// </summary>
        public void Run(object notifier)
        {
            Run(new StarterUINotifierWrapper(notifier));
        }

        /// <summary>
        /// All setup runs on the calling thread and can throw, for example when no user is given or
        /// the connection fails. The message loop then runs on a separate thread, so this method
        /// returns as soon as that thread starts.
        /// </summary>
        private void Run(StarterUINotifierWrapper notifier)
        {
            _serviceContainer = new TypedServiceContainer();

            notifier.SetProgressText("Initializing user interface");
            notifier.SetProgressText("Preparing main window");
            InstallSubsystems(notifier);
            notifier.SetProgressText("Starting...");

            var mainThread = new Thread(ThreadRun); // main thread starts here

            mainThread.Name = "BrameLor application main thread";
            // WinForms forms and dialogs need a single-threaded apartment, so the state must be
            // set before Start.
            mainThread.SetApartmentState(ApartmentState.STA);
            mainThread.Start();
        }

        public TService GetService<TService>() where TService : class
        {
            return GetService(typeof(TService)) as TService;
        }

        /// <summary>
        /// Lookups go through the container's IServiceProvider implementation. The generic overload
        /// above returns null when the object found is not a TService.
        /// </summary>
        public object GetService(Type serviceType)
        {
            return ((IServiceProvider)_serviceContainer).GetService(serviceType);
        }

        private void InstallSubsystems(StarterUINotifierWrapper notifier)
        {
            if (string.IsNullOrEmpty(notifier.User))
                throw new Exception("User not specified.");

            StorageSettings.Initialize(notifier.ConnectionString, "SELNETEC");

            var dbManager = new DbManager();
            var conn = dbManager.Connection;
            try
            {
                // The connection is opened only as a check and is disposed right away. An
                // exception from Open leaves Run before the UI thread is started.
                if (conn.State != ConnectionState.Open)
                    conn.Open();
            }
            finally
            {
                if (conn != null)
                    conn.Dispose();
            }

            
            var settingsContainer = new SettingsContainer("Bramelor Ltd", notifier.ApplicationName, "", GetType().FullName, notifier.User);
            // The settings container is disposed when the WinForms application exits, not when
            // this method returns, because settings stay in use for the whole session.
            System.Windows.Forms.Application.ApplicationExit += (x, y) =>
                {
                    settingsContainer.Dispose();
                };

            ISettingsEntries settings = settingsContainer;
            // Settings must be registered before AdminUIControl.Initialize, which reads
            // ISettingsEntries from this provider.
            _serviceContainer.AddService<ISettingsEntries>(settings);

            // LoginInfo/User is read later by the window-title binding, so it must be set before
            // the form loads.
            settings["LoginInfo"].InitSubsettings("ApplicationId", notifier.ApplicationName);
            settings["LoginInfo"].InitSubsettings("User", notifier.User);
            settings["LoginInfo"].InitSubsettings("ConnectionString", notifier.ConnectionString);


            // These calls must come before any form is created, and uiControl.Initialize below
            // creates the main form.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            var uiControl = new AdminUIControl();
            _serviceContainer.AddService<IUIControl>(uiControl);
            // The UI control is registered first so that ThreadRun can fetch it. Initialize builds
            // the main form, but its windows tree is only created when the form loads.
            uiControl.Initialize(this);
        }

        private void ThreadRun()
        {
            // The handler is added on the UI thread before its message loop starts. An unhandled
            // exception shows a modal box with the message, the inner message and technical
            // details. Continue keeps the loop running, and Exit ends the application.
            System.Windows.Forms.Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e)
            {

                MessageBoxEventArgs args2 = new MessageBoxEventArgs(
                                                                            ModalLevel.Application,
                                                                            MessageBoxIcon.Hand,
                                                                            DialogButtons.ContinueExit,
                                                                            "Unhandled exception",
                                                                            e.Exception.Message,
                                                                            e.Exception.InnerException != null ? e.Exception.InnerException.Message : null,
                                                                            (string)null,
                                                                            e.Exception.GetTechnicalInfo());

                DialogPushedButton pushedButton = MessageBoxDialog.ShowModal(args2);

                if (pushedButton == DialogPushedButton.Exit)
                    System.Windows.Forms.Application.Exit();
            };

            // Blocks this thread until the message loop ends, which happens when the main window
            // closes or Application.Exit is called.
            System.Windows.Forms.Application.Run(this.GetService<IUIControl>().MainWindow);            
        }

        public AdminApplication()
        {
        }

        /// <summary>
        /// IUIControl for the admin client. It creates the main form, hosts its single windows tree
        /// and decides whether a close request may go through.
        /// </summary>
        private class AdminUIControl : IUIControl
        {
            private AdminMainForm _mainWindow;
            private ITypedServiceProvider _serviceProvider;
            /// <summary>
            /// Set just before a programmatic Close so that MainWindowClosing lets it through. That
            /// handler clears it again.
            /// </summary>
            private bool _allowQuit = false;
            private ApplicationWindowsTreeCollection _windowsTrees = new ApplicationWindowsTreeCollection();

            public AdminUIControl()
            {
            }

            public void Initialize(ITypedServiceProvider serviceProvider)
            {
                _serviceProvider = serviceProvider;
                _mainWindow = new AdminMainForm();
                _mainWindow.Closing += MainWindowClosing;

                IApplicationCommand fullScreenCommand = new ActivateFullScreen(serviceProvider);
                fullScreenCommand.Image = MainContainer.MainImageCollection[1];
                // The full-screen command is stored as a setting under FullScreenCommand, where
                // the rest of the UI can look it up.
                serviceProvider.GetService<ISettingsEntries>().InitSubsettings("FullScreenCommand", fullScreenCommand);

                _mainWindow.Load += (x, y) =>
                    {
                        // The tree is built in Load, after the form exists. Its image is copied
                        // from its root window and later drives the form icon through the binding
                        // below.
                        ApplicationWindowsTree tree = PrepareApplicationWindowsTree(typeof(AccessControlTree), initTree =>
                            {
                                initTree.Image = initTree.RootWindow.Image;
                            });
                        tree.SelectedWindow = tree.RootWindow;

                        // The title is "user@Bramelor Carrier Suite - text", where text comes from
                        // the host control. For example, user "bob" and text "Users" give
                        // "bob@Bramelor Carrier Suite - Users".
                        Binding textBinding = new Binding("Text", _mainWindow.HostControlInstance, "Text", true);
                        textBinding.Format += (x1, y1) =>
                            {
                                y1.Value = string.Format("{0}@Bramelor Carrier Suite - {1}",
                                    _serviceProvider.GetService<ISettingsEntries>()["LoginInfo"]["User"].Value, y1.Value);
                            };
                        _mainWindow.DataBindings.Add(textBinding);

                        Binding iconBinding = new Binding("Icon", tree, "Image", true);
                        // A null tree image falls back to the Bramelor resource icon. A bitmap is
                        // turned into an Icon through its HICON handle.
                        iconBinding.Format += (x1, y1) =>
                            {
                                if (y1.Value == null)
                                    y1.Value = Resources.Bramelor;
                                else
                                    y1.Value = Icon.FromHandle(((Bitmap)y1.Value).GetHicon());
                            };
                        _mainWindow.DataBindings.Add(iconBinding);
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
            /// Creates the tree, hosts it in the main form and registers it. A second call throws
            /// NotSupportedException because only one tree is allowed.
            /// </summary>
            public ApplicationWindowsTree PrepareApplicationWindowsTree(Type treeType, InitTree initTree)
            {
                if (_windowsTrees != null && _windowsTrees.Count > 0)
                    throw new NotSupportedException("This application allow only one tree.");

                // treeType must be a concrete ApplicationWindowsTree with a public parameterless
                // constructor. Any other type yields null from the as cast.
                ApplicationWindowsTree tree = Activator.CreateInstance(treeType) as ApplicationWindowsTree;
                IHostInstrumentControl hostControl = _mainWindow.InitializeAddTreeHostControl(tree);
                tree.Initialize(_serviceProvider, _windowsTrees, hostControl);
                // initTree runs before the tree joins the collection, so it sees a fully
                // initialized tree that is not yet counted.
                initTree(tree);
                _windowsTrees.Add(tree);

                // When the last tree closes on its own, quitting is allowed and the form is
                // closed, and the closing handler then lets that close through.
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

            private void MainWindowClosing(object sender, CancelEventArgs e)
            {
                if (_allowQuit)
                {
                    _allowQuit = false;
                }
                else
                {
                    // Every close not flagged by _allowQuit is cancelled here first. The steps
                    // below decide whether it goes ahead.
                    e.Cancel = true;

                    // Restores a minimized window so that a busy window or dialog is visible to
                    // the user.
                    if (_mainWindow.WindowState == FormWindowState.Minimized)
                        _mainWindow.WindowState = FormWindowState.Normal;

                    if (ControlExtension.CanShowDialog(_serviceProvider))
                    {
                        // A tree is busy when its selected window cannot show a Tool-level dialog.
                        // Sorting descending on a bool puts the active tree first, then the rest
                        // by Index. For example, trees with Index 2 (active) and 0 are ordered 2,
                        // then 0.
                        ApplicationWindowsTree[] busyTrees = WindowsTrees
                            .Where(t => t.SelectedWindow != null && !ControlExtension.CanShowDialog((Control)t.SelectedWindow.UIWindow, ModalLevel.Tool))
                            .OrderByDescending(t => WindowsTrees.ActiveTree == t)
                            .ThenBy(t => t.Index)
                            .ToArray();

                        if (busyTrees.Length != 0)
                        {
                            // Only the first busy tree is brought forward. The close stays
                            // cancelled, so the user must ask again.
                            ApplicationWindowsTree firstTree = busyTrees.First();
                            firstTree.Activate();
                            ControlExtension.CanShowDialog((Control)firstTree.SelectedWindow.UIWindow, ModalLevel.Tool, true);
                        }
                        else if (_windowsTrees.Count == 0 && ControlExtension.CanShowDialog(_serviceProvider))
                        {
                            e.Cancel = false;
                        }
                        else
                        {
                            // The loop runs over a copy so that the collection can change while
                            // trees close.
                            foreach (ApplicationWindowsTree tree in _windowsTrees.ToArray())
                            {
                                tree.Close(closedTree =>
                                    {
                                        // Each callback checks whether no trees remain. Only then
                                        // is the form closed again with _allowQuit set, which this
                                        // handler lets through.
                                        if (_windowsTrees.Count == 0 && ControlExtension.CanShowDialog(_serviceProvider))
                                        {
                                            _allowQuit = true;
                                            _mainWindow.Close();
                                        }
                                    });
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Main form. A FillControl fills the client area and holds the tree's host control,
            /// and a FullScreenControlManager toggles full-screen mode.
            /// </summary>
            private class AdminMainForm : Form, IFullScreenWindow
            {
                private FullScreenControlManager _fullScreenControlManager;
                private HostControl _hostControl;

                public AdminMainForm()
                {
                    FillControl fillControl = new FillControl();
                    fillControl.Dock = DockStyle.Fill;
                    this.Controls.Add(fillControl);

                    _fullScreenControlManager = new FullScreenControlManager();
                    _fullScreenControlManager.TargetForm = this;

                    Size = new Size(800, 550);
                }

                protected override void OnLoad(EventArgs e)
                {
                    base.OnLoad(e);
                }

                /// <summary>
                /// Finds the FillControl added by the constructor and docks a new host control
                /// inside it. If a menu strip exists, its Enabled state follows the fill control's.
                /// </summary>
                public IHostInstrumentControl InitializeAddTreeHostControl(ApplicationWindowsTree tree)
                {
                    _hostControl = new HostControl(tree);

                    FillControl fillControl = this.Controls.Cast<Control>().First(x => x is FillControl) as FillControl;
                    _hostControl.Dock = DockStyle.Fill;
                    fillControl.Controls.Add(_hostControl);

                    if (MainMenuStrip != null)
                        MainMenuStrip.DataBindings.Add("Enabled", fillControl, "Enabled");

                    return _hostControl;
                }

                /// <summary>
                /// Null until InitializeAddTreeHostControl has run. The title binding reads it only
                /// after the tree is prepared.
                /// </summary>
                public Control HostControlInstance
                {
                    get { return _hostControl; }
                }

                bool IFullScreenWindow.IsFullScreenMode
                {
                    get { return _fullScreenControlManager.IsFullScreenMode; }
                }

                /// <summary>
                /// Works as a toggle: it restores the form when it is in full-screen mode and
                /// maximizes it otherwise.
                /// </summary>
                void IFullScreenWindow.OnFullScreenMode()
                {
                    if (_fullScreenControlManager.IsFullScreenMode)
                        _fullScreenControlManager.Restore();
                    else
                        _fullScreenControlManager.Maximaize();
                }

                private class FillControl : Control
                {
                    public FillControl()
                    {
                    }
                }

                /// <summary>
                /// Host for one windows tree. It contains a HostInstrumentPanel docked to fill it
                /// and exposes that panel and the tree to the tree's code.
                /// </summary>
                private class HostControl : Control, IHostInstrumentControl, IDisposable
                {
                    private HostInstrumentPanel _panel;
                    private ApplicationWindowsTree _windowTree;

                    public HostControl(ApplicationWindowsTree WindowTree)
                    {
                        _windowTree = WindowTree;
                        _panel = new HostInstrumentPanel();
                        _panel.Dock = DockStyle.Fill;
                        Controls.Add(_panel);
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

                    /// <summary>
                    /// The explicit interface property forwards to Control.Parent, so setting it
                    /// reparents this control.
                    /// </summary>
                    Control IHostInstrumentControl.Parent
                    {
                        get { return Parent; }
                        set { Parent = value; }
                    }
                }
            }
        }
    }
}
