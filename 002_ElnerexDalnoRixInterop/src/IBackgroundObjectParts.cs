/*
 * Declares a COM collection interface whose only member hands back an enumerator, so managed code
 * can walk the parts with foreach. Warning 1591 is switched off for the file.
 */
#pragma warning disable 1591

namespace Elnerex.DalnoRix.Interop
{
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.Guid("DD6DB998-3475-4E49-8B70-C57833EE0682")]
	public interface IBackgroundObjectParts : global::System.Collections.IEnumerable
	{
		#region IBackgroundObjectParts Members

		/// <summary>
		/// DispId -4 is the standard new-enumerator ID that COM clients use to get an IEnumVARIANT.
		/// FRestricted keeps it from scripting callers. The custom marshaler wraps the returned
		/// IEnumVARIANT as an IEnumerator. The new keyword hides IEnumerable.GetEnumerator so
		/// foreach binds to this marshaled version.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(-4)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new global::System.Collections.IEnumerator GetEnumerator();

		#endregion
	}
}
#pragma warning restore 1591
