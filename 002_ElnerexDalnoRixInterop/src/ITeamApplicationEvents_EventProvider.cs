/*
 * Connects .NET delegates to a COM object's outgoing event interface through one shared connection
 * point. The constructor keeps only a weak reference to the object's connection point container.
 * The first add accessor to run calls Init, which looks up the connection point for one fixed
 * interface id and starts an empty list of sink helpers. Each add advises a new helper holding one
 * delegate and records its cookie; each remove unadvises the first helper with an equal delegate
 * for that event, and releases the connection point once the list is empty. Dispose unadvises
 * whatever is left, and every one of these methods locks the instance.
 */
namespace Elnerex.DalnoRix.Interop
{
	internal sealed partial class ITeamApplicationEvents_EventProvider : ITeamApplicationEvents_Event, System.IDisposable
	{
		/// <summary>
		/// Weak, so this provider does not keep the container alive by itself. Init reads Target,
		/// which is null once the container has been collected, so Init needs the container to
		/// still be reachable.
		/// </summary>
		private System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per successful add, for all events together, in add order. It is
		/// null before the first Init and again after the last helper is removed or Dispose runs.
		/// The remove methods test this field for null, while the add methods test
		/// m_ConnectionPoint instead.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means not connected. In the code here, this field and the helper list are set
		/// together by Init and cleared together by the release paths, so either both are null or
		/// both are set.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Called only from the add methods, under the lock, when m_ConnectionPoint is null. It
		/// creates a new empty helper list, which fits because the list is null whenever the
		/// connection point is.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint a = null;
			// These bytes fix the id of the outgoing interface whose connection point is
			// requested. Every event uses this same id, so all of them share one connection point.
			System.Guid guid9A0B5003_0EFA_46B0_AF48_AF9725735ADD = new System.Guid(new byte[] { 103, 48, 57, 249, 246, 179, 112, 64, 175, 72, 175, 151, 37, 115, 218, 121 });
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid9A0B5003_0EFA_46B0_AF48_AF9725735ADD, out a);
			// If FindConnectionPoint throws, neither field has been assigned yet, so the provider
			// stays disconnected and the calling add leaves no partial state.
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)a;
			// Created only after the lookup succeeded, so a failed lookup leaves both fields null.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Each call advises a brand-new sink helper instead of adding to an existing one, so the
		/// COM object holds one connection per subscription. Subscribing the same delegate twice
		/// gives two helpers with two cookies, and it then needs two removes.
		/// </summary>
		public void add_OnConnectionChanged(ITeamApplicationEvents_OnConnectionChangedEventHandler value)
		{
			// The lock on this serializes adds, removes and Dispose, because all of them read and
			// rewrite the same two fields.
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					// Runs for the first subscriber, and again for the first subscriber after the
					// last remove or after Dispose.
					Init();
				}
				ITeamApplicationEvents_SinkHelper a = new ITeamApplicationEvents_SinkHelper();
				int pdwCookie = 0;
				// Advise hands the helper to the COM object as its sink and returns a cookie for
				// this one connection. If Advise throws, the helper is never listed, so there is
				// no entry whose cookie would later need unadvising.
				m_ConnectionPoint.Advise(a, out pdwCookie);
				// The cookie is the only handle Unadvise accepts, so the remove methods and
				// Dispose read it back from this field.
				a.m_dwCookie = pdwCookie;
				// The field is null on a fresh helper, and Delegate.Combine with a null first
				// argument returns the second, so the helper ends up holding exactly value.
				a.m_OnConnectionChangedDelegate = (ITeamApplicationEvents_OnConnectionChangedEventHandler)System.Delegate.Combine(a.m_OnConnectionChangedDelegate, value);
				// Listed only after Advise succeeded, so every helper in the list has a cookie
				// from the current connection point.
				m_aEventSinkHelpers.Add(a);
			}
		}

		/// <summary>
		/// Undoes one earlier add of an equal delegate. Delegate equality compares target and
		/// method, so a different delegate instance built from the same method on the same object
		/// still matches. Nothing happens when no helper matches or nothing was ever added.
		/// </summary>
		public void remove_OnConnectionChanged(ITeamApplicationEvents_OnConnectionChangedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					// Read before any removal. Besides bounding the loop, this count tells whether
					// the helper found is the last one in the list.
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < saEventSinkHelpersCount)
					{
						do
						{
							ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							// Helpers created for other events have this field null and are
							// skipped, so only a helper made by add_OnConnectionChanged can match
							// here.
							if (sinkHelper.m_OnConnectionChangedDelegate != null && sinkHelper.m_OnConnectionChangedDelegate.Equals(value))
							{
								// The helper leaves the list before Unadvise runs. If Unadvise
								// throws, the helper is already gone, and Dispose will not try its
								// cookie again.
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// Example: add a FileOpened handler and then a WorkspaceOpened
								// handler, giving two helpers. Removing the FileOpened one reads
								// count 2, so the connection point is kept. Removing the
								// WorkspaceOpened one then reads count 1, the list is now empty,
								// and the connection point is released.
								if (saEventSinkHelpersCount <= 1)
								{
									// Releasing drops this provider's reference to the connection
									// point. Nulling both fields afterwards makes the next add run
									// Init again.
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								// Only the first match is removed, so a delegate that was added
								// twice still has one helper advised after this call.
								break;
							}
							i++;
						}
						while (i < saEventSinkHelpersCount);
					}
				}
			}
		}

		/// <summary>
		/// Same steps as the other add methods; only the helper field that receives value differs.
		/// The helper joins the one shared list and is advised on the one shared connection point.
		/// </summary>
		public void add_OnTeamUsersRetrieved(ITeamApplicationEvents_OnTeamUsersRetrievedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITeamApplicationEvents_SinkHelper a = new ITeamApplicationEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(a, out pdwCookie);
				a.m_dwCookie = pdwCookie;
				a.m_OnTeamUsersRetrievedDelegate = (ITeamApplicationEvents_OnTeamUsersRetrievedEventHandler)System.Delegate.Combine(a.m_OnTeamUsersRetrievedDelegate, value);
				m_aEventSinkHelpers.Add(a);
			}
		}

		/// <summary>
		/// Helpers for every event share this list and count toward the last-helper test. Removing
		/// this handler therefore releases the connection point only when no handler of any event
		/// remains.
		/// </summary>
		public void remove_OnTeamUsersRetrieved(ITeamApplicationEvents_OnTeamUsersRetrievedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < saEventSinkHelpersCount)
					{
						do
						{
							ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_OnTeamUsersRetrievedDelegate != null && sinkHelper.m_OnTeamUsersRetrievedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (saEventSinkHelpersCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < saEventSinkHelpersCount);
					}
				}
			}
		}

		/// <summary>
		/// Passing null still advises a helper, because combining two nulls gives null. That
		/// helper's field stays null, no remove can ever match it, and only Dispose unadvises it.
		/// </summary>
		public void add_ConnectionStateChanged(ITeamApplicationEvents_ConnectionStateChangedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITeamApplicationEvents_SinkHelper a = new ITeamApplicationEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(a, out pdwCookie);
				a.m_dwCookie = pdwCookie;
				a.m_ConnectionStateChangedDelegate = (ITeamApplicationEvents_ConnectionStateChangedEventHandler)System.Delegate.Combine(a.m_ConnectionStateChangedDelegate, value);
				m_aEventSinkHelpers.Add(a);
			}
		}

		/// <summary>
		/// For a multicast value, delegate equality compares the whole invocation lists. A single
		/// handler that was part of a combined delegate added earlier does not match that helper.
		/// </summary>
		public void remove_ConnectionStateChanged(ITeamApplicationEvents_ConnectionStateChangedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < saEventSinkHelpersCount)
					{
						do
						{
							ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_ConnectionStateChangedDelegate != null && sinkHelper.m_ConnectionStateChangedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								// The cookie goes back to the same connection point that issued
								// it. That connection point is still held here, because the
								// release comes only after this call.
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (saEventSinkHelpersCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < saEventSinkHelpersCount);
					}
				}
			}
		}

		/// <summary>
		/// If Init throws because the container is gone or lacks the interface, the exception
		/// passes out through the lock and no field changes.
		/// </summary>
		public void add_FileOpened(ITeamApplicationEvents_FileOpenedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITeamApplicationEvents_SinkHelper a = new ITeamApplicationEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(a, out pdwCookie);
				a.m_dwCookie = pdwCookie;
				a.m_FileOpenedDelegate = (ITeamApplicationEvents_FileOpenedEventHandler)System.Delegate.Combine(a.m_FileOpenedDelegate, value);
				m_aEventSinkHelpers.Add(a);
			}
		}

		/// <summary>
		/// Index i advances only on a miss, and the loop exits right after RemoveAt. Later items
		/// shifting down therefore never cause a skipped or out-of-range read.
		/// </summary>
		public void remove_FileOpened(ITeamApplicationEvents_FileOpenedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < saEventSinkHelpersCount)
					{
						do
						{
							ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_FileOpenedDelegate != null && sinkHelper.m_FileOpenedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// A count of 1 means the list just lost its only helper, whichever
								// event it belonged to. Only then is the shared connection point
								// given up.
								if (saEventSinkHelpersCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < saEventSinkHelpersCount);
					}
				}
			}
		}

		/// <summary>
		/// Every helper gets its own cookie, even when several carry ProfileModified delegates, so
		/// the source tracks one connection per add.
		/// </summary>
		public void add_ProfileModified(ITeamApplicationEvents_ProfileModifiedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITeamApplicationEvents_SinkHelper a = new ITeamApplicationEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(a, out pdwCookie);
				a.m_dwCookie = pdwCookie;
				a.m_ProfileModifiedDelegate = (ITeamApplicationEvents_ProfileModifiedEventHandler)System.Delegate.Combine(a.m_ProfileModifiedDelegate, value);
				m_aEventSinkHelpers.Add(a);
			}
		}

		/// <summary>
		/// The scan starts at index 0. With two helpers holding equal ProfileModified delegates,
		/// the one added first is removed first.
		/// </summary>
		public void remove_ProfileModified(ITeamApplicationEvents_ProfileModifiedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < saEventSinkHelpersCount)
					{
						do
						{
							ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_ProfileModifiedDelegate != null && sinkHelper.m_ProfileModifiedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (saEventSinkHelpersCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < saEventSinkHelpersCount);
					}
				}
			}
		}

		/// <summary>
		/// The helper gets its cookie and delegate before it is listed. All of this runs under the
		/// lock that the remove methods and Dispose also take, so they never find an entry that is
		/// still being built.
		/// </summary>
		public void add_TeamUsersOnlineStatusChanged(ITeamApplicationEvents_TeamUsersOnlineStatusChangedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITeamApplicationEvents_SinkHelper a = new ITeamApplicationEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(a, out pdwCookie);
				a.m_dwCookie = pdwCookie;
				a.m_TeamUsersOnlineStatusChangedDelegate = (ITeamApplicationEvents_TeamUsersOnlineStatusChangedEventHandler)System.Delegate.Combine(a.m_TeamUsersOnlineStatusChangedDelegate, value);
				m_aEventSinkHelpers.Add(a);
			}
		}

		/// <summary>
		/// Does nothing when m_aEventSinkHelpers is null. That is the state before any add and
		/// after the last helper is gone.
		/// </summary>
		public void remove_TeamUsersOnlineStatusChanged(ITeamApplicationEvents_TeamUsersOnlineStatusChangedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < saEventSinkHelpersCount)
					{
						do
						{
							ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_TeamUsersOnlineStatusChangedDelegate != null && sinkHelper.m_TeamUsersOnlineStatusChangedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (saEventSinkHelpersCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < saEventSinkHelpersCount);
					}
				}
			}
		}

		/// <summary>
		/// Shares the connection point with every other event. The only difference from the other
		/// add methods is which helper field receives value.
		/// </summary>
		public void add_WorkspaceBeforeClosed(ITeamApplicationEvents_WorkspaceBeforeClosedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITeamApplicationEvents_SinkHelper a = new ITeamApplicationEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(a, out pdwCookie);
				a.m_dwCookie = pdwCookie;
				a.m_WorkspaceBeforeClosedDelegate = (ITeamApplicationEvents_WorkspaceBeforeClosedEventHandler)System.Delegate.Combine(a.m_WorkspaceBeforeClosedDelegate, value);
				m_aEventSinkHelpers.Add(a);
			}
		}

		/// <summary>
		/// The loop bound is the count read before RemoveAt. The break right after the removal
		/// keeps that outdated bound from being used again.
		/// </summary>
		public void remove_WorkspaceBeforeClosed(ITeamApplicationEvents_WorkspaceBeforeClosedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < saEventSinkHelpersCount)
					{
						do
						{
							ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_WorkspaceBeforeClosedDelegate != null && sinkHelper.m_WorkspaceBeforeClosedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (saEventSinkHelpersCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									// Setting the list to null, rather than just emptying it,
									// makes every later remove stop at the null check until an add
									// runs Init.
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < saEventSinkHelpersCount);
					}
				}
			}
		}

		/// <summary>
		/// Example: starting disconnected, a first call runs Init, advises helper h1 and lists it.
		/// A second call with another handler skips Init and lists h2 with a second cookie.
		/// </summary>
		public void add_WorkspaceOpened(ITeamApplicationEvents_WorkspaceOpenedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITeamApplicationEvents_SinkHelper a = new ITeamApplicationEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(a, out pdwCookie);
				a.m_dwCookie = pdwCookie;
				a.m_WorkspaceOpenedDelegate = (ITeamApplicationEvents_WorkspaceOpenedEventHandler)System.Delegate.Combine(a.m_WorkspaceOpenedDelegate, value);
				m_aEventSinkHelpers.Add(a);
			}
		}

		/// <summary>
		/// Continuing that example, removing the first handler unadvises h1's cookie and keeps the
		/// connection point, because the count it read was 2.
		/// </summary>
		public void remove_WorkspaceOpened(ITeamApplicationEvents_WorkspaceOpenedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < saEventSinkHelpersCount)
					{
						do
						{
							ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_WorkspaceOpenedDelegate != null && sinkHelper.m_WorkspaceOpenedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (saEventSinkHelpersCount <= 1)
								{
									// The release comes after Unadvise, so the last cookie is
									// handed back to a connection point that is still held.
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < saEventSinkHelpersCount);
					}
				}
			}
		}

		/// <summary>
		/// Stores value in m_WorkspaceItemLinkAddedDelegate. The matching remove tests exactly that
		/// field, so an add and its remove must use the same field.
		/// </summary>
		public void add_WorkspaceItemLinkAdded(ITeamApplicationEvents_WorkspaceItemLinkAddedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITeamApplicationEvents_SinkHelper a = new ITeamApplicationEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(a, out pdwCookie);
				a.m_dwCookie = pdwCookie;
				a.m_WorkspaceItemLinkAddedDelegate = (ITeamApplicationEvents_WorkspaceItemLinkAddedEventHandler)System.Delegate.Combine(a.m_WorkspaceItemLinkAddedDelegate, value);
				m_aEventSinkHelpers.Add(a);
			}
		}

		/// <summary>
		/// A helper added for WorkspaceLinkAdded sits in the same list with a different field set,
		/// so it is never considered here.
		/// </summary>
		public void remove_WorkspaceItemLinkAdded(ITeamApplicationEvents_WorkspaceItemLinkAddedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < saEventSinkHelpersCount)
					{
						do
						{
							ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_WorkspaceItemLinkAddedDelegate != null && sinkHelper.m_WorkspaceItemLinkAddedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (saEventSinkHelpersCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < saEventSinkHelpersCount);
					}
				}
			}
		}

		/// <summary>
		/// Like every add here, it runs Init only when the connection point is null, so the
		/// interface lookup happens once per connected period.
		/// </summary>
		public void add_WorkspaceItemLinkBeforeDeleted(ITeamApplicationEvents_WorkspaceItemLinkBeforeDeletedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITeamApplicationEvents_SinkHelper a = new ITeamApplicationEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(a, out pdwCookie);
				a.m_dwCookie = pdwCookie;
				a.m_WorkspaceItemLinkBeforeDeletedDelegate = (ITeamApplicationEvents_WorkspaceItemLinkBeforeDeletedEventHandler)System.Delegate.Combine(a.m_WorkspaceItemLinkBeforeDeletedDelegate, value);
				m_aEventSinkHelpers.Add(a);
			}
		}

		/// <summary>
		/// Compares with Equals on the stored delegate. A null value never matches, because the
		/// null test on the field comes first and a non-null delegate does not equal null.
		/// </summary>
		public void remove_WorkspaceItemLinkBeforeDeleted(ITeamApplicationEvents_WorkspaceItemLinkBeforeDeletedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < saEventSinkHelpersCount)
					{
						do
						{
							ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_WorkspaceItemLinkBeforeDeletedDelegate != null && sinkHelper.m_WorkspaceItemLinkBeforeDeletedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (saEventSinkHelpersCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < saEventSinkHelpersCount);
					}
				}
			}
		}

		/// <summary>
		/// The delegate is stored after Advise returns, inside the same lock, so the cookie and the
		/// delegate are both set before the lock is released.
		/// </summary>
		public void add_WorkspaceItemLinkBeforeDestroyed(ITeamApplicationEvents_WorkspaceItemLinkBeforeDestroyedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITeamApplicationEvents_SinkHelper a = new ITeamApplicationEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(a, out pdwCookie);
				a.m_dwCookie = pdwCookie;
				a.m_WorkspaceItemLinkBeforeDestroyedDelegate = (ITeamApplicationEvents_WorkspaceItemLinkBeforeDestroyedEventHandler)System.Delegate.Combine(a.m_WorkspaceItemLinkBeforeDestroyedDelegate, value);
				m_aEventSinkHelpers.Add(a);
			}
		}

		/// <summary>
		/// Helpers are removed by position i, found in the same pass, so the matching helper is the
		/// one whose cookie is unadvised.
		/// </summary>
		public void remove_WorkspaceItemLinkBeforeDestroyed(ITeamApplicationEvents_WorkspaceItemLinkBeforeDestroyedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < saEventSinkHelpersCount)
					{
						do
						{
							ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_WorkspaceItemLinkBeforeDestroyedDelegate != null && sinkHelper.m_WorkspaceItemLinkBeforeDestroyedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (saEventSinkHelpersCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < saEventSinkHelpersCount);
					}
				}
			}
		}

		/// <summary>
		/// Adds exactly one helper to the list, so after n successful adds of any events the list
		/// holds n helpers until removes or Dispose shrink it.
		/// </summary>
		public void add_WorkspaceItemLinkModified(ITeamApplicationEvents_WorkspaceItemLinkModifiedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITeamApplicationEvents_SinkHelper a = new ITeamApplicationEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(a, out pdwCookie);
				a.m_dwCookie = pdwCookie;
				a.m_WorkspaceItemLinkModifiedDelegate = (ITeamApplicationEvents_WorkspaceItemLinkModifiedEventHandler)System.Delegate.Combine(a.m_WorkspaceItemLinkModifiedDelegate, value);
				m_aEventSinkHelpers.Add(a);
			}
		}

		/// <summary>
		/// Exactly one helper leaves the list per successful match. The count read before the loop
		/// is therefore one more than the size after removal.
		/// </summary>
		public void remove_WorkspaceItemLinkModified(ITeamApplicationEvents_WorkspaceItemLinkModifiedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < saEventSinkHelpersCount)
					{
						do
						{
							ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_WorkspaceItemLinkModifiedDelegate != null && sinkHelper.m_WorkspaceItemLinkModifiedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (saEventSinkHelpersCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < saEventSinkHelpersCount);
					}
				}
			}
		}

		/// <summary>
		/// Uses the same lazy start as the others. After Dispose it connects again through Init
		/// instead of failing on the cleared fields.
		/// </summary>
		public void add_WorkspaceLinkAdded(ITeamApplicationEvents_WorkspaceLinkAddedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITeamApplicationEvents_SinkHelper a = new ITeamApplicationEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(a, out pdwCookie);
				a.m_dwCookie = pdwCookie;
				a.m_WorkspaceLinkAddedDelegate = (ITeamApplicationEvents_WorkspaceLinkAddedEventHandler)System.Delegate.Combine(a.m_WorkspaceLinkAddedDelegate, value);
				m_aEventSinkHelpers.Add(a);
			}
		}

		/// <summary>
		/// Stops at the first helper whose m_WorkspaceLinkAddedDelegate equals value. Later helpers
		/// with equal delegates stay advised.
		/// </summary>
		public void remove_WorkspaceLinkAdded(ITeamApplicationEvents_WorkspaceLinkAddedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < saEventSinkHelpersCount)
					{
						do
						{
							ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_WorkspaceLinkAddedDelegate != null && sinkHelper.m_WorkspaceLinkAddedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (saEventSinkHelpersCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < saEventSinkHelpersCount);
					}
				}
			}
		}

		/// <summary>
		/// The helper belongs to the list from here on. Only a matching remove or Dispose unadvises
		/// its cookie.
		/// </summary>
		public void add_WorkspaceLinkBeforeDeleted(ITeamApplicationEvents_WorkspaceLinkBeforeDeletedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITeamApplicationEvents_SinkHelper a = new ITeamApplicationEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(a, out pdwCookie);
				a.m_dwCookie = pdwCookie;
				a.m_WorkspaceLinkBeforeDeletedDelegate = (ITeamApplicationEvents_WorkspaceLinkBeforeDeletedEventHandler)System.Delegate.Combine(a.m_WorkspaceLinkBeforeDeletedDelegate, value);
				m_aEventSinkHelpers.Add(a);
			}
		}

		/// <summary>
		/// When the list exists but holds no match, the loop visits every helper once and leaves
		/// all fields unchanged.
		/// </summary>
		public void remove_WorkspaceLinkBeforeDeleted(ITeamApplicationEvents_WorkspaceLinkBeforeDeletedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < saEventSinkHelpersCount)
					{
						do
						{
							ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_WorkspaceLinkBeforeDeletedDelegate != null && sinkHelper.m_WorkspaceLinkBeforeDeletedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (saEventSinkHelpersCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < saEventSinkHelpersCount);
					}
				}
			}
		}

		/// <summary>
		/// Nothing here checks for an existing equal subscription, so repeated adds of one delegate
		/// are all kept.
		/// </summary>
		public void add_WorkspaceLinkBeforeDestroyed(ITeamApplicationEvents_WorkspaceLinkBeforeDestroyedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITeamApplicationEvents_SinkHelper a = new ITeamApplicationEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(a, out pdwCookie);
				a.m_dwCookie = pdwCookie;
				a.m_WorkspaceLinkBeforeDestroyedDelegate = (ITeamApplicationEvents_WorkspaceLinkBeforeDestroyedEventHandler)System.Delegate.Combine(a.m_WorkspaceLinkBeforeDestroyedDelegate, value);
				m_aEventSinkHelpers.Add(a);
			}
		}

		/// <summary>
		/// The release branch runs at most once per connected period, because it clears the list
		/// that this method needs in order to run.
		/// </summary>
		public void remove_WorkspaceLinkBeforeDestroyed(ITeamApplicationEvents_WorkspaceLinkBeforeDestroyedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < saEventSinkHelpersCount)
					{
						do
						{
							ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_WorkspaceLinkBeforeDestroyedDelegate != null && sinkHelper.m_WorkspaceLinkBeforeDestroyedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (saEventSinkHelpersCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < saEventSinkHelpersCount);
					}
				}
			}
		}

		/// <summary>
		/// Like the other adds, it needs the weakly held container to be alive whenever Init has to
		/// run.
		/// </summary>
		public void add_WorkspaceLinkModified(ITeamApplicationEvents_WorkspaceLinkModifiedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITeamApplicationEvents_SinkHelper a = new ITeamApplicationEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(a, out pdwCookie);
				a.m_dwCookie = pdwCookie;
				a.m_WorkspaceLinkModifiedDelegate = (ITeamApplicationEvents_WorkspaceLinkModifiedEventHandler)System.Delegate.Combine(a.m_WorkspaceLinkModifiedDelegate, value);
				m_aEventSinkHelpers.Add(a);
			}
		}

		/// <summary>
		/// Marshal.ReleaseComObject lowers the runtime wrapper's reference count. Nothing here
		/// reads its return value, and the field is cleared whatever it returns.
		/// </summary>
		public void remove_WorkspaceLinkModified(ITeamApplicationEvents_WorkspaceLinkModifiedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < saEventSinkHelpersCount)
					{
						do
						{
							ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_WorkspaceLinkModifiedDelegate != null && sinkHelper.m_WorkspaceLinkModifiedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (saEventSinkHelpersCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < saEventSinkHelpersCount);
					}
				}
			}
		}

		/// <summary>
		/// A subscription made here stays advised until a remove with an equal delegate or Dispose.
		/// </summary>
		public void add_FileLaunched(ITeamApplicationEvents_FileLaunchedEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITeamApplicationEvents_SinkHelper a = new ITeamApplicationEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(a, out pdwCookie);
				a.m_dwCookie = pdwCookie;
				a.m_FileLaunchedDelegate = (ITeamApplicationEvents_FileLaunchedEventHandler)System.Delegate.Combine(a.m_FileLaunchedDelegate, value);
				m_aEventSinkHelpers.Add(a);
			}
		}

		/// <summary>
		/// Each remove, like this one, changes state only when it finds a match. Calling it with an
		/// unknown delegate leaves the connection point and every cookie as they were.
		/// </summary>
		public void remove_FileLaunched(ITeamApplicationEvents_FileLaunchedEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < saEventSinkHelpersCount)
					{
						do
						{
							ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_FileLaunchedDelegate != null && sinkHelper.m_FileLaunchedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (saEventSinkHelpersCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < saEventSinkHelpersCount);
					}
				}
			}
		}

		public void Dispose()
		{
			// Every sink still advised is unadvised, and the connection point is released, so a
			// later add runs Init again.
			lock (this)
			{
				// Skipped when never connected or already released, so Dispose can be called more
				// than once.
				if (m_ConnectionPoint != null)
				{
					// The list is not null here, because it is set and cleared together with
					// m_ConnectionPoint.
					int saEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < saEventSinkHelpersCount; i++)
					{
						ITeamApplicationEvents_SinkHelper sinkHelper = (ITeamApplicationEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Helpers are unadvised in list order, each with its own cookie. None is
						// removed from the list, since the whole list is dropped right after.
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The cast makes an argument that is not an IConnectionPointContainer fail here. A null
		/// argument passes the cast, and Init then has no container to query. Nothing connects
		/// until the first add.
		/// </summary>
		public ITeamApplicationEvents_EventProvider(object InObj)
		{
			// Passing false means the reference does not track the object after finalization.
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)InObj, false);
		}
	}
}
