/*
 * Declares a dual COM interface through which managed code drives a table object. Cells, rows,
 * columns and rectangular ranges come back as COM interfaces addressed by integer indexes. Insert,
 * delete and sort calls change the table's structure. HTML, XML and undo captions cross the
 * boundary as BSTR strings. Every member is InternalCall with no managed body, so the runtime
 * forwards each call to the COM object that implements the GUID below.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop;

/// <summary>
/// ComImport with this GUID ties the interface to the COM type. FDual allows calls through the
/// vtable or through IDispatch with the DispIds below. For a ComImport interface, member
/// declaration order sets the vtable layout, so members must not be reordered or inserted between.
/// </summary>
[ComImport]
[Guid("F4E3AC8B-AFAC-4DD7-A8D5-F51A275EC1EA")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
public interface ITable
{
    [DispId(60100)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    Column Column([In] int Column);

    [DispId(60101)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    Row Row([In] int Row);

    [DispId(60102)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    Cell Cell([In] int Row, [In] int Column);

    /// <summary>
    /// Border is applied to the block with corners (row1, column1) and (row2, column2);
    /// cellBorderMask is passed through as a plain int.
    /// </summary>
    [DispId(60103)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetCellBorder([In] int row1, [In] int column1, [In] int row2, [In] int column2, [In] int cellBorderMask);

    [DispId(60104)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void InsertColumn([In] int Column, [In] int NumberOfColumns);

    [DispId(60105)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void InsertRow([In] int Row, [In] int NumberOfRows);

    [DispId(60106)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DeleteColumn([In] int Column, [In] int NumberOfColumns);

    [DispId(60107)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DeleteRow([In] int Row, [In] int NumberOfRows);

    [DispId(60108)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Sort([In] int Column, [In] bool ascending);

    /// <summary>
    /// pTableId goes in as a BSTR, and the returned BSTR is converted to a managed string by the
    /// marshaler.
    /// </summary>
    [DispId(60109)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string GetAsHTML([In][MarshalAs(UnmanagedType.BStr)] string pTableId, [In] bool useClassAttribute, [In] bool includeRowHeader, [In] bool includeColumnHeader);

    /// <summary>
    /// pUndoCaption is handed to the new TableTransaction as its undo caption.
    /// </summary>
    [DispId(60110)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    TableTransaction NewTransaction([In][MarshalAs(UnmanagedType.BStr)] string pUndoCaption);

    [DispId(60111)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    CellRange CellRange([In] int topRow, [In] int leftColumn, [In] int bottomRow, [In] int rightColumn);

    /// <summary>
    /// Hidden from type-library browsers but still callable; validate is a C# optional value
    /// compiled into callers, so omitting it passes true.
    /// </summary>
    [DispId(60112)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetFromXmlString([In][MarshalAs(UnmanagedType.BStr)] string pXml, [In] bool validate = true);

    /// <summary>
    /// Returns both coordinates through out parameters and is the reading counterpart of
    /// SetTopLeftVisibleCell below.
    /// </summary>
    [DispId(60113)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetTopLeftVisibleCell(out int pTopRow, out int pLeftColumn);

    [DispId(60114)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetTopLeftVisibleCell([In] int topRow, [In] int leftColumn);
}
