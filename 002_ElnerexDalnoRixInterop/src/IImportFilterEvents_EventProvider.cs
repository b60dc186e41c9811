/*
 * Maps .NET subscriptions for the Import, GetIcon, HasTopicOptionsMode, InvokeTopicOptionsMode and
 * ImportToFile events onto a COM connection point. Each add method creates one
 * IImportFilterEvents_SinkHelper, sets only the delegate field for its event, advises it and
 * appends it to a list shared by all events; each remove method unadvises the first sink whose
 * field for that event matches. Init fetches the connection point on the first add after
 * construction or after the list empties, and the last remove releases it.
 */
namespace Elnerex.DalnoRix.Interop;

using System;
using System.Threading;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;

internal sealed partial class IImportFilterEvents_EventProvider : IImportFilterEvents_Event, IDisposable
{
	/// <summary>
	/// Weak reference to the container passed to the constructor; it does not keep the container
	/// alive, and Init dereferences it each time the connection point must be looked up again.
	/// </summary>
	private WeakReference m_wkConnectionPointContainer;

	/// <summary>
	/// Sinks for different events share this list; remove tells them apart by which delegate field
	/// matches.
	/// </summary>
	private System.Collections.ArrayList m_aEventSinkHelpers;

	private IConnectionPoint m_ConnectionPoint;

