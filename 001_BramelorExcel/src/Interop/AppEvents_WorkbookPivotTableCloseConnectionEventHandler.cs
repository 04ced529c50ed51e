/*
 * Declares a handler signature that takes a workbook and the PivotTable whose connection the event
 * concerns.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Bramelor.Excel.Interop
{
    [ComVisible(false)]
    public delegate void AppEvents_WorkbookPivotTableCloseConnectionEventHandler(Workbook Wb, PivotTable Target);
}
