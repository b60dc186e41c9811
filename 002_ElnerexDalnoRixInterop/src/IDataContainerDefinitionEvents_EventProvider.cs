/*
 * Exposes the six IDataContainerDefinitionEvents_Event events to managed code by attaching sink
 * helpers to an unmanaged object's connection point. The constructor only keeps a weak reference
 * to that object. The first add of any event calls Init, which looks up the connection point and
 * creates the helper list. Every add creates its own IDataContainerDefinitionEvents_SinkHelper,
 * advises it, and stores the cookie and the handler in it, so n handlers mean n connections. Every
 * remove detaches the first helper holding an equal handler for that event, and the remove that
 * empties the list releases the connection point so a later add starts over with Init.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Collections;

namespace Elnerex.DalnoRix.Interop
{
    //************************************************************************** 
    //* 
    //*    IDataContainerDefinitionEvents EventProvider Class 
    //* 
    //* this  class emits managed events for IDataContainerDefinitionEvents 
	//* it advises sinks on the IConnectionPoint for the IDataContainerDefinitionEvents interface
    //* 
    //* 
    //***************************************************************************/
    internal sealed partial class IDataContainerDefinitionEvents_EventProvider : IDataContainerDefinitionEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak, so subscriptions do not keep the unmanaged object alive. Init reads Target, so the
        /// object must still be reachable when the first handler is added.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// One sink helper per subscribed handler, shared by all six events. It is null before the
        /// first add and again after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Set by Init and cleared by the remove that empties the list. Each add tests this field,
        /// not the list, to decide whether Init must run.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        #region EventProvider-Implementation
        // Finds the connection-point 
        private void Init()
        {
            // Target returns the object given to the constructor, provided it has not been
            // collected. The cast restores the interface that can look up connection points.
            IConnectionPointContainer  thisConnectionPointContainer = (IConnectionPointContainer)m_wkConnectionPointContainer.Target;
            IConnectionPoint thisConnectionPoint = null;
            // Interface identifier that FindConnectionPoint uses to choose which outgoing
            // interface to connect to.
            Guid _GUID = new Guid("6ABD717C-79DD-4EF9-A906-4644CD2EE21C");
            thisConnectionPointContainer.FindConnectionPoint(ref _GUID , out thisConnectionPoint);

            m_ConnectionPoint = thisConnectionPoint;
            // The list is created after a successful lookup. If FindConnectionPoint throws, both
            // fields stay null and the next add retries Init.
            m_aEventSinkHelpers = new ArrayList();
        }
        #endregion
        #region IDataContainerDefinitionEvents_Event Implementation
        /// <summary>
        /// Explicit interface event, reachable only through an IDataContainerDefinitionEvents_Event
        /// reference. The other five events repeat this add and remove body and differ only in the
        /// helper delegate field they set and compare.
        /// </summary>
        event IDataContainerDefinitionEvents_StartEditorEventHandler IDataContainerDefinitionEvents_Event.StartEditor
        {
            add 
            { 
                // Locking on the provider serializes add and remove across all six events, since
                // they share the list and the connection point. Two concurrent first adds
                // therefore cannot both run Init.
                lock(this)
                {
                    // Lazy setup: nothing is asked of the unmanaged object until a handler is
                    // added, either for the first time or after the last one was removed.
                    if (m_ConnectionPoint == null)
                        Init();

                    // A new helper is made for every add, even for a handler that is already
                    // subscribed.
                    IDataContainerDefinitionEvents_SinkHelper IDataContainerDefinitionEvents_SinkHelper = new IDataContainerDefinitionEvents_SinkHelper();
                    int Cookie = 0;
                    // Advise connects the helper and returns its cookie. If Advise throws, the
                    // helper is never stored and the handler is not subscribed.
                    m_ConnectionPoint.Advise(IDataContainerDefinitionEvents_SinkHelper, out Cookie);
                    // Kept on the helper so that remove can hand it to Unadvise and detach just
                    // this connection.
                    IDataContainerDefinitionEvents_SinkHelper.m_dwCookie = Cookie;
                    IDataContainerDefinitionEvents_SinkHelper.m_StartEditorDelegate = value;
                    // Adding the same handler twice leaves two helpers and two connections, so it
                    // takes two removes to detach it fully.
                    m_aEventSinkHelpers.Add(IDataContainerDefinitionEvents_SinkHelper);
                }
            }
            remove
            {
                lock(this)
                {
                    // A null list means no handler is subscribed, either since construction or
                    // since the last remove, so there is nothing to detach.
                    if (m_aEventSinkHelpers == null)
                         return;

                    // The count taken before any removal bounds the loop and, when it is 1, shows
                    // that the list is empty after this removal. The loop breaks right after its
                    // single RemoveAt, so the shortened list is never indexed with the old count.
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        IDataContainerDefinitionEvents_SinkHelper thisIDataContainerDefinitionEvents_SinkHelper = (IDataContainerDefinitionEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Delegate equality compares target and method. Helpers made for other
                        // events have this field null and are skipped. A handler that was never
                        // added matches nothing, and the remove changes nothing.
                        if (thisIDataContainerDefinitionEvents_SinkHelper.m_StartEditorDelegate != null && thisIDataContainerDefinitionEvents_SinkHelper.m_StartEditorDelegate.Equals(value) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise with the stored cookie detaches only this helper. Handlers
                            // in other helpers stay connected.
                            m_ConnectionPoint.Unadvise(thisIDataContainerDefinitionEvents_SinkHelper.m_dwCookie);
                            // Example: with two helpers, count is 2, so the connection point is
                            // kept. Removing the remaining one sees count 1 and tears down.
                            if (count == 1)
                            {
                                // Releasing the runtime callable wrapper and nulling both fields
                                // puts the provider back in its constructed state, so the next add
                                // runs Init again.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Same pattern as StartEditor, storing and matching the handler through the helper's
        /// ValidateEditorData delegate field.
        /// </summary>
        event IDataContainerDefinitionEvents_ValidateEditorDataEventHandler IDataContainerDefinitionEvents_Event.ValidateEditorData
        {
            add 
            { 
                lock(this)
                {
                    if (m_ConnectionPoint == null)
                        Init();

                    IDataContainerDefinitionEvents_SinkHelper IDataContainerDefinitionEvents_SinkHelper = new IDataContainerDefinitionEvents_SinkHelper();
                    int Cookie = 0;
                    m_ConnectionPoint.Advise(IDataContainerDefinitionEvents_SinkHelper, out Cookie);
                    IDataContainerDefinitionEvents_SinkHelper.m_dwCookie = Cookie;
                    IDataContainerDefinitionEvents_SinkHelper.m_ValidateEditorDataDelegate = value;
                    m_aEventSinkHelpers.Add(IDataContainerDefinitionEvents_SinkHelper);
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
                        IDataContainerDefinitionEvents_SinkHelper thisIDataContainerDefinitionEvents_SinkHelper = (IDataContainerDefinitionEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (thisIDataContainerDefinitionEvents_SinkHelper.m_ValidateEditorDataDelegate != null && thisIDataContainerDefinitionEvents_SinkHelper.m_ValidateEditorDataDelegate.Equals(value) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(thisIDataContainerDefinitionEvents_SinkHelper.m_dwCookie);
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
        }
        /// <summary>
        /// SubmitEditor handlers get their own helpers and connections. Their removal matches only
        /// on the SubmitEditor delegate field.
        /// </summary>
        event IDataContainerDefinitionEvents_SubmitEditorEventHandler IDataContainerDefinitionEvents_Event.SubmitEditor
        {
            add 
            { 
                lock(this)
                {
                    if (m_ConnectionPoint == null)
                        Init();

                    IDataContainerDefinitionEvents_SinkHelper IDataContainerDefinitionEvents_SinkHelper = new IDataContainerDefinitionEvents_SinkHelper();
                    int Cookie = 0;
                    m_ConnectionPoint.Advise(IDataContainerDefinitionEvents_SinkHelper, out Cookie);
                    IDataContainerDefinitionEvents_SinkHelper.m_dwCookie = Cookie;
                    IDataContainerDefinitionEvents_SinkHelper.m_SubmitEditorDelegate = value;
                    m_aEventSinkHelpers.Add(IDataContainerDefinitionEvents_SinkHelper);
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
                        IDataContainerDefinitionEvents_SinkHelper thisIDataContainerDefinitionEvents_SinkHelper = (IDataContainerDefinitionEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (thisIDataContainerDefinitionEvents_SinkHelper.m_SubmitEditorDelegate != null && thisIDataContainerDefinitionEvents_SinkHelper.m_SubmitEditorDelegate.Equals(value) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(thisIDataContainerDefinitionEvents_SinkHelper.m_dwCookie);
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
        }
        /// <summary>
        /// Shares the list with the other events, so removing the last CancelEditor handler
        /// releases the connection point only when no handler of any event remains.
        /// </summary>
        event IDataContainerDefinitionEvents_CancelEditorEventHandler IDataContainerDefinitionEvents_Event.CancelEditor
        {
            add 
            { 
                lock(this)
                {
                    if (m_ConnectionPoint == null)
                        Init();

                    IDataContainerDefinitionEvents_SinkHelper IDataContainerDefinitionEvents_SinkHelper = new IDataContainerDefinitionEvents_SinkHelper();
                    int Cookie = 0;
                    m_ConnectionPoint.Advise(IDataContainerDefinitionEvents_SinkHelper, out Cookie);
                    IDataContainerDefinitionEvents_SinkHelper.m_dwCookie = Cookie;
                    IDataContainerDefinitionEvents_SinkHelper.m_CancelEditorDelegate = value;
                    m_aEventSinkHelpers.Add(IDataContainerDefinitionEvents_SinkHelper);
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
                        IDataContainerDefinitionEvents_SinkHelper thisIDataContainerDefinitionEvents_SinkHelper = (IDataContainerDefinitionEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (thisIDataContainerDefinitionEvents_SinkHelper.m_CancelEditorDelegate != null && thisIDataContainerDefinitionEvents_SinkHelper.m_CancelEditorDelegate.Equals(value) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(thisIDataContainerDefinitionEvents_SinkHelper.m_dwCookie);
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
        }
        /// <summary>
        /// Same add and remove body, keyed on the CloseEditor delegate field.
        /// </summary>
        event IDataContainerDefinitionEvents_CloseEditorEventHandler IDataContainerDefinitionEvents_Event.CloseEditor
        {
            add 
            { 
                lock(this)
                {
                    if (m_ConnectionPoint == null)
                        Init();

                    IDataContainerDefinitionEvents_SinkHelper IDataContainerDefinitionEvents_SinkHelper = new IDataContainerDefinitionEvents_SinkHelper();
                    int Cookie = 0;
                    m_ConnectionPoint.Advise(IDataContainerDefinitionEvents_SinkHelper, out Cookie);
                    IDataContainerDefinitionEvents_SinkHelper.m_dwCookie = Cookie;
                    IDataContainerDefinitionEvents_SinkHelper.m_CloseEditorDelegate = value;
                    m_aEventSinkHelpers.Add(IDataContainerDefinitionEvents_SinkHelper);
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
                        IDataContainerDefinitionEvents_SinkHelper thisIDataContainerDefinitionEvents_SinkHelper = (IDataContainerDefinitionEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (thisIDataContainerDefinitionEvents_SinkHelper.m_CloseEditorDelegate != null && thisIDataContainerDefinitionEvents_SinkHelper.m_CloseEditorDelegate.Equals(value) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(thisIDataContainerDefinitionEvents_SinkHelper.m_dwCookie);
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
        }
        /// <summary>
        /// Like the others, each AfterSubmitEditor add opens a separate connection on the shared
        /// connection point, and each remove closes one.
        /// </summary>
        event IDataContainerDefinitionEvents_AfterSubmitEditorEventHandler IDataContainerDefinitionEvents_Event.AfterSubmitEditor
        {
            add 
            { 
                lock(this)
                {
                    if (m_ConnectionPoint == null)
                        Init();

                    IDataContainerDefinitionEvents_SinkHelper IDataContainerDefinitionEvents_SinkHelper = new IDataContainerDefinitionEvents_SinkHelper();
                    int Cookie = 0;
                    m_ConnectionPoint.Advise(IDataContainerDefinitionEvents_SinkHelper, out Cookie);
                    IDataContainerDefinitionEvents_SinkHelper.m_dwCookie = Cookie;
                    IDataContainerDefinitionEvents_SinkHelper.m_AfterSubmitEditorDelegate = value;
                    m_aEventSinkHelpers.Add(IDataContainerDefinitionEvents_SinkHelper);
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
                        IDataContainerDefinitionEvents_SinkHelper thisIDataContainerDefinitionEvents_SinkHelper = (IDataContainerDefinitionEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if (thisIDataContainerDefinitionEvents_SinkHelper.m_AfterSubmitEditorDelegate != null && thisIDataContainerDefinitionEvents_SinkHelper.m_AfterSubmitEditorDelegate.Equals(value) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(thisIDataContainerDefinitionEvents_SinkHelper.m_dwCookie);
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
        }
        #endregion IDataContainerDefinitionEvents_Event Implementation
        #region Constructors
        /// <summary>
        /// Makes no COM call, so constructing a provider that never gets a handler touches nothing
        /// on the unmanaged side.
        /// </summary>
        public IDataContainerDefinitionEvents_EventProvider (Object container)
        {
            // The cast throws InvalidCastException at once if container does not implement
            // IConnectionPointContainer. The false argument requests a short weak reference that
            // does not track resurrection.
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container, false);
        }
        #endregion 
        #region Cleanup
        /// <summary>
        /// Invoking object's Finalize through reflection dispatches virtually to this instance's
        /// finalizer, so it runs now. SuppressFinalize then keeps the garbage collector from
        /// running it a second time.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
