/*
 * Declares a single-call COM interface that hands a topic to a browser dialog so the dialog can
 * update its position. Warning 1591 is switched off for the file.
 */
#pragma warning disable 1591

namespace Elnerex.DalnoRix.Interop
{
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.Guid("DD957B6E-C44B-43C9-AC4D-F880F6D5DB18")]
	public interface IBrowserDialog
	{
		#region IBrowserDialog Members

		/// <summary>
		/// The topic crosses as a COM interface pointer, so the caller must pass an object from the
		/// same COM side, not a managed stand-alone class.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(62101)]
		void UpdatePosition([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Elnerex.DalnoRix.Interop.Topic pTopic);

		#endregion
	}
}
#pragma warning restore 1591
