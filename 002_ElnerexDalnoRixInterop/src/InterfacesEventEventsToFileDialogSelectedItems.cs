/*
 * Declares managed views of COM interfaces, plus delegates for their callbacks, so .NET code can
 * call objects described by a COM type library and receive their events. Interfaces marked dual
 * are called through runtime-generated wrappers. The IsIDispatch interfaces are source interfaces
 * whose methods the COM side invokes by DispId, and each matching delegate gives those callbacks a
 * managed signature. The collection interfaces are enumerated through DISPID_NEWENUM, and most of
 * them grow through an Add method that returns the new element's interface.
 */
namespace Elnerex.DalnoRix.Interop
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Pure IDispatch source interface: the COM object raises Fire by DispId 1 through
    /// IDispatch::Invoke, so the DispId, not the member order, is what must stay stable here.
    /// </summary>
    [ComImport, Guid("00A8BB24-F314-401A-9D8D-78EB1CA388FE"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IEventEvents
    {
        /// <summary>
        /// pExtra is an in/out VARIANT, so a handler can replace its value and the new value is
        /// marshaled back to the caller when the call returns.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Fire([In] int eventFlag, [In] MmEventTime time, [In, MarshalAs(UnmanagedType.IDispatch)] object pSource, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object pExtra);
    }

    /// <summary>
    /// Handler signature for IEventEvents.Fire; its parameter marshaling matches the interface
    /// method, and ComVisible(false) keeps the delegate type itself from being exposed to COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void IEventEvents_FireEventHandler([In] int eventFlag, [In] MmEventTime time, [In, MarshalAs(UnmanagedType.IDispatch)] object pSource, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object pExtra);

    /// <summary>
    /// No InterfaceType attribute is given, so the runtime treats this interface as dual and calls
    /// through the vtable. Members must stay in their declared order, or calls land in the wrong
    /// slot.
    /// </summary>
    [ComImport, Guid("2E153548-D8F5-41AF-8D4A-D5F1C6397646"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IEvents : IEnumerable
    {
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the returned IEnumVARIANT as an
        /// IEnumerator, so foreach can walk the collection, and new hides the inherited
        /// IEnumerable.GetEnumerator so this declaration is the one used.
        /// </summary>
        [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Both Add methods take the same event mask, before/after flags and dispatch source, and
        /// return the created Event; they differ only in DispId (100 versus 0x65, which is 101).
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
        Event AddDocumentEvent([In] int eventMask, [In] bool onBefore, [In] bool onAfter, [In, MarshalAs(UnmanagedType.IDispatch)] object pSource);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        Event AddUserInterfaceEvent([In] int eventMask, [In] bool onBefore, [In] bool onAfter, [In, MarshalAs(UnmanagedType.IDispatch)] object pSource);
    }

    /// <summary>
    /// Commit is the only member declared here beyond ICallbackBase; its DispId 0xc1d is 3101 in
    /// decimal.
    /// </summary>
    [ComImport, Guid("C80925DB-248B-4D78-860D-F1660D9AD7D4"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IExportFilter : ICallbackBase
    {
        [DispId(0xc1d), MethodImpl(MethodImplOptions.InternalCall)]
        void Commit();
    }

    /// <summary>
    /// Callbacks that an export filter receives; the COM side invokes them by DispIds 1 through 4.
    /// </summary>
    [Guid("8C0E46CA-E63D-49C5-8BE7-0397125919A7"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IExportFilterEvents
    {
        /// <summary>
        /// pSucceeded is passed by reference, so the handler reports the outcome of the export by
        /// writing to it.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Export([In, MarshalAs(UnmanagedType.Interface)] Elnerex.DalnoRix.Interop.Document pDocument, [In, MarshalAs(UnmanagedType.BStr)] string pFileName, ref bool pSucceeded);
        /// <summary>
        /// GetIcon and the two topic-options members are hidden from type-library browsers, but
        /// they are still dispatched like any other member.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void GetIcon([MarshalAs(UnmanagedType.BStr)] ref string ppPathToIcon);
        [DispId(3), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        void HasTopicOptionsMode(ref bool pHasTopicOptionsMode);
        [DispId(4), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        void InvokeTopicOptionsMode();
    }

    /// <summary>
    /// Delegate shapes for the export-filter callbacks; each out parameter here corresponds to a
    /// by-reference parameter of the matching IExportFilterEvents method.
    /// </summary>
    [ComVisible(false)]
    public delegate void IExportFilterEvents_ExportEventHandler([In, MarshalAs(UnmanagedType.Interface)] Elnerex.DalnoRix.Interop.Document pDocument, [In, MarshalAs(UnmanagedType.BStr)] string pFileName, out bool pSucceeded);

    [ComVisible(false)]
    public delegate void IExportFilterEvents_GetIconEventHandler([MarshalAs(UnmanagedType.BStr)] out string ppPathToIcon);

    [ComVisible(false)]
    public delegate void IExportFilterEvents_HasTopicOptionsModeEventHandler(out bool pHasTopicOptionsMode);

    [ComVisible(false)]
    public delegate void IExportFilterEvents_InvokeTopicOptionsModeEventHandler();

    /// <summary>
    /// Collection of export filters, enumerable through the same DISPID_NEWENUM pattern as the
    /// other collections in this namespace.
    /// </summary>
    [Guid("CFF103DB-6370-478D-9BF5-C39B4E93AB63"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IExportFilters : IEnumerable
    {
        [TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Registers a filter from a name and an extension-list string and returns the new
        /// ExportFilter; both strings are marshaled as BSTRs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
        ExportFilter Add([In, MarshalAs(UnmanagedType.BStr)] string pName, [In, MarshalAs(UnmanagedType.BStr)] string pExtensionList);
    }

    /// <summary>
    /// The DispIds 0xeac5 to 0xeac7 are 60101 to 60103 in decimal.
    /// </summary>
    [Guid("35B99E3D-D8BA-4308-B1BF-20D4F3F7D99E"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IExternalTopic
    {
        [DispId(0xeac5), MethodImpl(MethodImplOptions.InternalCall)]
        void SetSubTopicsNotLoaded();
        [DispId(0xeac6), MethodImpl(MethodImplOptions.InternalCall)]
        void SetSubTopicsLoaded();
        [DispId(0xeac7), MethodImpl(MethodImplOptions.InternalCall)]
        void LoadSubTopics();
    }

    /// <summary>
    /// AddTopic and RemoveTopic reuse DispIds 0xeac5 and 0xeac6 from IExternalTopic; this is
    /// allowed because DispIds only need to be unique within a single interface.
    /// </summary>
    [Guid("2842E776-B840-48CE-9111-38321694B111"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IExternalTopicHandler
    {
        [DispId(0xeac5), MethodImpl(MethodImplOptions.InternalCall)]
        void AddTopic([In, MarshalAs(UnmanagedType.Interface)] Elnerex.DalnoRix.Interop.Topic pTopic);
        [DispId(0xeac6), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTopic([In, MarshalAs(UnmanagedType.Interface)] Elnerex.DalnoRix.Interop.Topic pTopic);
    }

    /// <summary>
    /// Source interface with one callback, DispId 1, that receives a Topic and a loadImmediately
    /// flag.
    /// </summary>
    [Guid("AA26D065-68AD-496B-8661-7BB5F605487A"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IExternalTopicHandlerEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void OnLoadSubTopics([In, MarshalAs(UnmanagedType.Interface)] Elnerex.DalnoRix.Interop.Topic pTopic, [In] bool loadImmediately);
    }

    [ComVisible(false)]
    public delegate void IExternalTopicHandlerEvents_OnLoadSubTopicsEventHandler([In, MarshalAs(UnmanagedType.Interface)] Elnerex.DalnoRix.Interop.Topic pTopic, [In] bool loadImmediately);

    /// <summary>
    /// Collection of external topic handlers, enumerable by DISPID_NEWENUM like the other
    /// collections.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("045C2417-067F-4497-A0AF-69497534B1D7"), ComImport]
    public interface IExternalTopicHandlers : IEnumerable
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Add takes no arguments and returns a newly created ExternalTopicHandler.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0xeac4), MethodImpl(MethodImplOptions.InternalCall)]
        ExternalTopicHandler Add();
    }

    /// <summary>
    /// Dual interface again, so the vtable order of the indexer, get_Action, the two send methods,
    /// IsEnabled and GetDocumentManager must not change.
    /// </summary>
    [ComImport, Guid("C3B83DDD-9C0B-449E-A69F-2F785A584F45"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IFeedbackManager
    {
        /// <summary>
        /// IndexerName makes this indexer appear to COM and other languages as a parameterized
        /// property named Category, read with an MmFeedbackCategories key.
        /// </summary>
        [IndexerName("Category"), DispId(0x2ea19)]
        string this[[In] MmFeedbackCategories Category]
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x2ea19), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// C# allows only one indexer per type, so the parameterized Action property is declared as
        /// a SpecialName get_Action method and must be called as a method.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [SpecialName, DispId(0x2ea1a), MethodImpl(MethodImplOptions.InternalCall)]
        string get_Action([In] MmFeedbackActions Action);
        /// <summary>
        /// Value defaults to 0, so callers may omit it; the default is compiled into each call
        /// site.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x2ea1b), MethodImpl(MethodImplOptions.InternalCall)]
        void SendCustomEvent([In] MmFeedbackCategories Category, [In, MarshalAs(UnmanagedType.BStr)] string Action, [In, MarshalAs(UnmanagedType.BStr)] string Label, [In] int Value = 0);
        /// <summary>
        /// IsEnabled declares only a getter, so it is read-only from managed code.
        /// </summary>
        [DispId(0x30d41)]
        bool IsEnabled
        {
            [DispId(0x30d41), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x31129), MethodImpl(MethodImplOptions.InternalCall)]
        void SendUICommandEvent([In] MmFeedbackCategories Category, [In, MarshalAs(UnmanagedType.BStr)] string Action, [In, MarshalAs(UnmanagedType.BStr)] string Label, [In, MarshalAs(UnmanagedType.BStr)] string screenView);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x3389c), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        IDocumentFeedbackManager GetDocumentManager([In, MarshalAs(UnmanagedType.Interface)] Elnerex.DalnoRix.Interop.Document pDocument);
    }

    /// <summary>
    /// Dual dialog interface whose members take no arguments. Show returns an int result, and the
    /// other three members return nothing.
    /// </summary>
    [ComImport, Guid("F726B2A2-9544-4E75-B946-E7DC2F86AE03"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IFileDialog
    {
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
        int Show();
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        void Execute();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)]
        void Reset();
        [DispId(0x334b5), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearFilters();
    }

    /// <summary>
    /// Filter collection: Add takes a description and an extension string and returns the new
    /// FileDialogFilter, while Delete removes a filter by int index.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("CC8B53C3-45D0-48C4-A3A7-9B0C79CABDA8")]
    public interface IFileDialogFilters : IEnumerable
    {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        FileDialogFilter Add([In, MarshalAs(UnmanagedType.BStr)] string pDescription, [In, MarshalAs(UnmanagedType.BStr)] string pExtensions);
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        void Delete([In] int index);
    }

    /// <summary>
    /// Selected items can be enumerated, or read by position through the Url and FileName getters.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("AD3F7818-80C1-4D9C-9303-F7C7B4858819")]
    public interface IFileDialogSelectedItems : IEnumerable
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Url and FileName are parameterized properties declared as SpecialName get_ methods, each
        /// taking the same int index and returning a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [SpecialName, DispId(0x3ad69), MethodImpl(MethodImplOptions.InternalCall)]
        string get_Url([In] int index);
        [SpecialName, DispId(0x3ad6a), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_FileName([In] int index);
    }
}
