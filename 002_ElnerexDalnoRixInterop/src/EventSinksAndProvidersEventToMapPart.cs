/*
 * Bridges COM connection-point events to .NET delegates. Each event provider locks itself, looks
 * up one connection point on a container it holds only weakly, and does so only when the first
 * handler is added. For every handler added it creates a fresh sink helper, registers it with
 * Advise, and keeps the helper and its cookie in a list. The sink helpers implement the event
 * interfaces and forward each incoming call to their stored delegate when that delegate is not
 * null. Removing a handler finds the first helper whose delegate equals it and calls Unadvise with
 * that helper's cookie; when the last helper goes, the connection point is released and both
 * fields are cleared, so the next add starts over with Init.
 */
using System;
using System.Runtime;
using System.Collections;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
    /// <summary>
    /// Receives Fire calls as the sink object handed to Advise. ClassInterfaceType.None exposes
    /// only the implemented interfaces to COM, and FHidden marks the type hidden in the type
    /// library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IEventEvents_SinkHelper : IEventEvents
    {
        /// <summary>
        /// Registration cookie returned by Advise; the provider hands it back to Unadvise, so it
        /// must keep the value written right after Advise. It stays zero until then.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Target of Fire, assigned by the provider after Advise; while it is null, incoming events
        /// are dropped.
        /// </summary>
        public IEventEvents_FireEventHandler m_FireDelegate;

        /// <summary>
        /// extraData is passed by ref, so a value the handler writes into it goes back to the
        /// caller of Fire.
        /// </summary>
        public void Fire(int eventId, MmEventTime eventTime, object source, ref object extraData)
        {
            // The null check matters because add_Fire calls Advise before assigning the delegate,
            // so an event arriving in that gap finds no handler and must not throw.
            if ((this.m_FireDelegate != null))
            {
                this.m_FireDelegate(eventId, eventTime, source, ref extraData);
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates helpers; both fields start empty and are filled
        /// in by the provider's add method.
        /// </summary>
        internal IEventEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_FireDelegate = null;
        }
    }

    internal sealed partial class IEventEvents_EventProvider : IDisposable, IEventEvents_Event
    {
        /// <summary>
        /// Weak, with trackResurrection false, so the provider does not keep the event source
        /// alive; its Target is read only in Init.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// Holds one helper per add_Fire call, in subscription order; it is null before the first
        /// add and again after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null until the first add and reset to null when the last helper is removed; add_Fire
        /// tests this field to decide whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Asks the container for the connection point of the outgoing interface whose ID is built
        /// below, then starts an empty helper list. It is reached only from add_Fire while the
        /// provider lock is held.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
            connectionPoint = null;
            System.Guid eventsGuid;
            // Interface ID built from its 16-byte form; it has to match the events interface the
            // source exposes, or the connection point lookup fails.
            eventsGuid = new System.Guid(new byte[] { ((byte)(36)), ((byte)(187)), ((byte)(168)), ((byte)(0)), ((byte)(20)), ((byte)(243)), ((byte)(26)), ((byte)(64)), ((byte)(157)), ((byte)(141)), ((byte)(120)), ((byte)(235)), ((byte)(28)), ((byte)(163)), ((byte)(136)), ((byte)(254)) });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref eventsGuid, out connectionPoint);
            // Stored together with a new list, so after Init the two fields are non-null as a
            // pair.
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(connectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribes a handler. Each call makes its own helper and its own Advise registration,
        /// even for a handler already present, so a handler added twice runs twice per event.
        /// </summary>
        public void add_Fire(IEventEvents_FireEventHandler handler)
        {
            IEventEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken;
            lockTaken = false;
            try {
                // With the ref flag, lockTaken becomes true only once the lock is actually held,
                // so the finally block never exits a lock it does not own.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // True on the first subscription and again after the last handler was removed,
                // which cleared the connection point.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                sinkHelper = new IEventEvents_SinkHelper();
                cookie = 0;
                // The source takes the helper as its sink and returns the cookie. If Advise
                // throws, the helper is never added to the list and the lock is still released.
                this.m_ConnectionPoint.Advise(((Object)(sinkHelper)), out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Set only after Advise succeeds; see the null check in Fire.
                sinkHelper.m_FireDelegate = handler;
                this.m_aEventSinkHelpers.Add(((Object)(sinkHelper)));
            }
            finally {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes one matching handler. It walks the list from the front and, for the first
        /// helper whose delegate equals handler, removes it and calls Unadvise with its cookie.
        /// Delegate equality compares target and method, so a handler added twice needs two
        /// removes. An unknown handler, or a call with nothing subscribed, changes nothing.
        /// </summary>
        public void remove_Fire(IEventEvents_FireEventHandler handler)
        {
            int count;
            int index;
            IEventEvents_SinkHelper sinkHelper;
            bool lockTaken;
            lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Null when nothing was ever added, or after the last remove tore the connection
                // down.
                if ((this.m_aEventSinkHelpers != null))
                {
                    // count is read before any removal and tested after RemoveAt, so count greater
                    // than 1 means at least one helper is still in the list.
                    count = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    if ((0 < count))
                    {
                        do
                        {
                            sinkHelper = ((IEventEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // The stored delegate is checked for null before Equals is called on
                            // it.
                            if (((sinkHelper.m_FireDelegate != null) && sinkHelper.m_FireDelegate.Equals(((Object)(handler)))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Example: with two helpers, count is 2, so removing one keeps the
                                // connection; a later remove sees count 1 and falls through to the
                                // teardown.
                                if ((count > 1))
                                {
                                    break;
                                }
                                // The last helper is gone: release the connection point's runtime
                                // callable wrapper and clear both fields, so the next add_Fire
                                // runs Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            // index advances only when there is no match; every match exits the
                            // loop through a break.
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Only stores the container; the connection point is not looked up until a handler is
        /// added. The cast throws if the object does not implement IConnectionPointContainer.
        /// </summary>
        public IEventEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)), false);
        }

        /// <summary>
        /// Runs the class's Finalize logic directly, then tells the garbage collector not to run
        /// the finalizer again for this object.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for ITransactionEvents; it forwards Execute with its Document argument to the delegate
    /// set by ITransactionEvents_EventProvider.add_Execute.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ITransactionEvents_SinkHelper : ITransactionEvents
    {
        /// <summary>
        /// Cookie from Advise, used by remove_Execute to unregister this exact sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Null until add_Execute assigns it after Advise; Execute does nothing while it is null.
        /// </summary>
        public ITransactionEvents_ExecuteEventHandler m_ExecuteDelegate;

        /// <summary>
        /// One-way event: the handler gets the document and nothing flows back to the caller.
        /// </summary>
        public void Execute(Document document)
        {
            if ((this.m_ExecuteDelegate != null))
            {
                this.m_ExecuteDelegate(document);
            }
        }

        /// <summary>
        /// Starts with no cookie and no handler; the provider fills both.
        /// </summary>
        internal ITransactionEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ExecuteDelegate = null;
        }
    }

    internal sealed partial class ITransactionEvents_EventProvider : ITransactionEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Weak hold on the event source, read only when Init runs.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Same lazy setup as the other providers, but against the transaction events interface ID
        /// built below; the container must still be alive when this runs.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
            connectionPoint = null;
            System.Guid eventsGuid;
            // The 16-byte interface ID passed to FindConnectionPoint; it must be the one the
            // source publishes for transaction events.
            eventsGuid = new System.Guid(new byte[] { ((byte)(70)), ((byte)(71)), ((byte)(182)), ((byte)(170)), ((byte)(224)), ((byte)(249)), ((byte)(37)), ((byte)(79)), ((byte)(175)), ((byte)(79)), ((byte)(106)), ((byte)(123)), ((byte)(134)), ((byte)(0)), ((byte)(190)), ((byte)(39)) });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref eventsGuid, out connectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(connectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Adds one Execute subscription with its own sink and cookie. The lock serializes it
        /// against remove_Execute, so the list and the connection point are never seen
        /// half-updated.
        /// </summary>
        public void add_Execute(ITransactionEvents_ExecuteEventHandler handler)
        {
            ITransactionEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken;
            lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // A null connection point means no live subscription, so Init performs a fresh
                // lookup.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                sinkHelper = new ITransactionEvents_SinkHelper();
                cookie = 0;
                // Registers this helper with the source; the cookie written here is the only key
                // remove_Execute can later use to unregister it.
                this.m_ConnectionPoint.Advise(((Object)(sinkHelper)), out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ExecuteDelegate = handler;
                this.m_aEventSinkHelpers.Add(((Object)(sinkHelper)));
            }
            finally {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first subscription whose delegate equals handler; others stay registered,
        /// including duplicates of the same handler.
        /// </summary>
        public void remove_Execute(ITransactionEvents_ExecuteEventHandler handler)
        {
            int count;
            int index;
            ITransactionEvents_SinkHelper sinkHelper;
            bool lockTaken;
            lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // A list that is still null, with nothing ever added or everything removed, makes
                // removal a no-op.
                if ((this.m_aEventSinkHelpers != null))
                {
                    count = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    if ((0 < count))
                    {
                        do
                        {
                            sinkHelper = ((ITransactionEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Matches by delegate equality, not by reference, so an equal delegate
                            // built separately from the same method and target also matches.
                            if (((sinkHelper.m_ExecuteDelegate != null) && sinkHelper.m_ExecuteDelegate.Equals(((Object)(handler)))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // More than one helper before removal means others remain, so the
                                // connection point must stay open for them.
                                if ((count > 1))
                                {
                                    break;
                                }
                                // Reached only when the removed helper was the sole one; the
                                // connection point is released and both fields are reset.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }


        /// <summary>
        /// Takes the source object; a non-container throws at the cast, before any event wiring.
        /// </summary>
        public ITransactionEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)), false);
        }

        /// <summary>
        /// Runs the Finalize cleanup now and suppresses the later finalizer call.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for ITableTransactionEvents; Execute hands the table to the delegate the provider
    /// assigns.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ITableTransactionEvents_SinkHelper : ITableTransactionEvents
    {
        public int m_dwCookie;

        /// <summary>
        /// Forward target for Execute, filled in only after the sink is advised.
        /// </summary>
        public ITableTransactionEvents_ExecuteEventHandler m_ExecuteDelegate;

        /// <summary>
        /// Skips the call while no delegate has been assigned yet.
        /// </summary>
        public void Execute(Table table)
        {
            if ((this.m_ExecuteDelegate != null))
            {
                this.m_ExecuteDelegate(table);
            }
        }

        internal ITableTransactionEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ExecuteDelegate = null;
        }
    }

    internal sealed partial class ITableTransactionEvents_EventProvider : System.IDisposable, ITableTransactionEvents_Event
    {
        /// <summary>
        /// Weak, so subscribing does not extend the life of the table transaction source.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Resolves the connection point for the table transaction events interface and starts an
        /// empty helper list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
            connectionPoint = null;
            System.Guid eventsGuid;
            // Interface ID for this connection point, constructed from its byte form.
            eventsGuid = new System.Guid(new byte[] { ((byte)(169)), ((byte)(14)), ((byte)(175)), ((byte)(147)), ((byte)(136)), ((byte)(251)), ((byte)(185)), ((byte)(67)), ((byte)(136)), ((byte)(190)), ((byte)(160)), ((byte)(223)), ((byte)(237)), ((byte)(137)), ((byte)(206)), ((byte)(117)) });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref eventsGuid, out connectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(connectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Creates and advises a new sink for every call; the list grows by one each time Advise
        /// succeeds.
        /// </summary>
        public void add_Execute(ITableTransactionEvents_ExecuteEventHandler handler)
        {
            ITableTransactionEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken;
            lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Lazy lookup, run on first use or after a full teardown.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                sinkHelper = new ITableTransactionEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(((Object)(sinkHelper)), out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ExecuteDelegate = handler;
                this.m_aEventSinkHelpers.Add(((Object)(sinkHelper)));
            }
            finally {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Linear scan for the first helper whose delegate matches; only that one is unadvised.
        /// </summary>
        public void remove_Execute(ITableTransactionEvents_ExecuteEventHandler handler)
        {
            int count;
            int index;
            ITableTransactionEvents_SinkHelper sinkHelper;
            bool lockTaken;
            lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    count = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    if ((0 < count))
                    {
                        do
                        {
                            sinkHelper = ((ITableTransactionEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Only helpers with a stored delegate can match, so a null handler
                            // finds nothing to remove.
                            if (((sinkHelper.m_ExecuteDelegate != null) && sinkHelper.m_ExecuteDelegate.Equals(((Object)(handler)))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Example: three subscriptions, count 3, removing one leaves two
                                // and keeps the connection point open.
                                if ((count > 1))
                                {
                                    break;
                                }
                                // Sole remaining subscription removed: release the connection
                                // point and reset the list to null.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Keeps a weak reference to the container; nothing else happens until a handler is added.
        /// </summary>
        public ITableTransactionEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)), false);
        }

        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for ITopicFinderEvents; each TopicFound call passes a topic to the stored delegate.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ITopicFinderEvents_SinkHelper : ITopicFinderEvents
    {
        public int m_dwCookie;

        /// <summary>
        /// Delegate that TopicFound forwards to; null means found topics are ignored by this sink.
        /// </summary>
        public ITopicFinderEvents_TopicFoundEventHandler m_TopicFoundDelegate;

        /// <summary>
        /// Called by the source once per topic it reports; the null check covers an event that
        /// arrives between Advise and delegate assignment.
        /// </summary>
        public void TopicFound(Topic topic)
        {
            if ((this.m_TopicFoundDelegate != null))
            {
                this.m_TopicFoundDelegate(topic);
            }
        }

        internal ITopicFinderEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_TopicFoundDelegate = null;
        }
    }

    internal sealed partial class ITopicFinderEvents_EventProvider : System.IDisposable, ITopicFinderEvents_Event
    {
        /// <summary>
        /// The finder is referenced weakly, so this provider alone does not keep it alive.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the topic finder's connection point and resets the helper list; always runs inside
        /// the provider lock.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
            connectionPoint = null;
            System.Guid eventsGuid;
            // ID of the topic finder events interface, built from its 16 bytes.
            eventsGuid = new System.Guid(new byte[] { ((byte)(143)), ((byte)(17)), ((byte)(154)), ((byte)(213)), ((byte)(15)), ((byte)(216)), ((byte)(103)), ((byte)(69)), ((byte)(149)), ((byte)(197)), ((byte)(189)), ((byte)(141)), ((byte)(38)), ((byte)(124)), ((byte)(252)), ((byte)(169)) });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref eventsGuid, out connectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(connectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each add creates one sink and one Advise call, so adding the same handler twice delivers
        /// each topic twice.
        /// </summary>
        public void add_TopicFound(ITopicFinderEvents_TopicFoundEventHandler handler)
        {
            ITopicFinderEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken;
            lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                sinkHelper = new ITopicFinderEvents_SinkHelper();
                cookie = 0;
                // Advise must succeed before the helper is stored; a failure leaves the list
                // unchanged.
                this.m_ConnectionPoint.Advise(((Object)(sinkHelper)), out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_TopicFoundDelegate = handler;
                this.m_aEventSinkHelpers.Add(((Object)(sinkHelper)));
            }
            finally {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unregisters the earliest matching TopicFound subscription and, when it was the last one,
        /// drops the connection point.
        /// </summary>
        public void remove_TopicFound(ITopicFinderEvents_TopicFoundEventHandler handler)
        {
            int count;
            int index;
            ITopicFinderEvents_SinkHelper sinkHelper;
            bool lockTaken;
            lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    count = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    if ((0 < count))
                    {
                        do
                        {
                            sinkHelper = ((ITopicFinderEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Delegate equality here is value equality on method and target, not
                            // reference identity.
                            if (((sinkHelper.m_TopicFoundDelegate != null) && sinkHelper.m_TopicFoundDelegate.Equals(((Object)(handler)))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Leaves the connection point in place while other helpers remain.
                                if ((count > 1))
                                {
                                    break;
                                }
                                // Last subscriber gone: release the connection point so that a new
                                // add looks it up again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Stores only a weak reference; Init casts its Target back to the container interface.
        /// </summary>
        public ITopicFinderEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)), false);
        }

        /// <summary>
        /// Runs the Finalize logic directly and keeps the garbage collector from repeating it.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    internal sealed partial class IExportFilterEvents_EventProvider : System.IDisposable, IExportFilterEvents_Event
    {
        /// <summary>
        /// Weak link to the export filter source, used only by Init.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// One list serves all four events; each entry is a helper with just the delegate for the
        /// event it was added for.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Shared by all four events, so it stays open while a helper of any event remains.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Lazy lookup of the export filter connection point, triggered by whichever add method
        /// runs first.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
            connectionPoint = null;
            System.Guid eventsGuid;
            // Interface ID for the export filter events, constructed from its byte form.
            eventsGuid = new System.Guid(new byte[] { ((byte)(202)), ((byte)(70)), ((byte)(14)), ((byte)(140)), ((byte)(61)), ((byte)(230)), ((byte)(197)), ((byte)(73)), ((byte)(139)), ((byte)(231)), ((byte)(3)), ((byte)(151)), ((byte)(18)), ((byte)(89)), ((byte)(25)), ((byte)(167)) });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref eventsGuid, out connectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(connectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Adds an Export subscription as its own helper and Advise registration; the other three
        /// events are subscribed the same way, each with a separate sink.
        /// </summary>
        public void add_Export(IExportFilterEvents_ExportEventHandler handler)
        {
            IExportFilterEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken;
            lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                sinkHelper = new IExportFilterEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(((Object)(sinkHelper)), out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the Export delegate is assigned on this helper, so it serves Export alone.
                sinkHelper.m_ExportDelegate = handler;
                this.m_aEventSinkHelpers.Add(((Object)(sinkHelper)));
            }
            finally {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Looks only at the Export delegate of each helper, so GetIcon or other helpers never
        /// match here.
        /// </summary>
        public void remove_Export(IExportFilterEvents_ExportEventHandler handler)
        {
            int count;
            int index;
            IExportFilterEvents_SinkHelper sinkHelper;
            bool lockTaken;
            lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    count = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    if ((0 < count))
                    {
                        do
                        {
                            sinkHelper = ((IExportFilterEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Helpers added for other events have no Export delegate assigned here
                            // and are skipped.
                            if (((sinkHelper.m_ExportDelegate != null) && sinkHelper.m_ExportDelegate.Equals(((Object)(handler)))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }
                                // Teardown depends on the total list count, not on this event:
                                // example, with one Export and one GetIcon helper, removing Export
                                // sees count 2 and keeps the connection; removing GetIcon
                                // afterwards sees count 1 and releases it.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a GetIcon handler with a dedicated helper and cookie in the shared list.
        /// </summary>
        public void add_GetIcon(IExportFilterEvents_GetIconEventHandler handler)
        {
            IExportFilterEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken;
            lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                sinkHelper = new IExportFilterEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(((Object)(sinkHelper)), out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the GetIcon delegate is set on this helper.
                sinkHelper.m_GetIconDelegate = handler;
                this.m_aEventSinkHelpers.Add(((Object)(sinkHelper)));
            }
            finally {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first helper whose GetIcon delegate equals handler; helpers of the other
        /// events are untouched.
        /// </summary>
        public void remove_GetIcon(IExportFilterEvents_GetIconEventHandler handler)
        {
            int count;
            int index;
            IExportFilterEvents_SinkHelper sinkHelper;
            bool lockTaken;
            lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    count = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    if ((0 < count))
                    {
                        do
                        {
                            sinkHelper = ((IExportFilterEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Matches on the GetIcon delegate alone.
                            if (((sinkHelper.m_GetIconDelegate != null) && sinkHelper.m_GetIconDelegate.Equals(((Object)(handler)))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a HasTopicOptionsMode handler with a new helper and a new Advise call.
        /// </summary>
        public void add_HasTopicOptionsMode(IExportFilterEvents_HasTopicOptionsModeEventHandler handler)
        {
            IExportFilterEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken;
            lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                sinkHelper = new IExportFilterEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(((Object)(sinkHelper)), out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the HasTopicOptionsMode delegate is assigned on this helper.
                sinkHelper.m_HasTopicOptionsModeDelegate = handler;
                this.m_aEventSinkHelpers.Add(((Object)(sinkHelper)));
            }
            finally {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unadvises the first helper holding an equal HasTopicOptionsMode delegate; if it was the
        /// only helper of any event, the connection closes.
        /// </summary>
        public void remove_HasTopicOptionsMode(IExportFilterEvents_HasTopicOptionsModeEventHandler handler)
        {
            int count;
            int index;
            IExportFilterEvents_SinkHelper sinkHelper;
            bool lockTaken;
            lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    count = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    if ((0 < count))
                    {
                        do
                        {
                            sinkHelper = ((IExportFilterEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Helpers added for other events are skipped by this test.
                            if (((sinkHelper.m_HasTopicOptionsModeDelegate != null) && sinkHelper.m_HasTopicOptionsModeDelegate.Equals(((Object)(handler)))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes an InvokeTopicOptionsMode handler, advising one more sink on the shared
        /// connection point.
        /// </summary>
        public void add_InvokeTopicOptionsMode(IExportFilterEvents_InvokeTopicOptionsModeEventHandler handler)
        {
            IExportFilterEvents_SinkHelper sinkHelper;
            int cookie;
            bool lockTaken;
            lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                sinkHelper = new IExportFilterEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(((Object)(sinkHelper)), out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the InvokeTopicOptionsMode delegate is set on this helper.
                sinkHelper.m_InvokeTopicOptionsModeDelegate = handler;
                this.m_aEventSinkHelpers.Add(((Object)(sinkHelper)));
            }
            finally {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same removal walk, keyed on the InvokeTopicOptionsMode delegate.
        /// </summary>
        public void remove_InvokeTopicOptionsMode(IExportFilterEvents_InvokeTopicOptionsModeEventHandler handler)
        {
            int count;
            int index;
            IExportFilterEvents_SinkHelper sinkHelper;
            bool lockTaken;
            lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    count = this.m_aEventSinkHelpers.Count;
                    index = 0;
                    if ((0 < count))
                    {
                        do
                        {
                            sinkHelper = ((IExportFilterEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Compares only the InvokeTopicOptionsMode field of each helper.
                            if (((sinkHelper.m_InvokeTopicOptionsModeDelegate != null) && sinkHelper.m_InvokeTopicOptionsModeDelegate.Equals(((Object)(handler)))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Stores the container weakly; no connection point exists until one of the four add
        /// methods runs.
        /// </summary>
        public IExportFilterEvents_EventProvider(object connectionPointContainer)
        {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)), false);
        }

        /// <summary>
        /// Runs the Finalize cleanup, then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for IMapPartEvents with one delegate per event method; a method whose delegate is null
    /// does nothing.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IMapPartEvents_SinkHelper : IMapPartEvents
    {
        /// <summary>
        /// Advise cookie for this sink, used when it is unregistered.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Answers whether a topic belongs to a map part and supplies two message strings.
        /// </summary>
        public IMapPartEvents_IsMapPartTopicEventHandler m_IsMapPartTopicDelegate;

        /// <summary>
        /// Supplies the refresh options for a topic through out values.
        /// </summary>
        public IMapPartEvents_GetRefreshOptionsEventHandler m_GetRefreshOptionsDelegate;

        /// <summary>
        /// Receives new refresh options; nothing flows back from this delegate.
        /// </summary>
        public IMapPartEvents_SetRefreshOptionsEventHandler m_SetRefreshOptionsDelegate;

        /// <summary>
        /// Parameterless notification delegate with no data in or out.
        /// </summary>
        public IMapPartEvents_BeforeRefreshEventHandler m_BeforeRefreshDelegate;

        /// <summary>
        /// Performs a refresh for a topic and reports back whether it happened.
        /// </summary>
        public IMapPartEvents_RefreshEventHandler m_RefreshDelegate;

        /// <summary>
        /// Parameterless notification delegate.
        /// </summary>
        public IMapPartEvents_AfterRefreshEventHandler m_AfterRefreshDelegate;

        /// <summary>
        /// COM passes three ref values; the delegate declares them out, so when it runs it must
        /// assign all three, and the caller's prior values are replaced.
        /// </summary>
        public void IsMapPartTopic(Topic topic, ref bool isMapPartTopic, ref string exportMessage, ref string transferMessage)
        {
            if ((this.m_IsMapPartTopicDelegate != null))
            {
                // When the delegate is null, the three ref values are left as the caller passed
                // them.
                this.m_IsMapPartTopicDelegate(topic, out isMapPartTopic, out exportMessage, out transferMessage);
            }
        }

        /// <summary>
        /// Returns three flags by ref; a null delegate leaves the caller's values unchanged.
        /// </summary>
        public void GetRefreshOptions(Topic topic, ref bool refreshIfParentOpens, ref bool refreshIfTopicsCountChanges, ref bool requiresExtendedBinding)
        {
            if ((this.m_GetRefreshOptionsDelegate != null))
            {
                // The ref arguments are passed as out, so a handler assigns every flag and cannot
                // read what the caller supplied.
                this.m_GetRefreshOptionsDelegate(topic, out refreshIfParentOpens, out refreshIfTopicsCountChanges, out requiresExtendedBinding);
            }
        }

        /// <summary>
        /// Input-only event; the two flags go to the handler and nothing is returned.
        /// </summary>
        public void SetRefreshOptions(Topic topic, bool refreshIfParentOpens, bool refreshIfTopicsCountChanges)
        {
            if ((this.m_SetRefreshOptionsDelegate != null))
            {
                this.m_SetRefreshOptionsDelegate(topic, refreshIfParentOpens, refreshIfTopicsCountChanges);
            }
        }

        /// <summary>
        /// Takes no arguments and returns nothing; it only notifies the handler.
        /// </summary>
        public void BeforeRefresh()
        {
            if ((this.m_BeforeRefreshDelegate != null))
            {
                this.m_BeforeRefreshDelegate();
            }
        }

        /// <summary>
        /// preRefreshCountChanged is input only; refreshed is returned through ref, filled from the
        /// handler's out parameter.
        /// </summary>
        public void Refresh(Topic topic, bool preRefreshCountChanged, ref bool refreshed)
        {
            if ((this.m_RefreshDelegate != null))
            {
                // With no delegate, refreshed keeps the caller's value.
                this.m_RefreshDelegate(topic, preRefreshCountChanged, out refreshed);
            }
        }

        /// <summary>
        /// Notification with no data, forwarded only when a delegate is set.
        /// </summary>
        public void AfterRefresh()
        {
            if ((this.m_AfterRefreshDelegate != null))
            {
                this.m_AfterRefreshDelegate();
            }
        }

        /// <summary>
        /// All six delegates start null, so every event is a no-op until a delegate is assigned.
        /// </summary>
        internal IMapPartEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_IsMapPartTopicDelegate = null;
            this.m_GetRefreshOptionsDelegate = null;
            this.m_SetRefreshOptionsDelegate = null;
            this.m_BeforeRefreshDelegate = null;
            this.m_RefreshDelegate = null;
            this.m_AfterRefreshDelegate = null;
        }
    }
}
