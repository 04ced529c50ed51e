/*
 * Declares a handler signature that takes the workbook, its XmlMap, a refresh flag and an import
 * result.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Bramelor.Excel.Interop
{
    [ComVisible(false)]
    public delegate void AppEvents_WorkbookAfterXmlImportEventHandler(Workbook Wb, XmlMap Map, bool IsRefresh, XlXmlImportResult Result);
}
