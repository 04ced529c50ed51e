using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Bramelor.Excel.Interop
{
    /// <summary>
    /// Source interface of the application's events; the DispId values must match Excel's or events
    /// never arrive.
    /// </summary>
    [ComImport]
    [ComVisible(false)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("00024413-0000-0000-C000-000000000046")]
    public interface AppEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1565)]
        void NewWorkbook(Workbook Wb);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1558)]
        void SheetSelectionChange(object Sh, Range Target);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1559)]
        void SheetBeforeDoubleClick(object Sh, Range Target, ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1560)]
        void SheetBeforeRightClick(object Sh, Range Target, ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1561)]
        void SheetActivate(object Sh);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1562)]
        void SheetDeactivate(object Sh);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1563)]
        void SheetCalculate(object Sh);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1564)]
        void SheetChange(object Sh, Range Target);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1567)]
        void WorkbookOpen(Workbook Wb);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1568)]
        void WorkbookActivate(Workbook Wb);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1569)]
        void WorkbookDeactivate(Workbook Wb);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1570)]
        void WorkbookBeforeClose(Workbook Wb, ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1571)]
        void WorkbookBeforeSave(Workbook Wb, bool SaveAsUI, ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1572)]
        void WorkbookBeforePrint(Workbook Wb, ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1573)]
        void WorkbookNewSheet(Workbook Wb, object Sh);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1574)]
        void WorkbookAddinInstall(Workbook Wb);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1575)]
        void WorkbookAddinUninstall(Workbook Wb);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1554)]
        void WindowResize(Workbook Wb, Window Wn);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1556)]
        void WindowActivate(Workbook Wb, Window Wn);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1557)]
        void WindowDeactivate(Workbook Wb, Window Wn);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1854)]
        void SheetFollowHyperlink(object Sh, Hyperlink Target);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2157)]
        void SheetPivotTableUpdate(object Sh, PivotTable Target);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2160)]
        void WorkbookPivotTableCloseConnection(Workbook Wb, PivotTable Target);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2161)]
        void WorkbookPivotTableOpenConnection(Workbook Wb, PivotTable Target);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2289)]
        void WorkbookSync(Workbook Wb, MsoSyncEventType SyncEventType);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2290)]
        void WorkbookBeforeXmlImport(Workbook Wb, XmlMap Map, string Url, bool IsRefresh, ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2291)]
        void WorkbookAfterXmlImport(Workbook Wb, XmlMap Map, bool IsRefresh, XlXmlImportResult Result);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2292)]
        void WorkbookBeforeXmlExport(Workbook Wb, XmlMap Map, string Url, ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2293)]
        void WorkbookAfterXmlExport(Workbook Wb, XmlMap Map, string Url, XlXmlExportResult Result);
    }
}
