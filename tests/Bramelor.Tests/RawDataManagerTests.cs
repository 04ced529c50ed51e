using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.Application.Settings;
using Bramelor.UI;
using Bramelor.UI.Editors;
using Bramelor.UI.Grid;
using RawDataManager;
using RawDataManager.Test;
using Xunit;

namespace Bramelor.Tests
{
    // RawDataManager's windows (005). The launcher runs DataManagerApplication only when its
    // companion grants access, which it never does here; the tests create DataManagerApplication
    // as the launcher does after a granted answer.
    public class RawDataManagerTests
    {
        static RawDataManagerTests()
        {
            TestPaths.UseTemporaryApplicationData();
        }

        // Start as the launcher calls it, less its last step (Run hands the window to the message
        // loop until it closes). The program registers the full screen command that every data
        // window reads under a hidden setting name; the test registers it under the name the
        // windows read.
        private static IUIControl StartMainWindow()
        {
            Type type = typeof(DataImporter).Assembly.GetType("RawDataManager.DataManagerApplication");
            object application = Activator.CreateInstance(type, true);
            type.GetMethod("InitializeDefaultSettings", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(application, null);
            ITypedServiceProvider services = (ITypedServiceProvider)application;
            services.GetService<ISettingsEntries>().InitSubsettings("FullScreenCommand", new ActivateFullScreen(services));
            IUIControl control = services.GetService<IUIControl>();
            control.MainWindow.Show();
            System.Windows.Forms.Application.DoEvents();
            return control;
        }

        // The program has one main window, which it closes only at its end. A test's window closes
        // its tabs, since the main menu's window commands follow the dialog state of every window
        // opened, and is hidden rather than disposed: disposing its message list would close the
        // container's message view that the next test's window shows.
        private static void Close(IUIControl control)
        {
            foreach (ApplicationWindowsTree tree in control.WindowsTrees.ToArray())
                tree.Close();
            System.Windows.Forms.Application.DoEvents();
            control.MainWindow.Hide();
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 400 && !done(); i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(25);
            }
            Assert.True(done());
        }

