/*
 * Connects .NET delegates to the COM connection point for one event interface. The container is
 * held weakly. The first add_ call runs Init, which looks up the connection point. Each add_ call
 * then advises its own sink helper and stores it in a list. A remove_ call unadvises the first
 * helper holding an equal delegate. When that was the last helper, it releases the connection
 * point, so the next add_ call runs Init again. All add and remove work holds a lock on the
 * instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Elnerex.DalnoRix.Interop
{
    internal sealed partial class IBusinessTypeEvents_EventProvider : IBusinessTypeEvents_Event, IDisposable
    {
        /// <summary>
        /// Held weakly so the provider does not keep the container alive; Init needs the target
        /// still alive, because a collected target gives null and the FindConnectionPoint call then
        /// throws.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Null until Init runs and null again after the last helper is removed; remove_ calls
        /// treat null as nothing to unsubscribe.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint = null;

        /// <summary>
        /// Looks up the connection point by the interface GUID below and starts an empty helper
        /// list; it runs only while m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pConnectionPoint = null;
            Guid id_IBusinessTypeEvents = new Guid(0x9d4e9d32, 0xcfa7, 0x4ff3, 0xa4, 0xeb, 0xd0, 0xe6, 0x24, 0x9a, 0x43, 0xcc);
            IConnectionPointContainer pCPContainer = (IConnectionPointContainer)m_wkConnectionPointContainer.Target;
            pCPContainer.FindConnectionPoint(ref id_IBusinessTypeEvents, out pConnectionPoint);
            m_ConnectionPoint = pConnectionPoint as IConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Every call advises a separate helper, so the source calls every helper on each event,
        /// and a helper forwards only the event whose delegate it holds; adding one handler twice
        /// advises it twice.
        /// </summary>
        public void add_Refresh(IBusinessTypeEvents_RefreshEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                IBusinessTypeEvents_SinkHelper eventSinkHelper = new IBusinessTypeEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_RefreshDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes just the first helper whose Refresh delegate equals handler; an unknown handler,
        /// or a call before any add_, changes nothing.
        /// </summary>
        public void remove_Refresh(IBusinessTypeEvents_RefreshEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                // count is read before RemoveAt, but the loop breaks right after removing, so the
                // shorter list is never indexed past its end.
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; ++i)
                {
                    IBusinessTypeEvents_SinkHelper eventSinkHelper = (IBusinessTypeEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((eventSinkHelper.m_RefreshDelegate != null) &&
                        (eventSinkHelper.m_RefreshDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                        // count was 1, so the list is now empty: the connection point is released
                        // and both fields cleared, so the next add_ call goes through Init.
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
        /// The helper carries only the BusinessTopicAdded delegate, so Refresh calls reaching it do
        /// nothing.
        /// </summary>
        public void add_BusinessTopicAdded(IBusinessTypeEvents_BusinessTopicAddedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                IBusinessTypeEvents_SinkHelper eventSinkHelper = new IBusinessTypeEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_BusinessTopicAddedDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Refresh helpers in the shared list are skipped here because their BusinessTopicAdded
        /// delegate is null.
        /// </summary>
        public void remove_BusinessTopicAdded(IBusinessTypeEvents_BusinessTopicAddedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; ++i)
                {
                    IBusinessTypeEvents_SinkHelper eventSinkHelper = (IBusinessTypeEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((eventSinkHelper.m_BusinessTopicAddedDelegate != null) &&
                        (eventSinkHelper.m_BusinessTopicAddedDelegate.Equals(handler)))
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
        /// pContainer must implement IConnectionPointContainer or the cast throws; nothing connects
        /// until the first add_ call.
        /// </summary>
        public IBusinessTypeEvents_EventProvider(Object pContainer)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer, false);
        }
        /// <summary>
        /// Runs Finalize directly, then suppresses the finalizer so the collector does not run it
        /// again.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
