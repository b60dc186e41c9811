/*
 * Declares a dual COM interface whose two methods, Assign and UpdateFromTopic, each take a Topic
 * interface pointer and return nothing. The runtime forwards both through vtable slots in
 * declaration order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	[Guid("B72261C5-E0D6-48EE-B274-C4106D21C3ED")]
	public interface ITopicStyle
	{
		[DispId(81100)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Assign([MarshalAs(UnmanagedType.Interface)] Topic pTopic);

		[DispId(81102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void UpdateFromTopic([MarshalAs(UnmanagedType.Interface)] Topic pTopic);
	}
}
