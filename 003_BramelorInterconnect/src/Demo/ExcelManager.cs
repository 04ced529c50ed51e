using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.Excel;
using Bramelor.Excel.Interop;
using Bramelor.Interconnect.Properties;

namespace Bramelor.Interconnect.Demo
{
	/// <summary>
	/// The launcher's tray icon: its menu lists the workbooks open in the running Excel instances
	/// (found in the running object table) and binds the service form to the one picked; a
	/// double-click binds it to the active workbook of the running Excel.
	/// </summary>
	internal class ExcelManager : IExcelManager
	{
		private readonly NotifyIcon _tray;
		private readonly WorkbookManager _workbookManager;

		public ExcelManager(ITypedServiceProvider serviceProvider)
		{
			_workbookManager = new WorkbookManager(serviceProvider);
			_tray = new NotifyIcon();
			_tray.Icon = Resources.Bramelor;
			_tray.Text = "Bramelor Rate Processing Kit";
			_tray.ContextMenuStrip = new ContextMenuStrip();
			_tray.ContextMenuStrip.Opening += (sender, e) =>
			{
				var menu = _tray.ContextMenuStrip.Items;
				menu.Clear();
				foreach (var wb in GetOpenWorkbooks())
				{
					var workbook = wb;
					menu.Add(workbook.Name, null, (x, y) => BindToWorkbook(workbook));
				}
				menu.Add(new ToolStripSeparator());
				menu.Add("Exit", null, (x, y) => System.Windows.Forms.Application.Exit());
				e.Cancel = false;
			};
			_tray.DoubleClick += (sender, e) => BindToTopWorkbook();
			_tray.Visible = true;
		}

		public NotifyIcon Tray
		{
			get { return _tray; }
		}

		/// <summary>
		/// The active workbook of the running Excel; null when Excel is not running.
		/// </summary>
		public Workbook GetTopWorkbook()
		{
			try
			{
				var application = Marshal.GetActiveObject("Excel.Application") as Bramelor.Excel.Interop.Application;
				return application == null ? null : application.ActiveWorkbook;
			}
			catch (COMException)
			{
				return null;
			}
		}

		public Workbook[] GetOpenWorkbooks()
		{
			return RotUtil.Enum((x, y) => x == MKSYS.FileMoniker && !y.EndsWith(".sln"), x => x is Workbook)
				.Cast<Workbook>().ToArray();
		}

		public void BindToTopWorkbook()
		{
			var workbook = GetTopWorkbook();
			if (workbook != null)
				BindToWorkbook(workbook);
		}

		public void BindToWorkbook(Workbook wb)
		{
			_workbookManager.BindToWorkbook(wb);
		}

		public void Dispose()
		{
			_tray.Visible = false;
			_tray.Dispose();
		}
	}
}
