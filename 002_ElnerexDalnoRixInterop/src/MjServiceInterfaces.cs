/*
 * Declares the managed view of a COM object model used through interop. It covers a client
 * interface that opens and closes a session and looks objects up by string id. It also covers
 * record interfaces for files, folders and file versions, enumerable collection interfaces, and
 * two dispatch-only event interfaces with delegates of matching shape. None of these types has a
 * body: the runtime binds each call to the COM object, the dual interfaces by the order of their
 * declared methods and the event interfaces by DispId. Lookups on the client return interface
 * pointers wrapped as managed types. Every record and collection method other than GetEnumerator
 * returns an MjServiceRequest.
 */
namespace Elnerex.DalnoRix.Interop
{
    /// <summary>
    /// ComImport with no InterfaceType attribute makes this a dual interface, so early-bound calls
    /// go through the vtable in the exact order the methods are declared here, while late-bound
    /// callers use the DispIds. Reordering, inserting or removing a method shifts every later call
    /// onto the wrong slot, and the Guid must stay the interface id the COM object answers to in
    /// QueryInterface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("2800DAB2-40A5-47F4-B760-B00688A78205")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IMjServiceClient
    {
        
        /// <summary>
        /// The DispIds here restart at 112101 like those of the record interfaces below; dispatch
        /// ids are scoped to one interface, so the overlap causes no clash. Both strings cross as
        /// BSTRs copied in to the callee only, and a null string is passed as a null BSTR rather
        /// than an empty one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(112101)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LogIn([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string UserName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string password);
        
        /// <summary>
        /// A void signature without PreserveSig means a failing HRESULT from the COM side is raised
        /// as an exception. A maintainer should therefore expect LogOut, WorkOffline and WorkOnline
        /// to report failure by throwing, not by a return value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(112102)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LogOut();
        
        [System.Runtime.InteropServices.DispId(112103)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WorkOffline();
        
        [System.Runtime.InteropServices.DispId(112104)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WorkOnline();

        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper of type
        /// MjServiceFile, and a null pointer arrives as null. The id goes in as a BSTR, and the
        /// same pattern holds for GetFolder, GetUser and GetFileVersion below.
        /// </summary>
        [System.Runtime.InteropServices.DispId(112105)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceFile GetFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileId);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112106)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceFolder GetFolder([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string folderId);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112107)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceUser GetUser([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string UserId);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112108)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceFileVersion GetFileVersion([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string versionId);

        /// <summary>
        /// Unlike the other lookups this one returns the base IMjServiceObject. Reaching file or
        /// folder members needs a cast, which issues a QueryInterface for that interface's Guid and
        /// throws InvalidCastException if the object does not support it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112109)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IMjServiceObject GetServiceObject([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string objectId);

        /// <summary>
        /// Both masks are plain 32-bit integers passed by value, so the missing In attribute on
        /// objectMask changes nothing: by-value ints only ever flow to the callee. The result is
        /// wrapped as MjServiceObjectEvent, the object whose event interface is
        /// IMjServiceObjectEventEvents further down.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112110)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceObjectEvent AddObjectEvent([System.Runtime.InteropServices.In()] int eventMask, int objectMask);

        /// <summary>
        /// Takes the same eventMask as AddObjectEvent but a specific IMjServiceObject instead of an
        /// object mask, passed as an interface pointer. Any of the record or collection wrappers
        /// from this file can be supplied, since each of them derives from IMjServiceObject.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112111)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceObjectEvent AddObjectEventWithSource([System.Runtime.InteropServices.In()] int eventMask, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMjServiceObject pSource);
    }

    /// <summary>
    /// InterfaceIsIDispatch makes this a pure dispinterface. The COM object calls it through
    /// IDispatch::Invoke, so only the DispId identifies the method and the declaration order is
    /// irrelevant. Changing DispId 1 would stop ConnectionStateChanged from being matched.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.Guid("1F3EB9BF-F53D-4E72-AC9B-2FE430A737E3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IMjServiceClientEvents
    {
        /// <summary>
        /// The enum argument crosses as its underlying integer value, so the managed enum members
        /// must keep the same numeric values the COM side sends. The delegate declared after this
        /// interface repeats this parameter list one for one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ConnectionStateChanged(MmMjServiceConnectionState ConnectionState);
    }

    #region Custom event delegates
    /// <summary>
    /// The ConnectionStateChanged event handler.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IMjServiceClientEvents_ConnectionStateChangedEventHandler(MmMjServiceConnectionState ConnectionState);
    #endregion

    /// <summary>
    /// The runtime builds the vtable of an imported interface only from the members declared in it,
    /// not from its base interfaces. Refresh and ShowInUI are therefore repeated first, with the
    /// same DispIds as in IMjServiceObject, so that the shared slots line up.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("D23AB939-FA57-47AE-AAB5-E6E1E2B4F01B")]
    public interface IMjServiceFile : IMjServiceRecord
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112101)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Refresh();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112102)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest ShowInUI();
        
