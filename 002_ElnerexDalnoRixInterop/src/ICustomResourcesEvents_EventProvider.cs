/*
 * Gives .NET subscribers the Selected event of a COM object through its connection point. Init
 * finds the connection point the first time a handler is added. Each handler then gets its own
 * advised helper, tracked with its cookie in a list. Removing the last handler unadvises it and
 * releases the connection point, so a later subscription reconnects from scratch. A lock on the
 * instance serializes subscription changes.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Elnerex.DalnoRix.Interop
{
    internal sealed partial class ICustomResourcesEvents_EventProvider : ICustomResourcesEvents_Event, IDisposable
    {
        /// <summary>
        /// A weak reference, so a collected container leaves Target null for a later Init.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null whenever no handler is subscribed; add_Selected checks it to decide on Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint = null;

        /// <summary>
        /// Resolves the connection point for the interface GUID below and resets the helper list to
        /// empty.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pConnectionPoint = null;
            Guid id_ICustomResourcesEvents = new Guid(0xd71a1840, 0xb682, 0x4704, 0xaf, 0x7c, 0x7a, 0xa7, 0x24, 0xf5, 0x82, 0x3e);
            IConnectionPointContainer pCPContainer = (IConnectionPointContainer)m_wkConnectionPointContainer.Target;
            pCPContainer.FindConnectionPoint(ref id_ICustomResourcesEvents, out pConnectionPoint);
            m_ConnectionPoint = pConnectionPoint as IConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_Selected(ICustomResourcesEvents_SelectedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                ICustomResourcesEvents_SinkHelper eventSinkHelper = new ICustomResourcesEvents_SinkHelper();
                int cookie = 0;
                // If Advise throws, the helper is neither stored nor given a cookie, so the list
                // matches the advised sinks.
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_SelectedDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Only the first equal delegate is detached; a handler added twice needs two removals.
        /// </summary>
        public void remove_Selected(ICustomResourcesEvents_SelectedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; ++i)
                {
                    ICustomResourcesEvents_SinkHelper eventSinkHelper = (ICustomResourcesEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((eventSinkHelper.m_SelectedDelegate != null) &&
                        (eventSinkHelper.m_SelectedDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                        // The removed helper was the only one, so the connection point is released
                        // and the next add_Selected runs Init again.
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
        /// The cast throws unless pContainer implements IConnectionPointContainer.
        /// </summary>
        public ICustomResourcesEvents_EventProvider(Object pContainer)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)pContainer, false);
        }
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
