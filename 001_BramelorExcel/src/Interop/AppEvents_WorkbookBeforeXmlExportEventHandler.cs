/*
 * Declares a handler signature that takes a workbook, an XmlMap and a URL, plus a ref Cancel flag.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Bramelor.Excel.Interop
{
    [ComVisible(false)]
    public delegate void AppEvents_WorkbookBeforeXmlExportEventHandler(Workbook Wb, XmlMap Map, string Url, ref bool Cancel);
}
