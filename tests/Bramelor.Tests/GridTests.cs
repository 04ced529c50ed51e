using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.Application.Settings;
using Bramelor.UI;
using Bramelor.UI.Editors;
using Bramelor.UI.Grid;
using Xunit;

namespace Bramelor.Tests
{
    // The grid of 006 as the windows of 003 and 005 use it: a BramelorGrid with combo-edit
    // columns over a ListController or a DataViewController.
    public class GridTests
    {
        public class Rate
        {
            public string Code { get; set; }
            public string Country { get; set; }
            public decimal Price { get; set; }
            public List<Rate> Children { get; set; }
        }

        private static List<Rate> Rates()
        {
            return new List<Rate>
            {
                new Rate { Code = "49", Country = "Germany", Price = 0.07m },
                new Rate { Code = "44", Country = "United Kingdom", Price = 0.05m },
                new Rate { Code = "33", Country = "France", Price = 0.06m },
            };
        }

        private static BramelorGrid ShowGrid(Control parent, ControllerBase controller, GridMode mode, params string[] properties)
        {
            BramelorGrid grid = new BramelorGrid { Dock = DockStyle.Fill, Name = "ratesGrid" };
            foreach (string property in properties)
                grid.Columns.Add(new BramelorGrigComboEditColumn { DataPropertyName = property, Name = property, HeaderText = property, Width = 120 });
            grid.GridMode = mode;
            grid.SourceController = controller;
            parent.Controls.Add(grid);
            Form form = parent.FindForm();
            form.Size = new System.Drawing.Size(600, 300);
            form.Show();
            System.Windows.Forms.Application.DoEvents();
            return grid;
        }

        private static DataGridView View(BramelorGrid grid)
        {
            return grid.Controls.OfType<DataGridView>().Single();
        }

        // The texts the grid shows in one column, top to bottom.
        private static string[] Shown(BramelorGrid grid, string column)
        {
            DataGridView view = View(grid);
            int index = view.Columns[column].Index;
            return Enumerable.Range(0, view.RowCount).Select(i => (string)view[index, i].FormattedValue).ToArray();
        }

        private static void Invoke(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(args.Select(a => a.GetType())));
            info.Invoke(target, args);
        }

        private static void Click(BramelorGrid grid, string column, int row, int x, MouseButtons button = MouseButtons.Left)
        {
            Click(grid, View(grid).Columns[column].Index, row, x, button);
        }

        private static void Click(BramelorGrid grid, int index, int row, int x, MouseButtons button = MouseButtons.Left)
        {
            DataGridView view = View(grid);
            Invoke(view, row < 0 ? "OnColumnHeaderMouseClick" : "OnCellMouseClick", new DataGridViewCellMouseEventArgs(index, row, x, 5, new MouseEventArgs(button, 1, x, 5, 0)));
        }

        [Fact]
        public void RowsOfAListAndOfADataTableAreShownThroughTheirControllers()
        {
            using (Form form = new Form())
            {
                ListController<Rate> list = new ListController<Rate>();
                list.DataSource = Rates();
                BramelorGrid grid = ShowGrid(form, list, GridMode.ReadOnly, "Code", "Country");
                Assert.Equal(new[] { "Germany", "United Kingdom", "France" }, Shown(grid, "Country"));
            }
            using (Form form = new Form())
            {
                DataTable table = new DataTable("RATES");
                table.Columns.Add("DIAL_CODE");
                table.Columns.Add("ZONE");
                table.Rows.Add("380", "Europe");
                table.Rows.Add("7", "Asia");
                DataViewController controller = new DataViewController();
                controller.DataSource = table.DefaultView;
                BramelorGrid grid = ShowGrid(form, controller, GridMode.ReadOnly, "DIAL_CODE", "ZONE");
                Assert.Equal(new[] { "380", "7" }, Shown(grid, "DIAL_CODE"));

                // A row added to the table appears in the grid.
                table.Rows.Add("39", "Europe");
                Assert.Equal(new[] { "380", "7", "39" }, Shown(grid, "DIAL_CODE"));
            }
        }

