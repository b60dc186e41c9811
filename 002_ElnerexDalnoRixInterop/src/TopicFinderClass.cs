/*
 * Imports a COM class that has Start, Stop and Commit methods and raises a TopicFound event.
 * ComSourceInterfaces names ITopicFinderEvents as its outgoing interface, and the runtime connects
 * managed handlers to it through a connection point.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Elnerex.DalnoRix.Interop.ITopicFinderEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("40FAC051-4823-476D-8097-025987CE7DC8")]
    [ComImport]
    public class TopicFinderClass : ITopicFinder, TopicFinder, ITopicFinderEvents_Event
    {
        /// <summary>
        /// Adding or removing a handler subscribes to or unsubscribes from the COM object's event
        /// source.
        /// </summary>
        public virtual extern event ITopicFinderEvents_TopicFoundEventHandler TopicFound;

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3101)]
        public virtual extern void Commit();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        public virtual extern void Start();

        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Stop();
    }
}
