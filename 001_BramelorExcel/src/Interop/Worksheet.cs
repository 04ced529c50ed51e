using System.Runtime.InteropServices;

namespace Bramelor.Excel.Interop
{
    /// <summary>
    /// A worksheet; only the members the parts call are declared. Range by address is reached
    /// late-bound through ExcelExtensions.GetRange.
    /// </summary>
    [ComImport]
    [ComVisible(false)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("000208D8-0000-0000-C000-000000000046")]
    public interface _Worksheet
    {
        void Activate();

        Application Application { get; }

        /// <summary>
        /// Copies the sheet in front of Before, which may belong to another workbook.
        /// </summary>
        void Copy(object Before);

        void Delete();

        string Name { get; }

        object Parent { get; }

        Range Rows { get; }

        XlSheetVisibility Visible { get; set; }
    }

    /// <summary>
    /// The worksheet with its events.
    /// </summary>
    [ComImport]
    [ComVisible(false)]
    [Guid("000208D8-0000-0000-C000-000000000046")]
    public interface Worksheet : _Worksheet, DocEvents_Event
    {
    }
}