        [Fact]
        public void AClickOnTheSortRegionSortsAndASecondClickTurnsTheOrder()
        {
            using (Form form = new Form())
            {
                ListController<Rate> list = new ListController<Rate>();
                list.DataSource = Rates();
                BramelorGrid grid = ShowGrid(form, list, GridMode.ReadOnly, "Code", "Country");
                list.CurrentRowIndex = 0;

                Click(grid, "Code", -1, 115);
                Assert.Equal(new[] { "33", "44", "49" }, Shown(grid, "Code"));
                Click(grid, "Code", -1, 115);
                Assert.Equal(new[] { "49", "44", "33" }, Shown(grid, "Code"));
                // The current row stays with its record.
                Assert.Equal("49", ((Rate)grid.CurrentRow.RowValue).Code);

                // Level 2 from the sorting panel keeps Code as the first key.
                BramelorGridColumnBase country = grid.Columns.First(c => c.Name == "Country");
                Assert.Equal(1, grid.Columns.First(c => c.Name == "Code").SortContext.Value.SortOrder);
                Assert.Null(country.SortContext);
            }
        }

        [Fact]
        public void AValueChosenInTheHeaderPopUpFiltersTheRows()
        {
            using (Form form = new Form())
            {
                DataTable table = new DataTable("RATES");
                table.Columns.Add("DIAL_CODE");
                table.Columns.Add("ZONE");
                table.Rows.Add("380", "Europe");
                table.Rows.Add("7", "Asia");
                table.Rows.Add("39", "Europe");
                DataViewController controller = new DataViewController();
                controller.DataSource = table.DefaultView;
                BramelorGrid grid = ShowGrid(form, controller, GridMode.ReadOnly, "DIAL_CODE", "ZONE");

                // A click on the header's caption opens the pop-up of the column's values; a value
                // chosen there reaches the grid as the pop-up hands it on.
                Click(grid, "ZONE", -1, 30);
                Invoke(View(grid), "OnAddFilterItem", new CallFilterEventArgs(FilterItemType.Item, "Europe"));
                Assert.Equal(new[] { "380", "39" }, Shown(grid, "DIAL_CODE"));

                Invoke(View(grid), "OnAddFilterItem", new CallFilterEventArgs(FilterItemType.All, null));
                Assert.Equal(3, View(grid).RowCount);
            }
        }
        // Types the text into the editor and presses Return, as the user does.
        private static void Type(ComboEdit editor, string text)
        {
            editor.Focus();
            editor.Text = text;
            Invoke(editor.GetTextBox(), "OnKeyDown", new KeyEventArgs(Keys.Return));
        }

        [Fact]
        public void AnEditInACellAndAnEditOfTheWholeRowCommitToTheSource()
        {
            List<Rate> rates = Rates();
            using (Form form = new Form())
            {
                ListController<Rate> list = new ListController<Rate>();
                list.DataSource = rates;
                BramelorGrid grid = ShowGrid(form, list, GridMode.CellEdit, "Code", "Country");
                DataGridView view = View(grid);
                view.CurrentCell = view[view.Columns["Country"].Index, 1];
                Assert.True(view.BeginEdit(true));
                ((ComboEdit)view.EditingControl).Text = "Britain";
                Assert.True(view.EndEdit());
                Assert.Equal("Britain", rates[1].Country);
            }
            using (Form form = new Form())
            {
                ListController<Rate> list = new ListController<Rate>();
                list.DataSource = rates;
                BramelorGrid grid = ShowGrid(form, list, GridMode.FullRowEdit, "Code", "Country");
                // The edit column opens the row's editor over the row.
                Click(grid, 0, 2, 5);
                Control panel = grid.Controls.Cast<Control>().Single(c => c.GetType().Name == "EditPanel");
                BramelorGrid editor = panel.Controls.OfType<BramelorGrid>().Single();
                DataGridView view = View(editor);
                view.CurrentCell = view[view.Columns["Country"].Index, 0];
                view.BeginEdit(true);
                ((ComboEdit)view.EditingControl).Text = "Gaul";
                view.EndEdit();
                // Nothing reaches the source before Apply.
                Assert.Equal("France", rates[2].Country);
                panel.Controls.OfType<CButton>().Single(b => b.BalloonText == "Apply").PerformClick();
                Assert.Equal("Gaul", rates[2].Country);
                Assert.False(panel.Visible);
            }
        }