        private static DataTable Load(string text, string name)
        {
            DataImporter importer = DataImporter.GetInstance();
            DataImporter.ImportSettings settings = importer.GetSettings();
            settings.SetListSeparator(",");
            typeof(DataImporter).GetMethod("ImportCsv", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(importer, new object[] { new StringReader(text), settings, name, null });
            return importer.GetContainer().Tables[name];
        }

        // A tab with its data window on a container table, as the dialogs open their results.
        private static Loader OpenTab(IUIControl control, string tableName)
        {
            ApplicationWindowsTree tree = control.PrepareApplicationWindowsTree(typeof(TestDataTree), t => t.RootWindow.InitParams = new object[] { tableName });
            tree.RootWindow.Activate();
            tree.Activate();
            System.Windows.Forms.Application.DoEvents();
            return (Loader)tree.RootWindow.UIWindow;
        }

        private static void Run(Loader loader, int commandName)
        {
            string name = (string)typeof(DataImporter).Assembly.GetType("ResourceStrings").GetMethod("GetString").Invoke(null, new object[] { commandName });
            loader.Commands[name].Execute();
            System.Windows.Forms.Application.DoEvents();
        }

        // The table the active tab shows.
        private static DataTable Shown(IUIControl control)
        {
            string name = (string)control.WindowsTrees.ActiveTree.RootWindow.InitParams[0];
            return DataImporter.GetInstance().GetContainer().Tables[name];
        }

        private static string[] Column(DataTable table, string column)
        {
            return table.Rows.Cast<DataRow>().Select(row => Convert.ToString(row[column])).ToArray();
        }

        private static string[] Shown(BramelorGrid grid, string column)
        {
            DataGridView view = GridTests.Find<DataGridView>(grid).First();
            int index = view.Columns[column].Index;
            return Enumerable.Range(0, view.RowCount).Select(i => Convert.ToString(view[index, i].Value)).ToArray();
        }

        private static void AddMessage(string message, int type)
        {
            RawDataContainer.MessageListDataTable messages = DataImporter.GetInstance().GetContainer().MessageList;
            RawDataContainer.MessageListRow row = messages.NewMessageListRow();
            row.Message = message;
            row.CodDescr = type.ToString();
            row.MessageType = type;
            messages.Rows.Add(row);
        }

        [Fact]
        public void TheMainWindowListsTheMessagesAndGroupsThem()
        {
            IUIControl control = StartMainWindow();
            Form form = control.MainWindow;
            try
            {
                Assert.Equal(new[] { "&File", "Services", "He&lp" }, form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(item => item.Text));
                Assert.Equal(new[] { "&Open...", "Import From Clipbord", "", "Save As...", "Export...", "", "E&xit" },
                    ((ToolStripMenuItem)form.MainMenuStrip.Items[0]).DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));

                BramelorGrid grid = GridTests.Find<BramelorGrid>(form).Single(g => g.Name == "messageListGrid");
                DataImporter.GetInstance().GetContainer().MessageList.Rows.Clear();
                AddMessage("Price is negative", 2);
                AddMessage("Code is new", 0);
                AddMessage("Price is negative", 2);
                AddMessage("Rate increased", 1);
                System.Windows.Forms.Application.DoEvents();
                Assert.Equal(new[] { "Price is negative", "Code is new", "Price is negative", "Rate increased" }, Shown(grid, "bramelorGrigComboEditColumn4"));
                // Each row shows the image of its severity: information, warning, error.
                Assert.Equal(new[] { "2", "0", "2", "1" }, Shown(grid, "bramelorGridImageColumn1"));

                // The grouping box of the list's tool bar puts the messages of one text under one row.
                CheckBox grouping = GridTests.Find<CheckBox>(grid).Single(box => box.Tag.GetType().Name == "GroupingToggleCommand");
                grouping.Checked = true;
                System.Windows.Forms.Application.DoEvents();
                Assert.Equal(new[] { "Price is negative", "Code is new", "Rate increased" }, Shown(grid, "bramelorGrigComboEditColumn4"));
                ListController<RawDataContainer.MessageListRow> list = (ListController<RawDataContainer.MessageListRow>)grid.SourceController;
                Assert.Equal(new[] { 2, 1, 1 }, list.Rows.Select(row => ((RawDataContainer.MessageListRow)row.RowValue).Childs.Count));

                grouping.Checked = false;
                System.Windows.Forms.Application.DoEvents();
                Assert.Equal(4, Shown(grid, "bramelorGrigComboEditColumn4").Length);
            }
            finally
            {
                Close(control);
            }
        }
        // Services > Merge Objects: the data window's pairing dialog joins its table with another
        // on a column and opens the result in a tab of its own.
        [Fact]
        public void PairingTwoTablesOpensTheJoinedTable()
        {
            IUIControl control = StartMainWindow();
            try
            {
                DataTable rates = Load("Code,Rate\n44,0.05\n49,0.07\n33,0.09\n", RawDataTests.NewName("rates.csv"));
                DataTable zones = Load("Prefix,Zone\n44,Europe\n49,Europe\n", RawDataTests.NewName("zones.csv"));
                OpenTab(control, zones.TableName);
                Loader loader = OpenTab(control, rates.TableName);

                Run(loader, -1196769782);
                TableComparisonDialog dialog = loader.Parent.Controls.OfType<TableComparisonDialog>().Single();
                Assert.Equal(rates.TableName, Field<ComboEdit>(dialog, "comboEditData1").Value);
                Field<ComboEdit>(dialog, "comboEditData2").Value = zones.TableName;
                Assert.Same(zones.Columns["Prefix"], Field<ComboEdit>(dialog, "comboEditAttrib2").Value);
                int tabs = control.WindowsTrees.Count();
                Field<CButton>(dialog, "buttonExecute").PerformClick();

                WaitFor(() => control.WindowsTrees.Count() == tabs + 1);
                DataTable result = Shown(control);
                Assert.Equal(new[] { "44", "49", "33" }, Column(result, "Code"));
                Assert.Equal(new[] { "Europe", "Europe", "" }, Column(result, zones.TableName + "_Zone"));
            }
            finally
            {
                Close(control);
            }
        }

