using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BLToolkit.Data;
using Bramelor.Application;
using Bramelor.Application.Settings;
using Bramelor.Interconnect;
using Bramelor.Interconnect.App;
using Bramelor.UI;
using Bramelor.UI.Grid;
using ICSharpCode.TextEditor;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Xunit;

namespace Bramelor.Tests
{
    // The rate windows of 003 as the main program opens them (Rate Management: Edit client rates,
    // Import rates): a command building ImportRatesTree in the main window, the parameters dialog
    // choosing the operator's gateway group, the lists, the edit panel, Apply and Submit, the
    // merge, the import of a file and its way to Edit rates.
    public class RatesWindowsTests : IDisposable
    {
        private const decimal Operator = 9730001, Group = 9730011, OtherGroup = 9730012;
        private const string User = "rates-tester";
        private static readonly DateTime Tomorrow = DateTime.Today.AddDays(1);
        private static readonly BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "rateswindows" + Guid.NewGuid().ToString("N"));
        private readonly TypedServiceContainer _services = new TypedServiceContainer();
        private readonly SettingsContainer _settings;
        private readonly ApplicationMainForm _form;

        static RatesWindowsTests()
        {
            TestDatabase.Initialize();
        }

        public RatesWindowsTests()
        {
            Clean();
            Directory.CreateDirectory(_folder);
            TestDatabase.Execute("insert into selnetec.operators (op_id, op_fact_name, op_sale_man_id, op_re_man_id, op_pay_man_id) values (:p0, 'Window tester', 0, 0, 0)", Operator);
            TestDatabase.Execute("insert into selnetec.gateway_groups (gwgr_id, gwgr_op_id, gwgr_name) values (:p0, :p1, 'Voice'), (:p2, :p1, 'Premium')", Group, Operator, OtherGroup);
            AddRate(Group, 972420, 0.05m);
            AddRate(Group, 972421, 0.06m);
            AddRate(Group, 97249, 0.07m);
            AddRate(OtherGroup, 972420, 0.04m);

            _settings = new SettingsContainer("Bramelor Ltd", "Bramelor.Tests", "", typeof(RatesWindowsTests).FullName, User);
            _services.AddService<ISettingsEntries>(_settings);
            _settings["LoginInfo"].InitSubsettings("User", User);
            _settings.InitSubsettings("FullScreenCommand", new ActivateFullScreen(_services));
            _settings.InitSubsettings("AutoStartProfilerCommand", new ActivateAutoStartProfilerCommand(_services));
            _services.AddService<ICommandsNode>(new CommandsBase(null, null));
            // The main window as UIControl builds it. Initialize would also open the process's
            // remoting channel, which only one UIControl of a process can (StartTests'); the windows
            // need only its service provider.
            UIControl ui = new UIControl();
            typeof(UIControl).GetField("_serviceProvider", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ui, _services);
            _services.AddService<IUIControl>(ui);
            _form = (ApplicationMainForm)ui.MainWindow;
            _form.Size = new System.Drawing.Size(1300, 850);
            _form.Show();
        }

