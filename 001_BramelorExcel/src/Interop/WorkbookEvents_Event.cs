using System.Runtime.InteropServices;

namespace Bramelor.Excel.Interop
{
    [ComVisible(false)]
    public delegate void WorkbookEvents_OpenEventHandler();

    [ComVisible(false)]
    public delegate void WorkbookEvents_ActivateEventHandler();

    [ComVisible(false)]
    public delegate void WorkbookEvents_DeactivateEventHandler();

    [ComVisible(false)]
    public delegate void WorkbookEvents_BeforeCloseEventHandler(ref bool Cancel);

    [ComVisible(false)]
    public delegate void WorkbookEvents_BeforeSaveEventHandler(bool SaveAsUI, ref bool Cancel);

    [ComVisible(false)]
    public delegate void WorkbookEvents_BeforePrintEventHandler(ref bool Cancel);

    [ComVisible(false)]
    public delegate void WorkbookEvents_NewSheetEventHandler(object Sh);

    [ComVisible(false)]
    public delegate void WorkbookEvents_AddinInstallEventHandler();

    [ComVisible(false)]
    public delegate void WorkbookEvents_AddinUninstallEventHandler();

    [ComVisible(false)]
    public delegate void WorkbookEvents_WindowResizeEventHandler(Window Wn);

    [ComVisible(false)]
    public delegate void WorkbookEvents_WindowActivateEventHandler(Window Wn);

    [ComVisible(false)]
    public delegate void WorkbookEvents_WindowDeactivateEventHandler(Window Wn);

    [ComVisible(false)]
    public delegate void WorkbookEvents_SheetSelectionChangeEventHandler(object Sh, Range Target);

    [ComVisible(false)]
    public delegate void WorkbookEvents_SheetBeforeDoubleClickEventHandler(object Sh, Range Target, ref bool Cancel);

    [ComVisible(false)]
    public delegate void WorkbookEvents_SheetBeforeRightClickEventHandler(object Sh, Range Target, ref bool Cancel);

    [ComVisible(false)]
    public delegate void WorkbookEvents_SheetActivateEventHandler(object Sh);

    [ComVisible(false)]
    public delegate void WorkbookEvents_SheetDeactivateEventHandler(object Sh);

    [ComVisible(false)]
    public delegate void WorkbookEvents_SheetCalculateEventHandler(object Sh);

    [ComVisible(false)]
    public delegate void WorkbookEvents_SheetChangeEventHandler(object Sh, Range Target);

    [ComVisible(false)]
    public delegate void WorkbookEvents_SheetFollowHyperlinkEventHandler(object Sh, Hyperlink Target);

    [ComVisible(false)]
    public delegate void WorkbookEvents_SheetPivotTableUpdateEventHandler(object Sh, PivotTable Target);

    [ComVisible(false)]
    public delegate void WorkbookEvents_PivotTableCloseConnectionEventHandler(PivotTable Target);

    [ComVisible(false)]
    public delegate void WorkbookEvents_PivotTableOpenConnectionEventHandler(PivotTable Target);

    [ComVisible(false)]
    public delegate void WorkbookEvents_SyncEventHandler(MsoSyncEventType SyncEventType);

    [ComVisible(false)]
    public delegate void WorkbookEvents_BeforeXmlImportEventHandler(XmlMap Map, string Url, bool IsRefresh, ref bool Cancel);

    [ComVisible(false)]
    public delegate void WorkbookEvents_AfterXmlImportEventHandler(XmlMap Map, bool IsRefresh, XlXmlImportResult Result);

    [ComVisible(false)]
    public delegate void WorkbookEvents_BeforeXmlExportEventHandler(XmlMap Map, string Url, ref bool Cancel);

    [ComVisible(false)]
    public delegate void WorkbookEvents_AfterXmlExportEventHandler(XmlMap Map, string Url, XlXmlExportResult Result);

    /// <summary>
    /// Events raised by a workbook.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(WorkbookEvents), typeof(WorkbookEvents_EventProvider))]
    public interface WorkbookEvents_Event
    {
        event WorkbookEvents_OpenEventHandler Open;

        event WorkbookEvents_ActivateEventHandler Activate;

        event WorkbookEvents_DeactivateEventHandler Deactivate;

        event WorkbookEvents_BeforeCloseEventHandler BeforeClose;

        event WorkbookEvents_BeforeSaveEventHandler BeforeSave;

        event WorkbookEvents_BeforePrintEventHandler BeforePrint;

        event WorkbookEvents_NewSheetEventHandler NewSheet;

        event WorkbookEvents_AddinInstallEventHandler AddinInstall;

        event WorkbookEvents_AddinUninstallEventHandler AddinUninstall;

        event WorkbookEvents_WindowResizeEventHandler WindowResize;

        event WorkbookEvents_WindowActivateEventHandler WindowActivate;

        event WorkbookEvents_WindowDeactivateEventHandler WindowDeactivate;

        event WorkbookEvents_SheetSelectionChangeEventHandler SheetSelectionChange;

        event WorkbookEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClick;

        event WorkbookEvents_SheetBeforeRightClickEventHandler SheetBeforeRightClick;

        event WorkbookEvents_SheetActivateEventHandler SheetActivate;

        event WorkbookEvents_SheetDeactivateEventHandler SheetDeactivate;

        event WorkbookEvents_SheetCalculateEventHandler SheetCalculate;

        event WorkbookEvents_SheetChangeEventHandler SheetChange;

        event WorkbookEvents_SheetFollowHyperlinkEventHandler SheetFollowHyperlink;

        event WorkbookEvents_SheetPivotTableUpdateEventHandler SheetPivotTableUpdate;

        event WorkbookEvents_PivotTableCloseConnectionEventHandler PivotTableCloseConnection;

        event WorkbookEvents_PivotTableOpenConnectionEventHandler PivotTableOpenConnection;

        event WorkbookEvents_SyncEventHandler Sync;

        event WorkbookEvents_BeforeXmlImportEventHandler BeforeXmlImport;

        event WorkbookEvents_AfterXmlImportEventHandler AfterXmlImport;

        event WorkbookEvents_BeforeXmlExportEventHandler BeforeXmlExport;

        event WorkbookEvents_AfterXmlExportEventHandler AfterXmlExport;
    }
}