        /// <summary>
        /// DispIds need not be contiguous, and the vtable slot follows declaration order rather
        /// than the number. Delete has DispId 112110 but is the third method declared, so
        /// early-bound calls reach it through the third slot after the IDispatch entries.
        /// Late-bound calls reach it by 112110.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112110)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Delete();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112111)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Undelete();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112112)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest PermanentlyDelete();

        /// <summary>
        /// The target folder is given by id as a BSTR, not as a folder wrapper. A caller holding an
        /// IMjServiceFolder has to supply that folder's id string, and the same holds for
        /// CopyToFolder below.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112113)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest MoveToFolder([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newMjServiceFolderId);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112114)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Rename([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newName);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112130)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest CheckOut();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112131)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest DiscardCheckout();

        /// <summary>
        /// The defaults false and empty string are copied into each call site by the C# compiler,
        /// so changing them here only affects callers that are recompiled. In COM interface calls a
        /// bool marshals as a VARIANT_BOOL by default, so true crosses as -1 and false as 0.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112132)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest CheckIn([System.Runtime.InteropServices.In()] bool createVersion = false, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string versionComment = "");

        /// <summary>
        /// ReadOnly defaults to false at the call site in the same way as CheckIn's parameters.
        /// This Open has a different signature and slot from IMjServiceFileVersion.Open, so a call
        /// binds only to the method of the interface the variable is typed as.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112133)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Open([System.Runtime.InteropServices.In()] bool ReadOnly = false);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112134)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Save();

        /// <summary>
        /// The path travels as a BSTR exactly as given. No conversion or checking happens on the
        /// managed side before the COM object receives it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112135)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Download([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112136)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest CopyToFolder([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string mjServiceFolderId);

