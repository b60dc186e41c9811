/*
 * Declares a runtime-callable wrapper for a COM application object. The class carries ComImport
 * and every member is extern with InternalCall, so the runtime supplies each body by forwarding
 * the call to the underlying COM object. Each member's DispId names the dispatch member it maps
 * to. Strings cross the boundary as BSTRs, and returned objects come back as interface or
 * IDispatch pointers wrapped by the runtime. The shown code keeps no state of its own and requires
 * no call order; any such rules belong to the COM side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
    /// <summary>
    /// Creating this class with new asks COM to activate the class registered under this Guid, and
    /// fails with a COM exception if none is registered. ClassInterfaceType.None means no class
    /// interface is generated, so COM clients reach these members only through IApplication or
    /// Application.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("CE786F70-B064-4766-B24D-E6D942936D50")]
    public class ApplicationClass : IApplication, Application
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        public virtual extern void RunMacro([In, MarshalAs(UnmanagedType.BStr)] string pFileName);
        
        /// <summary>
        /// The object argument is marshalled as a VARIANT (UnmanagedType.Struct), so it must be a
        /// value COM can carry in a VARIANT. When a caller omits the two trailing strings, the C#
        /// compiler fills in their defaults at the call site. FHidden only hides the member from
        /// type-library browsers; it stays callable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AddXmlSchema([In, MarshalAs(UnmanagedType.Struct)] object input, [In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri, [In, MarshalAs(UnmanagedType.BStr)] string pLocationUrl = "", [In, MarshalAs(UnmanagedType.BStr)] string pPrefix = "");
        
        /// <summary>
        /// Unlike AddXmlSchema, which takes its schema as a VARIANT, this takes a location string
        /// first, with the namespace second; only the prefix has a default.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddXmlSchemaFromUrl([In, MarshalAs(UnmanagedType.BStr)] string pLocationUrl, [In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri, [In, MarshalAs(UnmanagedType.BStr)] string pPrefix = "");
        
        /// <summary>
        /// The versionPart and basicVersion arguments are passed through unchanged; how they select
        /// the returned int is decided on the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x67)]
        public virtual extern int GetXmlSchemaVersion([In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri, [In] bool basicVersion, [In] MmXmlSchemaVersionPart versionPart);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x138e5)]
        public virtual extern void ShowHelp([In] int helpId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15ff5)]
        public virtual extern void UpdateUIState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15ff6)]
        public virtual extern MmLicense CheckLicense([In, MarshalAs(UnmanagedType.BStr)] string licenseKey);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b9cd)]
        public virtual extern bool GetProductExpired();
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall), DispId(0x22b14)]
        public virtual extern MmXmlSchemaVersionSuffix GetXmlSchemaVersionSuffix([In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);
        /// <summary>
        /// The result is wrapped as the Document interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d0f5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Document FindDocumentByInstanceId([In, MarshalAs(UnmanagedType.BStr)] string pInstanceId);

        /// <summary>
        /// get_Path shares DispId 0x2b with the MmDirectory indexer further down, so both reach the
        /// same dispatch member. GetPath has its own DispId (0xcb86) and is therefore a separate
        /// COM member, even though it takes the same argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x2b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Path([In] MmDirectory directory);

        /// <summary>
        /// get_FileDialog (0xc739) and GetFileDialog (0xcb85) have different DispIds, so they are
        /// distinct COM members with the same signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0xc739)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern FileDialog get_FileDialog([In] MmFileDialogType DialogType);

        [DispId(0xcb85), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern FileDialog GetFileDialog([In] MmFileDialogType DialogType);

        [DispId(0xcb86), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPath([In] MmDirectory directory);

        /// <summary>
        /// Each SetCustomAttribute method is paired with a Get method under the next DispId, and
        /// both are keyed by the same Uri string. The pairs here are 0xeac4/0xeac5, 0xeac6/0xeac7,
        /// 0xf297/0xf298 and 0x111d8/0x111d9.
        /// </summary>
        [DispId(0xeac4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCustomAttributeIsModifyingDocument([In, MarshalAs(UnmanagedType.BStr)] string Uri, [In] bool pVal);
        
        [DispId(0xeac5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetCustomAttributeIsModifyingDocument([In, MarshalAs(UnmanagedType.BStr)] string Uri);

        [DispId(0xeac6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCustomAttributeEmitsUndoHistory([In, MarshalAs(UnmanagedType.BStr)] string Uri, [In] bool pVal);
        
        [DispId(0xeac7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetCustomAttributeEmitsUndoHistory([In, MarshalAs(UnmanagedType.BStr)] string Uri);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xeead)]
        public virtual extern bool GetTrialExpired();

        /// <summary>
        /// Takes the same namespace string as ContainsAttributesNamespace, the next member; its
        /// result comes back as a CustomAttributes interface wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf295)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CustomAttributes GetAttributes([In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);
        
        [DispId(0xf296), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ContainsAttributesNamespace([In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf297)]
        public virtual extern void SetCustomAttributeIsCopied([In, MarshalAs(UnmanagedType.BStr)] string Uri, [In] bool pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf298)]
        public virtual extern bool GetCustomAttributeIsCopied([In, MarshalAs(UnmanagedType.BStr)] string Uri);

        /// <summary>
        /// The add-in comes back as a bare IDispatch, typed as object. To call it, a caller must
        /// use late binding (dynamic or reflection) or cast it to an interface the object
        /// implements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf299)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetAddInByProgramId([In, MarshalAs(UnmanagedType.BStr)] string progId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf29a)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetAddInByInterfaceId([In, MarshalAs(UnmanagedType.BStr)] string iid);
        [DispId(0x111d7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendEmail([In, MarshalAs(UnmanagedType.BStr)] string pTo, [In, MarshalAs(UnmanagedType.BStr)] string pSubject, [In, MarshalAs(UnmanagedType.BStr)] string pBody);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x111d8)]
        public virtual extern void SetCustomAttributeIsPersonalized([In, MarshalAs(UnmanagedType.BStr)] string Uri, [In] bool pVal);
        
        [DispId(0x111d9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetCustomAttributeIsPersonalized([In, MarshalAs(UnmanagedType.BStr)] string Uri);

        /// <summary>
        /// These properties declare only getters, so they are read-only from .NET. Every read is a
        /// call into the COM object.
        /// </summary>
        [DispId(0x3e9)]
        public virtual extern Document ActiveDocument { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x3ea)]
        public virtual extern Documents VisibleDocuments { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The value is returned as a plain int, with no marshalling attribute.
        /// </summary>
        [DispId(0x3eb)]
        public virtual extern int ActiveFrameHWnd { get; }

        /// <summary>
        /// This C# indexer and get_Path both carry DispId 0x2b, so app[directory] and
        /// get_Path(directory) resolve to the same COM member.
        /// </summary>
        [DispId(0x2b)]
        public virtual extern string this[[In] MmDirectory directory] { [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x3ec)]
        public virtual extern BusinessTypes BusinessTypes { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x3ed)]
        public virtual extern Events Events { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x3ee)]
        public virtual extern Commands Commands { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x3ef)]
        public virtual extern Ribbon Ribbon { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
