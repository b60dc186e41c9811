/*
 * Wraps a COM-creatable filter object whose extern members forward to the COM object with the Guid
 * below. Topic filtering is driven by an MmTopicFilterOption value. The view filter is set and
 * read back as a plain int.
 */
namespace Elnerex.DalnoRix.Interop
{
	using Elnerex.DalnoRix.Interop;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;

	[ClassInterface(ClassInterfaceType.None)]
	[Guid("923AEDAC-F782-4CB2-9BB2-4E160D81F9BD")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class FilterClass : IFilter, Filter
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100)]
		public virtual extern void FilterSelectedTopics([In] MmTopicFilterOption filterOption);
		[DispId(0x65)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RevealFilteredTopics();
		/// <summary>
		/// The parameter is an int rather than an enum type, so the compiler checks no values.
		/// GetViewFilter returns the setting in the same int form.
		/// </summary>
		[DispId(0x66)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetViewFilter([In] int MmViewFilterFlags);
		[DispId(0x67)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetViewFilter();
		[DispId(0xeac5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ContinueFilterSelectedTopics([In] MmTopicFilterOption filterOption);
	}
}
