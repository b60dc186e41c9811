/*
 * Declares a dual COM interface for one task pane. It can delete the pane, activate it, report
 * whether its tab is visible, and add an extension section.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop;

[ComImport]
[Guid("24E906B2-C745-47E9-B80B-7803F7396A66")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
public interface ITaskPane
{
    [DispId(60100)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Delete();

    [DispId(60101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Activate();

    [DispId(62101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool GetTabVisible();

    /// <summary>
    /// The window handle is passed as a 32-bit int. The returned TaskPaneExtension has its own
    /// Delete method.
    /// </summary>
    [DispId(80101)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    TaskPaneExtension ExtendTaskPane([In] int hWnd, [In][MarshalAs(UnmanagedType.BStr)] string pSectionCaption);
}
