/*
 * Declares a COM interface for adding baselines and reading their identifiers back by position.
 * Warning 1591 is switched off for the file.
 */
#pragma warning disable 1591

namespace Elnerex.DalnoRix.Interop
{
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.Guid("685AA01B-861D-4C3D-8A13-B0A0E027C15C")]
	public interface IBaselines
	{
		#region IBaselines Members

		/// <summary>
		/// pGuid is optional, so a caller may add without supplying one. The integer returned is
		/// whatever the COM object reports for the new entry.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(100)]
		int Add([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.DefaultParameterValue(""), global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pGuid);

		/// <summary>
		/// Takes an integer position and returns a BSTR converted to a managed string.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(101)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetId([global::System.Runtime.InteropServices.In] int index);

		#endregion
	}
}
#pragma warning restore 1591
