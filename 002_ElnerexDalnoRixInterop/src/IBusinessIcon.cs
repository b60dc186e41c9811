/*
 * Declares the COM interface for one business icon, with calls to save it and to delete it.
 * Warning 1591 is switched off for the file.
 */
#pragma warning disable 1591

namespace Elnerex.DalnoRix.Interop
{
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.Guid("E6B32C08-0FA2-4DF2-A3E8-9B453295E835")]
	public interface IBusinessIcon
	{
		#region IBusinessIcon Members

		/// <summary>
		/// Takes one BSTR argument and returns nothing.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(240101)]
		void SaveIcon([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pString);

		/// <summary>
		/// This dispatch ID matches RemoveIcon on IBusinessIcons, but dispatch IDs are scoped per
		/// interface, so the two do not clash.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(240102)]
		void Delete();

		#endregion
	}
}
#pragma warning restore 1591
