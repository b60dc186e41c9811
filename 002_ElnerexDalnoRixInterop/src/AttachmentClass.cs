/*
 * Wraps a COM attachment object, forwarding each extern call to it by DispId. Its methods open,
 * reload, save or download the attachment, and Download returns a string marshalled from a BSTR.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("0039733E-1312-4535-B292-68A5137FE367")]
    public class AttachmentClass : IAttachment, Attachment
    {
        // Methods
        [DispId(0xeac4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Open();
        [DispId(0xeac5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reload();
        /// <summary>
        /// The path is passed to COM as a BSTR.
        /// </summary>
        [DispId(0xeac6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string pPath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x138e4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Download();
        /// <summary>
        /// Callers that omit the argument pass true, which the C# compiler supplies at the call
        /// site.
        /// </summary>
        [DispId(0x3118c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OpenAttachment([In] bool allowInterruptionByUi = true);
    }
}
