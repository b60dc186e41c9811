/*
 * Declares a dispatch-only event interface whose single event, Execute, passes a Table interface
 * to the sink.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FDispatchable)]
[Guid("93AF0EA9-FB88-43B9-88BE-A0DFED89CE75")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface ITableTransactionEvents
{
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Execute([In][MarshalAs(UnmanagedType.Interface)] Table pTable);
}
