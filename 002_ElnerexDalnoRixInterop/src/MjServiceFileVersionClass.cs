/*
 * Wraps the COM object for one stored version of a file and forwards every extern call to the
 * coclass named by the Guid. Besides the shared Refresh and ShowInUI, it can open, download,
 * permanently delete, revert the file to, or re-describe the version. Each of these returns an
 * MjServiceRequest.
 */
namespace Elnerex.DalnoRix.Interop;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("D96C271A-D424-4B53-BFE1-B559E1124719")]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComImport]
public class MjServiceFileVersionClass : IMjServiceFileVersion, MjServiceFileVersion, IMjServiceObject
{
    [DispId(112101)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceRequest Refresh();

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(112102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceRequest ShowInUI();

    /// <summary>
    /// Here 112110 is Open, while the same number is Delete on the file and folder classes. Ids
    /// only need to be unique within one class's interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(112110)]
    public virtual extern MjServiceRequest Open();

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(112111)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceRequest Download([In][MarshalAs(UnmanagedType.BStr)] string Path);

    [DispId(112112)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MjServiceRequest PermanentlyDelete();

    [DispId(112113)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern MjServiceRequest RevertFile();

    /// <summary>
    /// The description crosses as a BSTR, and the outcome is reached through the returned request
    /// object rather than a plain return value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112114)]
    public virtual extern MjServiceRequest SetDescription([In][MarshalAs(UnmanagedType.BStr)] string Description);

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern MjServiceRequest IMjServiceObject.Refresh();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern MjServiceRequest IMjServiceObject.ShowInUI();
}
