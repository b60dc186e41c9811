/*
 * Wraps a native style object through which new TopicStyle entries are added, either unnamed or
 * with a given name. UpdateStyle and ResetToDefaultStyle take no arguments and return nothing.
 */
namespace Elnerex.DalnoRix.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport, Guid("01B90D46-83FC-4129-8894-B9793A199D57")]
    public interface IStyle
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(81100)]
        TopicStyle AddStyle();
        /// <summary>
        /// The name travels as a BSTR. Both add methods return the created TopicStyle as an
        /// interface pointer, so the caller can configure it after adding.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(81101)]
        TopicStyle AddStyleWithName([MarshalAs(UnmanagedType.BStr)] string pStyleName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(81102)]
        void UpdateStyle();
        [DispId(81103), MethodImpl(MethodImplOptions.InternalCall)]
        void ResetToDefaultStyle();
    }
}
