/*
 * Exposes a native collection of ribbon groups as an enumerable COM interface. It can add a group
 * at an index, with a display name, Uri and collapsed image path, and it can look up an existing
 * group by its Uri string.
 */
namespace Elnerex.DalnoRix.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport, Guid("7006DF88-D1DB-4941-881E-332F63FAB55F")]
    public interface IRibbonGroups : IEnumerable
    {
        /// <summary>
        /// DISPID -4 is the standard enumerator slot. The custom marshaler turns the returned COM
        /// IEnumVARIANT into an IEnumerator, so foreach works over this collection, and new hides
        /// the IEnumerable member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// The index is a plain int that is not checked on the .NET side, so any range rule belongs
        /// to the native object. All three strings travel as BSTRs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70100)]
        RibbonGroup Add([In] int index, [In, MarshalAs(UnmanagedType.BStr)] string DisplayName, [In, MarshalAs(UnmanagedType.BStr)] string Uri, [In, MarshalAs(UnmanagedType.BStr)] string collapsedImagePath);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70101)]
        RibbonGroup FindRibbonGroupByUri([In, MarshalAs(UnmanagedType.BStr)] string Uri);
    }
}