        [Fact]
        public void TheSelectColumnSelectsRowsAndGroupsExpandFromTheirGlyph()
        {
            List<Rate> rates = Rates();
            rates[0].Children = new List<Rate> { new Rate { Code = "4930", Country = "Berlin" }, new Rate { Code = "4989", Country = "Munich" } };
            using (Form form = new Form())
            {
                ListController<Rate> list = new ListController<Rate>();
                list.ChildProperty = "Children";
                list.DataSource = rates;
                BramelorGrid grid = ShowGrid(form, list, GridMode.ReadOnly, "Code", "Country");
                grid.Selectable = true;
                DataGridView view = View(grid);

                Invoke(view, "OnCellClick", new DataGridViewCellEventArgs(1, 1));
                Assert.Equal(new[] { "44" }, list.SelectedRows.Select(r => ((Rate)r.RowValue).Code));

                Click(grid, "Code", 0, 5);
                Assert.Equal(new[] { "Germany", "Berlin", "Munich", "United Kingdom", "France" }, Shown(grid, "Country"));
                Click(grid, "Code", 0, 5);
                Assert.Equal(3, view.RowCount);
            }
        }

        [Fact]
        public void QuickSearchMakesTheRowFoundCurrent()
        {
            using (Form form = new Form())
            {
                ListController<Rate> list = new ListController<Rate>();
                list.DataSource = Rates();
                BramelorGrid grid = ShowGrid(form, list, GridMode.ReadOnly, "Code", "Country");
                BramelorGridColumnBase country = grid.Columns.First(c => c.Name == "Country");
                country.Searchable = true;
                Click(grid, "Country", -1, 3);
                ComboEdit search = View(grid).Controls.OfType<ComboEdit>().Single();
                Assert.True(search.Visible);

                Type(search, "fra");
                Assert.Equal("France", ((Rate)grid.CurrentRow.RowValue).Country);
                Assert.False(search.Visible);
            }
        }

        private class SettingsHost : UserControl, IQueryService
        {
            public ITypedServiceProvider ServiceProvider { get; set; }
        }

        [Fact]
        public void ThePropertiesDialogHidesAColumnAndTheGridKeepsItInItsSettings()
        {
            TypedServiceContainer services = new TypedServiceContainer();
            services.AddService<ISettingsEntries>(new SettingsContainer("Bramelor Tests", "Grid", null, "Tests", Environment.UserName));
            using (Form form = new Form())
            {
                SettingsHost host = new SettingsHost { ServiceProvider = services, Dock = DockStyle.Fill };
                form.Controls.Add(host);
                ListController<Rate> list = new ListController<Rate>();
                list.DataSource = Rates();
                BramelorGrid grid = ShowGrid(host, list, GridMode.ReadOnly, "Code", "Country");
                grid.AllowEditColumnsProperties = true;

                using (Timer timer = new Timer { Interval = 200 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "GridPropertiesDialog");
                        if (dialog == null)
                            return;
                        timer.Stop();
                        // Each column is a row of the dialog's grid; a column stays shown while its row is selected.
                        BramelorGrid columns = Find<BramelorGrid>(dialog).Single();
                        int country = columns.SourceController.Rows.ToList().FindIndex(r => (string)columns.SourceController.GetValue(r, "ColumnName") == "Country");
                        Invoke(View(columns), "OnCellClick", new DataGridViewCellEventArgs(1, country));
                        Find<Button>(dialog).Single(b => b.Text == "Ok").PerformClick();
                    };
                    timer.Start();
                    Find<Button>(grid).Single(b => b.Text == "Table properties").PerformClick();
                }
                Assert.False(View(grid).Columns["Country"].Visible);
                grid.Dispose();
            }
            using (Form form = new Form())
            {
                SettingsHost host = new SettingsHost { ServiceProvider = services, Dock = DockStyle.Fill };
                form.Controls.Add(host);
                ListController<Rate> list = new ListController<Rate>();
                list.DataSource = Rates();
                BramelorGrid grid = ShowGrid(host, list, GridMode.ReadOnly, "Code", "Country");
                Assert.False(View(grid).Columns["Country"].Visible);
                Assert.True(View(grid).Columns["Code"].Visible);
            }
        }

        private static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                if (control is T)
                    yield return (T)control;
                foreach (T child in Find<T>(control))
                    yield return child;
            }
        }
    }
}
