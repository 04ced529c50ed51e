/*
 * Bridges COM connection-point events to .NET events: each handler added to one of the public
 * events gets its own WorkbookEvents_SinkHelper, which is registered with the source's connection
 * point through Advise and carries that handler in one delegate field. The connection point is
 * looked up lazily by Add through Init, shared by every sink, and released when the last sink is
 * removed, on Dispose, or in the finalizer. m_ConnectionPoint and m_aEventSinkHelpers are set
 * together in Init and cleared together, so a null connection point means no sinks are registered
 * and the next Add starts over. All state changes run under a lock on this instance.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
namespace Bramelor.Excel.Interop
{
    /// <summary>
    /// Marked dual and dispatchable for type-library purposes, but ComVisible(false) keeps the
    /// class itself hidden from COM clients; only the sink helpers are handed to the COM source.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [ComVisible(false)]
    internal sealed class WorkbookEvents_EventProvider : WorkbookEvents_Event, IDisposable
    {
        /// <summary>
        /// One sink helper per successful Add, in subscription order; null before the first Add and
        /// again after the last Remove or Dispose, so every reader checks for null first.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// The shared connection point that every sink is advised on; its null state is what Add,
        /// Dispose and the finalizer test to know whether Init must run or cleanup is needed.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Set once from the constructor argument and reused by every Init call, so the provider
        /// can reconnect after a full teardown; it is never released here.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Reads back one event's delegate field from a sink helper, letting Remove search the list
        /// generically for the handler of a given event.
        /// </summary>
        public delegate System.Delegate GetSinkDelegate(WorkbookEvents_SinkHelper sinkHelper);

        /// <summary>
        /// Writes a handler into one event's delegate field on a freshly advised sink helper; each
        /// event's add accessor supplies its own.
        /// </summary>
        public delegate void SetSinkDelegate(WorkbookEvents_SinkHelper sinkHelper);

        public WorkbookEvents_EventProvider(object obj1)
        {
            // The cast throws InvalidCastException when the argument does not implement
            // IConnectionPointContainer, so construction fails before any connection work begins.
            m_ConnectionPointContainer = (IConnectionPointContainer)obj1;
        }

        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization; it
        /// unadvises every remaining sink and releases the connection point, but leaves the fields
        /// as they are.
        /// </summary>
        ~WorkbookEvents_EventProvider()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Init sets the connection point and the list together, so a non-null connection
                // point here also means the list exists.
                if (m_ConnectionPoint != null)
                {
                    // The count is read once and the list is walked by index, so each helper
                    // present at this moment gets exactly one Unadvise using the cookie it
                    // received from Advise.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            WorkbookEvents_SinkHelper sinkHelper = (WorkbookEvents_SinkHelper)m_aEventSinkHelpers[index];
                            m_ConnectionPoint.Unadvise(sinkHelper.DwCookie);
                            index++;
                        } while (index < count);
                    }
                    // Releases the runtime callable wrapper for the connection point after all
                    // sinks are detached from it.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The empty catch above discards any exception from Unadvise or the release, so
                // none leaves the finalizer thread; the lock is still released here in every case.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Prepares a fresh connection: it finds the connection point for the event interface
        /// identified by the GUID below, then starts an empty sink list. Only Add calls it, and
        /// only while no connection point is held.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPointTmp = null;
            Guid guid = new Guid(new byte[]
            {
        18,
        68,
        2,
        0,
        0,
        0,
        0,
        0,
        192,
        0,
        0,
        0,
        0,
        0,
        0,
        70
            });
            // FindConnectionPoint fails with a COM exception when the container has no connection
            // point for this interface, in which case neither field is assigned and Add does not
            // register a sink.
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPointTmp);
            m_ConnectionPoint = connectionPointTmp;
            // Any earlier list was already set to null during teardown, so creating a new list
            // here loses no registered sinks.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Unadvises every remaining sink, releases the connection point and suppresses
        /// finalization. A later Add runs Init again from the start.
        /// </summary>
        public void Dispose()
        {
            // The event accessors are Synchronized on this same instance and Monitor is
            // re-entrant, so taking the lock again here from within an accessor does not deadlock.
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    // Each cookie identifies one Advise registration; unadvising all of them
                    // detaches every handler before the shared connection point is released.
                    foreach (WorkbookEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.DwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    // Clearing both fields returns the provider to its initial state, so a later
                    // Add runs Init and advises a new sink.
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
            // Called outside the lock and even when nothing was connected, so the finalizer never
            // repeats this cleanup afterward.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Registers one new subscription. The steps run in order: lazily connect, advise a new
        /// sink to get its cookie, store the cookie so it can be unadvised later, set the caller's
        /// handler on the sink, then record the sink in the list.
        /// </summary>
        private void Add(SetSinkDelegate SetSinkDelegate)
        {
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    // First subscription, or first after the last Remove or a Dispose, so the
                    // connection point and the list are recreated.
                    Init();
                }
                WorkbookEvents_SinkHelper sinkHelper = new WorkbookEvents_SinkHelper();
                cookie = 0;
                // Advise hands the sink helper to the COM source and returns the cookie that
                // Unadvise needs later; if Advise throws, the helper is neither stored nor listed.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.DwCookie = cookie;
                // The handler is set only after Advise succeeds. Every Add creates a separate sink
                // and a separate Advise, so the same handler added twice gets two sinks and two
                // cookies.
                SetSinkDelegate(sinkHelper);
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Undoes one subscription: it finds the first sink whose delegate for this event equals
        /// value, detaches it from the source, and tears the connection down when that sink was the
        /// last one in the list.
        /// </summary>
        private void Remove(Delegate value, GetSinkDelegate GetSinkDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // With no list there is no connection and nothing to remove, so removing a handler
                // that was never added, or removing after Dispose, is a no-op.
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                // Only sinks whose delegate for this event is non-null are considered; sinks
                // created for other events are skipped because their field for this event is null.
                var enumerable = m_aEventSinkHelpers.Cast<WorkbookEvents_SinkHelper>().Where(x => GetSinkDelegate(x) != null);
                // Delegate equality selects the first matching sink, so a single Remove detaches
                // only one of several identical subscriptions. A null value never matches, because
                // null delegates were filtered out above.
                var sinkHelper = enumerable.FirstOrDefault(x => GetSinkDelegate(x) == value);
                if (sinkHelper != null)
                {
                    // Captured before removal: for example, with two sinks, count is 2 and the
                    // connection stays open after one is removed; with one sink, count is 1 and
                    // the teardown below runs.
                    int count = this.m_aEventSinkHelpers.Count;
                    this.m_aEventSinkHelpers.Remove(sinkHelper);
                    // The sink is unadvised with the cookie it received in Add, so the source
                    // stops calling it.
                    this.m_ConnectionPoint.Unadvise(sinkHelper.DwCookie);
                    // A count of 1 or less means the list is now empty. Releasing the connection
                    // point and clearing both fields lets the next Add start over through Init.
                    if (count <= 1)
                    {
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    } 
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Each event follows the same pattern: add writes value into one delegate field on a new
        /// sink, and remove reads that same field back. When adding or editing an event, both
        /// lambdas must name the same field, or Remove will never find the sink that Add created.
        /// </summary>
        public event WorkbookEvents_ActivateEventHandler Activate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // The anonymous method captures value and runs inside Add after Advise has
                // succeeded, so the handler is never set on a sink that is not registered.
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.ActivateDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Passing the field getter lets Remove find this event's sinks among sinks created
                // for every other event in the shared list.
                Remove(value, x => x.ActivateDelegate);
            }
        }

        public event WorkbookEvents_AddinInstallEventHandler AddinInstall
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.AddinInstallDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.AddinInstallDelegate);
            }
        }

        public event WorkbookEvents_AddinUninstallEventHandler AddinUninstall
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.AddinUninstallDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.AddinUninstallDelegate);
            }
        }

        public event WorkbookEvents_AfterXmlExportEventHandler AfterXmlExport
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.AfterXmlExportDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.AfterXmlExportDelegate);
            }
        }

        public event WorkbookEvents_AfterXmlImportEventHandler AfterXmlImport
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.AfterXmlImportDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.AfterXmlImportDelegate);
            }
        }

        /// <summary>
        /// Removing a handler from this event does not affect sinks created for other events, even
        /// though all sinks share one list and one connection point.
        /// </summary>
        public event WorkbookEvents_BeforeCloseEventHandler BeforeClose
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.BeforeCloseDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.BeforeCloseDelegate);
            }
        }

        public event WorkbookEvents_BeforePrintEventHandler BeforePrint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.BeforePrintDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.BeforePrintDelegate);
            }
        }

        public event WorkbookEvents_BeforeSaveEventHandler BeforeSave
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.BeforeSaveDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.BeforeSaveDelegate);
            }
        }

        public event WorkbookEvents_BeforeXmlExportEventHandler BeforeXmlExport
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.BeforeXmlExportDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.BeforeXmlExportDelegate);
            }
        }

        public event WorkbookEvents_BeforeXmlImportEventHandler BeforeXmlImport
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.BeforeXmlImportDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.BeforeXmlImportDelegate);
            }
        }

        /// <summary>
        /// Adding a null handler still advises a sink; because Remove skips null delegates, that
        /// sink stays registered until Dispose or finalization.
        /// </summary>
        public event WorkbookEvents_DeactivateEventHandler Deactivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.DeactivateDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.DeactivateDelegate);
            }
        }

        public event WorkbookEvents_NewSheetEventHandler NewSheet
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.NewSheetDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.NewSheetDelegate);
            }
        }

        public event WorkbookEvents_OpenEventHandler Open
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.OpenDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.OpenDelegate);
            }
        }

        public event WorkbookEvents_PivotTableCloseConnectionEventHandler PivotTableCloseConnection
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.PivotTableCloseConnectionDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.PivotTableCloseConnectionDelegate);
            }
        }

        public event WorkbookEvents_PivotTableOpenConnectionEventHandler PivotTableOpenConnection
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.PivotTableOpenConnectionDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.PivotTableOpenConnectionDelegate);
            }
        }

        /// <summary>
        /// Every add here advises one more sink on the shared connection point, so N handlers mean
        /// N registrations with the source.
        /// </summary>
        public event WorkbookEvents_SheetActivateEventHandler SheetActivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.SheetActivateDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.SheetActivateDelegate);
            }
        }

        public event WorkbookEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.SheetBeforeDoubleClickDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.SheetBeforeDoubleClickDelegate);
            }
        }

        public event WorkbookEvents_SheetBeforeRightClickEventHandler SheetBeforeRightClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.SheetBeforeRightClickDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.SheetBeforeRightClickDelegate);
            }
        }

        public event WorkbookEvents_SheetCalculateEventHandler SheetCalculate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.SheetCalculateDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.SheetCalculateDelegate);
            }
        }

        /// <summary>
        /// Subscribing the same handler twice needs two removes to detach both of its sinks.
        /// </summary>
        public event WorkbookEvents_SheetChangeEventHandler SheetChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.SheetChangeDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.SheetChangeDelegate);
            }
        }

        public event WorkbookEvents_SheetDeactivateEventHandler SheetDeactivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.SheetDeactivateDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.SheetDeactivateDelegate);
            }
        }

        public event WorkbookEvents_SheetFollowHyperlinkEventHandler SheetFollowHyperlink
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.SheetFollowHyperlinkDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.SheetFollowHyperlinkDelegate);
            }
        }

        public event WorkbookEvents_SheetPivotTableUpdateEventHandler SheetPivotTableUpdate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.SheetPivotTableUpdateDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.SheetPivotTableUpdateDelegate);
            }
        }

        public event WorkbookEvents_SheetSelectionChangeEventHandler SheetSelectionChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.SheetSelectionChangeDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.SheetSelectionChangeDelegate);
            }
        }

        /// <summary>
        /// After Dispose, removing a handler from this event does nothing, while adding one
        /// reconnects through Init.
        /// </summary>
        public event WorkbookEvents_SyncEventHandler Sync
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.SyncDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.SyncDelegate);
            }
        }

        public event WorkbookEvents_WindowActivateEventHandler WindowActivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.WindowActivateDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.WindowActivateDelegate);
            }
        }

        public event WorkbookEvents_WindowDeactivateEventHandler WindowDeactivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.WindowDeactivateDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.WindowDeactivateDelegate);
            }
        }

        /// <summary>
        /// Removing the last registered handler of any event, this one included, releases the
        /// shared connection point and clears both fields.
        /// </summary>
        public event WorkbookEvents_WindowResizeEventHandler WindowResize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Add(delegate(WorkbookEvents_SinkHelper sinkHelper) { sinkHelper.WindowResizeDelegate = value; });
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Remove(value, x => x.WindowResizeDelegate);
            }
        }
    }
}
