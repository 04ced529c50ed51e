using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLToolkit.Data;
using Bramelor.Application;
using Bramelor.Application.Settings;
using Bramelor.UI;
using Xunit;

namespace Bramelor.Tests
{
    // The main program's start as BramelorApplication makes it: the command tree from the menu rows
    // of the database, the main window built from it by UIControl, a command opening its tab.
    [Collection("Menu rows")]
    public class StartTests
    {
        static StartTests()
        {
            TestDatabase.Initialize();
        }

        public class SampleWindow : ApplicationWindow
        {
        }

        public class SampleTree : ApplicationWindowsTree
        {
            public SampleTree()
            {
                RootWindow = new ApplicationWindowInfrastructure<SampleWindow>(this);
                RootWindow.Name = "Sample window";
            }
        }

        public class OpenSample : ActivateTaskBase
        {
            public OpenSample(ITypedServiceProvider receiver)
                : base(receiver)
            {
                _treeType = typeof(SampleTree);
                Caption = "Open sample";
            }
        }

        private static string[] Names(TaskItem item)
        {
            return item.TaskItems.Cast<TaskItem>().Select(child => child.Name).ToArray();
        }

        [Fact]
        public void AStartThatFailsReportsTheErrorAndEndsWithExitCodeOne()
        {
            TextWriter error = Console.Error;
            StringWriter report = new StringWriter();
            Console.SetError(report);
            try
            {
                Assert.Equal(1, Bramelor.Starter.Program.Main(new[] { "Bramelor.Application.NoSuchApplication" }));
            }
            finally
            {
                Console.SetError(error);
            }
            Assert.Contains("Bramelor.Application.NoSuchApplication", report.ToString());
            Assert.Contains("<TechnicalInformationAboutError>", report.ToString());
        }

        [Fact]
        public void TheMainWindowShowsTheMenuRowsAndACommandOpensItsTab()
        {
            string top = "S" + Guid.NewGuid().ToString("N");
            const string user = "start-tester";
            TestDatabase.Execute("insert into selnetec.wnb_command_groups (code, name, parent_code) values (:p0, 'Start tools', null), (:p1, 'Diagnostics', :p0), (:p2, 'Empty', :p0), (:p3, 'Hidden', :p2)",
                top, top + ".1", top + ".2", top + ".2.1");
            TestDatabase.Execute("insert into selnetec.wnb_menu_commands (entry_point, group_code) values ('Bramelor.Tests.StartTests+OpenSample, Bramelor.Tests', :p0), ('Bramelor.Application.TraceControl+ActivateTrace, Bramelor', :p1), ('Bramelor.Application.TraceControl+ActivateTrace, Bramelor', :p2)",
                top, top + ".1", top + ".2.1");
            try
            {
                TypedServiceContainer services = new TypedServiceContainer();
                using (SettingsContainer settings = new SettingsContainer("Bramelor Ltd", "Bramelor.Tests", "", typeof(StartTests).FullName, user))
                {
                    services.AddService<ISettingsEntries>(settings);
                    settings["LoginInfo"].InitSubsettings("User", user);
                    settings.InitSubsettings("FullScreenCommand", new ActivateFullScreen(services));

                    CommandsBase root = new CommandsBase(null, null);
                    Type builderType = typeof(CommandsBase).Assembly.GetType("Bramelor.Application.Menu.MenuBuilder");
                    object builder = Activator.CreateInstance(builderType, services);
                    builderType.GetMethod("BuildTree").Invoke(builder, new object[] { root });
                    services.AddService<ICommandsNode>(root);
                    UIControl ui = TestShell.NewUIControl(services);
                    services.AddService<IUIControl>(ui);

                    using (ApplicationMainForm form = (ApplicationMainForm)ui.MainWindow)
                    {
                        form.Show();
                        Assert.Equal(user + "@Bramelor Carrier Suite", form.Text);

                        // Subgroups first, then the group's own commands; a group without commands of
                        // its own is left out with everything under it.
                        TaskItem tools = form.MainContainer.TaskItems.Cast<TaskItem>().Single(item => item.Name == "Start tools");
                        Assert.Equal(new[] { "Diagnostics", "Open sample" }, Names(tools));
                        Assert.Equal(new[] { "Trace" }, Names(tools.TaskItems[0]));

                        typeof(MainContainer).GetMethod("OnTaskItemMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(form.MainContainer, new object[] { new MainContainer.TaskItemEventArgs(tools.TaskItems[1]) });
                        System.Windows.Forms.Application.DoEvents();

                        TabPage tab = form.TabControl.SelectedTab;
                        Assert.Equal("Sample window", tab.Text);
                        Assert.IsType<SampleWindow>(((CTabPage)tab).ApplicationWindowsTree.SelectedWindow.UIWindow);
                        Assert.True(form.StatusStrip.Visible);
                        Assert.Matches(@"^GMT: \d\d\.\d\d\.\d{4} \d\d:\d\d$", form.StatusStrip.Items.Cast<ToolStripItem>().Last().Text);

                        // Closing the window closes its tabs first, then the window.
                        form.Close();
                        Assert.Equal(0, ui.WindowsTrees.Count());
                        Assert.True(form.IsDisposed);
                    }
                }
            }
            finally
            {
                TestDatabase.Execute("delete from selnetec.wnb_menu_commands where group_code like :p0", top + "%");
                TestDatabase.Execute("delete from selnetec.wnb_command_groups where code like :p0", top + "%");
            }
        }
    }
}
