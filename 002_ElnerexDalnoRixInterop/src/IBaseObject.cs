/*
 * Declares a one-member COM interface that only asks whether an object holds attributes in a given
 * namespace. Warning 1591 is switched off for the file.
 */
#pragma warning disable 1591

namespace Elnerex.DalnoRix.Interop
{
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.Guid("0FD7FE96-76D8-47D7-8104-B67B61EBB499")]
	public interface IBaseObject
	{
		#region IBaseObject Members

		/// <summary>
		/// This is the same dispatch ID and signature as the first member of IBackgroundObject and
		/// IBoundary. The namespace goes as a BSTR, and the answer returns as a VARIANT_BOOL.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1005)]
		bool get_HasAttributesNamespace([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pNamespaceUri);

		#endregion
	}
}
#pragma warning restore 1591
