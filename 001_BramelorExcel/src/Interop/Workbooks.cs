using System.Runtime.InteropServices;

namespace Bramelor.Excel.Interop
{
    /// <summary>
    /// The open workbooks of an application. The Open and Add forms with optional parameters are
    /// reached late-bound through ExcelExtensions.
    /// </summary>
    [ComImport]
    [ComVisible(false)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("000208DB-0000-0000-C000-000000000046")]
    public interface Workbooks
    {
        int Count { get; }

        /// <summary>
        /// A workbook by its name (such as "ExcelService.xla") or by its 1-based position; a
        /// name that is not open throws.
        /// </summary>
        [DispId(0)]
        Workbook this[object Index] { get; }

        Workbook Open(string Filename);
    }
}
