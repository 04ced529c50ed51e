using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.Application.Settings;

namespace Bramelor.Tests
{
    // The part of the main program that menu commands use: its services, and the main window that
    // shows each tree a command opens as a tab, as UIControl does.
    internal sealed class MainWindowHost : IUIControl, IDisposable
    {
        private readonly ApplicationMainForm _form = new ApplicationMainForm();
        private readonly ApplicationWindowsTreeCollection _trees = new ApplicationWindowsTreeCollection();
        private readonly SettingsContainer _settings;

        public MainWindowHost()
        {
            Services = new TypedServiceContainer();
            _settings = new SettingsContainer("Bramelor Tests", "MainWindow", null, "Tests", Environment.UserName);
            Services.AddService<ISettingsEntries>(_settings);
            Services.AddService<IUIControl>(this);
            _settings.InitSubsettings("FullScreenCommand", new ActivateFullScreen(Services));
            _form.TraceControl.ServiceProvider = Services;
            _trees.AfterSelect += (sender, e) => _form.TabControl.SelectedTab = _trees.ActiveTree == null ? null : (CTabPage)_trees.ActiveTree.TabPage;
            _form.Size = new System.Drawing.Size(900, 600);
            _form.Show();
            // A virtual display without a window manager makes no window active; the form is given
            // the input focus as a window manager would (the filter form takes the active form as
            // its owner).
            IntPtr display = (IntPtr)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("DisplayHandle", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            XSetInputFocus(display, _form.Handle, 2, IntPtr.Zero);
        }

        [DllImport("libX11")]
        private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

        public TypedServiceContainer Services { get; private set; }

        public Form MainWindow
        {
            get { return _form; }
        }

        public IApplicationWindowsTrees WindowsTrees
        {
            get { return _trees; }
        }

        public ApplicationWindowsTree PrepareApplicationWindowsTree(Type treeType, InitTree initTree)
        {
            ApplicationWindowsTree tree = (ApplicationWindowsTree)Activator.CreateInstance(treeType);
            CTabPage page = new CTabPage(tree);
            _form.TabControl.TabPages.Add(page);
            tree.Initialize(Services, _trees, page);
            initTree(tree);
            _trees.Add(tree);
            return tree;
        }

        // Runs a menu command and gives the tree it opened.
        public ApplicationWindowsTree Run(IApplicationCommand command)
        {
            command.Execute();
            System.Windows.Forms.Application.DoEvents();
            return _trees.ActiveTree;
        }

        public void Dispose()
        {
            _form.Dispose();
            _settings.Dispose();
        }
    }
}