        public void Dispose()
        {
            if (_form != null)
            {
                _form.Close();
                _form.Dispose();
                _settings.Dispose();
            }
            Clean();
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        private static void Clean()
        {
            TestDatabase.Execute("delete from selnetec.rates_changes where gwgr_id in (:p0, :p1)", Group, OtherGroup);
            TestDatabase.Execute("delete from selnetec.rates_merge where gwgr_id in (:p0, :p1)", Group, OtherGroup);
            TestDatabase.Execute("delete from selnetec.rates_changes_default_values where gwgr_id in (:p0, :p1)", Group, OtherGroup);
            TestDatabase.Execute("delete from selnetec.rates where gwgr_id in (:p0, :p1)", Group, OtherGroup);
            TestDatabase.Execute("delete from selnetec.gateway_groups where gwgr_op_id = :p0", Operator);
            TestDatabase.Execute("delete from selnetec.operators where op_id = :p0", Operator);
        }

        private static void AddRate(decimal group, decimal code, decimal price)
        {
            TestDatabase.Execute("insert into selnetec.rates (gwgr_id, direction, dial_code, start_date, price1, currency_code) values (:p0, 0, :p1, :p2, :p3, 'USD')",
                group, code, DateTime.Today.AddDays(-10), price);
        }

        private static void Pump(Func<bool> done, int milliseconds = 30000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            while (!done() && watch.ElapsedMilliseconds < milliseconds);
            System.Windows.Forms.Application.DoEvents();
        }

        private static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Members | BindingFlags.DeclaredOnly);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingMemberException(owner.GetType().Name, name);
        }

        private static void Call(object owner, string name, params object[] arguments)
        {
            owner.GetType().GetMethods(Members).First(x => x.Name == name && x.GetParameters().Length == arguments.Length).Invoke(owner, arguments);
        }

        private static void Click(Control owner, string name)
        {
            Field<Button>(owner, name).PerformClick();
        }

        // The window the command opened, once its tree is the main window's selected tab.
        private ApplicationWindow Open(IApplicationCommand command)
        {
            command.Execute();
            Pump(() => _form.TabControl.SelectedTab != null);
            return ((CTabPage)_form.TabControl.SelectedTab).ApplicationWindowsTree.SelectedWindow.UIWindow;
        }

        private static T Dialog<T>(Control window) where T : Control
        {
            T dialog = null;
            Pump(() => (dialog = window.Parent.Controls.OfType<T>().FirstOrDefault()) != null);
            return dialog;
        }

        // Edit client rates on the group, chosen in its parameters dialog.
        private EditRatesWindow OpenEditRates()
        {
            EditRatesWindow window = (EditRatesWindow)Open(new ActivateEditClientRates(_services));
            Call(window, "ShowParametersDialog");
            EditRatesDialog dialog = Dialog<EditRatesDialog>(window);
            dialog.InitializeEditors((int)Operator, (int)Group, false, ImportRatesWindow.ImportMode.ChangesOnly, false);
            Click(dialog, "cButton1");
            Pump(() => window.CurrentGatewayGroup != null && Field<object>(window, "_activeCommand") == null && Rates(window).Count > 0);
            return window;
        }

        private static RatesDataSet.RATESDataTable Rates(EditRatesWindow window)
        {
            return Field<RatesDataSet>(window, "_dataSet").RATES;
        }

        private static void Current(ControllerBase list, decimal code)
        {
            list.CurrentRowIndex = list.Rows.IndexOf(list.Rows.First(x => (decimal)((DataRow)x.RowValue)["DIAL_CODE"] == code));
            Pump(() => true);
        }

        private static void WaitForCommand(Control window)
        {
            Pump(() => Field<object>(window, "_activeCommand") == null);
        }

        [Fact]
        public void TheChosenGroupsRatesAreListedAndFilteredByCode()
        {
            EditRatesWindow window = OpenEditRates();
            ControllerBase rates = Field<ControllerBase>(window, "_rates_lc");

            Assert.Equal(new[] { 97249m, 972420m, 972421m }, rates.Rows.Select(x => ((RatesDataSet.RATESRow)x.RowValue).DIAL_CODE).OrderBy(x => x));
            Assert.Equal("Window tester (Voice)", Field<Control>(window, "cLabel7").Text);

            Field<Control>(window, "comboEdit1").Text = "97242%";
            Click(window, "goButton");
            Assert.Equal(new[] { 972420m, 972421m }, rates.Rows.Select(x => ((RatesDataSet.RATESRow)x.RowValue).DIAL_CODE).OrderBy(x => x));
            Assert.Equal("Select codes ( 1 / 1 )", Field<Control>(window, "cLabel12").Text);
        }

        [Fact]
        public void AnEditedPriceAndADeletedRateAreAppliedAndSubmittedUnderTheUser()
        {
            EditRatesWindow window = OpenEditRates();
            ControllerBase rates = Field<ControllerBase>(window, "_rates_lc");
            ControllerBase history = Field<ControllerBase>(window, "_history_lc");

            // The rate's version in the history list, edited in the edit panel.
            Current(rates, 972420);
            Current(history, 972420);
            PropertyGrid panel = Field<PropertyGrid>(Field<Control>(window, "rateParametersUserControl1"), "propertyGrid1");
            object rate = Assert.Single(panel.SelectedObjects);
            TypeDescriptor.GetProperties(rate)["PRICE1"].SetValue(rate, 0.09m);
            Current(rates, 972421);
            Call(Field<object>(window, "_deleteGirdCommand"), "PerformExecute");

            Click(window, "cButton5");
            WaitForCommand(window);
            Assert.False(Field<RatesDataSet>(window, "_dataSet").HasChanges());
            Assert.Equal(0.09m, Rates(window).Single(x => x.DIAL_CODE == 972420 && x.CHECKED).PRICE1);
            Assert.Equal(0.05m, TestDatabase.Scalar("select price1 from selnetec.rates where gwgr_id = :p0 and dial_code = 972420", Group));

            Click(window, "cButton2");
            WaitForCommand(window);
            Assert.Equal(0.09m, TestDatabase.Scalar("select price1 from selnetec.rates where gwgr_id = :p0 and dial_code = 972420", Group));
            Assert.Equal(User, TestDatabase.Scalar("select updater from selnetec.rates where gwgr_id = :p0 and dial_code = 972420", Group));
            Assert.Equal(0L, TestDatabase.Scalar("select count(*) from selnetec.rates where gwgr_id = :p0 and dial_code = 972421", Group));
        }

        [Fact]
        public void TheMergeDialogsChoiceStagesTheOtherGroupsRates()
        {
            EditRatesWindow window = OpenEditRates();

            Call(window, "ShowMergeDialog");
            MergeRatesDialog dialog = Dialog<MergeRatesDialog>(window);
            dialog.InitializeEditors((int)Operator, (int)OtherGroup, false, MergeMode.ByCode, false, false);
            Click(dialog, "cButton1");
            Pump(() => Field<RatesDataSet>(window, "_dataSet").RATES_CHANGES.Count > 0 && Field<object>(window, "_activeCommand") == null);

            RatesDataSet.RATES_CHANGESRow change = Field<RatesDataSet>(window, "_dataSet").RATES_CHANGES.Single(x => x.DIAL_CODE == 972420);
            Assert.Equal(0.04m, change.PRICE1);
            Assert.Equal(change.CHANGE_ID, Rates(window).Single(x => x.DIAL_CODE == 972420 && x.CHECKED).CHANGE_ID);
        }

        [Fact]
        public void ClosingTheWindowFromAFieldInItRemovesItsTab()
        {
            EditRatesWindow window = OpenEditRates();
            Field<Control>(window, "comboEdit1").Select();

            Call(window, "cLinkLabel2_LinkClicked", window, null);
            Pump(() => true);

            Assert.Equal(0, _form.TabControl.TabCount);
        }

        // Goto SQL Editor with Auto start profiler on: the editor works on the window's connection, in
        // its transaction (closing the window rolls back what it did there); the profiler's run, started
        // as the editor opens and stopped, is listed in profiler mode, and a select shows the rates.
        [Fact]
        public void TheSQLEditorOnTheWindowsConnectionRecordsAProfilerRunAndRunsASelect()
        {
            EditRatesWindow window = OpenEditRates();
            _settings["AutoStartProfilerCommand"].GetValue<ActivateAutoStartProfilerCommand>().Execute();
            window.ToolStripItems.OfType<CToolStripButton>().Single(x => x.Target.BalloonText == "Goto SQL Editor").Target.PerformClick();
            Pump(() => ((CTabPage)_form.TabControl.SelectedTab).ApplicationWindowsTree.SelectedWindow.UIWindow is SQLEditorWindow);
            SQLEditorControl editor = Field<SQLEditorControl>(((CTabPage)_form.TabControl.SelectedTab).ApplicationWindowsTree.SelectedWindow.UIWindow, "sqlEditorControl1");
            BindingSource result = Field<BindingSource>(editor, "bindingSourceMain");

            Field<ToolStripButton>(editor, "bindingNavigatorStoptProfiler").PerformClick();
            Field<ToolStripButton>(editor, "bindingNavigatorProfilerAnalyseMode").PerformClick();
            DataRowView run = (DataRowView)result.Current;
            Assert.Equal("SELNETEC", run["run_owner"]);
            Assert.IsType<DateTime>(run["stopped"]);
            Assert.Contains("run_owner", Field<DataGridView>(editor, "dataGridView1").Columns.Cast<DataGridViewColumn>().Select(x => x.HeaderText));

            Field<ToolStripButton>(editor, "bindingNavigatorEditorMode").PerformClick();
            TextEditorControl text = Field<TextEditorControl>(editor, "texteditorQuery");
            text.Text = "select dial_code from rates where gwgr_id = 9730011 order by dial_code";
            editor.StartOperation();
            Pump(() => text.Enabled);
            Assert.Equal(new object[] { 97249m, 972420m, 972421m }, result.List.Cast<DataRowView>().Select(x => x[0]));
        }

        [Fact]
        public void ChoosingNothingInTheParametersDialogIsRefused()
        {
            EditRatesWindow window = (EditRatesWindow)Open(new ActivateEditClientRates(_services));
            Call(window, "ShowParametersDialog");
            EditRatesDialog dialog = Dialog<EditRatesDialog>(window);

            Click(dialog, "cButton1");
            // The refusal's balloon shows (after its delay) while its button is still there. Mono
            // gives it the focus, which it refuses with an error for the thread's handler (the
            // program's error dialog); with none, Mono would close every form of the process. The
            // balloon goes with the test, or its focus would bring the error back in another.
            Exception refusal = null;
            System.Threading.ThreadExceptionEventHandler handler = (sender, e) => refusal = e.Exception;
            System.Windows.Forms.Application.ThreadException += handler;
            try
            {
                Pump(() => refusal != null, 5000);
            }
            finally
            {
                System.Windows.Forms.Application.ThreadException -= handler;
                dialog.HideBalloonInstance();
            }

            Assert.False(dialog.IsDisposed);
            Assert.Null(window.CurrentGatewayGroup);
        }

        // An import file as the import reads it: the columns named, the fields in the forms of
        // WeekDaysTimeTable.RecommendCulture; .zcsv deflated.
        private string File(string name, params object[][] lines)
        {
            CultureInfo culture = WeekDaysTimeTable.RecommendCulture;
            string text = string.Concat(lines.Select(line => string.Join(culture.TextInfo.ListSeparator,
                line.Select(field => field is IFormattable ? ((IFormattable)field).ToString(null, culture) : (string)field)) + "\r\n"));
            string path = Path.Combine(_folder, name);
            using (Stream file = System.IO.File.Create(path))
            using (Stream data = name.EndsWith(".zcsv") ? new DeflaterOutputStream(file) : file)
            using (StreamWriter writer = new StreamWriter(data, Encoding.Default))
                writer.Write(text);
            return path;
        }

        private static readonly object[] Header = { "DIAL_CODE", "PRICE1", "START_DATE", "CURRENCY_CODE", "SOURCE_CHANGE_TYPE" };

        // Import rates on the group with a .csv (a new code, a changed price, a negative price) and
        // a .zcsv (a code closed).
        private ImportRatesWindow Import()
        {
            FileInfo[] files =
            {
                new FileInfo(File("rates.csv", Header,
                    new object[] { 972430m, 0.10m, Tomorrow, "USD", "new" },
                    new object[] { 972420m, 0.11m, Tomorrow, "USD", "" },
                    new object[] { 972422m, -0.01m, Tomorrow, "USD", "new" })),
                new FileInfo(File("rates.zcsv", Header, new object[] { 97249m, "", Tomorrow, "", "close" })),
            };
            return Import((ImportRatesWindow)Open(new ActivateImportRates(_services)), files);
        }

        private ImportRatesWindow Import(ImportRatesWindow window, params FileInfo[] files)
        {
            ImportRatesDialog dialog = Dialog<ImportRatesDialog>(window);
            dialog.InitializeEditors(null, (int)Operator, (int)Group, false, files, 0, ImportRatesWindow.ImportMode.ChangesOnly, null);
            Click(dialog, "cButton1");
            Pump(() => window.CurrentGatewayGroup != null);
            return window;
        }

        private static RatesChangesDataSet.RATES_CHANGESRow Change(ImportRatesWindow window, decimal code)
        {
            return Field<RatesChangesDataSet.RATES_CHANGESDataTable>(window, "_ratesChangesTable").Single(x => (decimal)x["DIAL_CODE"] == code);
        }

        // The import window's "Edit rates...", and the Edit rates window it leads to once it shows
        // the imported code 972430. The load runs on after its rows are in; it ends within the
        // test, not in the next one's pumping over this window's disposed lists.
        private EditRatesWindow EditRates(ImportRatesWindow window)
        {
            Click(window, "cButton2");
            Pump(() => ((CTabPage)_form.TabControl.SelectedTab).ApplicationWindowsTree.SelectedWindow.UIWindow is EditRatesWindow);
            EditRatesWindow edit = (EditRatesWindow)((CTabPage)_form.TabControl.SelectedTab).ApplicationWindowsTree.SelectedWindow.UIWindow;
            Pump(() => Rates(edit).Any(x => x.DIAL_CODE == 972430) && Field<object>(edit, "_activeCommand") == null);
            return edit;
        }

        [Fact]
        public void AnImportedFileIsStagedFixedAndAppliedOnTheWayToEditRates()
        {
            ImportRatesWindow window = Import();
            Assert.Equal("new", Change(window, 972430)["CHANGE_TYPE"]);
            Assert.Equal("increase", Change(window, 972420)["CHANGE_TYPE"]);
            Assert.Equal("close", Change(window, 97249)["CHANGE_TYPE"]);
            Assert.Equal(1m, Change(window, 972422)["CHANGE_CONDITION"]);
            Assert.Equal("The price is negative", Field<RatesChangesDataSet.RATES_CHANGES_MESSAGESDataTable>(window, "_ratesChangesMessagesTable").Single().RESULT_MESSAGE);

            // The change with the bad price, fixed in the parameters panel and saved.
            ControllerBase changes = Field<BramelorGrid>(window, "bramelorGrid1").SourceController;
            Current(changes, 972422);
            changes.SelectRow(changes.CurrentRowIndex);
            Control panel = Field<Control>(window, "rateParametersUserControl1");
            object change = Assert.Single(Field<PropertyGrid>(panel, "propertyGrid1").SelectedObjects);
            TypeDescriptor.GetProperties(change)["PRICE1"].SetValue(change, 0.02m);
            Click(panel, "cButton2");
            Assert.Equal(3m, Change(window, 972422)["CHANGE_CONDITION"]);

            // The group's default start date, applied to another change chosen and saved.
            changes.UnSelectAll();
            Current(changes, 972430);
            changes.SelectRow(changes.CurrentRowIndex);
            ((Bramelor.UI.Editors.ComboEdit)Field<Control>(panel, "comboEdit3")).Value = Tomorrow.AddDays(1);
            Click(panel, "cButton1");
            Click(panel, "cButton2");

            // Edit rates... : the changes are applied on the way, and the rates are shown there.
            EditRatesWindow edit = EditRates(window);
            Assert.Equal(0.02m, Rates(edit).Single(x => x.DIAL_CODE == 972422).PRICE1);
            Assert.Equal(Tomorrow.AddDays(1), Rates(edit).Single(x => x.DIAL_CODE == 972430).START_DATE);
            Assert.Equal(Tomorrow, Rates(edit).Single(x => x.DIAL_CODE == 97249).END_DATE);
        }

        // Check in the parameters panel: the button shows the load indicator only while the
        // checked changes' status is set.
        [Fact]
        public void CheckingTheChangesStopsTheLoadIndicatorWhenDone()
        {
            ImportRatesWindow window = Import();
            CButton check = Field<CButton>(Field<Control>(window, "rateParametersUserControl1"), "cButton3");

            check.PerformClick();
            Pump(() => check.Enabled);
            Assert.False(Field<bool>(check, "_currentlyAnimating"));
        }

        // A named zone chosen in the import window sets the offset list to its offset, in the half
        // hours that list counts.
        [Fact]
        public void ANamedZoneSetsItsOffset()
        {
            ImportRatesWindow window = Import();

            Field<Bramelor.UI.Editors.ComboEdit>(window, "comboEdit6").Value = new System.Collections.Generic.KeyValuePair<string, Bramelor.Interconnect.Demo.GmtSynonyms>("EET", Bramelor.Interconnect.Demo.GmtSynonyms.EET);
            Assert.Equal(4, Field<Bramelor.UI.Editors.ComboEdit>(window, "comboEdit5").Value);
        }

        // Import Rate List from Edit rates after a file was imported (a change chosen in its list)
        // and submitted: the import window reloads its lists, and its dialog imports the next file.
        [Fact]
        public void ASecondImportAfterTheFirstWasSubmittedLoadsTheNewFile()
        {
            ImportRatesWindow window = Import((ImportRatesWindow)Open(new ActivateImportRates(_services)),
                new FileInfo(File("first.csv", Header, new object[] { 972430m, 0.10m, Tomorrow, "USD", "new" },
                    new object[] { 972431m, 0.10m, Tomorrow, "USD", "new" }, new object[] { 972420m, 0.11m, Tomorrow, "USD", "" })));
            Field<BramelorGrid>(window, "bramelorGrid1").SourceController.CurrentRowIndex = 2;
            EditRatesWindow edit = EditRates(window);
            Click(edit, "cButton2");
            WaitForCommand(edit);

            Call(edit, "infrastructure_ImportRatesClick", null, EventArgs.Empty);
            WaitForCommand(window);
            Call(window, "ShowParametersDialog", true);
            Import(window, new FileInfo(File("second.csv", Header, new object[] { 972440m, 0.12m, Tomorrow, "USD", "new" })));
            Pump(() => Field<object>(window, "_activeCommand") == null && Field<RatesChangesDataSet.RATES_CHANGESDataTable>(window, "_ratesChangesTable").Any(x => (decimal)x["DIAL_CODE"] == 972440m));
            Assert.Equal("new", Change(window, 972440)["CHANGE_TYPE"]);
        }

        [Fact]
        public void AChangeWithErrorsKeepsTheSubmitBackAndTheWindowOpen()
        {
            ImportRatesWindow window = Import();
            int refused = 0;
            bool whole = false;
            Timer confirm = new Timer { Interval = 500 };
            confirm.Tick += (x, y) =>
            {
                ButtonBase ok = _form.Controls.Cast<Control>().SelectMany(Descendants).OfType<ButtonBase>().FirstOrDefault(b => b.Text == "OK" && b.Visible);
                if (ok != null)
                {
                    Label reason = ok.Parent.Controls.OfType<Label>().First(l => l.Text.StartsWith("Submit failed"));
                    whole = reason.Height >= reason.GetPreferredSize(new System.Drawing.Size(reason.Width, 0)).Height;
                    refused++;
                    ok.GetType().GetMethod("OnClick", Members).Invoke(ok, new object[] { EventArgs.Empty });
                }
            };
            confirm.Start();

            Click(window, "cButton2");
            Pump(() => refused > 0 && Field<object>(window, "_activeCommand") == null);
            // A refused submit is not tried again: no second refusal comes.
            Pump(() => refused > 1, 3000);
            confirm.Stop();

            Assert.Equal(1, refused);
            // The refusal's text is shown whole.
            Assert.True(whole);
            Assert.Same(window, ((CTabPage)_form.TabControl.SelectedTab).ApplicationWindowsTree.SelectedWindow.UIWindow);
            Assert.Equal(1m, Change(window, 972422)["CHANGE_CONDITION"]);
            Assert.Equal(3L, TestDatabase.Scalar("select count(*) from selnetec.rates where gwgr_id = :p0", Group));
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(Descendants));
        }

        // A closed and disposed filtering grid stops its timer with it.
        [Fact]
        public void ADisposedFilteredGridStopsItsTimer()
        {
            FilteredDataGridView grid = new FilteredDataGridView();
            grid.Dispose();
            Assert.False(Field<System.Windows.Forms.Timer>(grid, "_timer").Enabled);
        }

        [Fact]
        public void TheExportedChangeListReadsBackAsTheImportReadsIt()
        {
            RatesChangesDataSet staged = new RatesChangesDataSet();
            staged.LoadRates_ChangesFromFile(File("rates.csv", new object[] { "DIAL_CODE", "PRICE1", "START_DATE" },
                new object[] { 972430m, 0.10m, Tomorrow }));
            staged.RATES_CHANGES[0]["NOTES"] = "a; b";
            string path = Path.Combine(_folder, "export.zcsv");

            ExportRatesChangesDialog dialog = new ExportRatesChangesDialog();
            dialog.Initialize(path, staged.RATES_CHANGES);
            dialog.Export();

            RatesChangesDataSet read = new RatesChangesDataSet();
            read.LoadRates_ChangesFromFile(path);
            RatesChangesDataSet.RATES_CHANGESRow row = read.RATES_CHANGES.Single();
            Assert.Equal(972430m, row["DIAL_CODE"]);
            Assert.Equal(0.10m, row["PRICE1"]);
            Assert.Equal(Tomorrow, row["START_DATE"]);
            Assert.Equal("a; b", row["NOTES"]);
        }
    }
}
