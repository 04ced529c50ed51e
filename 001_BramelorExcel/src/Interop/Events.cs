using System;
using System.Runtime.InteropServices;

namespace Bramelor.Excel.Interop
{
    /// <summary>
    /// Represents the method that handles the NewWorkbook event.
    /// </summary>
    [ComVisible(false)]
    public delegate void AppEvents_NewWorkbookEventHandler(Workbook Wb);
    /// <summary>
    /// Represents the method that handles the SheetActivate event.
    /// </summary>
    [ComVisible(false)]
    public delegate void AppEvents_SheetActivateEventHandler(object Sh);
    /// <summary>
    /// Represents the method that handles the SheetBeforeDoubleClick event.
    /// </summary>
    [ComVisible(false)]
    public delegate void AppEvents_SheetBeforeDoubleClickEventHandler(object Sh, Range Target, ref bool Cancel);
    /// <summary>
    /// Represents the method that handles the SheetBeforeRightClick event.
    /// </summary>
    [ComVisible(false)]
    public delegate void AppEvents_SheetBeforeRightClickEventHandler(object Sh, Range Target, ref bool Cancel);
    /// <summary>
    /// Represents the method that handles the SheetCalculate event.
    /// </summary>
    [ComVisible(false)]
    public delegate void AppEvents_SheetCalculateEventHandler(object Sh);
    /// <summary>
    /// Represents the method that handles the SheetChange event.
    /// </summary>
    [ComVisible(false)]
    public delegate void AppEvents_SheetChangeEventHandler(object Sh, Range Target);
    /// <summary>
    /// Represents the method that handles the SheetDeactivate event.
    /// </summary>
    [ComVisible(false)]
    public delegate void AppEvents_SheetDeactivateEventHandler(object Sh);
    /// <summary>
    /// Represents the method that handles the SheetFollowHyperlink event.
    /// </summary>
    [ComVisible(false)]
    public delegate void AppEvents_SheetFollowHyperlinkEventHandler(object Sh, Hyperlink Target);
    /// <summary>
    /// Represents the method that handles the SheetPivotTableUpdate event.
    /// </summary>
    [ComVisible(false)]
    public delegate void AppEvents_SheetPivotTableUpdateEventHandler(object Sh, PivotTable Target);
    /// <summary>
    /// Represents the method that handles the SheetSelectionChange event.
    /// </summary>
    [ComVisible(false)]
    public delegate void AppEvents_SheetSelectionChangeEventHandler(object Sh, Range Target);
    /// <summary>
    /// Represents the method that handles the WindowActivate event.
    /// </summary>
    [ComVisible(false)]
    public delegate void AppEvents_WindowActivateEventHandler(Workbook Wb, Window Wn);
    /// <summary>
    /// Represents the method that handles the WindowDeactivate event.
    /// </summary>
    [ComVisible(false)]
    public delegate void AppEvents_WindowDeactivateEventHandler(Workbook Wb, Window Wn);
    /// <summary>
    /// Represents the method that handles the WindowResize event.
    /// </summary>
    [ComVisible(false)]
    public delegate void AppEvents_WindowResizeEventHandler(Workbook Wb, Window Wn);

