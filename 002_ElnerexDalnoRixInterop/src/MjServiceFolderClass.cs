/*
 * Wraps the COM folder object and forwards each extern call to the coclass identified by the Guid.
 * It shares refresh, delete, undelete, permanent delete, move and rename with the file class under
 * the same dispatch ids. It adds creating a folder by name, uploading a local file and CreateMap.
 * Every operation returns an MjServiceRequest, and names, ids and paths cross as BSTR strings.
 */
namespace Elnerex.DalnoRix.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("BEC94B2D-38C0-4CE6-A72C-315E2A308218")]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComImport]
public class MjServiceFolderClass : IMjServiceFolder, MjServiceFolder, IMjServiceObject
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(112101)]
    public virtual extern MjServiceRequest Refresh();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112102)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern MjServiceRequest ShowInUI();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112110)]
    public virtual extern MjServiceRequest Delete();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112111)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern MjServiceRequest Undelete();

    [DispId(112112)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern MjServiceRequest PermanentlyDelete();

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(112113)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceRequest MoveToFolder([In][MarshalAs(UnmanagedType.BStr)] string newMjServiceFolderId);

    [DispId(112114)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern MjServiceRequest Rename([In][MarshalAs(UnmanagedType.BStr)] string newName);

    /// <summary>
    /// Dispatch ids from 112130 onward hold the folder-specific operations. The file class uses the
    /// same range for its own operations, which works because ids are scoped per interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112130)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern MjServiceRequest CreateFolder([In][MarshalAs(UnmanagedType.BStr)] string folderName);

    /// <summary>
    /// localPath goes to the COM object unchanged as a BSTR, and the result of the upload is
    /// reached through the returned request object.
    /// </summary>
    [DispId(112131)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern MjServiceRequest UploadFile([In][MarshalAs(UnmanagedType.BStr)] string localPath);

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112132)]
    public virtual extern MjServiceRequest CreateMap();

    /// <summary>
    /// These explicit IMjServiceObject members carry no DispId and answer calls made through that
    /// interface. They are separate from the public Refresh and ShowInUI.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern MjServiceRequest IMjServiceObject.Refresh();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern MjServiceRequest IMjServiceObject.ShowInUI();
}
