/*
 * Manages the per-workbook tool window and a test export of the current selection. BindToWorkbook
 * reuses an open ExcelToolFormBase bound to the same workbook, or creates an ExcelServiceForm
 * owned by the Excel window. While the adapter forbids quitting, closing that form only minimizes
 * it. RunTestCommand writes the selected range as a compressed DataSet file and starts an external
 * viewer on it. Both methods first probe the workbook over COM and switch the thread culture to
 * en-US if the probe fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Bramelor.Excel;
using Bramelor.Excel.Interop;
using System.Globalization;
using System.Threading;
using Bramelor.Interconnect;
using Bramelor.Interconnect.Properties;
using System.Data;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace Bramelor.Interconnect.Demo
{
	internal class WorkbookManager : ITestCommanWorkbookManager
	{
		Bramelor.Application.ITypedServiceProvider _serviceProvider;
		/// <summary>
		/// Set while a new form is being created; cleared by that form's Load event or by a failure
		/// during creation.
		/// </summary>
		bool _operationInProgress = false;

		public WorkbookManager(Bramelor.Application.ITypedServiceProvider serviceProvider)
		{
			_serviceProvider = serviceProvider;
		}

		void MakeWorkBookVisible(Workbook wb)
		{
			if (wb.Application.WindowState == XlWindowState.xlMinimized)
				wb.Application.WindowState = XlWindowState.xlNormal;
		}

		public void BindToWorkbook(Workbook wb)
		{
			try
			{
				// Bramelor code`s error - причиной может быть использование запятой в значениях польз. регионального формата?!
				// http://support.microsoft.com/kb/320369
				var readOnly = wb.ReadOnly;
			}
			catch (System.Runtime.InteropServices.COMException )
			{
				// On KIEV UKRAINE have unsupport CultureInfo(not "en-US"). Try set current to "en-US"
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			}

			MakeWorkBookVisible(wb);

			var forms = System.Windows.Forms.Application.OpenForms.Cast<Form>().
				Where(f => f as ExcelToolFormBase != null && ((f as ExcelToolFormBase).Workbook).Equals(wb)).Cast<ExcelToolFormBase>();

			var form = forms.FirstOrDefault();

			if (form != null)
			{
				// A form whose Tag holds another Form is left untouched.
				if (form.Tag is System.Windows.Forms.Form)
					return;
				if (!form.Visible)
					form.Show();
				if (form.WindowState == FormWindowState.Minimized)
					form.WindowState = FormWindowState.Normal;
				form.Activate();
			}
			else
			{
				try
				{
					_operationInProgress = true;
					form = new ExcelServiceForm(wb, _serviceProvider);
					form.ShowInTaskbar = false;
					form.Closing += new System.ComponentModel.CancelEventHandler(delegate(object sender, System.ComponentModel.CancelEventArgs e)
					{
						var allowQuit = _serviceProvider.GetService<Bramelor.Excel.IAllowQuit>();
						// Once the workbook itself is closed the form may close; otherwise, if
						// quitting is not allowed, closing is cancelled and the form is only
						// minimized.
						if (form.WorkbookClosed)
							return;
						if (!allowQuit.AllowQuit)
						{
							e.Cancel = true;
							form.WindowState = FormWindowState.Minimized;
						}
					});
					form.Load += new EventHandler(delegate(object sender, EventArgs e)
					{
						_operationInProgress = false;
					});
					// The form is owned by the Excel main window through its handle, so it stays
					// in front of Excel.
					form.Show(new NativeWindowWrapper(wb.Application.Hwnd));
				}
				catch
				{
					_operationInProgress = false;
				}
			}
		}

		public void RunTestCommand(Workbook wb)
		{
			try
			{
				var readOnly = wb.ReadOnly;
			}
			catch (System.Runtime.InteropServices.COMException )
			{
				// On KIEV UKRAINE have unsupport CultureInfo(not "en-US"). Try set current to "en-US"
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			}

			MakeWorkBookVisible(wb);

			// Requires the concrete ExcelAdapter to reach the active selection. A missing adapter,
			// a non-range selection or no data table each end the call silently before the cursor
			// changes.
			var adapter = _serviceProvider.GetService<Bramelor.Excel.IExcelAdapter>() as Bramelor.Excel.ExcelAdapter;
			if (adapter == null)
				return;
			var range = adapter.Connector.ParentApplication.Selection as Range;
			if (range == null)
				return;
			var dataTable = range.GetDataTable(firstRowIsColumnNames: true);
			if (dataTable == null)
				return;

			wb.Application.Cursor = XlMousePointer.xlWait;
			var dataSet = new DataSet("Clipboard");
			dataSet.Tables.Add(dataTable);
			dataSet.AcceptChanges();
			// Fixed path LocalApplicationData\Clipboard.zdb, so each export replaces the previous
			// one.
			var file = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\" + "Clipboard" + ".zdb";
			if (File.Exists(file))
				File.Delete(file);
			// The writer, deflater and file are all disposed before the process starts, so the
			// compressed stream is complete when the viewer opens it.
			using (Stream s1 = File.Create(file))
			using (Stream s = new DeflaterOutputStream(s1))
			using (var strWriter = new StreamWriter(s, Encoding.Default))
			{
				dataSet.WriteXml(strWriter, XmlWriteMode.WriteSchema);
				strWriter.Flush();
			}

			// RawDataManager.exe is expected next to this assembly, and the file path is passed in
			// quotes so spaces survive.
			var process = new Process
			{
				StartInfo = new ProcessStartInfo
				{
					FileName= Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "RawDataManager.exe"),
					Arguments = "\"" + file + "\""
				}
			};
			process.Start();
			// The selection is also copied to the clipboard.
			range.Copy();
			wb.Application.Cursor = XlMousePointer.xlDefault;
		}
	}

}
