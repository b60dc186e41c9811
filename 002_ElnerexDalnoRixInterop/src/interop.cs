/*
 * Binds COM coclasses to managed classes so .NET code can create and call COM objects for lockable
 * documents, map markers and their groups, map parts, shortcuts, team members and a service
 * account. Each class is marked ComImport with its CLSID in Guid, so `new` on it makes COM create
 * the object. Every method is extern with InternalCall, so the runtime sends the call through the
 * COM interface the class implements instead of running managed code. MarshalAs attributes fix the
 * wire form of each value: strings go as BSTR, object arguments as VARIANT, and returned objects
 * as COM interface pointers that the runtime wraps. The collection classes expose DISPID -4
 * enumerators so foreach can walk them, and MapPartClass turns COM connection-point events into
 * .NET events.
 */
namespace Elnerex.DalnoRix.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    using System.Collections;
    
    
    /// <summary>
    /// Interface defining Lockable Document methods.
    /// </summary>
    [ComImport()]
    [Guid("6E3E803F-1852-4F32-85A6-E895502E5019")]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class LockableDocumentClass : ILockableDocument, LockableDocument {
        
        /// <summary>
        /// Late-bound IDispatch callers reach this method by DISPID 100, so the number has to match
        /// the server's type library or they land on the wrong member. pHost goes as a COM
        /// interface pointer, and ClientState is converted from object to a VARIANT, so any value
        /// the marshaler can turn into a VARIANT may be passed.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void BreakLock([In, MarshalAs(UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [In, MarshalAs(UnmanagedType.Struct)] object ClientState);

        /// <summary>
        /// Takes the same pHost and ClientState pair as BreakLock and UnlockDocument. The three
        /// DISPIDs 100, 101 and 102 are distinct, which IDispatch lookup needs in order to tell the
        /// three methods apart.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LockDocument([In, MarshalAs(UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [In, MarshalAs(UnmanagedType.Struct)] object ClientState);

        /// <summary>
        /// Unlike the other two lock methods, this one returns nothing from the managed side; the
        /// only outputs are whatever the COM object does with pHost and ClientState.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlockDocument([In, MarshalAs(UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [In, MarshalAs(UnmanagedType.Struct)] object ClientState);
    }
    
    /// <summary>
    /// Defines a MapMarker object.
    /// </summary>
    [ComImport()]
    [Guid("051B68C2-CF15-438B-A554-754BB2AFCD28")]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MapMarkerClass : IMapMarker, MapMarker {
        
        /// <summary>
        /// DISPID 51101 also appears on MapMarkerGroupClass.Delete,
        /// MapMarkerGroupsClass.AddIconMarkerGroup and MapPartClass.RefreshTopic. Dispatch ids are
        /// scoped to each interface, so this reuse does not make the calls collide.
        /// </summary>
        [DispId(51101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Delete();
        
        /// <summary>
        /// The namespace URI is sent as a BSTR, and the CustomAttributes result comes back as an
        /// interface pointer wrapped by the runtime. MapMarkerGroupClass declares this same pair of
        /// attribute methods with the same DISPIDs, 100101 and 100102.
        /// </summary>
        [DispId(100101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CustomAttributes GetAttributes([In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);
        
        /// <summary>
        /// The bool return has no MarshalAs, so COM interop's default applies: the server's
        /// VARIANT_BOOL is converted to a managed bool.
        /// </summary>
        [DispId(100102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ContainsAttributesNamespace([In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);
        
        /// <summary>
        /// graphicType crosses the boundary as the integer value of the MmGraphicType enum. Nothing
        /// in the managed layer checks pPath before it is sent as a BSTR.
        /// </summary>
        [DispId(100103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveIcon([In, MarshalAs(UnmanagedType.BStr)] string pPath, [In] MmGraphicType graphicType);
    }
    
    /// <summary>
    /// Defines a MapMarkerColor object.
    /// </summary>
    [ComImport()]
    [Guid("63292F54-079F-4832-AEE0-952371DA88FE")]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MapMarkerColorClass : IMapMarkerColor, MapMarkerColor {
        
        /// <summary>
        /// The COM method fills the four out bytes, each one channel from 0 to 255. The getter sits
        /// at DISPID 100, while both setters use the 211101 range.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetARGB(out byte pAlpha, out byte pRed, out byte pGreen, out byte pBlue);
        
        /// <summary>
        /// Takes the channels in the same alpha, red, green, blue order that GetARGB returns them.
        /// Values read with GetARGB can therefore be passed straight back here.
        /// </summary>
        [DispId(211101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetARGB([In] byte alpha, [In] byte red, [In] byte green, [In] byte blue);
        
        /// <summary>
        /// The int is passed by value with no conversion in the managed layer; the COM object alone
        /// decides how it maps to the color.
        /// </summary>
        [DispId(211102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetValue([In] int Value);
    }
    
    /// <summary>
    /// Defines a MapMarkerGroup object.
    /// </summary>
    [ComImport()]
    [Guid("4A3F5BC1-B48D-4EE5-A4F2-1325B08A9270")]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MapMarkerGroupClass : IMapMarkerGroup, MapMarkerGroup, IEnumerable {
        
        /// <summary>
        /// DISPID -4 is DISPID_NEWENUM. The COM object returns an IEnumVARIANT, and
        /// EnumeratorToEnumVariantMarshaler wraps it as an IEnumerator, which is what lets foreach
        /// run over the group through IEnumerable. FRestricted hides the member from type-library
        /// browsers and scripting.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Uses the same DISPID 51101 as MapMarkerClass.Delete, but it is bound through this
        /// class's own interface.
        /// </summary>
        [DispId(51101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Delete();
        
        /// <summary>
        /// Each Add*Marker method sends a BSTR label plus one value for its marker kind and returns
        /// the new marker as a MapMarker interface. The Color argument goes as an interface
        /// pointer, so a null reference is sent as a null pointer.
        /// </summary>
        [DispId(51102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapMarker AddFillColorMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel, [In, MarshalAs(UnmanagedType.Interface)] Color pFillColor);
        
        /// <summary>
        /// Has the same signature as AddFillColorMarker; only the DISPID and the role of the color
        /// differ, so swapping the two calls compiles without complaint.
        /// </summary>
        [DispId(51103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapMarker AddTextColorMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel, [In, MarshalAs(UnmanagedType.Interface)] Color pTextColor);
        
        /// <summary>
        /// MmTaskPriority is sent as its plain integer value, with no managed check that it names a
        /// defined member.
        /// </summary>
        [DispId(51104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapMarker AddPriorityMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel, [In] MmTaskPriority Priority);
        
        /// <summary>
        /// Percentage is an int sent as-is; the managed declaration sets no range on it.
        /// </summary>
        [DispId(51105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapMarker AddPercentageCompleteMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel, [In] int Percentage);
        
        /// <summary>
        /// MmStockIcon is marshaled as an integer enum, the same kind FindStockIconMarker on
        /// MapMarkerGroupsClass takes for lookup.
        /// </summary>
        [DispId(51106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapMarker AddStockIconMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel, [In] MmStockIcon Icon);
        
        /// <summary>
        /// pFileName is a BSTR path that goes across without any managed check for whether the file
        /// exists.
        /// </summary>
        [DispId(51107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapMarker AddCustomIconMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel, [In, MarshalAs(UnmanagedType.BStr)] string pFileName);
        
        [DispId(51108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapMarker AddResourceMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel);
        
        [DispId(51109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapMarker AddCategoryMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel);
        
        /// <summary>
        /// DISPID 60100 is outside the 51101–51109 run used by the other Add methods;
        /// AddTextLabelMarkerGroup on MapMarkerGroupsClass uses the same id.
        /// </summary>
        [DispId(60100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapMarker AddTextLabelMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel);
        
        [DispId(100101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CustomAttributes GetAttributes([In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);
        
        [DispId(100102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ContainsAttributesNamespace([In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);
    }
    
    /// <summary>
    /// Defines a MapMarkerGroups collection.
    /// </summary>
    [ComImport()]
    [Guid("4654230B-7C2F-4DEA-9D0B-55E7AB33C4FD")]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MapMarkerGroupsClass : IMapMarkerGroups, MapMarkerGroups, IEnumerable {
        
        /// <summary>
        /// Uses the same DISPID -4 enumerator pattern as MapMarkerGroupClass, so foreach over the
        /// groups collection yields the items the COM side enumerates.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Returns the new group as a MapMarkerGroup interface, on which the Add*Marker methods can
        /// then be called.
        /// </summary>
        [DispId(51101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapMarkerGroup AddIconMarkerGroup([In, MarshalAs(UnmanagedType.BStr)] string pName);
        
        /// <summary>
        /// Selects an existing group by MmMapMarkerGroupType, sent as an integer, rather than
        /// creating one by name.
        /// </summary>
        [DispId(51102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapMarkerGroup GetMandatoryMarkerGroup([In] MmMapMarkerGroupType Type);
        
        [DispId(60100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapMarkerGroup AddTextLabelMarkerGroup([In, MarshalAs(UnmanagedType.BStr)] string pName);
        
        /// <summary>
        /// If the COM method returns a null interface pointer, the caller gets a null reference, so
        /// results must be checked before use.
        /// </summary>
        [DispId(200001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapMarker FindStockIconMarker([In] MmStockIcon Icon);
        
        /// <summary>
        /// pSignature is matched on the COM side; the managed layer only converts it to a BSTR.
        /// </summary>
        [DispId(200002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapMarker FindCustomIconMarker([In, MarshalAs(UnmanagedType.BStr)] string pSignature);
    }
    
    /// <summary>
    /// Defines a MapPart object.
    /// </summary>
    [ComImport()]
    [Guid("49379807-A115-4B2C-B1A4-494DEABE5AAB")]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Elnerex.DalnoRix.Interop.IMapPartEvents\0\0")]
    public class MapPartClass : IMapPart, MapPart, IMapPartEvents_Event {
        /// <summary>
        /// ComSourceInterfaces names IMapPartEvents in a null-separated list ending in a double
        /// null. When the first handler is added to one of these events, the runtime subscribes to
        /// the object's connection point and routes COM callbacks to the delegates. Removing the
        /// last handler unsubscribes.
        /// </summary>
        public virtual extern event IMapPartEvents_AfterRefreshEventHandler AfterRefresh;
        public virtual extern event IMapPartEvents_BeforeRefreshEventHandler BeforeRefresh;
        public virtual extern event IMapPartEvents_GetRefreshOptionsEventHandler GetRefreshOptions;
        public virtual extern event IMapPartEvents_IsMapPartTopicEventHandler IsMapPartTopic;
        public virtual extern event IMapPartEvents_RefreshEventHandler Refresh;
        public virtual extern event IMapPartEvents_SetRefreshOptionsEventHandler SetRefreshOptions;

        
        /// <summary>
        /// Commit takes no arguments, so any state it acts on lives inside the COM object.
        /// </summary>
        [DispId(3101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Commit();
        
        /// <summary>
        /// pTopic goes as an interface pointer; the same Topic type is the lookup key for
        /// MapPartsClass.FindMapPart.
        /// </summary>
        [DispId(51101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RefreshTopic([In, MarshalAs(UnmanagedType.Interface)] Topic pTopic);
    }
    
    /// <summary>
    /// Defines MapParts.
    /// </summary>
    [ComImport()]
    [Guid("7B40B059-FF81-4D06-805C-D572971442B1")]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MapPartsClass : IMapParts, MapParts, IEnumerable {
        
        /// <summary>
        /// Uses the standard DISPID -4 enumerator, marshaled to IEnumerator for foreach.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Creates a part from a BSTR name and returns it as a MapPart, whose events and Commit are
        /// declared on MapPartClass.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapPart Add([In, MarshalAs(UnmanagedType.BStr)] string pName);
        
        /// <summary>
        /// Looks up a part from a Topic interface; a null pointer result becomes a null reference.
        /// </summary>
        [DispId(51101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapPart FindMapPart([In, MarshalAs(UnmanagedType.Interface)] Topic pTopic);
    }
    
    /// <summary>
    /// Defines a MapShortcut object.
    /// </summary>
    [ComImport()]
    [Guid("6D2FF8E6-9686-426E-A128-307A6EEF4811")]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MapShortcutClass : IMapShortcut, MapShortcut {
        
        /// <summary>
        /// Dispatched at DISPID 100 on this interface, unrelated to the 51101 Delete ids on the
        /// marker classes.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Delete();
    }
    
    /// <summary>
    /// Defines a MapShortcutCollection collection.
    /// </summary>
    [ComImport()]
    [Guid("481BC67D-9DEF-4064-958E-20C7A8C2A83D")]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MapShortcutCollectionClass : IMapShortcutCollection, MapShortcutCollection, IEnumerable {
        
        /// <summary>
        /// Enumerates the shortcuts through the same IEnumVARIANT-to-IEnumerator marshaling as the
        /// other collections.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Delete sits at DISPID 100 on the collection itself, and Add follows at 101.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Delete();
        
        /// <summary>
        /// The default value for pName is compiled into each call site. Omitting it therefore sends
        /// a zero-length BSTR, not a null one.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapShortcut Add([In, MarshalAs(UnmanagedType.BStr)] string pPath, [In, MarshalAs(UnmanagedType.BStr)] string pName = "");
    }
    
    /// <summary>
    /// Defines a MapShortcutCollections collection.
    /// </summary>
    [ComImport()]
    [Guid("946741CC-B7B4-4D9B-B77B-9FE083367684")]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MapShortcutCollectionsClass : IMapShortcutCollections, MapShortcutCollections, IEnumerable {
        
        /// <summary>
        /// Uses the same enumerator pattern as the other collection classes.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Returns the created collection as a MapShortcutCollection, whose Add then takes a path
        /// and an optional name.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MapShortcutCollection Add([In, MarshalAs(UnmanagedType.BStr)] string pName);
    }
    
    /// <summary>
    /// Defines a Member object.
    /// </summary>
    [ComImport()]
    [Guid("79BE948B-A77E-4251-946F-C9CC721F38DA")]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MemberClass : IMember, Member {
        
        /// <summary>
        /// Remove is the only member and takes no arguments.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove();
    }
    
    /// <summary>
    /// Defines a Members collection.
    /// </summary>
    [ComImport()]
    [Guid("C17E0E26-8BED-4E55-BAD7-B3884E96D40F")]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MembersClass : IMembers, Members, IEnumerable {
        
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// TeamUser goes as an interface pointer and MmRole as an integer. pHost and ClientState
        /// follow the same interface-plus-VARIANT pattern as the LockableDocumentClass methods. The
        /// method returns nothing on the managed side.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] TeamUser pTeamUser, [In] MmRole Role, [In, MarshalAs(UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [In, MarshalAs(UnmanagedType.Struct)] object ClientState);
        
        /// <summary>
        /// Looks up a member by integer user id; a null pointer result arrives as a null reference.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Member FindByUserId([In] int UserId);
    }
    
    /// <summary>
    /// Represents a DalnoRix™ Service Account
    /// </summary>
    [ComImport()]
    [Guid("AAC46A56-8109-48C7-BFE2-D7257F82AC16")]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MjServiceAccountClass : IMjServiceAccount, MjServiceAccount, IMjServiceObject {
        
        /// <summary>
        /// Refresh and ShowInUI both return an MjServiceRequest interface rather than a direct
        /// result.
        /// </summary>
        [DispId(112101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MjServiceRequest Refresh();
        
        [DispId(112102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MjServiceRequest ShowInUI();
        
        /// <summary>
        /// The email goes as a BSTR, and the role comes back as the integer value of
        /// MmMjServiceAccountRole.
        /// </summary>
        [DispId(112110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern MmMjServiceAccountRole GetUserRole([In, MarshalAs(UnmanagedType.BStr)] string UserEmail);
        
        /// <summary>
        /// Because this explicit implementation exists, a call through an IMjServiceObject
        /// reference is bound here and not to the public Refresh at DISPID 112101. It carries no
        /// DispId attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern MjServiceRequest IMjServiceObject.Refresh();
        
        /// <summary>
        /// Works like the explicit Refresh above: calls through IMjServiceObject reach this body
        /// instead of the public ShowInUI.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern MjServiceRequest IMjServiceObject.ShowInUI();
    }
}
