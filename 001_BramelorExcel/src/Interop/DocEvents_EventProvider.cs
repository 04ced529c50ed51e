/*
 * Exposes the DocEvents events on top of a COM connection point container by giving every
 * subscription its own DocEvents_SinkHelper. An add finds the connection point on first use,
 * advises a new sink, keeps its cookie and stores the handler in the sink; a remove finds the sink
 * holding that handler and unadvises it. When the last sink is removed, or on Dispose, the
 * connection point is released and the state is cleared, so the next add starts over. The
 * finalizer unadvises remaining sinks when Dispose was never called. All of this state is guarded
 * by a lock on the provider.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Linq;

namespace Bramelor.Excel.Interop
{
	sealed class DocEvents_EventProvider : DocEvents_Event, IDisposable
	{
		/// <summary>
		/// Writes a handler into one field of a freshly created sink; GetSinkDelegate reads the
		/// same field back so Remove can match it.
		/// </summary>
		public delegate void SetSinkDelegate(DocEvents_SinkHelper sinkHelper);
		public delegate Delegate GetSinkDelegate(DocEvents_SinkHelper sinkHelper);

		/// <summary>
		/// Gets one entry per successful add, so adding the same handler twice creates two sinks;
		/// it is null together with m_ConnectionPoint while nothing is connected.
		/// </summary>
		ArrayList m_aEventSinkHelpers;
		IConnectionPoint m_ConnectionPoint;
		IConnectionPointContainer m_ConnectionPointContainer;

		public DocEvents_EventProvider(object obj1)
		{
			// The cast throws InvalidCastException here, at construction, if the object is not a
			// connection point container.
			m_ConnectionPointContainer = (IConnectionPointContainer)obj1;
		}

		~DocEvents_EventProvider()
		{
			lock (this)
			{
				try
				{
					if (m_ConnectionPoint != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int i = 0;
						// Unadvises each stored cookie and then releases the connection point; any
						// exception is swallowed, since an unhandled exception on the finalizer
						// thread ends the process.
						if (0 < count)
						{
							do
							{
								DocEvents_SinkHelper sinkHelper = (DocEvents_SinkHelper)m_aEventSinkHelpers[i];
								m_ConnectionPoint.Unadvise(sinkHelper.DwCookie);
								i++;
							} while (i < count);
						}
						Marshal.ReleaseComObject(m_ConnectionPoint);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Unadvises every remaining sink, releases the connection point and stops finalization. A
		/// later Add runs Init again from the start.
		/// </summary>
		public void Dispose()
		{
			lock (this)
			{
				if (m_ConnectionPoint != null)
				{
					foreach (DocEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(sinkHelper.DwCookie);
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			// Runs even when nothing was connected, so a disposed provider is never finalized.
			GC.SuppressFinalize(this);
		}

		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// The interface ID is built from a fixed 16-byte array; FindConnectionPoint throws if
			// the container does not expose that connection point, leaving both fields as they
			// were.
			byte[] bytesGuid = new byte[] { 0x11, 0x44, 2, 0, 0, 0, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 0x46 };
			Guid guid = new Guid(bytesGuid);
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		private void Add(SetSinkDelegate SetSinkDelegate)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				DocEvents_SinkHelper sinkHelper = new DocEvents_SinkHelper();
				int dwCookie = 0;
				// The sink is advised before its handler is stored and is added to the list only
				// afterwards; if Advise throws, the sink is not kept.
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.DwCookie = dwCookie;

				SetSinkDelegate(sinkHelper);

				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		private void Remove(Delegate value, GetSinkDelegate GetSinkDelegate)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
					return;
				// Sinks for other events hold null in the selected field and are skipped. Delegate
				// equality compares target and method, so when the same handler was added twice,
				// the first matching sink is removed and the other stays.
				DocEvents_SinkHelper sinkHelper = m_aEventSinkHelpers.Cast<DocEvents_SinkHelper>().Where(x => GetSinkDelegate(x) != null).FirstOrDefault(x => GetSinkDelegate(x) == value);
				if (sinkHelper != null)
				{
					// count is read before removal, so a value of 1 means the last sink just went.
					// For example, with two sinks the first Remove keeps the connection; the
					// second releases it and clears both fields, so the next Add calls Init.
					int count = m_aEventSinkHelpers.Count;
					m_aEventSinkHelpers.Remove(sinkHelper);
					m_ConnectionPoint.Unadvise(sinkHelper.DwCookie);
					if (count <= 1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
			}
		}

		public event DocEvents_ActivateEventHandler Activate
		{
			// Each add advises a new sink and sets only its Activate field; remove passes a reader
			// for that same field so Remove can find the sink.
			add
			{
				Add(delegate (DocEvents_SinkHelper sinkHelper) { sinkHelper.ActivateDelegate = value; });
			}
			remove
			{
				Remove(value, delegate (DocEvents_SinkHelper x) { return x.ActivateDelegate; });
			}
		}

		public event DocEvents_BeforeDoubleClickEventHandler BeforeDoubleClick
		{
			add
			{
				Add(delegate (DocEvents_SinkHelper sinkHelper) { sinkHelper.BeforeDoubleClickDelegate = value; });
			}
			remove
			{
				Remove(value, delegate (DocEvents_SinkHelper x) { return x.BeforeDoubleClickDelegate; });
			}
		}

		public event DocEvents_BeforeRightClickEventHandler BeforeRightClick
		{
			add
			{
				Add(delegate (DocEvents_SinkHelper sinkHelper) { sinkHelper.BeforeRightClickDelegate = value; });
			}
			remove
			{
				Remove(value, delegate (DocEvents_SinkHelper x) { return x.BeforeRightClickDelegate; });
			}
		}

		public event DocEvents_CalculateEventHandler Calculate
		{
			add
			{
				Add(delegate (DocEvents_SinkHelper sinkHelper) { sinkHelper.CalculateDelegate = value; });
			}
			remove
			{
				Remove(value, delegate (DocEvents_SinkHelper x) { return x.CalculateDelegate; });
			}
		}

		public event DocEvents_ChangeEventHandler Change
		{
			add
			{
				Add(delegate (DocEvents_SinkHelper sinkHelper) { sinkHelper.ChangeDelegate = value; });
			}
			remove
			{
				Remove(value, delegate (DocEvents_SinkHelper x) { return x.ChangeDelegate; });
			}
		}

		public event DocEvents_DeactivateEventHandler Deactivate
		{
			add
			{
				Add(delegate (DocEvents_SinkHelper sinkHelper) { sinkHelper.DeactivateDelegate = value; });
			}
			remove
			{
				Remove(value, delegate (DocEvents_SinkHelper x) { return x.DeactivateDelegate; });
			}
		}

		public event DocEvents_FollowHyperlinkEventHandler FollowHyperlink
		{
			add
			{
				Add(delegate (DocEvents_SinkHelper sinkHelper) { sinkHelper.FollowHyperlinkDelegate = value; });
			}
			remove
			{
				Remove(value, delegate (DocEvents_SinkHelper x) { return x.FollowHyperlinkDelegate; });
			}
		}

		public event DocEvents_PivotTableUpdateEventHandler PivotTableUpdate
		{
			add
			{
				Add(delegate (DocEvents_SinkHelper sinkHelper) { sinkHelper.PivotTableUpdateDelegate = value; });
			}
			remove
			{
				Remove(value, delegate (DocEvents_SinkHelper x) { return x.PivotTableUpdateDelegate; });
			}
		}

		public event DocEvents_SelectionChangeEventHandler SelectionChange
		{
			// Removing a handler that was never added finds no sink and leaves the connection as
			// it is.
			add
			{
				Add(delegate (DocEvents_SinkHelper sinkHelper) { sinkHelper.SelectionChangeDelegate = value; });
			}
			remove
			{
				Remove(value, delegate (DocEvents_SinkHelper x) { return x.SelectionChangeDelegate; });
			}
		}
	}
}
