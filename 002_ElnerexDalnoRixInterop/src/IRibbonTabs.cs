/*
 * Exposes a native collection of ribbon tabs as an enumerable COM interface. Tabs can be added at
 * an index with a display name and Uri, and found either by an MmRibbonTab value or by Uri. Add
 * and both lookups return the same ribbonTab type.
 */
namespace Elnerex.DalnoRix.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("042C5252-8493-4ED5-9CB1-895356427743")]
    public interface IRibbonTabs : IEnumerable
    {
        /// <summary>
        /// DISPID -4 is the standard enumerator slot. The custom marshaler turns the COM
        /// IEnumVARIANT into an IEnumerator so foreach works over this collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70100)]
        ribbonTab Add([In] int index, [In, MarshalAs(UnmanagedType.BStr)] string DisplayName, [In, MarshalAs(UnmanagedType.BStr)] string Uri);
        /// <summary>
        /// This lookup takes an MmRibbonTab value by value instead of a string, so it uses neither
        /// the Uri nor the display name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70101)]
        ribbonTab FindRibbonTab([In] MmRibbonTab ribbonTab);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70102)]
        ribbonTab FindRibbonTabByUri([In, MarshalAs(UnmanagedType.BStr)] string Uri);
    }
}
