/*
 * Bridges COM connection-point events from the object given to the constructor onto .NET event
 * accessors. Each handler added to any event gets its own AppEvents_SinkHelper, which is advised
 * on the connection point with its own cookie and holds only that one delegate. The connection
 * point is looked up lazily on the first add. It is released again when the last helper is
 * removed, by Dispose, or by the finalizer. Every access to the shared fields goes through
 * lock(this), so Add, Remove, Dispose and the finalizer do not interleave.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Linq;
namespace Bramelor.Excel.Interop
{
	internal sealed class AppEvents_EventProvider : AppEvents_Event, IDisposable
	{
		/// <summary>
		/// Every sink helper currently advised, one per subscribed handler, each carrying the
		/// cookie needed to unadvise it. The list is null until the first Add, and null again after
		/// the last Remove or after Dispose.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Connection point found by Init. Null means nothing is advised, so the next Add must call
		/// Init first.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Set once by the constructor and kept for the object's lifetime, so the connection point
		/// can be looked up again after it has been released.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// The argument must implement IConnectionPointContainer or the cast throws
		/// InvalidCastException. No COM call happens here, because connecting waits for the first
		/// event subscription.
		/// </summary>
		public AppEvents_EventProvider(object obj1)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)obj1;
		}

		/// <summary>
		/// Runs only when Dispose was not called, because Dispose suppresses finalization. It
		/// unadvises each remaining cookie and releases the connection point, and any exception is
		/// swallowed so finalization itself does not throw.
		/// </summary>
		~AppEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					// Null means nothing was ever advised, or Remove or Dispose already released
					// everything, so there is nothing to undo.
					if (m_ConnectionPoint != null)
					{
						int count = m_aEventSinkHelpers.Count;

						for (int i = 0; i < count; i++)
						{
							AppEvents_SinkHelper sinkHelper = (AppEvents_SinkHelper)m_aEventSinkHelpers[i];
							m_ConnectionPoint.Unadvise(sinkHelper.DwCookie);
						}

						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		private void Init()
		{
			IConnectionPoint pConnectionPoint = null;
			// Interface identifier passed to FindConnectionPoint to choose which of the
			// container's connection points to use.
			Guid pConnPointCatID = new Guid(new byte[] { 0x13, 0x44, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 });

			m_ConnectionPointContainer.FindConnectionPoint(ref pConnPointCatID, out pConnectionPoint);
			m_ConnectionPoint = pConnectionPoint;
			// Each new connection point starts with a fresh list, so cookies from an earlier,
			// released connection point are never unadvised on this one.
			m_aEventSinkHelpers = new ArrayList();
		}

		public delegate void SetSinkDelegate(AppEvents_SinkHelper sinkHelper);
		/// <summary>
		/// Called by every event's add accessor. The callback stores the new handler into the one
		/// delegate field that belongs to that event.
		/// </summary>
		private void Add(SetSinkDelegate SetSinkDelegate)
		{
			lock (this)
			{
				// True on the first subscription, or on the first one after the last Remove or a
				// Dispose released everything.
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				AppEvents_SinkHelper sinkHelper = new AppEvents_SinkHelper();
				int dwCookie = 0;
				// Advise registers the helper with the COM source and returns a cookie. Storing
				// the cookie on the helper is what lets Remove, Dispose and the finalizer later
				// unadvise exactly this helper.
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.DwCookie = dwCookie;

				// The handler is stored only after Advise has succeeded, so a failed Advise leaves
				// no helper in the list.
				SetSinkDelegate(sinkHelper);

				// Example: adding three handlers spread over two events yields three helpers and
				// three cookies on the same connection point.
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public delegate Delegate GetSinkDelegate(AppEvents_SinkHelper sinkHelper);
		/// <summary>
		/// GetSinkDelegate reads the field one particular event uses. Helpers created for other
		/// events return null there and are filtered out before the comparison with value.
		/// </summary>
		private void Remove(Delegate value, GetSinkDelegate GetSinkDelegate)
		{
			lock (this)
			{
				// A remove before any add, or after everything was released, does nothing.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}

				var q = m_aEventSinkHelpers.Cast<AppEvents_SinkHelper>().Where(x => GetSinkDelegate(x) != null);
				// Delegate == compares target and method, so passing the same handler again
				// matches. Only the first match is taken, so a handler added twice must be removed
				// twice.
				var p = q.Where(x => GetSinkDelegate(x) == value).FirstOrDefault();
				if (p != null)
				{
					// Count is read before removal, so count <= 1 means the helper just removed
					// was the last one. With two helpers, the first Remove sees 2 and keeps the
					// connection; the second sees 1 and releases it.
					int count = m_aEventSinkHelpers.Count;
					m_aEventSinkHelpers.Remove(p);
					m_ConnectionPoint.Unadvise(p.DwCookie);
					if (count <= 1)
					{
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						// Clearing both fields returns the provider to its freshly constructed
						// state, so the next Add runs Init again.
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		// NewWorkbook
		public event AppEvents_NewWorkbookEventHandler NewWorkbook
		{
			add
			{
				// Each subscription creates a separate helper whose only assigned delegate is
				// NewWorkbookDelegate. Subscribing the same handler twice therefore makes two
				// helpers with two cookies.
				Add(sinkHelper => sinkHelper.NewWorkbookDelegate = value);
			}
			remove
			{
				// Matches only helpers created by NewWorkbook's add accessor, because every other
				// helper returns null from this getter.
				Remove(value, x => x.NewWorkbookDelegate);
			}
		}

		// SheetActivate
		public event AppEvents_SheetActivateEventHandler SheetActivate
		{
			add
			{
				Add(sinkHelper => sinkHelper.SheetActivateDelegate = (AppEvents_SheetActivateEventHandler)value);
			}
			remove
			{
				// The getter returns the stored handler, so the cast applied when adding has no
				// effect on how removal matches.
				Remove(value, x => x.SheetActivateDelegate);
			}
		}

		// SheetBeforeDoubleClick
		public event AppEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClick
		{
			add
			{
				Add(sinkHelper => sinkHelper.SheetBeforeDoubleClickDelegate = value);
			}
			remove
			{
				Remove(value, x => x.SheetBeforeDoubleClickDelegate);
			}
		}

		// SheetBeforeRightClick
		public event AppEvents_SheetBeforeRightClickEventHandler SheetBeforeRightClick
		{
			add
			{
				Add(sinkHelper => sinkHelper.SheetBeforeRightClickDelegate = value);
			}
			remove
			{
				Remove(value, x => x.SheetBeforeRightClickDelegate);
			}
		}

		// SheetCalculate
		public event AppEvents_SheetCalculateEventHandler SheetCalculate
		{
			add
			{
				Add(sinkHelper => sinkHelper.SheetCalculateDelegate = value);
			}
			remove
			{
				Remove(value, x => x.SheetCalculateDelegate);
			}
		}

		// SheetChange
		public event AppEvents_SheetChangeEventHandler SheetChange
		{
			add
			{
				Add(sinkHelper => sinkHelper.SheetChangeDelegate = value);
			}
			remove
			{
				Remove(value, x => x.SheetChangeDelegate);
			}
		}

		// SheetDeactivate
		public event AppEvents_SheetDeactivateEventHandler SheetDeactivate
		{
			add
			{
				Add(sinkHelper => sinkHelper.SheetDeactivateDelegate = value);
			}
			remove
			{
				Remove(value, x => x.SheetDeactivateDelegate);
			}
		}

		// SheetFollowHyperlink
		public event AppEvents_SheetFollowHyperlinkEventHandler SheetFollowHyperlink
		{
			add
			{
				Add(sinkHelper => sinkHelper.SheetFollowHyperlinkDelegate = value);
			}
			remove
			{
				Remove(value, x => x.SheetFollowHyperlinkDelegate);
			}
		}

		// SheetPivotTableUpdate
		public event AppEvents_SheetPivotTableUpdateEventHandler SheetPivotTableUpdate
		{
			add
			{
				Add(sinkHelper => sinkHelper.SheetPivotTableUpdateDelegate = value);
			}
			remove
			{
				Remove(value, x => x.SheetPivotTableUpdateDelegate);
			}
		}

		// SheetSelectionChange
		public event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange
		{
			add
			{
				Add(sinkHelper => sinkHelper.SheetSelectionChangeDelegate = value);
			}
			remove
			{
				Remove(value, x => x.SheetSelectionChangeDelegate);
			}
		}

		// WindowActivate
		public event AppEvents_WindowActivateEventHandler WindowActivate
		{
			add
			{
				Add(sinkHelper => sinkHelper.WindowActivateDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WindowActivateDelegate);
			}
		}

		// WindowDeactivate
		public event AppEvents_WindowDeactivateEventHandler WindowDeactivate
		{
			add
			{
				Add(sinkHelper => sinkHelper.WindowDeactivateDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WindowDeactivateDelegate);
			}
		}

		// WindowResize
		public event AppEvents_WindowResizeEventHandler WindowResize
		{
			add
			{
				Add(sinkHelper => sinkHelper.WindowResizeDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WindowResizeDelegate);
			}
		}

		// WorkbookActivate
		public event AppEvents_WorkbookActivateEventHandler WorkbookActivate
		{
			add
			{
				Add(sinkHelper => sinkHelper.WorkbookActivateDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WorkbookActivateDelegate);
			}
		}

		// WorkbookAddinInstall
		public event AppEvents_WorkbookAddinInstallEventHandler WorkbookAddinInstall
		{
			add
			{
				Add(sinkHelper => sinkHelper.WorkbookAddinInstallDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WorkbookAddinInstallDelegate);
			}
		}

		// WorkbookAddinUninstall
		public event AppEvents_WorkbookAddinUninstallEventHandler WorkbookAddinUninstall
		{
			add
			{
				Add(sinkHelper => sinkHelper.WorkbookAddinUninstallDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WorkbookAddinUninstallDelegate);
			}
		}

		// WorkbookBeforeClose
		public event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose
		{
			add
			{
				Add(sinkHelper => sinkHelper.WorkbookBeforeCloseDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WorkbookBeforeCloseDelegate);
			}
		}

		// WorkbookBeforePrint
		public event AppEvents_WorkbookBeforePrintEventHandler WorkbookBeforePrint
		{
			add
			{
				Add(sinkHelper => sinkHelper.WorkbookBeforePrintDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WorkbookBeforePrintDelegate);
			}
		}

		// WorkbookBeforeSave
		public event AppEvents_WorkbookBeforeSaveEventHandler WorkbookBeforeSave
		{
			add
			{
				Add(sinkHelper => sinkHelper.WorkbookBeforeSaveDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WorkbookBeforeSaveDelegate);
			}
		}

		// WorkbookDeactivate
		public event AppEvents_WorkbookDeactivateEventHandler WorkbookDeactivate
		{
			add
			{
				Add(sinkHelper => sinkHelper.WorkbookDeactivateDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WorkbookDeactivateDelegate);
			}
		}

		// WorkbookNewSheet
		public event AppEvents_WorkbookNewSheetEventHandler WorkbookNewSheet
		{
			add
			{
				Add(sinkHelper => sinkHelper.WorkbookNewSheetDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WorkbookNewSheetDelegate);
			}
		}

		// WorkbookOpen
		public event AppEvents_WorkbookOpenEventHandler WorkbookOpen
		{
			add
			{
				Add(sinkHelper => sinkHelper.WorkbookOpenDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WorkbookOpenDelegate);
			}
		}

		// WorkbookPivotTableCloseConnection
		public event AppEvents_WorkbookPivotTableCloseConnectionEventHandler WorkbookPivotTableCloseConnection
		{
			add
			{
				Add(sinkHelper => sinkHelper.WorkbookPivotTableCloseConnectionDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WorkbookPivotTableCloseConnectionDelegate);
			}
		}

		// WorkbookPivotTableOpenConnection
		public event AppEvents_WorkbookPivotTableOpenConnectionEventHandler WorkbookPivotTableOpenConnection
		{
			add
			{
				Add(sinkHelper => sinkHelper.WorkbookPivotTableOpenConnectionDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WorkbookPivotTableOpenConnectionDelegate);
			}
		}

		// WorkbookBeforeXmlImport
		public event AppEvents_WorkbookBeforeXmlImportEventHandler WorkbookBeforeXmlImport
		{
			add
			{
				Add(sinkHelper => sinkHelper.WorkbookBeforeXmlImportDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WorkbookBeforeXmlImportDelegate);
			}
		}

		// WorkbookAfterXmlImport
		public event AppEvents_WorkbookAfterXmlImportEventHandler WorkbookAfterXmlImport
		{
			add
			{
				Add(sinkHelper => sinkHelper.WorkbookAfterXmlImportDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WorkbookAfterXmlImportDelegate);
			}
		}

		// WorkbookBeforeXmlExport
		public event AppEvents_WorkbookBeforeXmlExportEventHandler WorkbookBeforeXmlExport
		{
			add
			{
				Add(sinkHelper => sinkHelper.WorkbookBeforeXmlExportDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WorkbookBeforeXmlExportDelegate);
			}
		}

		// WorkbookAfterXmlExport
		public event AppEvents_WorkbookAfterXmlExportEventHandler WorkbookAfterXmlExport
		{
			add
			{
				Add(sinkHelper => sinkHelper.WorkbookAfterXmlExportDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WorkbookAfterXmlExportDelegate);
			}
		}

		// WorkbookSync
		public event AppEvents_WorkbookSyncEventHandler WorkbookSync
		{
			add
			{
				// As with the other events, one add here advises one helper, and one remove
				// unadvises one.
				Add(sinkHelper => sinkHelper.WorkbookSyncDelegate = value);
			}
			remove
			{
				Remove(value, x => x.WorkbookSyncDelegate);
			}
		}
		
		#region IDisposable Members

		/// <summary>
		/// Unadvises every remaining sink, releases the connection point and suppresses
		/// finalization. A later Add runs Init again from the start.
		/// </summary>
		public void Dispose()
		{
			lock (this)
			{
				if (m_ConnectionPoint != null)
				{
					// The list needs no null check here because it is non-null whenever
					// m_ConnectionPoint is: Init sets both, and Remove and Dispose clear both
					// together.
					foreach (AppEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(sinkHelper.DwCookie);
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			// Reached even when nothing was connected, so the finalizer never runs after any call
			// to Dispose.
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
