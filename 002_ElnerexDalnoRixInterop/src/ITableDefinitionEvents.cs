/*
 * Declares a dispatch-only event interface that a table definition source calls to ask whether
 * spreadsheet and chart editing or chart use are allowed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop;

/// <summary>
/// InterfaceIsIDispatch means events arrive only through IDispatch.Invoke, so DispIds 1 to 5 are
/// the contract. Each ref bool lets the sink overwrite the value it receives.
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FDispatchable)]
[Guid("BE1A9DF4-680A-44B0-A33A-DB1E99658FAE")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface ITableDefinitionEvents
{
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CanEditSpreadsheet(ref bool pCanEditSpreadsheet);

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CanEditChart(ref bool pCanEditChart);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CanHaveChart(ref bool pCanHaveChart);

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CanEditSpreadsheetProperties(ref bool pCanEditProperties);

    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CanEditChartProperties(ref bool pCanEditProperties);
}
