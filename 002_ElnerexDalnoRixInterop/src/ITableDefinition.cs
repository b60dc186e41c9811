/*
 * Declares a dual COM interface that attaches column and row definitions to positions and removes
 * them again. Definitions are added by URI plus an index, and removed by the same URI string,
 * which is marshaled as a BSTR.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop;

[ComImport]
[Guid("635F6406-94ED-487F-B8B3-ADDBB6CDB101")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
public interface ITableDefinition
{
    /// <summary>
    /// The returned ColumnDefinition is marshaled back as a COM interface pointer; the URI given
    /// here is the key later passed to RemoveColumnDefinition.
    /// </summary>
    [DispId(60100)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    ColumnDefinition AddColumnDefinition([In][MarshalAs(UnmanagedType.BStr)] string pColumnUri, [In] int ColumnIndex);

    [DispId(60101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveColumnDefinition([In][MarshalAs(UnmanagedType.BStr)] string pColumnUri);

    [DispId(60102)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    RowDefinition AddRowDefinition([In][MarshalAs(UnmanagedType.BStr)] string pRowUri, [In] int Row);

    [DispId(60103)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveRowDefinition([In][MarshalAs(UnmanagedType.BStr)] string pRowUri);
}
