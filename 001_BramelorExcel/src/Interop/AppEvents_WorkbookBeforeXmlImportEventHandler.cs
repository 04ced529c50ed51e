/*
 * Declares a handler signature that takes a workbook, an XmlMap, a URL and a refresh flag, plus a
 * ref Cancel.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Bramelor.Excel.Interop
{
    [ComVisible(false)]
    public delegate void AppEvents_WorkbookBeforeXmlImportEventHandler(Workbook Wb, XmlMap Map, string Url, bool IsRefresh, ref bool Cancel);
}