        // Services > Compare tariffs: the reconciliation of the four selected columns (key and
        // amount of each side) opens in a tab of its own, with its data window.
        [Fact]
        public void ComparingTariffsOpensTheResultInItsWindow()
        {
            IUIControl control = StartMainWindow();
            try
            {
                DataTable rates = Load("Code,Rate,Code2,Rate2\n44,0.05,44,0.05\n49,0.07,49,0.08\n33,0.09,7,0.01\n", RawDataTests.NewName("tariffs.csv"));
                Loader loader = OpenTab(control, rates.TableName);
                Field<DataGridView>(loader, "dataGridView").SelectAll();

                Run(loader, -1196775915);

                Loader result = (Loader)control.WindowsTrees.ActiveTree.SelectedWindow.UIWindow;
                Assert.Equal(Shown(control).Rows.Count, Field<DataGridView>(result, "dataGridView").RowCount);
                Assert.NotSame(loader, result);
            }
            finally
            {
                Close(control);
            }
        }

        // Services > Join with ITC tariffs: the tables in rate format are merged on their
        // nomenclature code, one row per code, in a tab of their own.
        [Fact]
        public void JoiningWithItcTariffsMergesTheRowsOfOneCode()
        {
            IUIControl control = StartMainWindow();
            try
            {
                DataTable rates = Load("NomenclatureCode,Dial_code,Price1\n101,44,0.05\n102,49,0.07\n101,44,0.05\n", RawDataTests.NewName("itc.csv"));
                Loader loader = OpenTab(control, rates.TableName);
                int tabs = control.WindowsTrees.Count();

                Run(loader, -1196781420);
                // The container's tables start in the right list, once; those moved to the left one load.
                TableLoadDialog dialog = loader.Parent.Controls.OfType<TableLoadDialog>().Single();
                Assert.Equal(0, Field<BramelorGrid>(dialog, "gridDataSources").SourceController.Rows.Count);
                Assert.Equal(DataImporter.GetInstance().GetTableNames().Length, Field<BramelorGrid>(dialog, "gridResultSources").SourceController.Rows.Count);
                Field<CButton>(dialog, "buttonRemoveAllSelection").PerformClick();
                Field<CButton>(dialog, "buttonLoad").PerformClick();

                WaitFor(() => control.WindowsTrees.Count() == tabs + 1);
                Assert.Equal(new[] { "101", "102" }, Column(Shown(control), "NomenclatureCode"));
            }
            finally
            {
                Close(control);
            }
        }

        // File > Save As...: a file name, then the dialog's culture and separator ("System" is the
        // list separator of the system's culture); the table is written to the file as CSV.
        [Fact]
        public void SavingAsWritesTheTableToTheChosenFile()
        {
            IUIControl control = StartMainWindow();
            string file = RawDataTests.NewName(".csv");
            try
            {
                DataTable rates = Load("Code,Country,Rate\n44,UK,0.05\n49,DE,0.07\n33,FR,0.09\n", RawDataTests.NewName("save.csv"));
                Loader loader = OpenTab(control, rates.TableName);
                SaveAs(loader, file);
                SaveAsDialog dialog = loader.Parent.Controls.OfType<SaveAsDialog>().Single();
                Field<RadioButton>(dialog, "systemListSeparatorButton").Checked = true;
                Field<CButton>(dialog, "okButton").PerformClick();

                string[] lines = File.ReadAllLines(file);
                Assert.Equal(4, lines.Length);
                Assert.Contains("Country", lines[0]);
                string separator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                Assert.Equal(new[] { "\"49\"", "\"DE\"", "\"0.07\"" }, lines[2].Split(new[] { separator }, StringSplitOptions.None));
            }
            finally
            {
                Close(control);
                File.Delete(file);
            }
        }

