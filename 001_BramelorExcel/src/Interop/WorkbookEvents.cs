using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Bramelor.Excel.Interop
{
    /// <summary>
    /// Source interface of a workbook's events; the DispId values must match Excel's or events never
    /// arrive.
    /// </summary>
    [ComImport]
    [ComVisible(false)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("00024412-0000-0000-C000-000000000046")]
    public interface WorkbookEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1923)]
        void Open();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(304)]
        void Activate();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1530)]
        void Deactivate();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1546)]
        void BeforeClose(ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1547)]
        void BeforeSave(bool SaveAsUI, ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1549)]
        void BeforePrint(ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1550)]
        void NewSheet(object Sh);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1552)]
        void AddinInstall();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1553)]
        void AddinUninstall();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1554)]
        void WindowResize(Window Wn);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1556)]
        void WindowActivate(Window Wn);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1557)]
        void WindowDeactivate(Window Wn);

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
        [DispId(1854)]
        void SheetFollowHyperlink(object Sh, Hyperlink Target);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2157)]
        void SheetPivotTableUpdate(object Sh, PivotTable Target);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2158)]
        void PivotTableCloseConnection(PivotTable Target);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2159)]
        void PivotTableOpenConnection(PivotTable Target);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2266)]
        void Sync(MsoSyncEventType SyncEventType);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2283)]
        void BeforeXmlImport(XmlMap Map, string Url, bool IsRefresh, ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2284)]
        void AfterXmlImport(XmlMap Map, bool IsRefresh, XlXmlImportResult Result);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2285)]
        void BeforeXmlExport(XmlMap Map, string Url, ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2286)]
        void AfterXmlExport(XmlMap Map, string Url, XlXmlExportResult Result);
    }
}
