/*
 * Declares a dual COM interface for team-level actions. It looks up a workspace by id, signs in
 * and out, and switches between offline and online work.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop;

[ComImport]
[Guid("9AED98AA-5C46-496A-A013-1D5DAE3BC23A")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
public interface ITeamApplication
{
    [DispId(80101)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    Workspace FindWorkspaceByWorkspaceId([In][MarshalAs(UnmanagedType.BStr)] string WorkspaceId);

    /// <summary>
    /// Both the user name and the password are marshaled as BSTR strings.
    /// </summary>
    [DispId(80102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SignIn([In][MarshalAs(UnmanagedType.BStr)] string UserName, [In][MarshalAs(UnmanagedType.BStr)] string password);

    [DispId(80103)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SignOut();

    [DispId(80104)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void WorkOffline();

    [DispId(80105)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void WorkOnline();
}
