/*
 * Declares a handler signature that takes a workbook and a ref Cancel flag the handler may set.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Bramelor.Excel.Interop
{
    [ComVisible(false)]
    public delegate void AppEvents_WorkbookBeforeCloseEventHandler(Workbook Wb, ref bool Cancel);
}
