/*
 * Connects .NET event subscriptions to the COM connection point of the link manager events
 * interface, one advised sink per handler. The connection point is found on first use and kept in
 * a field. Every helper, whatever its event, sits in one shared list. Adds and removes run under a
 * lock on the instance. Unadvising the last helper releases the connection point, and a later add
 * looks it up again.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Elnerex.DalnoRix.Interop
{
	internal sealed partial class ILinkManagerEvents_EventProvider : ILinkManagerEvents_Event, IDisposable
	{
		/// <summary>
		/// Weak so the provider does not extend the container's lifetime; the container must still
		/// be alive when Init runs on the first add.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// Shared by all three link events; its size decides when the connection point is released.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Cached result of FindConnectionPoint, and also the flag add methods test to decide
		/// whether Init is needed.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint ppCP = null;
			// Interface ID passed to FindConnectionPoint to select which outgoing interface the
			// container should hand back.
			Guid riid = new Guid(new byte[16]
			{
				43,
				37,
				184,
				29,
				57,
				156,
				28,
				71,
				167,
				150,
				219,
				164,
				237,
				76,
				233,
				118
			});
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
			m_ConnectionPoint = (IConnectionPoint)ppCP;
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_BeforeHyperlinkOpened(ILinkManagerEvents_BeforeHyperlinkOpenedEventHandler d)
		{
			// Locking on the provider itself means outside code that locks the same instance also
			// blocks subscription changes.
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ILinkManagerEvents_SinkHelper iLinkManagerEvents_SinkHelper = new ILinkManagerEvents_SinkHelper();
				int pdwCookie = 0;
				// The sink is registered before its delegate is set. A BeforeHyperlinkOpened call
				// arriving in between finds a null field, and the sink ignores it.
				m_ConnectionPoint.Advise(iLinkManagerEvents_SinkHelper, out pdwCookie);
				iLinkManagerEvents_SinkHelper.m_dwCookie = pdwCookie;
				iLinkManagerEvents_SinkHelper.m_BeforeHyperlinkOpenedDelegate = d;
				// Stored only after Advise succeeds, so every list entry has a valid cookie for
				// Unadvise.
				m_aEventSinkHelpers.Add(iLinkManagerEvents_SinkHelper);
			}
		}

		public void remove_BeforeHyperlinkOpened(ILinkManagerEvents_BeforeHyperlinkOpenedEventHandler d)
		{
			lock (this)
			{
				// Null when nothing is subscribed, making removal of an unknown handler a no-op. A
				// handler not found in a non-null list also changes nothing.
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int num = 0;
					while (num < count)
					{
						ILinkManagerEvents_SinkHelper iLinkManagerEvents_SinkHelper = (ILinkManagerEvents_SinkHelper)m_aEventSinkHelpers[num];
						// Only this event's delegate field is compared, so helpers created for
						// attachment or URL handlers never match here.
						if (iLinkManagerEvents_SinkHelper.m_BeforeHyperlinkOpenedDelegate != null && iLinkManagerEvents_SinkHelper.m_BeforeHyperlinkOpenedDelegate.Equals(d))
						{
							m_aEventSinkHelpers.RemoveAt(num);
							m_ConnectionPoint.Unadvise(iLinkManagerEvents_SinkHelper.m_dwCookie);
							// count is the list size before removal. Example: one hyperlink
							// handler and one URL handler give count 2, so removing either keeps
							// the connection point; count 1 means this was the last helper.
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// Stops after the first match, so duplicates of the same handler are
							// removed one call at a time.
							break;
						}
						num++;
					}
				}
			}
		}

		public void add_BeforeAttachmentOpened(ILinkManagerEvents_BeforeAttachmentOpenedEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ILinkManagerEvents_SinkHelper iLinkManagerEvents_SinkHelper = new ILinkManagerEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(iLinkManagerEvents_SinkHelper, out pdwCookie);
				iLinkManagerEvents_SinkHelper.m_dwCookie = pdwCookie;
				iLinkManagerEvents_SinkHelper.m_BeforeAttachmentOpenedDelegate = d;
				m_aEventSinkHelpers.Add(iLinkManagerEvents_SinkHelper);
			}
		}

		public void remove_BeforeAttachmentOpened(ILinkManagerEvents_BeforeAttachmentOpenedEventHandler d)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int num = 0;
					while (num < count)
					{
						ILinkManagerEvents_SinkHelper iLinkManagerEvents_SinkHelper = (ILinkManagerEvents_SinkHelper)m_aEventSinkHelpers[num];
						if (iLinkManagerEvents_SinkHelper.m_BeforeAttachmentOpenedDelegate != null && iLinkManagerEvents_SinkHelper.m_BeforeAttachmentOpenedDelegate.Equals(d))
						{
							m_aEventSinkHelpers.RemoveAt(num);
							m_ConnectionPoint.Unadvise(iLinkManagerEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						num++;
					}
				}
			}
		}

		public void add_BeforeUrlOpened(ILinkManagerEvents_BeforeUrlOpenedEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ILinkManagerEvents_SinkHelper iLinkManagerEvents_SinkHelper = new ILinkManagerEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(iLinkManagerEvents_SinkHelper, out pdwCookie);
				iLinkManagerEvents_SinkHelper.m_dwCookie = pdwCookie;
				iLinkManagerEvents_SinkHelper.m_BeforeUrlOpenedDelegate = d;
				m_aEventSinkHelpers.Add(iLinkManagerEvents_SinkHelper);
			}
		}

		public void remove_BeforeUrlOpened(ILinkManagerEvents_BeforeUrlOpenedEventHandler d)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int num = 0;
					while (num < count)
					{
						ILinkManagerEvents_SinkHelper iLinkManagerEvents_SinkHelper = (ILinkManagerEvents_SinkHelper)m_aEventSinkHelpers[num];
						if (iLinkManagerEvents_SinkHelper.m_BeforeUrlOpenedDelegate != null && iLinkManagerEvents_SinkHelper.m_BeforeUrlOpenedDelegate.Equals(d))
						{
							m_aEventSinkHelpers.RemoveAt(num);
							m_ConnectionPoint.Unadvise(iLinkManagerEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						num++;
					}
				}
			}
		}

		public ILinkManagerEvents_EventProvider(object container)
		{
			// The cast to IConnectionPointContainer runs here, so a container that lacks it fails
			// at construction.
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container);
		}

		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
