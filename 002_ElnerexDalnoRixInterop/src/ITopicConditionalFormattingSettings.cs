/*
 * Declares a dual COM interface with three runtime-implemented methods that test, switch off and
 * switch on a setting selected by an MmEffectType value. The enum crosses COM as its underlying
 * integer, and each call goes through the vtable in declaration order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	[Guid("BFB21F67-D170-42D6-8A65-3557E19A05B8")]
	public interface ITopicConditionalFormattingSettings
	{
		[DispId(190002)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		bool IsEffectTypeEnabled([In] MmEffectType effectTypeName);

		[DispId(190003)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void DisableEffectType([In] MmEffectType effectTypeName);

		[DispId(190004)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void EnableEffectType([In] MmEffectType effectTypeName);
	}
}