    /// <summary>
    /// Events raised by the Excel application.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(AppEvents), typeof(AppEvents_EventProvider))]
    public interface AppEvents_Event
    {
        /// <summary>
        /// Occurs when a new workbook gets created and added to the workbooks
        /// collection.
        /// </summary>
        event AppEvents_NewWorkbookEventHandler NewWorkbook;
        /// <summary>
        /// Occurs when a new sheet gets activated.
        /// </summary>
        event AppEvents_SheetActivateEventHandler SheetActivate;
        /// <summary>
        /// Occurs before a double click event is executed.
        /// </summary>
        event AppEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClick;
        /// <summary>
        /// Occurs before a right click event is executed.
        /// </summary>
        event AppEvents_SheetBeforeRightClickEventHandler SheetBeforeRightClick;
        /// <summary>
        /// Occurs when a sheet recalculation is done.
        /// </summary>
        event AppEvents_SheetCalculateEventHandler SheetCalculate;
        /// <summary>
        /// Occurs when the sheet receives data from the dataSource.
        /// </summary>
        event AppEvents_SheetChangeEventHandler SheetChange;
        /// <summary>
        /// Occurs when the sheet is deactivated.
        /// </summary>
        event AppEvents_SheetDeactivateEventHandler SheetDeactivate;
        /// <summary>
        /// Occurs when a user clicks a hyperlink anywhere in the workbook.
        /// </summary>
        event AppEvents_SheetFollowHyperlinkEventHandler SheetFollowHyperlink;
        /// <summary>
        /// Occurs when a Pivot Table Report is updated.
        /// </summary>
        event AppEvents_SheetPivotTableUpdateEventHandler SheetPivotTableUpdate;
        /// <summary>
        /// Occurs when the sheet selection changes.
        /// </summary>
        event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;
        /// <summary>
        /// Occurs when the active window changes.
        /// </summary>
        event AppEvents_WindowActivateEventHandler WindowActivate;
        /// <summary>
        /// Occurs when the window is deactivated.
        /// </summary>
        event AppEvents_WindowDeactivateEventHandler WindowDeactivate;
        /// <summary>
        /// Occurs when a workbook is resized.
        /// </summary>
        event AppEvents_WindowResizeEventHandler WindowResize;
        /// <summary>
        /// Occurs when any workbook gets activated.
        /// </summary>
        event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
        /// <summary>
        /// Occurs when a workbook is installed as an Add-in. 
        /// </summary>
        event AppEvents_WorkbookAddinInstallEventHandler WorkbookAddinInstall;
        /// <summary>
        /// Occurs when a workbook is uninstalled as an Add-in. 
        /// </summary>
        event AppEvents_WorkbookAddinUninstallEventHandler WorkbookAddinUninstall;
        /// <summary>
        /// Occurs after the data for a workbook is exported to an xml file.
        /// </summary>
        event AppEvents_WorkbookAfterXmlExportEventHandler WorkbookAfterXmlExport;
        /// <summary>
        /// Occurs after new or changed schema information is applied to a workbook.
        /// </summary>
        event AppEvents_WorkbookAfterXmlImportEventHandler WorkbookAfterXmlImport;
        /// <summary>
        /// Occurs before any workbook gets closed.
        /// </summary>
        event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;
        /// <summary>
        /// Occurs before any workbook is printed.
        /// </summary>
        event AppEvents_WorkbookBeforePrintEventHandler WorkbookBeforePrint;
        /// <summary>
        /// Occurs before any workbook is saved.
        /// </summary>
        event AppEvents_WorkbookBeforeSaveEventHandler WorkbookBeforeSave;
        /// <summary>
        /// Occurs before a workbook is exported to an XML file.
        /// </summary>
        event AppEvents_WorkbookBeforeXmlExportEventHandler WorkbookBeforeXmlExport;
        /// <summary>
        /// Occurs before new or changed schema information is applied to a workbook. 
        /// </summary>
        event AppEvents_WorkbookBeforeXmlImportEventHandler WorkbookBeforeXmlImport;
        /// <summary>
        /// Occurs when any workbook is deactivated.
        /// </summary>
        event AppEvents_WorkbookDeactivateEventHandler WorkbookDeactivate;
        /// <summary>
        /// Occurs when a new sheet is added to the workbook.
        /// </summary>
        event AppEvents_WorkbookNewSheetEventHandler WorkbookNewSheet;
        /// <summary>
        /// Occurs when a workbook is opened.
        /// </summary>
        event AppEvents_WorkbookOpenEventHandler WorkbookOpen;
        /// <summary>
        /// Occurs before an external PivotTable connection is closed.
        /// </summary>
        event AppEvents_WorkbookPivotTableCloseConnectionEventHandler WorkbookPivotTableCloseConnection;
        /// <summary>
        /// Occurs after an external PivotTable connection is opened.
        /// </summary>
        event AppEvents_WorkbookPivotTableOpenConnectionEventHandler WorkbookPivotTableOpenConnection;
        /// <summary>
        /// Occurs when a sync action is invoked.
        /// </summary>
        event AppEvents_WorkbookSyncEventHandler WorkbookSync;

    }
}
