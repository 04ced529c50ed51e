/*
 * Declares a handler signature that takes the workbook, its XmlMap, a URL string and an export
 * result.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Bramelor.Excel.Interop
{
    [ComVisible(false)]
    public delegate void AppEvents_WorkbookAfterXmlExportEventHandler(Workbook Wb, XmlMap Map, string Url, XlXmlExportResult Result);
}
