using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.UI.Grid;
using RawDataManager;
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
        // loop until it closes).
        private static IUIControl StartMainWindow()
        {
            Type type = typeof(DataImporter).Assembly.GetType("RawDataManager.DataManagerApplication");
            object application = Activator.CreateInstance(type, true);
            type.GetMethod("InitializeDefaultSettings", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(application, null);
            IUIControl control = ((ITypedServiceProvider)application).GetService<IUIControl>();
            control.MainWindow.Show();
            System.Windows.Forms.Application.DoEvents();
            return control;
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
                DataImporter.GetInstance().GetContainer().MessageList.Clear();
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
                form.Dispose();
            }
        }
    }
}
