/*
 * Connects .NET handlers for the BeforeVisibilityChanged and AfterVisibilityChanged events to a
 * COM source. Add methods advise one IDocumentBarEvents_SinkHelper per subscription, fetching the
 * connection point through Init when none is held; remove methods unadvise the first matching sink
 * and release the connection point when none is left. All changes happen under a lock on the
 * provider itself.
 */
namespace Elnerex.DalnoRix.Interop;

using System;
using System.Threading;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;

internal sealed partial class IDocumentBarEvents_EventProvider : IDocumentBarEvents_Event, IDisposable
{
	/// <summary>
	/// A short weak reference (trackResurrection false), so it stops tracking the container once
	/// the container is eligible for finalization.
	/// </summary>
	private WeakReference m_wkConnectionPointContainer;

	private System.Collections.ArrayList m_aEventSinkHelpers;

	private IConnectionPoint m_ConnectionPoint;

	private void Init()
	{
		IConnectionPoint ppCP = null;
		Guid riid = new Guid(new byte[]
		{
			175,
			70,
			92,
			173,
			241,
			106,
			168,
			65,
			167,
			155,
			117,
			245,
			151,
			122,
			130,
			84
		});
		((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
		this.m_ConnectionPoint = (IConnectionPoint)ppCP;
		this.m_aEventSinkHelpers = new System.Collections.ArrayList();
	}

	/// <summary>
	/// Adding the same delegate twice advises two sinks, so the handler runs twice per event until
	/// it is removed twice.
	/// </summary>
	public void add_BeforeVisibilityChanged(IDocumentBarEvents_BeforeVisibilityChangedEventHandler x)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (this.m_ConnectionPoint == null)
			{
				this.Init();
			}
			IDocumentBarEvents_SinkHelper sinkHelper = new IDocumentBarEvents_SinkHelper();
			int cookie = 0;
			// Between Advise and the delegate assignment, an event reaches this sink with both
			// delegates null, and IDocumentBarEvents_SinkHelper ignores it.
			this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
			sinkHelper.m_dwCookie = cookie;
			sinkHelper.m_BeforeVisibilityChangedDelegate = x;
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
	/// Matches by Delegate.Equals, which compares target and method, so a new delegate built from
	/// the same instance method still matches.
	/// </summary>
	public void remove_BeforeVisibilityChanged(IDocumentBarEvents_BeforeVisibilityChangedEventHandler x)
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
					IDocumentBarEvents_SinkHelper sinkHelper = (IDocumentBarEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					if (sinkHelper.m_BeforeVisibilityChangedDelegate != null && sinkHelper.m_BeforeVisibilityChangedDelegate.Equals(x))
					{
						this.m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							// ReleaseComObject drops this provider's reference to the connection
							// point; the field is then cleared so the next add looks it up again
							// through Init.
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

	/// <summary>
	/// Only m_AfterVisibilityChangedDelegate is set on the new sink, so it forwards
	/// AfterVisibilityChanged and ignores BeforeVisibilityChanged.
	/// </summary>
	public void add_AfterVisibilityChanged(IDocumentBarEvents_AfterVisibilityChangedEventHandler x)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (this.m_ConnectionPoint == null)
			{
				this.Init();
			}
			IDocumentBarEvents_SinkHelper sinkHelper = new IDocumentBarEvents_SinkHelper();
			int cookie = 0;
			this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
			sinkHelper.m_dwCookie = cookie;
			sinkHelper.m_AfterVisibilityChangedDelegate = x;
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
	/// A delegate added through add_BeforeVisibilityChanged is never removed here, since only
	/// m_AfterVisibilityChangedDelegate is compared.
	/// </summary>
	public void remove_AfterVisibilityChanged(IDocumentBarEvents_AfterVisibilityChangedEventHandler x)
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
					IDocumentBarEvents_SinkHelper sinkHelper = (IDocumentBarEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					if (sinkHelper.m_AfterVisibilityChangedDelegate != null && sinkHelper.m_AfterVisibilityChangedDelegate.Equals(x))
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

	public IDocumentBarEvents_EventProvider(object RCWConnectionPointContainer)
	{
		this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)RCWConnectionPointContainer, false);
	}

	/// <summary>
	/// Calling Dispose twice runs Finalize twice; SuppressFinalize stops only the garbage
	/// collector's own later call.
	/// </summary>
	public void Dispose()
	{
		typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
		GC.SuppressFinalize(this);
	}
}
