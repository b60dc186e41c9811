/*
 * Wraps the COM file object and forwards every extern call to the coclass identified by the Guid.
 * Each operation returns an MjServiceRequest interface instead of a direct result, so callers
 * follow the operation through that object. This covers refresh and delete, check-out and
 * check-in, open, save, download, copy and versioning. Ids, names, paths and comments cross as
 * BSTR strings.
 */
namespace Elnerex.DalnoRix.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ClassInterface(ClassInterfaceType.None)]
[Guid("0DD1673F-BF8F-40E9-8278-32B84A4100FA")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComImport]
public class MjServiceFileClass : IMjServiceFile, MjServiceFile, IMjServiceObject
{
    /// <summary>
    /// Dispatch ids are scoped to this class's interfaces. 112101 and 112102 are Refresh and
    /// ShowInUI on every service object class here, 112110 to 112114 hold the common object
    /// operations, and 112130 onward hold the file-specific ones. Late-bound callers reach members
    /// only by these numbers, so changing one breaks them.
    /// </summary>
    [DispId(112101)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceRequest Refresh();

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(112102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceRequest ShowInUI();

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(112110)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceRequest Delete();

    [DispId(112111)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceRequest Undelete();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112112)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern MjServiceRequest PermanentlyDelete();

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(112113)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceRequest MoveToFolder([In][MarshalAs(UnmanagedType.BStr)] string newMjServiceFolderId);

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112114)]
    public virtual extern MjServiceRequest Rename([In][MarshalAs(UnmanagedType.BStr)] string newName);

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(112130)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceRequest CheckOut();

    [DispId(112131)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern MjServiceRequest DiscardCheckout();

    /// <summary>
    /// C# compiles optional values into the calling code, so changing these defaults here leaves
    /// already built callers unchanged. A call with no arguments asks for no new version.
    /// </summary>
    [DispId(112132)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern MjServiceRequest CheckIn([In] bool createVersion = false, [In][MarshalAs(UnmanagedType.BStr)] string versionComment = "");

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112133)]
    public virtual extern MjServiceRequest Open([In] bool ReadOnly = false);

    [DispId(112134)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern MjServiceRequest Save();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112135)]
    public virtual extern MjServiceRequest Download([In][MarshalAs(UnmanagedType.BStr)] string Path);

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(112136)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceRequest CopyToFolder([In][MarshalAs(UnmanagedType.BStr)] string mjServiceFolderId);

    [DispId(112137)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceRequest CreateFileVersion([In][MarshalAs(UnmanagedType.BStr)] string Description = "");

    /// <summary>
    /// These explicit IMjServiceObject members have no DispId and serve calls made through that
    /// interface. They are separate entries from the public Refresh and ShowInUI above.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern MjServiceRequest IMjServiceObject.Refresh();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern MjServiceRequest IMjServiceObject.ShowInUI();
}
