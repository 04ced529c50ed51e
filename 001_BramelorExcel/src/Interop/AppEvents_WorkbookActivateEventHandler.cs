/*
 * Declares a handler signature that takes one Workbook and is hidden from COM.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Bramelor.Excel.Interop
{
    [ComVisible(false)]
    public delegate void AppEvents_WorkbookActivateEventHandler(Workbook Wb);
}
