// Stand-in for Microsoft Excel (the application object that `new ApplicationClass()` starts and
// that the host hands to the add-in). There is no COM here, so this plain class implements the
// project's interop interfaces (001, Bramelor.Excel.Interop) and keeps its workbooks, sheets and
// cells in memory. It has no VBA: running a macro reports that the macro is not available.
using System;
using System.Runtime.InteropServices;

namespace Bramelor.Excel.Interop
{
	public class ApplicationClass : Application
	{
		private readonly WorkbookCollection _workbooks;

		public ApplicationClass()
		{
			_workbooks = new WorkbookCollection(this);
			DisplayAlerts = true;
			ScreenUpdating = true;
			WindowState = XlWindowState.xlNormal;
			Cursor = XlMousePointer.xlDefault;
		}

		internal WorkbookClass Active { get; set; }

		public Workbooks Workbooks { get { return _workbooks; } }

		public Workbook ActiveWorkbook { get { return Active; } }

		public object ActiveSheet { get { return Active == null ? null : Active.ActiveSheet; } }

		public object Selection { get { return Active == null ? null : Active.ActiveWorksheet.Selection; } }

		/// <summary>
		/// The stand-in has no window of its own.
		/// </summary>
		public int Hwnd { get { return 0; } }

		public string Name { get { return "Microsoft Excel"; } }

		public bool DisplayAlerts { get; set; }

		public bool ScreenUpdating { get; set; }

		public bool Visible { get; set; }

		public XlWindowState WindowState { get; set; }

		public XlMousePointer Cursor { get; set; }

		/// <summary>
		/// Closes every workbook without saving, as Excel does with alerts off.
		/// </summary>
		public void Quit()
		{
			_workbooks.Clear();
			Active = null;
		}

		/// <summary>
		/// Application.Run: "Book.xla!Module.Procedure" with its arguments. No workbook here holds
		/// VBA, so the call fails as Excel's does for a macro that is not there.
		/// </summary>
		public object Run(object Macro, params object[] Args)
		{
			throw new COMException("Cannot run the macro '" + Macro + "'. The macro may not be available in this workbook or all macros may be disabled.", unchecked((int)0x800A03EC));
		}

		internal void OnWorkbookActivate(Workbook wb)
		{
			if (WorkbookActivate != null) WorkbookActivate(wb);
		}

		internal void OnSheetSelectionChange(object sh, Range target)
		{
			if (SheetSelectionChange != null) SheetSelectionChange(sh, target);
		}

		public event AppEvents_NewWorkbookEventHandler NewWorkbook;
		public event AppEvents_SheetActivateEventHandler SheetActivate;
		public event AppEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClick;
		public event AppEvents_SheetBeforeRightClickEventHandler SheetBeforeRightClick;
		public event AppEvents_SheetCalculateEventHandler SheetCalculate;
		public event AppEvents_SheetChangeEventHandler SheetChange;
		public event AppEvents_SheetDeactivateEventHandler SheetDeactivate;
		public event AppEvents_SheetFollowHyperlinkEventHandler SheetFollowHyperlink;
		public event AppEvents_SheetPivotTableUpdateEventHandler SheetPivotTableUpdate;
		public event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;
		public event AppEvents_WindowActivateEventHandler WindowActivate;
		public event AppEvents_WindowDeactivateEventHandler WindowDeactivate;
		public event AppEvents_WindowResizeEventHandler WindowResize;
		public event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
		public event AppEvents_WorkbookAddinInstallEventHandler WorkbookAddinInstall;
		public event AppEvents_WorkbookAddinUninstallEventHandler WorkbookAddinUninstall;
		public event AppEvents_WorkbookAfterXmlExportEventHandler WorkbookAfterXmlExport;
		public event AppEvents_WorkbookAfterXmlImportEventHandler WorkbookAfterXmlImport;
		public event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;
		public event AppEvents_WorkbookBeforePrintEventHandler WorkbookBeforePrint;
		public event AppEvents_WorkbookBeforeSaveEventHandler WorkbookBeforeSave;
		public event AppEvents_WorkbookBeforeXmlExportEventHandler WorkbookBeforeXmlExport;
		public event AppEvents_WorkbookBeforeXmlImportEventHandler WorkbookBeforeXmlImport;
		public event AppEvents_WorkbookDeactivateEventHandler WorkbookDeactivate;
		public event AppEvents_WorkbookNewSheetEventHandler WorkbookNewSheet;
		public event AppEvents_WorkbookOpenEventHandler WorkbookOpen;
		public event AppEvents_WorkbookPivotTableCloseConnectionEventHandler WorkbookPivotTableCloseConnection;
		public event AppEvents_WorkbookPivotTableOpenConnectionEventHandler WorkbookPivotTableOpenConnection;
		public event AppEvents_WorkbookSyncEventHandler WorkbookSync;
	}
}
