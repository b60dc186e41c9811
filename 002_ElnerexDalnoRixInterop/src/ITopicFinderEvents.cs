/*
 * Declares a dispatch-only COM interface with one method taking a Topic. Because it is
 * IDispatch-only, calls go through Invoke with DispId 1, so that id, not member order, must match.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("D59A118F-D80F-4567-95C5-BD8D267CFCA9")]
	[ComImport]
	public interface ITopicFinderEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1)]
		void TopicFound(
			[MarshalAs(UnmanagedType.Interface)][In] Topic pTopic);
	}
}
