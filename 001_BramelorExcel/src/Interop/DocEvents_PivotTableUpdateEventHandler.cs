/*
 * Handler for DocEvents_Event.PivotTableUpdate; Target is the PivotTable passed on from DocEvents.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Bramelor.Excel.Interop
{
    [ComVisible(false)]
    public delegate void DocEvents_PivotTableUpdateEventHandler(PivotTable Target);
}
