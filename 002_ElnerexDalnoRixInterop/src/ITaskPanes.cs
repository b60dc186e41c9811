/*
 * Declares a dual COM collection of task panes. Add creates a pane from a window handle, an icon
 * path and two captions. Enumeration is bridged from COM so that foreach works from managed code.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop;

[ComImport]
[Guid("0138842F-7E58-405B-8D30-B0992EED2CD0")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
public interface ITaskPanes : IEnumerable
{
    /// <summary>
    /// DispId -4 is the standard COM id for a new enumerator. The custom marshaler wraps the
    /// returned COM enumerator as a managed IEnumerator. The new modifier hides
    /// IEnumerable.GetEnumerator, so calls through this interface use this member.
    /// </summary>
    [DispId(-4)]
    [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new IEnumerator GetEnumerator();

    [DispId(60100)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    TaskPane Add([In] int hWnd, [In][MarshalAs(UnmanagedType.BStr)] string pIconPath, [In][MarshalAs(UnmanagedType.BStr)] string pLongCaption, [In][MarshalAs(UnmanagedType.BStr)] string pShortCaption);
}
