/*
 * Declares a dual COM interface whose only member, Delete, removes a task pane extension created
 * by ITaskPane.ExtendTaskPane.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
[Guid("D7AFB3AC-4E45-4D59-B577-C7C36932FFEC")]
public interface ITaskPaneExtension
{
    [DispId(80100)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Delete();
}
