using System.Runtime.InteropServices;

namespace Bramelor.Excel.Interop
{
    /// <summary>
    /// The Excel application; only the members the parts call are declared, and they are reached
    /// through IDispatch by name.
    /// </summary>
    [ComImport]
    [ComVisible(false)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("000208D5-0000-0000-C000-000000000046")]
    public interface _Application
    {
        /// <summary>
        /// The active sheet of the active workbook, or null when no workbook is open.
        /// </summary>
        object ActiveSheet { get; }

        Workbook ActiveWorkbook { get; }

        XlMousePointer Cursor { get; set; }

        bool DisplayAlerts { get; set; }

        int Hwnd { get; }

        string Name { get; }

        bool ScreenUpdating { get; set; }

        /// <summary>
        /// The selected object: a Range while cells are selected.
        /// </summary>
        object Selection { get; }

        bool Visible { get; set; }

        XlWindowState WindowState { get; set; }

        Workbooks Workbooks { get; }

        void Quit();
    }

    /// <summary>
    /// The application with its events, as the host hands it to the add-in.
    /// </summary>
    [ComImport]
    [ComVisible(false)]
    [Guid("000208D5-0000-0000-C000-000000000046")]
    public interface Application : _Application, AppEvents_Event
    {
    }
}
