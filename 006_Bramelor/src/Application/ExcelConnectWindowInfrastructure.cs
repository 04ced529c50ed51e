/*
 * Attaches the application to an Excel workbook and shows a modal form for it. Open first looks in
 * the running object table for a workbook whose FullName equals the given path. If there is none,
 * it uses the running Excel instance, or starts a new one, and opens the file. Open and Connect
 * both make Excel visible, restore it if minimised, bring its window to the front and activate the
 * workbook before showing the form, which is owned by this window's form.
 */
using System;
using System.Linq;
using Bramelor.Excel.Interop;
using System.Windows.Forms;

using ExRun = Bramelor.Excel.Interop.Application;
using Bramelor.UI;
using System.Runtime.InteropServices;
using Bramelor.Application.Tests;
using Bramelor.Excel;

namespace Bramelor.Application
{
    public class ExcelConnectWindowInfrastructure : ApplicationWindowInfrastructure<ExcelConnectWindow>
    {
        /// <summary>
        /// Only file-moniker entries whose name does not end in ".sln" are passed on for
        /// inspection.
        /// </summary>
        static Excel.RotUtil.PreFilter filterFunc = new Excel.RotUtil.PreFilter((Excel.MKSYS x, string y) => 
        {
            return x == Excel.MKSYS.FileMoniker && !y.EndsWith(".sln");
        });

        public ExcelConnectWindowInfrastructure(ApplicationWindowsTree tree)
            : base(tree)
        {
        }

        public void Connect(Excel.Interop.Workbook wb)
        {
            if(wb.Application.Visible == false)
                wb.Application.Visible = true;
            if(wb.Application.WindowState == XlWindowState.xlMinimized)
                wb.Application.WindowState = XlWindowState.xlNormal;
            Bramelor.UI.WindowsService.BringWindowToTop((IntPtr)wb.Application.Hwnd);
            wb.Activate();
            ShowExcelForm(wb);
        }

        public void ShowExcelForm(Excel.Interop.Workbook wb)
        {
            // GetApplicationControlBase returns null until the UI window has been created, so that
            // must happen before this call.
            Form parentWindow = this.GetApplicationControlBase().FindForm();
            // ShowDialog blocks until the form closes, and the using block then disposes it.
            using (ExcelFormBase frm = new SampleExcelForm(wb, parentWindow))
            {
                frm.ShowDialog();
            }
        }

        public void Open(string fileName)
        {
            var wbs = Excel.RotUtil.Enum(filterFunc,
                (x) => x is Excel.Interop.Workbook &&
                    (x as Excel.Interop.Workbook).FullName == fileName).Cast<Excel.Interop.Workbook>();
            // Materialising the sequence lets Count and First read one snapshot instead of
            // enumerating the running object table again.
            wbs = wbs.ToArray();
            Excel.Interop.Workbook wb = null;
            if(wbs.Count() == 0)
            {
                ExRun app = null;
                // GetActiveObject throws COMException when no Excel instance is registered, and
                // the catch then starts a new instance.
                try { app = Marshal.GetActiveObject("Excel.Application") as ExRun; }
                catch (COMException)
                {
                    app = new ApplicationClass() as ExRun;
                }

                wb = app.Workbooks.Open(fileName);
            }
            else
            {
                wb = wbs.First();
            }
            if(wb.Application.Visible == false)
                wb.Application.Visible = true;
            if(wb.Application.WindowState == XlWindowState.xlMinimized)
                wb.Application.WindowState = XlWindowState.xlNormal;
            Bramelor.UI.WindowsService.BringWindowToTop((IntPtr)wb.Application.Hwnd);
            wb.Activate();
            ShowExcelForm(wb);
        }
    }
}
