/*
 * Declares the COM collection of background objects: managed code can enumerate it, add an object
 * of a given type, or look one up by its guid text. Both lookup and creation hand back the
 * BackgroundObject interface pointer from the COM side. Warning 1591 is switched off for the file.
 */
#pragma warning disable 1591

namespace Elnerex.DalnoRix.Interop
{
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.Guid("60A413EE-05AF-40DF-97A6-692B8A60C8FA")]
	public interface IBackgroundObjects : global::System.Collections.IEnumerable
	{
		#region IBackgroundObjects Members

		/// <summary>
		/// Uses the same new-enumerator pattern: the standard ID -4, with IEnumVARIANT converted to
		/// IEnumerator for foreach.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(-4)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new global::System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// The enum is passed by value, and the new object comes back as an interface pointer.
		/// pPathToImage is optional, so callers creating an object without an image can leave it
		/// out.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(191001)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Elnerex.DalnoRix.Interop.BackgroundObject Add([global::System.Runtime.InteropServices.In] global::Elnerex.DalnoRix.Interop.MmBackgroundObjectType BackgroundObjectType, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.DefaultParameterValue(""), global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pPathToImage);

		/// <summary>
		/// The guid travels as BSTR text rather than System.Guid, so the caller must format it the
		/// way the COM object expects.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(191002)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Elnerex.DalnoRix.Interop.BackgroundObject FindByGuid([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pGuid);

		#endregion
	}
}
#pragma warning restore 1591
