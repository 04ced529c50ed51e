/*
 * Extension methods for a running Excel instance: GetDataTable turns the visible cells of a
 * worksheet range into a DataTable, and the window helpers bring Excel's main window to the top or
 * find the process that owns it. GetDataTable installs the service add-in for the length of the
 * call if it is missing. It then asks the add-in's VBA procedures, through an XlsVbaReport, for
 * the visible areas. GetRangeAreasValues merges those areas into one value array, and
 * GetColumnType picks column types when typed output is requested.
 */
namespace Bramelor.Excel
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.InteropServices;
    using Bramelor.Excel.Interop;

    public static class ApplicationExtension
    {
        /// <summary>
        /// User32 window functions used by Activate and GetProcessId, each given the
        /// Application.Hwnd value wrapped in an IntPtr.
        /// </summary>
        [DllImport("User32.dll", SetLastError = true)]
        public static extern Boolean BringWindowToTop(IntPtr hWnd);
        [DllImport("user32.dll", SetLastError = true)]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        public static XlsVbaReport GetXlsVbaReport(this Application application)
        {
            return XlsVbaReport.GetXlsVbaReport(application);
        }

        public static void Activate(this Application application)
        {
            BringWindowToTop(new IntPtr(application.Hwnd));
        }
        public static Int32 GetProcessId(this Application application)
        {
            uint pId;
            // The thread id that GetWindowThreadProcessId returns is dropped; only the process id
            // written to pId is kept, and Convert.ToInt32 throws OverflowException for an id above
            // Int32.MaxValue.
            GetWindowThreadProcessId(new IntPtr(application.Hwnd), out pId);
            return Convert.ToInt32(pId);
        }
        /// <summary>
        /// Returns null for a multi-area range or a single cell. The table has one column per
        /// source column named Column1, Column2 and so on, or with firstRowIsColumnNames after the
        /// text of the first row, which is then not read as data; empty cells become DBNull.
        /// </summary>
        public static DataTable GetDataTable(this Range range, Boolean tryTyped = false, Boolean firstRowIsColumnNames = false)
        {
            if (range.Areas.Count > 1)
                return null;
            if (range.Rows.Count == 1 && range.Columns.Count == 1)
                return null;

            // Records whether this call did the install, so the uninstall after the VBA calls
            // removes only an install made here and leaves an existing one in place.
            Boolean isNotInstalledExcelService = false;
            if (!ExcelService.IsBrameLorServiceInstaled(range.Application))
            {
                ExcelService.InstalBrameLorService(range.Application);
                isNotInstalledExcelService = true;
            }

            Range r = null;
            using (XlsVbaReport rep = range.Application.GetXlsVbaReport())
            {
                try
                {
                    // Running CheckExcelAdapter is best effort and any failure is ignored; the
                    // sheet is activated before and after it, so ActiveWorkbook is the range's
                    // workbook and the range's sheet is active again whatever the procedure leaves
                    // active.
                    range.Worksheet.Activate();

                    rep.RunVbaProc("CheckExcelAdapter", "ExcelService.xla", range.Application.ActiveWorkbook);

                    range.Worksheet.Activate();
                }
                catch (Exception)
                {
                }

                try
                {
                    // If the procedure returns something that is not a Range, the as cast gives
                    // null and the method returns null further down.
                    r = rep.RunVbaProc("GetVisibleAreas", "ExcelService.xla", range) as Range;
                }
                catch (Exception)
                {
                    // Without the add-in's procedure the visible cells come from Excel itself.
                    r = range.SpecialCells(XlCellType.xlCellTypeVisible);
                }
            }
            if (isNotInstalledExcelService)
                ExcelService.UnInstalBrameLorService(range.Application);

            if (r == null)
                return null;

            DataTable table = new DataTable("TempTable");

            Object[,] valueRange = GetRangeAreasValues(r);
            // The value array is 1-based, so when row 1 holds column names the data starts at row
            // 2.
            int firstRow = firstRowIsColumnNames ? 2 : 1;

            // With tryTyped each column gets the one type shared by its data values; otherwise
            // every column is typed Object and takes values as they are.
            if (tryTyped)
            {
                for (int i = 1; i <= valueRange.GetLength(1); i++)
                    table.Columns.Add("Column" + (i).ToString(), GetColumnType(valueRange, i, firstRow));
            }
            else
            {
                for (int i = 1; i <= valueRange.GetLength(1); i++)
                    table.Columns.Add("Column" + (i).ToString(), typeof(Object));
            }

            for (int rowIndex = firstRow; rowIndex <= valueRange.GetLength(0); rowIndex++)
            {
                DataRow row = table.NewRow();
                for (int colIndex = 1; colIndex <= valueRange.GetLength(1); colIndex++)
                {
                    if (valueRange[rowIndex, colIndex] != null)
                    {
                        row[("Column" + (colIndex).ToString())] = valueRange[rowIndex, colIndex];
                    }
                    else
                    {
                        row[("Column" + (colIndex).ToString())] = DBNull.Value;
                    }
                }
                table.Rows.Add(row);
            }
            // Headers are applied after the rows are filled, so the loop above can still address
            // columns by their ColumnN names; a null header cell keeps the generated name, and
            // header text equal to another column's name makes the ColumnName setter throw
            // DuplicateNameException.
            if (firstRowIsColumnNames)
                for (int i = 1; i <= valueRange.GetLength(1); i++)
                    if (valueRange[1, i] != null)
                        table.Columns[i - 1].ColumnName = valueRange[1, i].ToString();
            // Marks every added row as Unchanged, so the returned table carries no pending Added
            // rows.
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// Puts the areas into one 1-based array by their place on the sheet: areas split around
        /// hidden rows are stacked, areas split around hidden columns sit side by side. Two areas
        /// of 3 and 2 rows, one above the other, give a 5-row array.
        /// </summary>
        private static Object[,] GetRangeAreasValues(Range range)
        {
            var listRangesValues = new List<Object[,]>(range.Areas.Count);
            var listRangesCorners = new List<int[]>(range.Areas.Count);
            // The sheet rows and columns the areas cover, in sheet order; a cell's place among
            // them is its place in the array.
            var sheetRows = new SortedList<int, Object>();
            var sheetColumns = new SortedList<int, Object>();

            Object[,] visibleAreasValue = null;
            for (int i = 0; i < range.Areas.Count; i++)
            {
                Range area = range.Areas[i + 1];
                // A one-cell area returns a scalar rather than an array, so it is wrapped in a
                // 1-based one-cell array.
                Object rawAreaVal = area.Value;
                var areaVal = rawAreaVal as Object[,];
                if (areaVal == null)
                {
                    areaVal = (Object[,])Array.CreateInstance(typeof(Object), new int[] { 1, 1 }, new int[] { 1, 1 });
                    areaVal[1, 1] = rawAreaVal;
                }
                listRangesCorners.Add(new int[] { area.Row, area.Column });
                for (int rowIndex = 0; rowIndex < areaVal.GetLength(0); rowIndex++) sheetRows[area.Row + rowIndex] = null;
                for (int colIndex = 0; colIndex < areaVal.GetLength(1); colIndex++) sheetColumns[area.Column + colIndex] = null;
                listRangesValues.Add(areaVal);
            }
            // The array size is the number of distinct covered sheet rows and columns, not the
            // bounding box, so hidden gaps take no space: areas A1:B2 and D1:D2 cover columns 1, 2
            // and 4 and give a 2 by 3 array. A cell that no area covers stays null.
            visibleAreasValue = (Object[,])Array.CreateInstance(typeof(Object), new int[] { sheetRows.Count, sheetColumns.Count }, new int[] { 1, 1 });

            for (int i = 0; i < listRangesValues.Count; i++)
            {
                for (int rowIndex = 1; rowIndex <= listRangesValues[i].GetLength(0); rowIndex++)
                {
                    // IndexOfKey is 0-based, hence the +1 for the 1-based array; with covered rows
                    // 1, 2, 3, 5 and 6, sheet row 5 lands in array row 4.
                    int index = sheetRows.IndexOfKey(listRangesCorners[i][0] + rowIndex - 1) + 1;
                    for (int colIndex = 1; colIndex <= listRangesValues[i].GetLength(1); colIndex++)
                    {
                        visibleAreasValue[index, sheetColumns.IndexOfKey(listRangesCorners[i][1] + colIndex - 1) + 1] = listRangesValues[i][rowIndex, colIndex];
                    }
                }

            }
            return visibleAreasValue;
        }

        /// <summary>
        /// Returns the single type shared by all non-null, non-DBNull values in the column from
        /// firstRow down, or Object when the types differ or the column has no values; Double
        /// becomes Decimal, so two Double values 1.5 and 2 give Decimal while 1.5 and "x" give
        /// Object.
        /// </summary>
        private static Type GetColumnType(Object[,] args, int columnNumber, int firstRow)
        {
            Type returnType = null;
            for (int rowNumber = firstRow; rowNumber <= args.GetLength(0); rowNumber++)
            {
                if (args[rowNumber, columnNumber] != null && args[rowNumber, columnNumber] != DBNull.Value)
                    if (returnType == null)
                        returnType = args[rowNumber, columnNumber].GetType();
                    else
                    {
                        if (returnType != args[rowNumber, columnNumber].GetType())
                        {
                            returnType = null;
                            break;
                        }
                    }
            }
            if (returnType == typeof(Double))
                returnType = typeof(Decimal);
            return returnType ?? typeof(Object);
        }
    }
}
