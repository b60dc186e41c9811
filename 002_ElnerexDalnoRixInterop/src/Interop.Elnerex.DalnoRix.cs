/*
 * Declares nine COM-imported dual interfaces through which managed code calls into an external COM
 * server. The CLR builds runtime-callable wrappers from these declarations, so none of the members
 * has a managed body. Calls bind either through the vtable, in declaration order, or late through
 * IDispatch by each member's DispId. Three of the interfaces are collections that hand out an
 * enumerator under DispId -4, so foreach can walk them. Several members take or return other
 * interfaces from this namespace, which lets callers move from one object to another. Strings
 * cross as BSTRs and object arguments as VARIANTs.
 */
namespace Elnerex.DalnoRix.Interop {
    
    
    /// <summary>
    /// The GUID is the interface identifier the runtime passes to QueryInterface, so it must equal
    /// the server's value exactly or the cast fails. The flags mark the interface as dual and
    /// non-extensible, meaning its IDispatch members are fixed. Because binding is early through
    /// the vtable, moving, adding or removing a member shifts every later slot and silently calls
    /// the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("BC65D297-6E26-4D5F-98A8-613AD6C7B106")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual))]
    public interface IFileLink : IWorkspaceItemLink {
        
        /// <summary>
        /// The namespace string is marshaled as a BSTR. The bool result uses the default
        /// COM-interface marshaling for bool, which is VARIANT_BOOL. Like every method here without
        /// PreserveSig, a failing HRESULT from the server surfaces as an exception instead of a
        /// return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2101)]
        bool ContainsAttributesNamespace([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string NamespaceUri);

        /// <summary>
        /// Takes no arguments and returns nothing, so the only signal of failure is the HRESULT,
        /// which the runtime turns into an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2102)]
        void Delete();

        /// <summary>
        /// Declared separately from Delete with its own DispId, so late-bound callers reach it by
        /// 2103 and early-bound callers by its vtable position after Delete.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2103)]
        void Destroy();

        /// <summary>
        /// The returned CustomAttributes is marshaled as an interface pointer, so the caller
        /// receives a wrapper over the server's object and not a managed copy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2104)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CustomAttributes GetAttributes([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string NamespaceUri);

        /// <summary>
        /// The object parameter is marshaled as a VARIANT. Visible is optional; a caller who omits
        /// it gets true compiled into the call site, so changing the default here affects only code
        /// that is recompiled.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2105)]
        void Open(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ClientState, 
                    [System.Runtime.InteropServices.InAttribute()] bool Visible = true);

        /// <summary>
        /// Paired by name with Delete above but placed later in the vtable, so the two are not
        /// adjacent slots; keep the declaration order as it is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2106)]
        void Undelete();

        /// <summary>
        /// CopyTo, MoveTo and ShareWith share one signature: a target WorkspaceLink, a host
        /// interface and a VARIANT client state. They differ only in DispId and vtable slot, so
        /// swapping two of them would route calls to the wrong operation without any compile error.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2107)]
        void CopyTo(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WorkspaceLink pWorkspaceLink, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ClientState);

        /// <summary>
        /// Same parameter list and marshaling as CopyTo; only its DispId of 2108 and its vtable
        /// slot distinguish it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2108)]
        void MoveTo(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WorkspaceLink pWorkspaceLink, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ClientState);

        /// <summary>
        /// Same parameter list and marshaling as CopyTo and MoveTo, reached through DispId 2109.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2109)]
        void ShareWith(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WorkspaceLink pWorkspaceLink, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ClientState);

        /// <summary>
        /// The four methods that follow use a separate DispId range starting at 100, yet they still
        /// sit after the 2101 to 2109 methods in the vtable. DispIds govern late binding only,
        /// while vtable order follows declaration order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        void CheckIn([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ClientState);

        /// <summary>
        /// Takes the same host and VARIANT client-state pair as CheckIn, with DispId 101.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        void CheckOut([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ClientState);

        /// <summary>
        /// Same host and VARIANT client-state pair, with DispId 102.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        void DiscardCheckout([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ClientState);

        /// <summary>
        /// Same host and VARIANT client-state pair, with DispId 103. Note that it has no Visible
        /// argument, unlike Open.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        void CheckOutAndOpen([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ClientState);
    }

    /// <summary>
    /// A collection interface. Deriving from IEnumerable lets C# foreach iterate it through the
    /// redeclared GetEnumerator below.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("B0C5BB66-D4B0-4F60-9C60-B4311574F972")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual))]
    public interface IFileLinks : System.Collections.IEnumerable {

        /// <summary>
        /// DispId -4 is the standard COM identifier for the new-enumerator member. The custom
        /// marshaler wraps the server's IEnumVARIANT as a managed IEnumerator. FRestricted hides
        /// the member from type-library browsers and scripting, and "new" replaces
        /// IEnumerable.GetEnumerator so foreach goes through this marshaled version.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Looks up an entry by the item id passed as a BSTR and returns it as a FileLink interface
        /// pointer. What comes back when nothing matches depends on the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        FileLink FindByFileId([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ItemId);

