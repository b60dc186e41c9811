/*
 * Declares a hidden COM dual interface for sign-in and publishing operations on documents. LogIn
 * takes two token strings and LogOut takes none, while the publish calls act on a given Document
 * wrapper. The three Is... queries return nothing and report their answer through an out bool, so
 * callers must supply a variable to receive it. Enum arguments such as the publish view mode cross
 * as their underlying integers.
 */
namespace Elnerex.DalnoRix.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport]
[Guid("F6F4B718-3CA7-4B40-90FD-77012B542A66")]
[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
public interface IDesktopServerManager
{
    /// <summary>
    /// Both tokens are marshaled as BSTRs; FHidden keeps this member out of type browsers but does
    /// not block calls.
    /// </summary>
    [DispId(200005)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void LogIn([MarshalAs(UnmanagedType.BStr)][In] string RefreshToken, [MarshalAs(UnmanagedType.BStr)][In] string IdToken);

    [DispId(200006)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void LogOut();

    [DispId(241101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Publish([MarshalAs(UnmanagedType.Interface)][In] Document pDocument, bool isNewPublish, MmPublishViewMode publishViewMode);

    [DispId(241102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UnPublish([MarshalAs(UnmanagedType.Interface)][In] Document pDocument);

    [DispId(241103)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ManagePublishedDocuments();

    [DispId(241104)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ViewPublishLinks([MarshalAs(UnmanagedType.Interface)][In] Document pDocument);

    /// <summary>
    /// The answer arrives in pIsPublished rather than as a return value, matching the native
    /// signature; IsPublishModified and IsPublishUpdating below work the same way.
    /// </summary>
    [DispId(241105)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void IsPublishedByCurrentUser([MarshalAs(UnmanagedType.Interface)][In] Document pDocument, out bool pIsPublished);

    [DispId(241106)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void IsPublishModified([MarshalAs(UnmanagedType.Interface)][In] Document pDocument, out bool pIsPublishModified);

    [DispId(241107)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void IsPublishUpdating([MarshalAs(UnmanagedType.Interface)][In] Document pDocument, out bool pIsPublishUpdating);

    [DispId(241108)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AboutPublishing();
}
