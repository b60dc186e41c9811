/*
 * Exposes six COM map part events as .NET subscriptions through one shared connection point. Init
 * looks up that connection point on the weakly held container the first time any handler is added.
 * Each add_ call advises a new sink helper holding only its own delegate, and keeps it with its
 * cookie in one list shared by all six events. Each remove_ call unadvises the first helper whose
 * delegate for that event matches. Emptying the list releases the connection point, so later
 * subscriptions start over with Init. Every add and remove holds a lock on the instance, so Init
 * and list changes never interleave.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Elnerex.DalnoRix.Interop
{
    internal sealed partial class IMapPartEvents_EventProvider : IMapPartEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak, so the provider does not keep the container alive; the container must still exist
        /// whenever Init runs.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// One entry per advised sink across all six events; null both before the first Init and
        /// after the last removal.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Set only by Init and cleared only when the last helper is removed, so it is null exactly
        /// when no sink is advised.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint = null;

        /// <summary>
        /// Finds the connection point for the interface GUID below; if FindConnectionPoint throws,
        /// both fields stay null and the add_ call fails before advising.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pConnectionPoint = null;
            Guid id_IMapPartEvents = new Guid(0x6c872c8f, 0xad2c, 0x49d6, 0xa2, 0x6d, 0x3d, 0x2f, 0x8b, 0x57, 0x78, 0x31);
            IConnectionPointContainer pCPContainer = (IConnectionPointContainer)m_wkConnectionPointContainer.Target;
            pCPContainer.FindConnectionPoint(ref id_IMapPartEvents, out pConnectionPoint);
            m_ConnectionPoint = (IConnectionPoint)pConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribing creates a helper whose only non-null delegate is IsMapPartTopic, so other
        /// events the source sends to it are ignored.
        /// </summary>
        public void add_IsMapPartTopic(IMapPartEvents_IsMapPartTopicEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                IMapPartEvents_SinkHelper eventSinkHelper = new IMapPartEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                // The cookie stays on the helper because Unadvise needs it to detach this exact
                // sink.
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_IsMapPartTopicDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Compares with Delegate.Equals against IsMapPartTopic delegates only; a null handler
        /// matches nothing and returns without change.
        /// </summary>
        public void remove_IsMapPartTopic(IMapPartEvents_IsMapPartTopicEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                // count is read before RemoveAt, which is safe because the loop stops at the first
                // match.
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; ++i)
                {
                    IMapPartEvents_SinkHelper eventSinkHelper = (IMapPartEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((eventSinkHelper.m_IsMapPartTopicDelegate != null) &&
                        (eventSinkHelper.m_IsMapPartTopicDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                        // count of 1 means this removal emptied the list, so the connection point
                        // is released and both fields are cleared.
                        if (count == 1)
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

        /// <summary>
        /// Example: after subscribing GetRefreshOptions and Refresh, the list holds two advised
        /// helpers, and every event from the source reaches both sinks.
        /// </summary>
        public void add_GetRefreshOptions(IMapPartEvents_GetRefreshOptionsEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                IMapPartEvents_SinkHelper eventSinkHelper = new IMapPartEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_GetRefreshOptionsDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Example: with list [IsMapPartTopic helper, GetRefreshOptions helper] and a matching
        /// handler, index 0 is skipped because its GetRefreshOptions delegate is null. Index 1 is
        /// removed and unadvised. Since count was 2, the connection point stays open.
        /// </summary>
        public void remove_GetRefreshOptions(IMapPartEvents_GetRefreshOptionsEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; ++i)
                {
                    IMapPartEvents_SinkHelper eventSinkHelper = (IMapPartEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((eventSinkHelper.m_GetRefreshOptionsDelegate != null) &&
                        (eventSinkHelper.m_GetRefreshOptionsDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                        if (count == 1)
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

        /// <summary>
        /// Advise runs before the helper is stored, so if Advise throws nothing is added to the
        /// list.
        /// </summary>
        public void add_SetRefreshOptions(IMapPartEvents_SetRefreshOptionsEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                IMapPartEvents_SinkHelper eventSinkHelper = new IMapPartEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_SetRefreshOptionsDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// A handler never subscribed to SetRefreshOptions makes the loop run to its end with no
        /// change.
        /// </summary>
        public void remove_SetRefreshOptions(IMapPartEvents_SetRefreshOptionsEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; ++i)
                {
                    IMapPartEvents_SinkHelper eventSinkHelper = (IMapPartEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((eventSinkHelper.m_SetRefreshOptionsDelegate != null) &&
                        (eventSinkHelper.m_SetRefreshOptionsDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                        if (count == 1)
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

        /// <summary>
        /// Adding the same handler twice gives two helpers, so BeforeRefresh invokes it twice per
        /// event until both are removed.
        /// </summary>
        public void add_BeforeRefresh(IMapPartEvents_BeforeRefreshEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                IMapPartEvents_SinkHelper eventSinkHelper = new IMapPartEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_BeforeRefreshDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removing the final helper of any event ends the connection for all six, because they
        /// share one connection point.
        /// </summary>
        public void remove_BeforeRefresh(IMapPartEvents_BeforeRefreshEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; ++i)
                {
                    IMapPartEvents_SinkHelper eventSinkHelper = (IMapPartEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((eventSinkHelper.m_BeforeRefreshDelegate != null) &&
                        (eventSinkHelper.m_BeforeRefreshDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                        if (count == 1)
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

        /// <summary>
        /// The lock means two threads subscribing at once cannot both run Init and overwrite each
        /// other's connection point or list.
        /// </summary>
        public void add_Refresh(IMapPartEvents_RefreshEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                IMapPartEvents_SinkHelper eventSinkHelper = new IMapPartEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_RefreshDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Helpers for BeforeRefresh or AfterRefresh are never matched here, because only the
        /// Refresh delegate field is compared.
        /// </summary>
        public void remove_Refresh(IMapPartEvents_RefreshEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; ++i)
                {
                    IMapPartEvents_SinkHelper eventSinkHelper = (IMapPartEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((eventSinkHelper.m_RefreshDelegate != null) &&
                        (eventSinkHelper.m_RefreshDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                        if (count == 1)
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

        /// <summary>
        /// Same path as the other add_ calls; the new helper holds only the AfterRefresh delegate.
        /// </summary>
        public void add_AfterRefresh(IMapPartEvents_AfterRefreshEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                IMapPartEvents_SinkHelper eventSinkHelper = new IMapPartEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_AfterRefreshDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// A remove_ call before any add_ finds the list null and returns at once.
        /// </summary>
        public void remove_AfterRefresh(IMapPartEvents_AfterRefreshEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; ++i)
                {
                    IMapPartEvents_SinkHelper eventSinkHelper = (IMapPartEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((eventSinkHelper.m_AfterRefreshDelegate != null) &&
                        (eventSinkHelper.m_AfterRefreshDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                        if (count == 1)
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

        /// <summary>
        /// The cast throws unless pContainer implements IConnectionPointContainer; no connection
        /// point is looked up until the first add_ call.
        /// </summary>
        public IMapPartEvents_EventProvider(Object pContainer)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer, false);
        }
        /// <summary>
        /// Calls Finalize directly, then suppresses finalization so the collector does not run it a
        /// second time.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