        // With the dialog's "always shows" box unchecked, Save As writes the file at once.
        [Fact]
        public void SavingAsWithTheBoxUncheckedSkipsTheDialog()
        {
            IUIControl control = StartMainWindow();
            string file = RawDataTests.NewName(".csv");
            const string name = "Save CSV File As Dialog box always shows";
            ISettingsEntries settings = null;
            try
            {
                DataTable rates = Load("Code,Country,Rate\n44,UK,0.05\n49,DE,0.07\n", RawDataTests.NewName("save.csv"));
                Loader loader = OpenTab(control, rates.TableName);
                settings = loader.Infrastructure.Tree.ServiceProvider.GetService<ISettingsEntries>()[typeof(SaveAsDialog).FullName];
                settings.InitSubsettings(name, SettingsScope.UserMachine, true);
                settings[name].Value = false;
                SaveAs(loader, file);

                Assert.Empty(loader.Parent.Controls.OfType<SaveAsDialog>());
                string[] lines = File.ReadAllLines(file);
                Assert.Equal(3, lines.Length);
                Assert.Contains("UK", lines[1]);
            }
            finally
            {
                if (settings != null)
                    settings[name].Value = true;
                Close(control);
                File.Delete(file);
            }
        }

        // Runs Save As, answering the file dialog with the file's name.
        private static void SaveAs(Loader loader, string file)
        {
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToArray())
                    {
                        Button save = GridTests.Find<Button>(form).FirstOrDefault(button => button.Text == "Save");
                        if (save != null)
                        {
                            timer.Stop();
                            GridTests.Find<ComboBox>(form).First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                            save.PerformClick();
                        }
                    }
                };
                timer.Start();
                Run(loader, -1196781468);
            }
        }

        // Save As keeps its "always shows" box per user in the settings file, which the program's
        // container writes as it is disposed at exit; the box's name is no XML name.
        [Fact]
        public void TheSaveAsBoxIsReadBackFromTheSettingsFile()
        {
            const string name = "Save CSV File As Dialog box always shows";
            using (SettingsContainer settings = new SettingsContainer("RawDataManager", "Tests", "", "RawDataManager.DataManagerApplication", Environment.UserName))
            {
                settings[typeof(SaveAsDialog).FullName].InitSubsettings(name, SettingsScope.UserMachine, true);
                settings[typeof(SaveAsDialog).FullName][name].Value = false;
            }
            using (SettingsContainer settings = new SettingsContainer("RawDataManager", "Tests", "", "RawDataManager.DataManagerApplication", Environment.UserName))
            {
                settings[typeof(SaveAsDialog).FullName].InitSubsettings(name, SettingsScope.UserMachine, true);
                Assert.Equal(false, settings[typeof(SaveAsDialog).FullName][name].Value);
            }
        }

        // Services > Expand coded messages: the code expressions of the selected column become one
        // row per code, in a tab of their own; an expression the parser refuses is kept as it was,
        // with its error in the message list.
        [Fact]
        public void ExpandingCodesGivesOneRowPerCode()
        {
            IUIControl control = StartMainWindow();
            try
            {
                DataTable rates = Load("Country,Code\nUK,44\nUK mobile,447 (400-402)\nDE,49; 4930-4931\nNowhere,n/a\n", RawDataTests.NewName("codes.csv"));
                Loader loader = OpenTab(control, rates.TableName);
                DataGridView grid = Field<DataGridView>(loader, "dataGridView");
                grid.CurrentCell = grid[1, 0];

                Run(loader, -1196781482);
                RawDataProgressDialog dialog = loader.Parent.Controls.OfType<RawDataProgressDialog>().Single();
                int tabs = control.WindowsTrees.Count();
                Field<CButton>(dialog, "btnStart").PerformClick();

                WaitFor(() => control.WindowsTrees.Count() == tabs + 1);
                DataTable result = Shown(control);
                Assert.Equal(new[] { "44", "447400", "447401", "447402", "49", "4930", "4931", "n/a" }, Column(result, "Dial Code"));
                Assert.Equal(new[] { "UK", "UK mobile", "UK mobile", "UK mobile", "DE", "DE", "DE", "Nowhere" }, Column(result, "Country"));
                RawDataContainer.MessageListRow error = DataImporter.GetInstance().GetContainer().MessageList.Cast<RawDataContainer.MessageListRow>().Single(row => row.MessageType == 2);
                Assert.Equal("Unsupported code value as rate parameter", error.Message);
                Assert.Same(rates.Rows[3], error.ParentRow);
            }
            finally
            {
                Close(control);
            }
        }
    }
}
