using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Bramelor.Excel.Interop
{
	/// <summary>
	/// Sink advised on a workbook's connection point, one per subscribed handler, as AppEvents_SinkHelper
	/// is for the application. Events with a ref Cancel call the handler directly so Cancel flows back.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class WorkbookEvents_SinkHelper : WorkbookEvents
	{
		/// <summary>
		/// Set by the provider from Advise and passed back to Unadvise when this sink is removed.
		/// </summary>
		public int DwCookie;

		public WorkbookEvents_OpenEventHandler OpenDelegate;

		public WorkbookEvents_ActivateEventHandler ActivateDelegate;

		public WorkbookEvents_DeactivateEventHandler DeactivateDelegate;

		public WorkbookEvents_BeforeCloseEventHandler BeforeCloseDelegate;

		public WorkbookEvents_BeforeSaveEventHandler BeforeSaveDelegate;

		public WorkbookEvents_BeforePrintEventHandler BeforePrintDelegate;

		public WorkbookEvents_NewSheetEventHandler NewSheetDelegate;

		public WorkbookEvents_AddinInstallEventHandler AddinInstallDelegate;

		public WorkbookEvents_AddinUninstallEventHandler AddinUninstallDelegate;

		public WorkbookEvents_WindowResizeEventHandler WindowResizeDelegate;

		public WorkbookEvents_WindowActivateEventHandler WindowActivateDelegate;

		public WorkbookEvents_WindowDeactivateEventHandler WindowDeactivateDelegate;

		public WorkbookEvents_SheetSelectionChangeEventHandler SheetSelectionChangeDelegate;

		public WorkbookEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClickDelegate;

		public WorkbookEvents_SheetBeforeRightClickEventHandler SheetBeforeRightClickDelegate;

		public WorkbookEvents_SheetActivateEventHandler SheetActivateDelegate;

		public WorkbookEvents_SheetDeactivateEventHandler SheetDeactivateDelegate;

		public WorkbookEvents_SheetCalculateEventHandler SheetCalculateDelegate;

		public WorkbookEvents_SheetChangeEventHandler SheetChangeDelegate;

		public WorkbookEvents_SheetFollowHyperlinkEventHandler SheetFollowHyperlinkDelegate;

		public WorkbookEvents_SheetPivotTableUpdateEventHandler SheetPivotTableUpdateDelegate;

		public WorkbookEvents_PivotTableCloseConnectionEventHandler PivotTableCloseConnectionDelegate;

		public WorkbookEvents_PivotTableOpenConnectionEventHandler PivotTableOpenConnectionDelegate;

		public WorkbookEvents_SyncEventHandler SyncDelegate;

		public WorkbookEvents_BeforeXmlImportEventHandler BeforeXmlImportDelegate;

		public WorkbookEvents_AfterXmlImportEventHandler AfterXmlImportDelegate;

		public WorkbookEvents_BeforeXmlExportEventHandler BeforeXmlExportDelegate;

		public WorkbookEvents_AfterXmlExportEventHandler AfterXmlExportDelegate;

		/// <summary>
		/// Calls each handler in turn, on the thread of a target that implements ISynchronizeInvoke.
		/// </summary>
		void InvokeDelegate(Delegate @delegate, params object[] @params)
		{
			if (@delegate != null)
			{
				lock (this)
				{
					foreach (Delegate delegate2 in @delegate.GetInvocationList())
					{
						ISynchronizeInvoke synchronizeInvoke = delegate2.Target as ISynchronizeInvoke;
						if (synchronizeInvoke != null)
							synchronizeInvoke.Invoke(delegate2, @params);
						else
							delegate2.DynamicInvoke(@params);
					}
				}
			}
		}

		public void Open()
		{
			InvokeDelegate(OpenDelegate);
		}

		public void Activate()
		{
			InvokeDelegate(ActivateDelegate);
		}

		public void Deactivate()
		{
			InvokeDelegate(DeactivateDelegate);
		}

		public void BeforeClose(ref bool Cancel)
		{
			if (BeforeCloseDelegate != null)
				BeforeCloseDelegate(ref Cancel);
		}

		public void BeforeSave(bool SaveAsUI, ref bool Cancel)
		{
			if (BeforeSaveDelegate != null)
				BeforeSaveDelegate(SaveAsUI, ref Cancel);
		}

		public void BeforePrint(ref bool Cancel)
		{
			if (BeforePrintDelegate != null)
				BeforePrintDelegate(ref Cancel);
		}

		public void NewSheet(object Sh)
		{
			InvokeDelegate(NewSheetDelegate, Sh);
		}

		public void AddinInstall()
		{
			InvokeDelegate(AddinInstallDelegate);
		}

		public void AddinUninstall()
		{
			InvokeDelegate(AddinUninstallDelegate);
		}

		public void WindowResize(Window Wn)
		{
			InvokeDelegate(WindowResizeDelegate, Wn);
		}

		public void WindowActivate(Window Wn)
		{
			InvokeDelegate(WindowActivateDelegate, Wn);
		}

		public void WindowDeactivate(Window Wn)
		{
			InvokeDelegate(WindowDeactivateDelegate, Wn);
		}

		public void SheetSelectionChange(object Sh, Range Target)
		{
			InvokeDelegate(SheetSelectionChangeDelegate, Sh, Target);
		}

		public void SheetBeforeDoubleClick(object Sh, Range Target, ref bool Cancel)
		{
			if (SheetBeforeDoubleClickDelegate != null)
				SheetBeforeDoubleClickDelegate(Sh, Target, ref Cancel);
		}

		public void SheetBeforeRightClick(object Sh, Range Target, ref bool Cancel)
		{
			if (SheetBeforeRightClickDelegate != null)
				SheetBeforeRightClickDelegate(Sh, Target, ref Cancel);
		}

		public void SheetActivate(object Sh)
		{
			InvokeDelegate(SheetActivateDelegate, Sh);
		}

		public void SheetDeactivate(object Sh)
		{
			InvokeDelegate(SheetDeactivateDelegate, Sh);
		}

		public void SheetCalculate(object Sh)
		{
			InvokeDelegate(SheetCalculateDelegate, Sh);
		}

		public void SheetChange(object Sh, Range Target)
		{
			InvokeDelegate(SheetChangeDelegate, Sh, Target);
		}

		public void SheetFollowHyperlink(object Sh, Hyperlink Target)
		{
			InvokeDelegate(SheetFollowHyperlinkDelegate, Sh, Target);
		}

		public void SheetPivotTableUpdate(object Sh, PivotTable Target)
		{
			InvokeDelegate(SheetPivotTableUpdateDelegate, Sh, Target);
		}

		public void PivotTableCloseConnection(PivotTable Target)
		{
			InvokeDelegate(PivotTableCloseConnectionDelegate, Target);
		}

		public void PivotTableOpenConnection(PivotTable Target)
		{
			InvokeDelegate(PivotTableOpenConnectionDelegate, Target);
		}

		public void Sync(MsoSyncEventType SyncEventType)
		{
			InvokeDelegate(SyncDelegate, SyncEventType);
		}

		public void BeforeXmlImport(XmlMap Map, string Url, bool IsRefresh, ref bool Cancel)
		{
			if (BeforeXmlImportDelegate != null)
				BeforeXmlImportDelegate(Map, Url, IsRefresh, ref Cancel);
		}

		public void AfterXmlImport(XmlMap Map, bool IsRefresh, XlXmlImportResult Result)
		{
			InvokeDelegate(AfterXmlImportDelegate, Map, IsRefresh, Result);
		}

		public void BeforeXmlExport(XmlMap Map, string Url, ref bool Cancel)
		{
			if (BeforeXmlExportDelegate != null)
				BeforeXmlExportDelegate(Map, Url, ref Cancel);
		}

		public void AfterXmlExport(XmlMap Map, string Url, XlXmlExportResult Result)
		{
			InvokeDelegate(AfterXmlExportDelegate, Map, Url, Result);
		}
	}
}
