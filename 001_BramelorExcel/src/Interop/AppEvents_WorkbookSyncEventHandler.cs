/*
 * Declares a handler signature that takes a workbook and an MsoSyncEventType value that says which
 * sync step occurred.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Bramelor.Excel.Interop
{
    [ComVisible(false)]
    public delegate void AppEvents_WorkbookSyncEventHandler(Workbook Wb, MsoSyncEventType SyncEventType);
}