	/// <summary>
	/// Called under the lock only when m_ConnectionPoint is null; if FindConnectionPoint throws,
	/// neither field is set and the exception reaches the add caller.
	/// </summary>
	private void Init()
	{
		IConnectionPoint ppCP = null;
		Guid riid = new Guid(new byte[]
		{
			82,
			58,
			79,
			89,
			115,
			120,
			152,
			77,
			187,
			102,
			133,
			224,
			19,
			57,
			182,
			42
		});
		((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
		this.m_ConnectionPoint = (IConnectionPoint)ppCP;
		this.m_aEventSinkHelpers = new System.Collections.ArrayList();
	}

	/// <summary>
	/// Init if needed, create the sink, Advise to get a cookie, store cookie and delegate, then
	/// record the sink; remove_Import relies on both values being stored.
	/// </summary>
	public void add_Import(IImportFilterEvents_ImportEventHandler x)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (this.m_ConnectionPoint == null)
			{
				this.Init();
			}
			IImportFilterEvents_SinkHelper sinkHelper = new IImportFilterEvents_SinkHelper();
			int cookie = 0;
			this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
			sinkHelper.m_dwCookie = cookie;
			// Only the Import field is set, so a sink created here forwards Import calls and
			// ignores the other four callbacks because their delegates stay null.
			sinkHelper.m_ImportDelegate = x;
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
	/// With x null or not found, the loop finishes without removing anything and the connection
	/// point stays open.
	/// </summary>
	public void remove_Import(IImportFilterEvents_ImportEventHandler x)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (this.m_aEventSinkHelpers != null)
			{
				// Example: after add_Import and add_GetIcon, count is 2, so removing the Import
				// handler leaves the GetIcon sink and the connection point in place; a later
				// remove_GetIcon sees count 1 and tears both down.
				int count = this.m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					IImportFilterEvents_SinkHelper sinkHelper = (IImportFilterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					// A sink for another event has a null m_ImportDelegate, so the null check
					// skips it before Equals is called.
					if (sinkHelper.m_ImportDelegate != null && sinkHelper.m_ImportDelegate.Equals(x))
					{
						this.m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							// Afterwards the provider holds no connection point and no list, so a
							// following remove of any event returns at once and a following add
							// calls Init again.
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

	public void add_GetIcon(IImportFilterEvents_GetIconEventHandler x)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (this.m_ConnectionPoint == null)
			{
				this.Init();
			}
			IImportFilterEvents_SinkHelper sinkHelper = new IImportFilterEvents_SinkHelper();
			int cookie = 0;
			this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
			sinkHelper.m_dwCookie = cookie;
			sinkHelper.m_GetIconDelegate = x;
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
	/// A delegate passed to add_Import is never matched here, since only m_GetIconDelegate is
	/// compared.
	/// </summary>
	public void remove_GetIcon(IImportFilterEvents_GetIconEventHandler x)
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
					IImportFilterEvents_SinkHelper sinkHelper = (IImportFilterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					if (sinkHelper.m_GetIconDelegate != null && sinkHelper.m_GetIconDelegate.Equals(x))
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

	public void add_HasTopicOptionsMode(IImportFilterEvents_HasTopicOptionsModeEventHandler x)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (this.m_ConnectionPoint == null)
			{
				this.Init();
			}
			IImportFilterEvents_SinkHelper sinkHelper = new IImportFilterEvents_SinkHelper();
			int cookie = 0;
			this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
			sinkHelper.m_dwCookie = cookie;
			sinkHelper.m_HasTopicOptionsModeDelegate = x;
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
	/// Delegate.Equals compares target and method, so a separately created delegate for the same
	/// handler method and object still matches.
	/// </summary>
	public void remove_HasTopicOptionsMode(IImportFilterEvents_HasTopicOptionsModeEventHandler x)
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
					IImportFilterEvents_SinkHelper sinkHelper = (IImportFilterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					if (sinkHelper.m_HasTopicOptionsModeDelegate != null && sinkHelper.m_HasTopicOptionsModeDelegate.Equals(x))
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

	public void add_InvokeTopicOptionsMode(IImportFilterEvents_InvokeTopicOptionsModeEventHandler x)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (this.m_ConnectionPoint == null)
			{
				this.Init();
			}
			IImportFilterEvents_SinkHelper sinkHelper = new IImportFilterEvents_SinkHelper();
			int cookie = 0;
			this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
			sinkHelper.m_dwCookie = cookie;
			sinkHelper.m_InvokeTopicOptionsModeDelegate = x;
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

	public void remove_InvokeTopicOptionsMode(IImportFilterEvents_InvokeTopicOptionsModeEventHandler x)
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
					IImportFilterEvents_SinkHelper sinkHelper = (IImportFilterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					if (sinkHelper.m_InvokeTopicOptionsModeDelegate != null && sinkHelper.m_InvokeTopicOptionsModeDelegate.Equals(x))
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

	/// <summary>
	/// Adding the same handler twice advises two sinks; the source then calls it twice per event,
	/// and two removes are needed to drop both.
	/// </summary>
	public void add_ImportToFile(IImportFilterEvents_ImportToFileEventHandler x)
	{
		bool lockTaken = false;
		try
		{
			Monitor.Enter(this, ref lockTaken);
			if (this.m_ConnectionPoint == null)
			{
				this.Init();
			}
			IImportFilterEvents_SinkHelper sinkHelper = new IImportFilterEvents_SinkHelper();
			int cookie = 0;
			this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
			sinkHelper.m_dwCookie = cookie;
			sinkHelper.m_ImportToFileDelegate = x;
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

	public void remove_ImportToFile(IImportFilterEvents_ImportToFileEventHandler x)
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
					IImportFilterEvents_SinkHelper sinkHelper = (IImportFilterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
					if (sinkHelper.m_ImportToFileDelegate != null && sinkHelper.m_ImportToFileDelegate.Equals(x))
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

	/// <summary>
	/// The cast fails with InvalidCastException when the object does not implement
	/// IConnectionPointContainer, so a wrong argument surfaces at construction instead of at the
	/// first add.
	/// </summary>
	public IImportFilterEvents_EventProvider(object RCWConnectionPointContainer)
	{
		this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)RCWConnectionPointContainer, false);
	}

	/// <summary>
	/// Each call runs the finalizer path through reflection; GC.SuppressFinalize afterwards only
	/// stops the runtime's own later call.
	/// </summary>
	public void Dispose()
	{
		typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
		GC.SuppressFinalize(this);
	}
}
