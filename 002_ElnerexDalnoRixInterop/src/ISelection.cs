/*
 * Exposes a native selection of document objects as an enumerable COM interface. Callers change
 * which objects it holds with Add, Set, Remove and RemoveAll, and test membership with
 * get_HasObject and ContainsObject. Cut, Copy, Paste and PasteSpecial each have a matching Can
 * method that returns a bool, and read-only properties report the primary topic and the selection
 * state.
 */
namespace Elnerex.DalnoRix.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("2A7CA9D7-C9E4-4AF9-886D-9BF2A86606E7"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ISelection : IEnumerable
    {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// C# has no named properties that take arguments, so this parameterized getter is declared
        /// as a plain method marked SpecialName and called as get_HasObject(obj). Its DISPID 40 is
        /// distinct from the 52001 used by ContainsObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(40)]
        bool get_HasObject([In, MarshalAs(UnmanagedType.Interface)] IDocumentObject pObject);
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IDocumentObject pObject);
        /// <summary>
        /// 0x65 is 101, so Add, Set, Remove and RemoveAll hold the consecutive DISPIDs 100 to 103.
        /// </summary>
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        void Set([In, MarshalAs(UnmanagedType.Interface)] IDocumentObject pObject);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] IDocumentObject pObject);
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAll();
        /// <summary>
        /// The clipboard argument is marshaled as a VARIANT. When a caller omits it, the C#
        /// compiler passes the boxed int 0 from DefaultParameterValue rather than a
        /// missing-argument marker.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(51101)]
        void Cut([Optional, DefaultParameterValue(0), In, MarshalAs(UnmanagedType.Struct)] object pClipboard);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(51102)]
        void Copy([Optional, DefaultParameterValue(0), In, MarshalAs(UnmanagedType.Struct)] object pClipboard);
        [DispId(51103), MethodImpl(MethodImplOptions.InternalCall)]
        void Paste([Optional, DefaultParameterValue(0), In, MarshalAs(UnmanagedType.Struct)] object pClipboard);
        /// <summary>
        /// Each Can method takes the same optional clipboard argument as the operation it pairs
        /// with, so a caller can test with exactly the argument it will then pass to Cut, Copy or
        /// Paste.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(51104)]
        bool CanCut([In, MarshalAs(UnmanagedType.Struct), Optional, DefaultParameterValue(0)] object pClipboard);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(51105)]
        bool CanCopy([Optional, DefaultParameterValue(0), In, MarshalAs(UnmanagedType.Struct)] object pClipboard);
        [DispId(51106), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPaste([Optional, DefaultParameterValue(0), In, MarshalAs(UnmanagedType.Struct)] object pClipboard);
        [DispId(52001), MethodImpl(MethodImplOptions.InternalCall)]
        bool ContainsObject([In, MarshalAs(UnmanagedType.Interface)] IDocumentObject pObject);
        /// <summary>
        /// The MmPasteSpecialPriority comes first because C# requires the optional clipboard
        /// parameter to come after required ones. CanPasteSpecial follows the same order.
        /// </summary>
        [DispId(60102), MethodImpl(MethodImplOptions.InternalCall)]
        void PasteSpecial([In] MmPasteSpecialPriority pastePriority, [Optional, DefaultParameterValue(0), In, MarshalAs(UnmanagedType.Struct)] object pClipboard);
        [DispId(60103), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPasteSpecial([In] MmPasteSpecialPriority pastePriority, [Optional, DefaultParameterValue(0), In, MarshalAs(UnmanagedType.Struct)] object pClipboard);

        /// <summary>
        /// PrimaryTopic is returned as an interface pointer. The four bool properties that follow
        /// take no arguments and report the selection's state.
        /// </summary>
        [DispId(300101)]
        Topic PrimaryTopic { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(300102)]
        bool IsMultiple { get; }

        [DispId(300103)]
        bool HasTopic { get; }

        [DispId(300104)]
        bool IsEmpty { get; }

        [DispId(300105)]
        bool IsValid { get; }
    }
}
