/*
 * Declares a dual COM interface keyed by an int Level, where text, separator and numbering style
 * each have a getter and a setter, plus a reset to default. Strings cross as BSTRs and the style
 * as the MmNumberingLevelStyle enum. Nothing here fixes which Level values the COM side accepts,
 * and a rejected value surfaces as that object's failure HRESULT converted to an exception.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	[Guid("6EBE0D80-445C-4A1F-BFE3-EF6996117F4E")]
	public interface ITopicNumbering
	{
		[DispId(211101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ResetToDefault();

		/// <summary>
		/// The marshaller copies the returned BSTR into a managed string and frees the native one.
		/// </summary>
		[DispId(211102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetText([In] int Level);

		[DispId(211103)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetText(
			[In] int Level,
			[MarshalAs(UnmanagedType.BStr)][In] string pValue);

		[DispId(211104)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSeparator([In] int Level);

		[DispId(211105)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetSeparator(
			[In] int Level,
			[MarshalAs(UnmanagedType.BStr)][In] string pValue);

		[DispId(211106)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		MmNumberingLevelStyle GetNumberingStyle([In] int Level);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(211107)]
		void SetNumberingStyle(
			[In] int Level,
			[In] MmNumberingLevelStyle numberStyle);
	}
}
