/*
 * Exposes the DocEvents callbacks as ordinary .NET events. ComEventInterface names DocEvents as
 * the source interface and DocEvents_EventProvider as the class that attaches and detaches the
 * handlers.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Bramelor.Excel.Interop
{
    [ComVisible(false)]
    [ComEventInterface(typeof(DocEvents), typeof(DocEvents_EventProvider))]
    public interface DocEvents_Event
    {
        event DocEvents_SelectionChangeEventHandler SelectionChange;

        event DocEvents_BeforeDoubleClickEventHandler BeforeDoubleClick;

        event DocEvents_BeforeRightClickEventHandler BeforeRightClick;

        event DocEvents_ActivateEventHandler Activate;

        event DocEvents_DeactivateEventHandler Deactivate;

        event DocEvents_CalculateEventHandler Calculate;

        event DocEvents_ChangeEventHandler Change;

        event DocEvents_FollowHyperlinkEventHandler FollowHyperlink;

        event DocEvents_PivotTableUpdateEventHandler PivotTableUpdate;
    }
}
