/*
 * Wraps a COM-creatable formula object whose single member, Delete, the runtime forwards to the
 * COM object with the Guid below. Formula references of the kind FormulasClass.AddFormula returns
 * expose this member.
 */
namespace Elnerex.DalnoRix.Interop
{
	using Elnerex.DalnoRix.Interop;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;

	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("D20402C3-B787-4890-B02F-4BA20CB33D04")]
	[ComImport]
	public class FormulaClass : IFormula, Formula
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100)]
		public virtual extern void Delete();
	}
}
