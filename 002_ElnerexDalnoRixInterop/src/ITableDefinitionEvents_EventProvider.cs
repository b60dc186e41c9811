/*
 * Bridges the five ITableDefinitionEvents availability queries to managed handlers. Subscribing to
 * any event lazily finds the connection point through Init, then advises a new
 * ITableDefinitionEvents_SinkHelper holding that single handler and its cookie. A source that
 * calls each advised sink reaches every helper for every query, and each helper forwards only the
 * query whose delegate it holds. Unsubscribing unadvises and drops the first helper whose delegate
 * for that event equals the handler. When none remain, the connection point is released and the
 * provider returns to its constructed state. Adds and removes lock on the instance.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Collections;

namespace Elnerex.DalnoRix.Interop
{
    //************************************************************************** 
    //* 
    //*    ITableDefinitionEvents EventProvider Class 
    //* 
    //* this  class emits managed events for ITableDefinitionEvents 
    //* it advises sinks on the IConnectionPoint for the ITableDefinitionEvents interface
    //* 
    //* 
    //***************************************************************************/
    internal sealed partial class ITableDefinitionEvents_EventProvider : ITableDefinitionEvents_Event, IDisposable
    {
        /// <summary>
        /// Held weakly so subscriptions do not keep the unmanaged object alive. Init dereferences
        /// it when the first handler arrives.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds only ITableDefinitionEvents_SinkHelper instances, one per added handler, which the
        /// casts in every remove rely on. Null until Init and after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Set by Init and cleared by the remove that empties the list. Every add checks it to
        /// decide whether Init runs.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        #region EventProvider-Implementation
        // Finds the connection-point 
        private void Init()
        {
            // Target yields the container passed to the constructor, provided it has not been
            // collected.
            IConnectionPointContainer  thisConnectionPointContainer = (IConnectionPointContainer)m_wkConnectionPointContainer.Target;
            IConnectionPoint thisConnectionPoint = null;
            // Interface identifier that selects which outgoing interface's connection point
            // FindConnectionPoint returns.
            Guid _GUID = new Guid("BE1A9DF4-680A-44B0-A33A-DB1E99658FAE");
            thisConnectionPointContainer.FindConnectionPoint(ref _GUID , out thisConnectionPoint);

            m_ConnectionPoint = thisConnectionPoint;
            // Created only after the lookup succeeds. If FindConnectionPoint throws, both fields
            // stay null and the next add retries.
            m_aEventSinkHelpers = new ArrayList();
        }
        #endregion
        #region ITableDefinitionEvents_Event Implementation
        /// <summary>
        /// Explicit interface event, reachable only through ITableDefinitionEvents_Event. The other
        /// four events copy this body and differ only in the helper field they set and compare.
        /// </summary>
        event ITableDefinitionEvents_CanEditSpreadsheetEventHandler ITableDefinitionEvents_Event.CanEditSpreadsheet
        {
            add 
            { 
                // The lock covers the Init check, Advise and the list update, so concurrent adds
                // neither run Init twice nor interleave list changes.
                lock(this)
                {
                    if (m_ConnectionPoint == null)
                        Init();

                    ITableDefinitionEvents_SinkHelper ITableDefinitionEvents_SinkHelper = new ITableDefinitionEvents_SinkHelper();
                    int Cookie = 0;
                    // The helper is advised while its delegate is still null, so a callback
                    // arriving before the delegate is set is dropped by the helper's null check.
                    m_ConnectionPoint.Advise(ITableDefinitionEvents_SinkHelper, out Cookie);
                    ITableDefinitionEvents_SinkHelper.m_dwCookie = Cookie;
                    ITableDefinitionEvents_SinkHelper.m_CanEditSpreadsheetDelegate = value;
                    // Each add gets its own helper and connection. For example, three CanEditChart
                    // handlers mean three advised sinks and three list entries, each answering
                    // that query separately.
                    m_aEventSinkHelpers.Add(ITableDefinitionEvents_SinkHelper);
                }
            }
            remove
            {
                lock(this)
                {
                    // Removing before any add, or after the last remove, finds no list and
                    // returns.
                    if (m_aEventSinkHelpers == null)
                         return;

                    // The count is read before removal. The loop stops at the first match, so the
                    // index never passes the shortened list, and count == 1 below means the list
                    // is now empty.
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        ITableDefinitionEvents_SinkHelper thisITableDefinitionEvents_SinkHelper = (ITableDefinitionEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Matches by delegate equality on this event's field only, and helpers for
                        // the other four events have it null and are skipped. A handler that was
                        // never added matches nothing and leaves everything as it was.
                        if (thisITableDefinitionEvents_SinkHelper.m_CanEditSpreadsheetDelegate != null && thisITableDefinitionEvents_SinkHelper.m_CanEditSpreadsheetDelegate.Equals(value) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            // The cookie stored at add time tells the connection point which sink
                            // to detach.
                            m_ConnectionPoint.Unadvise(thisITableDefinitionEvents_SinkHelper.m_dwCookie);
                            // Counts the whole list, so the connection point stays alive while any
                            // handler for any of the five events remains.
                            if (count == 1)
                            {
                                // Releases the wrapper for the connection point and clears both
                                // fields, so the next add performs Init afresh.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern, storing and matching through m_CanEditChartDelegate.
        /// </summary>
        event ITableDefinitionEvents_CanEditChartEventHandler ITableDefinitionEvents_Event.CanEditChart
        {
            add 
            { 
                lock(this)
                {
                    if (m_ConnectionPoint == null)
                        Init();

                    ITableDefinitionEvents_SinkHelper ITableDefinitionEvents_SinkHelper = new ITableDefinitionEvents_SinkHelper();
                    int Cookie = 0;
                    m_ConnectionPoint.Advise(ITableDefinitionEvents_SinkHelper, out Cookie);
                    ITableDefinitionEvents_SinkHelper.m_dwCookie = Cookie;
                    ITableDefinitionEvents_SinkHelper.m_CanEditChartDelegate = value;
                    m_aEventSinkHelpers.Add(ITableDefinitionEvents_SinkHelper);
                }
            }
            remove
            {
                lock(this)
                {
                    if (m_aEventSinkHelpers == null)
                         return;

                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        ITableDefinitionEvents_SinkHelper thisITableDefinitionEvents_SinkHelper = (ITableDefinitionEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (thisITableDefinitionEvents_SinkHelper.m_CanEditChartDelegate != null && thisITableDefinitionEvents_SinkHelper.m_CanEditChartDelegate.Equals(value) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(thisITableDefinitionEvents_SinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern for CanHaveChart. Its helpers share the list, so removals here count toward
        /// the shared teardown.
        /// </summary>
        event ITableDefinitionEvents_CanHaveChartEventHandler ITableDefinitionEvents_Event.CanHaveChart
        {
            add 
            { 
                lock(this)
                {
                    if (m_ConnectionPoint == null)
                        Init();

                    ITableDefinitionEvents_SinkHelper ITableDefinitionEvents_SinkHelper = new ITableDefinitionEvents_SinkHelper();
                    int Cookie = 0;
                    m_ConnectionPoint.Advise(ITableDefinitionEvents_SinkHelper, out Cookie);
                    ITableDefinitionEvents_SinkHelper.m_dwCookie = Cookie;
                    ITableDefinitionEvents_SinkHelper.m_CanHaveChartDelegate = value;
                    m_aEventSinkHelpers.Add(ITableDefinitionEvents_SinkHelper);
                }
            }
            remove
            {
                lock(this)
                {
                    if (m_aEventSinkHelpers == null)
                         return;

                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        ITableDefinitionEvents_SinkHelper thisITableDefinitionEvents_SinkHelper = (ITableDefinitionEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (thisITableDefinitionEvents_SinkHelper.m_CanHaveChartDelegate != null && thisITableDefinitionEvents_SinkHelper.m_CanHaveChartDelegate.Equals(value) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(thisITableDefinitionEvents_SinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern, keyed on m_CanEditSpreadsheetPropertiesDelegate.
        /// </summary>
        event ITableDefinitionEvents_CanEditSpreadsheetPropertiesEventHandler ITableDefinitionEvents_Event.CanEditSpreadsheetProperties
        {
            add 
            { 
                lock(this)
                {
                    if (m_ConnectionPoint == null)
                        Init();

                    ITableDefinitionEvents_SinkHelper ITableDefinitionEvents_SinkHelper = new ITableDefinitionEvents_SinkHelper();
                    int Cookie = 0;
                    m_ConnectionPoint.Advise(ITableDefinitionEvents_SinkHelper, out Cookie);
                    ITableDefinitionEvents_SinkHelper.m_dwCookie = Cookie;
                    ITableDefinitionEvents_SinkHelper.m_CanEditSpreadsheetPropertiesDelegate = value;
                    m_aEventSinkHelpers.Add(ITableDefinitionEvents_SinkHelper);
                }
            }
            remove
            {
                lock(this)
                {
                    if (m_aEventSinkHelpers == null)
                         return;

                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        ITableDefinitionEvents_SinkHelper thisITableDefinitionEvents_SinkHelper = (ITableDefinitionEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (thisITableDefinitionEvents_SinkHelper.m_CanEditSpreadsheetPropertiesDelegate != null && thisITableDefinitionEvents_SinkHelper.m_CanEditSpreadsheetPropertiesDelegate.Equals(value) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(thisITableDefinitionEvents_SinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Last of the five events, keyed on m_CanEditChartPropertiesDelegate.
        /// </summary>
        event ITableDefinitionEvents_CanEditChartPropertiesEventHandler ITableDefinitionEvents_Event.CanEditChartProperties
        {
            add 
            { 
                lock(this)
                {
                    if (m_ConnectionPoint == null)
                        Init();

                    ITableDefinitionEvents_SinkHelper ITableDefinitionEvents_SinkHelper = new ITableDefinitionEvents_SinkHelper();
                    int Cookie = 0;
                    m_ConnectionPoint.Advise(ITableDefinitionEvents_SinkHelper, out Cookie);
                    ITableDefinitionEvents_SinkHelper.m_dwCookie = Cookie;
                    ITableDefinitionEvents_SinkHelper.m_CanEditChartPropertiesDelegate = value;
                    m_aEventSinkHelpers.Add(ITableDefinitionEvents_SinkHelper);
                }
            }
            remove
            {
                lock(this)
                {
                    if (m_aEventSinkHelpers == null)
                         return;

                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        ITableDefinitionEvents_SinkHelper thisITableDefinitionEvents_SinkHelper = (ITableDefinitionEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (thisITableDefinitionEvents_SinkHelper.m_CanEditChartPropertiesDelegate != null && thisITableDefinitionEvents_SinkHelper.m_CanEditChartPropertiesDelegate.Equals(value) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(thisITableDefinitionEvents_SinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        #endregion ITableDefinitionEvents_Event Implementation
        #region Constructors
        /// <summary>
        /// Makes no COM call, so the unmanaged object is not touched until a handler is added.
        /// </summary>
        public ITableDefinitionEvents_EventProvider (Object container)
        {
            // The cast throws InvalidCastException immediately if container lacks
            // IConnectionPointContainer. The false argument makes the weak reference short, so it
            // does not track resurrection.
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container, false);
        }
        #endregion 
        #region Cleanup
        public void Dispose()
        {
            // Invoking object's Finalize by reflection dispatches virtually and runs this
            // instance's finalizer now. SuppressFinalize keeps the garbage collector from running
            // it again.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
