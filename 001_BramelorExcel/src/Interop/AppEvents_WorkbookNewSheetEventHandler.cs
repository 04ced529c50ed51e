/*
 * Declares a handler signature that takes a workbook and the new sheet, typed as object.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Bramelor.Excel.Interop
{
    [ComVisible(false)]
    public delegate void AppEvents_WorkbookNewSheetEventHandler(Workbook Wb, object Sh);
}
