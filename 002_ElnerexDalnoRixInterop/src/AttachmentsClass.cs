/*
 * Wraps a COM attachment collection. Callers can enumerate it with foreach, add an attachment and
 * get its wrapper back, or remove one by integer index.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
    /// <summary>
    /// GetEnumerator uses DispId -4, the standard COM new-enum member. Its custom marshaler turns
    /// the returned IEnumVARIANT into an IEnumerator, so foreach over this class walks the COM
    /// collection. FRestricted hides it from scripting clients.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("31884172-7B26-46F5-9C5C-596CBDC1B905")]
    public class AttachmentsClass : IAttachments, Attachments, IEnumerable
    {
        // Methods
        [TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// If the location is omitted, the compiler passes the default string; the returned
        /// Attachment is an interface wrapper around the new COM item.
        /// </summary>
        [DispId(0xeac4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Attachment Add([In, MarshalAs(UnmanagedType.BStr)] string pAttachmentLocation = "");
        /// <summary>
        /// Remove takes only an int index; there is no overload that takes an Attachment.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xeac5)]
        public virtual extern void Remove([In] int index);
    }
}
