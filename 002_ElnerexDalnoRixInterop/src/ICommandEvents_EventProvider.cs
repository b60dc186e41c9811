/*
 * Connects .NET event subscriptions to a COM connection point for the command events interface.
 * Each add_ call looks up the connection point through the weakly held container if none is
 * cached, creates a fresh ICommandEvents_SinkHelper that carries only the new handler, advises it
 * and stores it. Each remove_ call finds the first stored helper whose matching delegate field
 * equals the handler, unadvises it by its cookie and drops it. All three events share one helper
 * list and one connection point, and when the last helper is removed both are released, so the
 * next add starts over through Init.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Elnerex.DalnoRix.Interop
{
	internal sealed partial class ICommandEvents_EventProvider : ICommandEvents_Event, IDisposable
	{
		/// <summary>
		/// Held weakly so the provider does not keep the COM container alive; it is only
		/// dereferenced inside Init.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// One entry per successful add call across all three events; null before the first add and
		/// after the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null until the first add and again after the list empties; the add methods test it to
		/// decide whether to call Init.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint ppCP = null;
			// Interface ID of the outgoing interface whose connection point is requested from the
			// container.
			Guid riid = new Guid(new byte[16]
			{
				133,
				130,
				236,
				134,
				219,
				75,
				216,
				73,
				145,
				207,
				112,
				182,
				226,
				125,
				96,
				197
			});
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
			m_ConnectionPoint = (IConnectionPoint)ppCP;
			// Init is reached only while m_ConnectionPoint is null, and every path that nulls it
			// also nulls this list, so no advised helper is lost here.
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_Click(ICommandEvents_ClickEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				// Each subscription gets its own sink and cookie, so adding the same handler twice
				// advises two sinks and the handler runs twice per event.
				ICommandEvents_SinkHelper iCommandEvents_SinkHelper = new ICommandEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(iCommandEvents_SinkHelper, out pdwCookie);
				// Unadvise accepts only this cookie, so it is kept on the helper for remove_Click
				// to use.
				iCommandEvents_SinkHelper.m_dwCookie = pdwCookie;
				iCommandEvents_SinkHelper.m_ClickDelegate = d;
				// If Advise throws, this line is not reached and the list is unchanged.
				m_aEventSinkHelpers.Add(iCommandEvents_SinkHelper);
			}
		}

		public void remove_Click(ICommandEvents_ClickEventHandler d)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					// Count is read before RemoveAt, so count <= 1 below means the list is now
					// empty.
					int count = m_aEventSinkHelpers.Count;
					int num = 0;
					while (num < count)
					{
						ICommandEvents_SinkHelper iCommandEvents_SinkHelper = (ICommandEvents_SinkHelper)m_aEventSinkHelpers[num];
						// Helpers made for the other two events have a null Click field and are
						// skipped. Delegate.Equals compares target and method, so a new delegate
						// for the same method still matches.
						if (iCommandEvents_SinkHelper.m_ClickDelegate != null && iCommandEvents_SinkHelper.m_ClickDelegate.Equals(d))
						{
							m_aEventSinkHelpers.RemoveAt(num);
							m_ConnectionPoint.Unadvise(iCommandEvents_SinkHelper.m_dwCookie);
							// Example: with two Click handlers added, removing one sees count 2
							// and keeps the connection point. Removing the other sees count 1,
							// releases the point and nulls both fields.
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// Only the first match is removed, so a handler added twice needs two
							// removes.
							break;
						}
						num++;
					}
				}
			}
		}

		public void add_UpdateState(ICommandEvents_UpdateStateEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ICommandEvents_SinkHelper iCommandEvents_SinkHelper = new ICommandEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(iCommandEvents_SinkHelper, out pdwCookie);
				iCommandEvents_SinkHelper.m_dwCookie = pdwCookie;
				iCommandEvents_SinkHelper.m_UpdateStateDelegate = d;
				m_aEventSinkHelpers.Add(iCommandEvents_SinkHelper);
			}
		}

		public void remove_UpdateState(ICommandEvents_UpdateStateEventHandler d)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int num = 0;
					while (num < count)
					{
						ICommandEvents_SinkHelper iCommandEvents_SinkHelper = (ICommandEvents_SinkHelper)m_aEventSinkHelpers[num];
						if (iCommandEvents_SinkHelper.m_UpdateStateDelegate != null && iCommandEvents_SinkHelper.m_UpdateStateDelegate.Equals(d))
						{
							m_aEventSinkHelpers.RemoveAt(num);
							m_ConnectionPoint.Unadvise(iCommandEvents_SinkHelper.m_dwCookie);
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

		public void add_UpdateCommand(ICommandEvents_UpdateCommandEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ICommandEvents_SinkHelper iCommandEvents_SinkHelper = new ICommandEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(iCommandEvents_SinkHelper, out pdwCookie);
				iCommandEvents_SinkHelper.m_dwCookie = pdwCookie;
				iCommandEvents_SinkHelper.m_UpdateCommandDelegate = d;
				m_aEventSinkHelpers.Add(iCommandEvents_SinkHelper);
			}
		}

		public void remove_UpdateCommand(ICommandEvents_UpdateCommandEventHandler d)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int num = 0;
					while (num < count)
					{
						ICommandEvents_SinkHelper iCommandEvents_SinkHelper = (ICommandEvents_SinkHelper)m_aEventSinkHelpers[num];
						if (iCommandEvents_SinkHelper.m_UpdateCommandDelegate != null && iCommandEvents_SinkHelper.m_UpdateCommandDelegate.Equals(d))
						{
							m_aEventSinkHelpers.RemoveAt(num);
							m_ConnectionPoint.Unadvise(iCommandEvents_SinkHelper.m_dwCookie);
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

		public ICommandEvents_EventProvider(object container)
		{
			// The cast throws InvalidCastException if container does not implement
			// IConnectionPointContainer, so a bad container fails here rather than on the first
			// add.
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container);
		}

		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