        /// <summary>
        /// Same shape as FindByFileId but takes a link id. The two lookups differ only in DispId
        /// and in which string the server matches against.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        FileLink FindByFileLinkId([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string LinkId);
    }
    
    /// <summary>
    /// The GUID and dual flags bind this interface the same way as the others; its five members
    /// occupy vtable slots in the order shown.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("61491B47-125A-4AB8-AA52-3C78ED6B1A4D")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual))]
    public interface IFilter {

        /// <summary>
        /// The enum argument is marshaled as its underlying integer value, so enum member values
        /// must match the server's numbering.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        void FilterSelectedTopics([System.Runtime.InteropServices.InAttribute()] MmTopicFilterOption filterOption);

        /// <summary>
        /// Takes no arguments; a failure is reported only as an exception raised from the HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        void RevealFilteredTopics();

        /// <summary>
        /// Takes the view filter as a plain int, not as an enum type, so callers pass combined flag
        /// values directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        void SetViewFilter([System.Runtime.InteropServices.InAttribute()] int MmViewFilterFlags);

        /// <summary>
        /// The int is the [out, retval] value of the native method, which the runtime turns into
        /// the managed return value. It pairs with SetViewFilter as the matching read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        int GetViewFilter();

        /// <summary>
        /// Its DispId 60101 lies far outside this interface's 100 to 103 range, but it is still the
        /// fifth vtable slot because it is declared last.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60101)]
        void ContinueFilterSelectedTopics([System.Runtime.InteropServices.InAttribute()] MmTopicFilterOption filterOption);
    }
    
    /// <summary>
    /// An interface with a single member, Delete, bound by vtable slot and DispId 100.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("7C566C01-A560-4283-BCAF-83C7CF4199F9")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual))]
    public interface IFormula {

        /// <summary>
        /// A failed HRESULT from the server becomes a managed exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        void Delete();
    }
    
    /// <summary>
    /// A collection interface with the same enumerator pattern as IFileLinks, plus members that add
    /// and remove entries.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("5646F5A2-B4D8-42CE-B4EB-4EEF63AAC05A")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual))]
    public interface IFormulas : System.Collections.IEnumerable {

        /// <summary>
        /// Same DispId -4 enumerator as the other collections, marshaled from IEnumVARIANT to
        /// IEnumerator so foreach works.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// The text is sent as a BSTR, and the new entry comes back as a Formula interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Formula AddFormula([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pText);

        /// <summary>
        /// The int index is passed as is. Its base and the response to an index out of range are
        /// defined by the server, and an out-of-range error would surface as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        void RemoveFormula([System.Runtime.InteropServices.InAttribute()] int index);

        /// <summary>
        /// Takes no arguments and is declared after RemoveFormula, giving it the next vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        void RemoveAll();
    }
    
    /// <summary>
    /// Declares topics to include and link areas to add, then export and image-map calls. Every
    /// member takes its arguments by value except GetImageSize, which writes results back through
    /// ref parameters.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("75C4ADD4-DB32-4BF5-8DFC-4BEFBE59398D")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual))]
    public interface IGraphicExport {

        /// <summary>
        /// Takes a Topic interface pointer, so the argument must be an object obtained from the
        /// same COM server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        void AddTopic([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Topic pTopic);

        /// <summary>
        /// Like AddTopic, with an extra levelOfDetail int passed unchanged to the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        void AddCustomizedTopic([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Topic pTopic, 
                    [System.Runtime.InteropServices.InAttribute()] int levelOfDetail);

        /// <summary>
        /// Two Color interface pointers, an int width and an enum dash style follow the topic. The
        /// argument order must match the native signature, because positional marshaling does not
        /// check names.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        void AddTopicWithFrame([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Topic pTopic, 
                    [System.Runtime.InteropServices.InAttribute()] int frameLevel, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Color pFillColor, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Color pLineColor, 
                    [System.Runtime.InteropServices.InAttribute()] int LineWidth, 
                    [System.Runtime.InteropServices.InAttribute()] MmLineDashStyle lineStyle);

