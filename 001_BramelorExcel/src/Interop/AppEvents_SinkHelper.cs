/*
 * Acts as a COM event sink for the AppEvents interface: each callback forwards its arguments to
 * the matching public delegate field and does nothing when that field is null. Callbacks without a
 * ref parameter go through InvokeDelegate, which calls every subscriber in turn and marshals the
 * call to the subscriber's thread when its target implements ISynchronizeInvoke. Callbacks with a
 * ref Cancel call the delegate directly, so a handler's change to Cancel reaches the caller. The
 * delegate fields and DwCookie are public and are filled in from outside the class.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Bramelor.Excel.Interop
{
	/// <summary>
	/// With ClassInterfaceType.None no class interface is generated, so COM callers reach this
	/// object only through the interfaces it implements, here AppEvents.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class AppEvents_SinkHelper : AppEvents
	{
		/// <summary>
		/// Holds the connection cookie returned when this sink is advised on a connection point;
		/// the same value is needed to unadvise it. Nothing in this class reads it.
		/// </summary>
		public int DwCookie;

		/// <summary>
		/// Each delegate field holds the handlers for one callback; a null field makes that
		/// callback a no-op.
		/// </summary>
		public AppEvents_NewWorkbookEventHandler NewWorkbookDelegate;

		public AppEvents_SheetSelectionChangeEventHandler SheetSelectionChangeDelegate;

		public AppEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClickDelegate;

		public AppEvents_SheetBeforeRightClickEventHandler SheetBeforeRightClickDelegate;

		public AppEvents_SheetActivateEventHandler SheetActivateDelegate;

		public AppEvents_SheetDeactivateEventHandler SheetDeactivateDelegate;

		public AppEvents_SheetCalculateEventHandler SheetCalculateDelegate;

		public AppEvents_SheetChangeEventHandler SheetChangeDelegate;

		public AppEvents_WorkbookOpenEventHandler WorkbookOpenDelegate;

		public AppEvents_WorkbookActivateEventHandler WorkbookActivateDelegate;

		public AppEvents_WorkbookDeactivateEventHandler WorkbookDeactivateDelegate;

		public AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeCloseDelegate;

		public AppEvents_WorkbookBeforeSaveEventHandler WorkbookBeforeSaveDelegate;

		public AppEvents_WorkbookBeforePrintEventHandler WorkbookBeforePrintDelegate;

		public AppEvents_WorkbookNewSheetEventHandler WorkbookNewSheetDelegate;

		public AppEvents_WorkbookAddinInstallEventHandler WorkbookAddinInstallDelegate;

		public AppEvents_WorkbookAddinUninstallEventHandler WorkbookAddinUninstallDelegate;

		public AppEvents_WindowResizeEventHandler WindowResizeDelegate;

		public AppEvents_WindowActivateEventHandler WindowActivateDelegate;

		public AppEvents_WindowDeactivateEventHandler WindowDeactivateDelegate;

		public AppEvents_SheetFollowHyperlinkEventHandler SheetFollowHyperlinkDelegate;

		public AppEvents_SheetPivotTableUpdateEventHandler SheetPivotTableUpdateDelegate;

		public AppEvents_WorkbookPivotTableCloseConnectionEventHandler WorkbookPivotTableCloseConnectionDelegate;

		public AppEvents_WorkbookPivotTableOpenConnectionEventHandler WorkbookPivotTableOpenConnectionDelegate;

		public AppEvents_WorkbookSyncEventHandler WorkbookSyncDelegate;

		public AppEvents_WorkbookBeforeXmlImportEventHandler WorkbookBeforeXmlImportDelegate;

		public AppEvents_WorkbookAfterXmlImportEventHandler WorkbookAfterXmlImportDelegate;

		public AppEvents_WorkbookBeforeXmlExportEventHandler WorkbookBeforeXmlExportDelegate;

		public AppEvents_WorkbookAfterXmlExportEventHandler WorkbookAfterXmlExportDelegate;

		/// <summary>
		/// Null delegates are ignored. Otherwise the lock on this sink keeps two callbacks from
		/// dispatching through it at once.
		/// </summary>
		void InvokeDelegate(Delegate @delegate, params object[] @params)
		{
			if (@delegate != null)
			{
				lock (this)
				{
					// Splitting a multicast delegate lets each target be checked for
					// ISynchronizeInvoke on its own; an exception from one handler stops the
					// handlers after it in the list.
					Delegate[] delegates = @delegate.GetInvocationList();
					foreach (Delegate delegate2 in delegates)
					{
						ISynchronizeInvoke synchronizeInvoke = delegate2.Target as ISynchronizeInvoke;
						if (synchronizeInvoke != null)
						{
							// Invoke runs the handler synchronously on the thread that owns the
							// target, such as a UI control's thread, and blocks until it returns.
							synchronizeInvoke.Invoke(delegate2, @params);
						}
						else
						{
							// DynamicInvoke binds the arguments late, so a count or type that does
							// not match the handler fails only at run time, and an exception
							// thrown by the handler comes back wrapped in
							// TargetInvocationException.
							delegate2.DynamicInvoke(@params);
						}
					}
				}
			}
		}

		public void NewWorkbook(Workbook Wb)
		{
			InvokeDelegate(NewWorkbookDelegate, Wb);
		}

		public void SheetSelectionChange(object Sh, Range Target)
		{
			InvokeDelegate(SheetSelectionChangeDelegate, Sh, Target);
		}

		/// <summary>
		/// Called directly rather than through InvokeDelegate because the params array would box
		/// Cancel and the handler's change would be lost; if a handler sets Cancel to true, the
		/// caller sees true. This path takes no lock and does no thread marshalling.
		/// </summary>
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

		public void WorkbookOpen(Workbook Wb)
		{
			InvokeDelegate(WorkbookOpenDelegate, Wb);
		}

		public void WorkbookActivate(Workbook Wb)
		{
			InvokeDelegate(WorkbookActivateDelegate, Wb);
		}

		public void WorkbookDeactivate(Workbook Wb)
		{
			InvokeDelegate(WorkbookDeactivateDelegate, Wb);
		}

		public void WorkbookBeforeClose(Workbook Wb, ref bool Cancel)
		{
			if (WorkbookBeforeCloseDelegate != null)
				WorkbookBeforeCloseDelegate(Wb, ref Cancel);
		}

		/// <summary>
		/// SaveAsUI is passed by value; only Cancel flows back to the caller.
		/// </summary>
		public void WorkbookBeforeSave(Workbook Wb, bool SaveAsUI, ref bool Cancel)
		{
			if (WorkbookBeforeSaveDelegate != null)
				WorkbookBeforeSaveDelegate(Wb, SaveAsUI, ref Cancel);
		}

		public void WorkbookBeforePrint(Workbook Wb, ref bool Cancel)
		{
			if (WorkbookBeforePrintDelegate != null)
				WorkbookBeforePrintDelegate(Wb, ref Cancel);
		}

		public void WorkbookNewSheet(Workbook Wb, object Sh)
		{
			InvokeDelegate(WorkbookNewSheetDelegate, Wb, Sh);
		}

		public void WorkbookAddinInstall(Workbook Wb)
		{
			InvokeDelegate(WorkbookAddinInstallDelegate, Wb);
		}

		public void WorkbookAddinUninstall(Workbook Wb)
		{
			InvokeDelegate(WorkbookAddinUninstallDelegate, Wb);
		}

		public void WindowResize(Workbook Wb, Window Wn)
		{
			InvokeDelegate(WindowResizeDelegate, Wb, Wn);
		}

		public void WindowActivate(Workbook Wb, Window Wn)
		{
			InvokeDelegate(WindowActivateDelegate, Wb, Wn);
		}

		public void WindowDeactivate(Workbook Wb, Window Wn)
		{
			InvokeDelegate(WindowDeactivateDelegate, Wb, Wn);
		}

		public void SheetFollowHyperlink(object Sh, Hyperlink Target)
		{
			InvokeDelegate(SheetFollowHyperlinkDelegate, Sh, Target);
		}

		public void SheetPivotTableUpdate(object Sh, PivotTable Target)
		{
			InvokeDelegate(SheetPivotTableUpdateDelegate, Sh, Target);
		}

		public void WorkbookPivotTableCloseConnection(Workbook Wb, PivotTable Target)
		{
			InvokeDelegate(WorkbookPivotTableCloseConnectionDelegate, Wb, Target);
		}

		public void WorkbookPivotTableOpenConnection(Workbook Wb, PivotTable Target)
		{
			InvokeDelegate(WorkbookPivotTableOpenConnectionDelegate, Wb, Target);
		}

		/// <summary>
		/// The enum value is boxed into the params array and unboxed again when DynamicInvoke calls
		/// the handler.
		/// </summary>
		public void WorkbookSync(Workbook Wb, MsoSyncEventType SyncEventType)
		{
			InvokeDelegate(WorkbookSyncDelegate, Wb, SyncEventType);
		}

		/// <summary>
		/// As with the other cancelable callbacks, Url and IsRefresh go in by value and only Cancel
		/// comes back.
		/// </summary>
		public void WorkbookBeforeXmlImport(Workbook Wb, XmlMap Map, string Url, bool IsRefresh, ref bool Cancel)
		{
			if (WorkbookBeforeXmlImportDelegate != null)
				WorkbookBeforeXmlImportDelegate(Wb, Map, Url, IsRefresh, ref Cancel);
		}

		public void WorkbookAfterXmlImport(Workbook Wb, XmlMap Map, bool IsRefresh, XlXmlImportResult Result)
		{
			InvokeDelegate(WorkbookAfterXmlImportDelegate, Wb, Map, IsRefresh, Result);
		}

		public void WorkbookBeforeXmlExport(Workbook Wb, XmlMap Map, string Url, ref bool Cancel)
		{
			if (WorkbookBeforeXmlExportDelegate != null)
				WorkbookBeforeXmlExportDelegate(Wb, Map, Url, ref Cancel);
		}

		public void WorkbookAfterXmlExport(Workbook Wb, XmlMap Map, string Url, XlXmlExportResult Result)
		{
			InvokeDelegate(WorkbookAfterXmlExportDelegate, Wb, Map, Url, Result);
		}
	}
}
