/*
 * Connects .NET subscriptions for the four option pane events to one COM connection point. The
 * first add looks up the connection point through the weakly referenced container. Each add then
 * advises a new IOptionPaneEvents_SinkHelper holding just that handler and records it with its
 * cookie. Each remove scans the shared list for the first helper whose field for that event equals
 * the handler, unadvises it and removes it. Emptying the list releases the connection point and
 * resets both fields to null, and the next add repeats the lookup. The instance lock serializes
 * every add and remove.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Elnerex.DalnoRix.Interop
{
	internal sealed partial class IOptionPaneEvents_EventProvider : IOptionPaneEvents_Event, IDisposable
	{
		/// <summary>
		/// Only a weak reference, so the container can be collected while the provider exists; it
		/// is read only when Init runs.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// Mixed list: a helper for Submit and one for ValidateData sit side by side, told apart
		/// only by which delegate field is set.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Non-null exactly while the list is non-null; add methods rely on this when they test it
		/// before calling Init.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint ppCP = null;
			// Interface ID the container is asked for in FindConnectionPoint.
			Guid riid = new Guid(new byte[16]
			{
				85,
				26,
				204,
				56,
				203,
				158,
				111,
				74,
				146,
				230,
				38,
				98,
				2,
				49,
				193,
				151
			});
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
			// Init assigns the list only after FindConnectionPoint returns. If the lookup throws,
			// both fields stay null and the next add retries.
			m_ConnectionPoint = (IConnectionPoint)ppCP;
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_Submit(IOptionPaneEvents_SubmitEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				// A new helper per call, even for a handler already subscribed, so a duplicate add
				// causes a duplicate callback.
				IOptionPaneEvents_SinkHelper iOptionPaneEvents_SinkHelper = new IOptionPaneEvents_SinkHelper();
				int pdwCookie = 0;
				// Advise registers the helper with the COM source and returns the cookie that must
				// later be handed to Unadvise.
				m_ConnectionPoint.Advise(iOptionPaneEvents_SinkHelper, out pdwCookie);
				iOptionPaneEvents_SinkHelper.m_dwCookie = pdwCookie;
				// Set after Advise, so a Submit call arriving before this line reaches a helper
				// with a null field and is ignored.
				iOptionPaneEvents_SinkHelper.m_SubmitDelegate = d;
				m_aEventSinkHelpers.Add(iOptionPaneEvents_SinkHelper);
			}
		}

		public void remove_Submit(IOptionPaneEvents_SubmitEventHandler d)
		{
			lock (this)
			{
				// No add yet, or everything already removed: nothing to do.
				if (m_aEventSinkHelpers != null)
				{
					// Taken before RemoveAt shrinks the list; the count <= 1 test below relies on
					// that.
					int count = m_aEventSinkHelpers.Count;
					int num = 0;
					while (num < count)
					{
						IOptionPaneEvents_SinkHelper iOptionPaneEvents_SinkHelper = (IOptionPaneEvents_SinkHelper)m_aEventSinkHelpers[num];
						// Delegate.Equals matches delegates with the same target and method, so
						// unsubscribing with a new delegate for the same method works.
						if (iOptionPaneEvents_SinkHelper.m_SubmitDelegate != null && iOptionPaneEvents_SinkHelper.m_SubmitDelegate.Equals(d))
						{
							m_aEventSinkHelpers.RemoveAt(num);
							m_ConnectionPoint.Unadvise(iOptionPaneEvents_SinkHelper.m_dwCookie);
							// Example: Submit, Cancel and ValidateData handlers are added (count
							// 3). Removing the Cancel handler leaves 2 and keeps the connection
							// point. Only the removal that starts at count 1 releases the point
							// and nulls both fields.
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// Exits on the first match; remaining duplicates stay subscribed.
							break;
						}
						num++;
					}
				}
			}
		}

		public void add_Cancel(IOptionPaneEvents_CancelEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IOptionPaneEvents_SinkHelper iOptionPaneEvents_SinkHelper = new IOptionPaneEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(iOptionPaneEvents_SinkHelper, out pdwCookie);
				iOptionPaneEvents_SinkHelper.m_dwCookie = pdwCookie;
				iOptionPaneEvents_SinkHelper.m_CancelDelegate = d;
				m_aEventSinkHelpers.Add(iOptionPaneEvents_SinkHelper);
			}
		}

		public void remove_Cancel(IOptionPaneEvents_CancelEventHandler d)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int num = 0;
					while (num < count)
					{
						IOptionPaneEvents_SinkHelper iOptionPaneEvents_SinkHelper = (IOptionPaneEvents_SinkHelper)m_aEventSinkHelpers[num];
						// Only the Cancel field is checked; helpers for other events have it null
						// and are passed over.
						if (iOptionPaneEvents_SinkHelper.m_CancelDelegate != null && iOptionPaneEvents_SinkHelper.m_CancelDelegate.Equals(d))
						{
							m_aEventSinkHelpers.RemoveAt(num);
							m_ConnectionPoint.Unadvise(iOptionPaneEvents_SinkHelper.m_dwCookie);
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

		public void add_InitializeData(IOptionPaneEvents_InitializeDataEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IOptionPaneEvents_SinkHelper iOptionPaneEvents_SinkHelper = new IOptionPaneEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(iOptionPaneEvents_SinkHelper, out pdwCookie);
				iOptionPaneEvents_SinkHelper.m_dwCookie = pdwCookie;
				iOptionPaneEvents_SinkHelper.m_InitializeDataDelegate = d;
				m_aEventSinkHelpers.Add(iOptionPaneEvents_SinkHelper);
			}
		}

		public void remove_InitializeData(IOptionPaneEvents_InitializeDataEventHandler d)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int num = 0;
					while (num < count)
					{
						IOptionPaneEvents_SinkHelper iOptionPaneEvents_SinkHelper = (IOptionPaneEvents_SinkHelper)m_aEventSinkHelpers[num];
						// Matching is on m_InitializeDataDelegate alone, so an InitializeData
						// handler can be removed while other events keep theirs.
						if (iOptionPaneEvents_SinkHelper.m_InitializeDataDelegate != null && iOptionPaneEvents_SinkHelper.m_InitializeDataDelegate.Equals(d))
						{
							m_aEventSinkHelpers.RemoveAt(num);
							m_ConnectionPoint.Unadvise(iOptionPaneEvents_SinkHelper.m_dwCookie);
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

		public void add_ValidateData(IOptionPaneEvents_ValidateDataEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IOptionPaneEvents_SinkHelper iOptionPaneEvents_SinkHelper = new IOptionPaneEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(iOptionPaneEvents_SinkHelper, out pdwCookie);
				iOptionPaneEvents_SinkHelper.m_dwCookie = pdwCookie;
				iOptionPaneEvents_SinkHelper.m_ValidateDataDelegate = d;
				m_aEventSinkHelpers.Add(iOptionPaneEvents_SinkHelper);
			}
		}

		public void remove_ValidateData(IOptionPaneEvents_ValidateDataEventHandler d)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int num = 0;
					while (num < count)
					{
						IOptionPaneEvents_SinkHelper iOptionPaneEvents_SinkHelper = (IOptionPaneEvents_SinkHelper)m_aEventSinkHelpers[num];
						// A ValidateData handler that was never added yields no match, and the
						// list and connection point stay as they were.
						if (iOptionPaneEvents_SinkHelper.m_ValidateDataDelegate != null && iOptionPaneEvents_SinkHelper.m_ValidateDataDelegate.Equals(d))
						{
							m_aEventSinkHelpers.RemoveAt(num);
							m_ConnectionPoint.Unadvise(iOptionPaneEvents_SinkHelper.m_dwCookie);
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

		public IOptionPaneEvents_EventProvider(object container)
		{
			// Casting here makes a container without IConnectionPointContainer fail at
			// construction, before any subscription.
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container);
		}

		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
