/*
 * Wraps a creatable COM collection object identified by the Guid below, and the runtime forwards
 * every extern member to it. Refresh and ShowInUI each return an MjServiceRequest instead of a
 * direct result, and GetEnumerator lets a foreach loop walk the collection.
 */
namespace Elnerex.DalnoRix.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

[Guid("ABD9250F-E22C-42B9-B955-0947E535A4D6")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[ComImport]
public class MjServiceAccountsClass : IMjServiceAccounts, MjServiceAccounts, IMjServiceObject, IEnumerable
{
    [DispId(112101)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceRequest Refresh();

    [DispId(112102)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceRequest ShowInUI();

    /// <summary>
    /// DispId -4 is the standard COM new-enum slot. The custom marshaler turns the IEnumVARIANT
    /// behind it into a .NET IEnumerator so foreach works, and FRestricted hides the member from
    /// scripting browsers.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DispId(-4)]
    [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
    public virtual extern IEnumerator GetEnumerator();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern MjServiceRequest IMjServiceObject.Refresh();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern MjServiceRequest IMjServiceObject.ShowInUI();
}