        /// <summary>
        /// Description defaults to an empty string inserted at the call site. A caller that passes
        /// nothing therefore sends an empty BSTR rather than a null one.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112137)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest CreateFileVersion([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description = "");
    }

    /// <summary>
    /// File versions derive directly from IMjServiceObject, so only Refresh and ShowInUI are
    /// repeated ahead of the version-specific methods. The rest of the slot order is Open,
    /// Download, PermanentlyDelete, RevertFile and SetDescription, and any change to that order
    /// breaks early-bound calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("0B014CD0-09CE-45DB-9CFA-23841691487A")]
    public interface IMjServiceFileVersion : IMjServiceObject
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112101)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Refresh();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112102)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest ShowInUI();

        /// <summary>
        /// This Open takes no arguments, unlike IMjServiceFile.Open, and shares DispId 112110 with
        /// IMjServiceFile.Delete. The overlap causes no conflict because each interface resolves
        /// its own DispIds.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112110)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Open();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112111)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Download([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112112)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest PermanentlyDelete();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112113)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest RevertFile();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112114)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest SetDescription([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description);
    }
    #region The MjServiceFileVersions interface.  
    /// <summary>
    /// Listing IEnumerable in the base list together with the GetEnumerator below lets foreach walk
    /// the collection. Refresh and ShowInUI sit in the first two slots and GetEnumerator in the
    /// third.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("10FBECBE-3A2E-40C0-94C1-AEECED0057B0")]
    public interface IMjServiceFileVersions : IMjServiceObject, System.Collections.IEnumerable
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112101)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Refresh();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112102)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest ShowInUI();

        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The COM object hands back an IEnumVARIANT,
        /// which the named custom marshaler wraps as an IEnumerator. Each item comes out as an
        /// object and has to be cast to the expected interface. FRestricted hides the member from
        /// type-library browsers, but calls through this declaration are unaffected.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.DispId(-4)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        System.Collections.IEnumerator GetEnumerator();
    }
    #endregion
    #region The MjServiceFiles interface.  
    /// <summary>
    /// Same shape as IMjServiceFileVersions: the two shared slots followed by an enumerator at
    /// DispId -4, with its own Guid. Items come back through the enumerator as objects that callers
    /// cast to the interface they expect.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("3169722D-A9A2-4EC1-9AAB-2E9C5A2CB85A")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IMjServiceFiles : IMjServiceObject, System.Collections.IEnumerable
    {
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112101)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Refresh();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112102)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest ShowInUI();
        
        /// <summary>
        /// The marshaler is named by its full assembly-qualified name. That name must resolve when
        /// the method is first called, or enumeration fails at run time instead of at compile time.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.DispId(-4)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        System.Collections.IEnumerator GetEnumerator();
    }
    #endregion
    #region The MjServiceFolder interface.  
    /// <summary>
    /// Folder records repeat the IMjServiceFile slot layout up to Rename, with matching DispIds
    /// 112101 to 112114. They then add CreateFolder, UploadFile and CreateMap from 112130 onward,
    /// where the file interface has CheckOut and its siblings.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("81F7F533-B59A-43AF-AA7E-446C5720AA57")]
    public interface IMjServiceFolder : IMjServiceRecord
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112101)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Refresh();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112102)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest ShowInUI();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112110)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Delete();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112111)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Undelete();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112112)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest PermanentlyDelete();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112113)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest MoveToFolder([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newMjServiceFolderId);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112114)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Rename([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newName);

        /// <summary>
        /// The new folder is named by a BSTR. The call returns an MjServiceRequest like the other
        /// folder methods, not a folder wrapper, so reaching the new folder needs a separate lookup
        /// such as GetFolder with its id.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112130)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest CreateFolder([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string folderName);
        
        /// <summary>
        /// localPath is passed as a BSTR without any managed-side check that the path exists;
        /// whatever string the caller gives reaches the COM object unchanged.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112131)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest UploadFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string localPath);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112132)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest CreateMap();
    }
    #endregion
    #region The MjServiceFolders interface.  
    /// <summary>
    /// Folder collections follow the same three-slot pattern as the file and version collections,
    /// with their own Guid.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("F8514D6A-38E0-430E-9E62-08D3DFD1F2C7")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IMjServiceFolders : IMjServiceObject, System.Collections.IEnumerable
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112101)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Refresh();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112102)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest ShowInUI();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.DispId(-4)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        System.Collections.IEnumerator GetEnumerator();
    }
    #endregion
    #region The MjServiceObject interface.  
    /// <summary>
    /// This base interface defines the two slots, Refresh then ShowInUI, that each record and
    /// collection interface in this file repeats at its start. Event sources and
    /// AddObjectEventWithSource also accept and pass objects typed as this interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("33B7821B-5F8C-4E98-B51A-D240BF2EF727")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IMjServiceObject
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112101)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest Refresh();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(112102)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MjServiceRequest ShowInUI();
    }
    #endregion
    #region The MjServiceObjectEvent's EventInterface interface.  
    /// <summary>
    /// Like IMjServiceClientEvents this is a dispatch-only source interface, so the COM object
    /// reaches Fire solely by DispId 1 through IDispatch::Invoke.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("1286A4A1-22CD-4714-9394-45F3D122BABF")]
    public interface IMjServiceObjectEventEvents
    {
        /// <summary>
        /// Both enums cross as their integer values and pSource arrives as an IMjServiceObject
        /// wrapper. A handler that needs file or folder members casts pSource, which runs a
        /// QueryInterface that fails with InvalidCastException if the object lacks that interface.
        /// The delegate below mirrors this signature.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Fire([System.Runtime.InteropServices.In()] MmMjServiceEventType eventType, [System.Runtime.InteropServices.In()] MmMjServiceObjectType objectType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] IMjServiceObject pSource);
    }

    #endregion

    #region Custom event delegates
    /// <summary>
    /// The Fire event handler.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IMjServiceObjectEventEvents_FireEventHandler([System.Runtime.InteropServices.In()] MmMjServiceEventType eventType, [System.Runtime.InteropServices.In()] MmMjServiceObjectType objectType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] IMjServiceObject pSource);
    #endregion

}