        /// <summary>
        /// Combines AddCustomizedTopic and AddTopicWithFrame. levelOfDetail comes before
        /// frameLevel, so passing the two ints in the wrong order compiles but sends swapped
        /// values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        void AddCustomizedTopicWithFrame([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Topic pTopic, 
                    [System.Runtime.InteropServices.InAttribute()] int levelOfDetail, 
                    [System.Runtime.InteropServices.InAttribute()] int frameLevel, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Color pFillColor, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Color pLineColor, 
                    [System.Runtime.InteropServices.InAttribute()] int LineWidth, 
                    [System.Runtime.InteropServices.InAttribute()] MmLineDashStyle lineStyle);

        /// <summary>
        /// theZoomFactor is a 4-byte float. The last three parameters are optional, and omitting
        /// them compiles true, 0 and 0 into the call site.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        void ExportZoomed([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pFileName, 
                    [System.Runtime.InteropServices.InAttribute()] MmGraphicType graphicType, 
                    [System.Runtime.InteropServices.InAttribute()] float theZoomFactor, 
                    [System.Runtime.InteropServices.InAttribute()] bool useHighColorResolution = true, 
                    [System.Runtime.InteropServices.InAttribute()] int maximumWidth = 0, 
                    [System.Runtime.InteropServices.InAttribute()] int maximumHeight = 0);

        /// <summary>
        /// The two optional bools default to true when omitted. The required width and height ints
        /// are sent as given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        void ExportSized([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pFileName, 
                    [System.Runtime.InteropServices.InAttribute()] MmGraphicType graphicType, 
                    [System.Runtime.InteropServices.InAttribute()] int fixedWidth, 
                    [System.Runtime.InteropServices.InAttribute()] int fixedHeight, 
                    [System.Runtime.InteropServices.InAttribute()] bool useHighColorResolution = true, 
                    [System.Runtime.InteropServices.InAttribute()] bool fitToGraphic = true);

        /// <summary>
        /// Takes no arguments and occupies the slot between ExportSized and AddLink.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        void Reset();

        /// <summary>
        /// The href, alt text and extra strings each cross as a BSTR. Only pExtra is optional, and
        /// its declared default is substituted by the compiler when the caller omits it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        void AddLink([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Topic pTopic, 
                    [System.Runtime.InteropServices.InAttribute()] MmLinkType Type, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pHref, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pAlt, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pExtra = "");

        /// <summary>
        /// Both the map id argument and the result are BSTRs. The result is freed by the marshaler
        /// after it is copied into a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetImageMap([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pMapId);

        /// <summary>
        /// The two ref ints are marshaled as pointers, so the server can write the width and height
        /// back into the caller's variables. For example, if both hold 0 before the call, they hold
        /// whatever values the server stored afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        void GetImageSize(
                    ref int pWidth, 
                    ref int pHeight);
    }
    
    /// <summary>
    /// Mixes methods with a read-only and a read-write property. Each property accessor is a
    /// separate vtable slot placed in declaration order.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1DE5028B-0373-47F9-AC2F-F863AE289127")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual))]
    public interface IHyperlink {

        /// <summary>
        /// Takes no arguments; errors arrive only as exceptions raised from the HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        void Follow();

        /// <summary>
        /// DispId 101 here belongs to this interface only. Identical DispIds on other interfaces do
        /// not conflict, because dispatch ids are resolved per interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        void Delete();

        /// <summary>
        /// The path is a BSTR and the graphic type an enum marshaled as an int, the same pair that
        /// IIcon.Save takes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10100)]
        void SaveIcon(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pPath, 
                    [System.Runtime.InteropServices.InAttribute()] MmGraphicType graphicType);

        /// <summary>
        /// The bool is marshaled as VARIANT_BOOL and has no default, so every caller must pass it
        /// explicitly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(200001)]
        void Open([System.Runtime.InteropServices.InAttribute()] bool allowInterruptionByUi);

        /// <summary>
        /// Only a getter is declared, so assigning Address does not compile. The BSTR result
        /// becomes a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(300101)]
        string Address { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// The getter and setter share DispId 300102 as the COM propget and propput pair. The
        /// setter's value is an in-only VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(300102)]
        bool Absolute { get; [param: System.Runtime.InteropServices.InAttribute()] set; }
    }
    
    /// <summary>
    /// A collection with the same enumerator pattern as IFileLinks and IFormulas, plus members that
    /// add, remove and reorder entries by index.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("8A91D47C-544E-4BE9-A776-2DE0660B8114")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual))]
    public interface IHyperlinks : System.Collections.IEnumerable {

        /// <summary>
        /// DispId -4 with the enumerator custom marshaler, so foreach over this collection receives
        /// the server's items wrapped as managed objects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Takes an address BSTR and returns the new entry as a Hyperlink interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Hyperlink AddHyperlink([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pAddress);

        /// <summary>
        /// The label goes as a BSTR. pAddress is optional, and its default is compiled into callers
        /// that omit it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Hyperlink AddHyperlinkToTopic([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pTopicLabel, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pAddress = "");

        /// <summary>
        /// Same as AddHyperlinkToTopic, except the topic is identified by a GUID string, which is
        /// passed as a BSTR and not as a System.Guid.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Hyperlink AddHyperlinkToTopicByGuid([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pTopicGuid, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pAddress = "");

        /// <summary>
        /// The DispIds skip 103. Vtable slots still follow declaration order, so Remove directly
        /// follows AddHyperlinkToTopicByGuid.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        void Remove([System.Runtime.InteropServices.InAttribute()] int index);

        /// <summary>
        /// Takes an int index like Remove; the server checks the range and reports a failure
        /// through the HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        void MoveToTop([System.Runtime.InteropServices.InAttribute()] int index);
    }
    
    /// <summary>
    /// An interface with two members that write out or drop a single icon.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1C78CA9C-D26D-42FA-97F8-34A892844313")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual))]
    public interface IIcon {

        /// <summary>
        /// The path and enum pair matches IHyperlink.SaveIcon, sent as a BSTR and an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pPath, 
                    [System.Runtime.InteropServices.InAttribute()] MmGraphicType graphicType);

        /// <summary>
        /// The last vtable slot in this interface; a failing HRESULT becomes an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        void Delete();
    }
}
