/*
 * Builds and runs the application's main window. Initialize(serviceProvider) must come first: it
 * stores the provider and opens a per-process IPC remoting endpoint, through which other processes
 * can run commands by type name on the UI thread. The first read of MainWindow then creates the
 * form, fills its task panel from the command node tree, restores its window state, and adds
 * status bar items for a database clock and an update check. Tab selection and the windows tree
 * collection are kept in step in both directions, and closing is cancelled until every tree has
 * been closed.
 */
using System;
using System.Windows.Forms;
using Bramelor.UI;
using System.ComponentModel;
using System.Linq;
using BLToolkit.DataAccess;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Configuration;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using System.Data;
using Bramelor.Application.Settings;

namespace Bramelor.Application
{
    public class UIControl : IUIControl
    {
		/// <summary>
		/// Day-first date with 24-hour time and no seconds.
		/// </summary>
		const string TimePanelFormat = "dd.MM.yyyy HH:mm";
        const int clientTimerInterval = 60000; // 1 minute
        const int serverTimerInterval = 300000; // 5 minutes

		/// <summary>
		/// Stores the provider twice: the instance field serves this object, while the static copy
		/// is the only way the remoting-created RemoteExecuteCommand can reach it.
		/// </summary>
		public void Initialize(ITypedServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
            ServiceProvider = serviceProvider;

            // "RemoteExecuteCommand/Execute", точка выхода для команды
            string channelName = string.Format("{0}:{1}", Path.GetFileName(Assembly.GetEntryAssembly().GetName().CodeBase), Process.GetCurrentProcess().Id);
            // The channel name joins the entry assembly file name and the process id, e.g.
            // "App.exe:4120", so every running instance gets its own IPC port and a caller must
            // know the target process id.
            IpcServerChannel ipc = new IpcServerChannel(channelName);
            // In Singleton mode every client talks to one shared RemoteExecuteCommand, so
            // CommandType and Args set by one caller are what the next Execute from any caller
            // uses.
            ChannelServices.RegisterChannel(ipc, false);
            // регистрация удалённого класса
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemoteExecuteCommand), "RemoteExecuteCommand/Execute", WellKnownObjectMode.Singleton);
        }

        /// <summary>
        /// Static because remoting constructs RemoteExecuteCommand itself; it is set by Initialize
        /// and read on each remote Execute.
        /// </summary>
        private static ITypedServiceProvider ServiceProvider { get; set; }

        /// <summary>
        /// Remote entry object: a client sets CommandType and Args, then calls Execute to run that
        /// command inside this process.
        /// </summary>
        public class RemoteExecuteCommand : MarshalByRefObject, ICommand, ICommandExecutor
        {
            public string CommandType { get; set; }
            public string[] Args { get; set; }

            public void Execute()
            {
                Action action = delegate()
                {
                    // Type.GetType resolves a bare name only in the calling assembly or mscorlib,
                    // so other types need an assembly-qualified name; the type must implement both
                    // IApplicationCommand and ICommandArgs.
                    Type type = Type.GetType(CommandType);
                    if (type == null
                        || !typeof(IApplicationCommand).IsAssignableFrom(type)
                        || !typeof(ICommandArgs).IsAssignableFrom(type))
                        throw new InvalidOperationException(string.Format("Unsupported command type: {0}", CommandType));
                    // Only a public constructor taking ITypedServiceProvider matches; the new
                    // command receives the static provider, then gets Args, then is executed.
                    System.Reflection.ConstructorInfo ctor = type.GetConstructor(new Type[] { typeof(ITypedServiceProvider) });
                    IApplicationCommand command = ctor.Invoke(new object[] { ServiceProvider }) as IApplicationCommand;
                    (command as ICommandArgs).Args = Args;
                    command.Execute();
                };

                // Control.Invoke runs the action on the UI thread and blocks until it finishes, so
                // an exception from the command is rethrown here and travels back to the remote
                // caller.
                var uiControl = ServiceProvider.GetService<IUIControl>();
                if (uiControl.MainWindow.InvokeRequired)
                    uiControl.MainWindow.Invoke(action);
                else
                    action();
            }
        }

        /// <summary>
        /// Builds the form on the first MainWindow read and relies on _serviceProvider having
        /// already been set by the public Initialize.
        /// </summary>
        void Initialize()
        {
            _mainWindow = new ApplicationMainForm();
            _mainWindow.TraceControl.ServiceProvider = _serviceProvider;
            // Handlers are wired before commands and settings load; selection sync runs both ways
            // through TabControlSelectedIndexChanged and WindowsTreesAfterSelect.
            _mainWindow.Closing += new CancelEventHandler(MainWindowClosing);
            _mainWindow.TabControl.SelectedIndexChanged += new EventHandler(TabControlSelectedIndexChanged);
            _windowsTrees.AfterSelect += new EventHandler(WindowsTreesAfterSelect);

            AddCommandsToMainContainer();

            string productName = GetProductName();
            // The title is the logged-in user and the product name, e.g. "user@Bramelor Carrier
            // Suite".
            _mainWindow.Text = string.Format(
                "{0}@{1}",
                _serviceProvider.GetService<ISettingsEntries>()["LoginInfo"]["User"].Value,
                productName);

            var formSettings = _serviceProvider.GetService<ISettingsEntries>()["Forms"]["ApplicationMainForm"];
            // Creates the WindowState entry with Normal as the default when it is absent, scoped
            // to user and machine, so the read below has a value on first run.
            formSettings.InitSubsettings("WindowState", SettingsScope.UserMachine, FormWindowState.Normal);
            _mainWindow.WindowState = formSettings["WindowState"].GetValue<FormWindowState>();
            // This handler runs after MainWindowClosing even when that one cancels, so the state
            // is saved on every close attempt, including a minimized window that handler has just
            // restored to Normal.
            _mainWindow.Closing += (x, y) => formSettings["WindowState"].Value = _mainWindow.WindowState;

            // The placeholder text stays until the first successful server time read.
            ToolStripStatusLabel gmtLabel = new ToolStripStatusLabel() { Text = "GMT ??.??.???? ??:??" };
            gmtLabel.ToolTipText = "GMT time (from SELNETEC server)";
            gmtLabel.MouseHover += delegate
            {
                gmtLabel.GetCurrentParent().ShowBalloon(string.Empty, gmtLabel.ToolTipText, ToolTipIcon.None, AnchorStyles.Left, gmtLabel.Bounds);
            };

            ToolStripStatusLabel updateLabel = new ToolStripStatusLabel();

            // The spring label takes the free width, pushing the version and clock labels to the
            // right end.
            _mainWindow.StatusStrip.Items.Add(new ToolStripStatusLabel() { Text = string.Empty, Spring = true });
            _mainWindow.StatusStrip.Items.Add(updateLabel);
            _mainWindow.StatusStrip.Items.Add(gmtLabel);

            // On every window selection, the selected window's own status items are merged into
            // the strip; passing null clears what was merged before.
            _windowsTrees.AfterSelectWindow += delegate(object x, EventArgs y)
            {
                if (this._windowsTrees.ActiveTree != null && this._windowsTrees.ActiveTree.SelectedWindow != null)
                    _mainWindow.StatusStrip.MergeItems(this._windowsTrees.ActiveTree.SelectedWindow.UIWindow.StatusStripMergeItems);
                else
                    _mainWindow.StatusStrip.MergeItems(null);
            };

            // BLToolkit generates the DataAccessUtils implementation at run time.
            var utils = DataAccessor.CreateInstance<DataAccessUtils>();
            Action updateTimePanel = delegate()
            {
                if (_time != null)
					gmtLabel.Text = "GMT: " + ((DateTime)_time).ToString(TimePanelFormat);
            };

            // The client timer advances the stored time locally each minute without a query, e.g.
            // 10:00 read from the server shows 10:01 after one tick; while _time is null it does
            // nothing.
            clientTimer = new Timer();
            clientTimer.Interval = clientTimerInterval;
            clientTimer.Tick += delegate(object x, EventArgs y)
            {
                if (_time != null)
                {
                    _time = ((DateTime)_time).AddMilliseconds(clientTimerInterval);
                    updateTimePanel();
                }
            };

            // Every five minutes the server time is read again, replacing the locally advanced
            // value, and a version check starts.
            serverTimer = new Timer();
            serverTimer.Interval = serverTimerInterval;
            Action serverTick = delegate()
            {
                try
                {
                    _time = utils.GetServerTime();
                    clientTimer.Start();
                    updateTimePanel();
                }
                catch (Exception)
                {
                    // A failed read keeps the previous _time, so the clock goes on from the last
                    // good value, or stays on the placeholder if none was ever read.
                    Debug.WriteLine("Error while get server time");
                }
            };
            var updateUtil = new UpdateAvailableUtil();
            serverTimer.Tick += (x, y) =>
                {
                    serverTick();
                    updateUtil.CheckVersion();
                };

            // The first read runs synchronously on the UI thread here, but it does not start a
            // version check; the first check only starts on the first server tick, five minutes
            // later.
            serverTick();
            clientTimer.Start();
            serverTimer.Start();

            updateLabel.Text = string.Format("version {0}", updateUtil.ExecutingVersion);
            Action syncUpdateVersion = delegate()
            {
                // The tooltip names the server version whenever it differs, even if it is older;
                // red text and the balloon appear only when the server version is newer.
                if (updateUtil.LastServerVersion != null && updateUtil.ExecutingVersion != updateUtil.LastServerVersion)
                    updateLabel.ToolTipText = string.Format("new version {0}", updateUtil.LastServerVersion);
                else
                    updateLabel.ToolTipText = updateLabel.Text;

                if (updateUtil.LastServerVersion != null && updateUtil.ExecutingVersion < updateUtil.LastServerVersion)
                    updateLabel.ForeColor = Color.Red;

                if (updateUtil.LastServerVersion != null && updateUtil.ExecutingVersion < updateUtil.LastServerVersion)
                {
                    updateLabel.GetCurrentParent().ShowBalloon(
                        "Update available",
                        updateLabel.ToolTipText,
                        ToolTipIcon.Info,
                        AnchorStyles.None,
                        updateLabel.Bounds);
                }
            };
            // No check has finished at this point, so LastServerVersion is null and the tooltip is
            // just the label text.
            syncUpdateVersion();
            // Hovering repeats the update balloon while a newer version is known, and otherwise
            // shows the plain tooltip.
            updateLabel.MouseHover += (x, y) =>
                {
                    if (updateUtil.LastServerVersion != null && updateUtil.ExecutingVersion < updateUtil.LastServerVersion)
                    {
                        updateLabel.GetCurrentParent().ShowBalloon(
                            "Update available",
                            updateLabel.ToolTipText,
                            ToolTipIcon.Info,
                            AnchorStyles.None,
                            updateLabel.Bounds);
                    }
                    else
                    {
                        updateLabel.GetCurrentParent().ShowBalloon(
                            string.Empty,
                            updateLabel.ToolTipText,
                            ToolTipIcon.None,
                            AnchorStyles.None,
                            updateLabel.Bounds);
                    }
                };

            updateLabel.DoubleClickEnabled = true;
            // Offers to update only when dialogs are allowed and a newer version is known.
            updateLabel.DoubleClick += (x, y) =>
            {
                if (_serviceProvider.CanShowDialog() && updateUtil.LastServerVersion != null && updateUtil.ExecutingVersion < updateUtil.LastServerVersion)
                {
                    var mbox = new MessageBoxEventArgs(
                        ModalLevel.Application,
                        MessageBoxIcon.Asterisk,
                        DialogButtons.YesNo,
                        "Update available",
                        "Update now?");
                    _serviceProvider.MessageBoxShow(
                        mbox,
                        result =>
                        {
                            if (result == DialogPushedButton.Yes)
                            {
                                // Close goes through MainWindowClosing, and the application
                                // restarts only if the form actually closed and was disposed, so a
                                // close held back by open trees skips the restart.
                                _mainWindow.Close();
                                if (_mainWindow.IsDisposed)
                                    System.Windows.Forms.Application.Restart();
                            }
                        });
                }
            };
            // CheckComplited fires from the asynchronous delegate's callback on a pool thread, so
            // the label update is marshalled to the UI thread; it fires whether or not the check
            // succeeded.
            updateUtil.CheckComplited += (x, y) =>
                {
                    if (_mainWindow.InvokeRequired)
                        _mainWindow.Invoke(syncUpdateVersion);
                    else
                        syncUpdateVersion();
                };
        }

        private string GetProductName()
        {
            return "Bramelor Carrier Suite";
        }

        /// <summary>
        /// Top-level children of the provider's root node become task items and nested nodes become
        /// child items; the root itself is not shown, and a missing root leaves the panel empty.
        /// </summary>
        private void AddCommandsToMainContainer()
        {
            var taskPanel = _mainWindow.MainContainer;

            // Clicks on items that are not a CommandTaskItem are ignored.
            taskPanel.TaskItemClick += delegate(object sender, MainContainer.TaskItemEventArgs e)
            {
                if (e.TaskItem is CommandTaskItem)
                {
                    (e.TaskItem as CommandTaskItem).CommandsNode.Command.Execute();
                }
            };

            ICommandsNode root = _serviceProvider.GetService<ICommandsNode>();

            if (root != null)
            {
                foreach (ICommandsNode node in root.Childs)
                {
                    CommandTaskItem commandTaskItem = new CommandTaskItem(node);
                    commandTaskItem.Name = node.Command.Caption;
                    taskPanel.TaskItems.Add(commandTaskItem);
                    AddChildsRecursive(commandTaskItem, node);
                }
            }

        }

        private void AddChildsRecursive(CommandTaskItem pcti, ICommandsNode node)
        {
            foreach (ICommandsNode child in node.Childs)
            {
                CommandTaskItem commandTaskItem = new CommandTaskItem(child);

                commandTaskItem.Name = child.Command.Caption;

                pcti.TaskItems.Add(commandTaskItem);

                AddChildsRecursive(commandTaskItem, child);
            }
        }

        /// <summary>
        /// Closing is cancelled unless _allowQuit was set by the final close below; the flag is
        /// reset so that it lets exactly one close through.
        /// </summary>
        private void MainWindowClosing(object sender, CancelEventArgs e)
        {
            if (_allowQuit)
            {
                _allowQuit = false;
                return;
            }

            e.Cancel = true;

            // Restores a minimized window that still has tabs, so the user can see the tree that
            // gets activated or the close dialogs.
            if (_mainWindow.WindowState == FormWindowState.Minimized && _mainWindow.TabControl.TabPages.Count > 0)
                _mainWindow.WindowState = FormWindowState.Normal;

            // When dialogs cannot be shown, the close simply stays cancelled.
            if (_serviceProvider.CanShowDialog())
            {
                // A tree counts as locked when its selected window cannot show a tool-level
                // dialog; the active tree sorts first, then the others by Index.
                var lockedTrees = from t in _windowsTrees
                                    where t.SelectedWindow != null && !t.SelectedWindow.UIWindow.CanShowDialog(ModalLevel.Tool)
                                    orderby WindowsTrees.ActiveTree == t descending, t.Index
                                    select t;

                var tabs = lockedTrees.ToArray();
                if (tabs.Length > 0)
                {
                    // locked tree activate
                    ApplicationWindowsTree tree = tabs.First();
                    // Only the first locked tree is activated and the close stays cancelled, so
                    // the user has to deal with it before trying again.
                    tree.Activate();
                    tree.SelectedWindow.UIWindow.CanShowDialog(ModalLevel.Tool, true);
                }
                else if (_windowsTrees.Count == 0 && _serviceProvider.CanShowDialog())
                {
                    // With no trees open, the close is let through.
                    e.Cancel = false;
                }
                else
                {
                    // close all tabs
                    foreach (ApplicationWindowsTree tree in _windowsTrees.ToArray())
                    {
                        // The loop runs over a snapshot so the collection can change while trees
                        // close; each tree's callback checks whether it was the last, and only
                        // then sets _allowQuit and closes the form again.
                        tree.Close(delegate(ApplicationWindowsTree closedTree)
                        {
                            if (_windowsTrees.Count == 0 && _serviceProvider.CanShowDialog())
                            {
                                _allowQuit = true;
                                _mainWindow.Close();
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the active tree onto the tab control; the inequality check avoids setting the
        /// same page again, which, together with TabControlSelectedIndexChanged mirroring back,
        /// stops the two handlers from echoing each other.
        /// </summary>
        private void WindowsTreesAfterSelect(object sender, EventArgs e)
        {
            if (_windowsTrees.ActiveTree == null)
            {
                if (_mainWindow.TabControl.SelectedTab != null)
                    _mainWindow.TabControl.SelectedTab = null;
            }
            else
            {
                if (_mainWindow.TabControl.SelectedTab != _windowsTrees.ActiveTree.TabPage)
                {
                    _mainWindow.TabControl.SelectedTab = _windowsTrees.ActiveTree.TabPage as CTabPage;
                }
            }

            if (this._windowsTrees.ActiveTree != null && this._windowsTrees.ActiveTree.SelectedWindow != null)
                _mainWindow.StatusStrip.MergeItems(this._windowsTrees.ActiveTree.SelectedWindow.UIWindow.StatusStripMergeItems);
            else
                _mainWindow.StatusStrip.MergeItems(null);
        }

        /// <summary>
        /// Reverse direction: a selected CTabPage makes its tree active, while no selection or a
        /// tab of another type clears the active tree.
        /// </summary>
        private void TabControlSelectedIndexChanged(object sender, EventArgs e)
        {
            CTabPage tab = (sender as TabControl).SelectedTab as CTabPage;
            if (tab == null)
            {
                _windowsTrees.ActiveTree = null;
            }
            else
            {
                if (this._windowsTrees.ActiveTree != tab.ApplicationWindowsTree)
                    _windowsTrees.ActiveTree = tab.ApplicationWindowsTree;
            }
        }

        #region IUIControl Members

        /// <summary>
        /// Lazily builds the form on first read, and this read has to come after
        /// Initialize(serviceProvider).
        /// </summary>
        public Form MainWindow
        {
            get
            {
                if (_mainWindow == null){
                    Initialize();
                }
                return _mainWindow;
            }
        }

        /// <summary>
        /// treeType needs a public parameterless constructor and must derive from
        /// ApplicationWindowsTree. Steps: create the tree, add its tab page, initialize the tree
        /// with provider, collection and page, run the caller's initTree, and only then add it to
        /// the collection, so collection listeners see a fully set up tree. MainWindow must have
        /// been read before, since _mainWindow is used directly.
        /// </summary>
        public ApplicationWindowsTree PrepareApplicationWindowsTree(Type treeType, InitTree initTree)
        {
            ApplicationWindowsTree tree = Activator.CreateInstance(treeType) as ApplicationWindowsTree;
            CTabPage page = new CTabPage(tree);
            TabControl tabControl = _mainWindow.TabControl;
            
            tabControl.TabPages.AddTabSilent(page);

            tree.Initialize(_serviceProvider, _windowsTrees, page);
            initTree(tree);

            _windowsTrees.Add(tree);
            return tree;
        }

        #endregion

        public IApplicationWindowsTrees WindowsTrees
        {
            get
            {
                return _windowsTrees;
            }
        }

        /// <summary>
        /// SYSDATE from SYS.DUAL returns the Oracle database server's current date and time.
        /// </summary>
        public abstract class DataAccessUtils : DataAccessor
        {
            [SqlQuery(@"SELECT SYSDATE FROM SYS.DUAL")]
            public abstract DateTime GetServerTime();
        }

        private ApplicationMainForm _mainWindow;
        private bool _allowQuit = false;
        private ITypedServiceProvider _serviceProvider;
        private ApplicationWindowsTreeCollection _windowsTrees = new ApplicationWindowsTreeCollection();
        /// <summary>
        /// Null until the first successful server read; after that the client timer advances it
        /// locally.
        /// </summary>
        private DateTime? _time;
        private Timer clientTimer;
        private Timer serverTimer;

        /// <summary>
        /// Checks the web server for the latest product version on a background delegate and
        /// reports completion through CheckComplited.
        /// </summary>
        private class UpdateAvailableUtil
        {
            public event EventHandler CheckComplited;
            private WebRequest _successRequest;
            private Version _lastServerVersion;

            public Version ExecutingVersion
            {
                get
                {
                    Version procVersion = Assembly.GetEntryAssembly().GetName().Version;
                    Version version =
                        new Version(string.Format("{0}.{1}.{2}", procVersion.Major, procVersion.Minor,
                            procVersion.Revision));
                    return version;
                }
            }

            public Version LastServerVersion
            {
                get { return _lastServerVersion; }
            }

            public void CheckVersion()
            {
                // The script name is appended directly, so the WebServer setting has to end with a
                // path separator.
                string webServer = ConfigurationSettings.AppSettings["WebServer"];
                string productCode = ConfigurationSettings.AppSettings["ProductCode"];
                string url = string.Format("{0}install.cgi?action=get_version&product_code={1}",
                    webServer, productCode);
                WebRequest request = WebRequest.Create(url);

                Func<WebRequest, bool> asyncVersion = GetVersion;
                AsyncCallback ac = (x) =>
                    {
                        if (CheckComplited != null)
                            CheckComplited(this, EventArgs.Empty);
                    };
                // BeginInvoke runs GetVersion on a thread pool thread, and ac runs after it
                // returns.
                asyncVersion.BeginInvoke(request, ac, null);
            }

            private bool GetVersion(WebRequest request)
            {
                // The lock serializes overlapping checks, so only one request at a time writes
                // _lastServerVersion.
                lock (this)
                {
                    try
                    {
                        using (WebResponse response = request.GetResponse())
                        using (Stream inputStream = response.GetResponseStream())
                        using (TextReader textReader = new StreamReader(inputStream))
                        {
                            string str = textReader.ReadToEnd();

                            // Takes the first three-part number in the response body, and
                            // Groups["0"] is the whole match; no match throws, which the catch
                            // turns into false, leaving the previous version in place.
                            var r = new Regex(@"\d+\.\d+\.\d+");
                            Match m = r.Match(str);
                            if (m.Success)
                            {
                                string strVers = m.Groups["0"].Value;
                                _lastServerVersion = new Version(strVers);
                                _successRequest = request;
                                return true;
                            }
                            else
                            {
                                throw new Exception("Invalid version string");
                            }
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }
        }
    }
}
