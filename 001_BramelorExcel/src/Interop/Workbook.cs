using System.Runtime.InteropServices;

namespace Bramelor.Excel.Interop
{
    /// <summary>
    /// An open workbook; only the members the parts call are declared.
    /// </summary>
    [ComImport]
    [ComVisible(false)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("000208DA-0000-0000-C000-000000000046")]
    public interface _Workbook
    {
        /// <summary>
        /// Declared here so that a call on Workbook binds to this method and not to the
        /// Activate event of WorkbookEvents_Event.
        /// </summary>
        void Activate();

        object ActiveSheet { get; }

        Application Application { get; }

        void Close();

        string FullName { get; }

        bool IsAddin { get; }

        string Name { get; }

        bool ReadOnly { get; }

        void Save();

        bool Saved { get; }

        Sheets Sheets { get; }

        Sheets Worksheets { get; }
    }

    /// <summary>
    /// The workbook with its events.
    /// </summary>
    [ComImport]
    [ComVisible(false)]
    [Guid("000208DA-0000-0000-C000-000000000046")]
    public interface Workbook : _Workbook, WorkbookEvents_Event
    {
    }
}
