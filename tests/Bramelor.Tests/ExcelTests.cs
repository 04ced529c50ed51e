using System;
using System.Data;
using System.IO;
using System.Reflection;
using Bramelor.Excel;
using Bramelor.Excel.Interop;
using Xunit;

namespace Bramelor.Tests
{
    using Application = Bramelor.Excel.Interop.Application;

    // The add-in (001) working on workbooks of the Excel stand-in (stubs/Excel). The VBA add-in
    // ExcelService.xla is not in the sources, so GetDataTable reads the visible cells from Excel.
    public class ExcelTests
    {
        private static Worksheet OpenCsv(Application excel, string text)
        {
            string file = Path.Combine(Path.GetTempPath(), "rates-" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(file, text);
            Workbook book = excel.Workbooks.Open(file);
            File.Delete(file);
            return (Worksheet)book.Sheets[1];
        }

        [Fact]
        public void GetDataTableReadsTheRangeWithOrWithoutAHeaderRow()
        {
            Worksheet sheet = OpenCsv(new ApplicationClass(), "Code,Rate,Zone\r\n44,0.05,UK\r\n49,,DE\r\n");
            Range range = sheet.GetRange("A1:C3");

            DataTable plain = range.GetDataTable(true);
            Assert.Equal(new[] { "Column1", "Column2", "Column3" }, new[] { plain.Columns[0].ColumnName, plain.Columns[1].ColumnName, plain.Columns[2].ColumnName });
            Assert.Equal(3, plain.Rows.Count);
            Assert.Equal(typeof(object), plain.Columns[0].DataType);
            Assert.Equal("Code", plain.Rows[0][0]);

            DataTable named = range.GetDataTable(tryTyped: true, firstRowIsColumnNames: true);
            Assert.Equal(new[] { "Code", "Rate", "Zone" }, new[] { named.Columns[0].ColumnName, named.Columns[1].ColumnName, named.Columns[2].ColumnName });
            Assert.Equal(2, named.Rows.Count);
            Assert.Equal(typeof(decimal), named.Columns["Rate"].DataType);
            Assert.Equal(0.05m, named.Rows[0]["Rate"]);
            Assert.Equal(DBNull.Value, named.Rows[1]["Rate"]);
            Assert.Equal("DE", named.Rows[1]["Zone"]);
        }

        [Fact]
        public void GetDataTableLeavesOutHiddenRows()
        {
            Worksheet sheet = OpenCsv(new ApplicationClass(), "44,UK\r\n49,DE\r\n33,FR\r\n39,IT\r\n");
            sheet.GetRange("A2").EntireRow.Hidden = true;

            DataTable table = sheet.GetRange("A1:B4").GetDataTable(true);

            Assert.Equal(new[] { "UK", "FR", "IT" }, new[] { table.Rows[0][1], table.Rows[1][1], table.Rows[2][1] });
        }

        [Fact]
        public void TheVisibleAreasOfARangeWithAHiddenColumnSitSideBySide()
        {
            // The stand-in hides rows only; A1:B2 and D1:F2 are the visible cells Excel gives for
            // A1:F2 with column C hidden.
            Worksheet sheet = OpenCsv(new ApplicationClass(), "44,UK,x,0.05,GBP,1\r\n49,DE,y,0.07,EUR,2\r\n");
            MethodInfo values = typeof(ApplicationExtension).GetMethod("GetRangeAreasValues", BindingFlags.Static | BindingFlags.NonPublic);

            object[,] cells = (object[,])values.Invoke(null, new object[] { sheet.GetRange("A1:B2,D1:F2") });

            Assert.Equal(new[] { 2, 5 }, new[] { cells.GetLength(0), cells.GetLength(1) });
            Assert.Equal(new object[] { "DE", "EUR", 2.0 }, new[] { cells[2, 2], cells[2, 4], cells[2, 5] });
        }

        [Fact]
        public void TheAdapterHandsCommandsToTheRateProcessingKitItWasInitializedWith()
        {
            Application excel = new ApplicationClass();
            Workbook book = (Workbook)OpenCsv(excel, "44,UK\r\n").Parent;
            ExcelConnector connector = new ExcelConnector();
            Array custom = new object[0];
            connector.OnConnection(excel, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            try
            {
                connector.OnStartupComplete(ref custom);
            }
            catch (DllNotFoundException)
            {
                // The adapter registers itself in the running object table (ole32), which exists
                // on Windows only; the adapter itself is made before that.
            }
            ExcelAdapter adapter = connector.Adapter;
            Assert.Same(excel, adapter.ParentApplication);

            // Binding the service form to a workbook first brings Excel's window back from the
            // task bar; a command sent before the kit is loaded is dropped.
            excel.WindowState = XlWindowState.xlMinimized;
            adapter.InvokeCommand(BindToWorkbook, new object[] { book });
            Assert.Equal(XlWindowState.xlMinimized, excel.WindowState);

            // The kit's start sets the UI thread's exception handler of the Excel service's process
            // (a modal error dialog); the test process's other tests keep the one they had.
            FieldInfo handler = typeof(System.Windows.Forms.Application).GetField("ThreadException", BindingFlags.Static | BindingFlags.NonPublic);
            object before = handler.GetValue(null);
            try
            {
                adapter.InitializeAdapter("Bramelor.Interconnect.Demo.ExcelAdapterFabric, ITC.Rates", "BuildExcelAdapterApplication");
            }
            finally
            {
                handler.SetValue(null, before);
            }
            adapter.InvokeCommand(BindToWorkbook, new object[] { book });

            Assert.True(adapter.IsAdapterInitialized);
            Assert.Equal(XlWindowState.xlNormal, excel.WindowState);
        }

        private const string BindToWorkbook = "Bramelor.Interconnect.Demo.BindToWorkbookCommand, ITC.Rates";
    }
}
