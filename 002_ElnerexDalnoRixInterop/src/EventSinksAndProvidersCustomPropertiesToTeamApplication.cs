/*
 * Connects COM connection-point events to .NET delegates for three event sources, and supplies the
 * sink classes that the COM side calls back. Each provider holds a weak reference to the COM
 * object that acts as connection-point container. On the first handler it adds, the provider looks
 * up the connection point for a fixed interface ID and caches it. Every add creates a fresh sink
 * helper, advises it on that connection point, and stores the returned cookie and the handler in
 * the helper. Remove finds the first helper holding an equal delegate, unadvises its cookie, and
 * drops the connection point once the last helper is gone; add and remove lock on the provider
 * instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
namespace Elnerex.DalnoRix.Interop
{
    // --------------------------------------------------------------------------
    // Event Provider Classes for ICustomPropertiesDefinitionEvents
    // --------------------------------------------------------------------------
    internal sealed partial class ICustomPropertiesDefinitionEvents_EventProvider : ICustomPropertiesDefinitionEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Held weakly so the provider does not keep the COM container alive. Init reads Target, so
        /// the container must still be reachable whenever Init runs, including after a full
        /// teardown.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add, across every event of this provider, and each
        /// helper has a single delegate field set. It is null before the first add and again after
        /// the last remove, so remove tests it before use.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Cached connection point. Null means it was never looked up or was released when the last
        /// helper went, and each add uses that null to decide whether to call Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Fetches the connection point and starts an empty helper list. It is called under the
        /// provider lock from every add whenever m_ConnectionPoint is null, so it runs again after
        /// a full teardown.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // Identifies which of the container's connection points to fetch. The bytes are read
            // by the Guid(byte[]) constructor and must stay in this order.
            Guid tmpIID = new Guid(new byte[] { 0x1b, 0x7c, 0xaa, 0x98, 0x72, 0xde, 0x2b, 0x49, 0xaa, 0x1c, 0x1d, 0x39, 0xf0, 0x74, 0x38, 0x33 });
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;
            // Creating the list together with the connection point keeps the two fields paired:
            // through these methods they are either both set or both null.
            m_aEventSinkHelpers = new ArrayList();
        }
        public void add_StartCustomAttributeEditing(ICustomPropertiesDefinitionEvents_StartCustomAttributeEditingEventHandler handler)
        {
            try
            {
                // Locks on the provider instance itself, so lazy Init, Advise and list changes
                // cannot interleave with another add or remove on the same provider.
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();
                ICustomPropertiesDefinitionEvents_SinkHelper tmpSinkHelper = new ICustomPropertiesDefinitionEvents_SinkHelper();
                int cookie;
                // Advise registers this sink with the COM source and returns a cookie, the only
                // handle Unadvise accepts later. If Advise throws, the helper never reaches the
                // list and finally still releases the lock.
                m_ConnectionPoint.Advise(tmpSinkHelper, out cookie);
                tmpSinkHelper.m_dwCookie = cookie;
                // The handler is stored only after Advise, so an event raised in between finds the
                // field null and is skipped by the sink. A null handler still gets a subscription,
                // but remove never matches it because it skips helpers whose field is null.
                tmpSinkHelper.m_StartCustomAttributeEditingDelegate = handler;
                // Adding the same handler twice creates two helpers and two subscriptions. The
                // handler then runs twice per event and needs two removes.
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_StartCustomAttributeEditing(ICustomPropertiesDefinitionEvents_StartCustomAttributeEditingEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                // Null when nothing has been added or after the last helper was removed; removing
                // in that state does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    // The count is taken before RemoveAt. The loop breaks right after a removal,
                    // so the stale bound never indexes past the end, and the saved value later
                    // tells whether this was the last helper.
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i)
                    {
                        ICustomPropertiesDefinitionEvents_SinkHelper tmpSinkHelper = (ICustomPropertiesDefinitionEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers created for the other events of this provider leave this field
                        // null, so the null test passes over them. Delegate equality compares
                        // target and method, so a new delegate built from the same method and
                        // object still matches.
                        if (null != tmpSinkHelper.m_StartCustomAttributeEditingDelegate && tmpSinkHelper.m_StartCustomAttributeEditingDelegate.Equals(handler))
                        {
                            // Only the first matching helper is removed; later duplicates stay
                            // subscribed.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // helperCount is the size before removal, so a value of 1 means the
                            // list is now empty. For example, with two helpers helperCount is 2
                            // and the connection point is kept; with one it is 1 and the
                            // connection point is released. The count covers helpers of every
                            // event, not just this one.
                            if (helperCount <= 1)
                            {
                                // Releases the runtime wrapper's reference to the connection
                                // point. The fields are cleared afterwards so the next add runs
                                // Init and looks the connection point up again.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Shares the connection point and helper list with the other two events. Each subscription
        /// here still gets its own helper and cookie, with only the CanShowBasicOrAllProperties
        /// field set.
        /// </summary>
        public void add_CanShowBasicOrAllProperties(ICustomPropertiesDefinitionEvents_CanShowBasicOrAllPropertiesEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();
                ICustomPropertiesDefinitionEvents_SinkHelper tmpSinkHelper = new ICustomPropertiesDefinitionEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out cookie);
                tmpSinkHelper.m_dwCookie = cookie;
                tmpSinkHelper.m_CanShowBasicOrAllPropertiesDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_CanShowBasicOrAllProperties(ICustomPropertiesDefinitionEvents_CanShowBasicOrAllPropertiesEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i)
                    {
                        ICustomPropertiesDefinitionEvents_SinkHelper tmpSinkHelper = (ICustomPropertiesDefinitionEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Only helpers created by add_CanShowBasicOrAllProperties have this field
                        // set. Helpers added for the other two events are stepped over even when
                        // their handler is the same object.
                        if (null != tmpSinkHelper.m_CanShowBasicOrAllPropertiesDelegate && tmpSinkHelper.m_CanShowBasicOrAllPropertiesDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // A subscription left on another event keeps helperCount above 1, so
                            // the shared connection point stays open.
                            if (helperCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Follows the same lock, lazy Init, Advise and store sequence as the other add methods,
        /// setting only the CanDefineProperties field of its new helper.
        /// </summary>
        public void add_CanDefineProperties(ICustomPropertiesDefinitionEvents_CanDefinePropertiesEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();
                ICustomPropertiesDefinitionEvents_SinkHelper tmpSinkHelper = new ICustomPropertiesDefinitionEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out cookie);
                tmpSinkHelper.m_dwCookie = cookie;
                tmpSinkHelper.m_CanDefinePropertiesDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_CanDefineProperties(ICustomPropertiesDefinitionEvents_CanDefinePropertiesEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i)
                    {
                        ICustomPropertiesDefinitionEvents_SinkHelper tmpSinkHelper = (ICustomPropertiesDefinitionEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Matches on the CanDefineProperties field alone, so removing this handler
                        // leaves any subscriptions the same delegate holds on the other events
                        // untouched.
                        if (null != tmpSinkHelper.m_CanDefinePropertiesDelegate && tmpSinkHelper.m_CanDefinePropertiesDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if (helperCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Casts to IConnectionPointContainer at once, so an object without that interface throws
        /// InvalidCastException here rather than at the first add. Passing false means the weak
        /// reference is not kept through the container's finalization.
        /// </summary>
        public ICustomPropertiesDefinitionEvents_EventProvider(object connectionPointContainer)
        {
            m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer)connectionPointContainer, false);
        }
        /// <summary>
        /// Calls Finalize directly to run the teardown now. GC.SuppressFinalize then stops the
        /// runtime from calling the finalizer again when the provider is collected.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
    // --------------------------------------------------------------------------
    // Event Provider Classes for IExternalTopicHandlerEvents
    // --------------------------------------------------------------------------
    internal sealed partial class IExternalTopicHandlerEvents_EventProvider : IExternalTopicHandlerEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Plays the same role as in the provider above, but for a container exposing the
        /// topic-handler event interface.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // This is a different interface ID from the one above, so the provider selects a
            // different connection point on its container.
            Guid tmpIID = new Guid(new byte[] { 0x65, 0xd0, 0x26, 0xaa, 0xad, 0x68, 0x6b, 0x49, 0x86, 0x61, 0x7b, 0xb5, 0xf6, 0x05, 0x48, 0x7a });
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        /// <summary>
        /// This provider has a single event, so every helper in its list carries this delegate,
        /// apart from one added with a null handler.
        /// </summary>
        public void add_OnLoadSubTopics(IExternalTopicHandlerEvents_OnLoadSubTopicsEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();
                IExternalTopicHandlerEvents_SinkHelper tmpSinkHelper = new IExternalTopicHandlerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out cookie);
                tmpSinkHelper.m_dwCookie = cookie;
                tmpSinkHelper.m_OnLoadSubTopicsDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_OnLoadSubTopics(IExternalTopicHandlerEvents_OnLoadSubTopicsEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i)
                    {
                        IExternalTopicHandlerEvents_SinkHelper tmpSinkHelper = (IExternalTopicHandlerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The null test matters only for helpers added with a null handler; such a
                        // helper never matches and stays in the list.
                        if (null != tmpSinkHelper.m_OnLoadSubTopicsDelegate && tmpSinkHelper.m_OnLoadSubTopicsDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // With a single event, helperCount counts only this event's
                            // subscriptions. Removing the last OnLoadSubTopics handler therefore
                            // releases the connection point.
                            if (helperCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public IExternalTopicHandlerEvents_EventProvider(object connectionPointContainer)
        {
            // Casting here makes a wrong container type fail at construction rather than at the
            // first add.
            m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer)connectionPointContainer, false);
        }
        public void Dispose()
        {
            // Follows the same teardown path as the other providers: run Finalize now, then
            // suppress the runtime's finalizer call.
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
    // --------------------------------------------------------------------------
    // Event Sinks for IExternalTopicHandlerEvents
    // --------------------------------------------------------------------------
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IExternalTopicHandlerEvents_SinkHelper : IExternalTopicHandlerEvents
    {
        /// <summary>
        /// Public so the provider can assign it right after Advise. It stays null until then, and
        /// the callback skips the event in that window.
        /// </summary>
        public IExternalTopicHandlerEvents_OnLoadSubTopicsEventHandler m_OnLoadSubTopicsDelegate = null;
        /// <summary>
        /// Zero until the provider copies in the cookie from Advise; remove passes this value to
        /// Unadvise.
        /// </summary>
        public int m_dwCookie = 0;
        /// <summary>
        /// The internal constructor lets only code in this assembly create sinks.
        /// </summary>
        internal IExternalTopicHandlerEvents_SinkHelper()
        {
        }
        /// <summary>
        /// The COM source calls this through IExternalTopicHandlerEvents. Both arguments go to the
        /// delegate unchanged, and the call returns without doing anything when no delegate is set.
        /// The handler runs synchronously inside the COM call, so an exception it throws goes back
        /// to that caller.
        /// </summary>
        public void OnLoadSubTopics(Topic subTopic, bool refresh)
        {
            if (m_OnLoadSubTopicsDelegate != null)
                m_OnLoadSubTopicsDelegate(subTopic, refresh);
        }
    }
    // --------------------------------------------------------------------------
    // Event Provider Classes for INotificationTypeEvents
    // --------------------------------------------------------------------------
    internal sealed partial class INotificationTypeEvents_EventProvider : INotificationTypeEvents_Event, System.IDisposable
    {
        private System.WeakReference m_wkConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // This interface ID selects the notification connection point; the bytes must stay in
            // this order.
            Guid tmpIID = new Guid(new byte[] { 0xb5, 0x09, 0xf7, 0x51, 0xfc, 0x3c, 0x3e, 0x4d, 0x8c, 0x17, 0xfd, 0x1b, 0xf7, 0x00, 0xf6, 0x7c });
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        /// <summary>
        /// There is one event here too, so each add yields one helper and one cookie, and the list
        /// size equals the number of live subscriptions.
        /// </summary>
        public void add_OnNotificationReceived(INotificationTypeEvents_OnNotificationReceivedEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();
                INotificationTypeEvents_SinkHelper tmpSinkHelper = new INotificationTypeEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out cookie);
                tmpSinkHelper.m_dwCookie = cookie;
                tmpSinkHelper.m_OnNotificationReceivedDelegate = handler;
                // The helper is listed only after Advise has succeeded, so every helper in the
                // list holds a valid cookie.
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_OnNotificationReceived(INotificationTypeEvents_OnNotificationReceivedEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < helperCount; ++i)
                    {
                        INotificationTypeEvents_SinkHelper tmpSinkHelper = (INotificationTypeEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (null != tmpSinkHelper.m_OnNotificationReceivedDelegate && tmpSinkHelper.m_OnNotificationReceivedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie is unadvised after the helper has left the list. If
                            // Unadvise throws, the helper is already gone, and finally still
                            // releases the lock.
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if (helperCount <= 1)
                            {
                                // Releases the connection point once the last notification
                                // subscription is removed; a later add looks it up again through
                                // Init.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public INotificationTypeEvents_EventProvider(object connectionPointContainer)
        {
            // Wraps the container weakly, so this provider does not extend the container's
            // lifetime.
            m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer)connectionPointContainer, false);
        }
        public void Dispose()
        {
            // Runs the same teardown as the other providers.
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
    // --------------------------------------------------------------------------
    // Event Sinks for INotificationTypeEvents
    // --------------------------------------------------------------------------
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class INotificationTypeEvents_SinkHelper : INotificationTypeEvents
    {
        /// <summary>
        /// Filled in by the provider after Advise; while it is null, OnNotificationReceived ignores
        /// incoming messages.
        /// </summary>
        public INotificationTypeEvents_OnNotificationReceivedEventHandler m_OnNotificationReceivedDelegate = null;
        public int m_dwCookie = 0;
        internal INotificationTypeEvents_SinkHelper()
        {
        }
        /// <summary>
        /// Forwards the message object to the delegate as received, on the thread the COM source
        /// uses for the call.
        /// </summary>
        public void OnNotificationReceived(NotificationMessage message)
        {
            if (m_OnNotificationReceivedDelegate != null)
                m_OnNotificationReceivedDelegate(message);
        }
    }
    // --------------------------------------------------------------------------
    // Event Sinks for ITeamApplicationEvents
    // --------------------------------------------------------------------------
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ITeamApplicationEvents_SinkHelper : ITeamApplicationEvents
    {
        /// <summary>
        /// There is one delegate field for each of the seventeen callbacks below. Each callback
        /// reads only its own field, so a sink with one field set reacts to just that event and
        /// ignores the rest.
        /// </summary>
        public ITeamApplicationEvents_OnConnectionChangedEventHandler m_OnConnectionChangedDelegate = null;
        public ITeamApplicationEvents_OnTeamUsersRetrievedEventHandler m_OnTeamUsersRetrievedDelegate = null;
        public ITeamApplicationEvents_ConnectionStateChangedEventHandler m_ConnectionStateChangedDelegate = null;
        public ITeamApplicationEvents_FileOpenedEventHandler m_FileOpenedDelegate = null;
        public ITeamApplicationEvents_ProfileModifiedEventHandler m_ProfileModifiedDelegate = null;
        public ITeamApplicationEvents_TeamUsersOnlineStatusChangedEventHandler m_TeamUsersOnlineStatusChangedDelegate = null;
        public ITeamApplicationEvents_WorkspaceBeforeClosedEventHandler m_WorkspaceBeforeClosedDelegate = null;
        public ITeamApplicationEvents_WorkspaceOpenedEventHandler m_WorkspaceOpenedDelegate = null;
        public ITeamApplicationEvents_WorkspaceItemLinkAddedEventHandler m_WorkspaceItemLinkAddedDelegate = null;
        public ITeamApplicationEvents_WorkspaceItemLinkBeforeDeletedEventHandler m_WorkspaceItemLinkBeforeDeletedDelegate = null;
        public ITeamApplicationEvents_WorkspaceItemLinkBeforeDestroyedEventHandler m_WorkspaceItemLinkBeforeDestroyedDelegate = null;
        public ITeamApplicationEvents_WorkspaceItemLinkModifiedEventHandler m_WorkspaceItemLinkModifiedDelegate = null;
        public ITeamApplicationEvents_WorkspaceLinkAddedEventHandler m_WorkspaceLinkAddedDelegate = null;
        public ITeamApplicationEvents_WorkspaceLinkBeforeDeletedEventHandler m_WorkspaceLinkBeforeDeletedDelegate = null;
        public ITeamApplicationEvents_WorkspaceLinkBeforeDestroyedEventHandler m_WorkspaceLinkBeforeDestroyedDelegate = null;
        public ITeamApplicationEvents_WorkspaceLinkModifiedEventHandler m_WorkspaceLinkModifiedDelegate = null;
        public ITeamApplicationEvents_FileLaunchedEventHandler m_FileLaunchedDelegate = null;
        /// <summary>
        /// Zero until the cookie from Advise is copied in; Unadvise needs this value to end the
        /// subscription.
        /// </summary>
        public int m_dwCookie = 0;
        /// <summary>
        /// The internal constructor limits creation to this assembly, and because of
        /// ClassInterfaceType.None, COM sees the object only through ITeamApplicationEvents.
        /// </summary>
        internal ITeamApplicationEvents_SinkHelper()
        {
        }
        /// <summary>
        /// Passes on the connected flag unchanged; nothing happens if no handler is attached.
        /// </summary>
        public void OnConnectionChanged(bool workspaceConnected)
        {
            if (m_OnConnectionChangedDelegate != null)
                m_OnConnectionChangedDelegate(workspaceConnected);
        }
        /// <summary>
        /// This callback has no arguments; the handler is invoked only when one is set.
        /// </summary>
        public void OnTeamUsersRetrieved()
        {
            if (m_OnTeamUsersRetrievedDelegate != null)
                m_OnTeamUsersRetrievedDelegate();
        }
        /// <summary>
        /// Passes the connection-state enum through without checking its value.
        /// </summary>
        public void ConnectionStateChanged(MmConnectionState connectionState)
        {
            if (m_ConnectionStateChangedDelegate != null)
                m_ConnectionStateChangedDelegate(connectionState);
        }
        /// <summary>
        /// FileOpened and FileLaunched carry the same argument pair but use separate delegate
        /// fields, so a handler attached to one does not receive the other.
        /// </summary>
        public void FileOpened(FileLink fileLink, string originalFilePath)
        {
            if (m_FileOpenedDelegate != null)
                m_FileOpenedDelegate(fileLink, originalFilePath);
        }
        public void ProfileModified(string profileName)
        {
            if (m_ProfileModifiedDelegate != null)
                m_ProfileModifiedDelegate(profileName);
        }
        /// <summary>
        /// Forwards the online count exactly as the source reports it; no range check is made here.
        /// </summary>
        public void TeamUsersOnlineStatusChanged(int onlineCount)
        {
            if (m_TeamUsersOnlineStatusChangedDelegate != null)
                m_TeamUsersOnlineStatusChangedDelegate(onlineCount);
        }
        /// <summary>
        /// The handler runs synchronously before this method returns to the COM source, so the
        /// source waits for it to finish.
        /// </summary>
        public void WorkspaceBeforeClosed(Workspace workspace)
        {
            if (m_WorkspaceBeforeClosedDelegate != null)
                m_WorkspaceBeforeClosedDelegate(workspace);
        }
        public void WorkspaceOpened(Workspace workspace)
        {
            if (m_WorkspaceOpenedDelegate != null)
                m_WorkspaceOpenedDelegate(workspace);
        }
        /// <summary>
        /// The three item-link callbacks after this one follow the same pattern: one interface
        /// argument, forwarded only when its own field is set.
        /// </summary>
        public void WorkspaceItemLinkAdded(IWorkspaceItemLink workspaceItemLink)
        {
            if (m_WorkspaceItemLinkAddedDelegate != null)
                m_WorkspaceItemLinkAddedDelegate(workspaceItemLink);
        }
        public void WorkspaceItemLinkBeforeDeleted(IWorkspaceItemLink workspaceItemLink)
        {
            if (m_WorkspaceItemLinkBeforeDeletedDelegate != null)
                m_WorkspaceItemLinkBeforeDeletedDelegate(workspaceItemLink);
        }
        public void WorkspaceItemLinkBeforeDestroyed(IWorkspaceItemLink workspaceItemLink)
        {
            if (m_WorkspaceItemLinkBeforeDestroyedDelegate != null)
                m_WorkspaceItemLinkBeforeDestroyedDelegate(workspaceItemLink);
        }
        /// <summary>
        /// Passes the modifier signature string through as given, which may include null.
        /// </summary>
        public void WorkspaceItemLinkModified(IWorkspaceItemLink workspaceItemLink, string modifierSignature)
        {
            if (m_WorkspaceItemLinkModifiedDelegate != null)
                m_WorkspaceItemLinkModifiedDelegate(workspaceItemLink, modifierSignature);
        }
        /// <summary>
        /// The workspace-link callbacks mirror the item-link ones but take the WorkspaceLink class
        /// instead of the IWorkspaceItemLink interface.
        /// </summary>
        public void WorkspaceLinkAdded(WorkspaceLink workspaceLink)
        {
            if (m_WorkspaceLinkAddedDelegate != null)
                m_WorkspaceLinkAddedDelegate(workspaceLink);
        }
        public void WorkspaceLinkBeforeDeleted(WorkspaceLink workspaceLink)
        {
            if (m_WorkspaceLinkBeforeDeletedDelegate != null)
                m_WorkspaceLinkBeforeDeletedDelegate(workspaceLink);
        }
        public void WorkspaceLinkBeforeDestroyed(WorkspaceLink workspaceLink)
        {
            if (m_WorkspaceLinkBeforeDestroyedDelegate != null)
                m_WorkspaceLinkBeforeDestroyedDelegate(workspaceLink);
        }
        /// <summary>
        /// Forwards both arguments unchanged, in the same way as WorkspaceItemLinkModified.
        /// </summary>
        public void WorkspaceLinkModified(WorkspaceLink workspaceLink, string modifierSignature)
        {
            if (m_WorkspaceLinkModifiedDelegate != null)
                m_WorkspaceLinkModifiedDelegate(workspaceLink, modifierSignature);
        }
        /// <summary>
        /// The last callback of the interface; like every other one, it skips the call when its
        /// delegate field is null.
        /// </summary>
        public void FileLaunched(FileLink fileLink, string originalFilePath)
        {
            if (m_FileLaunchedDelegate != null)
                m_FileLaunchedDelegate(fileLink, originalFilePath);
        }
    }
}
