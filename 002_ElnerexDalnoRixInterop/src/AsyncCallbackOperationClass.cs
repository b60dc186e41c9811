/*
 * Wraps a COM asynchronous operation that can be cancelled. It also exposes an OperationComplete
 * event, whose subscriptions the runtime routes to the COM event source.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Elnerex.DalnoRix.Interop
{
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("FE92E5BB-DF33-4FD5-BEA8-A0A89D687D93"), ComSourceInterfaces("Elnerex.DalnoRix.Interop.IAsyncCallbackOperationEvents\0\0")]
    public class AsyncCallbackOperationClass : IAsyncCallbackOperation, AsyncCallbackOperation, IAsyncCallbackOperationEvents_Event
    {
        /// <summary>
        /// Subscribing with += makes the runtime connect to the IAsyncCallbackOperationEvents
        /// source interface listed in ComSourceInterfaces.
        /// </summary>
        public virtual extern event IAsyncCallbackOperationEvents_OperationCompleteEventHandler OperationComplete;

        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36395)]
        public virtual extern void Cancel();
    }
}
