/*
 * Turns .NET subscriptions to the BeforeActivate, AfterActivate and BeforeClose events into COM
 * connection-point advisories. An add call fetches the connection point on first use through the
 * weakly held container, advises a fresh sink and records it with its cookie in a shared list. A
 * remove call unadvises the first sink whose delegate matches and releases the connection point
 * when the list empties. Every add and remove holds the instance lock.
 */
namespace Elnerex.DalnoRix.Interop;

using System;
using System.Threading;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;

internal sealed partial class ICustomMdiWindowEvents_EventProvider : ICustomMdiWindowEvents_Event, IDisposable
{
	/// <summary>
	/// Held weakly so this provider does not keep the COM container alive; Target returns null once
	/// the container has been collected, and Init reads it only at the moment it runs.
	/// </summary>
	private WeakReference m_wkConnectionPointContainer;

	/// <summary>
	/// One list for the sinks of every event in this class; null before the first add and again
	/// after the last remove.
	/// </summary>
	private System.Collections.ArrayList m_aEventSinkHelpers;

	/// <summary>
	/// Set by Init and cleared by remove together with the sink list; add treats null as the cue to
	/// call Init.
	/// </summary>
	private IConnectionPoint m_ConnectionPoint;

	/// <summary>
	/// Runs only under the instance lock from an add method; asks the container for the connection
	/// point of the outgoing interface named by riid and starts an empty sink list.
	/// </summary>
	private void Init()
	{
		IConnectionPoint ppCP = null;
		Guid riid = new Guid(new byte[]
		{
			31,
			129,
			19,
			96,
			193,
			63,
			11,
			66,
			187,
			236,
			62,
			60,
			184,
			115,
			174,
			237
		});
		((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
		this.m_ConnectionPoint = (IConnectionPoint)ppCP;
		this.m_aEventSinkHelpers = new System.Collections.ArrayList();
	}

	public void add_BeforeActivate(ICustomMdiWindowEvents_BeforeActivateEventHandler x)
	{
		bool lockTaken = false;
		try
		{
			// lockTaken becomes true only once the monitor is held, so the finally block never
			// exits a lock this call does not own.
			Monitor.Enter(this, ref lockTaken);
			if (this.m_ConnectionPoint == null)
			{
				this.Init();
			}
			ICustomMdiWindowEvents_SinkHelper sinkHelper = new ICustomMdiWindowEvents_SinkHelper();
			int cookie = 0;
			// If Advise throws, the sink is never recorded; the cookie it returns is what remove
			// later hands to Unadvise.
			this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
			sinkHelper.m_dwCookie = cookie;
			sinkHelper.m_BeforeActivateDelegate = x;
			this.m_aEventSinkHelpers.Add(sinkHelper);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	/// <summary>
	/// Removes at most one subscription, the first sink whose BeforeActivate delegate equals x; a
	/// null or unmatched x, or a call before any add, changes nothing.
	/// </summary>
	public void remove_BeforeActivate(ICustomMdiWindowEvents_BeforeActivateEventHandler x)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (this.m_aEventSinkHelpers != null)
			{
				// count is read before RemoveAt, so count <= 1 below means the removed sink was
				// the last: with two sinks count is 2 and the connection point stays, with one it
				// is 1 and all is torn down.
				int count = this.m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ICustomMdiWindowEvents_SinkHelper sinkHelper = (ICustomMdiWindowEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					if (sinkHelper.m_BeforeActivateDelegate != null && sinkHelper.m_BeforeActivateDelegate.Equals(x))
					{
						this.m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						// Leaving here also keeps the loop from indexing past the list that
						// RemoveAt just shortened.
						break;
					}
				}
			}
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	public void add_AfterActivate(ICustomMdiWindowEvents_AfterActivateEventHandler x)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (this.m_ConnectionPoint == null)
			{
				this.Init();
			}
			ICustomMdiWindowEvents_SinkHelper sinkHelper = new ICustomMdiWindowEvents_SinkHelper();
			int cookie = 0;
			this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
			sinkHelper.m_dwCookie = cookie;
			sinkHelper.m_AfterActivateDelegate = x;
			this.m_aEventSinkHelpers.Add(sinkHelper);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	public void remove_AfterActivate(ICustomMdiWindowEvents_AfterActivateEventHandler x)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (this.m_aEventSinkHelpers != null)
			{
				int count = this.m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ICustomMdiWindowEvents_SinkHelper sinkHelper = (ICustomMdiWindowEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					if (sinkHelper.m_AfterActivateDelegate != null && sinkHelper.m_AfterActivateDelegate.Equals(x))
					{
						this.m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	public void add_BeforeClose(ICustomMdiWindowEvents_BeforeCloseEventHandler x)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (this.m_ConnectionPoint == null)
			{
				this.Init();
			}
			ICustomMdiWindowEvents_SinkHelper sinkHelper = new ICustomMdiWindowEvents_SinkHelper();
			int cookie = 0;
			this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
			sinkHelper.m_dwCookie = cookie;
			sinkHelper.m_BeforeCloseDelegate = x;
			this.m_aEventSinkHelpers.Add(sinkHelper);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	public void remove_BeforeClose(ICustomMdiWindowEvents_BeforeCloseEventHandler x)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (this.m_aEventSinkHelpers != null)
			{
				int count = this.m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					ICustomMdiWindowEvents_SinkHelper sinkHelper = (ICustomMdiWindowEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					if (sinkHelper.m_BeforeCloseDelegate != null && sinkHelper.m_BeforeCloseDelegate.Equals(x))
					{
						this.m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(this);
			}
		}
	}

	public ICustomMdiWindowEvents_EventProvider(object RCWConnectionPointContainer)
	{
		this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)RCWConnectionPointContainer, false);
	}

	/// <summary>
	/// Finalize is virtual, so invoking it through reflection runs the most derived finalizer of
	/// this instance now; SuppressFinalize then keeps the garbage collector from running it again.
	/// </summary>
	public void Dispose()
	{
		typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
		GC.SuppressFinalize(this);
	}
}
