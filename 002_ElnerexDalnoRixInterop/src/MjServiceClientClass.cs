/*
 * Declares the creatable COM client object. It signs a user in and out, switches between online
 * and offline work, and looks up files, folders, users, versions and generic service objects by
 * string id. Every member is extern, so the runtime forwards each call to the COM object
 * identified by the Guid and marshals strings as BSTRs. Lookups return interface wrappers for the
 * other coclasses in this library, and connection changes arrive through the
 * ConnectionStateChanged event.
 */
namespace Elnerex.DalnoRix.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The source interface list uses the runtime's null-separated format, ending in a double null. The
/// runtime uses this list to attach .NET handlers to the object's COM event source.
/// </summary>
[Guid("06BB693C-5401-4604-8BF6-F5526290BCF7")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComSourceInterfaces("Elnerex.DalnoRix.Interop.IMjServiceClientEvents\0\0")]
[ClassInterface(ClassInterfaceType.None)]
[ComImport]
public class MjServiceClientClass : IMjServiceClient, MjServiceClient, IMjServiceClientEvents_Event
{
    public virtual extern event IMjServiceClientEvents_ConnectionStateChangedEventHandler ConnectionStateChanged;

    [DispId(112101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void LogIn([In][MarshalAs(UnmanagedType.BStr)] string UserName, [In][MarshalAs(UnmanagedType.BStr)] string password);

    [DispId(112102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void LogOut();

    [DispId(112103)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void WorkOffline();

    [DispId(112104)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void WorkOnline();

    [DispId(112105)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceFile GetFile([In][MarshalAs(UnmanagedType.BStr)] string fileId);

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(112106)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceFolder GetFolder([In][MarshalAs(UnmanagedType.BStr)] string folderId);

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(112107)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceUser GetUser([In][MarshalAs(UnmanagedType.BStr)] string UserId);

    [DispId(112108)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern MjServiceFileVersion GetFileVersion([In][MarshalAs(UnmanagedType.BStr)] string versionId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112109)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IMjServiceObject GetServiceObject([In][MarshalAs(UnmanagedType.BStr)] string objectId);

    /// <summary>
    /// Both masks are passed through unchanged as 32-bit integers, and the result comes back as an
    /// MjServiceObjectEvent interface wrapper.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(112110)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceObjectEvent AddObjectEvent([In] int eventMask, int objectMask);

    [DispId(112111)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern MjServiceObjectEvent AddObjectEventWithSource([In] int eventMask, [In][MarshalAs(UnmanagedType.Interface)] IMjServiceObject pSource);
}
