/*
 * Declares a dual COM interface derived from ICallbackBase, with three parameterless void methods
 * that the runtime forwards to the COM object through vtable slots in declaration order, so the
 * members must not be reordered.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
	[ComImport]
	[Guid("F2C14EE7-E849-4CA1-A7F0-87B1CE620433")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ITopicFinder : ICallbackBase
	{
		[DispId(3101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Commit();

		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Start();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(101)]
		void Stop();
	}
}
