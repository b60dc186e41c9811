/*
 * Wraps a native sketch that can be saved to a file path in a chosen MmGraphicType, optionally at
 * a given size, or deleted.
 */
namespace Elnerex.DalnoRix.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport, Guid("4E499704-8C0A-452D-A8ED-0EEE77BDEEF0")]
    public interface ISketch
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60100)]
        void Save([In, MarshalAs(UnmanagedType.BStr)] string pPath, [In] MmGraphicType graphicType);
        [DispId(60101), MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();
        /// <summary>
        /// This call takes the same path and graphic type as Save, plus int Width and Height. Both
        /// are passed through as given, with no range check on the .NET side.
        /// </summary>
        [DispId(60102), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveWithSize([In, MarshalAs(UnmanagedType.BStr)] string pPath, [In] MmGraphicType graphicType, [In] int Width, [In] int Height);
    }
}
