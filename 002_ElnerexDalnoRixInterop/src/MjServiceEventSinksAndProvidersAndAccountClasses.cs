/*
 * Routes COM connection-point events to .NET delegates for five event interfaces, and declares two
 * COM-imported account classes. Each event provider keeps a weak reference to the COM object it
 * was built with. It finds that object's connection point lazily when the first handler is added,
 * and advises one sink helper per handler; the sink forwards each callback to its stored delegate.
 * Removing a handler unadvises its sink by cookie, and removing the last one releases the
 * connection point so the next add looks it up again. Add and remove on one provider are
 * serialized by locking the provider itself.
 */
namespace Elnerex.DalnoRix.Interop
{
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;

	using System;

	/// <summary>
	/// IMjServiceClientEvents_SinkHelper
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IMjServiceClientEvents_SinkHelper : IMjServiceClientEvents
	{
		/// <summary>
		/// The add accessor sets this only after Advise returns. Until then it stays null, so a
		/// callback arriving in that gap is dropped by the null check below.
		/// </summary>
		public IMjServiceClientEvents_ConnectionStateChangedEventHandler m_ConnectionStateChangedDelegate;
		/// <summary>
		/// Cookie returned by IConnectionPoint.Advise; the provider passes it back to Unadvise to
		/// detach exactly this sink.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Called by the COM event source through the connection point; passes the state unchanged
		/// to the one delegate this sink carries.
		/// </summary>
		public void ConnectionStateChanged(MmMjServiceConnectionState state)
		{
			if (m_ConnectionStateChangedDelegate != null)
			{
				m_ConnectionStateChangedDelegate(state);
			}
		}

		/// <summary>
		/// Internal, so only providers in this assembly create sinks; both fields start empty and
		/// the add accessor fills them.
		/// </summary>
		internal IMjServiceClientEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_ConnectionStateChangedDelegate = null;
		}
	}

	/// <summary>
	/// IMjServiceClientEvents_EventProvider
	/// </summary>
	internal sealed partial class IMjServiceClientEvents_EventProvider : IMjServiceClientEvents_Event, IDisposable
	{
		#region Event listeners

		// Private member that holds the connection point container
		private WeakReference m_wkConnectionPointContainer;

		// Private member that holds the list of SinkHelpers
		private ArrayList m_aEventSinkHelpers;

		// Private member that holds the connection point
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Init
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// The 16 bytes form the interface ID of the outgoing event interface, which
			// FindConnectionPoint uses to pick the matching connection point from the container.
			byte[] guidBytes = new byte[] { 0xbf, 0xb9, 0x3e, 0x1f, 0x3d, 0xf5, 0x72, 0x4e, 0xac, 0x9b, 0x2f, 0xe4, 0x30, 0xa7, 0x37, 0xe3 };
			Guid guid = new Guid(guidBytes);
			((IConnectionPointContainer) m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = (IConnectionPoint) connectionPoint;
			// A fresh list is made each time Init runs, which is also after the last handler was
			// removed and both fields were set back to null.
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// ConnectionStateChanged
		/// </summary>
		public event IMjServiceClientEvents_ConnectionStateChangedEventHandler ConnectionStateChanged
		{
			add
			{
				// Locking the provider keeps add and remove from interleaving, so the list and the
				// connection point change together.
				lock (this)
				{
					// Null before the first add and again after the last remove released it; in
					// both cases the connection point is looked up again.
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					// One sink per handler: adding the same delegate twice advises two sinks with
					// two cookies, and that handler then runs twice per event.
					IMjServiceClientEvents_SinkHelper sinkHelper = new IMjServiceClientEvents_SinkHelper();
					int cookie = 0;
					// If Advise throws, the sink never reaches the list, so nothing is left for
					// remove to unadvise.
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_ConnectionStateChangedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					// Null before any handler was added or after the last one was removed;
					// removing a handler then does nothing.
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					// count is read before any removal, so count > 1 below means at least one
					// other sink is still in the list.
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						// Scans in list order and stops at the first sink whose delegate equals
						// value, so with duplicates only the earliest one goes.
						while (true)
						{
							IMjServiceClientEvents_SinkHelper sinkHelper = (IMjServiceClientEvents_SinkHelper) m_aEventSinkHelpers[index];
							if (sinkHelper.m_ConnectionStateChangedDelegate != null)
							{
								// Delegate equality compares target and method, so a new delegate
								// built from the same instance and method still matches the stored
								// one.
								if (sinkHelper.m_ConnectionStateChangedDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									// Example: with two handlers, count is 2, so removing one
									// keeps the connection point; removing the other then sees
									// count 1 and falls through to release it.
									if (count > 1)
									{
										break;
									}
									// Releasing the wrapper and nulling both fields returns the
									// provider to its initial state, so the next add calls Init
									// again.
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
									break;
								}
							}
							// Every entry was checked without a match: the handler was never added
							// here, and nothing changes.
							if (++index >= count)
							{
								return;
							}
						}
					}
				}
			}
		}
		#endregion

		public IMjServiceClientEvents_EventProvider(object rcw)
		{
			// A weak reference that does not track resurrection, so the provider does not keep the
			// COM object alive; Init reads Target each time it runs.
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) rcw, false);
		}

		#region IDisposable Members

		public void Dispose()
		{
			// Dispose runs the finalization cleanup directly, then tells the GC not to run the
			// finalizer for this object as well.
			Finalize();
            GC.SuppressFinalize(this);
		}

		#endregion
	}

	/// <summary>
	/// IMjServiceRequestEvents_SinkHelper
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IMjServiceRequestEvents_SinkHelper : IMjServiceRequestEvents
	{
		/// <summary>
		/// Stays null until the add accessor assigns it after Advise; RequestComplete checks for
		/// null before invoking.
		/// </summary>
		public IMjServiceRequestEvents_RequestCompleteEventHandler m_RequestCompleteDelegate;
		/// <summary>
		/// Advise cookie for this sink, passed to Unadvise by the remove accessor.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Passes the success flag and the service object straight through to the stored delegate.
		/// </summary>
		public void RequestComplete(bool succeeded, IMjServiceObject serviceObject)
		{
			if (m_RequestCompleteDelegate != null)
			{
				m_RequestCompleteDelegate(succeeded, serviceObject);
			}
		}

		internal IMjServiceRequestEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_RequestCompleteDelegate = null;
		}
	}

	/// <summary>
	/// IMjServiceRequestEvents_EventProvider
	/// </summary>
	internal sealed partial class IMjServiceRequestEvents_EventProvider : IMjServiceRequestEvents_Event, IDisposable
	{
		#region Event listeners

		// Private member that holds the connection point container
		private WeakReference m_wkConnectionPointContainer;

		// Private member that holds the list of SinkHelpers
		private ArrayList m_aEventSinkHelpers;

		// Private member that holds the connection point
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Init
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// These bytes form the identifier of the request event interface; the Guid(byte[])
			// constructor needs exactly 16 of them.
			byte[] guidBytes = new byte[] { 0xb3, 0xa9, 0xe6, 0xf2, 0xc3, 0x63, 0x6b, 0x47, 0x93, 0x55, 0x6c, 0xfc, 0xdc, 0x85, 0x8e, 0xac };
			Guid guid = new Guid(guidBytes);
			((IConnectionPointContainer) m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = (IConnectionPoint) connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// RequestComplete
		/// </summary>
		public event IMjServiceRequestEvents_RequestCompleteEventHandler RequestComplete
		{
			add
			{
				// Same attach pattern as the client-events provider: find the connection point
				// lazily, then advise one new sink per handler.
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					IMjServiceRequestEvents_SinkHelper sinkHelper = new IMjServiceRequestEvents_SinkHelper();
					int cookie = 0;
					// The cookie is kept on the sink so this one handler can later be unadvised on
					// its own.
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_RequestCompleteDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					// Count before removal; a match with count 1 means the list becomes empty and
					// the connection point is released.
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							IMjServiceRequestEvents_SinkHelper sinkHelper = (IMjServiceRequestEvents_SinkHelper) m_aEventSinkHelpers[index];
							if (sinkHelper.m_RequestCompleteDelegate != null)
							{
								// Only the first equal delegate is removed, even if the same
								// handler was added more than once.
								if (sinkHelper.m_RequestCompleteDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count > 1)
									{
										break;
									}
									// Runs only for the last remaining sink; the next add will
									// call Init and advise again.
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
									break;
								}
							}
							if (++index >= count)
							{
								return;
							}
						}
					}
				}
			}
		}
		#endregion

		public IMjServiceRequestEvents_EventProvider(object rcw)
		{
			// The constructor does no COM work; the connection point is looked up only when the
			// first handler is added.
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) rcw, false);
		}

		#region IDisposable Members

		public void Dispose()
		{
			// Finalization is suppressed after the explicit cleanup so it is not repeated by the
			// GC.
			Finalize();
            GC.SuppressFinalize(this);
		}

		#endregion
	}

	/// <summary>
	/// IMjServiceObjectEventEvents_SinkHelper
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IMjServiceObjectEventEvents_SinkHelper : IMjServiceObjectEventEvents
	{
		/// <summary>
		/// Null until assigned after Advise; Fire skips the call while it is null.
		/// </summary>
		public IMjServiceObjectEventEvents_FireEventHandler m_FireDelegate;
		public int m_dwCookie;

		/// <summary>
		/// Forwards the event type, object type and service object to the one delegate this sink
		/// carries.
		/// </summary>
		public void Fire(MmMjServiceEventType eventType, MmMjServiceObjectType objectType, IMjServiceObject serviceObject)
		{
			if (m_FireDelegate != null)
			{
				m_FireDelegate(eventType, objectType, serviceObject);
			}
		}

		internal IMjServiceObjectEventEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_FireDelegate = null;
		}
	}

	/// <summary>
	/// IMjServiceObjectEventEvents_EventProvider
	/// </summary>
	internal sealed partial class IMjServiceObjectEventEvents_EventProvider : IMjServiceObjectEventEvents_Event, IDisposable
	{
		#region Event listeners

		// Private member that holds the connection point container
		private WeakReference m_wkConnectionPointContainer;

		// Private member that holds the list of SinkHelpers
		private ArrayList m_aEventSinkHelpers;

		// Private member that holds the connection point
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Init
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// The byte array is the interface ID of this provider's event interface, looked up on
			// the container held by the weak reference.
			byte[] guidBytes = new byte[] { 0xa1, 0xa4, 0x86, 0x12, 0xcd, 0x22, 0x14, 0x47, 0x93, 0x94, 0x45, 0xf3, 0xd1, 0x22, 0xba, 0xbf };
			Guid guid = new Guid(guidBytes);
			((IConnectionPointContainer) m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = (IConnectionPoint) connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Fire
		/// </summary>
		public event IMjServiceObjectEventEvents_FireEventHandler Fire
		{
			add
			{
				// Serializes handler changes on this provider so Init and the list stay consistent
				// with each other.
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					IMjServiceObjectEventEvents_SinkHelper sinkHelper = new IMjServiceObjectEventEvents_SinkHelper();
					int cookie = 0;
					// Advise registers the sink with the COM source; the returned cookie
					// identifies it for Unadvise.
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_FireDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					// count is the size before removal; the loop below ends at count without
					// finding a match.
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							IMjServiceObjectEventEvents_SinkHelper sinkHelper = (IMjServiceObjectEventEvents_SinkHelper) m_aEventSinkHelpers[index];
							if (sinkHelper.m_FireDelegate != null)
							{
								// A null delegate on a sink is skipped rather than compared.
								if (sinkHelper.m_FireDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count > 1)
									{
										break;
									}
									// Reached only when the removed sink was the last one; both
									// fields are nulled so the provider can attach again.
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
									break;
								}
							}
							if (++index >= count)
							{
								return;
							}
						}
					}
				}
			}
		}
		#endregion

		public IMjServiceObjectEventEvents_EventProvider(object rcw)
		{
			// Holds the COM object weakly; the provider does not extend its lifetime.
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) rcw, false);
		}

		#region IDisposable Members

		public void Dispose()
		{
			// Runs the finalization cleanup now and stops the GC from running it again.
			Finalize();
            GC.SuppressFinalize(this);
		}

		#endregion
	}

	/// <summary>
	/// IDesktopServerManagerEvents_SinkHelper
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IDesktopServerManagerEvents_SinkHelper : IDesktopServerManagerEvents
	{
		public IDesktopServerManagerEvents_ConnectionStateChangedEventHandler m_ConnectionStateChangedDelegate;
		public int m_dwCookie;

		/// <summary>
		/// Forwards the connected flag and both strings unchanged to the stored delegate.
		/// </summary>
		public void ConnectionStateChanged(bool connected, string firstText, string secondText)
		{
			if (m_ConnectionStateChangedDelegate != null)
			{
				m_ConnectionStateChangedDelegate(connected, firstText, secondText);
			}
		}

		internal IDesktopServerManagerEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_ConnectionStateChangedDelegate = null;
		}
	}

	/// <summary>
	/// IDesktopServerManagerEvents_EventProvider
	/// </summary>
	internal sealed partial class IDesktopServerManagerEvents_EventProvider : IDesktopServerManagerEvents_Event, IDisposable
	{
		#region Event listeners

		// Private member that holds the connection point container
		private WeakReference m_wkConnectionPointContainer;

		// Private member that holds the list of SinkHelpers
		private ArrayList m_aEventSinkHelpers;

		// Private member that holds the connection point
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Init
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// These bytes form the interface ID used to find the desktop server manager's event
			// connection point.
			byte[] guidBytes = new byte[] { 0xd8, 0xa8, 0x5d, 0xaf, 0xdf, 0x51, 0x82, 0x49, 0xba, 0x10, 0xcc, 0x29, 0xbd, 0x3e, 0x9b, 0x71 };
			Guid guid = new Guid(guidBytes);
			((IConnectionPointContainer) m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = (IConnectionPoint) connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// ConnectionStateChanged
		/// </summary>
		public event IDesktopServerManagerEvents_ConnectionStateChangedEventHandler ConnectionStateChanged
		{
			add
			{
				lock (this)
				{
					// Init runs on the first add, and again on any add after the list was emptied
					// and released.
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					IDesktopServerManagerEvents_SinkHelper sinkHelper = new IDesktopServerManagerEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_ConnectionStateChangedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					// Size before removal; count > 1 on a match means other handlers stay
					// attached.
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							IDesktopServerManagerEvents_SinkHelper sinkHelper = (IDesktopServerManagerEvents_SinkHelper) m_aEventSinkHelpers[index];
							if (sinkHelper.m_ConnectionStateChangedDelegate != null)
							{
								if (sinkHelper.m_ConnectionStateChangedDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count > 1)
									{
										break;
									}
									// With the last handler gone, the connection point is released
									// and both fields reset to null.
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
									break;
								}
							}
							if (++index >= count)
							{
								return;
							}
						}
					}
				}
			}
		}
		#endregion

		public IDesktopServerManagerEvents_EventProvider(object rcw)
		{
			// Only a weak reference is stored; the COM object is reached through Target when Init
			// runs.
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) rcw, false);
		}

		#region IDisposable Members

		public void Dispose()
		{
			// Explicit cleanup followed by suppressing finalization, so the cleanup does not run
			// twice.
			Finalize();
            GC.SuppressFinalize(this);
		}

		#endregion
	}

	/// <summary>
	/// IAsyncCallbackOperationEvents_SinkHelper
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IAsyncCallbackOperationEvents_SinkHelper : IAsyncCallbackOperationEvents
	{
		public IAsyncCallbackOperationEvents_OperationCompleteEventHandler m_OperationCompleteDelegate;
		public int m_dwCookie;

		/// <summary>
		/// Passes the result straight through to the stored delegate when one is set.
		/// </summary>
		public void OperationComplete(AsyncCallbackResult result)
		{
			if (m_OperationCompleteDelegate != null)
			{
				m_OperationCompleteDelegate(result);
			}
		}

		internal IAsyncCallbackOperationEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OperationCompleteDelegate = null;
		}
	}

	/// <summary>
	/// IAsyncCallbackOperationEvents_EventProvider
	/// </summary>
	internal sealed partial class IAsyncCallbackOperationEvents_EventProvider : IAsyncCallbackOperationEvents_Event, IDisposable
	{
		#region Event listeners

		// Private member that holds the connection point container
		private WeakReference m_wkConnectionPointContainer;

		// Private member that holds the list of SinkHelpers
		private ArrayList m_aEventSinkHelpers;

		// Private member that holds the connection point
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Init
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// The 16 bytes form the interface ID of the async-operation event interface passed to
			// FindConnectionPoint.
			byte[] guidBytes = new byte[] { 0x1e, 0x67, 0x6f, 0x7d, 0x44, 0x27, 0xf5, 0x47, 0x8a, 0x51, 0xe8, 0xfe, 0x7b, 0x85, 0x79, 0xe2 };
			Guid guid = new Guid(guidBytes);
			((IConnectionPointContainer) m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = (IConnectionPoint) connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// OperationComplete
		/// </summary>
		public event IAsyncCallbackOperationEvents_OperationCompleteEventHandler OperationComplete
		{
			add
			{
				lock (this)
				{
					// Lazily finds the connection point, so a provider with no handlers holds no
					// connection point.
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					IAsyncCallbackOperationEvents_SinkHelper sinkHelper = new IAsyncCallbackOperationEvents_SinkHelper();
					int cookie = 0;
					// Each add advises its own sink; the cookie is stored for the later Unadvise.
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_OperationCompleteDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					// Size before removal, compared with 1 below to decide whether to release the
					// connection point.
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						while (true)
						{
							IAsyncCallbackOperationEvents_SinkHelper sinkHelper = (IAsyncCallbackOperationEvents_SinkHelper) m_aEventSinkHelpers[index];
							if (sinkHelper.m_OperationCompleteDelegate != null)
							{
								if (sinkHelper.m_OperationCompleteDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									// Other sinks remain, so the connection point stays advised
									// for them.
									if (count > 1)
									{
										break;
									}
									// Last sink removed: the connection point is released and the
									// provider returns to its initial state.
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
									break;
								}
							}
							if (++index >= count)
							{
								return;
							}
						}
					}
				}
			}
		}
		#endregion

		public IAsyncCallbackOperationEvents_EventProvider(object rcw)
		{
			// Casting to IConnectionPointContainer here makes construction fail at once for an
			// object that does not support connection points.
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) rcw, false);
		}

		#region IDisposable Members

		public void Dispose()
		{
			Finalize();
            // Finalization is suppressed after running the same cleanup explicitly.
            GC.SuppressFinalize(this);
		}

		#endregion
	}

	/// <summary>
	/// AccountClass
	/// </summary>
	[ComImport()]
	[Guid("994AB67C-2623-444A-B2B4-B0E0D9ED13DE")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class AccountClass : IAccount, Account
	{
		// Methods
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Connect();
	}

	/// <summary>
	/// AccountsClass
	/// </summary>
	[ComImport()]
	[Guid("8FC6908B-F026-4944-BE57-C3502DE1DB48")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class AccountsClass : IAccounts, Accounts, IEnumerable
	{

		#region Interface Accounts members

		// Methods
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();

		#endregion
	}
}
