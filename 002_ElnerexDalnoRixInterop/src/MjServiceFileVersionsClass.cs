/*
 * Wraps the COM collection of file versions as a creatable coclass, and the runtime forwards each
 * extern member to the object with the Guid below. Refresh and ShowInUI return MjServiceRequest
 * objects, and the collection is walked with foreach through GetEnumerator.
 */
namespace Elnerex.DalnoRix.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

[Guid("35E5F6B7-ADE2-4F92-8A35-D4E69E9DC9D8")]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComImport]
public class MjServiceFileVersionsClass : IMjServiceFileVersions, MjServiceFileVersions, IMjServiceObject, IEnumerable
{
    [DispId(112101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern MjServiceRequest Refresh();

    [DispId(112102)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceRequest ShowInUI();

    /// <summary>
    /// The marshaler adapts the IEnumVARIANT behind the standard new-enum id -4 into an
    /// IEnumerator. As a result, each item arrives typed as object and needs a cast.
    /// </summary>
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
    public virtual extern IEnumerator GetEnumerator();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern MjServiceRequest IMjServiceObject.Refresh();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern MjServiceRequest IMjServiceObject.ShowInUI();
}
