/*
 * Declares the COM collection of business icons. Managed code can enumerate it with foreach, add
 * an icon from a URI, image path and tooltip, remove one by URI, or find one by URI. The URI is
 * the key that ties AddIcon, RemoveIcon and FindIcon together. Warning 1591 is switched off for
 * the file.
 */
#pragma warning disable 1591

namespace Elnerex.DalnoRix.Interop
{
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.Guid("2FB8EB2D-FDF8-41F1-9918-710D1651C5A9")]
	public interface IBusinessIcons : global::System.Collections.IEnumerable
	{
		#region IBusinessIcons Members

		/// <summary>
		/// Dispatch ID -4 is the standard new-enumerator ID. The custom marshaler turns the
		/// IEnumVARIANT into an IEnumerator, and new hides IEnumerable.GetEnumerator so foreach
		/// uses this one.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(-4)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new global::System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// All three strings cross as BSTRs in the order URI, image path, tooltip. Swapping two of
		/// them still compiles, because all three are strings. The created icon comes back as a
		/// BusinessIcon interface pointer.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(240101)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Elnerex.DalnoRix.Interop.BusinessIcon AddIcon([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pIconUri, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pImagePath, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pToolTip);

		/// <summary>
		/// The icon is removed by the same URI it was added under. Nothing is returned, so a caller
		/// learns of failure only through an exception raised from a failing HRESULT.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(240102)]
		void RemoveIcon([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pIconUri);

		/// <summary>
		/// The lookup uses the URI given to AddIcon and returns the BusinessIcon interface pointer
		/// the COM object reports.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(240103)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Elnerex.DalnoRix.Interop.BusinessIcon FindIcon([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pIconUri);

		#endregion
	}
}
#pragma warning restore 1591
