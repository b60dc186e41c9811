/*
 * Wraps the COM collection of files as a creatable coclass, and the runtime forwards every extern
 * member to the object with the Guid below. The shared Refresh and ShowInUI each return an
 * MjServiceRequest.
 */
namespace Elnerex.DalnoRix.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[ComImport]
[Guid("C3393B2A-F026-46C4-A374-28295E8EC11C")]
public class MjServiceFilesClass : IMjServiceFiles, MjServiceFiles, IMjServiceObject, IEnumerable
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(112101)]
    public virtual extern MjServiceRequest Refresh();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(112102)]
    public virtual extern MjServiceRequest ShowInUI();

    /// <summary>
    /// Dispatch id -4 marks this as the COM new-enum member. The custom marshaler wraps the
    /// returned IEnumVARIANT as an IEnumerator so foreach works, and FRestricted keeps the member
    /// out of scripting member lists.
    /// </summary>
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
    public virtual extern IEnumerator GetEnumerator();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern MjServiceRequest IMjServiceObject.Refresh();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern MjServiceRequest IMjServiceObject.ShowInUI();
}
