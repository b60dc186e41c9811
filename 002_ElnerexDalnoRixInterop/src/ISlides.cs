/*
 * Exposes a native collection of slides as an enumerable COM interface. A slide is added for a
 * Topic and removed by name, and the collection can be made visible or hidden as a whole.
 * AutoCreate is a separate call that takes no arguments.
 */
namespace Elnerex.DalnoRix.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("0612440B-8216-473D-B3F2-38CD71A2002B"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ISlides : IEnumerable
    {
        /// <summary>
        /// DISPID -4 is the standard enumerator slot. The custom marshaler turns the COM
        /// IEnumVARIANT into an IEnumerator so foreach yields the slides.
        /// </summary>
        [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Add takes a Topic and returns the new Slide, while Remove identifies a slide by a string
        /// name. To remove a slide, a caller needs its name, not the Slide object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(90101), MethodImpl(MethodImplOptions.InternalCall)]
        Slide Add([In, MarshalAs(UnmanagedType.Interface)] Topic pTopic);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(90102)]
        void Remove([In, MarshalAs(UnmanagedType.BStr)] string pName);
        [DispId(90103), MethodImpl(MethodImplOptions.InternalCall)]
        void SetVisible([In] bool Visible);
        [DispId(150101), MethodImpl(MethodImplOptions.InternalCall)]
        void AutoCreate();
    }
}
