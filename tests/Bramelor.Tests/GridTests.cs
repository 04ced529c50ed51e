using System;
using System.Collections.Generic;
using System.ComponentModel;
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
            public List<Rate> Children { get; set; }
        }

        private static List<Rate> Rates()
        {
            return new List<Rate>
            {
                new Rate { Code = "49", Country = "Germany" },
                new Rate { Code = "44", Country = "United Kingdom" },
                new Rate { Code = "33", Country = "France" },
            };
        }

        private static DataTable Zones()
        {
            DataTable table = new DataTable("RATES");
            table.Columns.Add("DIAL_CODE");
            table.Columns.Add("ZONE");
            table.Rows.Add("380", "Europe");
            table.Rows.Add("7", "Asia");
            table.Rows.Add("39", "Europe");
            return table;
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

        private static BramelorGrid ShowRates(Control parent, GridMode mode, List<Rate> rates, string childProperty = "")
        {
            ListController<Rate> list = new ListController<Rate>();
            list.ChildProperty = childProperty;
            list.DataSource = rates;
            return ShowGrid(parent, list, mode, "Code", "Country");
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

        // Calls a method the program calls from a mouse or key event, declared on the type or a base.
        private static void Invoke(object target, string method, params object[] args)
        {
            for (Type type = target.GetType(); ; type = type.BaseType)
            {
                MethodInfo info = type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                if (info != null)
                {
                    info.Invoke(target, args);
                    return;
                }
            }
        }

        private static int SelectColumn(BramelorGrid grid)
        {
            return grid.Columns.OfType<BramelorGridSelectColumn>().Single().Index;
        }

        // A click at x on a cell; row -1 is the column's header.
        private static void Click(BramelorGrid grid, string column, int row, int x)
        {
            Click(grid, View(grid).Columns[column].Index, row, x);
        }

        private static void Click(BramelorGrid grid, int index, int row, int x)
        {
            Invoke(View(grid), row < 0 ? "OnColumnHeaderMouseClick" : "OnCellMouseClick",
                new DataGridViewCellMouseEventArgs(index, row, x, 5, new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0)));
        }

        // Edits a cell in place as the user does: enter the cell, type, leave.
        private static void EditCell(BramelorGrid grid, string column, int row, string text)
        {
            DataGridView view = View(grid);
            view.CurrentCell = view[view.Columns[column].Index, row];
            // A grid that edits on entering a cell is already editing.
            Assert.True(view.IsCurrentCellInEditMode || view.BeginEdit(true));
            ((ComboEdit)view.EditingControl).Text = text;
            Assert.True(view.EndEdit());
        }

        internal static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                if (control is T)
                    yield return (T)control;
                foreach (T child in Find<T>(control))
                    yield return child;
            }
        }

        [Fact]
        public void RowsOfAListAndOfADataTableAreShownThroughTheirControllers()
        {
            using (Form form = new Form())
            {
                BramelorGrid grid = ShowRates(form, GridMode.ReadOnly, Rates());
                Assert.Equal(new[] { "Germany", "United Kingdom", "France" }, Shown(grid, "Country"));
            }
            using (Form form = new Form())
            {
                DataTable zones = Zones();
                DataViewController controller = new DataViewController();
                controller.DataSource = zones.DefaultView;
                BramelorGrid grid = ShowGrid(form, controller, GridMode.ReadOnly, "DIAL_CODE", "ZONE");
                Assert.Equal(new[] { "380", "7", "39" }, Shown(grid, "DIAL_CODE"));

                // A row added to the table appears in the grid.
                zones.Rows.Add("44", "Europe");
                Assert.Equal(new[] { "380", "7", "39", "44" }, Shown(grid, "DIAL_CODE"));
            }
        }

        [Fact]
        public void AClickOnTheSortRegionSortsAndTheSortingPanelAddsALevel()
        {
            using (Form form = new Form())
            {
                List<Rate> rates = Rates();
                rates.Add(new Rate { Code = "44", Country = "Guernsey" });
                BramelorGrid grid = ShowRates(form, GridMode.ReadOnly, rates);
                grid.CurrentRowIndex = 0;

                // The sort region is at the right of the header.
                Click(grid, "Code", -1, 115);
                Assert.Equal(new[] { "33", "44", "44", "49" }, Shown(grid, "Code"));
                Click(grid, "Code", -1, 115);
                Assert.Equal(new[] { "49", "44", "44", "33" }, Shown(grid, "Code"));
                // The current row stays with its record.
                Assert.Equal("Germany", ((Rate)grid.CurrentRow.RowValue).Country);

                // Level 2, Z to A, chosen for Country in the sorting panel.
                Invoke(grid.Columns.Single(c => c.Name == "Country"), "ChildControl_SortSelected", new SortingPanel(),
                    new SortSelectedEventArgs(new ColumnSortContext(2, ListSortDirection.Descending)));
                Assert.Equal(new[] { "Germany", "United Kingdom", "Guernsey", "France" }, Shown(grid, "Country"));
            }
        }

        [Fact]
        public void AValueChosenInTheHeaderPopUpFiltersTheRows()
        {
            using (Form form = new Form())
            {
                DataViewController controller = new DataViewController();
                controller.DataSource = Zones().DefaultView;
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

        [Fact]
        public void AnEditInACellAndAnEditOfTheWholeRowCommitToTheSource()
        {
            List<Rate> rates = Rates();
            using (Form form = new Form())
            {
                BramelorGrid grid = ShowRates(form, GridMode.CellEdit, rates);
                EditCell(grid, "Country", 1, "Britain");
                Assert.Equal("Britain", rates[1].Country);
            }
            using (Form form = new Form())
            {
                BramelorGrid grid = ShowRates(form, GridMode.FullRowEdit, rates);
                // The edit column opens the row's editor over the row.
                Click(grid, 0, 2, 5);
                Control panel = grid.Controls.Cast<Control>().Single(c => c.GetType().Name == "EditPanel");
                EditCell(panel.Controls.OfType<BramelorGrid>().Single(), "Country", 0, "Gaul");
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
                BramelorGrid grid = ShowRates(form, GridMode.ReadOnly, rates, "Children");
                grid.Selectable = true;

                Invoke(View(grid), "OnCellClick", new DataGridViewCellEventArgs(SelectColumn(grid), 1));
                Assert.Equal(new[] { "44" }, grid.SourceController.SelectedRows.Select(r => ((Rate)r.RowValue).Code));

                Click(grid, "Code", 0, 5);
                Assert.Equal(new[] { "Germany", "Berlin", "Munich", "United Kingdom", "France" }, Shown(grid, "Country"));
                Click(grid, "Code", 0, 5);
                Assert.Equal(3, View(grid).RowCount);
            }
        }

        [Fact]
        public void QuickSearchMakesTheRowFoundCurrent()
        {
            using (Form form = new Form())
            {
                BramelorGrid grid = ShowRates(form, GridMode.ReadOnly, Rates());
                grid.Columns.Single(c => c.Name == "Country").Searchable = true;
                // The search icon is at the left of the header.
                Click(grid, "Country", -1, 3);
                ComboEdit search = View(grid).Controls.OfType<ComboEdit>().Single();
                Assert.True(search.Visible);

                search.Focus();
                search.Text = "fra";
                Invoke(search.GetTextBox(), "OnKeyDown", new KeyEventArgs(Keys.Return));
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
                BramelorGrid grid = ShowRates(host, GridMode.ReadOnly, Rates());
                grid.AllowEditColumnsProperties = true;

                using (Timer timer = new Timer { Interval = 200 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "GridPropertiesDialog");
                        if (dialog == null)
                            return;
                        timer.Stop();
                        // Each column is a row of the dialog's grid; it stays shown while its row is selected.
                        BramelorGrid columns = Find<BramelorGrid>(dialog).Single();
                        int country = columns.SourceController.Rows.ToList().FindIndex(r => (string)columns.SourceController.GetValue(r, "ColumnName") == "Country");
                        Invoke(View(columns), "OnCellClick", new DataGridViewCellEventArgs(SelectColumn(columns), country));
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
                BramelorGrid grid = ShowRates(host, GridMode.ReadOnly, Rates());
                Assert.False(View(grid).Columns["Country"].Visible);
                Assert.True(View(grid).Columns["Code"].Visible);
            }
        }

        // Page 2's carrier filter form in the grid's filter pop-up: the pop-up takes the form's size
        // as the form is shown (Mono scales it by its font), so its Apply and Clear lie inside.
        [Fact]
        public void TheFilterPopUpFollowsItsFormsSize()
        {
            using (Form form = new Form())
            {
                BramelorGrid grid = new BramelorGrid { Dock = DockStyle.Fill, ShowFilterPanel = true, FilterEditorType = typeof(Bramelor.Application.Tests.CCarriersFilterForm) };
                form.Controls.Add(grid);
                form.Show();
                object panel = typeof(BramelorGrid).GetField("_filterPanel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
                Invoke(panel, "FilterLink_LinkClicked", null, null);
                System.Windows.Forms.Application.DoEvents();
                ToolStripDropDown dropDown = (ToolStripDropDown)panel.GetType().GetField("_dropDown", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
                ToolStripControlHost host = (ToolStripControlHost)dropDown.Items[0];
                Assert.Equal(host.Control.Size, host.Size);
                dropDown.Close();
            }
        }
    }
}
