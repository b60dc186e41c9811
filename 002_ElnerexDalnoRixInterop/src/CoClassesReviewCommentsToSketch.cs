/*
 * Declares COM coclass wrappers that let managed code create and call objects in a COM type
 * library: review comments, revisions, ribbon tabs and groups, the selection, topic shapes and
 * sketches. Each member is virtual extern with InternalCall, so it has no managed body; the
 * runtime forwards each call to the COM object. The MarshalAs attributes decide how values cross
 * that boundary: strings as BSTRs, object parameters as VARIANTs, and returned interface pointers
 * as runtime callable wrappers. The collection classes expose a DispId -4 enumerator through a
 * custom marshaler so that foreach works on them. None of the classes holds managed fields.
 */
namespace Elnerex.DalnoRix.Interop
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using stdole;

    /// <summary>
    /// With ComImport, `new ReviewCommentsClass()` creates the COM object registered under this
    /// Guid, and FCanCreate marks the class as creatable. ClassInterfaceType.None means no class
    /// interface is generated, so the members can only be reached through the interfaces listed on
    /// the class.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("A1912AB0-488C-4418-A380-8718A89629C9"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ReviewCommentsClass : IReviewComments, ReviewComments, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard enumerator member. The COM side hands back an IEnumVARIANT,
        /// and EnumeratorToEnumVariantMarshaler wraps it as an IEnumerator so that foreach can walk
        /// the collection. FRestricted hides the member from type browsers and scripting clients.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// Returns the new entry as a ReviewComment interface wrapper. If the caller omits the
        /// author, an empty BSTR is sent. If the caller omits Date, the tick count in
        /// DateTimeConstant is filled in at the call site, so the COM side always receives a
        /// concrete date.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ReviewComment Add([In, MarshalAs(UnmanagedType.BStr)] string pText, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string pAuthorName, [In, Optional, DateTimeConstant(599264352000000000L)] DateTime Date);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
        public virtual extern void RemoveAll();
    }

    /// <summary>
    /// A single revision, as handed out by the Create and Find methods of RevisionsClass.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("78D09C33-0149-400A-8411-8C144F9762C3"), ClassInterface(ClassInterfaceType.None)]
    public class RevisionClass : IRevision, Revision
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        public virtual extern void Delete();

        /// <summary>
        /// ClientState is marshaled as a VARIANT, so any boxed value or null can be passed through
        /// unchanged. The host must be a COM-visible ITeamApplicationAsyncHost. Visible becomes
        /// true when it is omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
        public virtual extern void Open([In, MarshalAs(UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [In, MarshalAs(UnmanagedType.Struct)] object ClientState, [In] bool Visible = true);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
        public virtual extern void Revert();
    }

    /// <summary>
    /// An enumerable collection of revisions that also creates new ones. Lookups go either by a
    /// string id or by an integer version number.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("723BBF02-74B4-4DC6-8072-127A796FE3D8")]
    public class RevisionsClass : IRevisions, Revisions, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// The comment text is sent as a BSTR, and the new revision comes back as a Revision
        /// interface wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Revision Create([In, MarshalAs(UnmanagedType.BStr)] string Comments);

        /// <summary>
        /// Looks up by string id. FindByVersion, below, looks up by an int passed by value. The two
        /// are separate COM members with their own DispIds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Revision FindByRevisionId([In, MarshalAs(UnmanagedType.BStr)] string revisionId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Revision FindByVersion([In] int versionNumber);
    }

    /// <summary>
    /// The ribbon as a whole. Its DispIds sit in the 70100 range, like those of the ribbon group
    /// and tab collections.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("23F06114-D087-4FC6-B364-74FAF940359E"), ClassInterface(ClassInterfaceType.None)]
    public class RibbonClass : IRibbon, Ribbon
    {
        /// <summary>
        /// The Command argument crosses as an interface pointer. Because this is a COM interface
        /// member, the bool result is marshaled from VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70100)]
        public virtual extern bool ContainsCommand([In, MarshalAs(UnmanagedType.Interface)] Command pCommand);

        /// <summary>
        /// A read-only property. The MarshalAs on the getter's return turns the interface pointer
        /// into a RibbonTabs wrapper.
        /// </summary>
        [DispId(70101)]
        public virtual extern RibbonTabs Tabs { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// A single ribbon group. Delete acts on this group itself, and GroupControls returns its
    /// controls collection.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("6D948999-F9B8-4719-A31C-FAA7456E2A6E")]
    public class RibbonGroupClass : IRibbonGroup, RibbonGroup
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70100)]
        public virtual extern void Delete();

        [DispId(70101)]
        public virtual extern Controls GroupControls { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// An enumerable collection of ribbon groups, with insertion at an index and lookup by Uri.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("3A75A292-5AF3-466E-9689-F584A0782284"), ClassInterface(ClassInterfaceType.None)]
    public class RibbonGroupsClass : IRibbonGroups, RibbonGroups, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// Index is passed by value, and the three strings are passed as BSTRs. The Uri given here
        /// is the key that FindRibbonGroupByUri matches later.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70100)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RibbonGroup Add([In] int index, [In, MarshalAs(UnmanagedType.BStr)] string DisplayName, [In, MarshalAs(UnmanagedType.BStr)] string Uri, [In, MarshalAs(UnmanagedType.BStr)] string collapsedImagePath);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(70101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RibbonGroup FindRibbonGroupByUri([In, MarshalAs(UnmanagedType.BStr)] string Uri);
    }

    /// <summary>
    /// An enumerable collection of ribbon tabs. It is built the same way as RibbonGroupsClass, but
    /// its members return the ribbonTab type.
    /// </summary>
    [ComImport, Guid("E11EBB0D-8FD2-42A4-BB7F-EFCBB245CB1A"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RibbonTabsClass : IRibbonTabs, RibbonTabs, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(70100)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ribbonTab Add([In] int index, [In, MarshalAs(UnmanagedType.BStr)] string DisplayName, [In, MarshalAs(UnmanagedType.BStr)] string Uri);

        /// <summary>
        /// Offers two lookups: by an MmRibbonTab enum value passed by value, or, in the next
        /// member, by a Uri string. Each has its own DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ribbonTab FindRibbonTab([In] MmRibbonTab ribbonTab);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(70102)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ribbonTab FindRibbonTabByUri([In, MarshalAs(UnmanagedType.BStr)] string Uri);
    }

    /// <summary>
    /// The current selection of document objects. Its members cover membership edits, clipboard
    /// operations with matching Can checks, and read-only state flags.
    /// </summary>
    [ComImport, Guid("1DA24A94-4DE2-4A44-9359-C9C75C5E6D42"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SelectionClass : ISelection, Selection, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// A parameterized property getter, exposed as a method because C# cannot declare a named
        /// indexed property. SpecialName and the get_ prefix keep it bound to DispId 40.
        /// ContainsObject takes the same argument but is a separate member with DispId 52001.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(40)]
        public virtual extern bool get_HasObject([In, MarshalAs(UnmanagedType.Interface)] IDocumentObject pObject);

        /// <summary>
        /// Add, Set and Remove each take a single IDocumentObject interface pointer. RemoveAll
        /// takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IDocumentObject pObject);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
        public virtual extern void Set([In, MarshalAs(UnmanagedType.Interface)] IDocumentObject pObject);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Interface)] IDocumentObject pObject);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
        public virtual extern void RemoveAll();

        /// <summary>
        /// pClipboard is a VARIANT. If the caller omits it, a boxed int 0 is sent. Each of Cut,
        /// Copy and Paste has a matching CanCut, CanCopy or CanPaste that takes the same optional
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(51101)]
        public virtual extern void Cut([In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object pClipboard);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(51102)]
        public virtual extern void Copy([In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object pClipboard);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(51103)]
        public virtual extern void Paste([In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object pClipboard);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(51104)]
        public virtual extern bool CanCut([In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object pClipboard);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(51105)]
        public virtual extern bool CanCopy([In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object pClipboard);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(51106)]
        public virtual extern bool CanPaste([In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object pClipboard);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(52001)]
        public virtual extern bool ContainsObject([In, MarshalAs(UnmanagedType.Interface)] IDocumentObject pObject);

        /// <summary>
        /// The MmPasteSpecialPriority enum is passed by value ahead of the optional clipboard
        /// VARIANT, and CanPasteSpecial mirrors this signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60102)]
        public virtual extern void PasteSpecial([In] MmPasteSpecialPriority pastePriority, [In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object pClipboard);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(60103)]
        public virtual extern bool CanPasteSpecial([In] MmPasteSpecialPriority pastePriority, [In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object pClipboard);

        /// <summary>
        /// PrimaryTopic and the four bool flags below are read-only properties, numbered 300101
        /// through 300105.
        /// </summary>
        [DispId(300101)]
        public virtual extern Topic PrimaryTopic { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(300102)]
        public virtual extern bool IsMultiple { get; }

        [DispId(300103)]
        public virtual extern bool HasTopic { get; }

        [DispId(300104)]
        public virtual extern bool IsEmpty { get; }

        [DispId(300105)]
        public virtual extern bool IsValid { get; }
    }

    /// <summary>
    /// Shape settings for three kinds of topic: standard, floating and callout. Each Get/Set pair
    /// handles all three in one call. Getters return their values through out parameters, and
    /// setters take the same three values in the same order.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("73A824EE-6999-4E2F-B9C4-D2F1502B700C")]
    public class ShapeClass : IShape, Shape
    {
        /// <summary>
        /// The three out values are written by the COM call, so the caller can pass variables that
        /// have not been initialized.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        public virtual extern void GetTypes(out MmStandardTopicShape pStandardType, out MmFloatingTopicShape pFloatingType, out MmCalloutTopicShape pCalloutType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
        public virtual extern void SetTypes([In] MmStandardTopicShape standardType, [In] MmFloatingTopicShape floatingType, [In] MmCalloutTopicShape calloutType);

        /// <summary>
        /// Margins are floats. The top, bottom, left and right pairs use consecutive DispIds from
        /// 102 to 109, with the even number for Get and the odd number for Set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
        public virtual extern void GetTopMargins(out float pStandardTopicMargin, out float pFloatingTopicMargin, out float pCalloutTopicMargin);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
        public virtual extern void SetTopMargins([In] float standardTopicMargin, [In] float floatingTopicMargin, [In] float calloutTopicMargin);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
        public virtual extern void GetBottomMargins(out float pStandardTopicMargin, out float pFloatingTopicMargin, out float pCalloutTopicMargin);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(105)]
        public virtual extern void SetBottomMargins([In] float standardTopicMargin, [In] float floatingTopicMargin, [In] float clloutTopicMargin);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(106)]
        public virtual extern void GetLeftMargins(out float pStandardTopicMargin, out float pFloatingTopicMargin, out float pCalloutTopicMargin);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(107)]
        public virtual extern void SetLeftMargins([In] float standardTopicMargin, [In] float floatingTopicMargin, [In] float calloutTopicMargin);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(108)]
        public virtual extern void GetRightMargins(out float pStandardTopicMargin, out float pFloatingTopicMargin, out float pCalloutTopicMargin);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(109)]
        public virtual extern void SetRightMargins([In] float standardTopicMargin, [In] float floatingTopicMargin, [In] float calloutTopicMargin);

        /// <summary>
        /// The file names are sent as BSTRs in the order standard, floating, callout, the same
        /// order the margin methods use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        public virtual extern void LoadImages([In, MarshalAs(UnmanagedType.BStr)] string pStandardTopicShapeFileName, [In, MarshalAs(UnmanagedType.BStr)] string pFloatingTopicShapeFileName, [In, MarshalAs(UnmanagedType.BStr)] string pCalloutTopicShapeFileName);

        /// <summary>
        /// The graphic type comes first, then the three file names in the same order as LoadImages.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
        public virtual extern void SaveImages([In] MmGraphicType Type, [In, MarshalAs(UnmanagedType.BStr)] string pStandardTopicShapeFileName, [In, MarshalAs(UnmanagedType.BStr)] string pFloatingTopicShapeFileName, [In, MarshalAs(UnmanagedType.BStr)] string pCalloutTopicShapeFileName);

        /// <summary>
        /// Returns one automatic flag for each of the three topic kinds through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(112)]
        public virtual extern void GetAutomatic(out bool pIsStandardTopicAutomatic, out bool pIsFloatingTopicAutomatic, out bool pIsCalloutTopicAutomatic);

        /// <summary>
        /// Takes no arguments, unlike the other setters, so through this wrapper it cannot target
        /// one topic kind on its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(113)]
        public virtual extern void SetAutomatic();
    }

    /// <summary>
    /// A sketch, with a delete method and two ways to save it to a file path in a chosen graphic
    /// type.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("C22AE842-C045-4F9A-99BE-037F982319FB")]
    public class SketchClass : ISketch, Sketch
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60100)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.BStr)] string pPath, [In] MmGraphicType graphicType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(60101)]
        public virtual extern void Delete();

        /// <summary>
        /// Behaves like Save, with Width and Height added as ints passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60102)]
        public virtual extern void SaveWithSize([In, MarshalAs(UnmanagedType.BStr)] string pPath, [In] MmGraphicType graphicType, [In] int Width, [In] int Height);
    }
}
