using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.Application.RawDataManager;
using Bramelor.UI;
using Bramelor.UI.Grid;
using RawDataManager.FilterForm;
using RawDataManager.FilterForm.FilterControls;
using Xunit;

namespace Bramelor.Tests
{
    // The filter form as the binding navigator's Filter button opens it over a grid: its rows and
    // groups give the row filter that filters the grid, and show the same conditions in words.
    public class FilterFormTests
    {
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

        private static FilterItem Condition(FilterItemGroup group, int index, string column, string value)
        {
            FilterItem item = (FilterItem)group.FilterItems.Controls[index];
            item.AlwaysSetCurrentColumn(column);
            item.SelectEqualOperation();
            item.ExpressionValue = value;
            return item;
        }

        // The sample carriers' window with its filter form opened by the navigator's Filter button.
        private static Filter Open(MainWindowHost host, out TestCustomFilterWindow window, out CToolStripBindingNavigator navigator)
        {
            ApplicationWindowsTree tree = host.Run(new ActivateTestCustomFilter(host.Services));
            window = Assert.IsType<TestCustomFilterWindow>(tree.SelectedWindow.UIWindow);
            Find<CToolStrip>(window).First().Items.OfType<CToolStripButton>().Single(b => b.Target.Name == "Filter").PerformClick();
            navigator = (CToolStripBindingNavigator)typeof(TestCustomFilterWindow)
                .GetField("cToolStripBindingNavigator1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);
            return ((PopUpManager<Filter>)typeof(EditFilterCommand).GetField("popUpManager", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(navigator.EditFilterCommand)).ChildControl;
        }

        [Fact]
        public void TwoConditionsInAGroupFilterTheGridByTheFilterTheFormShows()
        {
            using (MainWindowHost host = new MainWindowHost())
            {
                TestCustomFilterWindow window;
                CToolStripBindingNavigator navigator;
                Filter filter = Open(host, out window, out navigator);
                FilterItemGroup main = Find<FilterItemGroup>(filter).Single();

                // Account manager is Morgan P., and the country USA or United Kingdom: the second row
                // is made a subgroup of its own (a click on its menu's item, as the menu hands it on),
                // and Or on it adds the third row in that group.
                Condition(main, 0, "Account manager", "Morgan P.").SelectedMenuItem = FilterItemMenuButton.Items.AndItem;
                FilterItem usa = Condition(main, 1, "Country", "USA");
                ContextMenuStrip menu = usa.FilterMenu.Menu;
                typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(menu.Items[(int)FilterItemMenuButton.Items.MakeSubGroup]) });
                FilterItemGroup group = Assert.IsType<FilterItemGroup>(main.FilterItems.Controls[1]);
                usa.SelectedMenuItem = FilterItemMenuButton.Items.OrItem;
                Condition(group, 1, "Country", "United Kingdom");
                Find<CButton>(filter).Single(b => b.Text == "Apply filter").PerformClick();

                Assert.Equal(" Convert([Account manager], 'System.String')  = 'Morgan P.' AND ( Convert([Country], 'System.String')  = 'USA' OR " +
                    " Convert([Country], 'System.String')  = 'United Kingdom')", navigator.BindingSource.Filter);
                Assert.Equal("Account manager matches 'Morgan P.' AND (Country matches 'USA' OR Country matches 'United Kingdom')",
                    Find<Label>(main).Last(label => label.Parent.Parent == main).Text);
                Assert.Equal(new[] { "Internity", "TransTelecom", "Wateen Telecom" },
                    Find<BramelorGrid>(window).Single().SourceController.Rows.Select(row => (string)((DataRowView)row.RowValue)["Carrier name"]));
            }
        }

        // A number row with its operation but no value adds no condition, even when it was a blank
        // test before; the other row filters.
        [Fact]
        public void ARowWithoutAValueIsPassedOverAndTheOtherRowFilters()
        {
            using (MainWindowHost host = new MainWindowHost())
            {
                TestCustomFilterWindow window;
                CToolStripBindingNavigator navigator;
                Filter filter = Open(host, out window, out navigator);
                FilterItemGroup main = Find<FilterItemGroup>(filter).Single();
                Condition(main, 0, "Account manager", "Morgan P.").SelectedMenuItem = FilterItemMenuButton.Items.AndItem;
                FilterItem id = (FilterItem)main.FilterItems.Controls[1];
                id.AlwaysSetCurrentColumn("ID");
                id.SelectBlunkOperation();
                id.SelectEqualOperation();
                Find<CButton>(filter).Single(b => b.Text == "Apply filter").PerformClick();

                Assert.Equal(" Convert([Account manager], 'System.String')  = 'Morgan P.'", navigator.BindingSource.Filter);
            }
        }
    }
}
